namespace HAPI
{
	using System.Runtime.InteropServices;
	
	/// <summary> 
    /// A decision node where all states must be castable to double. 
    /// </summary>
	[GuidAttribute("86e32327-c8dd-a051-06ab-21cf2eae166c"), ClassInterfaceAttribute(ClassInterfaceType.AutoDual)]
	public class NumberedDDNode : DiscreteDecisionNode
        , NumericDiscreteNode
    {
		/// <summary> 
        /// Creates a new NumberedDDNode. 
        /// <p>NumberedDDNodes are mainly useful for discretized nodes, and thus have no meaningful semantics by themselves. They are to be used via the numeric discrete node interface.</p>
        /// <p>Before a junction tree can be compiled, all numbered discrete chance nodes must be associated with a discretization interval. This is done via the DiscretizationIntervalNode.SetDiscreteNode() method.</p>
        /// </summary>
        /// <param name="belongsTo">The network that the new instance will belong to.</param>
		internal NumberedDDNode(NetworkModel belongsTo) : base(belongsTo, Callbacks.Constants.NodeSubtype.Numbered)
		{
		}
		
		/// <summary> 
        /// Creates a new NumberedDDNode.
        /// <p>This function creates a copy of a DiscreteNode. The new node is a NumberedDDNode, but otherwise identical to node.</p>
        /// <p>NumberedDDNodes are mainly useful for discretized nodes, and thus have no meaningful semantics by themselves. They are to be used via the numeric discrete node interface.</p>
        /// <p>Before a junction tree can be compiled, all numbered discrete chance nodes must be associated with a discretization interval. This is done via the DiscretizationIntervalNode.SetDiscreteNode() method.</p>
        /// </summary>
        /// <param name="node">The node to copy.</param>
		internal NumberedDDNode(DiscreteNode node) : base(node.Handle, Callbacks.Constants.NodeSubtype.Numbered)
		{
		}
		
		/// <summary> 
        /// Constructor used by native code to instantiate an existing NumberedDDNode.
        /// </summary>
        /// <param name="nativeNode">Pointer to the native node.
        ///
        /// @unharvested</param>
        internal unsafe NumberedDDNode(void * nativeNode) : base(nativeNode)
		{
		}
		
		/// <summary> 
        /// Get the index of the state that corrensponds to a given value. 
        /// </summary>
        /// <param name="value">The value to find the index for.
        /// @return the index of the state corresponding to the value.
        /// @throws ExceptionUndefinedState If no such state exists.</param>
		public unsafe long GetStateIndex(double value)
		{
			// A negative native result means no state matches the value, and it is raised as an
			// exception.
			long index=BayesNet.Interop.NativeBridge.GetNodeStateForScore(this.GetNativeHandle(),value);
 			ExceptionIxsazo.ThrowIfUnderZero(index);
			return index;
		}

		/// <summary> 
        /// Get the label of a state. 
        /// </summary>
        /// <param name="s">The index of the state to get the label of.
        /// @return the label of the state.
        /// @throws ExceptionOutOfRange If the index is out of range.</param>
		public unsafe double GetStateValue( long  s)
		{
			// A negative return is treated as an error, so a negative state value would also throw
			// here.
			double stateValue=BayesNet.Interop.NativeBridge.GetNodeStateSpread(this.GetNativeHandle(),IntegerConverter.prune(s));
 			ExceptionIxsazo.ThrowIfUnderZero(stateValue);
			return stateValue;
		}

		/// <summary> 
        /// Set the label of a state. The labels of the states are used to associate real values with the states of the variable. 
        /// </summary>
        /// <param name="s">The index of the state to set the name of.</param>
        /// @throws ExceptionUndefinedState If the state is unnamed.  
		public unsafe void SetStateValue( long  s,  double  v)
		{
			// The index is pruned to the native type, and a non-success status becomes an
			// exception.
			ExceptionIxsazo.ThrowException(BayesNet.Interop.NativeBridge.SetNodeStateNumericValue(GetNativeHandle(),IntegerConverter.prune(s),v));
		}

		/// <summary> 
        /// Get the smallest state value such that the cumulative probability of the state and the previous state is greather that the specified probability.
        /// </summary>
        /// <param name="probability">The given probability. Must be in the closed interval [0,1].</param>
        /// @throws ExceptionProbability If the cumulative probability of the last state is smaller than probability.
        /// @throws ExceptionProbabilityZero If the potential is a zero-potential.
        /// @throws ExceptionProbabilityInterval If probability is not in the closed interval [0,1].
		public unsafe double GetQuantile(double probability)
		{
			// A negative return is treated as an error, so a negative quantile would also throw.
			double quantile=
            BayesNet.Interop.NativeBridge.GetNodeTableScore(this.GetNativeHandle(),probability);
 			ExceptionIxsazo.ThrowIfUnderZero(quantile);
			return quantile;
		}
	}
}
