/*
 * Composite expression tagged with the LOG10 operator. It takes either a prepared ExpressionList
 * or one argument, which is wrapped into a single-element list.
 */
using System;
using System.Runtime.InteropServices;

namespace HAPI
{
    [ClassInterface(ClassInterfaceType.AutoDual),
    Guid("345f11f6-2515-7208-d517-72db1b65004c")]
    public class Log10Expression : CompositeExpression
    {
        internal Log10Expression(ExpressionList arguments)
            : base(arguments)
        {}

        internal Log10Expression(Expression argument): base(new ExpressionList(argument))
        {}

        public override Expression.Operator GetOperator()
        {
            return Expression.Operator.H_OPERATOR_LOG10;
        }
    } //End of class definition
} //End of namespace definition
