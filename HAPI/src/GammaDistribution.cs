/*
 * Builds a gamma distribution expression from a shape and a scale, with an optional location; the
 * arguments go into a list for CompositeExpression, and GetOperator returns the fixed gamma
 * operator code.
 */
using System.Runtime.InteropServices;

namespace HAPI
{
    /// <summary>
    /// Gamma distribution.
    /// </summary>
    [GuidAttribute("91376403-EC4A-4F05-A450-DBED8F735828")]
    [ClassInterfaceAttribute(ClassInterfaceType.AutoDual)]
    public class GammaDistribution : CompositeExpression
    {
        internal GammaDistribution(HAPI.ExpressionList arguments) : base (arguments)
        {
        }
        /// <summary>
        /// Shape is at index 0 and scale at index 1; swapping them changes the distribution
        /// described.
        /// </summary>
        public GammaDistribution(Expression shape, Expression scale) : base (new ExpressionList(shape, scale))
        {
        }
        /// <summary>
        /// Location is appended as the third element, after shape and scale.
        /// </summary>
        public GammaDistribution(Expression shape, Expression scale, Expression location) : base (new ExpressionList(shape, scale, location))
        {
        }
        public override Expression.Operator GetOperator()
        {
            Expression.Operator a;
            a = Expression.Operator.H_OPERATOR_GAMMA;
            return a;
        }
    }
}
