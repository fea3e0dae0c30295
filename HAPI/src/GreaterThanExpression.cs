/*
 * Builds a greater-than comparison expression from two arguments held in a list for
 * CompositeExpression; GetOperator returns the fixed greater-than operator code.
 */
using System.Runtime.InteropServices;

namespace HAPI
{
    /// <summary>
    /// Greater than relation operator (<code>&gt;</code>).
    /// </summary>
    [GuidAttribute("87BF0BAA-1913-52D9-06A9-656A875442B6")]
    [ClassInterfaceAttribute(ClassInterfaceType.AutoDual)]
    public class GreaterThanExpression : CompositeExpression
    {
        internal GreaterThanExpression(HAPI.ExpressionList arguments) : base (arguments)
        {
        }
        /// <summary>
        /// Order matters: the node states that argument1 is greater than argument2, so swapping
        /// them reverses the test.
        /// </summary>
        public GreaterThanExpression(Expression argument1, Expression argument2) : base (new ExpressionList(argument1, argument2))
        {
        }
        public override Expression.Operator GetOperator()
        {
            Expression.Operator a;
            a = Expression.Operator.H_OPERATOR_GREATER_THAN;
            return a;
        }
    }
}
