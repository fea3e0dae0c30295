/*
 * Represents the tangent operator as a composite expression with one argument. The public
 * constructor wraps that argument in an ExpressionList, and the internal one accepts a prepared
 * list.
 */
namespace HAPI
{
	using System;
	using System.Runtime.InteropServices;

	[ ClassInterface( ClassInterfaceType.AutoDual ) ]
	[ Guid( "f5851d67-2712-cf0a-7ecf-a8b36382fdcd" ) ]
	public class TanExpression : CompositeExpression
	{
		public override Expression.Operator         GetOperator()
		{

			Expression.Operator         result = Expression.Operator.H_OPERATOR_TAN;

			return result;
		}

		internal TanExpression( ExpressionList arguments )
			: base( arguments )
		{
		}

		public TanExpression( Expression argument )
			: base( new ExpressionList( argument ) )
		{
		}
	}
}
