namespace SOLRIFEN
{
    /// <summary>
    /// A class that implements function nodes.
    /// </summary>
    public abstract class DiscreteFunctionNode : DiscreteNode
    {

        /// <summary>
        /// Returns the specific category of this node, i.e.
        /// <see cref="Node.Category.H_CATEGORY_FUNCTION"/>. 
        /// </summary>
        /// <returns>the category</returns>
        public override Node.Category GetCategory()
        {
            // The category is constant and needs no native call.
            return Node.Category.H_CATEGORY_FUNCTION;
        }

        /// <summary>
        /// Creates a function node.
        /// </summary>
        /// <param name="model">The network to which the node is added.</param>
        /// <param name="type">The type of the new node.</param>
        internal DiscreteFunctionNode(NetworkModel model, Callbacks.Constants.NodeSubtype type)
            : base(model, Callbacks.Constants.NodeCategory.Function, type)
        {
        }

        /// <summary>
        /// Create a Ixsazo function node associated with a C node.
        /// </summary>
        /// <param name="self">The C node.</param>
        internal unsafe DiscreteFunctionNode(void* self) : base(self)
        {
        }

        /// <summary>
        /// Create a Ixsazo function node associated with an existing node. Add the node with a
        /// specified node type.
        /// </summary>
        /// <param name="id">The handle of the node used for the construction of the node.
        /// </param>
        /// <param name="type">The type of the node.</param>
        internal DiscreteFunctionNode(Callbacks.ObjectHandle id, Callbacks.Constants.NodeSubtype type)
            : base(id, Callbacks.Constants.NodeCategory.Function, type)
        {
        }
    }
}
