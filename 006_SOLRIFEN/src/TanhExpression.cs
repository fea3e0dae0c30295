namespace SOLRIFEN {
    /** The tangens hyperbolic mathematical function.
	*/
	public class TanhExpression : CompositeExpression
	{

		/// <summary>
		/// The list form is used internally; the public constructor wraps its single argument.
		/// </summary>
		internal TanhExpression(ExpressionList list):base(list)
		{
        }

		
		/** Constructs a new tangens hyperbolicus expression.
     * @param argument the operand of the tangens hyperbolicus function
     */
		public TanhExpression(Expression argument):base(new ExpressionList(argument))
		{
        }
		
		
        /// <summary>
        /// The operator tag identifies this expression as a hyperbolic tangent.
        /// </summary>
        public override Expression.Operator GetOperator()
        {
            return Expression.Operator.H_OPERATOR_TANH;
        }
	}
}
