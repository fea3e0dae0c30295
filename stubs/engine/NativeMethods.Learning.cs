// Engine stand-in: cases & learning (native-map.md section 10).
namespace BayesNet.Interop
{
    internal static unsafe partial class NativeMethods
    {
        public static int GetStateIndex(NativeRecord576* node, ulong index)
        {
            NotYetAvailable();
            return -1;
        }
        public static long GetNodeStateOrdinal(NativeRecord576* node, ulong index)
        {
            NotYetAvailable();
            return -1;
        }
        public static void* GetTableHeaderHandle(NativeRecord576* node)
        {
            NotYetAvailable();
            return null;
        }
        public static void* GetTableFooterHandle(NativeRecord576* node)
        {
            NotYetAvailable();
            return null;
        }
        public static int GetNodeIndexInOwner(NativeRecord576* node)
        {
            NotYetAvailable();
            return -1;
        }
        public static int GetNodeTypeCode(NativeRecord576* node)
        {
            NotYetAvailable();
            return -1;
        }
        public static NativeTokenKind SetNodeOutcomeRange(NativeRecord576* node, ulong first, ulong second)
        {
            return NotYetAvailable();
        }
        public static NativeTokenKind GetNodeOutcomeOf(NativeRecord576* node, ulong index)
        {
            return NotYetAvailable();
        }
        public static double GetNodeLogProbability(NativeRecord576* node, ulong index)
        {
            NotYetAvailable();
            return -1;
        }
        public static NativeTokenKind SetNodeStateProbability(NativeRecord576* node, ulong index, double value)
        {
            return NotYetAvailable();
        }
        public static NativeTokenKind GetModelFollowingOutcome(NativeRecord2112* domain)
        {
            return NotYetAvailable();
        }
        public static NativeTokenKind GetModelCaseOutcome(NativeRecord2112* domain, ulong case_index)
        {
            return NotYetAvailable();
        }
        public static double GetModelLogLikelihood(NativeRecord2112* domain)
        {
            NotYetAvailable();
            return -1;
        }
        public static double GetModelEntropyValue(NativeRecord2112* domain)
        {
            NotYetAvailable();
            return -1;
        }
        public static double GetModelWeightAt(NativeRecord2112* domain, ulong index)
        {
            NotYetAvailable();
            return -1;
        }
        public static long GetModelSize(NativeRecord2112* domain)
        {
            NotYetAvailable();
            return -1;
        }
        public static double GetModelMinValue(NativeRecord2112* domain)
        {
            NotYetAvailable();
            return -1;
        }
        public static double GetModelMaxValue(NativeRecord2112* domain)
        {
            NotYetAvailable();
            return -1;
        }
        public static long GetModelOrdinal(NativeRecord2112* domain)
        {
            NotYetAvailable();
            return -1;
        }
        public static long GetModelIdentifier(NativeRecord2112* domain)
        {
            NotYetAvailable();
            return -1;
        }
        public static double GetModelPrecision(NativeRecord2112* domain)
        {
            NotYetAvailable();
            return -1;
        }
        public static NativeTokenKind GetModelEvidenceOutcome(NativeRecord2112* domain)
        {
            return NotYetAvailable();
        }
        public static NativeTokenKind GetModelBeliefOutcome(NativeRecord2112* domain)
        {
            return NotYetAvailable();
        }
        public static NativeTokenKind LinkModelNodes(NativeRecord2112* domain, NativeRecord576* first, NativeRecord576* second)
        {
            return NotYetAvailable();
        }
        public static NativeTokenKind AddModelNode(NativeRecord2112* domain, NativeRecord576* node)
        {
            return NotYetAvailable();
        }
        public static NativeTokenKind RemoveModelNode(NativeRecord2112* domain, NativeRecord576* node)
        {
            return NotYetAvailable();
        }
        public static NativeTokenKind SetModelThreshold(NativeRecord2112* domain, double value)
        {
            return NotYetAvailable();
        }
        public static double GetModelThreshold(NativeRecord2112* domain)
        {
            NotYetAvailable();
            return -1;
        }
        public static NativeTokenKind GetModelAt(NativeRecord2112* domain, ulong index)
        {
            return NotYetAvailable();
        }
        public static long GetModelOffset(NativeRecord2112* domain)
        {
            NotYetAvailable();
            return -1;
        }
        public static NativeTokenKind GetModelDefault(NativeRecord2112* domain)
        {
            return NotYetAvailable();
        }
        public static long GetModelStride(NativeRecord2112* domain)
        {
            NotYetAvailable();
            return -1;
        }
        public static NativeTokenKind SetModelStateScore(NativeRecord2112* domain, ulong index, double value)
        {
            return NotYetAvailable();
        }
        public static NativeTokenKind GetModelStateOutcome(NativeRecord2112* domain, ulong index)
        {
            return NotYetAvailable();
        }
        public static NativeTokenKind FindModelByScore(NativeRecord2112* domain, double value)
        {
            return NotYetAvailable();
        }
        public static NativeTokenKind GetModelNodeAt(NativeRecord2112* domain, ulong index)
        {
            return NotYetAvailable();
        }
        public static NativeTokenKind GetModelNodeHandle(NativeRecord2112* domain, ulong index)
        {
            return NotYetAvailable();
        }
        public static NativeTokenKind SetModelNodeScore(NativeRecord2112* domain, double value)
        {
            return NotYetAvailable();
        }
        public static void* GetModelColumnHandle(NativeRecord2112* domain, NativeBlock80* data_set, ulong column)
        {
            NotYetAvailable();
            return null;
        }
        public static NativeTokenKind GetModelRowOutcome(NativeRecord2112* domain, NativeBlock80* data_set, ulong first_row, ulong row_count)
        {
            return NotYetAvailable();
        }
        public static NativeTokenKind GetModelDataOutcome(NativeRecord2112* domain)
        {
            return NotYetAvailable();
        }
        public static NativeTokenKind SetModelDataScore(NativeRecord2112* domain, double value)
        {
            return NotYetAvailable();
        }
        public static NativeTokenKind FindModelByDataNodes(NativeRecord2112* domain, NativeRecord576** nodes)
        {
            return NotYetAvailable();
        }
    }
}
