namespace SOLRIFEN
{
    /// <summary>
    /// A class that implements boolean discrete decision nodes.
    /// </summary>
    public class BooleanDDNode : DiscreteDecisionNode
    {
        /// <summary>
        /// Creates a boolean decision node in the given network model.
        /// </summary>
        /// <param name="belongsTo">The network to which the node is added.</param>
        public BooleanDDNode(NetworkModel belongsTo)
            : base(belongsTo, Callbacks.Constants.NodeSubtype.Boolean)
        {
        }

        /// <summary>
        /// Converts an existing discrete node into a boolean decision node.
        /// </summary>
        /// <param name="node">The node to convert.</param>
        public BooleanDDNode(DiscreteNode node)
            : base(node.handle, Callbacks.Constants.NodeSubtype.Boolean)
        {
        }

        /// <summary>
        /// Create a Ixsazo boolean decision node associated with a C node.
        /// </summary>
        /// <param name="self">The C node.</param>
        internal unsafe BooleanDDNode(void* self) : base(self)
        {
        }
    }
}
