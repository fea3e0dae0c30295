using System.Runtime.InteropServices;
using BayesNet.Interop;

namespace HAPI
{
    /// <summary>
    /// A class of an object-oriented network: a network whose instances are nodes of other
    /// classes.
    /// </summary>
    [GuidAttribute("4A8C2E61-7B9D-4F03-8E15-C6A2D4B9F027")]
    [ClassInterfaceAttribute(ClassInterfaceType.AutoDual)]
    public class Class : NetworkModel
    {
        internal unsafe Class(void* pointer)
        {
            ExceptionIxsazo.ThrowIfNull(pointer);
            Handle = new Callbacks.ObjectHandle(this, pointer);
            NativeBridge.SetDomainKey(GetNativeHandle(), Callbacks.HandleRegistry.Register(Handle));
        }

        /// <summary>
        /// Returns the registered wrapper, or a new one when none is registered (-1).
        /// </summary>
        internal static unsafe Class FromNativeHandle(void* pointer)
        {
            if (pointer == null)
            {
                ExceptionIxsazo.ThrowException();
                return null;
            }
            int index = NativeBridge.GetDomainKey(pointer);
            if (index == -1)
            {
                return new Class(pointer);
            }
            return (Class)Callbacks.HandleRegistry.Lookup(index).GetOwner();
        }

        /// <summary>
        /// A class that other classes instantiate cannot be deleted.
        /// </summary>
        public override unsafe void Delete()
        {
            ExceptionIxsazo.ThrowException(NativeBridge.DeleteClass(GetNativeHandle()));
        }

        /// <summary>
        /// Class names are unique in their collection.
        /// </summary>
        public unsafe void SetName(string name)
        {
            ExceptionIxsazo.ThrowArgumentIsNull(name);
            ExceptionIxsazo.ThrowException(NativeBridge.SetClassName(GetNativeHandle(), name));
        }

        public unsafe ClassCollection GetClassCollection()
        {
            return ClassCollection.FromNativeHandle(NativeBridge.GetTableParentHandle(GetNativeHandle()));
        }

        public unsafe NodeList GetInputs()
        {
            return new NodeList(NativeBridge.GetClassInputs(GetNativeHandle()));
        }

        /// <summary>
        /// The instance nodes, in the classes of this class's collection, that instantiate this
        /// class.
        /// </summary>
        public unsafe NodeList GetInstances()
        {
            return new NodeList(NativeBridge.GetClassInstances(GetNativeHandle()));
        }

        /// <summary>
        /// Creates in this class an instance node of instanceOf, a class of the same collection
        /// that does not instantiate this class.
        /// </summary>
        public InstanceNode NewInstance(Class instanceOf)
        {
            return new InstanceNode(this, instanceOf);
        }
    }
}
