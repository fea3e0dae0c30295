/*
 * Boolean-subtype discrete chance node wrapper; its three constructors create, retype or adopt the
 * native node through the base-class chain.
 */
#pragma warning disable 1591

namespace HAPI {
	/// <summary>
	/// Boolean chance node; subtype Boolean matches the boolean case in FromNativeHandle.
	/// </summary>
	[System.Runtime.InteropServices.Guid("ebe797e5-1c68-278b-b2a7-d3b0b930520a")]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	public class BooleanDCNode : DiscreteChanceNode {
		public BooleanDCNode (NetworkModel belongsTo) : 
			base (belongsTo, Callbacks.Constants.NodeSubtype.Boolean) { }

		/// <summary>
		/// Takes over the given node's handle and sets its subtype to Boolean; the given wrapper is
		/// then no longer alive.
		/// </summary>
		public BooleanDCNode (DiscreteNode node) : 
			base (node.Handle, Callbacks.Constants.NodeSubtype.Boolean) { }

		internal unsafe BooleanDCNode (void* hPtr) : base (hPtr) {}
	}
}

#pragma warning restore 1591
