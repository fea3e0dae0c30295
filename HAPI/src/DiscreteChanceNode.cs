using BayesNet.Interop;

#pragma warning disable 1591

namespace HAPI {
	/// <summary>
	/// Discrete chance nodes; each constructor fixes the category to NodeCategory.Chance, the chance
	/// category.
	/// </summary>
	[System.Runtime.InteropServices.Guid("afb8b524-8c57-a5e8-23c1-e874371259c8")]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	public abstract class DiscreteChanceNode : DiscreteNode {

		//Constructor only available to MyClass
		// =====================================================================
		internal DiscreteChanceNode (NetworkModel m, Callbacks.Constants.NodeSubtype s) 
		: base (m, Callbacks.Constants.NodeCategory.Chance, s) {}

		//Constructor only available to MyClass
		// =====================================================================
		internal unsafe DiscreteChanceNode (void* hPtr) : base (hPtr) {}
		
		//Constructor only available to MyClass
		// =====================================================================
		internal DiscreteChanceNode(Callbacks.ObjectHandle hn, Callbacks.Constants.NodeSubtype s) : base(hn, Callbacks.Constants.NodeCategory.Chance, s) { }

		// <methods>
		public override Node.Category GetCategory () {
			return Category.H_CATEGORY_CHANCE;
		}

		// HasExperienceTable
		// =====================================================================
		public unsafe bool HasExperienceTable () {
			// CheckBoolean turns the native integer flag into a bool or raises the native error.
			return ExceptionIxsazo.CheckBoolean(NativeBridge.NodeHasExperienceTable (GetNativeHandle ()));
		}
		
		// GetExperienceTable
		// =====================================================================
		public unsafe Table GetExperienceTable () {
			// Table.GetOrWrap is used here and for the fading table, so every accessor goes
			// through the same lookup.
			return Table.GetOrWrap (NativeBridge.GetTableHeaderHandle (GetNativeHandle ()));
		}

		// HasFadingTable
		// =====================================================================
		public unsafe bool HasFadingTable () {
			return ExceptionIxsazo.CheckBoolean(NativeBridge.NodeHasFadingTable (GetNativeHandle ()));
		}
		
		// GetFadingTable
		// =====================================================================
		public unsafe Table GetFadingTable () {
			return Table.GetOrWrap (NativeBridge.GetTableFooterHandle (GetNativeHandle ()));
		}

		public unsafe void ComputeSensitivityData (long state) {
			ExceptionIxsazo.ThrowException (NativeBridge.ComputeNodeSensitivityData (GetNativeHandle (), IntegerConverter.prune (state)));
		}

		/// <summary>
		/// The constants alpha, beta, gamma, delta of the last sensitivity data (its first output)
		/// for parameter input of this node's table: the output's probability is
		/// (alpha t + beta) / (gamma t + delta) as a function of the parameter t.
		/// </summary>
		public unsafe double[] GetSensitivityConstants (long input) {
			double[] constants = new double[4];
			fixed (double* c = constants) {
				ExceptionIxsazo.ThrowException (NativeBridge.GetNodeSensitivityConstants (GetNativeHandle (), IntegerConverter.prune (input), c, c + 1, c + 2, c + 3));
			}
			return constants;
		}

		public unsafe double[] GetSensitivityConstantsByOutput (long input, long output) {
			double[] constants = new double[4];
			fixed (double* c = constants) {
				ExceptionIxsazo.ThrowException (NativeBridge.GetNodeSensitivityConstantsByOutput (GetNativeHandle (), IntegerConverter.prune (input), IntegerConverter.prune (output), c, c + 1, c + 2, c + 3));
			}
			return constants;
		}
		// </methods>
	}
}

#pragma warning restore 1591
