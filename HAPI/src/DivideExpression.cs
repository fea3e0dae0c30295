using System;
using System.Runtime.InteropServices;

namespace HAPI
{
	/// <summary>
	/// Division operator.
	/// </summary>
	/// <remarks>
	/// <para>
	/// The division operator returns the ratio of two values.
	/// </para>
	/// </remarks>
	[Guid("ae6fc3b4-d479-2ef2-a084-6317fa5a6b86"), ClassInterface(ClassInterfaceType.AutoDual)]
	public class DivideExpression : CompositeExpression
	{
		/// <summary>
		/// Operand order matters: the nominator goes first and the denominator second in the list.
		/// </summary>
		public DivideExpression(Expression nominator, Expression denominator)
			: base(new ExpressionList(nominator, denominator))
		{}
		internal DivideExpression(ExpressionList arguments) 
			: base(arguments)
		{}

		/// <summary>
		/// Return the operator (<c>Expression.H_OPERATOR_DIVIDE</c>) of the expression.
		/// </summary>
		public override Operator GetOperator()
		{
			return Operator.H_OPERATOR_DIVIDE;
		}
	}
}
