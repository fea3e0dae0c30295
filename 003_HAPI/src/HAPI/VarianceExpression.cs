/*
 * Variance expression over one node: the node constructor builds the argument list, the list
 * constructor passes one through, and GetOperator returns the variance operator.
 */
using System.Security.Permissions;
using System.Runtime.InteropServices;
using System;
namespace HAPI
{
	/// <summary>
	/// Class for representing the variance expression; the variance of <em>node</em>
	/// </summary>
	[Guid("e1dee828-a333-a373-c37a-cfa516c52acc")]
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class VarianceExpression : CompositeExpression
	{

		/// <summary>
		/// The node is wrapped in a NodeExpression, so the single argument in the list is an
		/// expression referring to that node.
		/// </summary>
		internal VarianceExpression(Node node)
			: base(new ExpressionList((Expression)new NodeExpression(node)))
		{
		}

		internal VarianceExpression(ExpressionList arguments)
			: base(arguments)
		{
		}
		public override Expression.Operator GetOperator()
		{
			Expression.Operator a = Expression.Operator.H_OPERATOR_VARIANCE;
			return a;
		}
	}
}
