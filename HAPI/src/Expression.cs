/*
 * Converts between managed expression trees and the engine's native expressions. FromHandle reads
 * a native expression's operator code. For a leaf (number, label, boolean or node) it builds the
 * value at once; otherwise it first converts the chained arguments recursively, then picks the
 * subclass for the operator. CreateHandle goes the other way and gives the caller a native copy
 * that the caller must delete. ToString and StringToExpression each make a temporary native
 * expression, use it and delete it in a finally block, so the tree they work with holds no native
 * expression.
 */
using System.Runtime.InteropServices;
using BayesNet.Interop;

namespace HAPI
{
    /// <summary>
    /// An expression of a model: a constant, a node reference, or an operator applied to a list
    /// of argument expressions.
    /// </summary>
    [GuidAttribute("6B1D2F84-3E5A-4C7B-A9D0-8F2E1C4B7A35")]
    [ClassInterfaceAttribute(ClassInterfaceType.AutoDual)]
    public abstract class Expression
    {
        /// <summary>
        /// The numbers are cast straight to the native operator codes (60 and up).
        /// </summary>
        public enum Operator : int
        {
            /// <summary>
            /// The codes run without gaps from 60 to 111. Codes 60 to 63 are leaves, and every
            /// later code takes an argument list in FromHandle. A new operator needs a value here
            /// and a case in FromHandle's second switch, or FromHandle throws ExceptionError for
            /// it.
            /// </summary>
            H_OPERATOR_NUMBER = 60,
            H_OPERATOR_LABEL = 61,
            H_OPERATOR_BOOLEAN = 62,
            H_OPERATOR_NODE = 63,
            H_OPERATOR_CEIL = 64,
            H_OPERATOR_COS = 65,
            H_OPERATOR_COSH = 66,
            H_OPERATOR_DISTRIBUTION = 67,
            H_OPERATOR_DIVIDE = 68,
            H_OPERATOR_EQUALS = 69,
            H_OPERATOR_EXP = 70,
            H_OPERATOR_EXPONENTIAL = 71,
            H_OPERATOR_FLOOR = 72,
            H_OPERATOR_GAMMA = 73,
            H_OPERATOR_GEOMETRIC = 74,
            H_OPERATOR_GREATER_THAN = 75,
            H_OPERATOR_GREATER_THAN_OR_EQUALS = 76,
            H_OPERATOR_IF = 77,
            H_OPERATOR_LESS_THAN = 78,
            H_OPERATOR_LESS_THAN_OR_EQUALS = 79,
            H_OPERATOR_LOG = 80,
            H_OPERATOR_LOG10 = 81,
            H_OPERATOR_LOG2 = 82,
            H_OPERATOR_LOGNORMAL = 83,
            H_OPERATOR_MAX = 84,
            H_OPERATOR_MIN = 85,
            H_OPERATOR_MOD = 86,
            H_OPERATOR_MULTIPLY = 87,
            H_OPERATOR_NEGATE = 88,
            H_OPERATOR_NEGATIVEBINOMIAL = 89,
            H_OPERATOR_NOISYOR = 90,
            H_OPERATOR_NORMAL = 91,
            H_OPERATOR_NOT = 92,
            H_OPERATOR_NOT_EQUALS = 93,
            H_OPERATOR_OR = 94,
            H_OPERATOR_PERT = 95,
            H_OPERATOR_POISSON = 96,
            H_OPERATOR_POWER = 97,
            H_OPERATOR_PROBABILITY = 98,
            H_OPERATOR_QUANTILE = 99,
            H_OPERATOR_SIN = 100,
            H_OPERATOR_SINH = 101,
            H_OPERATOR_SQRT = 102,
            H_OPERATOR_STATE_INDEX = 103,
            H_OPERATOR_SUBTRACT = 104,
            H_OPERATOR_TAN = 105,
            H_OPERATOR_TANH = 106,
            H_OPERATOR_TRIANGULAR = 107,
            H_OPERATOR_TRUNCATE = 108,
            H_OPERATOR_UNIFORM = 109,
            H_OPERATOR_VARIANCE = 110,
            H_OPERATOR_WEIBULL = 111,
        }

        /// <summary>
        /// Each subclass returns its own fixed code, and CompositeExpression.CreateHandle casts it
        /// to the native operator kind.
        /// </summary>
        public abstract Operator GetOperator();

