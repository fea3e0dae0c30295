/*
 * Declares fixed-size opaque value types that stand in for native structures, plus the enums,
 * delegates and interfaces that managed callers use to talk to a native library. Each struct
 * declares only its byte size and an alignment field, so managed code can reserve, copy or point
 * to the memory but cannot read any member inside it. The enums give names to the integer codes
 * passed across the boundary, and several of their ranges share the same integers. The two
 * delegates carry log and notify messages, and the three interfaces in the HAPI namespace are the
 * public contracts callers implement or consume.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;
/// <summary>
/// StructLayout Size sets the full footprint to 9544 bytes even though only one 8-byte field is
/// declared. UnsafeValueType marks the struct as holding an unmanaged buffer that could be overrun,
/// which only this struct, internal_state and NativeBlock120B carry.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 9544)]
[NativeCppClass]
[DebugInfoInPDB]
[MiscellaneousBits(65)]
[UnsafeValueType]
internal struct inflate_state
{
    /// <summary>
    /// This private long is never read or written; it only makes the struct 8-byte aligned and
    /// blittable, so a pointer to it can pass to native code without marshaling. Like every other
    /// declared size here, 9544 is a multiple of 8 (1193 × 8), so consecutive elements of an array
    /// stay aligned.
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
    /// Unlike the other structs, this one uses an int, so it is 4-byte aligned, and its 36 bytes
    /// are nine 4-byte slots rather than a multiple of 8.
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
/// <summary>
/// NativeBlock16A, B, C, D and E all have the same 16 bytes and layout, but they are distinct
/// types, so a pointer to one cannot be used where another is expected without an explicit cast.
/// </summary>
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
/// <summary>
/// Matches NativeBlock120 in size and alignment and differs only by UnsafeValueType, so swapping
/// one for the other keeps the layout but changes that marking.
/// </summary>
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
    /// The context pointer is untyped, so the delegate cannot check what it points to or how large
    /// it is; the receiver must know what the caller passed. The unsafe modifier is required only
    /// because of the void* parameter.
    /// </summary>
    internal unsafe delegate void LogCallback(string message, void* context);
    internal static class Constants
    {
        /// <summary>
        /// Values 30 to 34 also fall inside ErrorCode's range (30 is InvalidEvidence), so a raw int
        /// cannot tell a subtype from an error.
        /// </summary>
        public enum NodeSubtype
        {
            Labelled = 30,
            Boolean = 31,
            Numbered = 32,
            Interval = 33,
            Value34 = 34
        }
        /// <summary>
        /// Zero has no name here, so default(NodeCategory) or an uninitialized field holds a value
        /// that Enum.IsDefined rejects and that matches no member in a switch.
        /// </summary>
        public enum NodeCategory
        {
            ValueMinus1 = -1,
            Function = 5,
            Instance = 6,
            Chance = 7,
            Decision = 8,
            Utility = 9
        }
        public enum EvidenceModeKind
        {
            /// <summary>
            /// These values overlap TriangulationKind.BestGreedy and OperatorKind, so a bare int
            /// cannot tell which set it came from; keep each value typed as its enum.
            /// </summary>
            Normal = 20,
            FastRetraction = 21
        }
        /// <summary>
        /// 100 to 107 exactly match OperatorKind Sin through Triangular; for example
        /// EdgeConstraint.Error and OperatorKind.Triangular are both 107. Zero is unnamed, so a
        /// default value matches no constraint, not even None.
        /// </summary>
        public enum EdgeConstraint
        {
            None = 100,
            EdgeRequired = 101,
            EdgeForbidden = 102,
            Parent = 103,
            Child = 104,
            NotParent = 105,
            NotChild = 106,
            Error = 107
        }
        /// <summary>
        /// Zero is unnamed, so default(EquilibriumKind) is not None. 10 to 12 are also ErrorCode
        /// SizeTooLarge, FastRetraction and Rounding.
        /// </summary>
        public enum EquilibriumKind
        {
            None = 10,
            Sum = 11,
            Max = 12
        }
        public enum TriangulationKind
        {
            /// <summary>
            /// The set ends at 20, which EvidenceModeKind also uses; casting between the two would
            /// pass silently.
            /// </summary>
            CliqueSize = 15,
            CliqueWeight = 16,
            FillInSize = 17,
            FillInWeight = 18,
            TotalWeight = 19,
            BestGreedy = 20
        }
        public enum ErrorCode
        {
            /// <summary>
            /// ErrorCode and ReturnCode both run 0 to 47 with no gaps, so a value can index a
            /// 48-entry table; adding a member past 47 grows any such table.
            /// </summary>
            Ok = 0,
            Usage = 1,
            IO = 2,
            Memory = 3,
            CGLIMIDsNotSupported = 4,
            Twice = 5,
            InvalidName = 6,
            CyclicNetwork = 7,
            CyclicFunctionalDependency = 8,
            FunctionalDependency = 9,
            SizeTooLarge = 10,
            FastRetraction = 11,
            Rounding = 12,
            BadKBPassword = 13,
            BadKBVersion = 14,
            Value15 = 15,
            BadKBFormat = 16,
            NotCompiled = 17,
            InvalidProbabilityPotential = 18,
            ChainGraph = 19,
            Enumeration = 20,
            NoEquilibrium = 21,
            LowDensity = 22,
            ZeroVariance = 23,
            InconsistencyOrUnderflow = 24,
            Overflow = 25,
            CGEvidenceIncorporated = 26,
            Normalization = 27,
            Compressed = 28,
            TableTooLarge = 29,
            InvalidEvidence = 30,
            CaseStateTooLarge = 31,
            NoValue = 32,
            Parse = 33,
            InvalidExpression = 34,
            Syntax = 35,
            DivisionByZero = 36,
            InappropriateArguments = 37,
            ComputationFailed = 38,
            InsufficientStateRange = 39,
            InvalidStateValues = 40,
            CyclicInstanceHierarchy = 41,
            IllegalBinding = 42,
            Locale = 43,
            InvalidLicense = 44,
            ExpiredLicense = 45,
            Demo = 46,
            Error = 47
        }
        /// <summary>
        /// Members run from 60 to 118 with no gaps, 59 in all, so subtracting 60 gives a zero-based
        /// index; for example Normal (91) becomes 31.
        /// </summary>
        public enum OperatorKind
        {
            Number = 60,
            Label = 61,
            Boolean = 62,
            Node = 63,
            Ceil = 64,
            Cos = 65,
            Cosh = 66,
            Distribution = 67,
            Divide = 68,
            Equal = 69,
            Exp = 70,
            Exponential = 71,
            Floor = 72,
            Gamma = 73,
            Geometric = 74,
            GreaterThan = 75,
            GreaterThanOrEqual = 76,
            If = 77,
            LessThan = 78,
            LessThanOrEqual = 79,
            Log = 80,
            Log10 = 81,
            Log2 = 82,
            LogNormal = 83,
            Max = 84,
            Min = 85,
            Mod = 86,
            Multiply = 87,
            Negate = 88,
            NegativeBinomial = 89,
            NoisyOr = 90,
            Normal = 91,
            Not = 92,
            NotEqual = 93,
            Or = 94,
            PERT = 95,
            Poisson = 96,
            Power = 97,
            Probability = 98,
            Quantile = 99,
            Sin = 100,
            Sinh = 101,
            Sqrt = 102,
            StateIndex = 103,
            Subtract = 104,
            Tan = 105,
            Tanh = 106,
            Triangular = 107,
            Truncate = 108,
            Uniform = 109,
            Variance = 110,
            Weibull = 111,
            Value112 = 112,
            Value113 = 113,
            Value114 = 114,
            Value115 = 115,
            Value116 = 116,
            Value117 = 117,
            Value118 = 118
        }
        /// <summary>
        /// Mirrors ErrorCode name for name and value for value, so casting through int maps each
        /// member to its twin; for example (ReturnCode)(int)ErrorCode.NotCompiled gives
        /// ReturnCode.NotCompiled, both 17.
        /// </summary>
        public enum ReturnCode
        {
            Ok = 0,
            Usage = 1,
            IO = 2,
            Memory = 3,
            CGLIMIDsNotSupported = 4,
            Twice = 5,
            InvalidName = 6,
            CyclicNetwork = 7,
            CyclicFunctionalDependency = 8,
            FunctionalDependency = 9,
            SizeTooLarge = 10,
            FastRetraction = 11,
            Rounding = 12,
            BadKBPassword = 13,
            BadKBVersion = 14,
            Value15 = 15,
            BadKBFormat = 16,
            NotCompiled = 17,
            InvalidProbabilityPotential = 18,
            ChainGraph = 19,
            Enumeration = 20,
            NoEquilibrium = 21,
            LowDensity = 22,
            ZeroVariance = 23,
            InconsistencyOrUnderflow = 24,
            Overflow = 25,
            CGEvidenceIncorporated = 26,
            Normalization = 27,
            Compressed = 28,
            TableTooLarge = 29,
            InvalidEvidence = 30,
            CaseStateTooLarge = 31,
            NoValue = 32,
            Parse = 33,
            InvalidExpression = 34,
            Syntax = 35,
            DivisionByZero = 36,
            InappropriateArguments = 37,
            ComputationFailed = 38,
            InsufficientStateRange = 39,
            InvalidStateValues = 40,
            CyclicInstanceHierarchy = 41,
            IllegalBinding = 42,
            Locale = 43,
            InvalidLicense = 44,
            ExpiredLicense = 45,
            Demo = 46,
            Error = 47
        }
        /// <summary>
        /// Other and ValueMinus1B are both -1, so they compare equal and a check against either
        /// matches both; ToString on -1 may print either name. The default value is Discrete (0).
        /// </summary>
        public enum NodeKind
        {
            ValueMinus2 = -2,
            Other = -1,
            ValueMinus1B = -1,
            Discrete = 0,
            Continuous = 1
        }
    }
    /// <summary>
    /// The code is a ulong while ErrorCode and ReturnCode are int-based, so mapping it to one of
    /// them needs an explicit cast, and a value outside 0 to 47 matches no member.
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
    /// This struct and the two below use MiscellaneousBits(64) instead of the 65 used elsewhere,
    /// but have the same opaque layout of one long plus a declared size.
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
    /// Its Size of 8 equals the single long field, so the attribute adds no padding beyond that
    /// field.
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
    /// The Guid attribute fixes the COM identity of the interface, so changing it breaks any
    /// binding that uses the old identifier. State indices are long and travel in both directions
    /// through GetStateIndex, GetStateValue and SetStateValue; GetQuantile takes a probability and
    /// returns a double.
    /// </summary>
    [Guid("3195a380-cc7c-7638-8836-6458d2a690d3")]
    public interface NumericDiscreteNode
    {
        long GetStateIndex(double value);
        double GetStateValue(long s);
        void SetStateValue(long s, double v);
        double GetQuantile(double probability);
    }
    [Guid("5ffcb881-4ead-27ed-7fb3-e45a40870ab2")]
    public interface ParseListener
    {
        void ParseError(long position, string msg);
    }
    [Guid("14d19b84-e1b3-b227-6682-28450fd32e3d")]
    public interface ClassParseListener : ParseListener
    {
        void InsertClass(string className, ClassCollection cc);
    }
}
