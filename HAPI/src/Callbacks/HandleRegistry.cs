using System.Collections.Generic;

namespace Callbacks
{
    /// <summary>
    /// Maps the integer keys stored on native objects back to their managed handles. Keys start
    /// at 0 and are never reused, so -1 always means "no wrapper yet".
    /// </summary>
    internal static class HandleRegistry
    {
        private static readonly Dictionary<int, ObjectHandle> handles = new Dictionary<int, ObjectHandle>();
        private static int nextKey = 0;

        internal static int Register(ObjectHandle handle)
        {
            lock (handles)
            {
                int key = nextKey++;
                handles[key] = handle;
                return key;
            }
        }

        internal static ObjectHandle Lookup(int key)
        {
            lock (handles)
            {
                ObjectHandle handle;
                handles.TryGetValue(key, out handle);
                return handle;
            }
        }

        /// <summary>
        /// Called by the engine when it deletes the object that carries this key.
        /// </summary>
        internal static void Release(int key)
        {
            lock (handles)
            {
                ObjectHandle handle;
                if (handles.TryGetValue(key, out handle))
                {
                    handle.Invalidate();
                    handles.Remove(key);
                }
            }
        }
    }
}
