// Engine stand-in: the core of the inference engine's entry points. The engine itself is a native
// library that is not part of this repository and is not rebuilt here; this plain managed
// stand-in takes its place so that the library's own code runs. Each engine object is a zeroed
// block of its record type's size that keys one managed state object (EngineObjects.cs);
// deleting the object frees the block. Every entry point sets the pending error code on failure
// and clears it on success; GetErrorCode reads it.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;

namespace BayesNet.Interop
{
    internal static unsafe partial class NativeMethods
    {
        [ThreadStatic]
        private static NativeErrorCode pending;

        private static readonly Dictionary<IntPtr, EngineObject> objects = new Dictionary<IntPtr, EngineObject>();
        private static readonly ConcurrentDictionary<string, IntPtr> interned = new ConcurrentDictionary<string, IntPtr>();

        private static NativeErrorCode Ok()
        {
            pending = NativeErrorCode.Ok;
            return NativeErrorCode.Ok;
        }

        private static NativeErrorCode Fail(NativeErrorCode code)
        {
            pending = code;
            return code;
        }

        private static void* Allocate(EngineObject state, int size)
        {
            void* block = NativeMemory.AllocZeroed((nuint)size);
            state.Self = block;
            lock (objects)
            {
                objects[(IntPtr)block] = state;
            }
            return block;
        }

        /// <summary>
        /// The state behind a block, or null (with the usage error pending) when the block is not
        /// a live object of that type.
        /// </summary>
        private static T Find<T>(void* block) where T : EngineObject
        {
            EngineObject state = null;
            if (block != null)
            {
                lock (objects)
                {
                    objects.TryGetValue((IntPtr)block, out state);
                }
            }
            T result = state as T;
            if (result == null)
            {
                Fail(NativeErrorCode.Usage);
            }
            return result;
        }

        private static void Release(EngineObject state)
        {
            if (state.Self == null)
            {
                return;
            }
            lock (objects)
            {
                objects.Remove((IntPtr)state.Self);
            }
            if (state.Key != -1)
            {
                Callbacks.HandleRegistry.Release(state.Key);
            }
            NativeMemory.Free(state.Self);
            state.Self = null;
            state.FreeList();
        }

        /// <summary>
        /// An engine-owned copy of the string that stays valid for the life of the process.
        /// </summary>
        private static sbyte* Intern(string text)
        {
            if (text == null)
            {
                return null;
            }
            return (sbyte*)interned.GetOrAdd(text, s => (IntPtr)ToNativeString(s));
        }

        /// <summary>
        /// A null-terminated array of the given objects, owned by holder until its next list.
        /// </summary>
        private static void* List(EngineObject holder, IEnumerable<EngineObject> items)
        {
            List<EngineObject> all = new List<EngineObject>(items);
            void** array = (void**)NativeMemory.AllocZeroed((nuint)(all.Count + 1), (nuint)sizeof(void*));
            for (int i = 0; i < all.Count; i++)
            {
                array[i] = all[i].Self;
            }
            holder.FreeList();
            holder.ListCache = array;
            return array;
        }

        // Marshalling helpers used inside the bridge.

        public static sbyte* ToNativeString(string text)
        {
            if (text == null)
            {
                return null;
            }
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            byte* buffer = (byte*)NativeMemory.Alloc((nuint)bytes.Length + 1);
            Marshal.Copy(bytes, 0, (IntPtr)buffer, bytes.Length);
            buffer[bytes.Length] = 0;
            return (sbyte*)buffer;
        }

        public static void FreeNativeString(sbyte* text)
        {
            NativeMemory.Free(text);
        }

        public static string FromNativeString(sbyte* text)
        {
            return text == null ? null : Marshal.PtrToStringUTF8((IntPtr)text);
        }

        public static NativeRecord576** ToNativeNodeArray(List<Callbacks.ObjectHandle> nodes)
        {
            NativeRecord576** array = (NativeRecord576**)NativeMemory.AllocZeroed((nuint)(nodes.Count + 1), (nuint)sizeof(void*));
            for (int i = 0; i < nodes.Count; i++)
            {
                array[i] = (NativeRecord576*)nodes[i].GetPointer();
            }
            return array;
        }

        public static sbyte** ToNativeStringArray(string[] strings)
        {
            sbyte** array = (sbyte**)NativeMemory.AllocZeroed((nuint)(strings.Length + 1), (nuint)sizeof(void*));
            for (int i = 0; i < strings.Length; i++)
            {
                array[i] = ToNativeString(strings[i]);
            }
            return array;
        }

        public static void FreeNativeStringArray(sbyte** strings)
        {
            for (sbyte** s = strings; *s != null; s++)
            {
                NativeMemory.Free(*s);
            }
            NativeMemory.Free(strings);
        }

        /// <summary>
        /// Copies a null-terminated string array of engine-owned strings; the array itself is left
        /// to the caller's free.
        /// </summary>
        public static string[] FromNativeStringArray(sbyte** strings)
        {
            if (strings == null)
            {
                return null;
            }
            List<string> result = new List<string>();
            for (sbyte** s = strings; *s != null; s++)
            {
                result.Add(FromNativeString(*s));
            }
            return result.ToArray();
        }

        public static void free(void* block)
        {
            NativeMemory.Free(block);
        }

        public static void* AllocateMemory(ulong size)
        {
            if (size > int.MaxValue)
            {
                Fail(NativeErrorCode.Memory);
                return null;
            }
            Ok();
            return NativeMemory.AllocZeroed((nuint)size);
        }
    }
}
