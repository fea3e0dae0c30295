/*
 * Wraps a native table in a managed object that is reused rather than duplicated. GetOrWrap reads
 * the key stored on the native table, then either looks up the registered wrapper or creates one;
 * the constructor registers its handle and writes the key back. Every member reaches native code
 * through GetNativeHandle, which throws once the handle is no longer alive. Public indices and
 * counts are long while native ones are ulong, and IntegerConverter.prune converts between them,
 * throwing ExceptionUsage for negative values or values above long.MaxValue. Data accessors read
 * the size first, check the index, then read or write the native value buffer directly.
 */
namespace HAPI
{
	using System;
	using System.Runtime.InteropServices;
	using BayesNet.Interop;

	[ ClassInterface( ClassInterfaceType.AutoDual ) ]
	[ Guid( "707e42e6-dc26-d96e-f3b4-6944ea0bb88b" ) ]
	public class Table
	{
		/// <summary>
		/// Links this wrapper to its native pointer; it is created in the constructor and found
		/// again by GetOrWrap through Callbacks.HandleRegistry.
		/// </summary>
		internal Callbacks.ObjectHandle handle;

		internal unsafe void*           GetNativeHandle()
		{
			void*                       result;

			// Every native call in this class passes through this check, so a dead handle raises
			// ExceptionObjectNotAlive instead of handing a stale pointer to native code.
			if ( ! handle.IsAlive() )
			{
				throw new ExceptionObjectNotAlive();
			}

			result = handle.GetPointer();

			return result;
		}

		public bool IsAlive()
		{
			bool                   result = handle.IsAlive();

			return result;
		}

		private unsafe Table( void* nativeHandle )
		{
			// handle must be assigned first because GetNativeHandle on the next line reads it.
			handle = new Callbacks.ObjectHandle( this, nativeHandle );
			// Storing the registry key on the native table lets GetOrWrap find this same wrapper
			// later instead of building a second one.
			NativeBridge.SetTableKey( GetNativeHandle(), Callbacks.HandleRegistry.Register( handle ) );
		}

		internal static unsafe Table   GetOrWrap( void* nativeHandle )
		{
			ExceptionIxsazo.ThrowIfNull( nativeHandle );

			Table         table = null;

			int                     address = NativeBridge.GetTableKey( nativeHandle );
			// -1 means no key has been stored on this native table yet, so a new wrapper is built;
			// any other value is a registry key whose owner is cast back to Table.
			if ( address == -1 )
			{
				table = new Table( nativeHandle );
			}
			else
			{
				table = ( Table )Callbacks.HandleRegistry.Lookup( address ).GetOwner();
			}

			return table;
		}

		public unsafe void Delete()
		{
			ExceptionIxsazo.ThrowException( NativeBridge.DeleteTable( GetNativeHandle() ) );
		}

		public unsafe double GetCovariance( long i, ContinuousChanceNode node1, ContinuousChanceNode node2 )
		{
			ExceptionIxsazo.ThrowArgumentIsNull( node1 == null || node2 == null );

			double                  result;
			// prune throws ExceptionUsage for a negative i before any native call is made.
			double                  temp = NativeBridge.GetMatrixEntryScore( GetNativeHandle(), IntegerConverter.prune( i ), node1.GetNativeHandle(), node2.GetNativeHandle() );

			ExceptionIxsazo.ThrowException();

			result = temp;

			return result;
		}

		public long   GetSize()
		{
			// If the native size is above long.MaxValue, prune throws rather than returning a
			// negative count.
			long                    result = IntegerConverter.prune( GetSizeNative() );

			return result;
		}

		unsafe ulong        GetSizeNative()
		{
			ulong                   size = NativeBridge.GetMatrixSize( GetNativeHandle() );

			ExceptionIxsazo.ThrowIfUnderZero( size );

			ulong              result = size;

			return result;
		}

		public unsafe double       GetDataItem( long index )
		{
			ulong                   unsignedIndex;
			ulong                   size = GetSizeNative();

			double                  result;
			// For example, with size 4, index 3 reads the fourth value, index 4 throws
			// IndexOutOfBoundsMessage, and index -1 already fails in prune.
			unsignedIndex = IntegerConverter.prune( index );
			if ( unsignedIndex >= size )
			{
				throw new ExceptionUsage( ErrorMessages.IndexOutOfBoundsMessage );
			}

			double*                 data = NativeBridge.GetMatrixValues( GetNativeHandle() );

			ExceptionIxsazo.ThrowException();

			// Reads native memory directly, so the bounds check above is the only guard on this
			// pointer arithmetic.
			result = * ( data + unsignedIndex );
			return result;
		}

		public unsafe double          GetMean( long i, ContinuousChanceNode node )
		{
			ExceptionIxsazo.ThrowArgumentIsNull( node );

			double                  result;
			double                  temp = NativeBridge.GetMatrixCellValue( GetNativeHandle(), IntegerConverter.prune( i ), node.GetNativeHandle() );

			ExceptionIxsazo.ThrowException();

			result = temp;

			return result;
		}

