/*
 * Labelled-subtype discrete chance node. It is created in a NetworkModel, converted from an
 * existing discrete node's Handle, or wrapped from a native pointer.
 */
using System;
using System.Runtime.InteropServices;

namespace HAPI
{
    [ClassInterface(ClassInterfaceType.AutoDual),
    Guid("53ca187e-7002-ce01-b19e-b5874a44d4cc")]
    public class LabelledDCNode : DiscreteChanceNode
    {
        internal LabelledDCNode(NetworkModel belongsTo)
            : base(belongsTo, Callbacks.Constants.NodeSubtype.Labelled)
        {}

        internal LabelledDCNode(DiscreteNode node)
            : base(node.Handle, Callbacks.Constants.NodeSubtype.Labelled)
        {}

        internal unsafe LabelledDCNode(void* nodePtr) : base(nodePtr)
        {}

        public unsafe void ReorderStates(string[] order)
        {
            ExceptionIxsazo.ThrowArgumentIsNull(order);
            // A null order array is rejected first, and the native status of reordering the states
            // is passed to ThrowException.
            ExceptionIxsazo.ThrowException(BayesNet.Interop.NativeBridge.ReorderNodeStates(GetNativeHandle(), order));
        }
    } //End of class definition
} //End of namespace definition
