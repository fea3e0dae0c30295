namespace HAPI
{
    /// <summary>
    /// A <c>MinExpression</c> represents the minimum of a number of expressions.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute(@"7a14aa05-d27e-d5bc-0f18-fe1fe31bf513"),
    System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    public class MinExpression
        : CompositeExpression
    {
        // Internal constructors for an expression tree.
        
        internal MinExpression (ExpressionList arguments)
            : base (new ExpressionList (arguments))
        {
        }


        // Other methods

        public override Expression.Operator GetOperator ()
        {
            // The constructor copies the argument list, so later changes to the caller's list do
            // not reach this expression.
            return Expression.Operator.H_OPERATOR_MIN;
        }
    }
}
