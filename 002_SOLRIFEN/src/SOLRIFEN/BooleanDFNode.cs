namespace SOLRIFEN
{
    /// <summary>
    /// A class that implements boolean discrete function nodes.
    /// </summary>
    public class BooleanDFNode : DiscreteFunctionNode
    {
        /// <summary>
        /// Creates a boolean function node in the given network model.
        /// </summary>
        /// <param name="belongsTo">The network to which the node is added.</param>
        public BooleanDFNode(NetworkModel belongsTo)
            : base(belongsTo, Callbacks.Constants.NodeSubtype.Boolean)
        {
        }

        /// <summary>
        /// Converts an existing discrete function node into a boolean function node.
        /// </summary>
        /// <param name="node">The node to convert.</param>
        public BooleanDFNode(DiscreteFunctionNode node)
            : base(node.handle, Callbacks.Constants.NodeSubtype.Boolean)
        {
        }

        /// <summary>
        /// Create a Ixsazo boolean function node associated with a C node.
        /// </summary>
        /// <param name="self">The C node.</param>
        internal unsafe BooleanDFNode(void* self) : base(self)
        {
        }
    }
}
