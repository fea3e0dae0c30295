/*
 * Wide record fixed at 88 bytes; a single private long spans 8, leaving 80 bytes reserved by Size.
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
[StructLayout(LayoutKind.Sequential, Size=88)]
[NativeCppClass]
[DebugInfoInPDB]
internal struct NativeWideRecord
{
    private long data;
}
