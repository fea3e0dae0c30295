using System;
using System.Resources;
using BayesNet.Interop;

namespace SOLRIFEN
{
    /// <summary>
    /// A class for representing general discrete nodes. This class is an abstract class of the
    /// node classes that have "discrete state spaces" (Chance Nodes, Decision Nodes, and
    /// Function Nodes).
    /// </summary>
    public abstract class DiscreteNode : Node
    {
        /// <summary>
        /// Returns the specific category of this node.
        /// </summary>
        /// <returns>the category</returns> 
        public abstract override Node.Category GetCategory();

        /// <summary>
        /// Creates a discrete node.
        /// </summary>
        /// <param name="model">The network to which the node is added.</param>
        /// <param name="category">The category of the new node.</param>
        /// <param name="type">The type of the new node.</param>
        internal DiscreteNode(NetworkModel model, Callbacks.Constants.NodeCategory category, Callbacks.Constants.NodeSubtype type)
            : base(model, category, Callbacks.Constants.NodeKind.Discrete, type)
        {
        }

        /// <summary>
        /// Create a Ixsazo discrete node associated with a C node.
        /// </summary>
        /// <param name="self">The C node.</param>
        internal unsafe DiscreteNode(void* self)
                : base(self)
        {
        }

        /// <summary>
        /// Create a ixsazo node associated with an existing node. Converts the node to a specified
        /// node category and type.
        /// </summary>
        /// <param name="id">The handle of the node used for the construction of the node.</param>
        /// <param name="category">The category of the node.</param>
        /// <param name="type">The type of the node.</param>
        internal unsafe DiscreteNode(Callbacks.ObjectHandle id, Callbacks.Constants.NodeCategory category, Callbacks.Constants.NodeSubtype type)
            : base(id)
        {
            // This call fails if the handle is not alive, before the native conversion runs.
            void* self = GetSelf();
            // Changes category and type in place on the native node. The handle was taken over in
            // the base constructor.
            ExceptionIxsazo.ThrowException(
                               NativeBridge.SetNodeSubtype(GetSelf(), category, type));
        }

        /// <summary>
        /// Returns the kind of this node, i.e. <see cref="Node.Kind.H_KIND_DISCRETE"/>.
        /// </summary>
        /// <returns>The kind <see cref="Node.Kind.H_KIND_DISCRETE"/>. </returns>
        /// <seealso cref="DiscreteNode.GetNumberOfStates"/>
        public override Node.Kind GetKind()
        {
            return Node.Kind.H_KIND_DISCRETE;
        }

        /// <summary>
        /// Enter the finding for the given state of the node.
        /// Before calling this function please also consider
        /// <see cref="DiscreteNode.SelectState"/>.
        /// </summary>
        /// <param name="state">The index of the finding to enter.</param>
        /// <param name="finding">The likelihood finding.
        /// <exception cref="ExceptionUnknown">if there is a problem entering the finding.
        /// </exception></param>
        public unsafe void EnterFinding(ulong state, float finding)
        {
            // Every state index is passed through prune before the native call, as are all other
            // index arguments in this class.
            ExceptionIxsazo.ThrowException(
                               NativeBridge.EnterNodeFinding((GetSelf()),
                                                        IntegerConverter.prune(state),
                                                        finding));
        }

        /// <summary>
        /// Retrieve the previously entered finding for the given index.
        /// </summary>
        /// <param name="state">The index for which to retrieve the finding. <exception
        /// cref="ExceptionUnknown">if there is a problem retrieving the finding.</exception></param>
        /// <returns>The finding.</returns>
        public unsafe float GetEnteredFinding(ulong state)
        {
            float enteredFinding = NativeBridge.GetNodeStateScore(GetSelf(), 
                IntegerConverter.prune(state));
            // Findings, beliefs and the other measures below are never negative, so a negative
            // native result signals an error.
            ExceptionIxsazo.ThrowIfUnderZero(enteredFinding);
            return enteredFinding;
        }

        /// <summary>
        /// Gets the number of states.
        /// </summary>
        /// <returns>The number of states. <exception cref="ExceptionUnknown">if there is a
        /// problem retrieveing the number of states.</exception></returns>
        /// <seealso cref="DiscreteNode.GetKind"/>
        public unsafe ulong GetNumberOfStates()
        {
            // A negative count is the native error signal; it is rejected before the cast to
            // ulong, where it would become a very large number.
            long count = NativeBridge.GetNodeNumberOfStates((GetSelf()));
            ExceptionIxsazo.ThrowIfUnderZero(count);
            return IntegerConverter.prune((ulong)count);
        }

