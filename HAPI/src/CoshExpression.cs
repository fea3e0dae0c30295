using System;
using System.Runtime.InteropServices;

namespace HAPI
{
	/// <summary>
	/// Cosh operator.
	/// </summary>
	/// <remarks>
	/// <para>
	/// The cosh operator returns the hyperbolic cosine of a value.
	/// </para>
	/// </remarks>
	[Guid("9ba1acce-4cf4-714d-e4d0-1ea7b8f81698"), ClassInterface(ClassInterfaceType.AutoDual)]
	public class CoshExpression : CompositeExpression
	{
		internal CoshExpression(ExpressionList arguments) 
			: base(arguments)
		{}
		/// <summary>
		/// A single operand is wrapped in a one-element ExpressionList, so both constructors reach
		/// the base with a list.
		/// </summary>
		public CoshExpression(Expression argument)
			: base(new ExpressionList(argument))
		{}

		/// <summary>
		/// Return the operator (<c>Expression.H_OPERATOR_COSH</c>) of the expression.
		/// </summary>
		public override Operator GetOperator()
		{
			return Operator.H_OPERATOR_COSH;
		}
	}
}
