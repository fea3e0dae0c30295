/*
 * Sequential struct fixed at 136 bytes and marked NativeCppClass; only its first 8 bytes have a
 * declared field.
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
[StructLayout(LayoutKind.Sequential, Size=136)]
[MiscellaneousBits(0x41)]
internal struct NativeContextBlock
{
    private long data;
}
