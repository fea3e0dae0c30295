namespace HAPI
{
	using System.Runtime.InteropServices;
	
	/// <summary> 
    /// A sqrt expression.
    /// </summary>
	[GuidAttribute("5f8b1840-7004-1382-d87c-04e8de96aeae"), ClassInterfaceAttribute(ClassInterfaceType.AutoDual)]
	public class SqrtExpression : CompositeExpression
	{
		/// <summary> 
        /// Constructor used by native code.
        /// </summary>
        /// <param name="arguments">The argument of the sqrt function.
        /// @unharvested
        /// </param>
		internal SqrtExpression(ExpressionList arguments) : base(arguments)
		{
		}
		
		/// <summary> 
        /// Constructor.
        /// </summary>
        /// <param name="argument">The argument of the sqrt function.</param>
		internal SqrtExpression(Expression argument):base(new ExpressionList(argument))
        {
		}
		
		/// <summary>
		/// Takes one argument.
		/// </summary>
		public override Expression.Operator GetOperator()
		{
			return Expression.Operator.H_OPERATOR_SQRT;
		}
	}
}
