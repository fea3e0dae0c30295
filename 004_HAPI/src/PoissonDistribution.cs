/*
 * Distribution expression for the H_OPERATOR_POISSON operator, built from a single lambda or from
 * a list.
 */
using System;
using System.Runtime.InteropServices;
using HAPI;

namespace HAPI
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("2258460b-2a52-e7b4-4c8d-f7e9ff944791")]
    public class PoissonDistribution : CompositeExpression
    {
        /// <summary>
        /// The base receives a new ExpressionList made from arguments, not the caller's list object
        /// itself.
        /// </summary>
        internal PoissonDistribution(ExpressionList arguments)
            : base(new ExpressionList(arguments))
        {
        }
        /// <summary>
        /// Single-parameter form wraps lambda in a one-element list.
        /// </summary>
        internal PoissonDistribution(Expression lambda)
            : base(new ExpressionList(lambda))
        {
        }
        public override Expression.Operator GetOperator()
        {
            return Expression.Operator.H_OPERATOR_POISSON;
        }
    }
}
