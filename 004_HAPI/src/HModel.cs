using System;
using System.Runtime.InteropServices;
using HAPI;

namespace HAPI
{
    /// <summary>
    /// Model table over a group of nodes, backed by a native model that is reached through a
    /// registered handle.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("554e4aac-5a1e-754d-ff61-748fce36164f")]
    public class HModel
    {
        internal NativeHandle Handle;

        /// <summary>
        /// Every native call goes through here, so using a deleted model throws instead of passing
        /// a stale pointer.
        /// </summary>
        internal unsafe void* GetNativePointer()
        {
            void* a;
            bool b = Handle.IsAlive();
            if (!b)
            {
                throw new ExceptionObjectNotAlive();
            }
            a = Handle.GetPointer();
            return a;
        }

        public bool IsAlive()
        {
            return Handle.IsAlive();
        }
        /// <summary>
        /// Wraps an existing native model and records its registry index so later lookups return
        /// this same wrapper.
        /// </summary>
        internal unsafe HModel(void* pointer)
        {
            Handle = new NativeHandle(this, pointer);
            NativeApi.SetModelRegistryIndex(GetNativePointer(), ObjectRegistry.Register(Handle));
        }
        /// <summary>
        /// Both arguments are required; the combined flag is true when either one is null.
        /// </summary>
        public unsafe HModel(Node belongsTo, NodeList modelNodes)
        {
            bool b;
            if (belongsTo != null)
            {
                b = modelNodes == null;
            }
            else
            {
                b = true;
            }
            ExceptionIxsazo.ThrowArgumentIsNull(b);
            // Native creation failure is reported as a null pointer and turned into an exception
            // below.
            void* a = NativeApi.NewModel(belongsTo.GetNativePointer(), modelNodes.GetHandles());
            ExceptionIxsazo.ThrowIfNull(a);
            Handle = new NativeHandle(this, a);
            NativeApi.SetModelRegistryIndex(GetNativePointer(), ObjectRegistry.Register(Handle));
        }

        public unsafe void Delete()
        {
            ExceptionIxsazo.ThrowException(NativeApi.DeleteModel(GetNativePointer()));
        }

        public unsafe NodeList GetNodes()
        {
            return new NodeList(NativeApi.GetModelNodes(GetNativePointer()));
        }

        /// <summary>
        /// Returns the wrapper already registered for this pointer, or creates and registers one
        /// when the index is -1.
        /// </summary>
        internal static unsafe HModel FromNative(void* pointer)
        {
            HModel a;
            bool b = pointer != null;
            int c;
            HModel d;
            if (!b)
            {
                // A null pointer means a native call failed, so its pending error is raised here.
                ExceptionIxsazo.ThrowException();
                d = null;
            }
            else
            {
                a = null;
                c = NativeApi.GetModelRegistryIndex(pointer);
                b = !(c == -1);
                if (!b)
                {
                    a = new HModel(pointer);
                }
                else
                {
                    a = (HModel)ObjectRegistry.Lookup(c).GetTarget();
                }
                d = a;
            }
            return d;
        }

        public unsafe long GetSize()
        {
            long a;
            ulong b = NativeApi.GetModelSize(GetNativePointer());
            // A size of zero can also mean failure, so the native error state is checked before
            // the value is used.
            ExceptionIxsazo.ThrowException();
            a = IntegerConverter.prune(b);
            return a;
        }
        public unsafe void SetNumberOfSamplesPerInterval(long count)
        {
            ExceptionIxsazo.ThrowException(NativeApi.SetModelSamplesPerInterval(GetNativePointer(), IntegerConverter.prune(count)));
        }

        public unsafe long GetNumberOfSamplesPerInterval()
        {
            long a = NativeApi.GetModelSamplesPerInterval(GetNativePointer());
            // A negative count signals a native error.
            ExceptionIxsazo.ThrowIfUnderZero(a);
            return IntegerConverter.prune((ulong)a);
        }

        public unsafe Expression GetExpression(long index)
        {
            void* a = NativeApi.GetModelExpression(GetNativePointer(), IntegerConverter.prune(index));
            ExceptionIxsazo.ThrowIfNull(a);
            return Expression.CreateFromNative(a);
        }

        /// <summary>
        /// The native copy is built first; if setting it fails, the copy is freed here because the
        /// model did not take it.
        /// </summary>
        public unsafe void SetExpression(long index, Expression expression)
        {
            void* a = expression.CreateNative();
            ExceptionIxsazo.ThrowException();
            try
            {
                ExceptionIxsazo.ThrowException(NativeApi.SetModelExpression(GetNativePointer(), IntegerConverter.prune(index), a));
            }
            catch (ExceptionIxsazo b)
            {
                NativeApi.DeleteExpression(a);
                throw b;
            }
        }

        /// <summary>
        /// The string is parsed in the context of this model, and parse errors go to the listener.
        /// </summary>
        public void SetExpressionFromString(long index, string expression, ParseListener parseListener)
        {
            Expression a = Expression.StringToExpression(expression, this, parseListener);
            SetExpression(index, a);
        }
    }
}
