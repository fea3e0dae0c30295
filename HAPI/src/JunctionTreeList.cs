/*
 * Holds junction tree wrappers in a generic list exposed to COM through
 * ExceptionState.IJunctionTreeList. The native constructor follows a linked chain from a first
 * pointer, mapping each element through JunctionTree.FromNativeHandle, which returns the
 * registered wrapper when the native key is set instead of creating another.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using static HAPI.ExceptionState;

namespace HAPI
{
    /// <summary>
    /// List of junction trees.
    /// </summary>
    [GuidAttribute("95F0A0B5-111C-9F8F-222E-F096F312AC8F")]
    [ComDefaultInterface(typeof(ExceptionState.IJunctionTreeList))]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    public class JunctionTreeList : List<JunctionTree>, ExceptionState.IJunctionTreeList
    {
        /// <summary>
        /// Construct a list of junction trees.
        /// </summary>
        public JunctionTreeList()
        {
        }
        /// <summary>
        /// Each successor comes from GetSampleHandle and the loop stops at the first null; for a
        /// chain A to B to null the list becomes A, B.
        /// </summary>
        internal unsafe JunctionTreeList(void* first)
        {
            // A null first pointer is given to ThrowIfNull before the loop, which on its own would
            // simply yield an empty list.
            ExceptionIxsazo.ThrowIfNull(first);
            void* current;
            current = first;
            while (current != null)
            {
                this.Add(JunctionTree.FromNativeHandle(current));
                current = BayesNet.Interop.NativeBridge.GetSampleHandle(current);
            }
        }
        /// <summary>
        /// Returns a new list with each tree's Handle in list order; the handles are the trees' own
        /// objects.
        /// </summary>
        internal List<Callbacks.ObjectHandle> GetHandles()
        {
            List<Callbacks.ObjectHandle> a;
            a = new List<Callbacks.ObjectHandle>();
            foreach (JunctionTree tree in this)
            {
                a.Add(tree.Handle);
            }
            return a;
        }
        public new System.Collections.IEnumerator GetEnumerator()
        {
            System.Collections.IEnumerator a;
            a = base.GetEnumerator();
            return a;
        }
        JunctionTree ExceptionState.IJunctionTreeList.this[int index]
        {
            get
            {
                JunctionTree a;
                a = this[index];
                return a;
            }
            set
            {
                this[index] = value;
            }
        }
        int ExceptionState.IJunctionTreeList.IndexOf(JunctionTree item, int index)
        {
            int a;
            // Resolves to List.IndexOf, so there is no recursion; -1 means the tree was not found
            // from index onward.
            a = IndexOf(item, index);
            return a;
        }
        int ExceptionState.IJunctionTreeList.IndexOf(JunctionTree item, int index, int count)
        {
            int a;
            a = IndexOf(item, index, count);
            return a;
        }
        void ExceptionState.IJunctionTreeList.Reverse()
        {
            // Names List.Reverse, reversing the elements in place; the explicit member is not
            // reached this way, so the call does not recurse.
            this.Reverse();
        }
    }
}
