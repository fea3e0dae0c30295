namespace HAPI
{
	using System.Runtime.InteropServices;
	
	/// <summary> 
    /// A probability expression.
    /// </summary>
	[GuidAttribute("2d1777e1-eca4-735d-d7dc-bfa808349a92"), ClassInterfaceAttribute(ClassInterfaceType.AutoDual)]
	public class ProbabilityExpression : CompositeExpression
	{
		/// <summary> 
        /// Constructor.
        /// </summary>
        /// <param name="expression">The sub-expression.</param>
		internal ProbabilityExpression(Expression expression) : base(new ExpressionList(expression))
		{
		}

		/// <summary> 
        /// Constructor used by native code.
        /// </summary>
        /// <param name="arguments">The expression that this probability computation runs on.
        ///
        /// @unharvested</param>
        internal ProbabilityExpression(ExpressionList arguments) : base(arguments)
		{
		}
		
		/// <summary>
		/// Takes one sub-expression.
		/// </summary>
		public override Expression.Operator GetOperator()
		{
			return Expression.Operator.H_OPERATOR_PROBABILITY;
		}
	}
}
