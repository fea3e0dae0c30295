using System.Runtime.InteropServices;

namespace HAPI
{
    /// <summary>
    /// Node with a deterministic relation to its parents.
    /// </summary>
    [GuidAttribute("52553318-EEB3-3507-3FC8-C8DA66C3B861")]
    [ClassInterfaceAttribute(ClassInterfaceType.AutoDual)]
    public class FunctionNode : Node
    {
        /// <summary>
        /// Creates a new native node in the given model; the three constants select the native node
        /// type passed to the base.
        /// </summary>
        public FunctionNode(NetworkModel belongsTo) : base(belongsTo, Callbacks.Constants.NodeCategory.Function, Callbacks.Constants.NodeKind.Other, Callbacks.Constants.NodeSubtype.Labelled)
        {
        }
        /// <summary>
        /// Wraps an existing native node instead of creating one; the base handles registration.
        /// </summary>
        internal unsafe FunctionNode(void* pointer) : base(pointer)
        {
        }
        public override Node.Category GetCategory()
        {
            Node.Category a;
            a = Node.Category.H_CATEGORY_FUNCTION;
            return a;
        }
        public override Node.Kind GetKind()
        {
            Node.Kind a;
            a = Node.Kind.H_KIND_OTHER;
            return a;
        }
        /// <summary>
        /// Get value.
        /// </summary>
        /// <returns>Value of node.</returns>
        public double GetValue()
        {
            // The native call reports failure through pending error state rather than a sentinel,
            // so ThrowException must run before the value is used.
            double a;
            unsafe {
                double b;
                b = BayesNet.Interop.NativeBridge.GetNodeCost(GetNativeHandle());
                ExceptionIxsazo.ThrowException();
                a = b;
            }
            return a;
        }
        /// <summary>
        /// Get predicted value.
        /// </summary>
        /// <param name="time">Time slice.</param>
        /// <returns>Predicted value of node.</returns>
        public double GetPredictedValue(long time)
        {
            double a;
            unsafe {
                double value;
                // time is a long narrowed by IntegerConverter.prune to the native integer width
                // before the call.
                value = BayesNet.Interop.NativeBridge.GetNodeStateOffset(GetNativeHandle(), IntegerConverter.prune(time));
                // A negative return throws only if the engine reports an error, so a negative
                // predicted value is returned.
                ExceptionIxsazo.ThrowIfUnderZero(value);
                a = value;
            }
            return a;
        }
        /// <summary>
        /// Get sampled value.
        /// </summary>
        /// <returns>Sampled value of node.</returns>
        public double GetSampledValue()
        {
            double a;
            unsafe {
                double b;
                b = BayesNet.Interop.NativeBridge.GetNodeSampledValue(GetNativeHandle());
                // Checks pending native error state immediately, before the value is returned and
                // any later native call could overwrite that state.
                ExceptionIxsazo.ThrowException();
                a = b;
            }
            return a;
        }
    }
}
