/*
 * Expression node for the H_OPERATOR_MULTIPLY operator, built from two operands or from a prepared
 * argument list.
 */
using System;
using System.Runtime.InteropServices;
using HAPI;

namespace HAPI
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("271dbe00-dabc-fa54-0f38-d44018c29d7d")]
    public class MultiplyExpression : CompositeExpression
    {
        /// <summary>
        /// The two operands become a two-element list in the order given.
        /// </summary>
        internal MultiplyExpression(Expression argument1, Expression argument2)
            : base(new ExpressionList(argument1, argument2))
        {
        }
        internal MultiplyExpression(ExpressionList arguments)
            : base(arguments)
        {
        }

        public override Expression.Operator GetOperator()
        {
            return Expression.Operator.H_OPERATOR_MULTIPLY;
        }
    }
}
