/*
 * Native stream struct fixed at 176 bytes; one private long covers 8, leaving 168 reserved by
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
[MiscellaneousBits(0x41)]
[NativeCppClass]
[DebugInfoInPDB]
[StructLayout(LayoutKind.Sequential, Size=176)]
internal struct gz_stream
{
    private long data;
}
