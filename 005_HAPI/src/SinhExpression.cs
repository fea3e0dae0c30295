namespace HAPI
{
	using System.Runtime.InteropServices;
	
	/// <summary> 
    /// A sinh expression.
    /// </summary>
	[GuidAttribute("b6e947de-7355-05f3-a440-e03c36a6fbbc"), ClassInterfaceAttribute(ClassInterfaceType.AutoDual)]
	public class SinhExpression : CompositeExpression
	{
		/// <summary> 
        /// Constructor used by native code.
        /// </summary>
        /// <param name="arguments">The argument of the sinh function.
        ///
        /// @unharvested</param>
		internal SinhExpression(ExpressionList arguments) : base(arguments)
		{
		}
		
		/// <summary> 
        /// Constructor.
        /// </summary>
        /// <param name="argument">The argument of the sinh function.</param>
		internal SinhExpression(Expression argument):base(new ExpressionList(argument))
        {
		}
		
		/// <summary>
		/// Takes one argument.
		/// </summary>
		public override Expression.Operator GetOperator()
		{
			return Expression.Operator.H_OPERATOR_SINH;
		}
	}
}
