/*
 * Expression node for the H_OPERATOR_POWER operator, built from base and exponent or from a
 * prepared argument list.
 */
using System;
using System.Runtime.InteropServices;
using HAPI;

namespace HAPI
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("e1693923-37c4-6f49-d928-a62f4664a830")]
    public class PowerExpression : CompositeExpression
    {
        /// <summary>
        /// The base expression comes first and the exponent second; swapping them changes the
        /// result.
        /// </summary>
        internal PowerExpression(Expression b, Expression exponent)
            : base(new ExpressionList(b, exponent))
        {
        }
        internal PowerExpression(ExpressionList arguments)
            : base(arguments)
        {
        }

        public override Expression.Operator GetOperator()
        {
            return Expression.Operator.H_OPERATOR_POWER;
        }
    }
}
