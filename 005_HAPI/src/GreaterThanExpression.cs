/*
 * Composite expression for the greater-than operator. The two-argument constructor stores
 * argument1 before argument2, so list order decides which operand is compared against which.
 */
using System;
using System.Runtime.InteropServices;


namespace HAPI
{
    [ClassInterface(ClassInterfaceType.AutoDual),
    Guid("c2f97264-167d-28ec-7edb-755f02fd45ae")]
    public class GreaterThanExpression : CompositeExpression
    {
        internal GreaterThanExpression(Expression argument1, Expression argument2)
            : base(new ExpressionList(argument1, argument2))
        {}

        internal GreaterThanExpression(ExpressionList arguments) : base(arguments)
        {}

        public override Expression.Operator GetOperator()
        {
            return Expression.Operator.H_OPERATOR_GREATER_THAN;
        }
    } //End of class definition
} //End of namespace definition
