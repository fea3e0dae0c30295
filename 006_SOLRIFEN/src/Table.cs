using System;

namespace SOLRIFEN
{
    /** Generic table.
* <P>A generic table is an array of double precision real values, that can be interpreted as a multi-dimensional table over a set of chance nodes.
* All tables are instances of this class, including the conditional probability tables of for example a discrete chance node
* and the potentials of utility nodes. The extend of the multi-dimensional table is determined by
* the number of states of the chance nodes that
* it ranges over. The order of the dimensions is determined by the order in which the parents are added to the tables range,
* using the {@link #addNode} method. The added nodes are the parents of the node owning the table.
* Table applies to discrete and continuous tables.
* @see NetworkModel#selectTable
* @see DiscreteChanceNode#getTable
* @see DiscreteChanceNode#getNumberOfStates
* @see UtilityNode#getTable
* @see UtilityNode#generateTable
* @see ContinuousChanceNode#getMean(ulong,ContinuousChanceNode)
* @see ContinuousChanceNode#getVariance(ulong,ContinuousChanceNode)
* @see Table#GetIndex(ref ulong[])
* @see Table#getCovariance(ulong,ContinuousChanceNode,ContinuousChanceNode)
*/
    public class Table
    {
        internal NativeHandle Handle;

        /// <summary>
        /// Every native access goes through this check, so a deleted table throws
        /// ExceptionObjectNotAlive instead of passing a dangling pointer to the engine.
        /// </summary>
        internal unsafe void* GetNativePointer()
        {
            if (!Handle.IsAlive())
            {
                throw new ExceptionObjectNotAlive();
            }
            return Handle.GetPointer();
        }

        /**
         * Has this object been deleted?
         * @return <code>true</code> if this object has <em>not</em>
         * been deleted through a call to {@link #Delete()}
         */
        public bool IsAlive()
        {
            return Handle.IsAlive();
        }

        //
        // Constructors
        //

        private unsafe Table(void* pointer)
        {
            // The handle must exist before GetNativePointer is called on the next line, because
            // that call reads it.
            Handle = new NativeHandle(this, pointer);
            // Registers this wrapper with the native object so a later FromPointer call for the
            // same pointer returns this instance instead of creating a second wrapper.
            NativeBindings.SetTableKey(GetNativePointer(), HandleRegistry.Register(Handle));
        }

        //
        // Factory
        //

        internal static unsafe Table FromPointer(void* pointer)
        {
            // A null pointer is rejected before the registry lookup.
            ExceptionIxsazo.ThrowIfNull(pointer);
            Table table = null;
            int key = NativeBindings.GetTableKey(pointer);
            // -1 means no wrapper is registered for this pointer yet, so a new one is built; any
            // other value is a registry key for the existing wrapper.
            bool registered = !(key == -1);
            if (!registered)
            {
                table = new Table(pointer);
            }
            else
            {
                table = (Table)HandleRegistry.Lookup(key).GetOwner();
            }
            return table;
        }

        //
        // Public methods
        //

        /**
         * Deletes this object. Users should not 
         * attempt to use an object after it has been deleted. This will result
         * in a SOLRIFEN exception of the type <code>ExceptionObjectNotAlive</code>.
         */
        public unsafe void Delete()
        {
            ExceptionIxsazo.ThrowException(NativeBindings.DeleteTable(GetNativePointer()));
        }

        /**
         * Get the covariance between two continuous nodes given a constant value for another.
         * @param i the value of the dimension of the conditionality provided by <code>node</code> that identifies
         * the table to get the covariance from. This must be less than the size of the CG part of the table.
         * @param node a continuous chance node that determines the indexing of the tables dimensions.
         * The order of the dimensions of the table are as when specifying the table - see {@link NetworkModel#selectTable}.
         * This node must be in the range of the table.
         * @param node1 the first continuous node
         * @param node2 the second continuous node
         * @return the covariance
         */
        public unsafe double GetCovariance(ulong i, ContinuousChanceNode node1, ContinuousChanceNode node2)
        {
            // Both nodes are required; c is true when either is null.
            bool c;
            if (node1 != null)
            {
                c = node2 == null;
            }
            else
            {
                c = true;
            }
            ExceptionIxsazo.ThrowArgumentIsNull(c);
            // The null check above must stay before this line, because GetNativeHandle is called on
            // both nodes.
            double covariance = NativeBindings.GetMatrixEntryScore(GetNativePointer(), ULongHelper.prune(i), node1.GetNativeHandle(), node2.GetNativeHandle());
            // The native call reports failure through error state rather than through its return
            // value, so the error is checked before the result is used.
            ExceptionIxsazo.ThrowException();
            return covariance;
        }

        /**
         * Get the number of elements in this table.
         * @return the number of elements
         */
        public ulong GetSize()
        {
            return ULongHelper.prune(GetSizeNative());
        }

