/*
 * Models an or expression over an argument list and reports H_OPERATOR_OR as its operator.
 */
namespace HAPI
{
	using System.Runtime.InteropServices;
	
	/// <summary> An or expression. </summary>
	[GuidAttribute("f8137beb-db48-e3a5-4666-94696fd73aa2"), ClassInterfaceAttribute(ClassInterfaceType.AutoDual)]
	public class OrExpression : CompositeExpression
	{
		/// <summary>
		/// The argument list goes to the base wrapped in a new ExpressionList.
		/// </summary>
		internal OrExpression(ExpressionList arguments) : base(new ExpressionList(arguments))
		{
		}
		
		public override Expression.Operator GetOperator()
		{
			return Expression.Operator.H_OPERATOR_OR;
		}
	}
}
