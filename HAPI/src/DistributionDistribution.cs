using System;
using System.Runtime.InteropServices;

namespace HAPI
{
	/// <summary>
	/// Distribution operator.
	/// </summary>
	[Guid("5e3db883-2d41-6beb-6e9c-e78764189614"), ClassInterface(ClassInterfaceType.AutoDual)]
	public class DistributionDistribution : CompositeExpression
	{
		/// <summary>
		/// The argument list is wrapped in a new ExpressionList before it reaches the base, unlike
		/// the other operators, which pass theirs through.
		/// </summary>
		public DistributionDistribution(ExpressionList arguments) 
			: base(new ExpressionList(arguments))
		{}

		/// <summary>
		/// Return the operator (<c>Expression.H_OPERATOR_DISTRIBUTION</c>) of the expression.
		/// </summary>
		public override Operator GetOperator()
		{
			return Operator.H_OPERATOR_DISTRIBUTION;
		}
	}
}
