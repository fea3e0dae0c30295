using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace HAPI
{
    /// <summary>
    /// Junction tree.
    /// </summary>
    [GuidAttribute("04B0623D-912E-95B0-14C8-7F9FBE8559B6")]
    [ClassInterfaceAttribute(ClassInterfaceType.AutoDual)]
    public class JunctionTree
    {
        /// <summary>
        /// Links this wrapper to its native junction tree; once the native object dies, every
        /// access throws.
        /// </summary>
        internal Callbacks.ObjectHandle Handle;
        internal unsafe void* GetNativeHandle()
        {
            // Guards every native call; using a dead pointer would touch freed memory.
            if (!this.Handle.IsAlive())
            {
                throw new ExceptionObjectNotAlive();
            }
            void* a;
            a = this.Handle.GetPointer();
            return a;
        }
        /// <summary>
        /// Determine if this object is alive.
        /// </summary>
        /// <returns>True if alive, false otherwise.</returns>
        public bool IsAlive()
        {
            bool a;
            a = this.Handle.IsAlive();
            return a;
        }
        /// <summary>
        /// Registers the wrapper and stores its registry index on the native tree, so the tree maps
        /// to one wrapper.
        /// </summary>
        internal unsafe JunctionTree(void* pointer)
        {
            ExceptionIxsazo.ThrowIfNull(pointer);
            this.Handle = new Callbacks.ObjectHandle(this, pointer);
            // Must come after Handle is set, because GetNativeHandle reads it.
            BayesNet.Interop.NativeBridge.SetJunctionTreeKey(GetNativeHandle(), Callbacks.HandleRegistry.Register(this.Handle));
        }
        /// <summary>
        /// Returns the existing wrapper when one is registered; only the first lookup creates a new
        /// one.
        /// </summary>
        internal static unsafe JunctionTree FromNativeHandle(void* pointer)
        {
            JunctionTree a;
            if (pointer == null)
            {
                // A null pointer means a native error is pending; if none is pending, null is
                // returned.
                ExceptionIxsazo.ThrowException();
                a = null;
            }
            else
            {
                int index;
                index = BayesNet.Interop.NativeBridge.GetJunctionTreeKey(pointer);
                // -1 means no wrapper has been registered yet for this native tree.
                if (index == -1)
                {
                    a = new JunctionTree(pointer);
                }
                else
                {
                    a = (JunctionTree) Callbacks.HandleRegistry.Lookup(index).GetOwner();
                }
            }
            return a;
        }
        /// <summary>
        /// Check if evidence for continuous variables is propagated.
        /// </summary>
        /// <returns>True if it is under all clusters, false if it is not or if propagation is incomplete.</returns>
        public bool CgEvidenceIsPropagated()
        {
            bool a;
            unsafe {
                // CheckBoolean converts the native truth value and raises any error the native
                // side reports.
                a = ExceptionIxsazo.CheckBoolean(BayesNet.Interop.NativeBridge.JunctionTreeCgEvidenceIsPropagated(GetNativeHandle()));
            }
            return a;
        }
        /// <summary>
        /// Check if the specified equilibrium is in effect.
        /// </summary>
        /// <param name="equilibrium">The equilibrium type.</param>
        /// <returns>True if the equilibrium is in effect, false otherwise.</returns>
        public bool EquilibriumIs(Domain.Equilibrium equilibrium)
        {
            bool a;
            unsafe {
                // The managed enum is converted to its native value with Domain.toC before the
                // call.
                a = ExceptionIxsazo.CheckBoolean(BayesNet.Interop.NativeBridge.JunctionTreeEquilibriumIs(GetNativeHandle(), Domain.toC(equilibrium)));
            }
            return a;
        }
        /// <summary>
        /// Check if evidence for discrete variables is propagated.
        /// </summary>
        /// <returns>True if it is under all clusters, false if it is not or if propagation is incomplete.</returns>
        public bool EvidenceIsPropagated()
        {
            bool a;
            unsafe {
                a = ExceptionIxsazo.CheckBoolean(BayesNet.Interop.NativeBridge.JunctionTreeEvidenceIsPropagated(GetNativeHandle()));
            }
            return a;
        }
        /// <summary>
        /// Check if the specified evidence mode is in effect.
        /// </summary>
        /// <param name="mode">The evidence mode.</param>
        /// <returns>True if the evidence mode is in effect, false otherwise.</returns>
        public bool EvidenceModeIs(Domain.EvidenceMode mode)
        {
            bool a;
            unsafe {
                a = ExceptionIxsazo.CheckBoolean(BayesNet.Interop.NativeBridge.JunctionTreeEvidenceModeIs(GetNativeHandle(), Domain.toC(mode)));
            }
            return a;
        }
        /// <summary>
        /// Check if there is evidence to propagate.
        /// </summary>
        /// <returns>True if there is evidence to propagate or not propagated yet, false otherwise.</returns>
        public bool EvidenceToPropagate()
        {
            bool a;
            unsafe {
                a = ExceptionIxsazo.CheckBoolean(BayesNet.Interop.NativeBridge.JunctionTreeEvidenceToPropagate(GetNativeHandle()));
            }
            return a;
        }
        /// <summary>
        /// Get the list of cliques.
        /// </summary>
        /// <returns>List of cliques.</returns>
        public CliqueList GetCliques()
        {
            CliqueList a;
            unsafe {
                // CliqueList follows the native chain from the first clique.
                a = new CliqueList(BayesNet.Interop.NativeBridge.GetSampleFirstHandle(GetNativeHandle()));
            }
            return a;
        }
        /// <summary>
        /// Get conflict.
        /// </summary>
        /// <returns>The conflict.</returns>
        public double GetConflict()
        {
            double a;
            unsafe {
                double conflict;
                conflict = BayesNet.Interop.NativeBridge.GetSampleScore(GetNativeHandle());
                // Conflict is never negative, so a negative value is the error signal.
                ExceptionIxsazo.ThrowIfUnderZero(conflict);
                a = conflict;
            }
            return a;
        }
        /// <summary>
        /// Get root.
        /// </summary>
        /// <returns>Root.</returns>
        public Clique GetRoot()
        {
            Clique a;
            unsafe {
                // No null check here; FromNativeHandle handles a null root.
                a = Clique.FromNativeHandle(BayesNet.Interop.NativeBridge.GetJunctionTreeRoot(GetNativeHandle()));
            }
            return a;
        }
        /// <summary>
        /// Check if likelihood is propagated.
        /// </summary>
        /// <returns>True if propagated, false otherwise.</returns>
        public bool LikelihoodIsPropagated()
        {
            bool a;
            unsafe {
                a = ExceptionIxsazo.CheckBoolean(BayesNet.Interop.NativeBridge.JunctionTreeLikelihoodIsPropagated(GetNativeHandle()));
            }
            return a;
        }
        /// <summary>
        /// Perform propagation.
        /// </summary>
        /// <remarks>Propagation is performed as  specifed by the values of <code>equilibrium</code> and <code>evidenceMode</code>.</remarks>
        /// <param name="equilibrium">Sum or max. decomposable.</param>
        /// <param name="evidenceMode">Evidence for discrete or continuous variables.</param>
        public void Propagate(Domain.Equilibrium equilibrium, Domain.EvidenceMode evidenceMode)
        {
            unsafe {
                // Both managed enums are converted with toC; a non-success status becomes an
                // exception.
                ExceptionIxsazo.ThrowException(BayesNet.Interop.NativeBridge.PropagateJunctionTree(GetNativeHandle(), Domain.toC(equilibrium), Domain.toC(evidenceMode)));
            }
        }
        /// <summary>
        /// Check if there are tables to propagate.
        /// </summary>
        /// <returns>True if there are tables to propagate or not propagated yet, false otherwise.</returns>
        public bool TablesToPropagate()
        {
            bool a;
            unsafe {
                a = ExceptionIxsazo.CheckBoolean(BayesNet.Interop.NativeBridge.JunctionTreeTablesToPropagate(GetNativeHandle()));
            }
            return a;
        }
        /// <summary>
        /// Get total CG size.
        /// </summary>
        /// <returns>Total CG size.</returns>
        public long GetTotalCGSize()
        {
            long a;
            unsafe {
                ulong size;
                // The size is unsigned on the native side. ThrowException checks for a native
                // error before conversion.
                size = BayesNet.Interop.NativeBridge.GetSampleCapacity(GetNativeHandle());
                ExceptionIxsazo.ThrowException();
                // prune narrows to signed; a value over long.MaxValue cannot fit.
                a = IntegerConverter.prune(size);
            }
            return a;
        }
        /// <summary>
        /// Get total size.
        /// </summary>
        /// <returns>Total size.</returns>
        public long GetTotalSize()
        {
            long a;
            unsafe {
                ulong size;
                // Same pattern: check the native error first, then narrow the unsigned size.
                size = BayesNet.Interop.NativeBridge.GetSampleMaximum(GetNativeHandle());
                ExceptionIxsazo.ThrowException();
                a = IntegerConverter.prune(size);
            }
            return a;
        }
    }
}
