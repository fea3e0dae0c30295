namespace HAPI
{
	using System.Runtime.InteropServices;
	
	/// <summary> 
    /// A sin expression.
    /// </summary>
	[GuidAttribute("2aad6e7f-c83e-011e-a9b0-aa2ef0b73a8e"), ClassInterfaceAttribute(ClassInterfaceType.AutoDual)]
	public class SinExpression : CompositeExpression
	{
		/// <summary> 
        /// Constructor used by native code.
        /// </summary>
        /// <param name="arguments">The argument of the sin function.
        ///
        /// @unharvested</param>
		internal SinExpression(ExpressionList arguments) : base(arguments)
		{
		}
		
		/// <summary> 
        /// Constructor.
        /// </summary>
        /// <param name="argument">The argument of the sin function.</param>
		internal SinExpression(Expression argument):base(new ExpressionList(argument))
        {
		}
		
		/// <summary>
		/// Takes one argument.
		/// </summary>
		public override Expression.Operator GetOperator()
		{
			return Expression.Operator.H_OPERATOR_SIN;
		}
	}
}
