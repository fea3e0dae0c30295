/*
 * Unmanaged block of 104 bytes in sequential layout; one private long covers 8, leaving 96 bytes
 * with no field.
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
[MiscellaneousBits(0x41)]
[StructLayout(LayoutKind.Sequential, Size=104)]
[DebugInfoInPDB]
[NativeCppClass]
internal struct NativeSessionBlock
{
    private long data;
}
