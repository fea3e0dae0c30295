namespace SOLRIFEN {
    /** The truncate mathematical function.<p>
	* The <code>TruncateExpression</code> class is used to describe the mathematical
	* expression to truncate continuous nodes' distributions with fixed upper and lower bounds.
	*/
	public class TruncateExpression : CompositeExpression
	{
		internal TruncateExpression(ExpressionList list):base(list)
		{
        }


		/** 
		 * Constructs a new truncate expression.
		 * @param low expression defining the lower bound
		 * @param distribution expression defining the distribution
		 * @param high expression defining the upper bound
		 */
		public TruncateExpression(Expression low, Expression distribution, Expression high):base(new ExpressionList(low, distribution, high))
		{
        }
		
        /** 
		 * Constructs a new truncate expression. Boundaries must be defined in
		 * 'set truncion bounds'.
		 * @param a expression defining the distribution
		 * @param b node defining in 'set truncion bounds'
		 */
		public TruncateExpression(Expression a, Expression b) : base(new ExpressionList(a, b))
		{
		}
		
        /// <summary>
        /// Both constructor layouts share this one operator tag.
        /// </summary>
        public override Expression.Operator GetOperator()
        {
            return Expression.Operator.H_OPERATOR_TRUNCATE;
        }
	}
}
