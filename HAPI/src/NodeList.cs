/*
 * A list of Node wrappers that can be filled from a native node list or turned into handle objects
 * for native calls. It exposes List<Node> operations to COM through INodeList.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using RT = BayesNet.Interop.NativeBridge;

namespace HAPI {
  [Guid("f642200c-0c63-9791-ef33-af66c6c80871")]
  [ClassInterface(ClassInterfaceType.None)]
  [ComDefaultInterface(typeof(ExceptionState.INodeList))]
  public class NodeList : List<Node>, ExceptionState.INodeList {

    internal NodeList() { }

    /// <summary>
    /// Reads items from index 0 until the bridge returns null, so the native list must end with a
    /// null entry. If the first item is null, the list stays empty.
    /// </summary>
    internal unsafe NodeList(void* handles) {
      ExceptionIxsazo.ThrowIfNull(handles);
      void* h = RT.GetListItem(handles, 0);
      for (int i = 1; h != null; i++) {
        Add(Node.FromNativeHandle(h));
        h = RT.GetListItem(handles, i);
      }
    }

    internal unsafe List<Callbacks.ObjectHandle> GetNodeHandles() {
      List<Callbacks.ObjectHandle> l = new List<Callbacks.ObjectHandle>();
      foreach (Node n in this) {
        // The returned pointer is discarded; the call is made only for its checks on the node
        // before the node's handle is collected.
        n.GetNativeHandle();
        l.Add(n.Handle);
      }
      return l;
    }

    public System.Collections.IEnumerator GetEnumerator() {
      return base.GetEnumerator();
    }

    #region INodeList explicit implementation
    /// <summary>
    /// These members forward to List&lt;Node&gt; so COM clients reach them through INodeList.
    /// </summary>
    Node ExceptionState.INodeList.this[int index] 
    {
      get { return base[index]; }
      set { base[index] = value; }
    }

    int ExceptionState.INodeList.IndexOf(Node item, int index) 
    { 
      return base.IndexOf(item, index);
    }

    int ExceptionState.INodeList.IndexOf(Node item, int index, int count) 
    { 
      return base.IndexOf(item, index, count);
    }

    void ExceptionState.INodeList.Reverse() 
    {
      base.Reverse();
    }
    #endregion
  }
}
