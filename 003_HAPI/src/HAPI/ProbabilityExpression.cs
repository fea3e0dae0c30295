namespace HAPI
{
    /// <summary>
    /// A <c>ProbabilityExpression</c> represents the probability of the given evidence in the model.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute(@"45ba490f-4335-73d1-7b91-23abde6e0397"),
    System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    public class ProbabilityExpression
        : CompositeExpression
    {
        /// <summary>
        /// Wraps the evidence expression as the only argument.
        /// </summary>
        internal ProbabilityExpression (Expression expression)
            : base (new ExpressionList (expression))
        {
        }


        // Internal constructors for an expression tree.
        
        internal ProbabilityExpression (ExpressionList arguments)
            : base (arguments)
        {
        }


        // Other methods

        public override Expression.Operator GetOperator ()
        {
            // Marks the expression as the probability of the evidence it wraps.
            return Expression.Operator.H_OPERATOR_PROBABILITY;
        }
    }
}
