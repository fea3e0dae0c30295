namespace SOLRIFEN {
    /** Expression representing the triangular distribution.
	*/
	public class TriangularDistribution : CompositeExpression
	{

		/** Constructs a new triangular distribution
     * @param min the minimum value 
     * @param mode the mode
     * @param max the maximum value
     */
		public TriangularDistribution(Expression min, Expression mode, Expression max):base(new ExpressionList(min,mode,max))
		{
        }
		
		
		internal TriangularDistribution(ExpressionList list):base(list)
		{
        }
		
		
        /// <summary>
        /// The operator tag identifies this expression as the triangular distribution.
        /// </summary>
        public override Expression.Operator GetOperator()
        {
            return Expression.Operator.H_OPERATOR_TRIANGULAR;
        }
	}
}
