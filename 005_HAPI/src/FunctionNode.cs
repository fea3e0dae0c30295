/*
 * Node wrapper for the function category and the other kind. It is either created in a
 * NetworkModel as a labelled subtype or wrapped around an existing native node pointer. Each value
 * getter reads through GetNativeHandle and then runs an ExceptionIxsazo check before returning.
 */
using System;
using System.Runtime.InteropServices;

namespace HAPI
{
    [ClassInterface(ClassInterfaceType.AutoDual),
    Guid("5687a8df-b3f4-c866-86b6-392da3011522")]
    public class FunctionNode : Node
    {
        internal FunctionNode(NetworkModel belongsTo)
            : base(belongsTo, Callbacks.Constants.NodeCategory.Function, Callbacks.Constants.NodeKind.Other,
                   Callbacks.Constants.NodeSubtype.Labelled)
        {}

        internal unsafe FunctionNode(void* nodePtr) : base(nodePtr)
        {}

        public override Node.Category GetCategory()
        {
            return Node.Category.H_CATEGORY_FUNCTION;
        }

        public override Node.Kind GetKind()
        {
            return Node.Kind.H_KIND_OTHER;
        }

        public unsafe double GetValue()
        {
            double value = BayesNet.Interop.NativeBridge.GetNodeCost(GetNativeHandle());
            // The status check runs after the native read, so a failure from that call is reported
            // before the value reaches the caller.
            ExceptionIxsazo.ThrowException();
            return value;
        }

        public unsafe double GetPredictedValue(long time)
        {
            // The time is narrowed with IntegerConverter.prune before the native call, and a
            // negative result is passed to ThrowIfUnderZero.
            double value = BayesNet.Interop.NativeBridge.GetNodeStateOffset(GetNativeHandle(), IntegerConverter.prune(time));
            ExceptionIxsazo.ThrowIfUnderZero(value);
            return value;
        }

        public unsafe double GetSampledValue()
        {
            double value = BayesNet.Interop.NativeBridge.GetNodeSampledValue(GetNativeHandle());
            ExceptionIxsazo.ThrowException();
            return value;
        }
    } //End of class definition
} //End of namespace definition
