/*
 * Composite expression for the less-than-or-equals comparison. Its two operands are stored in an
 * ExpressionList in the order argument1, argument2, and the list form accepts operands already
 * packed.
 */
using System;
using System.Runtime.InteropServices;

namespace HAPI
{
    [ClassInterface(ClassInterfaceType.AutoDual),
    Guid("3920beaa-5003-3017-0c59-293fdfb95567")]
    public class LessThanOrEqualsExpression : CompositeExpression
    {
        internal LessThanOrEqualsExpression(Expression argument1, Expression argument2)
            : base(new ExpressionList(argument1, argument2))
        {}

        internal LessThanOrEqualsExpression(ExpressionList arguments) : base(arguments)
        {}

        public override Expression.Operator GetOperator()
        {
            return Expression.Operator.H_OPERATOR_LESS_THAN_OR_EQUALS;
        }
    } //End of class definition
} //End of namespace definition
