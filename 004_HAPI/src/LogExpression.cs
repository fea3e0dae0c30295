/*
 * Expression node for the H_OPERATOR_LOG operator; its operand is kept in the argument list that
 * CompositeExpression holds.
 */
using System;
using System.Runtime.InteropServices;
using HAPI;

namespace HAPI
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("c2dc55c9-9489-dd68-995b-e716b7c7060f")]
    public class LogExpression : CompositeExpression
    {
        internal LogExpression(ExpressionList arguments)
            : base(arguments)
        {
        }
        /// <summary>
        /// Single-operand form wraps the argument in a one-element list.
        /// </summary>
        internal LogExpression(Expression argument)
            : base(new ExpressionList(argument))
        {
        }

        public override Expression.Operator GetOperator()
        {
            return Expression.Operator.H_OPERATOR_LOG;
        }
    }
}
