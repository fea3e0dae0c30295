/*
 * Interval-subtype discrete decision node that maps numeric values to and from its states. Every
 * method reaches the native node through GetNativeHandle. State indexes are narrowed with
 * IntegerConverter.prune, and negative results are sent to ThrowIfUnderZero.
 */
using System;
using System.Runtime.InteropServices;

namespace HAPI
{
    [ClassInterface(ClassInterfaceType.AutoDual),
    Guid("f74bfb83-8262-e701-7fa5-a8e596e53fc5")]
    public class IntervalDDNode : DiscreteDecisionNode, NumericDiscreteNode
    {
        internal IntervalDDNode(NetworkModel belongsTo)
            : base(belongsTo, Callbacks.Constants.NodeSubtype.Interval)
        {}

        /// <summary>
        /// Builds an interval decision node by reusing an existing discrete node's Handle.
        /// </summary>
        internal IntervalDDNode(DiscreteNode node)
            : base(node.Handle, Callbacks.Constants.NodeSubtype.Interval)
        {}

        internal unsafe IntervalDDNode(void* nodePtr): base(nodePtr)
        {}

        public unsafe Int64 GetStateIndex(double value)
        {
            // The native lookup turns the value into a state index, and a negative index is passed
            // to ThrowIfUnderZero.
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
            // The status of storing v for state s is passed to ThrowException.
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
