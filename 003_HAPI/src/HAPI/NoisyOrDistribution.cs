namespace HAPI
{
    /// <summary>
    /// A <c>NoisyOrDistribution</c> represents the noisy-or operator applied to a collection of expressions.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute(@"cf07bf77-6725-62d1-5143-6a67c2f1b251"),
    System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    public class NoisyOrDistribution
        : CompositeExpression
    {
        // Internal constructors for an expression tree.
        
        internal NoisyOrDistribution (ExpressionList arguments)
            : base (new ExpressionList (arguments))
        {
        }


        // Other methods

        public override Expression.Operator GetOperator ()
        {
            // The constructor copies the argument list, so later changes to the caller's list do
            // not reach this expression.
            return Expression.Operator.H_OPERATOR_NOISYOR;
        }
    }
}
