namespace SOLRIFEN {
    /**
	* Variance expressions.
	*/
	public class VarianceExpression : CompositeExpression
	{
		/** Constructs a new variance expression.
     * @param node for which variance is computed
     */
		public VarianceExpression(Node node):base(new ExpressionList(new NodeExpression(node)))
		{
        }
		
		
		internal VarianceExpression(ExpressionList list):base(list)
		{
        }
		
		
        /// <summary>
        /// The operator tag identifies this expression as a variance.
        /// </summary>
        public override Expression.Operator GetOperator()
        {
            return Expression.Operator.H_OPERATOR_VARIANCE;
        }
	}
}
