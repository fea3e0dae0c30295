namespace Callbacks
{
    /// <summary>
    /// Ties one managed wrapper to one native engine object. The pointer is cleared when the
    /// engine object is deleted (through HandleRegistry.Release), so IsAlive turns false and the
    /// wrappers throw instead of passing a dead pointer on.
    /// </summary>
    internal unsafe class ObjectHandle
    {
        private object owner;
        private void* pointer;
        private object userData;

        internal ObjectHandle(object owner, void* ptr)
        {
            this.owner = owner;
            pointer = ptr;
        }

        internal bool IsAlive()
        {
            return pointer != null;
        }

        internal void* GetPointer()
        {
            return pointer;
        }

        internal void Invalidate()
        {
            pointer = null;
        }

        internal object GetOwner()
        {
            return owner;
        }

        internal void SetOwner(object newOwner)
        {
            owner = newOwner;
        }

        internal object GetUserData()
        {
            return userData;
        }

        internal void SetUserData(object data)
        {
            userData = data;
        }
    }
}
