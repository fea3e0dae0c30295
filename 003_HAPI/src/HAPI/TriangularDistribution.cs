/*
 * Triangular distribution as a composite expression: constructors supply the argument list to
 * CompositeExpression, and GetOperator returns the triangular operator.
 */
using System.Security.Permissions;
using System.Runtime.InteropServices;
using System;
namespace HAPI
{
	/// <summary>
	/// Class for representing the triangular distribution.
	/// Cf. WIKIPEDIA
	/// </summary>
	[Guid("d79ed3be-773b-672a-0645-22c24d0af031")]
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class TriangularDistribution : CompositeExpression
	{
		/// <summary>
		/// This form fixes the list order as min, mode, max; the list constructor below passes a
		/// caller's list through as it is, without checking length or order.
		/// </summary>
		internal TriangularDistribution(Expression min, Expression mode, Expression max)
			: base(new ExpressionList(min, mode, max))
		{
		}
		internal TriangularDistribution(ExpressionList arguments)
			: base(arguments)
		{
		}
		public override Expression.Operator GetOperator()
		{
			Expression.Operator a = Expression.Operator.H_OPERATOR_TRIANGULAR;
			return a;
		}
	}
}
