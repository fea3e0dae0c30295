/*
 * Represents a log-normal distribution as a composite expression with arguments in a fixed order:
 * mean, variance and an optional location. It is tagged by the H_OPERATOR_LOGNORMAL operator.
 */
namespace HAPI
{
    /// <summary>
    /// A <c>LogNormalDistribution</c> represents a logNormal distribution.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute(@"0eeb52bf-b24d-7f39-7533-9fdcbf12f097"),
    System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    public class LogNormalDistribution
        : CompositeExpression
    {
        // Internal constructors for an expression tree.
        
        internal LogNormalDistribution (ExpressionList arguments)
            : base (arguments)
        {
        }


        /// <summary>
        /// This two-argument form leaves out the location, so the list holds only mean and then
        /// variance.
        /// </summary>
        internal LogNormalDistribution (Expression mean, Expression variance)
            : base (new ExpressionList (mean, variance))
        {
        }


        /// <summary>
        /// The location goes last, after mean and variance.
        /// </summary>
        internal LogNormalDistribution (Expression mean, Expression variance,
                                        Expression location)
            : base (new ExpressionList (mean, variance, location))
        {
        }


        // Other methods
        
        public override Expression.Operator GetOperator()
        {
            return Expression.Operator.H_OPERATOR_LOGNORMAL;
        }
    }
}
