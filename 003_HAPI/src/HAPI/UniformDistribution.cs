/*
 * Uniform distribution as a composite expression: constructors pass an argument list to
 * CompositeExpression, and GetOperator returns the uniform operator.
 */
using System.Security.Permissions;
using System.Runtime.InteropServices;
using System;
namespace HAPI
{
	/// <summary>
	/// Class for representing the uniform distribution.
	/// </summary>
	[Guid("9d229770-3e12-e2de-9b82-fd0603041440")]
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class UniformDistribution : CompositeExpression
	{
		internal UniformDistribution(ExpressionList arguments)
			: base(arguments)
		{
		}

		/// <summary>
		/// Builds a two-element list in the order a, b; the list constructor above takes whatever
		/// list it is given.
		/// </summary>
		internal UniformDistribution(Expression a, Expression b)
			: base(new ExpressionList(a, b))
		{
		}

		public override Expression.Operator GetOperator()
		{
			Expression.Operator a = Expression.Operator.H_OPERATOR_UNIFORM;
			return a;
		}
	}
}
