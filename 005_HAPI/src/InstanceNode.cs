/*
 * Node wrapper for an instance of one class placed inside another class, reporting the instance
 * category and the discrete kind. A new instance is created natively, wrapped in an ObjectHandle
 * and registered, and the registry index is stored as the native node's key; other instances are
 * wrapped from an existing native pointer. The other methods map the instance class's formal input
 * and output nodes to the nodes tied to this instance. Each of them checks its node arguments for
 * null and liveness before reading native handles.
 */
using System;
using System.Runtime.InteropServices;

namespace HAPI
{
    [ClassInterface(ClassInterfaceType.AutoDual),
    Guid("b042230a-8d52-edbf-d3da-f10f34bd7426")]
    public class InstanceNode : Node
    {
        internal unsafe InstanceNode(Class home, Class instanceOf)
        {
            // The null check comes first because the next line calls IsAlive on both arguments.
            ExceptionIxsazo.ThrowArgumentIsNull(home == null || instanceOf == null);
            ExceptionIxsazo.ThrowArgumentNotAlive(!home.IsAlive() || !instanceOf.IsAlive());

            unsafe
            {
                void* result = BayesNet.Interop.NativeBridge.CreateInstanceNode(home.GetNativeHandle(), instanceOf.GetNativeHandle());
                ExceptionIxsazo.ThrowIfNull(result);
                // The handle must be created before GetNativeHandle is used on the next line, since
                // that method reads it.
                Handle = new Callbacks.ObjectHandle(this, result);
                // Register returns an index into Callbacks.HandleRegistry, and that index is
                // written as the native node's key.
                BayesNet.Interop.NativeBridge.SetNodeKey(GetNativeHandle(), Callbacks.HandleRegistry.Register(Handle));
            }
        }

        internal unsafe InstanceNode(void* nodePtr) : base(nodePtr)
        {}

        public override Node.Category GetCategory()
        {
            return Node.Category.H_CATEGORY_INSTANCE;
        }

        public override Node.Kind GetKind()
        {
            return Node.Kind.H_KIND_DISCRETE;
        }

        public unsafe Node GetInput(Node formalInput)
        {
            ExceptionIxsazo.ThrowArgumentIsNull(formalInput);
            ExceptionIxsazo.ThrowArgumentNotAlive(!formalInput.IsAlive());
            unsafe
            {
                void* result = BayesNet.Interop.NativeBridge.GetInstanceNodeInput(GetNativeHandle(), formalInput.GetNativeHandle());
                ExceptionIxsazo.ThrowIfNull(result);
                // A null native result is rejected before conversion, so Node.FromNativeHandle
                // only receives a non-null pointer.
                return Node.FromNativeHandle(result);
            }
        }

        public unsafe Class GetInstanceClass()
        {
            void* result = BayesNet.Interop.NativeBridge.GetNodeInstanceHandle(GetNativeHandle());
            ExceptionIxsazo.ThrowIfNull(result);
            return Class.FromNativeHandle(result);
        }

        public unsafe Node GetOutput(Node output)
        {
            ExceptionIxsazo.ThrowArgumentIsNull(output);
            ExceptionIxsazo.ThrowArgumentNotAlive(!output.IsAlive());
            unsafe
            {
                return Node.FromNativeHandle(BayesNet.Interop.NativeBridge.GetNodeSharedHandle(GetNativeHandle(), output.GetNativeHandle()));
            }
        }

        public unsafe NodeList GetOutputs()
        {
            // The instance handle is read first, and a null one is rejected before NodeList is
            // built from its table base handle.
            void* aPtr = BayesNet.Interop.NativeBridge.GetNodeInstanceHandle(GetNativeHandle());
            ExceptionIxsazo.ThrowIfNull(aPtr);
            return new NodeList(BayesNet.Interop.NativeBridge.GetTableBaseHandle(aPtr));
        }

        public unsafe void SetInput(Node formalInput, Node actualInput)
        {
            ExceptionIxsazo.ThrowArgumentIsNull(formalInput == null || actualInput == null);
            ExceptionIxsazo.ThrowArgumentNotAlive(!formalInput.IsAlive() || !actualInput.IsAlive());

            unsafe
            {
                // The native status from tying formalInput to actualInput is passed to
                // ExceptionIxsazo.ThrowException.
                ExceptionIxsazo.ThrowException(BayesNet.Interop.NativeBridge.SetInstanceNodeInput(GetNativeHandle(), formalInput.GetNativeHandle(), actualInput.GetNativeHandle()));
            }
        }

        public unsafe void SubstituteClass(Class newClass)
        {
            ExceptionIxsazo.ThrowArgumentIsNull(newClass);
            ExceptionIxsazo.ThrowArgumentNotAlive(!newClass.IsAlive());
            unsafe
            {
                // newClass must be non-null and alive, and the status of swapping the instance's
                // class is passed to ThrowException.
                ExceptionIxsazo.ThrowException(BayesNet.Interop.NativeBridge.SubstituteInstanceNodeClass(GetNativeHandle(), newClass.GetNativeHandle()));
            }
        }

        public unsafe void UnsetInput(Node formalInput)
        {
            ExceptionIxsazo.ThrowArgumentIsNull(formalInput);
            ExceptionIxsazo.ThrowArgumentNotAlive(!formalInput.IsAlive());
            unsafe
            {
                // Clears the input for formalInput after rejecting a null or dead node, then
                // routes the native status to ThrowException.
                ExceptionIxsazo.ThrowException(BayesNet.Interop.NativeBridge.UnsetInstanceNodeInput(GetNativeHandle(), formalInput.GetNativeHandle()));
            }
        }
    } //End of class definition
} //End of namespace definition
