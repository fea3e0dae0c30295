// Engine stand-in: decisions, utilities & policies (native-map.md section 7).
namespace BayesNet.Interop
{
    internal static unsafe partial class NativeMethods
    {
        public static double GetNodeOutcomeScore(NativeRecord576* node, ulong index)
        {
            NotYetAvailable();
            return -1;
        }
        public static double GetNodeMinScore(NativeRecord576* node)
        {
            NotYetAvailable();
            return -1;
        }
        public static double GetNodeMaxScore(NativeRecord576* node)
        {
            NotYetAvailable();
            return -1;
        }
        public static double GetNodeMeanScore(NativeRecord576* node)
        {
            NotYetAvailable();
            return -1;
        }
        public static double GetModelStatistic(NativeRecord2112* domain)
        {
            NotYetAvailable();
            return -1;
        }
        public static NativeTokenKind GetModelSummaryOutcome(NativeRecord2112* domain)
        {
            return NotYetAvailable();
        }
        public static void* GetNodeSummaryHandle(NativeRecord576* node)
        {
            NotYetAvailable();
            return null;
        }
        public static void* GetNodeNextHandle(NativeRecord576* node)
        {
            NotYetAvailable();
            return null;
        }
    }
}
