/*
 * Composite expression for the gamma distribution operator. Its operands are held in an
 * ExpressionList kept by CompositeExpression.
 */
using System;
using System.Runtime.InteropServices;


namespace HAPI
{
    [ClassInterface(ClassInterfaceType.AutoDual),
    Guid("aef996cf-795d-e3d4-6267-ea5ce9040fe4")]
    public class GammaDistribution : CompositeExpression
    {
        internal GammaDistribution(ExpressionList arguments)
            : base(arguments)
        {}

        /// <summary>
        /// Operands are placed as shape then scale, and the three-argument form adds location as
        /// the third element.
        /// </summary>
        internal GammaDistribution(Expression shape, Expression scale)
            : base(new ExpressionList(shape, scale))
        {}

        internal GammaDistribution(Expression shape, Expression scale, Expression location)
            : base(new ExpressionList(shape, scale, location))
        {}

        public override Expression.Operator GetOperator()
        {
            return Expression.Operator.H_OPERATOR_GAMMA;
        }
    } //End of class definition
} //End of namespace definition
