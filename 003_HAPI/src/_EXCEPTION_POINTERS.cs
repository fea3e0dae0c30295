/*
 * Native struct of 16 bytes, 0x10, in sequential layout; its one private long fills the first 8
 * bytes.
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
[StructLayout(LayoutKind.Sequential, Size=0x10)]
internal struct _EXCEPTION_POINTERS
{
    private long data;
}
