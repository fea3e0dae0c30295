namespace HAPI
{
    /// <summary>
    /// A <c>Log2Expression</c> represents the logarithm with base 2
    /// of an argument.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute(@"5a5c46ee-e6c8-a96c-9fd4-3182e94a0e67"),
    System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    public class Log2Expression
        : CompositeExpression
    {
        // Internal constructors for an expression tree.

        internal Log2Expression (ExpressionList arguments)
            : base (arguments)
        {
        }


        /// <summary>
        /// Wraps the single argument in a one-element list, so the result looks the same as one
        /// built from an argument list.
        /// </summary>
        internal Log2Expression (Expression argument)
            : base (new ExpressionList (argument))
        {
        }


        // Other methods

        public override Expression.Operator GetOperator ()
        {
            // This tag is what identifies the expression as a base-2 logarithm, as opposed to the
            // natural logarithm in LogExpression.
            Expression.Operator op = Expression.Operator.H_OPERATOR_LOG2;
            return op;
        }
    }
}
