/*
 * Tangent expression: both constructors hand an argument list to CompositeExpression, the
 * single-argument form wrapping it in a new list first, and GetOperator returns the tan operator.
 */
using System.Security.Permissions;
using System.Runtime.InteropServices;
using System;
namespace HAPI
{
	/// <summary>
	/// Class for representing the tangens function.
	/// </summary>
	[Guid("f9c510db-9196-3f77-fc89-fc506a552c29")]
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class TanExpression : CompositeExpression
	{
		internal TanExpression(ExpressionList arguments)
			: base(arguments)
		{
		}

		/// <summary>
		/// The single argument becomes a one-element list, so this form and the list form leave the
		/// same kind of state.
		/// </summary>
		internal TanExpression(Expression argument)
			: base(new ExpressionList(argument))
		{
		}
		public override Expression.Operator GetOperator()
		{
			Expression.Operator a = Expression.Operator.H_OPERATOR_TAN;
			return a;
		}
	}
}
