/*
 * Wraps a discrete decision node whose states carry string labels; a node is created in a network
 * model, built on an existing discrete node's handle with the labelled subtype, or wrapped from a
 * native pointer, and ReorderStates passes a new label order to the native side.
 */
using System.Runtime.InteropServices;

namespace HAPI
{
    /// <summary>
    /// A discrete decision node with string state labels.
    /// </summary>
    [GuidAttribute("167C567A-39C2-A9EC-46CF-8162BA527534")]
    [ClassInterfaceAttribute(ClassInterfaceType.AutoDual)]
    public class LabelledDDNode : DiscreteDecisionNode
    {
        public LabelledDDNode(NetworkModel belongsTo) : base(belongsTo, Callbacks.Constants.NodeSubtype.Labelled)
        {
        }
        public LabelledDDNode(DiscreteNode node) : base(node.Handle, Callbacks.Constants.NodeSubtype.Labelled)
        {
        }
        internal unsafe LabelledDDNode(void* pointer) : base(pointer)
        {
        }
        /// <summary>
        /// Only a null order is rejected here; its length and labels are left to the native call,
        /// whose status ThrowException checks.
        /// </summary>
        public void ReorderStates(string[] order)
        {
            ExceptionIxsazo.ThrowArgumentIsNull(order);
            unsafe {
                ExceptionIxsazo.ThrowException(BayesNet.Interop.NativeBridge.ReorderNodeStates(GetNativeHandle(), order));
            }
        }
    }
}
