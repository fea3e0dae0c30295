/*
 * Wraps a native junction tree so that one managed object stands for each native pointer. The key
 * stored on the native tree holds the wrapper's registry index, and FromNativeHandle either looks
 * that index up or builds and registers a new wrapper. The other methods query propagation state,
 * run propagation, and read sizes and conflict. Domain enums are converted with Domain.toC, and
 * native results pass through ExceptionIxsazo checks.
 */
using System;
using System.Runtime.InteropServices;

namespace HAPI
{
    /// <summary>
    /// Wrapper for a native junction tree; every call goes through GetNativeHandle, which first
    /// checks that the native object is still alive.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual),
    Guid("e8fc2d88-d70b-adb7-27f9-b1c38f6e0332")]
    public class JunctionTree
    {
        /// <summary>
        /// Set by the constructor, and both GetNativeHandle and IsAlive depend on it.
        /// </summary>
        internal Callbacks.ObjectHandle Handle;

        internal unsafe void* GetNativeHandle()
        {
            // Throws ExceptionObjectNotAlive instead of returning the pointer once the handle
            // reports it is no longer alive, so every method below fails the same way.
            if (!Handle.IsAlive())
                throw new ExceptionObjectNotAlive();
            unsafe
            {
                return Handle.GetPointer();
            }
        }

        public bool IsAlive()
        {
            return (Handle.IsAlive());
        }

        /// <summary>
        /// Registers this wrapper's index with the native tree so FromNativeHandle can find it
        /// again.
        /// </summary>
        internal unsafe JunctionTree(void* jtPtr)
        {
            unsafe
            {
                // A null pointer is rejected before the handle is built. The handle must exist
                // before GetNativeHandle is called two lines down.
                ExceptionIxsazo.ThrowIfNull(jtPtr);
                Handle = new Callbacks.ObjectHandle(this, jtPtr);
                BayesNet.Interop.NativeBridge.SetJunctionTreeKey(GetNativeHandle(), Callbacks.HandleRegistry.Register(Handle));
            }
        }

        internal static unsafe JunctionTree FromNativeHandle(void* jtPtr)
        {
            // For a null pointer, ThrowException is called, and if it does not throw, null is
            // returned.
            if ((void*)0 == jtPtr)
            {
                ExceptionIxsazo.ThrowException();
                return null;
            }

            int objectIndex;
            JunctionTree oldObject = null;
            unsafe
            {
                objectIndex = BayesNet.Interop.NativeBridge.GetJunctionTreeKey(jtPtr);
            }
            // A key of -1 means no wrapper is registered for this pointer yet, so the constructor
            // creates and registers one; any other key is a registry index. For example, a first
            // call sees -1, builds wrapper W and stores index k, and a later call reads k and
            // returns W.
            if (-1 == objectIndex)
            {
                oldObject = new JunctionTree(jtPtr);
            }
            else
            {
                // The registry entry's owner is cast back to JunctionTree, so repeated calls for
                // one pointer return the same wrapper.
                oldObject = (JunctionTree)Callbacks.HandleRegistry.Lookup(objectIndex).GetOwner();
            }

            return oldObject;
        }

        public unsafe bool CgEvidenceIsPropagated()
        {
            unsafe
            {
                // Every yes/no query in this class passes its native result through
                // ExceptionIxsazo.CheckBoolean before returning it.
                return ExceptionIxsazo.CheckBoolean(BayesNet.Interop.NativeBridge.JunctionTreeCgEvidenceIsPropagated(GetNativeHandle()));
            }
        }

        public unsafe bool EquilibriumIs(Domain.Equilibrium equilibrium)
        {
            unsafe
            {
                // The managed Equilibrium value is converted with Domain.toC before the native
                // comparison.
                return ExceptionIxsazo.CheckBoolean(BayesNet.Interop.NativeBridge.JunctionTreeEquilibriumIs(GetNativeHandle(), Domain.toC(equilibrium)));
            }
        }

        public unsafe bool EvidenceIsPropagated()
        {
            unsafe
            {
                return ExceptionIxsazo.CheckBoolean(BayesNet.Interop.NativeBridge.JunctionTreeEvidenceIsPropagated(GetNativeHandle()));
            }
        }

        public unsafe bool EvidenceModeIs(Domain.EvidenceMode mode)
        {
            unsafe
            {
                return ExceptionIxsazo.CheckBoolean(BayesNet.Interop.NativeBridge.JunctionTreeEvidenceModeIs(GetNativeHandle(), Domain.toC(mode)));
            }
        }

        public unsafe bool EvidenceToPropagate()
        {
            unsafe
            {
                return ExceptionIxsazo.CheckBoolean(BayesNet.Interop.NativeBridge.JunctionTreeEvidenceToPropagate(GetNativeHandle()));
            }
        }

        public unsafe CliqueList GetCliques()
        {
            unsafe
            {
                // CliqueList is built from the native handle returned for this tree.
                return new CliqueList(BayesNet.Interop.NativeBridge.GetSampleFirstHandle(GetNativeHandle()));
            }
        }

        public unsafe double GetConflict()
        {
            double result = BayesNet.Interop.NativeBridge.GetSampleScore(GetNativeHandle());
            // A negative conflict value is passed to ThrowIfUnderZero.
            ExceptionIxsazo.ThrowIfUnderZero(result);
            return result;
        }

        public unsafe Clique GetRoot()
        {
            unsafe
            {
                return Clique.FromNativeHandle(BayesNet.Interop.NativeBridge.GetJunctionTreeRoot(GetNativeHandle()));
            }
        }

        public unsafe bool LikelihoodIsPropagated()
        {
            unsafe
            {
                return ExceptionIxsazo.CheckBoolean(BayesNet.Interop.NativeBridge.JunctionTreeLikelihoodIsPropagated(GetNativeHandle()));
            }
        }

        public unsafe void Propagate(Domain.Equilibrium equilibrium, Domain.EvidenceMode evidenceMode)
        {
            unsafe
            {
                // Both enums are converted with Domain.toC, and the native status goes to
                // ThrowException.
                ExceptionIxsazo.ThrowException(BayesNet.Interop.NativeBridge.PropagateJunctionTree(GetNativeHandle(), Domain.toC(equilibrium),
                                                                        Domain.toC(evidenceMode)));
            }
        }

        public unsafe bool TablesToPropagate()
        {
            unsafe
            {
                return ExceptionIxsazo.CheckBoolean(BayesNet.Interop.NativeBridge.JunctionTreeTablesToPropagate(GetNativeHandle()));
            }
        }

        public unsafe Int64 GetTotalCGSize()
        {
            unsafe
            {
                UInt64 totalCGSize = BayesNet.Interop.NativeBridge.GetSampleCapacity(GetNativeHandle());
                // The error check runs after the native call and before the unsigned size is
                // narrowed to Int64 with IntegerConverter.prune.
                ExceptionIxsazo.ThrowException();
                return IntegerConverter.prune(totalCGSize);
            }
        }

        public unsafe Int64 GetTotalSize()
        {
            unsafe
            {
                UInt64 totalSize = BayesNet.Interop.NativeBridge.GetSampleMaximum(GetNativeHandle());
                ExceptionIxsazo.ThrowException();
                return IntegerConverter.prune(totalSize);
            }
        }
    } //End of class definition
} //End of namespace definition
