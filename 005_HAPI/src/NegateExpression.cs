namespace HAPI
{
	using System.Runtime.InteropServices;
	
	/// <summary> 
    /// A negate expression.
    /// </summary>
	[GuidAttribute("e541d285-c3e8-01b7-1ae6-3ef6f591141a"), ClassInterfaceAttribute(ClassInterfaceType.AutoDual)]
	public class NegateExpression : CompositeExpression
	{
		/// <summary> 
        /// Constructor.
        /// </summary>
        /// <param name="argument">The negand.</param>
        internal NegateExpression(Expression argument):base(new ExpressionList(argument))
        {
		}
		
		/// <summary> 
        /// Constructor used by native code.
        /// </summary>
        /// <param name="arguments">The argument of the negate expression.
        ///
        /// @unharvested</param>
		internal NegateExpression(ExpressionList arguments) : base(arguments)
		{
		}
		
		/// <summary>
		/// Negation takes one operand, and the single-argument constructor wraps it in a
		/// one-element list.
		/// </summary>
		public override Expression.Operator GetOperator()
		{
			return Expression.Operator.H_OPERATOR_NEGATE;
		}
	}
}
