using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Core;
using Native;
using System.Collections;

namespace HAPI
{
    /// <summary>
    /// <para>A <c>NodeList</c> object represents a list of nodes. This is an ordered collection
    /// of nodes (sometimes called a sequence), meaning that each node has a specific
    /// index in the list.</para>
    /// </summary>
    ///
    /// <remarks>
    /// <para>Note that a node can be contained more than once.</para>
    /// </remarks>
    [GuidAttribute(@"b35cd025-0e1d-6800-06b4-1ed556c3faea"),
    ClassInterface(ClassInterfaceType.None),
    ComDefaultInterface(typeof(Bindings.INodeList))]
    public class NodeList
        : System.Collections.Generic.List<Node>,
            Bindings.INodeList
    {
        // Internal constructors

        internal NodeList ()
        {
        }


        /// <summary>
        /// The native list ends at its first null element; element 0 is read first and i then
        /// counts from 1.
        /// </summary>
        internal unsafe NodeList (void *listPointer)
        {
            ExceptionIxsazo.ThrowIfNull (listPointer);
            void *nodePointer = NativeMethods.GetListElement (listPointer, 0);
            for (int i = 1; nodePointer != null; nodePointer =
                    NativeMethods.GetListElement (listPointer, (i++))) {
                // Goes through FromNativePointer so a node that already has a wrapper keeps the
                // same object.
                Add (Node.FromNativePointer (nodePointer));
            }
        }


        // Internal methods

        internal unsafe List<NativeHandle> GetHandles ()
        {
            List<NativeHandle> handles =
                    new List<NativeHandle> ();
            foreach (Node node in this) {
                // Called only for its liveness check, so a dead node throws before its handle is
                // collected.
                node.GetNativePointer ();
                handles.Add (node.Handle);
            }
            return handles;
        }


        /// <summary>
        /// <para>Returns an enumerator that iterates through a collection.</para>
        /// </summary>
        ///
        /// <returns>An IEnumerator object that can be used to iterate through the collection.</returns>
        public System.Collections.IEnumerator GetEnumerator ()
        {
            // The non-generic enumerator is exposed so COM clients can enumerate the list.
            System.Collections.IEnumerator enumerator =
                    (IEnumerator) base.GetEnumerator ();
            return enumerator;
        }


        /// <summary>
        /// Explicit members of the COM interface; each forwards to the matching List method.
        /// </summary>
        Node Bindings.INodeList.this[int index] {
            get {
                Node node = this [index];
                return node;
            }
            set {
                this [index] = value;
            }
        }

        /// <summary>
        /// Searches from the given index to the end of the list; -1 means the node was not found.
        /// </summary>
        int Bindings.INodeList.IndexOf(Node item,
                             int index)
        {
            int position = IndexOf (item, index);
            return position;
        }


        /// <summary>
        /// Searches only count elements starting at index; -1 means the node was not found.
        /// </summary>
        int Bindings.INodeList.IndexOf(Node item,
                             int index,
                             int count)
        {
            int position =
                    IndexOf (item, index, count);
            return position;
        }


        void Bindings.INodeList.Reverse()
        {
            Reverse ();
        }
    }
}
