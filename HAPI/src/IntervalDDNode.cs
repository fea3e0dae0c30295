using System;
using System.Runtime.InteropServices;

namespace HAPI
{
    /// <summary>
    /// A discrete decision node with intervals.
    /// </summary>
    [GuidAttribute("E8E54711-F19A-8D15-95E4-E83F1BE5F495")]
    [ClassInterfaceAttribute(ClassInterfaceType.AutoDual)]
    public class IntervalDDNode : DiscreteDecisionNode, NumericDiscreteNode
    {
        /// <summary>
        /// Creates a native decision node with the interval subtype constant.
        /// </summary>
        public IntervalDDNode(NetworkModel belongsTo) : base(belongsTo, Callbacks.Constants.NodeSubtype.Interval)
        {
        }
        /// <summary>
        /// Wraps an existing node's handle as an interval decision node.
        /// </summary>
        public IntervalDDNode(DiscreteNode node) : base(node.Handle, Callbacks.Constants.NodeSubtype.Interval)
        {
        }
        internal unsafe IntervalDDNode(void* pointer) : base(pointer)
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
                // Finds the state whose interval holds value; a negative result means error.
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
                // s is narrowed by prune. A negative result is an error only if the engine reports
                // one, so negative bounds are returned.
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
                // The status code is converted to an exception on failure.
                ExceptionIxsazo.ThrowException(BayesNet.Interop.NativeBridge.SetNodeStateNumericValue(GetNativeHandle(), IntegerConverter.prune(s), v));
            }
        }
        /// <summary>
        /// Quantile for a probability; a negative result is a failure only if the engine reports one.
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
