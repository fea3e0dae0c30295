#pragma warning disable 1591

namespace HAPI {
	/// <summary>
	/// Discrete function nodes use category NodeCategory.Function, which FromNativeHandle pairs with
	/// the discrete kind.
	/// </summary>
	[System.Runtime.InteropServices.Guid("750f673e-3664-4d98-f3a6-d0da3a7d6b13")]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	public abstract class DiscreteFunctionNode : DiscreteNode {

		// <methods>
		public override Node.Category GetCategory () {
			return Category.H_CATEGORY_FUNCTION;
		}

		//Constructor only available to MyClass
		// =====================================================================
		internal DiscreteFunctionNode (NetworkModel m, Callbacks.Constants.NodeSubtype s) 
		: base (m, Callbacks.Constants.NodeCategory.Function, s) {}

		//Constructor only available to MyClass
		// =====================================================================
		internal unsafe DiscreteFunctionNode (void* hPtr) : base (hPtr) {}
		
		//Constructor only available to MyClass
		// =====================================================================
		internal DiscreteFunctionNode(Callbacks.ObjectHandle hn, Callbacks.Constants.NodeSubtype s) : base (hn, Callbacks.Constants.NodeCategory.Function, s) { }
		// </methods>
	}
}

#pragma warning restore 1591
