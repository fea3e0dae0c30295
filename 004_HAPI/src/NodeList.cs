using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using HAPI;

namespace HAPI
{
    /// <summary>
    /// Node list exposed to scripting clients through the INodeList interface only, since there is
    /// no class interface.
    /// </summary>
    [ComDefaultInterface(typeof(IxsazoState.INodeList))]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("165cbc1c-e509-caa2-b78e-5293bd48877f")]
    public class NodeList : List<Node>, IxsazoState.INodeList
    {
        internal NodeList()
        {
        }

        /// <summary>
        /// Reads a null-terminated native list, fetching elements by index until it gets null; an
        /// empty list gives no nodes.
        /// </summary>
        internal unsafe NodeList(void* nativeList)
        {
            ExceptionIxsazo.ThrowIfNull(nativeList);
            int a;
            void* b = NativeApi.GetNodeListElement(nativeList, 0);
            a = 1;
            while (b != null)
            {
                Add(Node.FromNative(b));
                b = NativeApi.GetNodeListElement(nativeList, a);
                a = a + 1;
            }
        }

        /// <summary>
        /// Calling GetNativePointer checks that each node is still alive, so a dead node throws
        /// before any handles are collected.
        /// </summary>
        internal unsafe List<NativeHandle> GetHandles()
        {
            List<NativeHandle> e = new List<NativeHandle>();
            foreach (Node d in this)
            {
                d.GetNativePointer();
                e.Add(d.Handle);
            }
            return e;
        }

        /// <summary>
        /// Non-generic enumerator for COM clients, which cannot use the generic one.
        /// </summary>
        public new System.Collections.IEnumerator GetEnumerator()
        {
            return (System.Collections.IEnumerator)base.GetEnumerator();
        }

        Node IxsazoState.INodeList.this[int a]
        {
            get { Node b = base[a]; return b; }
            set { base[a] = value; }
        }

        int IxsazoState.INodeList.IndexOf(Node a, int b)
        {
            return base.IndexOf(a, b);
        }

        int IxsazoState.INodeList.IndexOf(Node a, int b, int c)
        {
            return base.IndexOf(a, b, c);
        }

        void IxsazoState.INodeList.Reverse()
        {
            base.Reverse();
        }
    }
}
