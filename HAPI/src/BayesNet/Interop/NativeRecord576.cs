/*
 * Native record of 576 bytes, marked UnsafeValueType for an unmanaged array; its private long
 * covers 8, leaving 568 reserved.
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
[StructLayout(LayoutKind.Sequential, Size=576)]
[NativeCppClass]
[MiscellaneousBits(0x41)]
[DebugInfoInPDB]
[UnsafeValueType]
internal struct NativeRecord576
{
    private long data;
}
