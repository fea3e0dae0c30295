namespace HAPI
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Runtime.InteropServices;

	/// <summary> 
    /// A list of nodes.
    /// </summary>
	[GuidAttribute("10a1da8f-ee5c-4e52-7ed1-aa40c5464358"), ComDefaultInterfaceAttribute(typeof(HVBA.INodeList)), ClassInterface(ClassInterfaceType.None)]
	public class NodeList: List<Node>, HVBA.INodeList
    {
		/// <summary>
		/// An empty list filled on the managed side, for example for a model's node arguments.
		/// </summary>
		internal NodeList()
		{
		}
		
		/// <summary> 
        /// Constructor used by native code.
        /// </summary>
        /// <param name="nativeList">The contents of this list.
        ///
        /// @unharvested</param>
		internal unsafe NodeList(void * nativeList)
		{
	      // Reads native elements by increasing index until a null pointer, which ends the list.
	      // An empty native list gives an empty NodeList.
	      ExceptionIxsazo.ThrowIfNull(nativeList);
         void * nativeNode;
         int index=0;
			nativeNode=BayesNet.Interop.NativeBridge.GetListItem(nativeList, index);
			while(nativeNode!=((void*)0))
         {
				// Node.FromNativeHandle maps each native node to its managed wrapper, so repeated reads
				// give the same Node objects.
				this.Add(Node.FromNativeHandle(nativeNode));
				nativeNode=BayesNet.Interop.NativeBridge.GetListItem(nativeList,++index);
			}
		}

		/// <summary>
		/// Collects native handles in list order. GetNativeHandle is called for each node only to
		/// throw if it is dead before any handle is passed on.
		/// </summary>
		internal unsafe List<Callbacks.ObjectHandle> GetNodeHandles()
		{
         List<Callbacks.ObjectHandle> handles=
            new List<Callbacks.ObjectHandle>();
			foreach(Node n in this)
         {
				n.GetNativeHandle();
            handles.Add(n.Handle);
			}
			return handles;
		}

		public System.Collections.IEnumerator GetEnumerator()
		{
			// This non-generic enumerator exists for scripting clients that use IEnumerator.
			return base.GetEnumerator();
		}
	    /// <summary>
	    /// The explicit interface members forward to List&lt;Node&gt; so COM clients get index and
	    /// search access.
	    /// </summary>
	    Node HVBA.INodeList.this[int index]
	    {
	        get
	        {
                return this[index];
	        }
	        set { base[index] = value; }
	    }
	    int HVBA.INodeList.IndexOf(Node item, int index)
	    {
            return this.IndexOf(item, index);
	    }
	    int HVBA.INodeList.IndexOf(Node item, int index, int count)
	    {
	        return this.IndexOf(item, index, count);
	    }
	    /// <summary>
	    /// Calls List&lt;Node&gt;.Reverse in place. The explicit interface member does not call
	    /// itself.
	    /// </summary>
	    void HVBA.INodeList.Reverse()
	    {
	        this.Reverse();
	    }
	}
}
