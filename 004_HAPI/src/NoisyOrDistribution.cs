/*
 * Distribution expression for the H_OPERATOR_NOISYOR operator, taking its arguments as a list.
 */
using System;
using System.Runtime.InteropServices;
using HAPI;

namespace HAPI
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("9b48c1fb-67d1-1995-c2f0-68bb3720cc3c")]
    public class NoisyOrDistribution : CompositeExpression
    {
        /// <summary>
        /// The base receives a new ExpressionList made from arguments, not the caller's list object
        /// itself.
        /// </summary>
        internal NoisyOrDistribution(ExpressionList arguments)
            : base(new ExpressionList(arguments))
        {
        }

        public override Expression.Operator GetOperator()
        {
            return Expression.Operator.H_OPERATOR_NOISYOR;
        }
    }
}
