/*
 * Expression node for the H_OPERATOR_SINH operator; its operand is kept in the argument list that
 * CompositeExpression holds.
 */
using System;
using System.Runtime.InteropServices;
using HAPI;

namespace HAPI
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("2aff1968-a06e-0694-92e4-2bb44e618149")]
    public class SinhExpression : CompositeExpression
    {
        internal SinhExpression(ExpressionList arguments)
            : base(arguments)
        {
        }
        /// <summary>
        /// Single-operand form wraps the argument in a one-element list.
        /// </summary>
        internal SinhExpression(Expression argument)
            : base(new ExpressionList(argument))
        {
        }

        public override Expression.Operator GetOperator()
        {
            return Expression.Operator.H_OPERATOR_SINH;
        }
    }
}
