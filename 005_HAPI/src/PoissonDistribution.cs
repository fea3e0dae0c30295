namespace HAPI
{
	using System.Runtime.InteropServices;
	
	/// <summary> 
    /// A Poisson distribution. 
    /// <p>Observing less than 0 events are meaningless, but the distribution is discretized as if events occured in the interval between -Infinity and +Infinity.</p>
    /// </summary>
	[GuidAttribute("2bb7ac07-36de-c394-af94-d2f8f8158840"), ClassInterfaceAttribute(ClassInterfaceType.AutoDual)]
	public class PoissonDistribution : CompositeExpression
	{
		/// <summary> 
        /// Constructor used by native code.
        /// <p>For a given Poisson distribution one integer argument is permissible that is used to calculate the expectation of the distribution. </p>
        /// </summary>
        /// <param name="arguments">The arguments for the Poisson function.
        ///
        /// @unharvested</param>
        internal PoissonDistribution(ExpressionList arguments) : base(new ExpressionList(arguments))
		{
		}
		
		/// <summary> 
        /// Constructor.
        /// </summary>
        /// <param name="lambda">Event rate of the process.</param>
		internal PoissonDistribution(Expression lambda):base(new ExpressionList(lambda))
        {
		}
		
		/// <summary>
		/// Lambda is the only argument. The list constructor copies its arguments into a new list.
		/// </summary>
		public override Expression.Operator GetOperator()
		{
			return Expression.Operator.H_OPERATOR_POISSON;
		}		
	}
}
