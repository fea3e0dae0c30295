/*
 * Composite expression for the greater-than-or-equals comparison. Its two operands are stored in
 * an ExpressionList in the order argument1, argument2, and the list form accepts operands already
 * packed.
 */
using System;
using System.Runtime.InteropServices;

namespace HAPI
{
    [ClassInterface(ClassInterfaceType.AutoDual),
    Guid("27e3af2d-e091-b866-26b6-8f6f1cd3284e")]
    public class GreaterThanOrEqualsExpression : CompositeExpression
    {
        internal GreaterThanOrEqualsExpression(Expression argument1, Expression argument2)
            : base(new ExpressionList(argument1, argument2))
        {}

        internal GreaterThanOrEqualsExpression(ExpressionList arguments) : base(arguments)
        {}

        public override Expression.Operator GetOperator()
        {
            return Expression.Operator.H_OPERATOR_GREATER_THAN_OR_EQUALS;
        }
    } //End of class definition
} //End of namespace definition
