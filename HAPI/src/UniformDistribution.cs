/*
 * Represents a uniform-distribution expression built from two arguments, a and b, packed into an
 * ExpressionList in that order. The internal constructor accepts a prepared argument list instead.
 */
namespace HAPI
{
	using System;
	using System.Runtime.InteropServices;

	[ ClassInterface( ClassInterfaceType.AutoDual ) ]
	[ Guid( "c73d13b2-4615-df78-a77e-fc5873650f50" ) ]
	public class UniformDistribution : CompositeExpression
	{
		public override Expression.Operator GetOperator()
		{
			Expression.Operator     result=Expression.Operator.H_OPERATOR_UNIFORM;

			return result;
		}

		internal UniformDistribution( ExpressionList arguments )
			: base( arguments )
		{
		}

		public UniformDistribution( Expression a, Expression b )
			: base( new ExpressionList( a, b ) )
		{
		}
	}
}
