using System.Security.Permissions;
using System.Runtime.InteropServices;
using System;
namespace HAPI
{
    /// <summary>
    /// Class for representing utility nodes.
    /// </summary>
	[Guid("92324666-fc77-6398-15da-25eb6f949f17")]
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class UtilityNode : Node
	{
		/// <summary>
		/// Creates a new native utility node in the given network, with the default subtype and
		/// discrete kind.
		/// </summary>
		internal UtilityNode(NetworkModel belongsTo)
			: base(belongsTo, Core.NodeKinds.NodeCategory.Utility, Core.NodeKinds.NodeSubtype.Default, Core.NodeKinds.NodeKind.Discrete)
		{
		}

		/// <summary>
		/// Constructs a node from a native pointer.
		/// </summary>
		internal unsafe UtilityNode(void* pointer)
			: base(pointer)
		{
		}
		/// <summary>
		/// Fixed for this class, so no native call is made.
		/// </summary>
		public override Node.Category GetCategory()
		{
			Node.Category a = Node.Category.H_CATEGORY_UTILITY;
			return a;
		}

		/// <summary>
        /// Get the Kind of a UtilityNode.
		/// </summary>
		public override Node.Kind GetKind()
		{
			// Utility nodes always report the discrete kind here, which matches the kind passed to
			// the constructor.
			Node.Kind a = Node.Kind.H_KIND_DISCRETE;
			return a;
		}

		/// <summary>
		/// Generate the table of <em>this</em>.
		/// </summary>
		public unsafe void GenerateTable()
		{
			// Any failure the engine returns is turned into an exception.
			ExceptionIxsazo.ThrowException(Native.NativeMethods.GenerateNodeTable(this.GetNativePointer()));
		}

		/// <summary>
		/// Returns the expected utility of <em>this</em>.
		/// </summary>
		public unsafe float GetExpectedUtility()
		{
			// Passes 0 as the second argument, so the result is for that index only.
			float f = Native.NativeMethods.GetExpectedUtility(this.GetNativePointer(), 0u);
			// The check applies to the returned float, so a negative utility may be reported as an
			// error; change it with care.
			ExceptionIxsazo.ThrowIfUnderZero(f);
			return f;
		}

		/// <summary>
		/// Returns the variance of the utility of <em>this</em>.
		/// </summary>
		public unsafe float GetVarianceOfUtility()
		{
			// A variance is never negative, so the check agrees with the value's range.
			float f = Native.NativeMethods.GetVarianceOfUtility(this.GetNativePointer());
			ExceptionIxsazo.ThrowIfUnderZero(f);
			return f;
		}

		/// <summary>
		/// Returns the minimal utility of <em>this</em>.
		/// </summary>
		public unsafe float GetMinUtility()
		{
			// As in GetExpectedUtility, a negative minimum goes through the same check.
			float f = Native.NativeMethods.GetMinUtility(this.GetNativePointer());
			ExceptionIxsazo.ThrowIfUnderZero(f);
			return f;
		}

		/// <summary>
		/// Returns the maximum utility of <em>this</em>.
		/// </summary>
		public unsafe float GetMaxUtility()
		{
			// Same check as for the minimum utility.
			float f = Native.NativeMethods.GetMaxUtility(this.GetNativePointer());
			ExceptionIxsazo.ThrowIfUnderZero(f);
			return f;
		}

		/// <summary>
		/// Returns the sampled utility of <em>this</em>.
		/// </summary>
		public unsafe float GetSampledUtility()
		{
			// Same check as the other utility getters.
			float f = Native.NativeMethods.GetSampledUtility(this.GetNativePointer());
			ExceptionIxsazo.ThrowIfUnderZero(f);
			return f;
		}

	}
}
