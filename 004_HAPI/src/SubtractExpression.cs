/*
 * Expression node for the H_OPERATOR_SUBTRACT operator, built from two operands or from a prepared
 * argument list.
 */
using System;
using System.Runtime.InteropServices;
using HAPI;

namespace HAPI
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("a7816277-46ac-fabd-75f5-dec1ecf81cdc")]
    public class SubtractExpression : CompositeExpression
    {
        /// <summary>
        /// Operands are kept in the order given; argument1 comes first, and order matters for
        /// subtraction.
        /// </summary>
        internal SubtractExpression(Expression argument1, Expression argument2)
            : base(new ExpressionList(argument1, argument2))
        {
        }
        internal SubtractExpression(ExpressionList arguments)
            : base(arguments)
        {
        }

        public override Expression.Operator GetOperator()
        {
            return Expression.Operator.H_OPERATOR_SUBTRACT;
        }
    }
}
