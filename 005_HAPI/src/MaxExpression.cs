/*
 * Models a max expression over an argument list and reports H_OPERATOR_MAX as its operator.
 */
namespace HAPI
{
	using System.Runtime.InteropServices;
	
	/// <summary> A max expression. </summary>
	[GuidAttribute("ed23d397-d780-1872-dcbe-801f9bc2cee1"), ClassInterfaceAttribute(ClassInterfaceType.AutoDual)]
	public class MaxExpression : CompositeExpression
	{
		/// <summary>
		/// The argument list goes to the base wrapped in a new ExpressionList.
		/// </summary>
		internal MaxExpression(ExpressionList arguments) : base(new ExpressionList(arguments))
		{
		}
		
		public override Expression.Operator GetOperator()
		{
			return Expression.Operator.H_OPERATOR_MAX;
		}
	}
}
