/*
 * Wraps a native node that lives in a home class and instantiates another class, letting callers
 * bind its formal inputs to actual nodes, read its outputs and swap the instantiated class. Most
 * methods follow one path: check arguments for null and liveness, call the native bridge with
 * native handles, then turn the native result into an exception or a managed wrapper through the
 * ExceptionIxsazo helpers and FromNativeHandle.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace HAPI
{
    /// <summary>
    /// Node instantiated in object oriented Ixsazo.
    /// </summary>
    [GuidAttribute("F4C6C3CB-2F6F-8272-907A-3F8D58CF15E6")]
    [ClassInterfaceAttribute(ClassInterfaceType.AutoDual)]
    public class InstanceNode : Node
    {
        /// <summary>
        /// Both classes are validated before the native call so that a null or dead class raises a
        /// managed exception rather than passing a bad handle across.
        /// </summary>
        internal unsafe InstanceNode(Class home, Class instanceOf)
        {
            // home and instanceOf are checked in one condition, so the exception does not tell
            // which of them was null.
            ExceptionIxsazo.ThrowArgumentIsNull(home == null || instanceOf == null);
            ExceptionIxsazo.ThrowArgumentNotAlive(!home.IsAlive() || !instanceOf.IsAlive());
            void* pointer;
            pointer = BayesNet.Interop.NativeBridge.CreateInstanceNode(home.GetNativeHandle(), instanceOf.GetNativeHandle());
            ExceptionIxsazo.ThrowIfNull(pointer);
            this.Handle = new Callbacks.ObjectHandle(this, pointer);
            // SetNodeKey runs only after Handle is assigned, so the key written to the native node
            // is the registry entry for this wrapper.
            BayesNet.Interop.NativeBridge.SetNodeKey(GetNativeHandle(), Callbacks.HandleRegistry.Register(this.Handle));
        }
        internal unsafe InstanceNode(void* pointer) : base(pointer)
        {
        }
        /// <summary>
        /// Category and kind are fixed answers and do not query the native node.
        /// </summary>
        public override Node.Category GetCategory()
        {
            Node.Category a;
            a = Node.Category.H_CATEGORY_INSTANCE;
            return a;
        }
        public override Node.Kind GetKind()
        {
            Node.Kind a;
            a = Node.Kind.H_KIND_DISCRETE;
            return a;
        }
        /// <summary>
        /// Returns the actual node bound to formalInput on this instance; the native pointer is
        /// passed to ThrowIfNull before being mapped to a managed Node.
        /// </summary>
        public Node GetInput(Node formalInput)
        {
            ExceptionIxsazo.ThrowArgumentIsNull(formalInput);
            ExceptionIxsazo.ThrowArgumentNotAlive(!formalInput.IsAlive());
            Node a;
            unsafe {
                void* pointer;
                pointer = BayesNet.Interop.NativeBridge.GetInstanceNodeInput(GetNativeHandle(), formalInput.GetNativeHandle());
                ExceptionIxsazo.ThrowIfNull(pointer);
                a = Node.FromNativeHandle(pointer);
            }
            return a;
        }
        /// <summary>
        /// Get class instantiated.
        /// </summary>
        /// <returns>Class of instance.</returns>
        public Class GetInstanceClass()
        {
            // Reads the class this node instantiates and maps its native handle to the managed
            // Class wrapper.
            Class a;
            unsafe {
                void* pointer;
                pointer = BayesNet.Interop.NativeBridge.GetNodeInstanceHandle(GetNativeHandle());
                ExceptionIxsazo.ThrowIfNull(pointer);
                a = Class.FromNativeHandle(pointer);
            }
            return a;
        }
        public Node GetOutput(Node output)
        {
            ExceptionIxsazo.ThrowArgumentIsNull(output);
            ExceptionIxsazo.ThrowArgumentNotAlive(!output.IsAlive());
            Node a;
            unsafe {
                // Unlike GetInput, the native pointer goes straight to Node.FromNativeHandle with
                // no separate ThrowIfNull step, so a null result is handled however
                // FromNativeHandle handles it.
                a = Node.FromNativeHandle(BayesNet.Interop.NativeBridge.GetNodeSharedHandle(GetNativeHandle(), output.GetNativeHandle()));
            }
            return a;
        }
        /// <summary>
        /// Get outputs.
        /// </summary>
        /// <returns>List of output nodes.</returns>
        public NodeList GetOutputs()
        {
            // Looks up the instantiated class first, then builds a NodeList from the native handle
            // obtained for that class; each call returns a new list object.
            NodeList a;
            unsafe {
                void* pointer;
                pointer = BayesNet.Interop.NativeBridge.GetNodeInstanceHandle(GetNativeHandle());
                ExceptionIxsazo.ThrowIfNull(pointer);
                a = new NodeList(BayesNet.Interop.NativeBridge.GetTableBaseHandle(pointer));
            }
            return a;
        }
        public void SetInput(Node formalInput, Node actualInput)
        {
            // Both nodes must be non-null and alive; the native status of the binding is then
            // checked by ThrowException.
            ExceptionIxsazo.ThrowArgumentIsNull(formalInput == null || actualInput == null);
            ExceptionIxsazo.ThrowArgumentNotAlive(!formalInput.IsAlive() || !actualInput.IsAlive());
            unsafe {
                ExceptionIxsazo.ThrowException(BayesNet.Interop.NativeBridge.SetInstanceNodeInput(GetNativeHandle(), formalInput.GetNativeHandle(), actualInput.GetNativeHandle()));
            }
        }
        /// <summary>
        /// newClass is checked for null and liveness before the native substitution, whose status
        /// ThrowException checks.
        /// </summary>
        public void SubstituteClass(Class newClass)
        {
            ExceptionIxsazo.ThrowArgumentIsNull(newClass);
            ExceptionIxsazo.ThrowArgumentNotAlive(!newClass.IsAlive());
            unsafe {
                ExceptionIxsazo.ThrowException(BayesNet.Interop.NativeBridge.SubstituteInstanceNodeClass(GetNativeHandle(), newClass.GetNativeHandle()));
            }
        }
        /// <summary>
        /// Removes the binding for formalInput on this instance; the same null and liveness checks
        /// as SetInput apply.
        /// </summary>
        public void UnsetInput(Node formalInput)
        {
            ExceptionIxsazo.ThrowArgumentIsNull(formalInput);
            ExceptionIxsazo.ThrowArgumentNotAlive(!formalInput.IsAlive());
            unsafe {
                ExceptionIxsazo.ThrowException(BayesNet.Interop.NativeBridge.UnsetInstanceNodeInput(GetNativeHandle(), formalInput.GetNativeHandle()));
            }
        }
    }
}
