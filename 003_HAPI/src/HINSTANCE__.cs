/*
 * Sequential native struct of exactly 4 bytes, filled by its one private int field.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Microsoft.VisualC;
[StructLayout(LayoutKind.Sequential, Size=4)]
[DebugInfoInPDB]
[MiscellaneousBits(0x41)]
[NativeCppClass]
internal struct HINSTANCE__
{
    private int data;
}
