/*
 * Distribution expression for the H_OPERATOR_LOGNORMAL operator, built either from a prepared
 * argument list or from mean and variance, optionally followed by a location.
 */
using System;
using System.Runtime.InteropServices;
using HAPI;

namespace HAPI
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("90a00dbe-102f-f551-cb0c-b2314d11856c")]
    public class LogNormalDistribution : CompositeExpression
    {
        internal LogNormalDistribution(ExpressionList arguments)
            : base(arguments)
        {
        }
        /// <summary>
        /// Two-argument form: the list holds mean then variance, with no location.
        /// </summary>
        internal LogNormalDistribution(Expression mean, Expression variance)
            : base(new ExpressionList(mean, variance))
        {
        }
        /// <summary>
        /// The location expression goes third, after mean and variance.
        /// </summary>
        internal LogNormalDistribution(Expression mean, Expression variance, Expression location)
            : base(new ExpressionList(mean, variance, location))
        {
        }

        public override Expression.Operator GetOperator()
        {
            return Expression.Operator.H_OPERATOR_LOGNORMAL;
        }
    }
}
