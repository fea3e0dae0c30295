/*
 * Native record held at 24 bytes sequentially; one private long is its only member, so 16 bytes
 * stay undeclared.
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
[MiscellaneousBits(0x41)]
[StructLayout(LayoutKind.Sequential, Size=24)]
internal struct NativeCursorRecord
{
    private long data;
}
