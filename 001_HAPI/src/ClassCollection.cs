using System.Runtime.InteropServices;
using BayesNet.Interop;

namespace HAPI
{
    /// <summary>
    /// A set of classes that may instantiate each other.
    /// </summary>
    [GuidAttribute("D3B5F7A9-1C2E-4B60-9A84-7E6F5D3C2B10")]
    [ClassInterfaceAttribute(ClassInterfaceType.AutoDual)]
    public class ClassCollection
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

        public unsafe ClassCollection()
        {
            void* pointer = NativeBridge.AllocateModel();
            ExceptionIxsazo.ThrowIfNull(pointer);
            Handle = new Callbacks.ObjectHandle(this, pointer);
            NativeBridge.SelectGroupAt(GetNativeHandle(), Callbacks.HandleRegistry.Register(Handle));
        }

        public unsafe void Delete()
        {
            ExceptionIxsazo.ThrowException(NativeBridge.GetGroupOutcome(GetNativeHandle()));
        }

        /// <summary>
        /// Parses the classes of a file into this collection. A class the file instantiates but
        /// does not define is asked for through the listener's InsertClass; parse errors go to
        /// its ParseError.
        /// </summary>
        public unsafe void ParseClasses(string fileName, ClassParseListener parseListener)
        {
            ExceptionIxsazo.ThrowArgumentIsNull(fileName == null || parseListener == null);
            Callbacks.NotifyCallback errors = ParseErrorCallbackFactory.GetParseErrorCallback(parseListener);
            Callbacks.LogCallback insertClass = delegate(string className, void* context) { parseListener.InsertClass(className, this); };
            ExceptionIxsazo.ThrowException(NativeBridge.ParseGroupClasses(GetNativeHandle(), fileName, errors, insertClass));
            System.GC.KeepAlive(insertClass);
        }
    }
}
