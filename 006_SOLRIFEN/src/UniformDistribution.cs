namespace SOLRIFEN {
    /** Expression representing the uniform distribution.
	*/
	public class UniformDistribution : CompositeExpression
	{
		internal UniformDistribution(ExpressionList list):base(list)
		{
        }
		
		/** Constructs a new uniform distribution expression.
     * @param a the lower bound 
     * @param b the upper bound
     */
		public UniformDistribution(Expression a, Expression b):base(new ExpressionList(a,b))
		{
        }
		
		
        /// <summary>
        /// The operator tag identifies this expression as the uniform distribution.
        /// </summary>
        public override Expression.Operator GetOperator()
        {
            return Expression.Operator.H_OPERATOR_UNIFORM;
        }
	}
}
