/*
 * Composite expression tagged with the FLOOR operator. It takes either a prepared ExpressionList
 * or one argument, which is wrapped into a single-element list for CompositeExpression.
 */
using System;
using System.Runtime.InteropServices;

namespace HAPI
{
    [ClassInterface(ClassInterfaceType.AutoDual),
    Guid("2efb1570-ea58-87c1-2cb8-fbff0b5b8e18")]
    public class FloorExpression : CompositeExpression
    {
        internal FloorExpression(ExpressionList arguments) : base(arguments)
        {}

        internal FloorExpression(Expression argument)
            : base(new ExpressionList(argument))
        {}

        public override Expression.Operator GetOperator()
        {
            return Expression.Operator.H_OPERATOR_FLOOR;
        }
    } //End of class definition
} //End of namespace definition
