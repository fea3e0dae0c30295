namespace HAPI
{
    /// <summary>
    /// A <c>NotEqualsExpression</c> represents a not equals expression (<c>!=</c>).
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute(@"71b66626-b740-05c5-ed47-07e8fe9bf6f4"),
    System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    public class NotEqualsExpression
        : CompositeExpression
    {
        // Internal constructors for an expression tree.
        
        internal NotEqualsExpression (Expression argument1, Expression argument2)
            : base (new ExpressionList (argument1, argument2))
        {
        }


        /// <summary>
        /// Used when the arguments already come as a list; the two-argument form builds the same
        /// kind of list.
        /// </summary>
        internal NotEqualsExpression (ExpressionList arguments)
            : base (arguments)
        {
        }


        // Other methods
        
        public override Expression.Operator GetOperator ()
        {
            // Marks a comparison that takes its two arguments in order.
            return Expression.Operator.H_OPERATOR_NOT_EQUALS;
        }
    }
}
