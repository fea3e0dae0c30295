namespace HAPI
{
    ///
    /// <summary>
    /// A <c>PoissonDistribution</c> represents a poisson distribution with parameter lambda.
    /// </summary>
    ///
    [System.Runtime.InteropServices.GuidAttribute(@"8f3d4939-acff-31b4-823c-a7ec8bc9d047"),
    System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    public class PoissonDistribution
        : CompositeExpression
    {
        // Internal constructors for an expression tree.
        
        internal PoissonDistribution (ExpressionList arguments)
            : base (new ExpressionList (arguments))
        {
        }


        /// <summary>
        /// Wraps lambda as the only argument.
        /// </summary>
        internal PoissonDistribution (Expression lambda)
            : base (new ExpressionList (lambda))
        {
        }


        // Other methods
        
        public override Expression.Operator GetOperator ()
        {
            // The list constructor copies its arguments; the single-argument form wraps lambda
            // alone.
            return Expression.Operator.H_OPERATOR_POISSON;
        }
    }
}
