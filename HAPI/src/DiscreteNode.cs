using BayesNet.Interop;

#pragma warning disable 1591

namespace HAPI {
	/// <summary>
	/// Base for discrete nodes; every discrete constructor passes NodeKind.Discrete, the discrete
	/// kind.
	/// </summary>
	[System.Runtime.InteropServices.Guid("fa918fa9-2c8d-d96d-c954-1d9dc2435381")]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	public abstract class DiscreteNode : Node {
		
		// <methods>
		public abstract override Node.Category GetCategory ();

		// Constructor only available to MyClass
		// =====================================================================
		internal DiscreteNode (NetworkModel m, Callbacks.Constants.NodeCategory c, Callbacks.Constants.NodeSubtype s)
			: base (m, c, Callbacks.Constants.NodeKind.Discrete, s) {}

		// Constructor only available to MyClass
		// =====================================================================
		internal unsafe DiscreteNode( void* hNode) : base (hNode) {}

		// Constructor only available to MyClass
		// =====================================================================
		internal unsafe DiscreteNode(Callbacks.ObjectHandle hn, Callbacks.Constants.NodeCategory c, Callbacks.Constants.NodeSubtype s) : base(hn) {
			// The base constructor has already taken over the handle; the native call below
			// changes the node's subtype in place.
			void* hPtr = this.GetNativeHandle();
			ExceptionIxsazo.ThrowException(NativeBridge.SetNodeSubtype(GetNativeHandle(), c, s));
		}

		public override Node.Kind GetKind () {
			return Kind.H_KIND_DISCRETE;
		}
		
		// EnterFinding
		// =====================================================================
		public unsafe void EnterFinding (long state, double finding) {
			// The state index is narrowed by IntegerConverter.prune before it reaches the native
			// API.
			ExceptionIxsazo.ThrowException (NativeBridge.EnterNodeFinding (GetNativeHandle (), IntegerConverter.prune (state), finding));
		}
		
		// GetEnteredFinding
		// =====================================================================
		public unsafe double GetEnteredFinding (long state) {
			double finding = NativeBridge.GetNodeStateScore (GetNativeHandle (), IntegerConverter.prune (state));
			// A negative result is treated as the native error signal and raised here.
			ExceptionIxsazo.ThrowIfUnderZero(finding);
			return finding;
		}
		
		// GetNumberOfStates
		// =====================================================================
		public unsafe long GetNumberOfStates () {
			long number = NativeBridge.GetNodeNumberOfStates (GetNativeHandle ());
			ExceptionIxsazo.ThrowIfUnderZero(number);
			// A count already known to be non-negative is narrowed through ulong for prune.
			return IntegerConverter.prune ((ulong) number);
		}
		
		// GetPropagatedFinding
		// =====================================================================
		public unsafe double GetPropagatedFinding (long state) {
			double finding = NativeBridge.GetNodeValueScore (GetNativeHandle (), IntegerConverter.prune (state));
			ExceptionIxsazo.ThrowIfUnderZero(finding);
			return finding;
		}
		
		// GetSampledState
		// =====================================================================
		public unsafe long GetSampledState () {
			long s = NativeBridge.GetNodeSampledState (GetNativeHandle ());
			ExceptionIxsazo.ThrowIfUnderZero(s);
			return IntegerConverter.prune ((ulong) s);
		}
		
		// GetStateIndex
		// =====================================================================
		public unsafe long GetStateIndex (System.String label) {
			ExceptionIxsazo.ThrowArgumentIsNull (label);
			long state = NativeBridge.GetNodeStateIndex (GetNativeHandle (), label);
			// A negative index means the label was not found or the call failed.
			ExceptionIxsazo.ThrowIfUnderZero(state);
			return state;
		}
		
		// GetStateLabel
		// =====================================================================
		public unsafe System.String GetStateLabel (long state) {
			// CheckString turns a null native string into the pending native error.
			return ExceptionIxsazo.CheckString(NativeBridge.GetNodeStateLabel (GetNativeHandle (), IntegerConverter.prune (state)));
		}
		
		// RetractFindings
		// =====================================================================
		public unsafe void RetractFindings () {
			ExceptionIxsazo.ThrowException (NativeBridge.RetractNodeFindings (GetNativeHandle ()));
		}
		
		// SelectState
		// =====================================================================
		public unsafe void SelectState (long state) {
			ExceptionIxsazo.ThrowException (NativeBridge.SelectNodeState (GetNativeHandle (), IntegerConverter.prune (state)));
		}
		
		// SetNumberOfStates
		// =====================================================================
		public unsafe void SetNumberOfStates (long newNumber) {
			ExceptionIxsazo.ThrowException (NativeBridge.SetNodeNumberOfStates (GetNativeHandle (), IntegerConverter.prune (newNumber)));
		}
		
		// SetStateLabel
		// =====================================================================
		public unsafe void SetStateLabel (long state, System.String newLabel) {
			ExceptionIxsazo.ThrowArgumentIsNull (newLabel);
			ExceptionIxsazo.ThrowException (NativeBridge.SetNodeStateLabel (GetNativeHandle (), IntegerConverter.prune (state), newLabel));
		}

		/// <summary>Retrieve the belief of a discrete node.
		/// </summary>
		/// <param name="state">The state index.
		/// </param>
		/// <returns>The belief of the specified state.
		/// </returns>
		/// <exception cref="ExceptionObjectNotAlive">If the node is
		/// not alive.
		/// </exception>
		public unsafe double GetBelief(long state) {
			double belief = NativeBridge.GetNodeBelief(GetNativeHandle(), IntegerConverter.prune(state));
			ExceptionIxsazo.ThrowIfUnderZero(belief);
			return belief;
		}

		// GetExpectedUtility
		// =====================================================================
		public unsafe double GetExpectedUtility (long state) {
			double result = NativeBridge.GetNodeExpectedUtility (GetNativeHandle (), IntegerConverter.prune (state));
			ExceptionIxsazo.ThrowIfUnderZero(result);
			return result;
		}
		#pragma warning restore 1591
		/// <summary>Retrieve the entropy of this node.
		/// </summary>
		/// <remarks>The entropy of a node is the entropy of the joint
		/// distribution of the states of the node. The entropy is expressed
		/// in bits.</remarks>
		/// <seealso>GetMutualInformation (Node)</seealso>
		public unsafe double GetEntropy() {
			double result = NativeBridge.GetNodeEntropy(GetNativeHandle());
			ExceptionIxsazo.ThrowIfUnderZero(result);
			return result;
		}

		/// <summary>Retrieve the mutual information between this node and
		/// another node.</summary>
		/// <remarks>The mutual information is expressed in bits. Mutual
		/// information is applicable to discrete chance nodes only.
		/// </remarks>
		/// <seealso>GetEntropy</seealso>
		///<exception cref="HAPI.ExceptionArgumentIsNull">If node is
		///null.</exception>
		public unsafe double GetMutualInformation(DiscreteNode node) {
			ExceptionIxsazo.ThrowArgumentIsNull(node);
			ExceptionIxsazo.ThrowArgumentNotAlive(!node.IsAlive());
			double result = NativeBridge.GetNodesMutualInformation(GetNativeHandle(), node.GetNativeHandle());
			ExceptionIxsazo.ThrowIfUnderZero(result);
			return result;
		}
		/// <summary>
		/// Generate a table from a specification. For
		/// discrete chance nodes the distribution is generated according
		/// to the currently specified geometry. The node
		/// must be a discrete chance node, in which case the
		/// distribution is generated according to the currently
		/// specified geometry.
		/// </summary>
		/// <exception cref="HAPI.Exception">A method dependent error.</exception>
		/// <remarks>If the result can not be represented with regard
		/// to floating point representation then a ErrorArithmetic
		/// is signaled.
		/// </remarks>
		/// <seealso>AutoGenerateTables</seealso>
		public unsafe void GenerateTable() {
			ExceptionIxsazo.ThrowException(NativeBridge.GenerateNodeTable(GetNativeHandle()));
		}

#pragma warning disable 1591
		public unsafe void ComputeExplanationData (long x, DiscreteNode Y, long y, long maxSubsetSize) {
			ExceptionIxsazo.ThrowArgumentIsNull (Y);
			ExceptionIxsazo.ThrowException (NativeBridge.ComputeNodeExplanationData (GetNativeHandle (), IntegerConverter.prune (x), Y.GetNativeHandle (), IntegerConverter.prune (y), IntegerConverter.prune (maxSubsetSize)));
		}
		
		public unsafe void ComputeExplanationData (long state, long maxSubsetSize) {
			// Overload with no second node: a null node pointer and state 0 are passed in the
			// slots used for Y and y.
			ExceptionIxsazo.ThrowException (NativeBridge.ComputeNodeExplanationData (GetNativeHandle (), IntegerConverter.prune (state), (void*) 0, 0, IntegerConverter.prune (maxSubsetSize)));
		}
		
		public unsafe double GetPredictedBelief (long state, long time) {
			double p = NativeBridge.GetNodeStateRatio (GetNativeHandle (), IntegerConverter.prune (state), IntegerConverter.prune (time));
			ExceptionIxsazo.ThrowIfUnderZero(p);
			return p;
		}

		public unsafe void SetCaseState(long c, long state) {
			ExceptionIxsazo.ThrowException (NativeBridge.SetNodeCaseState (GetNativeHandle (), IntegerConverter.prune (c), IntegerConverter.prune (state)));
		}

		public unsafe void UnsetCase(long c) {
			ExceptionIxsazo.ThrowException (NativeBridge.UnsetNodeCase (GetNativeHandle (), IntegerConverter.prune (c)));
		}
		
		public unsafe bool CaseIsSet(long c) {
			return ExceptionIxsazo.CheckBoolean (NativeBridge.NodeCaseIsSet (GetNativeHandle (), IntegerConverter.prune (c)));
		}

		public unsafe long GetCaseState(long c) {
			long state = NativeBridge.GetNodeStateOrdinal (GetNativeHandle (), IntegerConverter.prune (c));
			ExceptionIxsazo.ThrowIfUnderZero(state);
			// Same non-negative check and narrowing as GetNumberOfStates.
			return IntegerConverter.prune ((ulong) state);
		}
		#pragma warning restore 1591
		// </methods>
	}
}

#pragma warning restore 1591
