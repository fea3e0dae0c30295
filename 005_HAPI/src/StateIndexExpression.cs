namespace HAPI
{
	using System.Runtime.InteropServices;
	
	/// <summary> 
    /// A state_index expression.
    /// </summary>
	[GuidAttribute("c052bd68-3e20-5adc-896f-74431c3897e9"), ClassInterfaceAttribute(ClassInterfaceType.AutoDual)]
	public class StateIndexExpression : CompositeExpression
	{
		/// <summary> 
        /// Constructor.
        /// </summary>
        /// <param name="node">The node which state is awanted.</param>
		internal StateIndexExpression(DiscreteNode node) : base(new ExpressionList(new NodeExpression(node)))
		{
		}
		
		/// <summary> 
        /// Constructor used by native code.
        /// </summary>
        /// <param name="arguments">The arguments of the state_index expression.
        /// @unharvested
        /// </param>
		internal StateIndexExpression(ExpressionList arguments) : base(arguments)
		{
		}
		
		/// <summary>
		/// The node is wrapped as a NodeExpression, so a null node throws when the expression is
		/// built.
		/// </summary>
		public override Expression.Operator GetOperator()
		{
			return Expression.Operator.H_OPERATOR_STATE_INDEX;
		}
	}
}
