/*
 * Distribution expression for the H_OPERATOR_NORMAL operator, built from mean and variance or from
 * a prepared argument list.
 */
using System;
using System.Runtime.InteropServices;
using HAPI;

namespace HAPI
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("e6b10d50-170a-a656-8cdc-c3ab64731c32")]
    public class NormalDistribution : CompositeExpression
    {
        /// <summary>
        /// The list holds mean first, then variance.
        /// </summary>
        internal NormalDistribution(Expression mean, Expression variance)
            : base(new ExpressionList(mean, variance))
        {
        }
        internal NormalDistribution(ExpressionList arguments)
            : base(arguments)
        {
        }

        public override Expression.Operator GetOperator()
        {
            return Expression.Operator.H_OPERATOR_NORMAL;
        }
    }
}
