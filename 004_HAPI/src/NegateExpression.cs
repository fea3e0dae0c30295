/*
 * Expression node for the H_OPERATOR_NEGATE operator, holding a single operand or a prepared
 * argument list.
 */
using System;
using System.Runtime.InteropServices;
using HAPI;

namespace HAPI
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("6aad1e37-51f3-fbe8-221e-c7364591e203")]
    public class NegateExpression : CompositeExpression
    {
        /// <summary>
        /// Single-operand form wraps the argument in a one-element list.
        /// </summary>
        internal NegateExpression(Expression argument)
            : base(new ExpressionList(argument))
        {
        }
        internal NegateExpression(ExpressionList arguments)
            : base(arguments)
        {
        }

        public override Expression.Operator GetOperator()
        {
            return Expression.Operator.H_OPERATOR_NEGATE;
        }
    }
}
