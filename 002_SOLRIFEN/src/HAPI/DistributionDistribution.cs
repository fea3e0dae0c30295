/*
 * Composite expression with operator H_OPERATOR_DISTRIBUTION; the constructor gives the base a new
 * ExpressionList built from the given arguments.
 */
namespace HAPI
{
    public class DistributionDistribution : CompositeExpression
    {
        public DistributionDistribution(ExpressionList arguments)
            : base(new ExpressionList(arguments))
            // required for the copy to prevent GC
        {
        }

        public override Expression.Operator GetOperator()
        {
            return Expression.Operator.H_OPERATOR_DISTRIBUTION;
        }
    }
}
