using System;
using System.Runtime.InteropServices;

namespace HAPI
{
    /// <summary>
    /// A discrete function node with intervals.
    /// </summary>
    [GuidAttribute("FD6B7BBF-DB27-AB41-B245-286958123E47")]
    [ClassInterfaceAttribute(ClassInterfaceType.AutoDual)]
    public class IntervalDFNode : DiscreteFunctionNode, NumericDiscreteNode
    {
        /// <summary>
        /// Creates a native function node with the interval subtype.
        /// </summary>
        public IntervalDFNode(NetworkModel belongsTo) : base(belongsTo, Callbacks.Constants.NodeSubtype.Interval)
        {
        }
        /// <summary>
        /// Reuses the handle of an existing function node.
        /// </summary>
        public IntervalDFNode(DiscreteFunctionNode node) : base(node.Handle, Callbacks.Constants.NodeSubtype.Interval)
        {
        }
        internal unsafe IntervalDFNode(void* pointer) : base(pointer)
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
                // A negative index returned from the native lookup signals failure.
                index = BayesNet.Interop.NativeBridge.GetNodeStateForScore(GetNativeHandle(), value);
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
                // Values below zero cannot be returned; they are treated as an error signal.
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
                // Native status is checked, and failure raises an exception.
                ExceptionIxsazo.ThrowException(BayesNet.Interop.NativeBridge.SetNodeStateNumericValue(GetNativeHandle(), IntegerConverter.prune(s), v));
            }
        }
        /// <summary>
        /// Probability-to-value lookup; a negative result raises the engine's pending error, if any.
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
