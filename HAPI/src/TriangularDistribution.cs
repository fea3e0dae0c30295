/*
 * Builds a triangular-distribution expression from three arguments, packed into an ExpressionList
 * in the order min, mode, max. The internal constructor accepts a list that is already built.
 */
namespace HAPI
{
	using System;
	using System.Runtime.InteropServices;

	[ ClassInterface( ClassInterfaceType.AutoDual ) ]
	[ Guid( "abc351c5-a0a6-1ee7-c31f-3fda0abd58d9" ) ]
	public class TriangularDistribution : CompositeExpression
	{
		public override Expression.Operator GetOperator()
		{
			Expression.Operator      result = Expression.Operator.H_OPERATOR_TRIANGULAR;

			return result;
		}

		public TriangularDistribution( Expression min, Expression mode, Expression max )
			: base( new ExpressionList( min, mode, max ) )
		{
		}

		internal TriangularDistribution( ExpressionList arguments )
			: base( arguments )
		{
		}
	}
}
