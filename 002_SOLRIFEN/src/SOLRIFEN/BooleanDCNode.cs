namespace SOLRIFEN
{
    /// <summary>
    /// A class that implements boolean discrete chance nodes.
    /// </summary>
    public class BooleanDCNode : DiscreteChanceNode
    {
        /// <summary>
        /// Creates a boolean chance node in the given network model.
        /// </summary>
        /// <param name="belongsTo">The network to which the node is added.</param>
        public BooleanDCNode(NetworkModel belongsTo)
            : base(belongsTo, Callbacks.Constants.NodeSubtype.Boolean)
        {
        }

        /// <summary>
        /// Converts an existing discrete node into a boolean chance node.
        /// </summary>
        /// <param name="node">The node to convert.</param>
        public BooleanDCNode(DiscreteNode node)
            : base(node.handle, Callbacks.Constants.NodeSubtype.Boolean)
        {
        }

        /// <summary>
        /// Create a Ixsazo boolean chance node associated with a C node.
        /// </summary>
        /// <param name="self">The C node.</param>
        internal unsafe BooleanDCNode(void* self) : base(self)
        {
        }
    }
}
