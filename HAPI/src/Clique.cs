/*
 * Wraps one clique of a native junction tree and keeps a single managed wrapper per native clique.
 * The constructor stores a registry key on the native clique, and FromNativeHandle reads that key
 * back: -1 creates and registers a new wrapper, and any other key returns the existing one.
 * GetNativeHandle throws once the registry has invalidated the handle, and GetMembers and
 * GetJunctionTree ask the engine each time they are called.
 */
using System.Runtime.InteropServices;
using BayesNet.Interop;

namespace HAPI
{
    /// <summary>
    /// A clique of a junction tree.
    /// </summary>
    [GuidAttribute("7F1A3C5E-9B2D-4E68-A0C4-1D8E6B3F5A92")]
    [ClassInterfaceAttribute(ClassInterfaceType.AutoDual)]
    public class Clique
    {
        internal Callbacks.ObjectHandle Handle;

        internal unsafe void* GetNativeHandle()
        {
            if (!Handle.IsAlive())
            {
                throw new ExceptionObjectNotAlive();
            }
            return Handle.GetPointer();
        }

        public bool IsAlive()
        {
            return Handle.IsAlive();
        }

        internal unsafe Clique(void* pointer)
        {
            ExceptionIxsazo.ThrowIfNull(pointer);
            Handle = new Callbacks.ObjectHandle(this, pointer);
            // The key must be stored here, before any later FromNativeHandle on this pointer, or
            // that call would build a second wrapper.
            NativeBridge.SetCliqueKey(GetNativeHandle(), Callbacks.HandleRegistry.Register(Handle));
        }

        internal static unsafe Clique FromNativeHandle(void* pointer)
        {
            if (pointer == null)
            {
                ExceptionIxsazo.ThrowException();
                return null;
            }
            int index = NativeBridge.GetCliqueKey(pointer);
            if (index == -1)
            {
                return new Clique(pointer);
            }
            // A stored key returns the owner of the registered handle, so repeated lookups share
            // one wrapper.
            return (Clique)Callbacks.HandleRegistry.Lookup(index).GetOwner();
        }

        public unsafe NodeList GetMembers()
        {
            return new NodeList(NativeBridge.GetCliqueHandle(GetNativeHandle()));
        }

        public unsafe JunctionTree GetJunctionTree()
        {
            return JunctionTree.FromNativeHandle(NativeBridge.GetCliqueParentHandle(GetNativeHandle()));
        }
    }
}
