/*
 * Unmanaged 16-byte struct marked NativeCppClass; one private long of 8 bytes, with Size padding
 * another 8.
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
[DebugInfoInPDB]
[MiscellaneousBits(0x41)]
[StructLayout(LayoutKind.Sequential, Size=0x10)]
internal struct __type_info_node
{
    private long data;
}
