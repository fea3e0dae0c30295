/*
 * Sequential struct sized 0x30, that is 48 bytes; the single private long takes just the first 8.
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
[StructLayout(LayoutKind.Sequential, Size=0x30)]
[DebugInfoInPDB]
[NativeCppClass]
[MiscellaneousBits(0x41)]
internal struct cg_control_t
{
    private long data;
}
