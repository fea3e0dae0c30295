/*
 * Thirty-two-byte sequential native record; only the first 8 bytes are declared, as one private
 * long field.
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
[StructLayout(LayoutKind.Sequential, Size=32)]
[MiscellaneousBits(0x41)]
[DebugInfoInPDB]
internal struct NativeIndexRecord
{
    private long data;
}
