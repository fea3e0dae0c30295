using BayesNet.Interop;

namespace SOLRIFEN
{
    /// <summary>
    /// This class implements boolean expressions.
    /// </summary>
    public class BooleanExpression : ConstantExpression
    {
        internal bool value;

        /// <summary>
        /// Constructs a boolean expression with a given boolean value.
        /// </summary>
        /// <param name="boolean">the boolean value</param>
        public BooleanExpression(bool boolean) : base()
        {
            // The value is kept in managed memory; a native expression is made only when CreateHandle
            // is called.
            value = boolean;
        }

        /// <summary>
        /// Returns the boolean value of this expression.
        /// </summary>
        /// <returns>the boolean value</returns>
        public bool GetBoolean()
        {
            return value;
        }

        /// <summary>
        /// Identifies this as a boolean constant expression to code that dispatches on operators.
        /// </summary>
        public override Operator GetOperator()
        {
            return Operator.H_OPERATOR_BOOLEAN;
        }

        internal override unsafe void* CreateHandle()  /* makeExpressionObject */
        {
            // The native layer takes the boolean as an int, so true maps to 1 and false to 0.
            int v = value == false ? 0 : 1;
            void* expression = NativeBridge.CreateBooleanExpression(v);
            // If the native layer fails to allocate the expression it returns null, which is
            // turned into an exception here.
            ExceptionIxsazo.ThrowIfNull((expression));
            return expression;
        }

}

}
