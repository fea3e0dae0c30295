/*
 * Represents an equality test between two expressions: the two arguments are packed into an
 * ExpressionList handed to CompositeExpression, and GetOperator reports H_OPERATOR_EQUALS.
 */
namespace HAPI
{
	using System;
	using System.Runtime.InteropServices;
	[ClassInterface(ClassInterfaceType.AutoDual)]
	[Guid("c8b178a9-64ae-4b97-2b40-e932051ef8f5")]
	public class EqualsExpression : CompositeExpression
	{
		public EqualsExpression(Expression argument1, Expression argument2) : base(new ExpressionList(argument1, argument2)) { }

		internal EqualsExpression(ExpressionList arguments) : base(arguments) { }

		public override Expression.Operator GetOperator()
		{
			return Expression.Operator.H_OPERATOR_EQUALS;
		}
	}
}
