/*
 * Expression node for the H_OPERATOR_NOT operator, holding a single operand or a prepared argument
 * list.
 */
using System;
using System.Runtime.InteropServices;
using HAPI;

namespace HAPI
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("5609cd1d-98ba-bed8-9724-d0a1c95df0ef")]
    public class NotExpression : CompositeExpression
    {
        internal NotExpression(ExpressionList arguments)
            : base(arguments)
        {
        }
        /// <summary>
        /// Single-operand form wraps the argument in a one-element list.
        /// </summary>
        internal NotExpression(Expression argument)
            : base(new ExpressionList(argument))
        {
        }

        public override Expression.Operator GetOperator()
        {
            return Expression.Operator.H_OPERATOR_NOT;
        }
    }
}
