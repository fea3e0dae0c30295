namespace HAPI
{
	using System.Runtime.InteropServices;
	
	/// <summary> A noisy or distribution. </summary>
	[GuidAttribute("2173b643-c8b2-0d34-356b-a2625f1c6943"), ClassInterfaceAttribute(ClassInterfaceType.AutoDual)]
	public class NoisyOrDistribution : CompositeExpression
	{
		/// <summary> 
        /// Constructor
        /// </summary>
        /// <param name="arguments">A list of expressions to be used as arguments in this distribution.</param>
		internal NoisyOrDistribution(ExpressionList arguments) : base(new ExpressionList(arguments))
		{
		}
		
		/// <summary>
		/// The arguments are copied into a new list, so the caller's list is not shared.
		/// </summary>
		public override Expression.Operator GetOperator()
		{
			return Expression.Operator.H_OPERATOR_NOISYOR;
		}
	}
}
