/*
 * Wraps a native model object behind a NativeHandle and forwards each operation to NativeApi,
 * turning failure results into exceptions through the ExceptionIxsazo helpers. Every wrapper
 * registers its handle in ObjectRegistry and writes the returned index into the native object.
 * That lets FromNative hand back the existing wrapper for a pointer instead of building a second
 * one. Every native call first goes through GetNativePointer, which refuses to return a pointer
 * once the handle is no longer alive. SetExpression turns a managed Expression into a native one
 * and deletes that native copy again if the set call throws.
 */
using System;
using System.Runtime.InteropServices;
using HAPI;

namespace HAPI
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("554e4aac-5a1e-754d-ff61-748fce36164f")]
    public class HModel
    {
        internal NativeHandle Handle;

        /// <summary>
        /// Gate used before every native call, so a deleted or dead model raises
        /// ExceptionObjectNotAlive instead of passing a stale pointer on.
        /// </summary>
        internal unsafe void* GetNativePointer()
        {
            bool alive = Handle.IsAlive();
            if (!alive)
            {
                throw new ExceptionObjectNotAlive();
            }
            return Handle.GetPointer();
        }

        public bool IsAlive()
        {
            return Handle.IsAlive();
        }
        /// <summary>
        /// Used by FromNative when the native model has no registry index yet; writing the index
        /// back means later lookups for the same pointer return this object.
        /// </summary>
        internal unsafe HModel(void* pointer)
        {
            Handle = new NativeHandle(this, pointer);
            // Handle must be assigned first, because GetNativePointer reads it to check liveness.
            NativeApi.SetModelRegistryIndex(GetNativePointer(), ObjectRegistry.Register(Handle));
        }
        public unsafe HModel(Node belongsTo, NodeList modelNodes)
        {
            // anyNull ends up true when either argument is null, and it is checked before either
            // one is dereferenced in the NewModel call.
            bool anyNull;
            if (belongsTo != null)
            {
                anyNull = modelNodes == null;
            }
            else
            {
                anyNull = true;
            }
            ExceptionIxsazo.ThrowArgumentIsNull(anyNull);
            // The nodes are passed as handles; NodeList.GetHandles also runs each node through its
            // liveness check.
            void* pointer = NativeApi.NewModel(belongsTo.GetNativePointer(), modelNodes.GetHandles());
            ExceptionIxsazo.ThrowIfNull(pointer);
            Handle = new NativeHandle(this, pointer);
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
        /// Returns the single wrapper for a native pointer. A null pointer goes to ThrowException
        /// and yields null. A registry index of -1 means no wrapper exists yet, so one is created.
        /// Any other index is looked up, e.g. index 3 gives ObjectRegistry.Lookup(3).GetTarget()
        /// cast to HModel.
        /// </summary>
        internal static unsafe HModel FromNative(void* pointer)
        {
            HModel model;
            bool present = pointer != null;
            int registryIndex;
            HModel result;
            if (!present)
            {
                ExceptionIxsazo.ThrowException();
                result = null;
            }
            else
            {
                model = null;
                registryIndex = NativeApi.GetModelRegistryIndex(pointer);
                present = !(registryIndex == -1);
                if (!present)
                {
                    model = new HModel(pointer);
                }
                else
                {
                    model = (HModel)ObjectRegistry.Lookup(registryIndex).GetTarget();
                }
                result = model;
            }
            return result;
        }

        public unsafe long GetSize()
        {
            ulong size = NativeApi.GetModelSize(GetNativePointer());
            // The unsigned size has no value set aside to signal failure, so the no-argument
            // ThrowException runs before the value is converted and returned.
            ExceptionIxsazo.ThrowException();
            return IntegerConverter.prune(size);
        }
        public unsafe void SetNumberOfSamplesPerInterval(long count)
        {
            ExceptionIxsazo.ThrowException(NativeApi.SetModelSamplesPerInterval(GetNativePointer(), IntegerConverter.prune(count)));
        }

        public unsafe long GetNumberOfSamplesPerInterval()
        {
            long count = NativeApi.GetModelSamplesPerInterval(GetNativePointer());
            // A negative count signals failure; past this check the value is non-negative, so the
            // cast to ulong leaves it unchanged.
            ExceptionIxsazo.ThrowIfUnderZero(count);
            return IntegerConverter.prune((ulong)count);
        }

        public unsafe Expression GetExpression(long index)
        {
            void* pointer = NativeApi.GetModelExpression(GetNativePointer(), IntegerConverter.prune(index));
            ExceptionIxsazo.ThrowIfNull(pointer);
            return Expression.CreateFromNative(pointer);
        }

        /// <summary>
        /// A native expression is built first. If the set call throws ExceptionIxsazo, that native
        /// expression is deleted before the exception is rethrown. On success it is not deleted
        /// here.
        /// </summary>
        public unsafe void SetExpression(long index, Expression expression)
        {
            void* pointer = expression.CreateNative();
            ExceptionIxsazo.ThrowException();
            try
            {
                ExceptionIxsazo.ThrowException(NativeApi.SetModelExpression(GetNativePointer(), IntegerConverter.prune(index), pointer));
            }
            catch (ExceptionIxsazo exception)
            {
                NativeApi.DeleteExpression(pointer);
                throw exception;
            }
        }

        /// <summary>
        /// Parses the text in the context of this model, with parse errors sent to parseListener,
        /// then stores the result through SetExpression.
        /// </summary>
        public void SetExpressionFromString(long index, string expression, ParseListener parseListener)
        {
            Expression parsed = Expression.StringToExpression(expression, this, parseListener);
            SetExpression(index, parsed);
        }
    }
}
