/*
 * Builds an if-then-else expression from a condition and two branch expressions held in a list for
 * CompositeExpression; GetOperator returns the fixed if operator code.
 */
using System.Runtime.InteropServices;

namespace HAPI
{
    /// <summary>
    /// If then else function.
    /// </summary>
    [GuidAttribute("E8D6E49B-34D1-A70D-4298-8D1A2FFC0D43")]
    [ClassInterfaceAttribute(ClassInterfaceType.AutoDual)]
    public class IfExpression : CompositeExpression
    {
        internal IfExpression(HAPI.ExpressionList arguments) : base (arguments)
        {
        }
        /// <summary>
        /// The list order is conditional, first, second, so the condition is at index 0 and the two
        /// branches follow it.
        /// </summary>
        public IfExpression(Expression conditional, Expression first, Expression second) : base (new ExpressionList(conditional, first, second))
        {
        }
        public override Expression.Operator GetOperator()
        {
            Expression.Operator a;
            a = Expression.Operator.H_OPERATOR_IF;
            return a;
        }
    }
}
