/*
 * Large native buffer fixed at 2104 bytes; the one private long covers 8 of them, so 2096 bytes
 * are undeclared.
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
[StructLayout(LayoutKind.Sequential, Size=2104)]
[NativeCppClass]
[DebugInfoInPDB]
[MiscellaneousBits(0x41)]
internal struct NativeLargeBuffer
{
    private long data;
}
