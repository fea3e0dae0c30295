/*
 * Comparison expression for the H_OPERATOR_NOT_EQUALS operator, built from two operands or from a
 * prepared argument list.
 */
using System;
using System.Runtime.InteropServices;
using HAPI;

namespace HAPI
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("bde35de0-8570-24eb-3a2f-91f92aeb0160")]
    public class NotEqualsExpression : CompositeExpression
    {
        /// <summary>
        /// The two operands become a two-element list in the order given.
        /// </summary>
        internal NotEqualsExpression(Expression argument1, Expression argument2)
            : base(new ExpressionList(argument1, argument2))
        {
        }
        internal NotEqualsExpression(ExpressionList arguments)
            : base(arguments)
        {
        }

        public override Expression.Operator GetOperator()
        {
            return Expression.Operator.H_OPERATOR_NOT_EQUALS;
        }
    }
}
