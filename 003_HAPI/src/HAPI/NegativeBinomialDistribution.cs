/*
 * Represents a negative binomial distribution as a composite expression with two arguments, r and
 * then p. It is tagged by the H_OPERATOR_NEGATIVEBINOMIAL operator.
 */
namespace HAPI
{
    /// <summary>
    /// A <c>NegativeBinomialDistribution</c> represents a negativeBinomial distribution.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute(@"1901127f-cbed-b1d8-f58c-6b888bd959c0"),
    System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    public class NegativeBinomialDistribution
        : CompositeExpression
    {
        // Internal constructors for an expression tree.
        
        internal NegativeBinomialDistribution (ExpressionList arguments)
            : base (arguments)
        {
        }


        /// <summary>
        /// The order r before p is fixed here, so swapping the two parameters describes a different
        /// distribution.
        /// </summary>
        internal NegativeBinomialDistribution (Expression r, Expression p)
            : base (new ExpressionList (r, p))
        {
        }


        // Other methods
        
        public override Expression.Operator GetOperator ()
        {
            return Expression.Operator.H_OPERATOR_NEGATIVEBINOMIAL;
        }
    }
}
