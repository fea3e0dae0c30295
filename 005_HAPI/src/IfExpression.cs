/*
 * Composite expression for the IF operator. The three-argument constructor stores conditional at
 * position 0, first at position 1 and second at position 2, in exactly that order.
 */
using System;
using System.Runtime.InteropServices;


namespace HAPI
{
    [ClassInterface(ClassInterfaceType.AutoDual),
    Guid("8322dcb5-3188-945f-969d-6fda90093466")]
    public class IfExpression : CompositeExpression
    {
        internal IfExpression(ExpressionList arguments)
            : base(arguments)
        {}

        internal IfExpression(Expression conditional, Expression first, Expression second)
            : base(new ExpressionList(conditional, first, second))
        {}

        public override Expression.Operator GetOperator()
        {
            return Expression.Operator.H_OPERATOR_IF;
        }
    } //End of class definition
} //End of namespace definition
