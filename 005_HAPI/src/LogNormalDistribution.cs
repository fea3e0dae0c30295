namespace HAPI
{
	using System.Runtime.InteropServices;
	
	/// <summary> A log-normal dsitribution. </summary>
	[GuidAttribute("e1da3f08-b50a-dff1-42da-4c1638718258"), ClassInterfaceAttribute(ClassInterfaceType.AutoDual)]
	public class LogNormalDistribution : CompositeExpression
	{
		/// <summary> 
        /// Constructor used by native code.
        /// </summary>
        /// <param name="arguments">A list of expressions to be used as arguments in this distribution.
        ///
        /// @unharvested</param>
		internal LogNormalDistribution(ExpressionList arguments) : base(arguments)
		{
		}
		
		/// <summary> 
        /// Constructor.
        /// </summary>
        /// <param name="mean">The mean of the normal distribution of the logarithm of this log-normal distribution.</param>
        /// <param name="variance">The variance of the normal distribution of the logarithm of this log-normal distribution.</param>
		internal LogNormalDistribution(Expression mean, Expression variance) : base(new ExpressionList(mean, variance))
		{
		}
		
		/// <summary> 
        /// Constructor.
        /// </summary>
        /// <param name="mean">The mean of the normal distribution of the logarithm of this log-normal distribution.</param>
        /// <param name="variance">The variance of the normal distribution of the logarithm of this log-normal distribution.</param>
        /// <param name="location">The location of the lower bound of this log-normal distribution.</param>
		internal LogNormalDistribution(Expression mean, Expression variance, Expression location) : base(new ExpressionList(mean, variance, location))
		{
		}
		
		/// <summary>
		/// The two-argument and three-argument constructors share this operator, and the list
		/// length tells them apart: two means mean and variance, three adds a lower-bound location.
		/// </summary>
		public override Expression.Operator GetOperator()
		{
			// The argument order is fixed as mean, variance, then location, so reordering the
			// constructor arguments changes the distribution.
			return Expression.Operator.H_OPERATOR_LOGNORMAL;
		}
	}
}
