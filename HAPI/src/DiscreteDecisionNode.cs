/*
 * Wraps native discrete decision nodes: the constructors fix the native category to Decision
 * before the discrete base sets the kind, and the requisite queries return native node lists as
 * NodeList. The constructor taking an existing handle retypes that node in place through
 * SetNodeSubtype rather than creating a new one.
 */
using BayesNet.Interop;

#pragma warning disable 1591

namespace HAPI {
	/// <summary>
	/// Decision nodes use category NodeCategory.Decision and only the discrete kind.
	/// </summary>
	[System.Runtime.InteropServices.Guid("da21c2df-b645-4d69-109d-151f50c87ab0")]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	public abstract class DiscreteDecisionNode : DiscreteNode {
		// <methods>
		public override Node.Category GetCategory () {
			return Category.H_CATEGORY_DECISION;
		}

		//Constructor only available to MyClass
		// =====================================================================
		internal DiscreteDecisionNode (NetworkModel m, Callbacks.Constants.NodeSubtype s) 
		: base (m, Callbacks.Constants.NodeCategory.Decision, s) {}

		//Constructor only available to MyClass
		// =====================================================================
		internal unsafe DiscreteDecisionNode (void* hPtr) : base (hPtr) {}
		
		//Constructor only available to MyClass
		// =====================================================================
		internal DiscreteDecisionNode (Callbacks.ObjectHandle hn, Callbacks.Constants.NodeSubtype s) : base (hn, Callbacks.Constants.NodeCategory.Decision, s) {}
		// GetRequisiteParents
		// =====================================================================
		public unsafe NodeList GetRequisiteParents () {
			// Each call builds a new NodeList over the list pointer returned for this node; a dead
			// node throws before the native call.
			return new NodeList (NativeBridge.GetNodeSummaryHandle (GetNativeHandle ()));
		}
		
		// GetRequisiteAncestors
		// =====================================================================
		public unsafe NodeList GetRequisiteAncestors () {
			// Same pattern as GetRequisiteParents, using the ancestor list pointer.
			return new NodeList (NativeBridge.GetNodeNextHandle (GetNativeHandle ()));
		}
		// </methods>
	}
}

#pragma warning restore 1591
