/*
 * Builds a geometric distribution expression with a single parameter p, packed into a one-element
 * list for CompositeExpression; GetOperator returns the fixed geometric operator code.
 */
using System.Runtime.InteropServices;

namespace HAPI
{
    /// <summary>
    /// Geometric distribution.
    /// </summary>
    [GuidAttribute("6117F9B8-BABB-94FB-3086-4FE38C797F8E")]
    [ClassInterfaceAttribute(ClassInterfaceType.AutoDual)]
    public class GeometricDistribution : CompositeExpression
    {
        internal GeometricDistribution(HAPI.ExpressionList arguments) : base (arguments)
        {
        }
        /// <summary>
        /// p is stored as it is; its range is not checked here.
        /// </summary>
        public GeometricDistribution(Expression p) : base (new ExpressionList(p))
        {
        }
        public override Expression.Operator GetOperator()
        {
            Expression.Operator a;
            a = Expression.Operator.H_OPERATOR_GEOMETRIC;
            return a;
        }
    }
}