		public unsafe NodeList   GetNodes()
		{
			NodeList              result = new NodeList( NativeBridge.GetTableNodes( GetNativeHandle() ) );

			return result;
		}

		public unsafe double      GetVariance( long i, ContinuousChanceNode node )
		{
			ExceptionIxsazo.ThrowArgumentIsNull( node );

			double                  result;
			double                  temp = NativeBridge.GetMatrixCellScore( GetNativeHandle(), IntegerConverter.prune( i ), node.GetNativeHandle() );

			ExceptionIxsazo.ThrowException();

			result = temp;

			return result;
		}

		public unsafe void       ReorderNodes( NodeList nodes )
		{
			ExceptionIxsazo.ThrowArgumentIsNull( nodes );

			ExceptionIxsazo.ThrowException( NativeBridge.ReorderTableNodes( GetNativeHandle(), nodes.GetNodeHandles() ) );
		}

		public unsafe void      SetDataItem( long index, double value )
		{
			ulong                     unsignedIndex;
			ulong                   size = GetSizeNative();

			unsignedIndex = IntegerConverter.prune( index );
			if ( unsignedIndex >= size )
			{
				throw new ExceptionUsage( ErrorMessages.IndexOutOfBoundsMessage );
			}

			double*                 data = NativeBridge.GetMatrixValues( GetNativeHandle() );

			ExceptionIxsazo.ThrowException();

			* ( data + unsignedIndex ) = value;
			// The value was written straight into native memory, so the native side is told
			// afterwards that the table changed.
			NativeBridge.NotifyTableChanged( GetNativeHandle() );
		}

		public unsafe void        SetAllDataItems( double value )
		{
			ulong                     i;
			ulong                   size = GetSizeNative();

			double*                 data = NativeBridge.GetMatrixValues( GetNativeHandle() );

			ExceptionIxsazo.ThrowException();
			// With size 0 nothing is written, but NotifyTableChanged still runs.
			for ( i = 0; i < size; ++i )
			{
				* ( data + i ) = value;
			}

			NativeBridge.NotifyTableChanged( GetNativeHandle() );
		}

		public unsafe long GetIndex( ref long[] configuration )
		{
			ExceptionIxsazo.ThrowArgumentIsNull( configuration );

			// The array may be longer than the table's node count, but not shorter.
			if ( configuration.LongLength < GetNodes().Count )
			{
				throw new ExceptionUsage( ErrorMessages.SizeMismatchMessage );
			}

			// The buffer has one slot per array entry, not one per node, so any extra entries are
			// also converted and passed; a negative entry makes prune throw.
			ulong*                  states = stackalloc ulong[ configuration.Length ];

			for ( int i = 0; i < configuration.Length; i++ )
			{
				states[ i ] = IntegerConverter.prune( configuration[ i ] );
			}

			ulong                   index = NativeBridge.GetMatrixRowIndex( GetNativeHandle(), states );

			ExceptionIxsazo.ThrowException();

			return IntegerConverter.prune( index );
		}

		public unsafe void GetConfiguration( ref long[] configuration, long index )
		{
			ExceptionIxsazo.ThrowArgumentIsNull( configuration );

			ulong                   position = IntegerConverter.prune( index );

			// Unlike GetDataItem, a position past the end is reported with SizeMismatchMessage,
			// not IndexOutOfBoundsMessage.
			if ( configuration.LongLength < GetNodes().Count || position >= GetSizeNative() )
			{
				throw new ExceptionUsage( ErrorMessages.SizeMismatchMessage );
			}

			ulong*                  states = stackalloc ulong[ configuration.Length ];

			// Native code fills states for the given position; the loop then copies every slot
			// back into the caller's array through prune.
			ExceptionIxsazo.ThrowException( NativeBridge.GetTableConfiguration( GetNativeHandle(), states, position ) );

			for ( int i = 0; i < configuration.Length; i++ )
			{
				configuration[ i ] = IntegerConverter.prune( states[ i ] );
			}
		}

		public unsafe long GetCGSize()
		{
			long                    result;
			// Unlike GetSize, this reads GetMatrixCapacity and skips ThrowIfUnderZero; prune still
			// throws if the value is above long.MaxValue.
			ulong                   temp = NativeBridge.GetMatrixCapacity( GetNativeHandle() );

			ExceptionIxsazo.ThrowException();
			result = IntegerConverter.prune( temp );

			return result;
		}

		public unsafe double        ComputeProbabilityOfInterval( double x, double y )
		{
			double                  result;
			double                  temp = NativeBridge.GetMatrixInterpolation( GetNativeHandle(), x, y );

			ExceptionIxsazo.ThrowException();

			result = temp;

			return result;
		}
	}
}
