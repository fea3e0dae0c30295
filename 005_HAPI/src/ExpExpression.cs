/*
 * Composite expression tagged with the EXP operator. Its operands are held by CompositeExpression
 * as an ExpressionList, either passed in directly or wrapped from a single argument.
 */
using System;
using System.Runtime.InteropServices;

namespace HAPI
{
    [ClassInterface(ClassInterfaceType.AutoDual),
    Guid("7069d929-1623-fd5f-e2d3-7dbb298413e7")]
    public class ExpExpression : CompositeExpression
    {
        internal ExpExpression(ExpressionList arguments) : base(arguments)
        {}

        internal ExpExpression(Expression argument)
            : base(new ExpressionList(argument))
        {}

        public override Expression.Operator GetOperator()
        {
            return Expression.Operator.H_OPERATOR_EXP;
        }

    } //End of class definition
} //End of namespace definition
