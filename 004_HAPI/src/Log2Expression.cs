/*
 * Expression node for the H_OPERATOR_LOG2 operator; its operand is kept in the argument list that
 * CompositeExpression holds.
 */
using System;
using System.Runtime.InteropServices;
using HAPI;

namespace HAPI
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("b35b9625-792a-8a4b-21e1-18733f093da7")]
    public class Log2Expression : CompositeExpression
    {
        internal Log2Expression(ExpressionList arguments)
            : base(arguments)
        {
        }
        /// <summary>
        /// Single-operand form wraps the argument in a one-element list.
        /// </summary>
        internal Log2Expression(Expression argument)
            : base(new ExpressionList(argument))
        {
        }

        public override Expression.Operator GetOperator()
        {
            return Expression.Operator.H_OPERATOR_LOG2;
        }
    }
}
