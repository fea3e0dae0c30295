namespace HAPI
{
	using System.Runtime.InteropServices;
	
	/// <summary> 
    /// A Quantile expression.
    /// </summary>
	[GuidAttribute("874d6db7-a35d-35d1-e7b0-de4e28c5cf6c"), ClassInterfaceAttribute(ClassInterfaceType.AutoDual)]
	public class QuantileExpression : CompositeExpression
	{
		/// <summary> 
        /// Constructor.
        /// </summary>
        /// <param name="node">The node which probability to find the quantile for.</param>
        /// <param name="probability">The probability of the node that this quantile expression represents.</param>
        internal QuantileExpression(Node node, Expression probability):base(new ExpressionList(new NodeExpression(node), probability))
        {
		}
		
		/// <summary> 
        /// Constructor used by native code.
        /// </summary>
        /// <param name="arguments">The expressions that makes up this quantile expression.
        ///
        /// @unharvested</param>
        internal QuantileExpression(ExpressionList arguments) : base(arguments)
		{
		}
		
		/// <summary>
		/// The node is wrapped in a NodeExpression that comes first, followed by the probability,
		/// and a null node throws there.
		/// </summary>
		public override Expression.Operator GetOperator()
		{
			return Expression.Operator.H_OPERATOR_QUANTILE;
		}
	}
}
