/*
 * Builds a greater-than-or-equals comparison expression from two arguments held in a list for
 * CompositeExpression; GetOperator returns the fixed operator code for this relation.
 */
using System.Runtime.InteropServices;

namespace HAPI
{
    /// <summary>
    /// Greater than or equals relation operator (<code>&gt;=</code>).
    /// </summary>
    [GuidAttribute("C07569A8-AF5F-AF65-E2D0-161BA7247616")]
    [ClassInterfaceAttribute(ClassInterfaceType.AutoDual)]
    public class GreaterThanOrEqualsExpression : CompositeExpression
    {
        internal GreaterThanOrEqualsExpression(HAPI.ExpressionList arguments) : base (arguments)
        {
        }
        /// <summary>
        /// argument1 is the left operand and argument2 the right, kept at indexes 0 and 1.
        /// </summary>
        public GreaterThanOrEqualsExpression(Expression argument1, Expression argument2) : base (new ExpressionList(argument1, argument2))
        {
        }
        public override Expression.Operator GetOperator()
        {
            Expression.Operator a;
            a = Expression.Operator.H_OPERATOR_GREATER_THAN_OR_EQUALS;
            return a;
        }
    }
}
