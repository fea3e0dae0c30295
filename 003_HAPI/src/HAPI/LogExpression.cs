namespace HAPI
{
    /// <summary>
    /// A <c>LogExpression</c> represents the logarithm
    /// of an argument.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute(@"439857da-06da-2078-7fd7-a3b41cdcf152"),
    System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    public class LogExpression
        : CompositeExpression
    {
        // Internal constructors for an expression tree.

        internal LogExpression (ExpressionList arguments)
            : base (arguments)
        {
        }


        /// <summary>
        /// Wraps the single argument in a one-element list, so the result looks the same as one
        /// built from an argument list.
        /// </summary>
        internal LogExpression (Expression argument)
            : base (new ExpressionList (argument))
        {
        }


        // Other methods

        public override Expression.Operator GetOperator ()
        {
            // This tag separates the natural logarithm from Log2Expression, which shares the same
            // one-argument shape.
            Expression.Operator op = Expression.Operator.H_OPERATOR_LOG;
            return op;
        }
    }
}
