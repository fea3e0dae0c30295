/*
 * Native record fixed at 232 bytes, as its name gives; one private long covers 8, leaving 224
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
[DebugInfoInPDB]
[MiscellaneousBits(0x41)]
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size=232)]
internal struct NativeRecord232
{
    private long data;
}
