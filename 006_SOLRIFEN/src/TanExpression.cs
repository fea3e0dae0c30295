namespace SOLRIFEN {
    /** The tangens mathematical function.
	*/
	public class TanExpression : CompositeExpression
	{

		/// <summary>
		/// The list form is used internally; the public constructor wraps its single argument.
		/// </summary>
		internal TanExpression(ExpressionList list):base(list)
		{
        }

		
		/** Constructs a new tangens expression.
     * @param argument the operand of the tangens function
     */
		public TanExpression(Expression argument):base(new ExpressionList(argument))
		{
        }
		
		
        /// <summary>
        /// The operator tag identifies this expression as a tangent.
        /// </summary>
        public override Expression.Operator GetOperator()
        {
            return Expression.Operator.H_OPERATOR_TAN;
        }
	}
}
