/*
 * Eight-byte native struct: here the single private long fills the whole Size exactly, so nothing
 * is padded.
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
[StructLayout(LayoutKind.Sequential, Size=8)]
[MiscellaneousBits(0x41)]
[NativeCppClass]
[DebugInfoInPDB]
internal struct NativeFlagBlock
{
    private long data;
}
