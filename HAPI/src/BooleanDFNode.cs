/*
 * Boolean-subtype discrete function node wrapper; constructors create a native node, retype an
 * existing one, or adopt a pointer.
 */
#pragma warning disable 1591

namespace HAPI {
	/// <summary>
	/// Boolean function node with subtype Boolean, matching FromNativeHandle.
	/// </summary>
	[System.Runtime.InteropServices.Guid("82f54ffb-9048-1510-f689-0d3df351e67a")]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	public class BooleanDFNode : DiscreteFunctionNode {
		public BooleanDFNode (NetworkModel belongsTo) : 
			base (belongsTo, Callbacks.Constants.NodeSubtype.Boolean) { }

		/// <summary>
		/// Takes the handle of an existing discrete function node; the passed wrapper is left with
		/// an empty handle and reports not alive.
		/// </summary>
		public BooleanDFNode (DiscreteFunctionNode node) : 
			base (node.Handle, Callbacks.Constants.NodeSubtype.Boolean) { }

		internal unsafe BooleanDFNode (void* hPtr) : base (hPtr) {}
	}
}

#pragma warning restore 1591
