using System.Runtime.InteropServices;
using BayesNet.Interop;

namespace HAPI
{
    /// <summary>
    /// What a domain and a class have in common: a native network of nodes with a name,
    /// attributes, a node size and user data.
    /// </summary>
    [GuidAttribute("2E6F7A52-8C1B-4D0E-9B7A-5C3D1E2F4A60")]
    [ClassInterfaceAttribute(ClassInterfaceType.AutoDual)]
    public abstract class NetworkModel
    {
        /// <summary>
        /// The numbers are cast straight to EdgeConstraint for the native edge-constraint calls.
        /// </summary>
        public enum Constraint : int
        {
            H_CONSTRAIN_NONE = 100,
            H_CONSTRAIN_EDGE_REQUIRED = 101,
            H_CONSTRAIN_EDGE_FORBIDDEN = 102,
            H_CONSTRAIN_P = 103,
            H_CONSTRAIN_C = 104,
            H_CONSTRAIN_NOT_P = 105,
            H_CONSTRAIN_NOT_C = 106,
            H_CONSTRAIN_ERROR = 107,
        }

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

        public abstract void Delete();

        public unsafe NodeList GetNodes()
        {
            return new NodeList(NativeBridge.GetModelRootHandle(GetNativeHandle()));
        }

        /// <summary>
        /// Returns null when no node has that name.
        /// </summary>
        public unsafe Node GetNodeByName(string name)
        {
            ExceptionIxsazo.ThrowArgumentIsNull(name);
            return Node.FromNativeHandle(NativeBridge.GetModelChildByName(GetNativeHandle(), name));
        }

        public unsafe string GetName()
        {
            return ExceptionIxsazo.CheckString(NativeBridge.GetModelName(GetNativeHandle()));
        }

        public unsafe string GetAttribute(string key)
        {
            ExceptionIxsazo.ThrowArgumentIsNull(key);
            return ExceptionIxsazo.CheckString(NativeBridge.GetModelPropertyValue(GetNativeHandle(), key));
        }

        /// <summary>
        /// A null value removes the attribute.
        /// </summary>
        public unsafe void SetAttribute(string key, string value)
        {
            ExceptionIxsazo.ThrowArgumentIsNull(key);
            ExceptionIxsazo.ThrowException(NativeBridge.SetDomainAttribute(GetNativeHandle(), key, value));
        }

        public unsafe ExceptionState.IAttributeList GetAttributes()
        {
            ExceptionState.AttributeList attributes = new ExceptionState.AttributeList();
            attributes.AddRange(Attribute.GetArray(NativeBridge.GetModelHandle(GetNativeHandle())));
            return attributes;
        }

        /// <summary>
        /// The size in which nodes are drawn: X is the width and Y the height.
        /// </summary>
        public unsafe ExceptionState.IPoint GetNodeSize()
        {
            ulong width, height;
            ExceptionIxsazo.ThrowException(NativeBridge.GetDomainNodeSize(GetNativeHandle(), &width, &height));
            return new ExceptionState.Point((int)width, (int)height);
        }

        public unsafe void SetNodeSize(ExceptionState.IPoint size)
        {
            ExceptionIxsazo.ThrowArgumentIsNull(size);
            ExceptionIxsazo.ThrowException(NativeBridge.SetDomainNodeSize(GetNativeHandle(), IntegerConverter.prune(size.X), IntegerConverter.prune(size.Y)));
        }

        /// <summary>
        /// The data is kept in the network's native user-data slot through a GCHandle; setting new
        /// data frees the handle of the old.
        /// </summary>
        public unsafe void SetUserData(object data)
        {
            void* old = NativeBridge.GetDomainUserData(GetNativeHandle());
            void* slot = data == null ? null : (void*)GCHandle.ToIntPtr(GCHandle.Alloc(data));
            ExceptionIxsazo.ThrowException(NativeBridge.SetDomainUserData(GetNativeHandle(), slot));
            if (old != null)
            {
                GCHandle.FromIntPtr((System.IntPtr)old).Free();
            }
        }

        public unsafe object GetUserData()
        {
            void* slot = NativeBridge.GetDomainUserData(GetNativeHandle());
            return slot == null ? null : GCHandle.FromIntPtr((System.IntPtr)slot).Target;
        }

        /// <summary>
        /// Writes the network to a file as text that Domain(string, ParseListener) reads.
        /// </summary>
        public unsafe void SaveAsNet(string fileName)
        {
            ExceptionIxsazo.ThrowArgumentIsNull(fileName);
            ExceptionIxsazo.ThrowException(NativeBridge.SaveDomainAsNet(GetNativeHandle(), fileName));
        }

        /// <summary>
        /// The network as the text SaveAsNet writes.
        /// </summary>
        public unsafe string ToNetString()
        {
            return ExceptionIxsazo.CheckStringAndFree(NativeBridge.GetModelDescription(GetNativeHandle()));
        }

        /// <summary>
        /// Generates the table of every node that has a model.
        /// </summary>
        public unsafe void GenerateTables()
        {
            ExceptionIxsazo.ThrowException(NativeBridge.GenerateDomainTables(GetNativeHandle()));
        }
    }
}
