/*
 * Labelled-subtype discrete decision node. It is created in a NetworkModel, built from an existing
 * discrete node's Handle, or wrapped from a native pointer.
 */
using System;
using System.Runtime.InteropServices;

namespace HAPI
{
    [ClassInterface(ClassInterfaceType.AutoDual),
    Guid("615cca1e-1ce5-73d9-8e80-2fb818f92fb2")]
    public class LabelledDDNode : DiscreteDecisionNode
    {
        internal LabelledDDNode(NetworkModel belongsTo)
            : base(belongsTo, Callbacks.Constants.NodeSubtype.Labelled)
        {}

        internal LabelledDDNode(DiscreteNode node)
            : base(node.Handle, Callbacks.Constants.NodeSubtype.Labelled)
        {}

        internal unsafe LabelledDDNode(void* nodePtr) : base(nodePtr)
        {}

        public unsafe void ReorderStates(string[] order)
        {
            ExceptionIxsazo.ThrowArgumentIsNull(order);
            // A null order is rejected before the native reorder, and the status that call returns
            // goes to ThrowException.
            ExceptionIxsazo.ThrowException(BayesNet.Interop.NativeBridge.ReorderNodeStates(GetNativeHandle(), order));
        }
    } //End of class definition
} //End of namespace definition
