/*
 * Represents the hyperbolic tangent operator as a composite expression with one argument. The
 * public constructor wraps that single argument in an ExpressionList, and the internal one takes a
 * prepared list.
 */
namespace HAPI
{
	using System;
	using System.Runtime.InteropServices;

	[ ClassInterface( ClassInterfaceType.AutoDual ) ]
	[ Guid( "3ca33168-61f7-ffad-2c5a-39e1fd8b625c" ) ]
	public class TanhExpression : CompositeExpression
	{
		public override Expression.Operator                 GetOperator()
		{
			Expression.Operator         result = Expression.Operator.H_OPERATOR_TANH;

			return result;
		}

		internal TanhExpression( ExpressionList arguments )
			: base( arguments )
		{
		}

		public TanhExpression( Expression argument )
			: base( new ExpressionList( argument ) )
		{
		}
	}
}
