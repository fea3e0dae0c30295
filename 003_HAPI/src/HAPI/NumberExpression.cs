using Native;

namespace HAPI
{
    ///
    /// <summary>
    /// <para>A <c>NumberExpression</c> represents a numeric value.</para>
    /// </summary>
    ///
    /// <remarks>
    /// <para>This class wraps a numeric value within an instance of the
    /// class Expression, allowing the value to participate in expressions as a child of the
    /// operation.</para>
    /// </remarks>
    ///
    [System.Runtime.InteropServices.GuidAttribute(@"8b1e2834-7cf4-6c7e-3793-ce39d91ddadb"),
    System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    public class NumberExpression : ConstantExpression
    {
        ///
        /// <value>
        /// <para> A numerical value.</para>
        /// </value>
        ///
        private double value = 0;


        // Internal constructor for an expression tree.
        
        internal NumberExpression (double number)
        {
            // The value is fixed at construction; no member shown here changes it later.
            value = number;
        }


        // Other methods

        public double GetNumber ()
        {
            return value;
        }


        /// <summary>
        /// Marks a constant leaf that has no arguments.
        /// </summary>
        public override Expression.Operator GetOperator ()
        {
            Expression.Operator op =
                    Expression.Operator.H_OPERATOR_NUMBER;
            return op;
        }


        /// <summary>
        /// Each call builds a new native expression from the stored value.
        /// </summary>
        internal override unsafe void* ToNative ()
        {
            void *
                    expressionPointer =
                            NativeMethods.MakeNumberExpression (value);
            // Throws instead of returning null, so callers always get a usable pointer.
            ExceptionIxsazo.ThrowIfNull (expressionPointer);
            return expressionPointer;
        }
    }
}