        /// <summary>
        /// Retrieve the propagated finding for the given index.
        /// </summary>
        /// <param name="state">The index for which to retrieve the finding. <exception
        /// cref="ExceptionUnknown">if there is a problem retrieving the finding.</exception></param>
        /// <returns>The finding.</returns>
        public unsafe float GetPropagatedFinding(ulong state)
        {
            float propagatedFinding = NativeBridge.GetNodeValueScore((GetSelf()), 
                IntegerConverter.prune(state));
            ExceptionIxsazo.ThrowIfUnderZero(propagatedFinding);
            return propagatedFinding;
        }

        /// <summary>
        /// Retrieve the sampled state of this node as computed by
        /// <see cref="NetworkModel.Sample"/> in the model.
        /// </summary>
        /// <returns> A index. <exception
        /// cref="ExceptionUnknown">if there is a problem retrieving the state.</exception></returns>
        public unsafe ulong GetSampledState()
        {
            long sampled = NativeBridge.GetNodeSampledState((GetSelf()));
            ExceptionIxsazo.ThrowIfUnderZero(sampled);
            // The cast is done only after the sign check, so a value such as -1 can never turn
            // into a huge state index.
            return IntegerConverter.prune((ulong)(sampled));
        }

        /// <summary>
        /// Retrieve the index of a labelled state.
        /// </summary>
        /// <param name="label">The label to search for.</param>
        /// <returns> The state with the proper label. <exception
        /// cref="ExceptionUnknown">if there is a problem retrieving the index.</exception><exception
        /// cref="ExceptionLogic">if no state has the proper label.</exception></returns>
        /// <seealso cref="DiscreteNode.GetStateLabel"/>
        public unsafe long GetStateIndex(string label)
        {
            ExceptionIxsazo.ThrowArgumentIsNull(label);
            // A negative index means no state has the label, or another error occurred;
            // ThrowIfUnderZero turns it into an exception.
            long stateIndex = NativeBridge.GetNodeStateIndex((GetSelf()), label);
            ExceptionIxsazo.ThrowIfUnderZero(stateIndex);
            return stateIndex;
        }

        /// <summary>
        /// Retrieves the label of a state.
        /// Call <see cref="DiscreteNode.SetStateLabel(ulong, string)"/> to change the label.
        /// </summary>
        /// <param name="state">The index of a state. <exception cref="ExceptionUnknown">if there
        /// is a problem retrieving the label.</exception></param>
        /// <returns>The label. May be blank.</returns>
        /// <seealso cref="DiscreteNode.GetStateIndex" />
        public unsafe string GetStateLabel(ulong state)
        {
            return ExceptionIxsazo.CheckString((NativeBridge
                    .GetNodeStateLabel((GetSelf()), IntegerConverter.prune(state))));
        }

        /// <summary>
        /// Retractes all findings in this node.
        /// </summary>
        /// <exception cref="ExceptionUnknown">if there is a problem retracting findings.
        /// </exception>
        public unsafe void RetractFindings()
        {
            ExceptionIxsazo.ThrowException(
                                NativeBridge.RetractNodeFindings((GetSelf())));
        }

        /// <summary>
        /// Selects the given state of the node. Use
        /// <see cref="DiscreteNode.EnterFinding"/> to enter a likelihood finding instead.
        /// </summary>
        /// <param name="state">The state being selected.
        /// <exception cref="ExceptionUnknown">if there is a problem selecting the state.
        /// </exception></param>
        public unsafe void SelectState(ulong state)
        {
            ExceptionIxsazo.ThrowException(
                                NativeBridge.SelectNodeState((GetSelf()),
                                        IntegerConverter.prune(state)));
        }

        /// <summary>
        /// Changes the number of states of a node.
        /// </summary>
        /// <param name="newNumber">The desired number of states.
        /// <exception cref="ExceptionUnknown">if it was not possible to resize the state
        /// space.</exception></param>
        public unsafe void SetNumberOfStates(ulong newNumber)
        {
            ExceptionIxsazo.ThrowException(
                                NativeBridge.SetNodeNumberOfStates(GetSelf(), 
                                    IntegerConverter.prune(newNumber)));
        }

