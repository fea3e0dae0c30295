/*
 * Builds a less-than comparison expression from two arguments held in a list for
 * CompositeExpression; GetOperator returns the fixed less-than operator code.
 */
using System.Runtime.InteropServices;

namespace HAPI
{
    /// <summary>
    /// Less than relation operator (<code>&lt;</code>).
    /// </summary>
    [GuidAttribute("4050ABD6-1510-5BA6-8C47-6CE4C3D86963")]
    [ClassInterfaceAttribute(ClassInterfaceType.AutoDual)]
    public class LessThanExpression : CompositeExpression
    {
        internal LessThanExpression(HAPI.ExpressionList arguments) : base (arguments)
        {
        }
        /// <summary>
        /// Order matters: the node states that argument1 is less than argument2, so swapping them
        /// reverses the test.
        /// </summary>
        public LessThanExpression(Expression argument1, Expression argument2) : base (new ExpressionList(argument1, argument2))
        {
        }
        public override Expression.Operator GetOperator()
        {
            Expression.Operator a;
            a = Expression.Operator.H_OPERATOR_LESS_THAN;
            return a;
        }
    }
}
