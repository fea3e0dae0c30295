/*
 * Native record fixed at 56 bytes, with one private long for the first 8 and 48 bytes reserved by
 * Size.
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
[NativeCppClass]
[MiscellaneousBits(0x41)]
[DebugInfoInPDB]
[StructLayout(LayoutKind.Sequential, Size=56)]
internal struct NativeFrameRecord
{
    private long data;
}
