using System.Runtime.InteropServices;

namespace SOLRIFEN
{
    /** Utility nodes are used to represent the utilities of the decision model.<p>
* The <code>UtilityNode</code> class is used to represent the utilities of an
* influence diagram. The general idea of the potentials in such decision problems is that when an
* asymmetric decision problem is represented using a symmetric influence diagram,
* one small utility description can be given for each configuration of the asymmetries.
* In terms of the chain rule of influence diagrams, this means that instead of storing a single table of the size
* obtained by enumerating all possible parent configurations, one small table is stored for each configuration of
* the decision variables that in an asymmetric representation are part of the description
* of where on the decision tree the decision node occurs.
 */
    public class UtilityNode : Node
    {
        /**
         * Constructs a utility node.
         * @param belongsTo the network model this node must belong to
         * @exception ExceptionUsage if the network model is <code>null</code>
         * or if the network model is not alive
         */
        public UtilityNode(NetworkModel belongsTo) : base(belongsTo, NodeNames.hhh6845, NodeCategories.hhh5151, NodeKinds.hhh5920)
        {
        }

        internal unsafe UtilityNode(void* pointer) : base(pointer)
        {
        }

        /**
         * Gets this node's category.
         * @return category of this node
         */
        public override Node.Category GetCategory()
        {
            return Node.Category.H_CATEGORY_UTILITY;
        }

        /**
         * Gets this node's kind.
         * @return kind of this node
         */
        public override Node.Kind GetKind()
        {
            // A utility node always reports the discrete kind.
            return Node.Kind.H_KIND_DISCRETE;
        }

        /**
         * Generate table.
         * Generate the utility potential table with zero entries for all
         * possible configurations of the parent set. If the table already
         * exists, it is checked that the number of entries equals the size,
         * otherwise it is deleted and generated anew.
         * @exception SOLRIFEN.ExceptionNetworkStructure
         */
        public unsafe void GenerateTable()
        {
            // Builds the table with zero entries for every parent configuration; a table of the
            // wrong size is rebuilt.
            ExceptionIxsazo.ThrowException(NativeBindings.GenerateNodeTable(GetNativeHandle()));
        }

        /**
         * Get the expected utility.
         * @return the expected utility
         */
        public unsafe double GetExpectedUtility()
        {
            // The second argument is always 0 here.
            double expectedUtility = NativeBindings.GetNodeExpectedUtility(GetNativeHandle(), 0ul);
            // The engine returns a negative value to signal failure, so any negative result is
            // treated as an error and raises an exception; this applies to all the utility getters
            // below.
            ExceptionIxsazo.ThrowIfUnderZero(expectedUtility);
            return expectedUtility;
        }

        /**
         * Get the variance of utility.
         * @return the variance of utility
         */
        public unsafe double GetVarianceOfUtility()
        {
            // A variance is never negative, so a negative result here can only be the engine's
            // failure signal.
            double varianceOfUtility = NativeBindings.GetNodeVarianceOfUtility(GetNativeHandle());
            ExceptionIxsazo.ThrowIfUnderZero(varianceOfUtility);
            return varianceOfUtility;
        }

        /**
         * Get the minimum utility.
         * @return the minimum utility
         */
        public unsafe double GetMinUtility()
        {
            double minUtility = NativeBindings.GetNodeMinUtility(GetNativeHandle());
            ExceptionIxsazo.ThrowIfUnderZero(minUtility);
            return minUtility;
        }

        /**
         * Get the maximum utility.
         * @return the maximum utility
         */
        public unsafe double GetMaxUtility()
        {
            double maxUtility = NativeBindings.GetNodeMaxUtility(GetNativeHandle());
            ExceptionIxsazo.ThrowIfUnderZero(maxUtility);
            return maxUtility;
        }

        /**
         * Get the utility from the latest sampling.
         * @return the utility from the latest sampling
         */
        public unsafe double GetSampledUtility()
        {
            double sampledUtility = NativeBindings.GetNodeWeight(GetNativeHandle());
            ExceptionIxsazo.ThrowIfUnderZero(sampledUtility);
            return sampledUtility;
        }
    }
}
