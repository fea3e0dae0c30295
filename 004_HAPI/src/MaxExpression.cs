/*
 * Expression node for the H_OPERATOR_MAX operator, taking any number of operands as a list.
 */
using System;
using System.Runtime.InteropServices;
using HAPI;

namespace HAPI
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("e56934b2-cc2a-da95-6b22-3858e1be7f39")]
    public class MaxExpression : CompositeExpression
    {
        /// <summary>
        /// The base receives a new ExpressionList made from arguments, not the caller's list object
        /// itself.
        /// </summary>
        internal MaxExpression(ExpressionList arguments)
            : base(new ExpressionList(arguments))
        {
        }

        public override Expression.Operator GetOperator()
        {
            return Expression.Operator.H_OPERATOR_MAX;
        }
    }
}
