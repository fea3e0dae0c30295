namespace HAPI
{
	using System.Runtime.InteropServices;
	
	/// <summary> 
    /// A subtract expression.
    /// </summary>
	[GuidAttribute("12939577-6764-a538-8b10-05be34f15e29"), ClassInterfaceAttribute(ClassInterfaceType.AutoDual)]
	public class SubtractExpression : CompositeExpression
	{
		/// <summary> 
        /// Constructor.
        /// </summary>
        /// <param name="argument1">The minuend.</param>
        /// <param name="argument2">The subtrahend.</param>
        internal SubtractExpression(Expression argument1, Expression argument2):base(new ExpressionList(argument1, argument2))
        {
		}
		
		/// <summary> 
        /// Constructor used by native code.
        /// </summary>
        /// <param name="arguments">The arguments of the subtract expression.
        /// 
        /// @unharvested </param>
		internal SubtractExpression(ExpressionList arguments) : base(arguments)
		{
		}
		
		/// <summary>
		/// Arguments are minuend, then subtrahend, and swapping them negates the result.
		/// </summary>
		public override Expression.Operator GetOperator()
		{
			return Expression.Operator.H_OPERATOR_SUBTRACT;
		}
	}
}
