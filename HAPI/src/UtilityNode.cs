/*
 * Wraps a utility node of a network model, reporting the utility category and the discrete kind.
 * It is created either inside a NetworkModel or around an existing native node. Each utility
 * getter calls one native function on the node's handle and passes the result to
 * ExceptionIxsazo.ThrowIfUnderZero before returning it.
 */
namespace HAPI
{
	using System;
	using System.Runtime.InteropServices;
	using BayesNet.Interop;

	[ ClassInterface( ClassInterfaceType.AutoDual ) ]
	[ Guid( "3b21a791-6946-a8e2-d192-7e632ed0a19a" ) ]
	public class UtilityNode : Node
	{
		public override Node.Category  GetCategory()
		{
			Node.Category               result = Node.Category.H_CATEGORY_UTILITY;

			return result;
		}

		/// <summary>
		/// The native node is created with NodeKind.Other, yet this override reports
		/// H_KIND_DISCRETE.
		/// </summary>
		public override Node.Kind  GetKind()
		{
			Node.Kind                   result = Node.Kind.H_KIND_DISCRETE;

			return result;
		}

		public UtilityNode( NetworkModel belongsTo )
			: base( belongsTo, Callbacks.Constants.NodeCategory.Utility, Callbacks.Constants.NodeKind.Other, Callbacks.Constants.NodeSubtype.Labelled )
		{
		}

		internal unsafe UtilityNode( void* nativeHandle )
			: base( nativeHandle )
		{
		}

		public unsafe void       GenerateTable()
		{
			ExceptionIxsazo.ThrowException( NativeBridge.GenerateNodeTable( GetNativeHandle() ) );
		}

		public unsafe double       GetExpectedUtility()
		{
			// The second argument is fixed at 0, and the returned value is checked like those of
			// the other getters.
			double                  expectedUtility = NativeBridge.GetNodeExpectedUtility( GetNativeHandle(), 0 );

			ExceptionIxsazo.ThrowIfUnderZero( expectedUtility );

			double                  result = expectedUtility;

			return result;
		}

		public unsafe double       GetVarianceOfUtility()
		{
			double                  varianceOfUtility = NativeBridge.GetNodeVarianceOfUtility( GetNativeHandle() );

			ExceptionIxsazo.ThrowIfUnderZero( varianceOfUtility );

			double                  result = varianceOfUtility;

			return result;
		}

		public unsafe double       GetMinUtility()
		{
			double                  minUtility = NativeBridge.GetNodeMinUtility( GetNativeHandle() );

			ExceptionIxsazo.ThrowIfUnderZero( minUtility );

			double                  result = minUtility;

			return result;
		}

		public unsafe double       GetMaxUtility()
		{
			double                  maxUtility = NativeBridge.GetNodeMaxUtility( GetNativeHandle() );

			ExceptionIxsazo.ThrowIfUnderZero( maxUtility );

			double                  result = maxUtility;

			return result;
		}

		public unsafe double       GetSampledUtility()
		{
			// The sampled utility is read from the native node weight, not from a utility-specific
			// call.
			double                  sampledUtility = NativeBridge.GetNodeWeight( GetNativeHandle() );

			ExceptionIxsazo.ThrowIfUnderZero( sampledUtility );

			double                  result = sampledUtility;

			return result;
		}
	}
}
