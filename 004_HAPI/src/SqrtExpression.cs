/*
 * Expression node for the H_OPERATOR_SQRT operator; its operand is kept in the argument list that
 * CompositeExpression holds.
 */
using System;
using System.Runtime.InteropServices;
using HAPI;

namespace HAPI
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("e9662c8f-3f62-7db6-44d0-fbfbb571886a")]
    public class SqrtExpression : CompositeExpression
    {
        internal SqrtExpression(ExpressionList arguments)
            : base(arguments)
        {
        }
        /// <summary>
        /// Single-operand form wraps the argument in a one-element list.
        /// </summary>
        internal SqrtExpression(Expression argument)
            : base(new ExpressionList(argument))
        {
        }

        public override Expression.Operator GetOperator()
        {
            return Expression.Operator.H_OPERATOR_SQRT;
        }
    }
}