        /// <summary>
        /// Builds a new native expression for this one; the caller owns it.
        /// </summary>
        internal abstract unsafe void* CreateHandle();

        /// <summary>
        /// Builds the managed expression for a native one, arguments first.
        /// </summary>
        internal static unsafe Expression FromHandle(void* pointer)
        {
            ExceptionIxsazo.ThrowIfNull(pointer);
            // ThrowException follows each native read in this method, so the check comes before
            // the value read is used.
            Operator op = (Operator)NativeBridge.GetExpressionOperator(pointer);
            ExceptionIxsazo.ThrowException();
            switch (op)
            {
                // Leaf operators return here, before the argument chain is walked, with their
                // value read from the expression itself. For example, a node reference (63) yields
                // a NodeExpression wrapping Node.FromNativeHandle of the referenced node.
                case Operator.H_OPERATOR_NUMBER:
                    double number = NativeBridge.GetPropertyScore(pointer);
                    ExceptionIxsazo.ThrowException();
                    return new NumberExpression(number);
                case Operator.H_OPERATOR_LABEL:
                    return new LabelExpression(ExceptionIxsazo.CheckString(NativeBridge.GetPropertyName(pointer)));
                case Operator.H_OPERATOR_BOOLEAN:
                    return new BooleanExpression(ExceptionIxsazo.CheckBoolean(NativeBridge.GetPropertyIndex(pointer)));
                case Operator.H_OPERATOR_NODE:
                    return new NodeExpression(Node.FromNativeHandle(NativeBridge.GetPropertyHandle(pointer)));
            }
            // GetPropertyHandle gives the first argument, and GetPropertyNextHandle gives each
            // following one until null. Each argument is converted by a recursive call, so nested
            // expressions are built bottom-up and keep their native order. An operator with no
            // arguments gets an empty list.
            ExpressionList arguments = new ExpressionList();
            for (void* a = NativeBridge.GetPropertyHandle(pointer); a != null; a = NativeBridge.GetPropertyNextHandle(a))
            {
                arguments.Add(FromHandle(a));
            }
            // Codes 64 to 111 map one to one to subclasses. For example, DIVIDE (68) with two
            // native arguments becomes a DivideExpression whose list holds the two converted
            // arguments.
            switch (op)
            {
                case Operator.H_OPERATOR_CEIL: return new CeilExpression(arguments);
                case Operator.H_OPERATOR_COS: return new CosExpression(arguments);
                case Operator.H_OPERATOR_COSH: return new CoshExpression(arguments);
                case Operator.H_OPERATOR_DISTRIBUTION: return new DistributionDistribution(arguments);
                case Operator.H_OPERATOR_DIVIDE: return new DivideExpression(arguments);
                case Operator.H_OPERATOR_EQUALS: return new EqualsExpression(arguments);
                case Operator.H_OPERATOR_EXP: return new ExpExpression(arguments);
                case Operator.H_OPERATOR_EXPONENTIAL: return new ExponentialDistribution(arguments);
                case Operator.H_OPERATOR_FLOOR: return new FloorExpression(arguments);
                case Operator.H_OPERATOR_GAMMA: return new GammaDistribution(arguments);
                case Operator.H_OPERATOR_GEOMETRIC: return new GeometricDistribution(arguments);
                case Operator.H_OPERATOR_GREATER_THAN: return new GreaterThanExpression(arguments);
                case Operator.H_OPERATOR_GREATER_THAN_OR_EQUALS: return new GreaterThanOrEqualsExpression(arguments);
                case Operator.H_OPERATOR_IF: return new IfExpression(arguments);
                case Operator.H_OPERATOR_LESS_THAN: return new LessThanExpression(arguments);
                case Operator.H_OPERATOR_LESS_THAN_OR_EQUALS: return new LessThanOrEqualsExpression(arguments);
                case Operator.H_OPERATOR_LOG: return new LogExpression(arguments);
                case Operator.H_OPERATOR_LOG10: return new Log10Expression(arguments);
                case Operator.H_OPERATOR_LOG2: return new Log2Expression(arguments);
                case Operator.H_OPERATOR_LOGNORMAL: return new LogNormalDistribution(arguments);
                case Operator.H_OPERATOR_MAX: return new MaxExpression(arguments);
                case Operator.H_OPERATOR_MIN: return new MinExpression(arguments);
                case Operator.H_OPERATOR_MOD: return new ModExpression(arguments);
                case Operator.H_OPERATOR_MULTIPLY: return new MultiplyExpression(arguments);
                case Operator.H_OPERATOR_NEGATE: return new NegateExpression(arguments);
                case Operator.H_OPERATOR_NEGATIVEBINOMIAL: return new NegativeBinomialDistribution(arguments);
                case Operator.H_OPERATOR_NOISYOR: return new NoisyOrDistribution(arguments);
                case Operator.H_OPERATOR_NORMAL: return new NormalDistribution(arguments);
                case Operator.H_OPERATOR_NOT: return new NotExpression(arguments);
                case Operator.H_OPERATOR_NOT_EQUALS: return new NotEqualsExpression(arguments);
                case Operator.H_OPERATOR_OR: return new OrExpression(arguments);
                case Operator.H_OPERATOR_PERT: return new PERTDistribution(arguments);
                case Operator.H_OPERATOR_POISSON: return new PoissonDistribution(arguments);
                case Operator.H_OPERATOR_POWER: return new PowerExpression(arguments);
                case Operator.H_OPERATOR_PROBABILITY: return new ProbabilityExpression(arguments);
                case Operator.H_OPERATOR_QUANTILE: return new QuantileExpression(arguments);
                case Operator.H_OPERATOR_SIN: return new SinExpression(arguments);
                case Operator.H_OPERATOR_SINH: return new SinhExpression(arguments);
                case Operator.H_OPERATOR_SQRT: return new SqrtExpression(arguments);
                case Operator.H_OPERATOR_STATE_INDEX: return new StateIndexExpression(arguments);
                case Operator.H_OPERATOR_SUBTRACT: return new SubtractExpression(arguments);
                case Operator.H_OPERATOR_TAN: return new TanExpression(arguments);
                case Operator.H_OPERATOR_TANH: return new TanhExpression(arguments);
                case Operator.H_OPERATOR_TRIANGULAR: return new TriangularDistribution(arguments);
                case Operator.H_OPERATOR_TRUNCATE: return new TruncateExpression(arguments);
                case Operator.H_OPERATOR_UNIFORM: return new UniformDistribution(arguments);
                case Operator.H_OPERATOR_VARIANCE: return new VarianceExpression(arguments);
                case Operator.H_OPERATOR_WEIBULL: return new WeibullDistribution(arguments);
            }
            // Reached only for a code outside the enum, and only after its arguments have already
            // been converted.
            throw new ExceptionError();
        }

