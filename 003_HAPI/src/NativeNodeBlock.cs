/*
 * Sixty-four-byte unmanaged block; only its first 8 bytes are declared, through a single private
 * long field.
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
[StructLayout(LayoutKind.Sequential, Size=64)]
[DebugInfoInPDB]
[NativeCppClass]
[MiscellaneousBits(0x41)]
internal struct NativeNodeBlock
{
    private long data;
}
