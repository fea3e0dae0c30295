/*
 * Distribution expression for the H_OPERATOR_PERT operator, built from a list or from min, mode
 * and max, optionally followed by a shape.
 */
using System;
using System.Runtime.InteropServices;
using HAPI;

namespace HAPI
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("f9ffae25-3084-1a61-e66c-9bbdda034f49")]
    public class PERTDistribution : CompositeExpression
    {
        internal PERTDistribution(ExpressionList arguments)
            : base(arguments)
        {
        }
        /// <summary>
        /// Shape goes fourth, after min, mode and max.
        /// </summary>
        internal PERTDistribution(Expression min, Expression mode, Expression max, Expression shape)
            : base(new ExpressionList(min, mode, max, shape))
        {
        }
        /// <summary>
        /// Three-argument form leaves out the shape.
        /// </summary>
        internal PERTDistribution(Expression min, Expression mode, Expression max)
            : base(new ExpressionList(min, mode, max))
        {
        }

        public override Expression.Operator GetOperator()
        {
            return Expression.Operator.H_OPERATOR_PERT;
        }
    }
}
