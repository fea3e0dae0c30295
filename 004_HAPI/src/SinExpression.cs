/*
 * Expression node for the H_OPERATOR_SIN operator; its operand is kept in the argument list that
 * CompositeExpression holds.
 */
using System;
using System.Runtime.InteropServices;
using HAPI;

namespace HAPI
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("bcc91891-c170-b822-77c1-57f9a8648ea7")]
    public class SinExpression : CompositeExpression
    {
        internal SinExpression(ExpressionList arguments)
            : base(arguments)
        {
        }
        /// <summary>
        /// Single-operand form wraps the argument in a one-element list.
        /// </summary>
        internal SinExpression(Expression argument)
            : base(new ExpressionList(argument))
        {
        }

        public override Expression.Operator GetOperator()
        {
            return Expression.Operator.H_OPERATOR_SIN;
        }
    }
}
