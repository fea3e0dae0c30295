namespace HAPI
{
	using System.Runtime.InteropServices;
	
	/// <summary> 
    /// A not equals expression.
    /// </summary>
	[GuidAttribute("79a11361-9fc7-e8cf-ca2d-8fa18214b0d8"), ClassInterfaceAttribute(ClassInterfaceType.AutoDual)]
	public class NotEqualsExpression : CompositeExpression
	{
		/// <summary> 
        /// Constructor.
        /// </summary>
        /// <param name="argument1">The left hand argument to compare.</param>
        /// <param name="argument2">The right hand argument to compare.</param>
		internal NotEqualsExpression(Expression argument1, Expression argument2):base(new ExpressionList(argument1, argument2))
        {
		}
		
		/// <summary> 
        /// Constructor used by native code.
        /// </summary>
        /// <param name="arguments">The arguments of the equals expression.
        ///
        /// @unharvested</param>
        internal NotEqualsExpression(ExpressionList arguments) : base(arguments)
		{
		}
		
		/// <summary>
		/// Operands compare left, then right.
		/// </summary>
		public override Expression.Operator GetOperator()
		{
			return Expression.Operator.H_OPERATOR_NOT_EQUALS;
		}
	}
}
