// Engine stand-in: the native record and enum types of the engine's entry points. The engine is
// a native library that is not part of this repository; its objects are opaque blocks of these
// sizes (see NativeMethods.cs), and its enums carry exactly the numbers of their managed twins in
// Callbacks/NativeTypes.cs, which the bridge casts by value.
using System.Runtime.InteropServices;

namespace BayesNet.Interop
{
    /// <summary>
    /// A domain, or a class (same layout).
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 2112)]
    internal struct NativeRecord2112
    {
        private long alignment;
    }

    /// <summary>
    /// A class collection.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    internal struct NativeRecord48A
    {
        private long alignment;
    }

    /// <summary>
    /// A model (HModel).
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 64)]
    internal struct NativeRecord64
    {
        private long alignment;
    }

    /// <summary>
    /// An expression.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 24)]
    internal struct NativeRecord24C
    {
        private long alignment;
    }

    /// <summary>
    /// An attribute (key, value and the link to the next one).
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 24)]
    internal struct NativeRecord24D
    {
        private long alignment;
    }

    internal enum NativeErrorCode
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
        Unclassified = 15,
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

    internal enum NativeNodeCategory
    {
        None = -1,
        Function = 5,
        Instance = 6,
        Chance = 7,
        Decision = 8,
        Utility = 9
    }

    internal enum NativeNodeKind
    {
        Declared = -2,
        Other = -1,
        Discrete = 0,
        Continuous = 1
    }

    internal enum NativeNodeSubtype
    {
        Labelled = 30,
        Boolean = 31,
        Numbered = 32,
        Interval = 33,
        Declared = 34
    }

    internal enum NativeEdgeConstraint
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

    internal enum NativeEquilibriumKind
    {
        None = 10,
        Sum = 11,
        Max = 12
    }

    internal enum NativeEvidenceModeKind
    {
        Normal = 20,
        FastRetraction = 21
    }

    internal enum NativeTriangulationKind
    {
        CliqueSize = 15,
        CliqueWeight = 16,
        FillInSize = 17,
        FillInWeight = 18,
        TotalWeight = 19,
        BestGreedy = 20
    }

    /// <summary>
    /// Expression operators, 60 and up, in the order of Expression.Operator.
    /// </summary>
    internal enum NativeOperatorKind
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
        Weibull = 111
    }
}
