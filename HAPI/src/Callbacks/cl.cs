using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;
/// <summary>
/// Opaque placeholder: only the declared Size is meaningful, so it must match the native type byte
/// for byte or code that embeds or copies it will read or write past its end.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 9544)]
[NativeCppClass]
[DebugInfoInPDB]
[MiscellaneousBits(65)]
[UnsafeValueType]
internal struct inflate_state
{
    /// <summary>
    /// The single long field fixes 8-byte alignment for the block; the bytes past it are never
    /// named from managed code.
    /// </summary>
    private long alignment;
}
[StructLayout(LayoutKind.Sequential, Size = 5912)]
[DebugInfoInPDB]
[MiscellaneousBits(65)]
[NativeCppClass]
[UnsafeValueType]
internal struct internal_state
{
    private long alignment;
}
[StructLayout(LayoutKind.Sequential, Size = 40)]
[DebugInfoInPDB]
[MiscellaneousBits(65)]
[NativeCppClass]
internal struct neighbor_structure
{
    private long alignment;
}
[StructLayout(LayoutKind.Sequential, Size = 48)]
[DebugInfoInPDB]
[MiscellaneousBits(65)]
[NativeCppClass]
internal struct ns_data
{
    private long alignment;
}
[StructLayout(LayoutKind.Sequential, Size = 32)]
[DebugInfoInPDB]
[MiscellaneousBits(65)]
[NativeCppClass]
internal struct static_tree_desc_s
{
    private long alignment;
}
[StructLayout(LayoutKind.Sequential, Size = 56)]
[DebugInfoInPDB]
[MiscellaneousBits(65)]
[NativeCppClass]
internal struct tagACTCTXW
{
    private long alignment;
}
[StructLayout(LayoutKind.Sequential, Size = 36)]
[DebugInfoInPDB]
[MiscellaneousBits(65)]
[NativeCppClass]
internal struct tm
{
    /// <summary>
    /// An int field here gives 4-byte alignment, so this block's 36 bytes are not padded up to a
    /// multiple of 8 as a long field would force.
    /// </summary>
    private int alignment;
}
[StructLayout(LayoutKind.Sequential, Size = 24)]
[DebugInfoInPDB]
[MiscellaneousBits(65)]
[NativeCppClass]
internal struct tree_desc_s
{
    private long alignment;
}
[StructLayout(LayoutKind.Sequential, Size = 40)]
[DebugInfoInPDB]
[MiscellaneousBits(65)]
[NativeCppClass]
internal struct vertex_data_t
{
    private long alignment;
}
[StructLayout(LayoutKind.Sequential, Size = 88)]
[DebugInfoInPDB]
[MiscellaneousBits(65)]
[NativeCppClass]
internal struct z_stream_s
{
    private long alignment;
}
[StructLayout(LayoutKind.Sequential, Size = 80)]
[DebugInfoInPDB]
[MiscellaneousBits(65)]
[NativeCppClass]
internal struct NativeBlock80
{
    private long alignment;
}
[StructLayout(LayoutKind.Sequential, Size = 48)]
[DebugInfoInPDB]
[MiscellaneousBits(65)]
[NativeCppClass]
internal struct NativeBlock48
{
    private long alignment;
}
[StructLayout(LayoutKind.Sequential, Size = 2112)]
[DebugInfoInPDB]
[MiscellaneousBits(65)]
[NativeCppClass]
internal struct NativeBlock2112
{
    private long alignment;
}
[StructLayout(LayoutKind.Sequential, Size = 40)]
[DebugInfoInPDB]
[MiscellaneousBits(65)]
[NativeCppClass]
internal struct NativeBlock40
{
    private long alignment;
}
[StructLayout(LayoutKind.Sequential, Size = 16)]
[DebugInfoInPDB]
[MiscellaneousBits(65)]
[NativeCppClass]
internal struct NativeBlock16A
{
    private long alignment;
}
[StructLayout(LayoutKind.Sequential, Size = 16)]
[DebugInfoInPDB]
[MiscellaneousBits(65)]
[NativeCppClass]
internal struct NativeBlock16B
{
    private long alignment;
}
[StructLayout(LayoutKind.Sequential, Size = 64)]
[DebugInfoInPDB]
[MiscellaneousBits(65)]
[NativeCppClass]
internal struct NativeBlock64
{
    private long alignment;
}
[StructLayout(LayoutKind.Sequential, Size = 16)]
[DebugInfoInPDB]
[MiscellaneousBits(65)]
[NativeCppClass]
internal struct NativeBlock16C
{
    private long alignment;
}
[StructLayout(LayoutKind.Sequential, Size = 56)]
[DebugInfoInPDB]
[MiscellaneousBits(65)]
[NativeCppClass]
internal struct NativeBlock56
{
    private long alignment;
}
[StructLayout(LayoutKind.Sequential, Size = 120)]
[DebugInfoInPDB]
[MiscellaneousBits(65)]
[NativeCppClass]
internal struct NativeBlock120
{
    private long alignment;
}
[StructLayout(LayoutKind.Sequential, Size = 24)]
[DebugInfoInPDB]
[MiscellaneousBits(65)]
[NativeCppClass]
internal struct NativeBlock24
{
    private long alignment;
}
[StructLayout(LayoutKind.Sequential, Size = 32)]
[DebugInfoInPDB]
[MiscellaneousBits(65)]
[NativeCppClass]
internal struct NativeBlock32A
{
    private long alignment;
}
[StructLayout(LayoutKind.Sequential, Size = 104)]
[DebugInfoInPDB]
[MiscellaneousBits(65)]
[NativeCppClass]
internal struct NativeBlock104
{
    private long alignment;
}
[StructLayout(LayoutKind.Sequential, Size = 48)]
[DebugInfoInPDB]
[MiscellaneousBits(65)]
[NativeCppClass]
internal struct NativeBlock48B
{
    private long alignment;
}
[StructLayout(LayoutKind.Sequential, Size = 128)]
[DebugInfoInPDB]
[MiscellaneousBits(65)]
[NativeCppClass]
internal struct NativeBlock128
{
    private long alignment;
}
[StructLayout(LayoutKind.Sequential, Size = 120)]
[DebugInfoInPDB]
[MiscellaneousBits(65)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock120B
{
    private long alignment;
}
[StructLayout(LayoutKind.Sequential, Size = 32)]
[DebugInfoInPDB]
[MiscellaneousBits(65)]
[NativeCppClass]
internal struct NativeBlock32B
{
    private long alignment;
}
[StructLayout(LayoutKind.Sequential, Size = 16)]
[DebugInfoInPDB]
[MiscellaneousBits(65)]
[NativeCppClass]
internal struct NativeBlock16D
{
    private long alignment;
}
namespace Callbacks
{
    /// <summary>
    /// The context pointer is passed through unchanged; callers must keep whatever it points to
    /// alive for as long as the callback can fire.
    /// </summary>
    internal unsafe delegate void LogCallback(string message, void* context);
    internal static class Constants
    {
        /// <summary>
        /// Members carry the exact integers exchanged with native code; changing a value breaks
        /// matching on both sides, while renaming a member does not.
        /// </summary>
        public enum StatusCode
        {
            Value30 = 30,
            Value31 = 31,
            Value32 = 32,
            Value33 = 33,
            Value34 = 34
        }
        public enum ModeKind
        {
            /// <summary>
            /// -1 is the only negative member and sits apart from the 5 to 9 run, so a range check
            /// over 5..9 alone would reject it.
            /// </summary>
            ValueMinus1 = -1,
            Value5 = 5,
            Value6 = 6,
            Value7 = 7,
            Value8 = 8,
            Value9 = 9
        }
        public enum OptionKind
        {
            /// <summary>
            /// These values overlap FlagKind.Value20 and CommandKind, so a bare int cannot tell
            /// which set it came from; keep each value typed as its enum.
            /// </summary>
            Value20 = 20,
            Value21 = 21
        }
        public enum LevelKind
        {
            Value100 = 100,
            Value101 = 101,
            Value102 = 102,
            Value103 = 103,
            Value104 = 104,
            Value105 = 105,
            Value106 = 106,
            Value107 = 107
        }
        public enum PhaseKind
        {
            Value10 = 10,
            Value11 = 11,
            Value12 = 12
        }
        public enum FlagKind
        {
            /// <summary>
            /// The set ends at 20, which OptionKind also uses; casting between the two would pass
            /// silently.
            /// </summary>
            Value15 = 15,
            Value16 = 16,
            Value17 = 17,
            Value18 = 18,
            Value19 = 19,
            Value20 = 20
        }
        public enum TokenKind
        {
            /// <summary>
            /// TokenKind and SymbolKind both run 0 to 47 with no gaps, so a value can index a
            /// 48-entry table; adding a member past 47 grows any such table.
            /// </summary>
            Value0 = 0,
            Value1 = 1,
            Value2 = 2,
            Value3 = 3,
            Value4 = 4,
            Value5 = 5,
            Value6 = 6,
            Value7 = 7,
            Value8 = 8,
            Value9 = 9,
            Value10 = 10,
            Value11 = 11,
            Value12 = 12,
            Value13 = 13,
            Value14 = 14,
            Value15 = 15,
            Value16 = 16,
            Value17 = 17,
            Value18 = 18,
            Value19 = 19,
            Value20 = 20,
            Value21 = 21,
            Value22 = 22,
            Value23 = 23,
            Value24 = 24,
            Value25 = 25,
            Value26 = 26,
            Value27 = 27,
            Value28 = 28,
            Value29 = 29,
            Value30 = 30,
            Value31 = 31,
            Value32 = 32,
            Value33 = 33,
            Value34 = 34,
            Value35 = 35,
            Value36 = 36,
            Value37 = 37,
            Value38 = 38,
            Value39 = 39,
            Value40 = 40,
            Value41 = 41,
            Value42 = 42,
            Value43 = 43,
            Value44 = 44,
            Value45 = 45,
            Value46 = 46,
            Value47 = 47
        }
        public enum CommandKind
        {
            /// <summary>
            /// Contiguous 60..118, 59 members; an array indexed by (value - 60) needs length 59.
            /// </summary>
            Value60 = 60,
            Value61 = 61,
            Value62 = 62,
            Value63 = 63,
            Value64 = 64,
            Value65 = 65,
            Value66 = 66,
            Value67 = 67,
            Value68 = 68,
            Value69 = 69,
            Value70 = 70,
            Value71 = 71,
            Value72 = 72,
            Value73 = 73,
            Value74 = 74,
            Value75 = 75,
            Value76 = 76,
            Value77 = 77,
            Value78 = 78,
            Value79 = 79,
            Value80 = 80,
            Value81 = 81,
            Value82 = 82,
            Value83 = 83,
            Value84 = 84,
            Value85 = 85,
            Value86 = 86,
            Value87 = 87,
            Value88 = 88,
            Value89 = 89,
            Value90 = 90,
            Value91 = 91,
            Value92 = 92,
            Value93 = 93,
            Value94 = 94,
            Value95 = 95,
            Value96 = 96,
            Value97 = 97,
            Value98 = 98,
            Value99 = 99,
            Value100 = 100,
            Value101 = 101,
            Value102 = 102,
            Value103 = 103,
            Value104 = 104,
            Value105 = 105,
            Value106 = 106,
            Value107 = 107,
            Value108 = 108,
            Value109 = 109,
            Value110 = 110,
            Value111 = 111,
            Value112 = 112,
            Value113 = 113,
            Value114 = 114,
            Value115 = 115,
            Value116 = 116,
            Value117 = 117,
            Value118 = 118
        }
        public enum SymbolKind
        {
            Value0 = 0,
            Value1 = 1,
            Value2 = 2,
            Value3 = 3,
            Value4 = 4,
            Value5 = 5,
            Value6 = 6,
            Value7 = 7,
            Value8 = 8,
            Value9 = 9,
            Value10 = 10,
            Value11 = 11,
            Value12 = 12,
            Value13 = 13,
            Value14 = 14,
            Value15 = 15,
            Value16 = 16,
            Value17 = 17,
            Value18 = 18,
            Value19 = 19,
            Value20 = 20,
            Value21 = 21,
            Value22 = 22,
            Value23 = 23,
            Value24 = 24,
            Value25 = 25,
            Value26 = 26,
            Value27 = 27,
            Value28 = 28,
            Value29 = 29,
            Value30 = 30,
            Value31 = 31,
            Value32 = 32,
            Value33 = 33,
            Value34 = 34,
            Value35 = 35,
            Value36 = 36,
            Value37 = 37,
            Value38 = 38,
            Value39 = 39,
            Value40 = 40,
            Value41 = 41,
            Value42 = 42,
            Value43 = 43,
            Value44 = 44,
            Value45 = 45,
            Value46 = 46,
            Value47 = 47
        }
        public enum ResultKind
        {
            /// <summary>
            /// Two members share -1, so Enum.GetName and ToString on -1 may return either name, and
            /// a switch cannot have a case label for both.
            /// </summary>
            ValueMinus2 = -2,
            ValueMinus1A = -1,
            ValueMinus1B = -1,
            Value0 = 0,
            Value1 = 1
        }
    }
    /// <summary>
    /// The code is a 64-bit unsigned value, so it cannot be compared against the signed or
    /// int-based codes above without a cast.
    /// </summary>
    internal delegate void NotifyCallback(ulong code, string message);
}
namespace BayesNet.Interop
{
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [DebugInfoInPDB]
    [MiscellaneousBits(65)]
    [NativeCppClass]
    internal struct NativeBlock16E
    {
        private long alignment;
    }
}
namespace SupportTypes
{
    /// <summary>
    /// These blocks use MiscellaneousBits(64) where the others use 65; copy the attribute as it
    /// stands when adding a similar block here.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 24)]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    [NativeCppClass]
    internal struct ActivationContext
    {
        private long alignment;
    }
    /// <summary>
    /// 8 bytes is exactly the one long field, so this block carries nothing beyond its alignment
    /// member.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    [NativeCppClass]
    internal struct NativeBlock8
    {
        private long alignment;
    }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    [NativeCppClass]
    internal struct LanguageSupport
    {
        private long alignment;
    }
}
namespace HAPI
{
    /// <summary>
    /// The Guid gives the interface a fixed identity; changing it makes it a different interface to
    /// anything that looks it up by that identity.
    /// </summary>
    [Guid("3195a380-cc7c-7638-8836-6458d2a690d3")]
    public interface NumericDiscreteNode
    {
        /// <summary>
        /// State indices and positions are 64-bit; callers narrowing to int can truncate on large
        /// models.
        /// </summary>
        long GetStateIndex(double value);
        double GetStateValue(long s);
        void SetStateValue(long s, double v);
        /// <summary>
        /// The expected probability range is not enforced at this interface; whether out-of-range
        /// input is rejected depends on the implementation.
        /// </summary>
        double GetQuantile(double probability);
    }
    [Guid("5ffcb881-4ead-27ed-7fb3-e45a40870ab2")]
    public interface ParseListener
    {
        /// <summary>
        /// Position is a long, like the state indices, so callers should not narrow it to int.
        /// </summary>
        void ParseError(long position, string msg);
    }
    [Guid("14d19b84-e1b3-b227-6682-28450fd32e3d")]
    public interface ClassParseListener : ParseListener
    {
        /// <summary>
        /// ClassParseListener inherits ParseError, so an implementer must provide both methods.
        /// </summary>
        void InsertClass(string className, ClassCollection cc);
    }
}
