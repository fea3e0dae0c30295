/*
 * Builds a less-than-or-equals comparison expression from two arguments held in a list for
 * CompositeExpression; GetOperator returns the fixed operator code for this relation.
 */
using System.Runtime.InteropServices;

namespace HAPI
{
    /// <summary>
    /// Less than or equals relation operator (<code>&lt;=</code>).
    /// </summary>
    [GuidAttribute("4E4D8888-A2E4-0A46-A30E-DF47E540D039")]
    [ClassInterfaceAttribute(ClassInterfaceType.AutoDual)]
    public class LessThanOrEqualsExpression : CompositeExpression
    {
        internal LessThanOrEqualsExpression(HAPI.ExpressionList arguments) : base (arguments)
        {
        }
        /// <summary>
        /// argument1 is the left operand and argument2 the right, kept at indexes 0 and 1.
        /// </summary>
        public LessThanOrEqualsExpression(Expression argument1, Expression argument2) : base (new ExpressionList(argument1, argument2))
        {
        }
        public override Expression.Operator GetOperator()
        {
            Expression.Operator a;
            a = Expression.Operator.H_OPERATOR_LESS_THAN_OR_EQUALS;
            return a;
        }
    }
}