        /// <summary>
        /// Changes the label of a state.
        /// </summary>
        /// <param name="state">Index of the state to change. <exception
        /// cref="ExceptionUnknown">if there is a problem setting the state label.</exception></param>
        /// <param name="newLabel">The new label. May be blank but not null.
        /// <exception cref="ExceptionLogic">if state is invalid or newLabel is already assigned to
        /// another state.</exception></param>
        /// <seealso cref="DiscreteNode.GetStateLabel" />
        public unsafe void SetStateLabel(ulong state, string newLabel)
        {
            // A null label is rejected here. An empty label is allowed, and duplicate labels are
            // rejected by the native layer.
            ExceptionIxsazo.ThrowArgumentIsNull(newLabel);
            ExceptionIxsazo.ThrowException(
                                NativeBridge.SetNodeStateLabel((GetSelf()),
                                        IntegerConverter.prune(state), newLabel));
        }

        /// <summary>
        /// Retrieve the belief in the given state.
        /// </summary>
        /// <param name="state">The state whose probability is requested. <exception
        /// cref="ExceptionUnknown">if there is a problem retrieving the belief.
        /// </exception></param>
        /// <returns>The belief.</returns>
        public unsafe float GetBelief(ulong state)
        {
            float stateBelief = NativeBridge.GetNodeBelief((GetSelf()), 
                IntegerConverter.prune(state));
            ExceptionIxsazo.ThrowIfUnderZero(stateBelief);
            return stateBelief;
        }

        /// <summary>
        /// Retrieve the expected utility in the given state.
        /// </summary>
        /// <param name="state">The state whose expected utility is requested. <exception
        /// cref="ExceptionUnknown">if there is a problem retrieving the expected
        /// utility.</exception></param>
        /// <returns>The expected utility.</returns>
        public unsafe float GetExpectedUtility(ulong state)
        {
            float utility = NativeBridge.GetNodeExpectedUtility(
                GetSelf(), IntegerConverter.prune(state));
            // A negative expected utility is treated as an error here, the same as a negative
            // belief.
            ExceptionIxsazo.ThrowIfUnderZero(utility);
            return utility;
        }

        /// <summary>
        /// Computes the the entropy of a node.
        /// </summary>
        /// <returns>The entropy.</returns>
        public unsafe double GetEntropy()
        {
            double computedEntropy = NativeBridge.GetNodeEntropy((GetSelf()));
            ExceptionIxsazo.ThrowIfUnderZero(computedEntropy);
            return computedEntropy;
        }

        /// <summary>
        /// Computes the mutual information between the states of two nodes.
        /// </summary>
        /// <returns>The mutual information.</returns> <exception cref="ExceptionLogic">if node is
        /// not in the same domain as this node.</exception> <exception
        /// cref="ExceptionUnknown">if there is a problem computing the mutual
        /// information.</exception>
        /// <param name="node">The node with which to compute the mutual information with the
        /// current node.</param> 
        public unsafe double GetMutualInformation(DiscreteNode node)
        {
            ExceptionIxsazo.ThrowArgumentIsNull(node);
            ExceptionIxsazo.ThrowArgumentNotAlive(!node.IsAlive());
            double information = NativeBridge.GetNodesMutualInformation((GetSelf()), 
                        node.GetSelf());
            ExceptionIxsazo.ThrowIfUnderZero(information);
            return information;
        }

        /// <summary>
        /// Generate a conditional probability table for this node.
        /// </summary>
        /// <exception cref="ExceptionUnknown">if there is a problem generating the table.
        /// </exception>
        public unsafe void GenerateTable()
        {
            ExceptionIxsazo.ThrowException(NativeBridge.GenerateNodeTable(GetSelf()));
        }

        /// <summary>
        /// Compute explanation data for the state <code>x</code> of this node and the state
        /// <code>y</code> of the node <code>Y</code>. The number of items in the data is bounded
        /// by <code>maxSubsetSize</code>.
        /// </summary>
        /// <param name="x">The state of this node.</param> 
        /// <param name="Y">The node for which to create explanation data.</param>
        /// <param name="y">The state of Y.</param>
        /// <param name="maxSubsetSize">The maximum number of items in the recoverable data.
        /// <exception cref="ExceptionUnknown">if there is a problem computing the necessary
        /// data.</exception></param>
        public unsafe void ComputeExplanationData(
            ulong x, DiscreteNode Y, ulong y, ulong maxSubsetSize)
        {
            // Y is checked for null but not for liveness; Y.GetSelf throws if Y is no longer
            // alive.
            ExceptionIxsazo.ThrowArgumentIsNull(Y);
            ExceptionIxsazo.ThrowException(
                                NativeBridge.ComputeNodeExplanationData((GetSelf()), 
                                        IntegerConverter.prune(x), Y.GetSelf(),
                                        IntegerConverter.prune(y),
                                        IntegerConverter.prune(maxSubsetSize)));
        }

