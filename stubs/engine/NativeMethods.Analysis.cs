// Engine stand-in: analysis (native-map.md section 8).
namespace BayesNet.Interop
{
    internal static unsafe partial class NativeMethods
    {
        public static double GetNodeTotalScore(NativeRecord576* node)
        {
            NotYetAvailable();
            return -1;
        }
        public static double GetNodeDistance(NativeRecord576* node, NativeRecord576* other)
        {
            NotYetAvailable();
            return -1;
        }
        public static long GetNodeOrderKey(NativeRecord576* node)
        {
            NotYetAvailable();
            return -1;
        }
        public static double GetNodeVarianceValue(NativeRecord576* node)
        {
            NotYetAvailable();
            return -1;
        }
        public static NativeRecord576** ComputeModelIntersection(NativeRecord2112* domain, NativeRecord576** first, NativeRecord576** second, NativeRecord576** third)
        {
            NotYetAvailable();
            return null;
        }
        public static NativeRecord576** ComputeModelUnion(NativeRecord2112* domain, NativeRecord576** first, NativeRecord576** second, NativeRecord576** third)
        {
            NotYetAvailable();
            return null;
        }
        public static double GetModelRangeScore(NativeRecord2112* domain, double low, double high)
        {
            NotYetAvailable();
            return -1;
        }
        public static double GetModelRecall(NativeRecord2112* domain)
        {
            NotYetAvailable();
            return -1;
        }
        public static NativeTokenKind SetModelFlags(NativeRecord2112* domain, uint flags)
        {
            return NotYetAvailable();
        }
        public static NativeTokenKind GetModelNodeDefault(NativeRecord2112* domain)
        {
            return NotYetAvailable();
        }
        public static NativeTokenKind GetNodeValueOutcome(NativeRecord576* node, ulong index)
        {
            return NotYetAvailable();
        }
        public static NativeTokenKind ComputeNodeStatistics(NativeRecord576* node, ulong index, double* first, double* second, double* third, double* fourth)
        {
            return NotYetAvailable();
        }
        public static void* GetModelAuxHandle(NativeRecord2112* domain)
        {
            NotYetAvailable();
            return null;
        }
        public static NativeTokenKind QueryModelStates(NativeRecord2112* domain, NativeRecord576** nodes, ulong* states)
        {
            return NotYetAvailable();
        }
        public static NativeTokenKind QueryNodeStatistics(NativeRecord576* node, ulong first, ulong second, double* firstValue, double* secondValue, double* thirdValue, double* fourthValue)
        {
            return NotYetAvailable();
        }
        public static void* GetModelItemHandle(NativeRecord2112* domain, ulong index)
        {
            NotYetAvailable();
            return null;
        }
        public static long GetModelRevision(NativeRecord2112* domain)
        {
            NotYetAvailable();
            return -1;
        }
        public static ulong* GetModelDataPointer(NativeRecord2112* domain, ulong index)
        {
            NotYetAvailable();
            return null;
        }
        public static double GetModelItemScore(NativeRecord2112* domain, ulong index)
        {
            NotYetAvailable();
            return -1;
        }
        public static NativeTokenKind FindModelByWeight(NativeRecord2112* domain, NativeRecord576** nodes, double value)
        {
            return NotYetAvailable();
        }
        public static double GetNodeWeight(NativeRecord576* node)
        {
            NotYetAvailable();
            return -1;
        }
        public static NativeTokenKind GetNodePairOutcome(NativeRecord576* X, ulong x, NativeRecord576* Y, ulong y, ulong count)
        {
            return NotYetAvailable();
        }
        public static long GetModelRevisionCount(NativeRecord2112* domain)
        {
            NotYetAvailable();
            return -1;
        }
        public static void* GetModelHandleAt(NativeRecord2112* domain, ulong index)
        {
            NotYetAvailable();
            return null;
        }
        public static double GetModelValueAt(NativeRecord2112* domain, ulong index)
        {
            NotYetAvailable();
            return -1;
        }
    }
}
