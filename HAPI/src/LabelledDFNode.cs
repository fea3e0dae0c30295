/*
 * Wraps a discrete function node whose states carry string labels; a node is created in a network
 * model, built on an existing function node's handle with the labelled subtype, or wrapped from a
 * native pointer, and ReorderStates passes a new label order to the native side.
 */
using System.Runtime.InteropServices;

namespace HAPI
{
    /// <summary>
    /// A discrete function node with string state labels.
    /// </summary>
    [GuidAttribute("D0D1129A-7B6E-A67C-0C02-1656690593CA")]
    [ClassInterfaceAttribute(ClassInterfaceType.AutoDual)]
    public class LabelledDFNode : DiscreteFunctionNode
    {
        public LabelledDFNode(NetworkModel belongsTo) : base(belongsTo, Callbacks.Constants.NodeSubtype.Labelled)
        {
        }
        public LabelledDFNode(DiscreteFunctionNode node) : base(node.Handle, Callbacks.Constants.NodeSubtype.Labelled)
        {
        }
        internal unsafe LabelledDFNode(void* pointer) : base(pointer)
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
