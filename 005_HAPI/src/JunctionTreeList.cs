/*
 * List of JunctionTree wrappers exposed to COM through HVBA.IJunctionTreeList. The native
 * constructor walks a chain of native trees and turns each pointer into its shared wrapper.
 * GetHandles collects the wrappers' ObjectHandle objects.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace HAPI
{
    [ClassInterface(ClassInterfaceType.None),
    ComDefaultInterface(typeof(HVBA.IJunctionTreeList)),
    Guid("e7c581c0-6e6c-e3f2-ceee-92c45b24d6e0")]
    public class JunctionTreeList : List<JunctionTree>, HVBA.IJunctionTreeList
    {
        public JunctionTreeList()
            : base()
        {}

        internal unsafe JunctionTreeList(void* listPtr) : base()
        {
            unsafe
            {
                // A null start pointer is rejected, so a list built from native code always holds
                // at least one tree.
                ExceptionIxsazo.ThrowIfNull(listPtr);
                void* classPtr = listPtr;
                while ((void*)0 != classPtr)
                {
                    // FromNativeHandle reuses any wrapper already registered for the pointer, and
                    // GetSampleHandle supplies the next pointer until it returns null.
                    this.Add(JunctionTree.FromNativeHandle(classPtr));
                    classPtr = BayesNet.Interop.NativeBridge.GetSampleHandle(classPtr);
                }
            }
        }

        internal List<Callbacks.ObjectHandle> GetHandles()
        {
            // Returns a new list in the same order as the trees, so changing it leaves this list
            // unchanged.
            List<Callbacks.ObjectHandle> ixsazo = new List<Callbacks.ObjectHandle>();
            foreach (JunctionTree jt in this)
            {
                ixsazo.Add(jt.Handle);
            }

            return ixsazo;
        }

        public new IEnumerator GetEnumerator()
        {
            return base.GetEnumerator();
        }

        JunctionTree HVBA.IJunctionTreeList.this[Int32 index]
        {
            get {
                return base[index];
            }
            set {
                base[index] = value;
            }
        }

        Int32 HVBA.IJunctionTreeList.IndexOf(JunctionTree item, Int32 index)
        {
            return base.IndexOf(item, index);
        }

        Int32 HVBA.IJunctionTreeList.IndexOf(JunctionTree item, Int32 index, Int32 count)
        {
            return base.IndexOf(item, index, count);
        }

        void HVBA.IJunctionTreeList.Reverse()
        {
            base.Reverse();
        }
    } //End of class definition
} //End of namespace definition
