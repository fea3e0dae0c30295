/*
 * Distribution expression for the H_OPERATOR_NEGATIVEBINOMIAL operator, built from a list or from
 * the parameters r and p.
 */
using System;
using System.Runtime.InteropServices;
using HAPI;

namespace HAPI
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("876e6d7c-23da-4778-1c51-94d665d466ec")]
    public class NegativeBinomialDistribution : CompositeExpression
    {
        internal NegativeBinomialDistribution(ExpressionList arguments)
            : base(arguments)
        {
        }
        /// <summary>
        /// Parameters are stored with r first and p second.
        /// </summary>
        internal NegativeBinomialDistribution(Expression r, Expression p)
            : base(new ExpressionList(r, p))
        {
        }

        public override Expression.Operator GetOperator()
        {
            return Expression.Operator.H_OPERATOR_NEGATIVEBINOMIAL;
        }
    }
}