        private unsafe ulong GetSizeNative()
        {
            ulong size = NativeBindings.GetMatrixSize(GetNativePointer());
            // The size is read once per call and used as the exclusive upper bound for raw pointer
            // indexing in the item accessors.
            ExceptionIxsazo.ThrowIfUnderZero(size);
            return size;
        }

        /**
         * Get an item from this table.
         * @param index index of the item to get (indices are relative to all elements, including those not yet specified for
         * the conditional mean or variance tables for example).
         * @return the item
         * @throws ExceptionUsage if the index is out of bounds
         */
        public unsafe double GetDataItem(ulong index)
        {
            ulong position;
            double* data;
            bool inRange;
            // The bound check is the only guard on the raw pointer read below; an index equal to
            // the size is already out of range, e.g. size 6 allows 0 to 5.
            ulong size = GetSizeNative();
            position = ULongHelper.prune(index);
            inRange = position < size;
            if (!inRange)
            {
                throw new ExceptionUsage(UsageMessages.IndexOutOfBoundsMessage);
            }
            data = NativeBindings.GetMatrixValues(GetNativePointer());
            ExceptionIxsazo.ThrowException();
            // This reads native memory directly, so it depends on the bound check above.
            return data[position];
        }

        /**
         * Get the mean of node for a given configuration.
         * @param i the value of the dimension of the conditionality provided by <code>node</code> that identifies
         * the table to get the means from. This must be less than the size of the CG part of the table.
         * @param node a continuous chance node that determines the indexing of the tables dimensions.
         * The order of the dimensions of the table are as when specifying the table - see {@link NetworkModel#selectTable}.
         * This node must be in the range of the table and not in the conditonal part.
         * @return the value of the mean entry indexed by <code>i</code> with respect to <code>node</code>
         */
        public unsafe double GetMean(ulong i, ContinuousChanceNode node)
        {
            ExceptionIxsazo.ThrowArgumentIsNull(node);
            double mean = NativeBindings.GetMatrixCellValue(GetNativePointer(), ULongHelper.prune(i), node.GetNativeHandle());
            ExceptionIxsazo.ThrowException();
            return mean;
        }

        /** Get the nodes.
         * @return a copy of the node list
         */
        public unsafe NodeList GetNodes()
        {
            return new NodeList(NativeBindings.GetTableNodes(GetNativePointer()));
        }

        /**
         * Get the variance of node for a given configuration.
         * @param i the value of the dimension of the conditionality provided by <code>node</code> that identifies
         * the table to get the variances from. This must be less than the size of the CG part of the table.
         * @param node a continuous chance node that determines the indexing of the tables dimensions.
         * The order of the dimensions of the table are as when specifying the table - see {@link NetworkModel#selectTable}.
         * This node must be in the range of the table and not in the conditonal part.
         * @return the value of the variance entry indexed by <code>i</code> with respect to <code>node</code>
         */
        public unsafe double GetVariance(ulong i, ContinuousChanceNode node)
        {
            ExceptionIxsazo.ThrowArgumentIsNull(node);
            double variance = NativeBindings.GetMatrixCellScore(GetNativePointer(), ULongHelper.prune(i), node.GetNativeHandle());
            ExceptionIxsazo.ThrowException();
            return variance;
        }

        /** Reorder node list.
         * The node list must contain the same set of nodes as the current node list.
         * @param nodes a node list containing the same set of nodes, ordered differently.
         */
        public unsafe void ReorderNodes(NodeList nodes)
        {
            ExceptionIxsazo.ThrowArgumentIsNull(nodes);
            ExceptionIxsazo.ThrowException(NativeBindings.ReorderTableNodes(GetNativePointer(), nodes.GetNodeHandles()));
        }

        /**
         * Set an item of this table.
         * @param index the index of the item to set (indices are relative to all elements, including those not yet specified for
         * the conditional mean or variance tables for example).
         * @param value the new value of the item
         * @throws ExceptionUsage if the index is out of bounds
         */
        public unsafe void SetDataItem(ulong index, double value)
        {
            ulong position;
            double* data;
            bool inRange;
            // The bound is checked before writing through the raw pointer, since an out-of-range
            // write would corrupt native memory.
            ulong size = GetSizeNative();
            position = ULongHelper.prune(index);
            inRange = position < size;
            if (!inRange)
            {
                throw new ExceptionUsage(UsageMessages.IndexOutOfBoundsMessage);
            }
            data = NativeBindings.GetMatrixValues(GetNativePointer());
            ExceptionIxsazo.ThrowException();
            data[position] = value;
            // The data is written through the raw pointer, so this call follows every write to let
            // the native side register the change.
            NativeBindings.NotifyTableChanged(GetNativePointer());
        }

        /** Set all items. Sets all items of this table to the same value.
         * @param value the value that all items will be set to
         */
        public unsafe void SetAllDataItems(double value)
        {
            ulong i;
            double* data;
            // An empty table (size 0) skips the loop, but the notify call still runs.
            ulong size = GetSizeNative();
            data = NativeBindings.GetMatrixValues(GetNativePointer());
            ExceptionIxsazo.ThrowException();
            for (i = 0ul; i < size; i = i + 1ul)
            {
                data[i] = value;
            }
            // This runs once after the whole fill rather than once for each item.
            NativeBindings.NotifyTableChanged(GetNativePointer());
        }

