/*
 * Sequential struct of 0x18, 24 bytes; a single private long fills 8, leaving 16 with no field.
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
[DebugInfoInPDB]
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size=0x18)]
internal struct configuration_structure
{
    private long data;
}
