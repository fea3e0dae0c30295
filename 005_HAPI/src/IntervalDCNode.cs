/*
 * Interval-subtype discrete chance node that maps numeric values to and from its states. Each
 * method reaches the native node through GetNativeHandle. Int64 state indexes are narrowed with
 * IntegerConverter.prune, and negative results are sent to ThrowIfUnderZero.
 */
using System;
using System.Runtime.InteropServices;

namespace HAPI
{
    [ClassInterface(ClassInterfaceType.AutoDual),
    Guid("1e999ba8-ef0e-26d9-db9b-b1abdb956713")]
    public class IntervalDCNode : DiscreteChanceNode, NumericDiscreteNode
    {
        internal IntervalDCNode(NetworkModel belongsTo)
            : base(belongsTo, Callbacks.Constants.NodeSubtype.Interval)
        {}

        /// <summary>
        /// Converts an existing discrete node by reusing its Handle with the interval subtype.
        /// </summary>
        internal IntervalDCNode(DiscreteNode node)
            : base(node.Handle, Callbacks.Constants.NodeSubtype.Interval)
        {}

        internal unsafe IntervalDCNode(void* nodePtr) : base(nodePtr)
        {}

        public unsafe Int64 GetStateIndex(double value)
        {
            // The value is mapped to a state index natively, and a negative index is passed to
            // ThrowIfUnderZero before being returned.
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
            // The native status of setting state s to v goes to ThrowException.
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
