/*
 * Composite expression for the geometric distribution operator. It is built from a prepared
 * ExpressionList or from a single parameter p, which becomes the only operand.
 */
using System;
using System.Runtime.InteropServices;

namespace HAPI
{
    [ClassInterface(ClassInterfaceType.AutoDual),
    Guid("206ec0ce-15d0-be3a-cbb9-1fcd836da216")]
    public class GeometricDistribution : CompositeExpression
    {
        internal GeometricDistribution(ExpressionList arguments) : base(arguments)
        {}

        internal GeometricDistribution(Expression p)
            : base(new ExpressionList(p))
        {}

        public override Expression.Operator GetOperator()
        {
            return Expression.Operator.H_OPERATOR_GEOMETRIC;
        }
    } //End of class definition
} //End of namespace definition
