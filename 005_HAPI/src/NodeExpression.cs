namespace HAPI
{
	using System.Runtime.InteropServices;
	
	/// <summary> 
    /// A node expression.
    /// </summary>
	[GuidAttribute("c2b0b024-6792-5e90-deb2-831b31894378"), ClassInterfaceAttribute(ClassInterfaceType.AutoDual)]
	public class NodeExpression : Expression
    {
		/// <summary>
		/// Holds the referenced node. The constructor rejects null, so GetNode never returns null
		/// for wrappers built here.
		/// </summary>
		internal Node BoundNode = null;
		
		/// <summary> 
        /// Constructor.  
        /// </summary>
        /// <param name="node">The node that this expression refers to.</param>
		internal NodeExpression(Node node)
		{
			ExceptionIxsazo.ThrowArgumentIsNull(node);
			BoundNode = node;
		}
		
		/// <summary> 
        /// Get the node that this expression refers to.
        /// </summary>
		public Node GetNode()
		{
			return BoundNode;
		}
		
		public override Expression.Operator GetOperator()
		{
			return Expression.Operator.H_OPERATOR_NODE;
		}

		/// <summary>
		/// Builds a native node expression for BoundNode, which throws through GetNativeHandle if the
		/// node is no longer alive.
		/// </summary>
		internal override unsafe void * CreateHandle()
		{
			void * nativeExpression=BayesNet.Interop.NativeBridge.CreateNodeExpression(BoundNode.GetNativeHandle());
			// A null native result is raised as an exception instead of being passed up.
			ExceptionIxsazo.ThrowIfNull(nativeExpression);
         return nativeExpression;
		}
	}
}
