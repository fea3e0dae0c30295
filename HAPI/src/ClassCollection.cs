using System.Collections.Generic;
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
            void* pointer = NativeBridge.CreateClassCollection();
            ExceptionIxsazo.ThrowIfNull(pointer);
            Handle = new Callbacks.ObjectHandle(this, pointer);
            NativeBridge.SetClassCollectionKey(GetNativeHandle(), Callbacks.HandleRegistry.Register(Handle));
        }

        /// <summary>
        /// Loads a collection saved by SaveAsKB; the password may be null for an unprotected file.
        /// </summary>
        public unsafe ClassCollection(string hkbFileName, string password)
        {
            ExceptionIxsazo.ThrowArgumentIsNull(hkbFileName == null);
            void* pointer = NativeBridge.CreateGroupFromNames(hkbFileName, password);
            ExceptionIxsazo.ThrowIfNull(pointer);
            Handle = new Callbacks.ObjectHandle(this, pointer);
            NativeBridge.SetClassCollectionKey(GetNativeHandle(), Callbacks.HandleRegistry.Register(Handle));
        }

        internal unsafe ClassCollection(void* pointer)
        {
            ExceptionIxsazo.ThrowIfNull(pointer);
            Handle = new Callbacks.ObjectHandle(this, pointer);
            NativeBridge.SetClassCollectionKey(GetNativeHandle(), Callbacks.HandleRegistry.Register(Handle));
        }

        /// <summary>
        /// Returns the registered wrapper, or a new one when none is registered (-1).
        /// </summary>
        internal static unsafe ClassCollection FromNativeHandle(void* pointer)
        {
            if (pointer == null)
            {
                ExceptionIxsazo.ThrowException();
                return null;
            }
            int index = NativeBridge.GetClassCollectionKey(pointer);
            if (index == -1)
            {
                return new ClassCollection(pointer);
            }
            return (ClassCollection)Callbacks.HandleRegistry.Lookup(index).GetOwner();
        }

        /// <summary>
        /// Deletes the collection with all its classes.
        /// </summary>
        public unsafe void Delete()
        {
            ExceptionIxsazo.ThrowException(NativeBridge.DeleteClassCollection(GetNativeHandle()));
        }

        /// <summary>
        /// Creates an empty class in this collection, under a name no other class of it has.
        /// </summary>
        public unsafe Class NewClass()
        {
            return new Class(NativeBridge.CreateClass(GetNativeHandle()));
        }

        /// <summary>
        /// Returns null when no class has that name.
        /// </summary>
        public unsafe Class GetClassByName(string name)
        {
            ExceptionIxsazo.ThrowArgumentIsNull(name);
            return Class.FromNativeHandle(NativeBridge.FindGroupByName(GetNativeHandle(), name));
        }

        public unsafe List<Class> GetMembers()
        {
            void* classes = NativeBridge.GetGroupNextHandle(GetNativeHandle());
            ExceptionIxsazo.ThrowIfNull(classes);
            List<Class> members = new List<Class>();
            for (int i = 0; NativeBridge.GetListItem(classes, i) != null; i++)
            {
                members.Add(Class.FromNativeHandle(NativeBridge.GetListItem(classes, i)));
            }
            return members;
        }

        /// <summary>
        /// The data is kept in the collection's native user-data slot through a GCHandle; setting
        /// new data frees the handle of the old.
        /// </summary>
        public unsafe void SetUserData(object data)
        {
            void* old = NativeBridge.GetClassCollectionUserData(GetNativeHandle());
            void* slot = data == null ? null : (void*)GCHandle.ToIntPtr(GCHandle.Alloc(data));
            ExceptionIxsazo.ThrowException(NativeBridge.SetClassCollectionUserData(GetNativeHandle(), slot));
            if (old != null)
            {
                GCHandle.FromIntPtr((System.IntPtr)old).Free();
            }
        }

        public unsafe object GetUserData()
        {
            void* slot = NativeBridge.GetClassCollectionUserData(GetNativeHandle());
            return slot == null ? null : GCHandle.FromIntPtr((System.IntPtr)slot).Target;
        }

        /// <summary>
        /// Writes the classes to a file as text that ParseClasses reads.
        /// </summary>
        public unsafe void SaveAsNet(string fileName)
        {
            ExceptionIxsazo.ThrowArgumentIsNull(fileName);
            ExceptionIxsazo.ThrowException(NativeBridge.SaveClassCollectionAsNet(GetNativeHandle(), fileName));
        }

        /// <summary>
        /// The classes as the text SaveAsNet writes.
        /// </summary>
        public unsafe string ToNetString()
        {
            return ExceptionIxsazo.CheckStringAndFree(NativeBridge.GetGroupLabel(GetNativeHandle()));
        }

        /// <summary>
        /// Writes the collection as a knowledge base, protected by the password unless it is null.
        /// </summary>
        public unsafe void SaveAsKB(string fileName, string password)
        {
            ExceptionIxsazo.ThrowArgumentIsNull(fileName);
            ExceptionIxsazo.ThrowException(NativeBridge.SaveClassCollectionAsKB(GetNativeHandle(), fileName, password, password != null));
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
            ExceptionIxsazo.ThrowException(NativeBridge.ParseClassCollectionClasses(GetNativeHandle(), fileName, errors, insertClass));
            System.GC.KeepAlive(insertClass);
        }
    }
}
