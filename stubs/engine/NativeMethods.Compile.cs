// Engine stand-in: compile / triangulate / junction trees / cliques (native-map.md section 4).
namespace BayesNet.Interop
{
    internal static unsafe partial class NativeMethods
    {
        public static void* GetNodeTableHandle(NativeRecord576* node)
        {
            NotYetAvailable();
            return null;
        }
        public static double SetModelScore(NativeRecord2112* domain, double value)
        {
            NotYetAvailable();
            return -1;
        }
        public static NativeTokenKind GetModelCurrentOutcome(NativeRecord2112* domain)
        {
            return NotYetAvailable();
        }
        public static NativeTokenKind ApplyModelPolicy(NativeRecord2112* domain, NativeFlagKind flag)
        {
            return NotYetAvailable();
        }
        public static NativeTokenKind FindModelByNodes(NativeRecord2112* domain, NativeRecord576** nodes)
        {
            return NotYetAvailable();
        }
        public static double GetModelRatio(NativeRecord2112* domain)
        {
            NotYetAvailable();
            return -1;
        }
        public static double GetModelAverageValue(NativeRecord2112* domain)
        {
            NotYetAvailable();
            return -1;
        }
        public static void* GetModelLastHandle(NativeRecord2112* domain)
        {
            NotYetAvailable();
            return null;
        }
        public static void* GetModelFirstNodeHandle(NativeRecord2112* domain)
        {
            NotYetAvailable();
            return null;
        }
        public static void* GetSampleHandle(NativeRecord232* sample)
        {
            NotYetAvailable();
            return null;
        }
        public static long GetModelRank(NativeRecord2112* domain)
        {
            NotYetAvailable();
            return -1;
        }
        public static int GetModelOrder(NativeRecord2112* domain)
        {
            NotYetAvailable();
            return -1;
        }
        public static int GetModelChildCount(NativeRecord2112* domain)
        {
            NotYetAvailable();
            return -1;
        }
        public static NativeTokenKind GetModelNodeOutcome(NativeRecord2112* domain, ulong index)
        {
            return NotYetAvailable();
        }
        public static NativeTokenKind GetModelEdgeOutcome(NativeRecord2112* domain)
        {
            return NotYetAvailable();
        }
        public static void* GetCliqueHandle(NativeBlock120* clique)
        {
            NotYetAvailable();
            return null;
        }
        public static void* GetCliqueNextHandle(NativeBlock120* clique)
        {
            NotYetAvailable();
            return null;
        }
        public static void* GetCliqueParentHandle(NativeBlock120* clique)
        {
            NotYetAvailable();
            return null;
        }
        public static void* GetSampleFirstHandle(NativeRecord232* sample)
        {
            NotYetAvailable();
            return null;
        }
        public static void* GetSampleNextHandle(NativeRecord232* sample)
        {
            NotYetAvailable();
            return null;
        }
        public static int GetModelLevel(NativeRecord2112* domain)
        {
            NotYetAvailable();
            return -1;
        }
        public static ulong GetSampleCapacity(NativeRecord232* sample)
        {
            NotYetAvailable();
            return ulong.MaxValue;
        }
        public static ulong GetSampleMaximum(NativeRecord232* sample)
        {
            NotYetAvailable();
            return ulong.MaxValue;
        }
        public static NativeTokenKind ReduceModelToNodes(NativeRecord2112* domain, NativeRecord576** nodes)
        {
            return NotYetAvailable();
        }
        public static NativeTokenKind GetModelOutcomeAt(NativeRecord2112* domain, ulong index)
        {
            return NotYetAvailable();
        }
        public static long GetModelCompactCount(NativeRecord2112* domain)
        {
            NotYetAvailable();
            return -1;
        }
    }
}
