// Engine stand-in: evidence, propagation & beliefs (native-map.md section 5).
namespace BayesNet.Interop
{
    internal sealed partial class NodeObj
    {
        /// <summary>
        /// The entered evidence: a finding per state of a discrete node (null when there is
        /// none), or the value entered on a continuous node.
        /// </summary>
        public double[] Finding;
        public bool HasValue;
        public double Value;
    }

    internal static unsafe partial class NativeMethods
    {
        /// <summary>
        /// Called after the evidence of any node of the network changed.
        /// </summary>
        static partial void EvidenceChanged(Network network);

        public static int GetNodeParentCount(NativeRecord576* node)
        {
            NotYetAvailable();
            return -1;
        }
        public static int GetNodeChildCount(NativeRecord576* node)
        {
            NotYetAvailable();
            return -1;
        }
        public static int GetNodeDimension(NativeRecord576* node)
        {
            NotYetAvailable();
            return -1;
        }
        public static int GetNodeValueCount(NativeRecord576* node)
        {
            NotYetAvailable();
            return -1;
        }
        public static int GetNodeStateTotal(NativeRecord576* node)
        {
            NotYetAvailable();
            return -1;
        }
        public static NativeTokenKind SetNodeStateWeight(NativeRecord576* node, ulong index, double value)
        {
            return NotYetAvailable();
        }
        public static double GetNodeStateValue(NativeRecord576* node, ulong index)
        {
            NotYetAvailable();
            return -1;
        }
        public static double GetNodeStateScore(NativeRecord576* node, ulong index)
        {
            NotYetAvailable();
            return -1;
        }
        public static double GetNodeValueScore(NativeRecord576* node, ulong index)
        {
            NotYetAvailable();
            return -1;
        }
        public static NativeTokenKind GetNodeNextOutcome(NativeRecord576* node)
        {
            return NotYetAvailable();
        }
        public static NativeTokenKind SetNodeOutcomeAt(NativeRecord576* node, ulong index)
        {
            return NotYetAvailable();
        }
        public static int GetModelNodeCount(NativeRecord2112* domain)
        {
            NotYetAvailable();
            return -1;
        }
        public static int GetModelEquilibriumIndex(NativeRecord2112* domain, NativePhaseKind equilibrium)
        {
            NotYetAvailable();
            return -1;
        }
        public static int GetModelDomainSize(NativeRecord2112* domain)
        {
            NotYetAvailable();
            return -1;
        }
        public static int GetModelKindCount(NativeRecord2112* domain, NativeOptionKind option)
        {
            NotYetAvailable();
            return -1;
        }
        public static int GetModelDimension(NativeRecord2112* domain)
        {
            NotYetAvailable();
            return -1;
        }
        public static double GetModelTotalWeight(NativeRecord2112* domain)
        {
            NotYetAvailable();
            return -1;
        }
        public static double GetModelSpread(NativeRecord2112* domain)
        {
            NotYetAvailable();
            return -1;
        }
        public static NativeBlock128* FindModelMatrix(NativeRecord2112* domain, NativeRecord576** nodes)
        {
            NotYetAvailable();
            return null;
        }
        public static double GetModelNormalizedValue(NativeRecord2112* domain)
        {
            NotYetAvailable();
            return -1;
        }
        public static NativeTokenKind GetModelFollowingOutcomeItem(NativeRecord2112* domain)
        {
            return NotYetAvailable();
        }
        public static int GetModelFlags(NativeRecord2112* domain)
        {
            NotYetAvailable();
            return -1;
        }
        public static NativeTokenKind SetModelKindOf(NativeRecord2112* domain, NativePhaseKind phase, NativeOptionKind option)
        {
            return NotYetAvailable();
        }
        public static NativeTokenKind GetModelDefaultOutcome(NativeRecord2112* domain)
        {
            return NotYetAvailable();
        }
        public static NativeTokenKind GetModelPreviousOutcome(NativeRecord2112* domain)
        {
            return NotYetAvailable();
        }
        public static NativeTokenKind GetModelFirstOutcome(NativeRecord2112* domain)
        {
            return NotYetAvailable();
        }
        public static int GetModelEdgeCount(NativeRecord2112* domain)
        {
            NotYetAvailable();
            return -1;
        }
        public static int GetSampleSize(NativeRecord232* sample)
        {
            NotYetAvailable();
            return -1;
        }
        public static int GetSampleIndexOf(NativeRecord232* sample, NativePhaseKind phase)
        {
            NotYetAvailable();
            return -1;
        }
        public static int GetSampleTotal(NativeRecord232* sample)
        {
            NotYetAvailable();
            return -1;
        }
        public static int GetSampleKindCount(NativeRecord232* sample, NativeOptionKind option)
        {
            NotYetAvailable();
            return -1;
        }
        public static int GetSampleDimension(NativeRecord232* sample)
        {
            NotYetAvailable();
            return -1;
        }
        public static double GetSampleScore(NativeRecord232* sample)
        {
            NotYetAvailable();
            return -1;
        }
        public static int GetSampleIndex(NativeRecord232* sample)
        {
            NotYetAvailable();
            return -1;
        }
        public static NativeTokenKind SetSampleKindOf(NativeRecord232* sample, NativePhaseKind phase, NativeOptionKind option)
        {
            return NotYetAvailable();
        }
        public static int GetSampleOrder(NativeRecord232* sample)
        {
            NotYetAvailable();
            return -1;
        }
        public static double GetNodeTableScore(NativeRecord576* node, double value)
        {
            NotYetAvailable();
            return -1;
        }
    }
}
