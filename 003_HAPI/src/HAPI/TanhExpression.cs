/*
 * Hyperbolic tangent expression: either constructor gives CompositeExpression an argument list,
 * the single-argument form wrapping it first, and GetOperator returns the tanh operator.
 */
using System.Security.Permissions;
using System.Runtime.InteropServices;
using System;
namespace HAPI
{
	/// <summary>
	/// Class for representing the hyperbolic tangens function.
	/// </summary>
	[Guid("e224281a-3f98-a2cc-64e1-8f48cd46a9fc")]
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class TanhExpression : CompositeExpression
	{
		internal TanhExpression(ExpressionList arguments)
			: base(arguments)
		{
		}

		/// <summary>
		/// The one argument is wrapped in a new one-element list before the base constructor stores
		/// it.
		/// </summary>
		internal TanhExpression(Expression argument)
			: base(new ExpressionList(argument))
		{
		}
		public override Expression.Operator GetOperator()
		{
			Expression.Operator a = Expression.Operator.H_OPERATOR_TANH;
			return a;
		}
	}
}