        /// <summary>
        /// Convenience overloading to allow the creation of explanation data for evidence only.
        /// </summary>
        /// <param name="state">The state of this node.</param>
        /// <param name="maxSubsetSize">The maximum number of items in the recoverable data.
        /// <exception cref="ExceptionUnknown">if there is a problem computing the necessary
        /// data.</exception></param>
        public unsafe void ComputeExplanationData(ulong state, ulong maxSubsetSize)
        {
            // Passing a null node and state 0 asks the native layer for explanation data for
            // evidence only.
            ExceptionIxsazo.ThrowException(
                                NativeBridge.ComputeNodeExplanationData((GetSelf()), 
                                        IntegerConverter.prune(state),
                                        null, 0ul,
                                        IntegerConverter.prune(maxSubsetSize)));
        }
        /// <summary>
        /// Interpret the node as a node in a temporal network (a sequence of network models
        /// indexed by a discrete variable called time) retrieve the predicted probability that the
        /// state of this node is equal to a specified state at a specified time.
        /// </summary>
        /// <param name="state">The state of interest.</param>
        /// <param name="time">The time of interest.</param>
        /// <returns>the predicted probability.
        /// <exception cref="ExceptionUnknown">if there is a problem with retrieving the
        /// probability.</exception></returns>
        public unsafe float GetPredictedBelief(ulong state, ulong time)
        {
            float predicted = NativeBridge.GetNodeStateRatio(GetSelf(), 
                IntegerConverter.prune(state), IntegerConverter.prune(time));
            ExceptionIxsazo.ThrowIfUnderZero(predicted);
            return predicted;
        }

        /// <summary>
        /// Fix the value of this node for case c to a given state.
        /// </summary>
        /// <param name="c">The case. </param>
        /// <param name="state">The state.Must be ≥0 and less than the number of states
        /// of this node. <exception cref="ExceptionUnknown">if there is a problem with setting
        /// the state.</exception></param>
        public unsafe void SetCaseState(ulong c, ulong state)
        {
            ExceptionIxsazo.ThrowException(
                                NativeBridge.SetNodeCaseState((GetSelf()), 
                                        IntegerConverter.prune(c), IntegerConverter.prune(state)));
        }

        /// <summary>
        /// Unset (forget the value) this node for case c.
        /// </summary>
        /// <param name="c">The case. <exception cref="ExceptionUnknown">if there is a problem
        /// with retracting the case.</exception></param>
        public unsafe void UnsetCase(ulong c)
        {
            ExceptionIxsazo.ThrowException(
                                NativeBridge.UnsetNodeCase((GetSelf()), 
                                        IntegerConverter.prune(c)));
        }

        /// <summary>
        /// Determine if the value of this node has been fixed for a given case.
        /// </summary>
        /// <param name="c">The case. </param>
        /// <returns>true if value of nore node is fixed. <exception cref="ExceptionUnknown">if
        /// there is a problem with retrieving the setting.</exception></returns>
        public unsafe bool CaseIsSet(ulong c)
        {
            return ExceptionIxsazo.CheckBoolean(
                    NativeBridge.NodeCaseIsSet(GetSelf(), 
                        IntegerConverter.prune(c)));
        }

        /// <summary>
        /// Retrieve the state (value) assigned to this node for the given case.
        /// </summary>
        /// <param name="c">The case. </param>
        /// <returns>value The value.
        /// <exception cref="ExceptionUnknown">if there is a problem retrieving the setting.
        /// </exception>
        /// <exception cref="ExceptionLogic">if the value of the node is not fixed for the given
        /// case.</exception></returns>
        public unsafe ulong GetCaseState(ulong c)
        {
            long caseValue = NativeBridge.GetNodeStateOrdinal((GetSelf()), 
                IntegerConverter.prune(c));
            // A negative value means the case is not set or the call failed, and it is rejected
            // before the unsigned cast.
            ExceptionIxsazo.ThrowIfUnderZero(caseValue);
            return IntegerConverter.prune((ulong)(caseValue));
        }
    }
}
