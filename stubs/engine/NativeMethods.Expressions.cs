// Engine stand-in: expressions, models (native-map.md section 9).
namespace BayesNet.Interop
{
    internal static unsafe partial class NativeMethods
    {
        public static NativeTokenKind GetNodeDefaultOutcome(NativeRecord576* node)
        {
            return NotYetAvailable();
        }
        public static NativeTokenKind GetModelStatus(NativeRecord2112* domain)
        {
            return NotYetAvailable();
        }
        public static NativeRecord64* FindClusterByNodes(NativeRecord576* node, NativeRecord576** nodes)
        {
            NotYetAvailable();
            return null;
        }
        public static NativeTokenKind GetClusterOutcome(NativeRecord64* cluster)
        {
            return NotYetAvailable();
        }
        public static void* GetClusterHandle(NativeRecord64* cluster)
        {
            NotYetAvailable();
            return null;
        }
        public static void* GetNodeClusterHandle(NativeRecord576* node)
        {
            NotYetAvailable();
            return null;
        }
        public static ulong GetClusterSize(NativeRecord64* cluster)
        {
            NotYetAvailable();
            return ulong.MaxValue;
        }
        public static NativeTokenKind GetClusterItemOutcome(NativeRecord64* cluster, ulong index)
        {
            return NotYetAvailable();
        }
        public static long GetClusterOrder(NativeRecord64* cluster)
        {
            NotYetAvailable();
            return -1;
        }
        public static sbyte* GetPropertyLabel(NativeRecord24C* property)
        {
            NotYetAvailable();
            return null;
        }
        public static void* GetNodeLastChild(NativeRecord576* node)
        {
            NotYetAvailable();
            return null;
        }
        public static NativeCommandKind GetPropertyKind(NativeRecord24C* property)
        {
            NotYetAvailable();
            return default;
        }
        public static int GetPropertyCount(NativeRecord24C* property)
        {
            NotYetAvailable();
            return -1;
        }
        public static void* GetPropertyHandle(NativeRecord24C* property)
        {
            NotYetAvailable();
            return null;
        }
        public static void* GetPropertyNextHandle(NativeRecord24C* property)
        {
            NotYetAvailable();
            return null;
        }
        public static void* AllocateBuffer(int size)
        {
            NotYetAvailable();
            return null;
        }
        public static int GetPropertyIndex(NativeRecord24C* property)
        {
            NotYetAvailable();
            return -1;
        }
        public static NativeRecord24C* CreatePropertyNamed(sbyte* name)
        {
            NotYetAvailable();
            return null;
        }
        public static void* CreateScoreHandle(double value)
        {
            NotYetAvailable();
            return null;
        }
        public static void* AssignPropertyKind(NativeCommandKind kind, NativeRecord24C** properties)
        {
            NotYetAvailable();
            return null;
        }
        public static NativeTokenKind GetPropertyOutcome(NativeRecord24C* property)
        {
            return NotYetAvailable();
        }
        public static void* GetClusterEntry(NativeRecord64* cluster, ulong index)
        {
            NotYetAvailable();
            return null;
        }
        public static NativeTokenKind SetClusterProperty(NativeRecord64* cluster, ulong index, NativeRecord24C* property)
        {
            return NotYetAvailable();
        }
        public static sbyte* GetPropertyName(NativeRecord24C* property)
        {
            NotYetAvailable();
            return null;
        }
        public static double GetPropertyScore(NativeRecord24C* property)
        {
            NotYetAvailable();
            return -1;
        }
        public static NativeRecord24C* ParseProperty(sbyte* expression, NativeRecord64* cluster, Callbacks.NotifyCallback cb)
        {
            NotYetAvailable();
            return null;
        }
        public static double GetNodeCost(NativeRecord576* node)
        {
            NotYetAvailable();
            return -1;
        }
    }
}