        /**
         * Computes the index of the entry corresponding to a given configuration.
         * @param configuration the configuration. <code>configuration[i]</code> is the state of the
         * <code>i</code>'th node being the <code>i</code>'th element of the nodes returned by {@link #GetNodes}.
         * This parameter should be a one dimensional array of size at least equal to the dimension of the table
         * (the number of elements returned \link Table::getNodes()). If the array is larger than the dimension then
         * only the first dimension many nodes are accessed.
         * @return the index of the entry corresponding to the configuration
         */
        public unsafe ulong GetIndex(ref ulong[] configuration)
        {
            ExceptionIxsazo.ThrowArgumentIsNull(configuration);
            int a;
            // The array must have at least as many entries as the table has dimensions; longer
            // arrays are allowed.
            bool b = configuration.LongLength >= (long)NativeBindings.GetMatrixNodeCount(GetNativePointer());
            if (!b)
            {
                throw new ExceptionUsage(UsageMessages.SizeMismatchMessage);
            }
            // The buffer copies the whole array, including entries past the dimension count. It
            // lives on the stack, so a very large array could overflow the stack.
            ulong* c = stackalloc ulong[configuration.Length];
            for (a = 0; a < configuration.Length; a = a + 1)
            {
                c[a] = ULongHelper.prune(configuration[a]);
            }
            ulong index = NativeBindings.GetMatrixRowIndex(GetNativePointer(), c);
            ExceptionIxsazo.ThrowException();
            return ULongHelper.prune(index);
        }

        /**
         * Determines the configuration corresponding to a given entry index.
         * @param configuration the configuration (to be computed by this method, so no values need to be specified
         * on entry, and the original values will be ignored).
         * <code>configuration[i]</code> becomes the state of the
         * <code>i</code>'th node being the <code>i</code>'th element of the nodes returned by {@link #GetNodes}. This parameter
         * is required to be a one dimensional array with a size at least the dimension of the table
         * (the number of elements returned by {@link #GetNodes}- which is equal to the dimension of the table).
         * If the array is larger than the dimension the exceeding values are ignored.
         * @param index the index of the entry to determine the configuration for.
         * Array indices are relative to all entries (including the entries that are zero -
         * e.g. if the conditional mean or variance are not specified for a chance node with finite variance).
         * Array indicies start from 0 (there is no entry for index = size of the table),
         * just as in C arrays.
         * @throws ExceptionUsage if the array size is too small, or if the array index is too big
         */
        public unsafe void GetConfiguration(ref ulong[] configuration, ulong index)
        {
            ExceptionIxsazo.ThrowArgumentIsNull(configuration);
            int a;
            ulong d = ULongHelper.prune(index);
            bool e;
            // Both the array length and the index are checked here, and one message is used for
            // either failure.
            if (configuration.LongLength >= (long)NativeBindings.GetMatrixNodeCount(GetNativePointer()))
            {
                // The index must be below the size, e.g. for size 6 the largest valid index is 5.
                e = d < GetSizeNative();
            }
            else
            {
                e = false;
            }
            if (!e)
            {
                throw new ExceptionUsage(UsageMessages.SizeMismatchMessage);
            }
            // The engine writes the configuration into this stack buffer, and it is copied back
            // into the caller's array only after the error check.
            ulong* c = stackalloc ulong[configuration.Length];
            ExceptionIxsazo.ThrowException(NativeBindings.GetTableConfiguration(GetNativePointer(), c, d));
            // The whole array is overwritten, including entries past the dimension count.
            for (a = 0; a < configuration.Length; a = a + 1)
            {
                configuration[a] = ULongHelper.prune(c[a]);
            }
        }

        /**
         * The size of the CG part of this table (the mean and variance parameters)
         * @return the size of the CG part of this table
         */
        public unsafe ulong GetCGSize()
        {
            ulong cgSize = NativeBindings.GetMatrixCapacity(GetNativePointer());
            ExceptionIxsazo.ThrowException();
            return ULongHelper.prune(cgSize);
        }

        /** Compute the probability content of an interval % for a mean-variance table.
         * Note that this method only applies to a mean-variance table and normalization will not be
         * done automatically. End points of intervals are returned as -Infinity or Infinity respectively.
         * @param x lower end of interval
         * @param y higher end of interval.
         * @return the probability of the interval.
         * @see ContinuousChanceNode::getMean()
         * @see ContinuousChanceNode::getVariance()
         */
        public unsafe double ComputeProbabilityOfInterval(double x, double y)
        {
            // The interval probability is not normalized by this call.
            double probability = NativeBindings.GetMatrixInterpolation(GetNativePointer(), x, y);
            ExceptionIxsazo.ThrowException();
            return probability;
        }
    }
}
