/*
 * Weibull distribution as a composite expression: constructors give CompositeExpression a list of
 * two or three arguments, and GetOperator returns the Weibull operator.
 */
using System.Security.Permissions;
using System.Runtime.InteropServices;
using System;
namespace HAPI
{
	/// <summary>
	/// Class representing a weibull expression.
	/// Cf. WIKIPEDIA.
	/// </summary>
	[Guid("6ed23343-8d7c-e9b0-1e04-21c4a312159c")]
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class WeibullDistribution : CompositeExpression
	{
		internal WeibullDistribution(ExpressionList arguments)
			: base(arguments)
		{
		}
		/// <summary>
		/// The two-argument form builds the list shape, scale with no third entry.
		/// </summary>
		internal WeibullDistribution(Expression shape, Expression scale)
			: base(new ExpressionList(shape, scale))
		{
		}
		/// <summary>
		/// Adds location as the third entry after shape and scale, giving a three-element list.
		/// </summary>
		internal WeibullDistribution(Expression shape, Expression scale, Expression location)
			: base(new ExpressionList(shape, scale, location))
		{
		}

		public override Expression.Operator GetOperator()
		{
			Expression.Operator a = Expression.Operator.H_OPERATOR_WEIBULL;
			return a;
		}
	}
}
