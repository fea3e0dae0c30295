using Core;
using Native;

namespace HAPI
{
    /// <summary>
    /// <para>A <c>NumberedDFNode</c> object represents a deterministic function node with numbered states.
    /// The states all have a numerical value.</para>
    /// <para>The number of states created for a numbered discrete function node is determined by
    /// the number of values specified for its states.</para>
    /// </summary>
    ///
    /// <seealso cref="NumberedDCNode"/>
    /// <seealso cref="NumberedDDNode"/>
    ///
    [System.Runtime.InteropServices.GuidAttribute(@"464665d8-6650-cd1a-8b78-39c79c8e2aa9"),
    System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    public class NumberedDFNode : DiscreteFunctionNode, NumericDiscreteNode
    {
        // Internal constructors

        internal NumberedDFNode (NetworkModel belongsTo)
            : base (belongsTo, NodeKinds.NodeKind.Numbered)
        {
        }


        /// <summary>
        /// Takes only a function node and reuses its handle, marking it as the numbered kind.
        /// </summary>
        internal NumberedDFNode (DiscreteFunctionNode node)
            : base (node.Handle, NodeKinds.NodeKind.Numbered)
        {
        }


        /// <summary>
        /// Wraps an existing native node pointer.
        /// </summary>
        internal unsafe NumberedDFNode (void *nodePointer)
            : base (nodePointer)
        {
        }


        ///
        /// <summary>
        /// <para>Get the index of a state with the specified value.</para>
        /// </summary>
        ///
        /// <param name="value">The numerical value of the state.</param>
        ///
        /// <returns> The index of the state in the state list.</returns>
        ///
        /// <exception cref="ExceptionObjectNotAlive">Thrown if the specified node object is not alive.</exception>
        ///
        public unsafe long GetStateIndex (double value)
        {
            // The native side returns a negative index when no state has this value, and that is
            // turned into an exception.
            long index = NativeMethods.GetNodeStateIndexFromValue (GetNativePointer (), value);
            ExceptionIxsazo.ThrowIfUnderZero (index);
            return index;
        }


        ///
        /// <summary>
        /// <para>Get the value of a state.</para>
        /// </summary>
        ///
        /// <param name="s">The index to the state in the state space of the node.</param>
        ///
        /// <returns> The numerical value of the state.</returns>
        ///
        /// <exception cref="ExceptionObjectNotAlive">Thrown if the specified node object is not alive.</exception>
        ///
        public unsafe double GetStateValue (long s)
        {
            // The index is converted to the native integer width before the native call.
            double value =
                    NativeMethods.GetNodeStateValue (GetNativePointer (), IntegerConverter.prune (s));
            ExceptionIxsazo.ThrowIfUnderZero (value);
            return value;
        }


        ///
        /// <summary>
        /// <para>Set the state value of a state with the specified index.</para>
        /// </summary>
        ///
        /// <param name="s">The index to the state in the state list of the node.</param>
        ///
        /// <param name="v">The new state value.</param>
        ///
        /// <exception cref="ExceptionIxsazo">Thrown if the value cannot be set.</exception>
        ///
        public unsafe void SetStateValue (long s, double v)
        {
            // Any error code from the native call is raised as an exception.
            ExceptionIxsazo.ThrowException (NativeMethods.
                    SetNodeStateValue (GetNativePointer (), IntegerConverter.prune (s),
                    v));
        }


        ///
        /// <summary>
        /// <para>Get the q quantile in a node's distribution. That is, get a value x such that:</para>
        /// <para>q <c>=</c> P ( ( node <c>&lt;=</c> x ) | pot ),</para>
        /// <para>where pot contains the entered values of the conditioning nodes.</para>
        /// </summary>
        ///
        /// <param name="probability">A probability.</param>
        ///
        /// <returns> The probability quantile computed.</returns>
        ///
        /// <exception cref="ExceptionIxsazo">Thrown if the quantile cannot be computed.</exception>
        ///
        public unsafe double GetQuantile (double probability)
        {
            // The result is checked the same way as the state value above before it is returned.
            double quantile =
                    NativeMethods.GetNodeQuantile (GetNativePointer (), probability);
            ExceptionIxsazo.ThrowIfUnderZero (quantile);
            return quantile;
        }
    }
}
