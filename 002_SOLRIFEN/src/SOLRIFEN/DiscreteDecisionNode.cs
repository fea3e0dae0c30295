using BayesNet.Interop;

namespace SOLRIFEN
{
    /// <summary>
    /// A class that implements decision nodes.
    ///
    /// <para>See also <see cref="NetworkModel.SelectDecisions"/>.
    ///
    /// </para>
    /// </summary>
    public abstract class DiscreteDecisionNode : DiscreteNode
    {
        /// <summary>
        /// Returns the specific category of this node, i.e.
        /// <see cref="Node.Category.H_CATEGORY_DECISION"/>. 
        /// </summary>
        public override Node.Category GetCategory()
        {
            // The category is constant for decision nodes and is not queried from the native node.
            return Node.Category.H_CATEGORY_DECISION;
        }

        /// <summary>
        /// Creates a decision node.
        /// </summary>
        /// <param name="model">The network to which the node is added.</param>
        /// <param name="type">The type of the new node.</param>
        internal DiscreteDecisionNode(NetworkModel model, Callbacks.Constants.NodeSubtype type)
            : base(model, Callbacks.Constants.NodeCategory.Decision, type)
        {
        }

        /// <summary>
        /// Create a Ixsazo decision node associated with a C node.
        /// </summary>
        /// <param name="self">The C node.</param>
        internal unsafe DiscreteDecisionNode(void* self) : base(self)
        {
        }

        /// <summary>
        /// Create a Ixsazo decision node associated with an existing node. Add the node with a
        /// specified node type.
        /// </summary>
        /// <param name="id">The handle of the node used for the construction of the node.
        /// </param>
        /// <param name="type">The type of the node.</param>
        internal DiscreteDecisionNode(Callbacks.ObjectHandle id, Callbacks.Constants.NodeSubtype type)
            : base(id, Callbacks.Constants.NodeCategory.Decision, type)
        {
        }

    /// <summary>
    /// Retreieves an iterator to the requisite parents of this node.
    /// </summary>
    /// <returns>An iterator to the parents.</returns>
    /// <exception cref="ExceptionUnknown">if there is a problem retrieving the the parents.</exception>
    public unsafe NodeList GetRequisiteParents()
    {
        // The parent list is built from a native list on each call; it is not cached.
        return new NodeList(NativeBridge.
            GetNodeSummaryHandle(GetSelf())) ;
    }

        /// <summary>
        /// Retreieves an iterator to the requisite ancestors of this node.
        /// </summary>
        /// <returns> An iterator to the ancestors.
        /// @throws ExceptionUnknown
        ///          if there is a problem retrieving the the ancestors.
        /// </returns>
    public unsafe NodeList GetRequisiteAncestors()
    {
        // As with GetRequisiteParents, a new NodeList wraps the native result on each call.
        return new NodeList(NativeBridge.
            GetNodeNextHandle(GetSelf()));
    }
}
}
