namespace HAPI
{
    /// <summary>
    /// A <c>MaxExpression</c> represents the maximum of a number of expressions.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute(@"d672bb8a-1abf-dd7b-a366-ca0d5342cc03"),
    System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    public class MaxExpression
        : CompositeExpression
    {
        // Internal constructors for an expression tree.
        
        internal MaxExpression (ExpressionList arguments)
            : base (new ExpressionList (arguments))
        {
        }


        // Other methods

        public override Expression.Operator GetOperator ()
        {
            // The constructor copies the argument list, so later changes to the caller's list do
            // not reach this expression.
            return Expression.Operator.H_OPERATOR_MAX;
        }
    }
}
