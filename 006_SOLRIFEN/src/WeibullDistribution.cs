namespace SOLRIFEN {
    /** Expression representing the Weibull distribution.
	*/
	public class WeibullDistribution : CompositeExpression
	{
		internal WeibullDistribution(ExpressionList list):base(list)
		{
        }

		
		/** Constructs a new Weibull distribution.
     * @param shape shape parameter
     * @param scale scale parameter
     */
		public WeibullDistribution(Expression shape, Expression scale):base(new ExpressionList(shape,scale))
		{
        }
		
		
		/** Constructs a new three-parameter Weibull distribution.
     * @param shape shape parameter
     * @param scale scale parameter
     * @param location location parameter
     */
		public WeibullDistribution(Expression shape, Expression scale, Expression location):base(new ExpressionList(shape,scale,location))
		{
        }
		
		
        /// <summary>
        /// The two-parameter and three-parameter forms share this tag and differ only in operand
        /// count.
        /// </summary>
        public override Expression.Operator GetOperator()
        {
            return Expression.Operator.H_OPERATOR_WEIBULL;
        }
	}
}
