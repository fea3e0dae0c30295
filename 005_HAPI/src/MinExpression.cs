/*
 * Models a min expression over an argument list and reports H_OPERATOR_MIN as its operator.
 */
namespace HAPI
{
	using System.Runtime.InteropServices;
	
	/// <summary> A min expression. </summary>
	[GuidAttribute("62595a80-1041-1fc2-8bb0-757610e9546c"), ClassInterfaceAttribute(ClassInterfaceType.AutoDual)]
	public class MinExpression : CompositeExpression
	{
		/// <summary>
		/// The argument list goes to the base wrapped in a new ExpressionList.
		/// </summary>
		internal MinExpression(ExpressionList arguments) : base(new ExpressionList(arguments))
		{
		}
		
		public override Expression.Operator GetOperator()
		{
			return Expression.Operator.H_OPERATOR_MIN;
		}
	}
}
