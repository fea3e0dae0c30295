namespace HAPI
{
	using System.Runtime.InteropServices;
	
	/// <summary> 
    /// A mod expression.  
    /// <p>Note that the value of the expression is negative iff the dividend is negative.</p>
    /// </summary>
	[GuidAttribute("d9562e16-1a68-2514-6d8f-5109c3c35c8c"), ClassInterfaceAttribute(ClassInterfaceType.AutoDual)]
	public class ModExpression : CompositeExpression
	{
		/// <summary> 
        /// Constructor used by native code.
        /// </summary>
        /// <param name="arguments">The arguments of the mod expression.
        ///
        /// @unharvested</param>
        internal ModExpression(ExpressionList arguments) : base(arguments)
		{
		}
		
		/// <summary> 
        /// Constructor.
        /// <p>The value is undefined if the divisor is zero.</p> 
        /// </summary>
        /// <param name="argument1">The dividend.</param>
        /// <param name="argument2">The divisor.</param>
		internal ModExpression(Expression argument1, Expression argument2):base(new ExpressionList(argument1, argument2))
        {
		}
		
		/// <summary>
		/// The argument order is dividend, then divisor. Per the class note, a negative dividend
		/// gives a negative result.
		/// </summary>
		public override Expression.Operator GetOperator()
		{
			return Expression.Operator.H_OPERATOR_MOD;
		}
	}
}
