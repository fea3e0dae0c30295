/*
 * Wraps a discrete chance node whose states carry string labels; a node is created in a network
 * model, built on an existing discrete node's handle with the labelled subtype, or wrapped from a
 * native pointer, and ReorderStates passes a new label order to the native side.
 */
using System.Runtime.InteropServices;

namespace HAPI
{
    /// <summary>
    /// A discrete chance node with string state labels.
    /// </summary>
    [GuidAttribute("A26C18FF-346F-9C20-80F9-4AAFA323C17B")]
    [ClassInterfaceAttribute(ClassInterfaceType.AutoDual)]
    public class LabelledDCNode : DiscreteChanceNode
    {
        public LabelledDCNode(NetworkModel belongsTo) : base(belongsTo, Callbacks.Constants.NodeSubtype.Labelled)
        {
        }
        public LabelledDCNode(DiscreteNode node) : base(node.Handle, Callbacks.Constants.NodeSubtype.Labelled)
        {
        }
        internal unsafe LabelledDCNode(void* pointer) : base(pointer)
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
