using System;
using System.Runtime.InteropServices;

namespace HAPI
{
    /// <summary>
    /// A discrete chance node with intervals.
    /// </summary>
    [GuidAttribute("BC1D9074-125E-7996-7D7C-C6A197129839")]
    [ClassInterfaceAttribute(ClassInterfaceType.AutoDual)]
    public class IntervalDCNode : DiscreteChanceNode, NumericDiscreteNode
    {
        /// <summary>
        /// Creates a new native node; the constant selects the interval subtype.
        /// </summary>
        public IntervalDCNode(NetworkModel belongsTo) : base(belongsTo, Callbacks.Constants.NodeSubtype.Interval)
        {
        }
        /// <summary>
        /// Reuses an existing node's handle and applies the interval subtype to it.
        /// </summary>
        public IntervalDCNode(DiscreteNode node) : base(node.Handle, Callbacks.Constants.NodeSubtype.Interval)
        {
        }
        internal unsafe IntervalDCNode(void* pointer) : base(pointer)
        {
        }
        /// <summary>
        /// Get index corresponding to a value.
        /// </summary>
        /// <param name="value">Value.</param>
        /// <returns>Index.</returns>
        public long GetStateIndex(double value)
        {
            long a;
            unsafe {
                long index;
                // Maps a value to the index of the state whose interval contains it.
                index = BayesNet.Interop.NativeBridge.GetNodeStateForScore(GetNativeHandle(), value);
                // A negative index is the native failure signal.
                ExceptionIxsazo.ThrowIfUnderZero(index);
                a = index;
            }
            return a;
        }
        /// <summary>
        /// Get the value of a state.
        /// </summary>
        /// <param name="s">State.</param>
        /// <returns>Value.</returns>
        public double GetStateValue(long s)
        {
            double a;
            unsafe {
                double stateValue;
                // s is narrowed by prune before the call. A negative result throws only if the
                // engine reports an error, so negative interval bounds are returned.
                stateValue = BayesNet.Interop.NativeBridge.GetNodeStateSpread(GetNativeHandle(), IntegerConverter.prune(s));
                ExceptionIxsazo.ThrowIfUnderZero(stateValue);
                a = stateValue;
            }
            return a;
        }
        /// <summary>
        /// Set the value of a state.
        /// </summary>
        /// <param name="s">State.</param>
        /// <param name="v">Value.</param>
        public void SetStateValue(long s, double v)
        {
            unsafe {
                // Setting a state value may change an interval bound; native failure is raised as
                // an exception.
                ExceptionIxsazo.ThrowException(BayesNet.Interop.NativeBridge.SetNodeStateNumericValue(GetNativeHandle(), IntegerConverter.prune(s), v));
            }
        }
        /// <summary>
        /// Returns the value at the given cumulative probability. A negative result raises an
        /// error only if the engine reports one, so negative quantiles are returned.
        /// </summary>
        public double GetQuantile(double probability)
        {
            double a;
            unsafe {
                double quantile;
                quantile = BayesNet.Interop.NativeBridge.GetNodeTableScore(GetNativeHandle(), probability);
                ExceptionIxsazo.ThrowIfUnderZero(quantile);
                a = quantile;
            }
            return a;
        }
    }
}
