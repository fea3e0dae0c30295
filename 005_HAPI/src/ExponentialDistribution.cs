/*
 * Composite expression for the exponential distribution operator. CompositeExpression keeps its
 * operands as an ExpressionList.
 */
using System;
using System.Runtime.InteropServices;


namespace HAPI
{
    [ClassInterface(ClassInterfaceType.AutoDual),
    Guid("6a304222-14d8-a03c-0929-3abc86dc4868")]
    public class ExponentialDistribution : CompositeExpression
    {
        internal ExponentialDistribution(ExpressionList arguments)
            : base(arguments)
        {}

        /// <summary>
        /// The operands go in as scale then location, and the one-argument form passes only scale.
        /// </summary>
        internal ExponentialDistribution(Expression scale)
            : base(new ExpressionList(scale))
        {}

        internal ExponentialDistribution(Expression scale, Expression location)
            : base(new ExpressionList(scale, location))
        {}

        public override Expression.Operator GetOperator()
        {
            return Expression.Operator.H_OPERATOR_EXPONENTIAL;
        }
    } //End of class definition
} //End of namespace definition
