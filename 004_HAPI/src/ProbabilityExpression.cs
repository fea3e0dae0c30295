/*
 * Expression node for the H_OPERATOR_PROBABILITY operator, holding one operand or a prepared
 * argument list.
 */
using System;
using System.Runtime.InteropServices;
using HAPI;

namespace HAPI
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("4598506f-bfba-1be3-fcb3-6e9870ddd218")]
    public class ProbabilityExpression : CompositeExpression
    {
        /// <summary>
        /// Single-operand form wraps the expression in a one-element list.
        /// </summary>
        internal ProbabilityExpression(Expression expression)
            : base(new ExpressionList(expression))
        {
        }
        internal ProbabilityExpression(ExpressionList arguments)
            : base(arguments)
        {
        }

        public override Expression.Operator GetOperator()
        {
            return Expression.Operator.H_OPERATOR_PROBABILITY;
        }
    }
}
