namespace HAPI
{
	using System.Runtime.InteropServices;
	
	/// <summary> 
    /// A power expression.
    /// </summary>
	[GuidAttribute("4795edd5-de6e-c79f-64fb-5dcef081fbb9"), ClassInterfaceAttribute(ClassInterfaceType.AutoDual)]
	public class PowerExpression : CompositeExpression
    {
		/// <summary> 
        /// Constructor.
        /// </summary>
        /// <param name="b">The base of the power.</param>
        /// <param name="exponent">The exponent of the power.</param>
		internal PowerExpression(Expression b, Expression exponent) : base(new ExpressionList(b, exponent))
		{
		}
		
		/// <summary> 
        /// Constructor used by native code.
        /// </summary>
        /// <param name="arguments">The expressions that make up this power expression.
        ///
        /// @unharvested</param>
		internal PowerExpression(ExpressionList arguments) : base(arguments)
		{
		}
		
		/// <summary>
		/// Arguments are base, then exponent.
		/// </summary>
		public override Expression.Operator GetOperator()
		{
			return Expression.Operator.H_OPERATOR_POWER;
		}
	}
}
