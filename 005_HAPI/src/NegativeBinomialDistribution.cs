namespace HAPI
{
	using System.Runtime.InteropServices;
	
	/// <summary> 
    /// A negative binomial distribution. 
    /// <p>This distibution evaluates to the number of failures in a sequential experiment before a given number of success (r), given that the probability of success is p.</p><p>For discretization purposes a negative binomial distribution is by Ixsazo regarded as a real number between 0 and +Infinity.</p>
    /// </summary>
	[ClassInterfaceAttribute(ClassInterfaceType.AutoDual), GuidAttribute("23498b16-9c16-4588-2d87-e3611651257c")]
	public class NegativeBinomialDistribution : CompositeExpression
	{
		/// <summary> 
        /// Constructor used by native code.
        /// </summary>
        /// <param name="arguments">A list of arguments to the negative binomial distribution function.
        ///
        /// @unharvested</param>
        internal NegativeBinomialDistribution(ExpressionList arguments) : base(arguments)
		{
		}
		
		
		/// <summary> 
        /// Constructor.
        /// </summary>
        /// <param name="r">The number of sucesses</param>
        /// <param name="p">The probability of success.</param>
		internal NegativeBinomialDistribution(Expression r, Expression p):base(new ExpressionList(r, p))
        {
		}
		
		/// <summary>
		/// Arguments are r, then p. Swapping them changes the meaning, because r is a count and p a
		/// probability.
		/// </summary>
		public override Expression.Operator GetOperator()
		{
			// For discretization this is treated as a real value from 0 upward, per the class
			// note.
			return Expression.Operator.H_OPERATOR_NEGATIVEBINOMIAL;
		}
	}
}
