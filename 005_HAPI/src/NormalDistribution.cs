namespace HAPI
{
	using System.Runtime.InteropServices;
	
	/// <summary> A normal distribution (convenience class). </summary>
	[GuidAttribute("2f1f3a0a-6a8f-6ecd-7bb4-33cca9f2677e"), ClassInterfaceAttribute(ClassInterfaceType.AutoDual)]
	public class NormalDistribution : CompositeExpression
	{
		/// <summary> 
        /// Constructor.
        /// </summary>
        /// <param name="mean">The mean of this normal distribution (a continuous/integerContinuous expression).</param>
        /// <param name="variance">The variance of this normal distribution (a expression with value > 0).</param>
		internal NormalDistribution(Expression mean, Expression variance) : base(new ExpressionList(mean, variance))
		{
		}
		
		/// <summary> 
        /// Constructor used by native code.
        /// </summary>
        /// <param name="arguments">A list of expressions to be used as arguments in this distribution.
        ///
        /// @unharvested</param>
        internal NormalDistribution(ExpressionList arguments) : base(arguments)
		{
		}
		
		/// <summary>
		/// Arguments are mean, then variance. Per the parameter note, the variance must be greater
		/// than 0.
		/// </summary>
		public override Expression.Operator GetOperator()
		{
			return Expression.Operator.H_OPERATOR_NORMAL;
		}
	}
}
