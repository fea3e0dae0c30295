namespace HAPI
{
	using System.Runtime.InteropServices;
	
	/// <summary> 
    /// A not expression.
    /// </summary>
	[ClassInterfaceAttribute(ClassInterfaceType.AutoDual), GuidAttribute("dd0ff97c-d65e-a16b-dd0c-0b8fb6df2c89")]
	public class NotExpression : CompositeExpression
	{
		/// <summary> 
        /// Constructor used by native code.
        /// </summary>
        /// <param name="arguments">The argument of the not expression.
        ///
        /// @unharvested</param>
		internal NotExpression(ExpressionList arguments) : base(arguments)
		{
		}

		/// <summary> 
        /// Constructor.
        /// </summary>
        /// <param name="argument">One argument of the not expression.</param>
        internal NotExpression(Expression argument):base(new ExpressionList(argument))
        {
		}
		
		/// <summary>
		/// Not takes a single operand.
		/// </summary>
		public override Expression.Operator GetOperator()
		{
			return Expression.Operator.H_OPERATOR_NOT;
		}
	}
}
