/*
 * Models a ceiling node over argument expressions, which the CompositeExpression base stores;
 * GetOperator reports H_OPERATOR_CEIL as its identity.
 */
using System.Runtime.InteropServices;

namespace HAPI
{
    /// <summary>
    /// Ceiling function.
    /// </summary>
    [GuidAttribute("58E08BF4-BB66-4791-9DEB-095610294C38")]
    [ClassInterfaceAttribute(ClassInterfaceType.AutoDual)]
    public class CeilExpression : CompositeExpression
    {
        /// <summary>
        /// Passes a ready-made list through unchanged, with no check of its length here.
        /// </summary>
        internal CeilExpression(HAPI.ExpressionList arguments) : base (arguments)
        {
        }
        /// <summary>
        /// Wraps the single argument in a one-element ExpressionList before handing it to the base.
        /// </summary>
        public CeilExpression(Expression argument) : base (new ExpressionList(argument))
        {
        }
        public override Expression.Operator GetOperator()
        {
            Expression.Operator a;
            a = Expression.Operator.H_OPERATOR_CEIL;
            return a;
        }
    }
}
