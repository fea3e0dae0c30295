/*
 * Composite expression for the less-than operator. The two-argument constructor keeps argument1
 * before argument2, so list order decides which side is compared against which.
 */
using System;
using System.Runtime.InteropServices;


namespace HAPI
{
    [ClassInterface(ClassInterfaceType.AutoDual),
    Guid("70e2429c-22a9-af8e-7741-36b4b7242172")]
    public class LessThanExpression : CompositeExpression
    {
        internal LessThanExpression(Expression argument1, Expression argument2)
            : base(new ExpressionList(argument1, argument2))
        {}

        internal LessThanExpression(ExpressionList arguments) : base(arguments)
        {}

        public override Expression.Operator GetOperator()
        {
            return Expression.Operator.H_OPERATOR_LESS_THAN;
        }
    } //End of class definition
} //End of namespace definition
