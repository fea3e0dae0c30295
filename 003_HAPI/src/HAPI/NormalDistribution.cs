/*
 * Represents a normal distribution as a composite expression whose two arguments are mean and then
 * variance. It is tagged by the H_OPERATOR_NORMAL operator.
 */
namespace HAPI
{
    /// <summary>
    /// A <c>Normaldistribution</c> represents a normal distribution.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute(@"e93e323b-e539-2585-822f-b3d6cc6df2e8"),
    System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    public class NormalDistribution
        : CompositeExpression
    {
        // Internal constructors for an expression tree.
        
        internal NormalDistribution (Expression mean, Expression variance)
            : base (new ExpressionList (mean, variance))
        {
        }


        /// <summary>
        /// Takes an already assembled argument list as it is, without checking that it holds
        /// exactly a mean and a variance.
        /// </summary>
        internal NormalDistribution (ExpressionList arguments)
            : base (arguments)
        {
        }


        // Other methods
        
        public override Expression.Operator GetOperator ()
        {
            return Expression.Operator.H_OPERATOR_NORMAL;
        }
    }
}
