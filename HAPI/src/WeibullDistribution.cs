/*
 * Represents a Weibull-distribution expression whose arguments are shape and scale, with an
 * optional third location argument. Each public constructor packs its arguments into an
 * ExpressionList in that order, and the internal one takes a prepared list.
 */
namespace HAPI
{
	using System;
	using System.Runtime.InteropServices;

	[ ClassInterface( ClassInterfaceType.AutoDual ) ]
	[ Guid( "72fb4cb9-28ef-2d10-40f0-3d36c4296d85" ) ]
	public class WeibullDistribution : CompositeExpression
	{
		public override Expression.Operator         GetOperator()
		{

			Expression.Operator          result = Expression.Operator.H_OPERATOR_WEIBULL;

			return result;
		}

		internal WeibullDistribution( ExpressionList arguments )
			: base( arguments )
		{
		}

		public WeibullDistribution( Expression shape, Expression scale )
			: base( new ExpressionList( shape, scale ) )
		{
		}

		public WeibullDistribution( Expression shape, Expression scale, Expression location )
			: base( new ExpressionList( shape, scale, location ) )
		{
		}
	}
}
