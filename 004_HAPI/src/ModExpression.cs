/*
 * Expression node for the H_OPERATOR_MOD operator, built from a list or from exactly two operands.
 */
using System;
using System.Runtime.InteropServices;
using HAPI;

namespace HAPI
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("365b9c15-e657-153d-236a-e81dc68fe7c7")]
    public class ModExpression : CompositeExpression
    {
        internal ModExpression(ExpressionList arguments)
            : base(arguments)
        {
        }
        /// <summary>
        /// Operands are stored in the order given, argument1 first; the order matters for a modulo.
        /// </summary>
        internal ModExpression(Expression argument1, Expression argument2)
            : base(new ExpressionList(argument1, argument2))
        {
        }

        public override Expression.Operator GetOperator()
        {
            return Expression.Operator.H_OPERATOR_MOD;
        }
    }
}
