/*
 * Builds a variance expression over a single node. The public constructor wraps the Node in a
 * NodeExpression and makes it the only argument, and the internal constructor takes a prepared
 * list.
 */
namespace HAPI
{
	using System;
	using System.Runtime.InteropServices;

	[ ClassInterface( ClassInterfaceType.AutoDual ) ]
	[ Guid( "0c67755c-b7b7-3c6e-8899-f7512ab6b686" ) ]
	public class VarianceExpression : CompositeExpression
	{
		public override Expression.Operator         GetOperator()
		{

			Expression.Operator           result = Expression.Operator.H_OPERATOR_VARIANCE;

			return result;
		}

		public VarianceExpression( Node node )
			: base( new ExpressionList( new NodeExpression( node ) ) )
		{
		}

		internal VarianceExpression( ExpressionList arguments )
			: base( arguments )
		{
		}
	}
}
