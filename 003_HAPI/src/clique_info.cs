/*
 * Native struct of 0x68, 104 bytes; one private long spans 8, leaving 96 bytes undeclared in
 * sequential layout.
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
[StructLayout(LayoutKind.Sequential, Size=0x68)]
[MiscellaneousBits(0x41)]
internal struct clique_info
{
    private long data;
}
