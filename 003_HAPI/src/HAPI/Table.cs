using System.Security.Permissions;
using System.Runtime.InteropServices;
using System;
namespace HAPI
{
	/// <summary>
	/// Class for representing tables.
	/// Used mainly internally, 
	/// but it can also be used to create and manipulate 
	/// probability and value tables) directly.
	/// </summary>
	[Guid("c8f6a446-5cd4-5b27-778a-4e197522ef88")]
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class Table
	{
		/// <summary>
		/// Links this wrapper to its native table; whether the table still exists is checked
		/// through it, never assumed.
		/// </summary>
		internal Core.NativeHandle nativeHandle;

		/// <summary>
		/// Returns a pointer to the underlying _TABLE structure
		/// </summary>
		internal unsafe void* GetHandle()
		{
			// Every native call goes through here, so a deleted table fails with
			// ExceptionObjectNotAlive instead of reaching a stale pointer.
			if (!nativeHandle.IsAlive())
			{
				throw new ExceptionObjectNotAlive();
			}
			return nativeHandle.GetPointer();
		}

		/// <summary>
		/// Return true iff <em>this</em> has not yet been deleted
		/// </summary>
		public bool IsAlive()
		{
			return nativeHandle.IsAlive();
		}

		/// <summary>
		/// Private constructor, so can only be accessed from inside this API.
		/// </summary>
		private unsafe Table(void* pointer)
			: base()
		{
			// The handle must exist before GetHandle is called on the next line, because GetHandle
			// reads it.
			this.nativeHandle = new Core.NativeHandle(this, pointer);
			// Stores the registry id in the native table so that GetOrCreate returns this same
			// object for the same pointer later.
			Native.NativeMethods.SetTableObjectId(this.GetHandle(), Core.NativeObjectRegistry.Register(this.nativeHandle));
		}

		/// <summary>
		/// Returns the one managed wrapper for a native table, making a new one only when the table
		/// has no id yet.
		/// </summary>
		internal static unsafe Table GetOrCreate(void* pointer)
		{
			
			ExceptionIxsazo.ThrowIfNull(pointer);
			Table table = null;
			int id = Native.NativeMethods.GetTableObjectId(pointer);
			// An id of -1 means no wrapper has been registered for this pointer.
			if (id == -1)
			{
				table = new Table(pointer);
			}
			else
			{
				table = (Table)Core.NativeObjectRegistry.Lookup(id).GetTarget();
			}

			return table;
		}


		/// <summary>
		/// Deletes <em>this</em>, and release all resources. <em>This</em> 
		/// must not be used after <em>this</em> method has returned.
		/// </summary>
		public unsafe void Delete()
		{
			// After this returns, IsAlive should report false and every other member throws
			// through GetHandle.
			ExceptionIxsazo.ThrowException(Native.NativeMethods.DeleteTable(this.GetHandle()));
		}


		/// <summary>
		/// Returns the covariance between <em>this</em> variables corresponding to
		/// <em>node1</em> and <em>node2</em>. Covariance is only supported for
		/// continuous chance nodes. <br/>
		/// <br/>
		/// Prior to the covariance being requested the variables must have been
		/// been listed as continuous chance nodes
		/// in the net that has this table, and the net has to be locked.
		/// </summary>
		/// <param name="node1"></param>
		/// <param name="node2"></param>
		public unsafe double GetCovariance(long i, ContinuousChanceNode node1, ContinuousChanceNode node2)
		{
			bool anyNull;
			if (node1 != null)
			{
				anyNull = (node2 == null);
			}
			else
			{
				anyNull = true;
			}
			ExceptionIxsazo.ThrowArgumentIsNull(anyNull);
			// A negative i throws a usage exception in IntegerConverter.prune before the native
			// call is made.
			double covariance = Native.NativeMethods.GetTableCovariance(this.GetHandle(), IntegerConverter.prune(i), node1.GetNativePointer(), node2.GetNativePointer());
			// The native call signals failure through the engine's error state, so it is checked
			// after the value is read.
			ExceptionIxsazo.ThrowException();
			return covariance;
		}

		/// <summary>
		/// Returns the number of elements of this table.
		/// </summary>
		public long GetSize()
		{
			// Throws if the native size does not fit in a long, that is, above 2^63 - 1.
			return IntegerConverter.prune(GetSizeNative());
		}

		/// <summary>
		/// Returns the number of elements of this table.
		/// </summary>
		private unsafe ulong GetSizeNative()
		{
			ulong size = Native.NativeMethods.GetTableSize(this.GetHandle());
			// The size is unsigned, so this check is kept only for the engine's error reporting.
			ExceptionIxsazo.ThrowIfUnderZero(size);
			return size;
		}

		/// <summary>
		/// Returns the value of one of the entries of <em>this</em>.  You
		/// can find the number of entries with GetSize()
		/// </summary>
		public unsafe float GetDataItem(long index)
		{
			// The size is read again on every call, because ReorderNodes or engine changes may
			// alter the table.
			ulong size = GetSizeNative();
			ulong unsignedIndex = IntegerConverter.prune(index);
			
			
			// Valid indexes run from 0 to size - 1; on an empty table every index throws.
			if (unsignedIndex >= size)
			{
				 throw new ExceptionUsage(ErrorMessages.IndexOutOfRange);
			}
			float* data = Native.NativeMethods.GetTableData(this.GetHandle());
			ExceptionIxsazo.ThrowException();
			// Entries are 4-byte floats laid out one after another, so entry 3 is 12 bytes past
			// the start.
			return *(float*)((nuint)(nint)data + (nuint)(unsignedIndex * (ulong)4));
		}
		/// <summary>
		/// Return the mean in <em>this</em> of the variable (continuous chance node)
		/// given by node.
		///
		/// </summary>
		/// <remarks>
		/// Prior to the mean being requested the variable must have been
		/// been listed as continuous chance nodes
		/// in the net that has this table, and the net has to be locked.
		/// </remarks>
		public unsafe double GetMean(long i, ContinuousChanceNode node)
		{
			ExceptionIxsazo.ThrowArgumentIsNull(node);
			double mean = Native.NativeMethods.GetTableMean(this.GetHandle(), IntegerConverter.prune(i), node.GetNativePointer());
			ExceptionIxsazo.ThrowException();
			return mean;
		}

		/// <summary>
		/// Wraps the native node list in a new NodeList on each call.
		/// </summary>
		public unsafe NodeList GetNodes()
		{
			return new NodeList(Native.NativeMethods.GetTableNodes(this.GetHandle()));
		}

		/// <summary>
		/// Return the variance in <em>this</em> of the variable (continuous chance node)
		/// given by node.
		/// </summary>
		/// <remarks>
		/// Prior to the variance being requested the variable must have been
		/// been listed as continuous chance nodes
		/// in the net that has this table, and the net has to be locked.
		/// </remarks>
		public unsafe double GetVariance(long i, ContinuousChanceNode node)
		{
			ExceptionIxsazo.ThrowArgumentIsNull(node);
			double variance = Native.NativeMethods.GetTableVariance(this.GetHandle(), IntegerConverter.prune(i), node.GetNativePointer());
			ExceptionIxsazo.ThrowException();
			return variance;
		}

		/// <summary>
		/// <para>Rearrange the order of the nodes in <em>this</em>.  This will
		/// rearrange the order in which the values of the tables appear.
		/// WARNING: There is no way to undo the effects of this operation, so
		/// use this method with care.</para>
		///
		/// <para>The <em>nodes</em> passed to the method
		/// must contain the same nodes as the method GetNodes() returns
		/// for <em>this</em>.</para>
		/// </summary>
		public unsafe void ReorderNodes(NodeList nodes)
		{
			// The list must hold exactly the table's current nodes; the engine rejects any other
			// set.
			ExceptionIxsazo.ThrowArgumentIsNull(nodes);
			ExceptionIxsazo.ThrowException(Native.NativeMethods.ReorderTableNodes(this.GetHandle(), nodes.GetHandles()));
		}


		/// <summary>
		/// Sets the value of the <em>index</em>'th entry of <em>this</em>
		/// You can find the number of entries with GetSize()
		/// </summary>
		public unsafe void SetDataItem(long index, float value)
		{
			ulong size = GetSizeNative();
			ulong unsignedIndex = IntegerConverter.prune(index);
			// Same range rule as GetDataItem; a negative index has already thrown in prune.
			if (unsignedIndex >= size)
			{
				throw new ExceptionUsage(ErrorMessages.IndexOutOfRange);
			}

			float* data = Native.NativeMethods.GetTableData(this.GetHandle());
			ExceptionIxsazo.ThrowException();
			*(float*)((nuint)(nint)data + (nuint)(unsignedIndex * (ulong)4)) = value;
			// Writing through the raw pointer bypasses the engine, so it has to be told the data
			// changed.
			Native.NativeMethods.NotifyTableDataChanged(this.GetHandle());
		}

		/// <summary>
		/// Sets all the values of the <em>this</em> to equal <em>value</em>
		/// </summary>
		public unsafe void SetAllDataItems(float value)
		{
			// When the size is 0 the loop does nothing, but the change notice is still sent.
			ulong size = GetSizeNative();
			float* data = Native.NativeMethods.GetTableData(this.GetHandle());
			ExceptionIxsazo.ThrowException();
			for (ulong i = 0u; i < size; i = i + (ulong)1)
			{
				*(float*)((nuint)(nint)data + (nuint)(i * (ulong)4)) = value;
			}
			// One notice after the whole loop instead of one for each entry.
			Native.NativeMethods.NotifyTableDataChanged(this.GetHandle());
		}

		public unsafe long GetCGSize()
		{
			// Throws through prune if the count exceeds the range of a long.
			ulong size = Native.NativeMethods.GetTableCGSize(this.GetHandle());
			ExceptionIxsazo.ThrowException();
			return IntegerConverter.prune(size);
		}

		public unsafe double ComputeProbabilityOfInterval(double x, double y)
		{
			// The engine decides how x and y bound the interval; this method passes them on
			// unchanged.
			double probability = Native.NativeMethods.ComputeTableProbabilityOfInterval(this.GetHandle(), x, y);
			ExceptionIxsazo.ThrowException();
			return probability;
		}
	}
}
