/*
 * Composite expression for H_OPERATOR_DIVIDE; the public constructor builds a two-item list with
 * the nominator first and the denominator second.
 */
namespace HAPI
{
    public class DivideExpression : CompositeExpression
    {
        public DivideExpression(Expression nominator, Expression denominator)
            : base(new ExpressionList(nominator, denominator))
        {
        }

        /// <summary>
        /// Passes an existing list straight to the base instead of building one from two operands.
        /// </summary>
        internal DivideExpression(ExpressionList arguments)
            : base(arguments)
        {
        }

        public override Expression.Operator GetOperator()
        {
            return Expression.Operator.H_OPERATOR_DIVIDE;
        }
    }
}
