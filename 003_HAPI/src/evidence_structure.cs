/*
 * Struct sized 0x38, 56 bytes, in sequential layout; one private long covers 8, leaving 48
 * undeclared.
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
[StructLayout(LayoutKind.Sequential, Size=0x38)]
[MiscellaneousBits(0x41)]
internal struct evidence_structure
{
    private long data;
}
