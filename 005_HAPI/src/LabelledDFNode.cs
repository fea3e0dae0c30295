/*
 * Labelled-subtype discrete function node. It is created in a NetworkModel, converted from an
 * existing discrete function node's Handle, or wrapped from a native pointer.
 */
using System;
using System.Runtime.InteropServices;

namespace HAPI
{
    [ClassInterface(ClassInterfaceType.AutoDual),
    Guid("34b437ce-2f21-118b-d027-5154a8b8842e")]
    public class LabelledDFNode : DiscreteFunctionNode
    {
        internal LabelledDFNode(NetworkModel belongsTo)
            : base(belongsTo, Callbacks.Constants.NodeSubtype.Labelled)
        {}

        internal LabelledDFNode(DiscreteFunctionNode node)
            : base(node.Handle, Callbacks.Constants.NodeSubtype.Labelled)
        {}

        internal unsafe LabelledDFNode(void* nodePtr) : base(nodePtr)
        {}

        public unsafe void ReorderStates(string[] order)
        {
            ExceptionIxsazo.ThrowArgumentIsNull(order);
            // A null order array is rejected first, and the native reorder status is then handed
            // to ThrowException.
            ExceptionIxsazo.ThrowException(BayesNet.Interop.NativeBridge.ReorderNodeStates(GetNativeHandle(), order));
        }
    } //End of class definition
} //End of namespace definition
