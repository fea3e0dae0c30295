/*
 * Same 4-byte sequential native layout: one private int, marked NativeCppClass as an unmanaged
 * type.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Microsoft.VisualC;
[StructLayout(LayoutKind.Sequential, Size=4)]
[NativeCppClass]
[DebugInfoInPDB]
[MiscellaneousBits(0x41)]
internal struct HWND__
{
    private int data;
}
