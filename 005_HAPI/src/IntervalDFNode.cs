/*
 * Interval-subtype discrete function node that maps numeric values to and from its states. Every
 * method goes through GetNativeHandle. Int64 state indexes are narrowed with
 * IntegerConverter.prune, and negative native results are sent to ThrowIfUnderZero.
 */
using System;
using System.Runtime.InteropServices;

namespace HAPI
{
    [ClassInterface(ClassInterfaceType.AutoDual),
    Guid("020d350f-3d4e-0874-cd19-013b2a5dec1f")]
    public class IntervalDFNode : DiscreteFunctionNode, NumericDiscreteNode
    {
        internal IntervalDFNode(NetworkModel belongsTo)
            : base(belongsTo, Callbacks.Constants.NodeSubtype.Interval)
        {}

        /// <summary>
        /// Converts an existing discrete function node by reusing its Handle with the interval
        /// subtype.
        /// </summary>
        internal IntervalDFNode(DiscreteFunctionNode node)
            : base(node.Handle, Callbacks.Constants.NodeSubtype.Interval)
        {}

        internal unsafe IntervalDFNode(void* nodePtr) : base(nodePtr)
        {}

        public unsafe Int64 GetStateIndex(double value)
        {
            // The value is turned into a state index natively, and a negative index is passed to
            // ThrowIfUnderZero before returning.
            Int64 stateIndex = BayesNet.Interop.NativeBridge.GetNodeStateForScore(GetNativeHandle(), value);
            ExceptionIxsazo.ThrowIfUnderZero(stateIndex);
            return stateIndex;
        }

        public unsafe double GetStateValue(Int64 s)
        {
            double value = BayesNet.Interop.NativeBridge.GetNodeStateSpread(GetNativeHandle(), IntegerConverter.prune(s));
            ExceptionIxsazo.ThrowIfUnderZero(value);
            return value;
        }

        public unsafe void SetStateValue(Int64 s, double v)
        {
            // The native status of setting state s to v is handed to ThrowException.
            ExceptionIxsazo.ThrowException(BayesNet.Interop.NativeBridge.SetNodeStateNumericValue(GetNativeHandle(), IntegerConverter.prune(s), v));
        }

        public unsafe double GetQuantile(double probability)
        {
            double result = BayesNet.Interop.NativeBridge.GetNodeTableScore(GetNativeHandle(), probability);
            ExceptionIxsazo.ThrowIfUnderZero(result);
            return result;
        }
    } //End of class definition
} //End of namespace definition
