using System;
using System.Runtime.InteropServices;

namespace HAPI
{
	/// <summary>
	/// Cos operator.
	/// </summary>
	/// <remarks>
	/// <para>
	/// The cos operator returns the cosine of a value.
	/// </para>
	/// </remarks>
	[Guid("c7996d19-48a8-735c-a72d-96d3251259ef"), ClassInterface(ClassInterfaceType.AutoDual)]
	public class CosExpression : CompositeExpression
	{
		internal CosExpression(ExpressionList arguments) 
			: base(arguments)
		{}
		/// <summary>
		/// A single operand is wrapped in a one-element ExpressionList, so both constructors reach
		/// the base with a list.
		/// </summary>
		public CosExpression(Expression argument)
			: base(new ExpressionList(argument))
		{}

		/// <summary>
		/// Return the operator (<c>Expression.H_OPERATOR_COS</c>) of the expression.
		/// </summary>
		public override Operator GetOperator()
		{
			return Operator.H_OPERATOR_COS;
		}
	}
}
