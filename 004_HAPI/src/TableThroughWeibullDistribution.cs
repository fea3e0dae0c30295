/*
 * Wraps native tables, expression operators and utility nodes from an unmanaged library so they
 * can be used as COM-visible .NET objects. Table holds a NativeHandle and resolves it to a raw
 * pointer on every call. Each call forwards that pointer to NativeApi, then routes the native
 * status through ExceptionIxsazo, and converts between signed managed integers and unsigned native
 * integers with IntegerConverter. The expression classes only pack their arguments into an
 * ExpressionList for CompositeExpression and report a fixed operator code. The trailing structs
 * are opaque, fixed-size value types.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace HAPI
{
    /// <summary>
    /// ClassInterfaceType.AutoDual exposes the public members to COM through a dual interface, and
    /// the fixed Guid keeps the COM class identity the same across builds.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual), Guid("D403A9AE-A1CD-E45B-A8E8-EE8CFDEA6A87")]
    public class Table
    {
        /// <summary>
        /// Links this wrapper to its native table and is checked on every call through
        /// GetNativeHandle, so an object whose native side has gone throws instead of passing a
        /// stale pointer.
        /// </summary>
        internal NativeHandle handle;

        /// <summary>
        /// Every native call in Table goes through here, so no table method reaches NativeApi once
        /// IsAlive reports false.
        /// </summary>
        internal unsafe void* GetNativeHandle()
        {
            bool alive = this.handle.IsAlive();
            if (!alive)
            {
                throw new ExceptionObjectNotAlive();
            }
            return this.handle.GetPointer();
        }

        public bool IsAlive()
        {
            return this.handle.IsAlive();
        }

        /// <summary>
        /// The handle must be assigned before GetNativeHandle is called on the next line, because
        /// that call reads it. Registering the handle and storing the returned index in the native
        /// table is what lets FromNative find this same wrapper later.
        /// </summary>
        private unsafe Table(void* nativePointer)
        {
            this.handle = new NativeHandle(this, nativePointer);
            NativeApi.TableSetRegistryIndex(this.GetNativeHandle(), ObjectRegistry.Register(this.handle));
        }

        /// <summary>
        /// Returns one managed wrapper per native table: the first call for a pointer builds and
        /// registers a Table, and later calls for the same pointer return the registered object
        /// instead of a second wrapper.
        /// </summary>
        internal static unsafe Table FromNative(void* nativePointer)
        {
            ExceptionIxsazo.ThrowIfNull(nativePointer);
            Table table = null;
            int registryIndex = NativeApi.TableGetRegistryIndex(nativePointer);
            // An index of -1 means no wrapper has been registered for this native table yet.
            bool registered = registryIndex != - 1;
            if (!registered)
            {
                table = new Table(nativePointer);
            }
            else
            {
                // The cast assumes the registry slot recorded in the native table holds a Table.
                table = (Table)ObjectRegistry.Lookup(registryIndex).GetTarget();
            }
            return table;
        }

        public unsafe void Delete()
        {
            // The native delete status is passed to ThrowException, so a failed delete surfaces as
            // an exception, and a wrapper that is no longer alive throws before the native call is
            // made.
            ExceptionIxsazo.ThrowException(NativeApi.TableDelete(this.GetNativeHandle()));
        }

        public unsafe double GetCovariance(long i, ContinuousChanceNode node1, ContinuousChanceNode node2)
        {
            // If node1 is null, anyNull is true without node2 being looked at. Otherwise it is
            // true only when node2 is null, so both nodes must be non-null to continue.
            bool anyNull;
            if (node1 != null)
            {
                anyNull = node2 == null;
            }
            else
            {
                anyNull = true;
            }
            ExceptionIxsazo.ThrowArgumentIsNull(anyNull);
            // The index i goes through IntegerConverter.prune, so a negative i throws before the
            // native call.
            double covariance = NativeApi.TableGetCovariance(this.GetNativeHandle(), IntegerConverter.prune(i), node1.GetNativePointer(), node2.GetNativePointer());
            // ThrowException with no argument follows each value-returning native call in this
            // class, so it runs before the result is handed back.
            ExceptionIxsazo.ThrowException();
            return covariance;
        }

        /// <summary>
        /// The native size is unsigned. prune throws if it exceeds long.MaxValue instead of
        /// returning a negative count.
        /// </summary>
        public long GetSize()
        {
            return IntegerConverter.prune(this.GetSizeNative());
        }

        /// <summary>
        /// Shared by the size, index and data-item methods as their bound, so they all compare
        /// against the same native count.
        /// </summary>
        private unsafe ulong GetSizeNative()
        {
            ulong size = NativeApi.TableGetSize(this.GetNativeHandle());
            ExceptionIxsazo.ThrowIfUnderZero(size);
            return size;
        }

        /// <summary>
        /// The native data pointer has no bounds of its own, so the index is checked here first.
        /// With a size of 6, index 5 reads the last entry, index 6 fails position &lt; size and
        /// throws ExceptionUsage, and index -1 throws inside prune before any comparison.
        /// </summary>
        public unsafe double GetDataItem(long index)
        {
            ulong position;
            double* data;
            bool inRange;
            ulong size = this.GetSizeNative();
            position = IntegerConverter.prune(index);
            inRange = position < size;
            if (!inRange)
            {
                throw new ExceptionUsage(ErrorMessages.IndexOutOfBoundsMessage);
            }
            // The data pointer is fetched only after the bounds check, so an out-of-range index
            // never leads to a pointer read.
            data = NativeApi.TableGetData(this.GetNativeHandle());
            ExceptionIxsazo.ThrowException();
            return data[position];
        }

        public unsafe double GetMean(long i, ContinuousChanceNode node)
        {
            ExceptionIxsazo.ThrowArgumentIsNull(node);
            double mean = NativeApi.TableGetMean(this.GetNativeHandle(), IntegerConverter.prune(i), node.GetNativePointer());
            ExceptionIxsazo.ThrowException();
            return mean;
        }

        public unsafe NodeList GetNodes()
        {
            return new NodeList(NativeApi.TableGetNodes(this.GetNativeHandle()));
        }

        public unsafe double GetVariance(long i, ContinuousChanceNode node)
        {
            ExceptionIxsazo.ThrowArgumentIsNull(node);
            double variance = NativeApi.TableGetVariance(this.GetNativeHandle(), IntegerConverter.prune(i), node.GetNativePointer());
            ExceptionIxsazo.ThrowException();
            return variance;
        }

        public unsafe void ReorderNodes(NodeList nodes)
        {
            ExceptionIxsazo.ThrowArgumentIsNull(nodes);
            ExceptionIxsazo.ThrowException(NativeApi.TableReorderNodes(this.GetNativeHandle(), nodes.GetHandles()));
        }

        /// <summary>
        /// Uses the same bounds check as GetDataItem, then writes straight into the native buffer
        /// through the pointer rather than through a native setter.
        /// </summary>
        public unsafe void SetDataItem(long index, double value)
        {
            ulong position;
            double* data;
            bool inRange;
            ulong size = this.GetSizeNative();
            position = IntegerConverter.prune(index);
            inRange = position < size;
            if (!inRange)
            {
                throw new ExceptionUsage(ErrorMessages.IndexOutOfBoundsMessage);
            }
            data = NativeApi.TableGetData(this.GetNativeHandle());
            ExceptionIxsazo.ThrowException();
            data[position] = value;
            // Comes after the write, so the native table is told its data changed only once the
            // new value is in place.
            NativeApi.TableDataChanged(this.GetNativeHandle());
        }

        /// <summary>
        /// Fills every entry from 0 to size-1 with value. On a table of size 0 the loop does
        /// nothing, but TableDataChanged is still called.
        /// </summary>
        public unsafe void SetAllDataItems(double value)
        {
            double* data;
            ulong size = this.GetSizeNative();
            data = NativeApi.TableGetData(this.GetNativeHandle());
            ExceptionIxsazo.ThrowException();
            for (ulong position = 0UL; position < size; position++)
            {
                data[position] = value;
            }
            NativeApi.TableDataChanged(this.GetNativeHandle());
        }

        /// <summary>
        /// configuration holds one state per table node and may be longer than the node count. A
        /// shorter array throws ExceptionUsage before anything is copied. Each state is converted
        /// with prune, so a negative state throws.
        /// </summary>
        public unsafe long GetIndex(ref long[] configuration)
        {
            ExceptionIxsazo.ThrowArgumentIsNull(configuration);
            bool sizeMatches = configuration.LongLength >= (long)NativeApi.TableGetNodeCount(this.GetNativeHandle());
            if (!sizeMatches)
            {
                throw new ExceptionUsage(ErrorMessages.SizeMismatchMessage);
            }
            // The stack buffer has one slot per array element, not per node, so the native call
            // sees the whole array, including any entries past the node count.
            ulong* states = stackalloc ulong[configuration.Length];
            for (int position = 0; position < configuration.Length; position++)
            {
                states[position] = IntegerConverter.prune(configuration[position]);
            }
            ulong index = NativeApi.TableGetIndex(this.GetNativeHandle(), states);
            ExceptionIxsazo.ThrowException();
            return IntegerConverter.prune(index);
        }

        /// <summary>
        /// Inverse of GetIndex: fills configuration with the states of entry index. It throws the
        /// same size-mismatch error whether the array is shorter than the node count or the index
        /// is not below the table size. A negative index throws earlier, in prune.
        /// </summary>
        public unsafe void GetConfiguration(ref long[] configuration, long index)
        {
            ExceptionIxsazo.ThrowArgumentIsNull(configuration);
            ulong position = IntegerConverter.prune(index);
            bool inRange;
            // GetSizeNative is only called when the array length check passes. A short array sets
            // inRange to false without querying the size.
            if (configuration.LongLength >= (long)NativeApi.TableGetNodeCount(this.GetNativeHandle()))
            {
                inRange = position < this.GetSizeNative();
            }
            else
            {
                inRange = false;
            }
            if (!inRange)
            {
                throw new ExceptionUsage(ErrorMessages.SizeMismatchMessage);
            }
            ulong* states = stackalloc ulong[configuration.Length];
            // The native call fills the stack buffer and its status is checked first, so
            // configuration is overwritten only after a successful call.
            ExceptionIxsazo.ThrowException(NativeApi.TableGetConfiguration(this.GetNativeHandle(), states, position));
            for (int state = 0; state < configuration.Length; state++)
            {
                // Each unsigned state is converted back with prune, which throws for values above
                // long.MaxValue.
                configuration[state] = IntegerConverter.prune(states[state]);
            }
        }

        /// <summary>
        /// Converted like GetSize, so a native count above long.MaxValue throws rather than
        /// wrapping to a negative number.
        /// </summary>
        public unsafe long GetCGSize()
        {
            ulong size = NativeApi.TableGetCGSize(this.GetNativeHandle());
            ExceptionIxsazo.ThrowException();
            return IntegerConverter.prune(size);
        }

        /// <summary>
        /// x and y are passed unchanged to the native library. No ordering or range check is made
        /// on this side.
        /// </summary>
        public unsafe double ComputeProbabilityOfInterval(double x, double y)
        {
            double probability = NativeApi.TableComputeProbabilityOfInterval(this.GetNativeHandle(), x, y);
            ExceptionIxsazo.ThrowException();
            return probability;
        }
    }

    /// <summary>
    /// The expression classes that follow share one pattern: internal constructors pack their
    /// arguments into an ExpressionList for CompositeExpression, and GetOperator returns a constant
    /// that tells the operator kinds apart.
    /// </summary>
    [Guid("6893AE4C-738B-5F0F-8FE8-128B64508A84"), ClassInterface(ClassInterfaceType.AutoDual)]
    public class TanExpression : CompositeExpression
    {
        internal TanExpression(ExpressionList arguments) : base(arguments)
        {
        }

        /// <summary>
        /// The single-argument form wraps the argument in a one-element list.
        /// </summary>
        internal TanExpression(Expression argument) : base(new ExpressionList(argument))
        {
        }

        public override Expression.Operator GetOperator()
        {
            return Expression.Operator.H_OPERATOR_TAN;
        }
    }

    [Guid("07EC3F2C-6FFC-9BC4-3699-24A80E3B13BB"), ClassInterface(ClassInterfaceType.AutoDual)]
    public class TanhExpression : CompositeExpression
    {
        internal TanhExpression(ExpressionList arguments) : base(arguments)
        {
        }

        /// <summary>
        /// Same single-argument shape as TanExpression and differs only in the operator code.
        /// </summary>
        internal TanhExpression(Expression argument) : base(new ExpressionList(argument))
        {
        }

        public override Expression.Operator GetOperator()
        {
            return Expression.Operator.H_OPERATOR_TANH;
        }
    }

    [ClassInterface(ClassInterfaceType.AutoDual), Guid("2A226103-B1AB-1AAC-8569-61C07011AECA")]
    public class TriangularDistribution : CompositeExpression
    {
        /// <summary>
        /// The three arguments keep the order min, mode, max in the list.
        /// </summary>
        internal TriangularDistribution(Expression min, Expression mode, Expression max) : base(new ExpressionList(min, mode, max))
        {
        }

        internal TriangularDistribution(ExpressionList arguments) : base(arguments)
        {
        }

        public override Expression.Operator GetOperator()
        {
            return Expression.Operator.H_OPERATOR_TRIANGULAR;
        }
    }

    [Guid("B356C8D2-893A-5DAF-9468-FFDB351CA94B"), ClassInterface(ClassInterfaceType.AutoDual)]
    public class TruncateExpression : CompositeExpression
    {
        internal TruncateExpression(ExpressionList arguments) : base(arguments)
        {
        }

        /// <summary>
        /// The three-argument form keeps the order low, distribution, high. The two-argument form
        /// below passes its pair unchanged, so the argument count decides which form the list
        /// takes.
        /// </summary>
        internal TruncateExpression(Expression low, Expression distribution, Expression high) : base(new ExpressionList(low, distribution,
                                                                                                                         high))
        {
        }

        internal TruncateExpression(Expression a, Expression b) : base(new ExpressionList(a, b))
        {
        }

        public override Expression.Operator GetOperator()
        {
            return Expression.Operator.H_OPERATOR_TRUNCATE;
        }
    }

    /// <summary>
    /// Checked conversions between managed long values and unsigned native sizes. Both directions
    /// throw ExceptionUsage instead of letting a cast change the sign.
    /// </summary>
    internal class IntegerConverter
    {
        public static long prune(ulong i)
        {
            // long.MaxValue is the largest unsigned value that converts without changing sign.
            bool fits = i <= long.MaxValue;
            if (!fits)
            {
                throw new ExceptionUsage(ErrorMessages.UnsignedOverflowMessage);
            }
            return (long)i;
        }

        /// <summary>
        /// Zero and positive values pass unchanged, for example 5 becomes 5UL. Any negative value,
        /// such as -1, throws instead of wrapping to a huge unsigned number.
        /// </summary>
        public static ulong prune(long i)
        {
            bool fits = i >= 0L;
            if (!fits)
            {
                throw new ExceptionUsage(ErrorMessages.UnsignedOverflowMessage);
            }
            return (ulong)i;
        }
    }

    [Guid("01CC4D8D-65AF-417A-9FB0-A99C65EE5BAF"), ClassInterface(ClassInterfaceType.AutoDual)]
    public class UniformDistribution : CompositeExpression
    {
        internal UniformDistribution(ExpressionList arguments) : base(arguments)
        {
        }

        /// <summary>
        /// The two arguments keep the order a, b.
        /// </summary>
        internal UniformDistribution(Expression a, Expression b) : base(new ExpressionList(a, b))
        {
        }

        public override Expression.Operator GetOperator()
        {
            return Expression.Operator.H_OPERATOR_UNIFORM;
        }
    }

    /// <summary>
    /// A node built in managed code or wrapped around an existing native node. Its utility
    /// statistics come from the native library.
    /// </summary>
    [Guid("979C50AE-6370-C719-C3F9-347503872B89"), ClassInterface(ClassInterfaceType.AutoDual)]
    public class UtilityNode : Node
    {
        /// <summary>
        /// Creates a new native node in belongsTo with the utility category, the Other kind and the
        /// Label subtype.
        /// </summary>
        internal UtilityNode(NetworkModel belongsTo) : base(belongsTo, NativeNodeCategory.Utility,
                                                            NativeNodeKind.Other, NativeNodeSubtype.Label)
        {
        }

        internal unsafe UtilityNode(void* nativePointer) : base(nativePointer)
        {
        }

        /// <summary>
        /// GetCategory and GetKind return fixed values from this class instead of asking the native
        /// node.
        /// </summary>
        public override Node.Category GetCategory()
        {
            return Node.Category.H_CATEGORY_UTILITY;
        }

        public override Node.Kind GetKind()
        {
            return Node.Kind.H_KIND_DISCRETE;
        }

        public unsafe void GenerateTable()
        {
            // The native status is checked by ThrowException, so a failed table generation raises
            // an exception.
            ExceptionIxsazo.ThrowException(NativeApi.NodeGenerateTable(this.GetNativePointer()));
        }

        public unsafe double GetExpectedUtility()
        {
            // Passes 0UL as the second argument, and the result goes through ThrowIfUnderZero
            // before it is returned, like the other utility getters below.
            double value = NativeApi.NodeGetExpectedUtility(this.GetNativePointer(), 0UL);
            ExceptionIxsazo.ThrowIfUnderZero(value);
            return value;
        }

        /// <summary>
        /// Variance, minimum, maximum and sampled utility follow the same pattern with no extra
        /// argument beyond the node pointer.
        /// </summary>
        public unsafe double GetVarianceOfUtility()
        {
            double value = NativeApi.NodeGetVarianceOfUtility(this.GetNativePointer());
            ExceptionIxsazo.ThrowIfUnderZero(value);
            return value;
        }

        public unsafe double GetMinUtility()
        {
            double value = NativeApi.NodeGetMinUtility(this.GetNativePointer());
            ExceptionIxsazo.ThrowIfUnderZero(value);
            return value;
        }

        public unsafe double GetMaxUtility()
        {
            double value = NativeApi.NodeGetMaxUtility(this.GetNativePointer());
            ExceptionIxsazo.ThrowIfUnderZero(value);
            return value;
        }

        public unsafe double GetSampledUtility()
        {
            double value = NativeApi.NodeGetSampledUtility(this.GetNativePointer());
            ExceptionIxsazo.ThrowIfUnderZero(value);
            return value;
        }
    }

    [Guid("00438363-CB7E-1BBB-F5FA-78E6411D9A11"), ClassInterface(ClassInterfaceType.AutoDual)]
    public class VarianceExpression : CompositeExpression
    {
        /// <summary>
        /// A node is first wrapped in a NodeExpression, so the operator's single argument is always
        /// an expression, never a raw node.
        /// </summary>
        internal VarianceExpression(Node node) : base(new ExpressionList(new NodeExpression(node)))
        {
        }

        internal VarianceExpression(ExpressionList arguments) : base(arguments)
        {
        }

        public override Expression.Operator GetOperator()
        {
            return Expression.Operator.H_OPERATOR_VARIANCE;
        }
    }

    [ClassInterface(ClassInterfaceType.AutoDual), Guid("4B0C72B5-9379-A95F-443A-BC3882525454")]
    public class WeibullDistribution : CompositeExpression
    {
        internal WeibullDistribution(ExpressionList arguments) : base(arguments)
        {
        }

        /// <summary>
        /// The shape and scale form, and the form below that adds location, produce lists of two
        /// and three elements. The argument count is what separates them.
        /// </summary>
        internal WeibullDistribution(Expression shape, Expression scale) : base(new ExpressionList(shape, scale))
        {
        }

        internal WeibullDistribution(Expression shape, Expression scale, Expression location)
            : base(new ExpressionList(shape, scale, location))
        {
        }

        public override Expression.Operator GetOperator()
        {
            return Expression.Operator.H_OPERATOR_WEIBULL;
        }
    }
}

[MiscellaneousBits(65), DebugInfoInPDB, StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass]
internal struct _EXCEPTION_POINTERS
{
    /// <summary>
    /// Only 8 of the 16 bytes are covered by this field. The rest comes from the Size setting, not
    /// from declared members.
    /// </summary>
    private long data;
}

[MiscellaneousBits(65), UnsafeValueType, DebugInfoInPDB, StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass]
internal struct _GUID
{
    private int data;
}

[StructLayout(LayoutKind.Sequential, Size = 16), DebugInfoInPDB, NativeCppClass, MiscellaneousBits(65)]
internal struct __type_info_node
{
    private long data;
}

[MiscellaneousBits(65), StructLayout(LayoutKind.Sequential, Size = 48), DebugInfoInPDB, NativeCppClass]
internal struct _iobuf
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 48), NativeCppClass, DebugInfoInPDB, MiscellaneousBits(65)]
internal struct cg_control_t
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 104), NativeCppClass, DebugInfoInPDB, UnsafeValueType, MiscellaneousBits(65)]
internal struct clique_info
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 32), MiscellaneousBits(65), DebugInfoInPDB, NativeCppClass]
internal struct clique_info2
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 40), DebugInfoInPDB, NativeCppClass, MiscellaneousBits(65)]
internal struct clique_list_t
{
    private long data;
}

/// <summary>
/// A short field inside a 4-byte size leaves two bytes covered only by the Size setting.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass, MiscellaneousBits(65), DebugInfoInPDB]
internal struct code
{
    private short data;
}

[StructLayout(LayoutKind.Sequential, Size = 24), MiscellaneousBits(65), DebugInfoInPDB, NativeCppClass]
internal struct configuration_structure
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 4), DebugInfoInPDB, NativeCppClass, MiscellaneousBits(65)]
internal struct ct_data_s
{
    private short data;
}

[MiscellaneousBits(65), NativeCppClass, DebugInfoInPDB, StructLayout(LayoutKind.Sequential, Size = 24)]
internal struct ds_element
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 56), DebugInfoInPDB, NativeCppClass, MiscellaneousBits(65)]
internal struct evidence_structure
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 80), NativeCppClass, MiscellaneousBits(65), DebugInfoInPDB]
internal struct fragment_structure
{
    private long data;
}

[MiscellaneousBits(65), DebugInfoInPDB, StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
internal struct aff
{
    private long data;
}

/// <summary>
/// Like the others, 176 bytes are reserved by Size while only one long is declared, so copying the
/// struct moves all 176 bytes even though none besides the first eight have a field name.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 176), NativeCppClass, DebugInfoInPDB, MiscellaneousBits(65)]
internal struct gz_stream
{
    private long data;
}

[UnsafeValueType, StructLayout(LayoutKind.Sequential, Size = 80), NativeCppClass, MiscellaneousBits(65), DebugInfoInPDB]
internal struct hash_element
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 32), DebugInfoInPDB, NativeCppClass, MiscellaneousBits(65)]
internal struct hash_table_t
{
    private long data;
}

/// <summary>
/// The only struct here whose single field is a double, inside a 16-byte layout.
/// </summary>
[DebugInfoInPDB, NativeCppClass, UnsafeValueType, MiscellaneousBits(65), StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct NativeRecord01
{
    private double data;
}

[NativeCppClass, DebugInfoInPDB, UnsafeValueType, StructLayout(LayoutKind.Sequential, Size = 24), MiscellaneousBits(65)]
internal struct NativeRecord02
{
    private long data;
}

/// <summary>
/// The largest of these layouts, at 2112 bytes. Placed on the stack or copied by value, it moves
/// that whole block.
/// </summary>
[UnsafeValueType, DebugInfoInPDB, StructLayout(LayoutKind.Sequential, Size = 2112), NativeCppClass, MiscellaneousBits(65)]
internal struct NativeRecord03
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 16), UnsafeValueType, NativeCppClass, DebugInfoInPDB, MiscellaneousBits(65)]
internal struct NativeRecord04
{
    private long data;
}

[MiscellaneousBits(65), DebugInfoInPDB, NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 80)]
internal struct NativeRecord05
{
    private long data;
}

[NativeCppClass, DebugInfoInPDB, StructLayout(LayoutKind.Sequential, Size = 32), MiscellaneousBits(65)]
internal struct NativeRecord06
{
    private long data;
}

[NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 24), DebugInfoInPDB, MiscellaneousBits(65)]
internal struct NativeRecord07
{
    private long data;
}

[UnsafeValueType, DebugInfoInPDB, StructLayout(LayoutKind.Sequential, Size = 48), NativeCppClass, MiscellaneousBits(65)]
internal struct NativeRecord08
{
    private long data;
}

[NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 24), DebugInfoInPDB, MiscellaneousBits(65)]
internal struct NativeRecord09
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 136), DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
internal struct NativeRecord10
{
    private long data;
}

[DebugInfoInPDB, StructLayout(LayoutKind.Sequential, Size = 72), NativeCppClass, MiscellaneousBits(65)]
internal struct NativeRecord11
{
    private long data;
}

[NativeCppClass, MiscellaneousBits(65), StructLayout(LayoutKind.Sequential, Size = 16), DebugInfoInPDB]
internal struct NativeRecord12
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 56), MiscellaneousBits(65), NativeCppClass, DebugInfoInPDB]
internal struct NativeRecord13
{
    private long data;
}

[NativeCppClass, MiscellaneousBits(65), DebugInfoInPDB, StructLayout(LayoutKind.Sequential, Size = 64)]
internal struct NativeRecord14
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 24), DebugInfoInPDB, NativeCppClass, MiscellaneousBits(65)]
internal struct NativeRecord15
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 104), NativeCppClass, MiscellaneousBits(65), DebugInfoInPDB]
internal struct NativeRecord16
{
    private long data;
}

/// <summary>
/// 576 bytes reserved by Size around one declared long.
/// </summary>
[UnsafeValueType, StructLayout(LayoutKind.Sequential, Size = 576), NativeCppClass, DebugInfoInPDB, MiscellaneousBits(65)]
internal struct NativeRecord17
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 16), MiscellaneousBits(65), NativeCppClass, DebugInfoInPDB]
internal struct NativeRecord18
{
    private long data;
}

[NativeCppClass, MiscellaneousBits(65), DebugInfoInPDB, StructLayout(LayoutKind.Sequential, Size = 24)]
internal struct NativeRecord19
{
    private long data;
}

[NativeCppClass, DebugInfoInPDB, MiscellaneousBits(65), StructLayout(LayoutKind.Sequential, Size = 24)]
internal struct NativeRecord20
{
    private long data;
}

[NativeCppClass, MiscellaneousBits(65), DebugInfoInPDB, StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct NativeRecord21
{
    private long data;
}

[DebugInfoInPDB, StructLayout(LayoutKind.Sequential, Size = 88), MiscellaneousBits(65), NativeCppClass]
internal struct NativeRecord22
{
    private long data;
}

[NativeCppClass, DebugInfoInPDB, StructLayout(LayoutKind.Sequential, Size = 48), MiscellaneousBits(65)]
internal struct NativeRecord23
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 40), DebugInfoInPDB, NativeCppClass, MiscellaneousBits(65)]
internal struct NativeRecord24
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 232), NativeCppClass, DebugInfoInPDB, MiscellaneousBits(65)]
internal struct NativeRecord25
{
    private long data;
}

[DebugInfoInPDB, MiscellaneousBits(65), StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass]
internal struct NativeRecord26
{
    private long data;
}

/// <summary>
/// Same opaque 16-byte shape as its neighbours, and the layouts are told apart only by name and
/// size.
/// </summary>
[NativeCppClass, DebugInfoInPDB, MiscellaneousBits(65), StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct NativeRecord27
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 16), DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
internal struct NativeRecord28
{
    private long data;
}

[DebugInfoInPDB, NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 16), MiscellaneousBits(65)]
internal struct NativeRecord29
{
    private long data;
}
