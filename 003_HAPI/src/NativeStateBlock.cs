/*
 * Eighty-byte native block, marked NativeCppClass; the only member is a private long over its
 * first 8 bytes.
 */
using System.Reflection.Emit;
using System.Runtime.InteropServices;
using Microsoft.CSharp;
using System.Security;
using System.Resources;
using System.Security.Permissions;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using Microsoft.VisualC;
[DebugInfoInPDB]
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size=80)]
[MiscellaneousBits(0x41)]
internal struct NativeStateBlock
{
    private long data;
}
