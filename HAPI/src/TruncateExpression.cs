/*
 * Represents a truncation expression whose argument list is built from either three arguments
 * (low, distribution, high) or two arguments (a, b), kept in that order. The internal constructor
 * takes an existing list, and GetOperator always reports H_OPERATOR_TRUNCATE.
 */
namespace HAPI
{
	using System;
	using System.Runtime.InteropServices;

	[ ClassInterface( ClassInterfaceType.AutoDual ) ]
	[ Guid( "33a21f07-3503-70bd-650f-c686f20345f7" ) ]
	public class TruncateExpression : CompositeExpression
	{
		public override Expression.Operator         GetOperator()
		{
			Expression.Operator         result = Expression.Operator.H_OPERATOR_TRUNCATE;

			return result;
		}

		internal TruncateExpression( ExpressionList arguments )
			: base( arguments )
		{
		}

		public TruncateExpression( Expression low, Expression distribution, Expression high )
			: base( new ExpressionList( low, distribution, high ) )
		{
		}

		public TruncateExpression( Expression a, Expression b )
			: base( new ExpressionList( a, b ) )
		{
		}
	}
}
