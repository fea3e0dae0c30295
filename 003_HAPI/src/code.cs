/*
 * Four-byte native struct whose only field is a private 2-byte short, so Size adds 2 bytes of
 * padding.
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
[StructLayout(LayoutKind.Sequential, Size=4)]
[MiscellaneousBits(0x41)]
[DebugInfoInPDB]
[NativeCppClass]
internal struct code
{
    private short data;
}
