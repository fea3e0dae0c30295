/*
 * Boolean-subtype discrete decision node wrapper, built in the same three ways as the other
 * Boolean node wrappers.
 */
#pragma warning disable 1591

namespace HAPI {
	/// <summary>
	/// Boolean decision node with subtype Boolean.
	/// </summary>
	[System.Runtime.InteropServices.Guid("c8388336-5a79-e78b-ebd1-98dff47b9654")]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	public class BooleanDDNode : DiscreteDecisionNode {
		public BooleanDDNode (NetworkModel belongsTo) : 
			base (belongsTo, Callbacks.Constants.NodeSubtype.Boolean) { }

		/// <summary>
		/// Moves the given node's handle to this wrapper and retypes it to Boolean; the given
		/// wrapper stops being alive.
		/// </summary>
		public BooleanDDNode (DiscreteNode node) : 
			base (node.Handle, Callbacks.Constants.NodeSubtype.Boolean) { }

		internal unsafe  BooleanDDNode (void* hPtr) : base (hPtr) {}
	}
}

#pragma warning restore 1591
