/*
 * Eighty-byte native struct with one private long over 8 bytes, and marked UnsafeValueType,
 * flagging an unmanaged array inside.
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
[StructLayout(LayoutKind.Sequential, Size=80)]
[NativeCppClass]
[MiscellaneousBits(0x41)]
[DebugInfoInPDB]
[UnsafeValueType]
internal struct hash_element
{
    private long data;
}
