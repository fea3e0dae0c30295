namespace HAPI
{
    /// <summary>
    /// A <c>NegateExpression</c> represents an expression where the sign of a numeric expression is reversed.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute(@"055c5d5e-1d3f-12d9-d07b-3078fb42b87e"),
    System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    public class NegateExpression
        : CompositeExpression
    {
        // Internal constructors for an expression tree.
        
        internal NegateExpression (Expression argument)
            : base (new ExpressionList (argument))
        {
        }


        /// <summary>
        /// Used when the argument already comes as a list; the one-argument form wraps a single
        /// expression.
        /// </summary>
        internal NegateExpression (ExpressionList arguments)
            : base (arguments)
        {
        }


        // Other methods
        
        public override Expression.Operator GetOperator ()
        {
            // Marks the expression as a sign change, which takes one numeric argument.
            return Expression.Operator.H_OPERATOR_NEGATE;
        }
    }
}
