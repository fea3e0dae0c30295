/*
 * Discrete function node with numeric state values; each method passes the node's native pointer
 * to NativeApi. It can be created in a network, made from an existing function node's handle, or
 * wrapped around a native pointer. Every result is checked with ThrowIfUnderZero before it is
 * returned.
 */
using System;
using System.Runtime.InteropServices;
using HAPI;

namespace HAPI
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("1613030e-8c36-d47c-75df-3480104bdddb")]
    public class NumberedDFNode : DiscreteFunctionNode, NumericDiscreteNode
    {
        internal NumberedDFNode(NetworkModel belongsTo)
            : base(belongsTo, NativeNodeSubtype.Numbered)
        {
        }
        /// <summary>
        /// Only a DiscreteFunctionNode is accepted here; its handle is reused with the Numbered
        /// subtype.
        /// </summary>
        internal NumberedDFNode(DiscreteFunctionNode node)
            : base(node.Handle, NativeNodeSubtype.Numbered)
        {
        }
        internal unsafe NumberedDFNode(void* pointer)
            : base(pointer)
        {
        }

        /// <summary>
        /// Finds the state index for a value; a negative index from the native side raises an
        /// exception.
        /// </summary>
        public unsafe long GetStateIndex(double value)
        {
            long a = NativeApi.GetStateIndexFromValue(GetNativePointer(), value);
            ExceptionIxsazo.ThrowIfUnderZero(a);
            return a;
        }
        public unsafe double GetStateValue(long s)
        {
            // The state index goes through IntegerConverter.prune before the native call.
            double a = NativeApi.GetStateValue(GetNativePointer(), IntegerConverter.prune(s));
            ExceptionIxsazo.ThrowIfUnderZero(a);
            return a;
        }
        public unsafe void SetStateValue(long s, double v)
        {
            ExceptionIxsazo.ThrowException(NativeApi.SetStateValue(GetNativePointer(), IntegerConverter.prune(s), v));
        }

        /// <summary>
        /// Native quantile for the given probability, checked with ThrowIfUnderZero like the other
        /// results.
        /// </summary>
        public unsafe double GetQuantile(double probability)
        {
            double a = NativeApi.GetQuantile(GetNativePointer(), probability);
            ExceptionIxsazo.ThrowIfUnderZero(a);
            return a;
        }
    }
}
