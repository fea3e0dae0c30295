using BayesNet.Interop;

namespace SOLRIFEN
{
    /// <summary>
    /// A class that implements chance nodes.
    /// </summary>
    public abstract class DiscreteChanceNode : DiscreteNode
    {
        /// <summary>
        /// Returns the specific category of this node, i.e.
        /// <see cref = "Node.Category.H_CATEGORY_CHANCE"/>. 
        /// </summary>
        public override Node.Category GetCategory()
        {
            // The category is constant for this subclass and is not read from the native node.
            return Node.Category.H_CATEGORY_CHANCE;
        }

        /// <summary>
        /// Creates a chance node.
        /// </summary>
        /// <param name="model">The network to which the node is added.</param>
        /// <param name="type">The type of the new node.</param>
        internal DiscreteChanceNode(NetworkModel model, Callbacks.Constants.NodeSubtype type)
            : base(model, Callbacks.Constants.NodeCategory.Chance, type)
        {
        }

        /// <summary>
        /// Create a Ixsazo chance node associated with a C node.
        /// </summary>
        /// <param name="self">The C node.</param>
        internal unsafe DiscreteChanceNode(void* self) : base(self)
        {
        }

        /// <summary>
        /// Create a Ixsazo chance node associated with an existing node. Add the node with a
        /// specified node type.
        /// </summary>
        /// <param name="id">The handle of the node used for the construction of the node.
        /// </param>
        /// <param name="type">The type of the node.</param>
        internal DiscreteChanceNode(Callbacks.ObjectHandle id, Callbacks.Constants.NodeSubtype type)
            : base(id, Callbacks.Constants.NodeCategory.Chance, type)
        {
        }

        /// <summary>
        /// Determines whether this node in a <see cref="Node.Category.H_CATEGORY_CHANCE"/> node
        /// has a experience table. 
        /// </summary> 
        /// <returns>true if and only if the node has experience table.</returns>
        /// 
        ///  <exception cref="ExceptionUnknown">if there is a problem with checking whether this
        ///  node has a experience table.</exception>
        public unsafe bool HasExperienceTable()
        {
            // CheckBoolean raises the pending native error when one is reported, so false means
            // only that the node has no experience table.
            return ExceptionIxsazo.CheckBoolean(
            (    NativeBridge.NodeHasExperienceTable(GetSelf()))); 
        }

        /// <summary>
        /// Gets the experience table associated with this node.
        /// </summary>
        /// <returns>the experience table.
        ///</returns>
        /// <exception cref = "ExceptionUnknown" >if there is a problem retrieving the table.</exception>
        public unsafe Table GetExperienceTable()
        {
            // Table.GetOrWrap receives the native result directly, so a missing experience table is
            // handled there.
            return Table.GetOrWrap(NativeBridge.
                GetTableHeaderHandle(GetSelf()));
        }

        /// <summary>
        /// Determines whether this node is a <see cref="Node.Category.H_CATEGORY_CHANCE"/> node
        /// that has a fading table. 
        /// </summary>
        /// <returns>true if and only if the node has a fading table.</returns>
        /// <exception cref="ExceptionUnknown">if there is a problem checking whether this node has
        /// a fading table.</exception>
        public unsafe bool HasFadingTable()
        {
            return ExceptionIxsazo.CheckBoolean(NativeBridge.
                GetNodeTypeCode(GetSelf()));
        }

        /// <summary>
        /// Retrieves the fading table associated with this node.
        /// </summary>
        /// <returns>the associated fading table.</returns>
        /// <exception cref = "ExceptionUnknown" >if there is a problem with retrieving the fading
        /// table.</exception>
        public unsafe Table GetFadingTable()
        {
            return Table.GetOrWrap(NativeBridge.
                GetTableFooterHandle(GetSelf()));
        }

        /// <summary>
        /// Computes sensitivity data for the given state of this node.
        /// </summary>
        /// <param name="state">The index of the state for which sensitivity is computed.</param>
        /// <exception cref="ExceptionUnknown">
        ///          if there is a problem with computing sensitivity data.</exception>
        public unsafe void ComputeSensitivityData(ulong state)
        {
            // Computes the data inside the native layer; nothing is returned here.
            ExceptionIxsazo.ThrowException(NativeBridge.ComputeNodeSensitivityData(
                GetSelf(), IntegerConverter.prune(state)));
        }

    }
}
