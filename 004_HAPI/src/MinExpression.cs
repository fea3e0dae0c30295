/*
 * Expression node for the H_OPERATOR_MIN operator, taking any number of operands as a list.
 */
using System;
using System.Runtime.InteropServices;
using HAPI;

namespace HAPI
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("5f551d46-39b4-c250-09ef-04b02339575d")]
    public class MinExpression : CompositeExpression
    {
        /// <summary>
        /// The base receives a new ExpressionList made from arguments, not the caller's list object
        /// itself.
        /// </summary>
        internal MinExpression(ExpressionList arguments)
            : base(new ExpressionList(arguments))
        {
        }

        public override Expression.Operator GetOperator()
        {
            return Expression.Operator.H_OPERATOR_MIN;
        }
    }
}
