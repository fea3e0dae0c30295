/*
 * Node list that is either empty or filled from a native node list, and is also exposed to COM
 * through the INodeList interface.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using HAPI;

namespace HAPI
{
    [ComDefaultInterface(typeof(IxsazoState.INodeList))]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("165cbc1c-e509-caa2-b78e-5293bd48877f")]
    public class NodeList : List<Node>, IxsazoState.INodeList
    {
        internal NodeList()
        {
        }

        /// <summary>
        /// Reads native elements by index until one comes back null. A list of two nodes reads
        /// index 0, then 1, then stops at the null from index 2. Each element is wrapped or found
        /// through Node.FromNative.
        /// </summary>
        internal unsafe NodeList(void* nativeList)
        {
            ExceptionIxsazo.ThrowIfNull(nativeList);
            int index;
            void* element = NativeApi.GetNodeListElement(nativeList, 0);
            index = 1;
            while (element != null)
            {
                Add(Node.FromNative(element));
                element = NativeApi.GetNodeListElement(nativeList, index);
                index = index + 1;
            }
        }

        /// <summary>
        /// Collects the handles of all nodes in list order for passing to native calls.
        /// </summary>
        internal unsafe List<NativeHandle> GetHandles()
        {
            List<NativeHandle> handles = new List<NativeHandle>();
            foreach (Node node in this)
            {
                // The returned pointer is discarded; the call is made only for the liveness check
                // inside GetNativePointer.
                node.GetNativePointer();
                handles.Add(node.Handle);
            }
            return handles;
        }

        /// <summary>
        /// This hides the generic enumerator, so a foreach over a NodeList, like the one in
        /// GetHandles, gets object elements and casts each one to Node.
        /// </summary>
        public new System.Collections.IEnumerator GetEnumerator()
        {
            return (System.Collections.IEnumerator)base.GetEnumerator();
        }

        /// <summary>
        /// The explicit INodeList members map straight onto the matching List&lt;Node&gt; members.
        /// </summary>
        Node IxsazoState.INodeList.this[int index]
        {
            get { return base[index]; }
            set { base[index] = value; }
        }

        int IxsazoState.INodeList.IndexOf(Node item, int index)
        {
            return base.IndexOf(item, index);
        }

        int IxsazoState.INodeList.IndexOf(Node item, int index, int count)
        {
            return base.IndexOf(item, index, count);
        }

        void IxsazoState.INodeList.Reverse()
        {
            base.Reverse();
        }
    }
}