        /// <summary>
        /// The text of the expression, as StringToExpression reads it.
        /// </summary>
        public override unsafe string ToString()
        {
            // The native copy exists only for rendering the text, and the finally block deletes it
            // even when reading the label throws.
            void* pointer = CreateHandle();
            try
            {
                return ExceptionIxsazo.CheckStringAndFree(NativeBridge.GetPropertyLabel(pointer));
            }
            finally
            {
                NativeBridge.DeleteExpression(pointer);
            }
        }

        /// <summary>
        /// Parses the text of an expression for the given model; syntax errors go to the
        /// listener.
        /// </summary>
        internal static unsafe Expression StringToExpression(string expression, HModel model, ParseListener parseListener)
        {
            // The three arguments are checked in one call, so the exception does not tell which of
            // them was null.
            ExceptionIxsazo.ThrowArgumentIsNull(expression == null || model == null || parseListener == null);
            // The listener is turned into a native error callback, which the engine receives
            // together with the model's handle.
            Callbacks.NotifyCallback cb = ParseErrorCallbackFactory.GetParseErrorCallback(parseListener);
            void* pointer = NativeBridge.ParseExpressionForModel(expression, model.GetHandle(), cb);
            // A null result from the parse becomes an exception here, and then there is nothing to
            // delete.
            ExceptionIxsazo.ThrowIfNull(pointer);
            // The native tree is needed only while FromHandle copies it into managed objects. It
            // is deleted in finally, even when FromHandle throws ExceptionError for an unknown
            // operator.
            try
            {
                return FromHandle(pointer);
            }
            finally
            {
                NativeBridge.DeleteExpression(pointer);
            }
        }
    }
}
