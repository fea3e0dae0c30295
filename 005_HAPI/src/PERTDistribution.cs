namespace HAPI
{
	using System.Runtime.InteropServices;
	
	/// <summary> 
    /// A PERT distribution. 
    /// </summary>
	[GuidAttribute("29ed469c-951c-a5ae-bc4c-afa26a3fb493"), ClassInterfaceAttribute(ClassInterfaceType.AutoDual)]
	public class PERTDistribution : CompositeExpression
    {
		/// <summary> 
        /// Constructor used by native code.
        /// </summary>
        /// <param name="arguments">A list of arguments of the PERT distribution function.
        ///
        /// @unharvested</param>
        internal PERTDistribution(ExpressionList arguments) : base(arguments)
		{
		}
		
		/// <summary> 
        /// Constructor.
        /// </summary>
        /// <param name="min">The minimum taken on by the random variable.</param>
        /// <param name="mode">The most likely value of the pert distribution.</param>
        /// <param name="max">The maximum taken on by the random variable.</param>
        /// <param name="shape">The shape parameter of the PERT distribution.</param>
		internal PERTDistribution(Expression min, Expression mode, Expression max, Expression shape) : base(new ExpressionList(min, mode, max, shape))
		{
		}
		
		/// <summary> 
        /// Constructor.
        /// <p>Creates a PERT distribution with shape parameter 4.</p>
        /// </summary>
        /// <param name="min">The minimum taken on by the random variable.</param>
        /// <param name="mode">The most likely value of the pert distribution.</param>
        /// <param name="max">The maximum taken on by the random variable.</param>
		internal PERTDistribution(Expression min, Expression mode, Expression max) : base(new ExpressionList(min, mode, max))
        {
		}
		
		/// <summary>
		/// Three arguments mean min, mode and max, and four add the shape. Per the note, the
		/// three-argument form uses shape 4.
		/// </summary>
		public override Expression.Operator GetOperator()
		{
			return Expression.Operator.H_OPERATOR_PERT;
		}
	}
}
