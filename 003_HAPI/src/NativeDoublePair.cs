/*
 * Sixteen-byte native struct whose only declared field is one private double, 8 bytes, leaving 8
 * bytes padded by Size.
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
[StructLayout(LayoutKind.Sequential, Size=0x10)]
[MiscellaneousBits(0x41)]
[NativeCppClass]
internal struct NativeDoublePair
{
    private double data;
}
