/*
 * Builds an exponential distribution expression from a scale and, optionally, a location; the
 * arguments are packed into a list for CompositeExpression and GetOperator returns the fixed
 * exponential operator code.
 */
using System.Runtime.InteropServices;

namespace HAPI
{
    /// <summary>
    /// Exponential distribution.
    /// </summary>
    [GuidAttribute("3AC1A700-F85B-6B03-EA60-5C41B3157E0B")]
    [ClassInterfaceAttribute(ClassInterfaceType.AutoDual)]
    public class ExponentialDistribution : CompositeExpression
    {
        internal ExponentialDistribution(HAPI.ExpressionList arguments) : base (arguments)
        {
        }
        /// <summary>
        /// With only a scale the list holds one element; no default location is added here.
        /// </summary>
        public ExponentialDistribution(Expression scale) : base (new ExpressionList(scale))
        {
        }
        /// <summary>
        /// The list order is scale, then location, so the location is at index 1.
        /// </summary>
        public ExponentialDistribution(Expression scale, Expression location) : base (new ExpressionList(scale, location))
        {
        }
        public override Expression.Operator GetOperator()
        {
            Expression.Operator a;
            a = Expression.Operator.H_OPERATOR_EXPONENTIAL;
            return a;
        }
    }
}
