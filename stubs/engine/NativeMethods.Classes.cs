// Engine stand-in: classes, instances & dbn (native-map.md section 13).
namespace BayesNet.Interop
{
    internal static unsafe partial class NativeMethods
    {
        public static void* AllocateModel()
        {
            NotYetAvailable();
            return null;
        }
        public static NativeTokenKind GetGroupOutcome(NativeRecord48A* group)
        {
            return NotYetAvailable();
        }
        public static void* GetGroupHandle(NativeRecord48A* group)
        {
            NotYetAvailable();
            return null;
        }
        public static NativeTokenKind GetTableOutcome(NativeBlock2112* table)
        {
            return NotYetAvailable();
        }
        public static void* GetTableHandle(NativeBlock2112* table)
        {
            NotYetAvailable();
            return null;
        }
        public static void* GetTableIntersection(NativeBlock2112* table, NativeBlock2112* other)
        {
            NotYetAvailable();
            return null;
        }
        public static NativeTokenKind GetNodeParents(NativeRecord576* node)
        {
            return NotYetAvailable();
        }
        public static NativeTokenKind GetNodeChildrenOutcome(NativeRecord576* node)
        {
            return NotYetAvailable();
        }
        public static void* GetNodeBeliefHandle(NativeRecord576* node)
        {
            NotYetAvailable();
            return null;
        }
        public static void* GetNodeMetadataHandle(NativeRecord576* node)
        {
            NotYetAvailable();
            return null;
        }
        public static void* GetNodeValueHandle(NativeRecord576* node)
        {
            NotYetAvailable();
            return null;
        }
        public static NativeTokenKind GetNodeParentOutcome(NativeRecord576* node)
        {
            return NotYetAvailable();
        }
        public static NativeTokenKind GetNodeChildOutcome(NativeRecord576* node)
        {
            return NotYetAvailable();
        }
        public static void* EvaluateNodeWithInput(NativeRecord576* instance, NativeRecord576* input)
        {
            NotYetAvailable();
            return null;
        }
        public static void* GetNodeInstanceHandle(NativeRecord576* instance)
        {
            NotYetAvailable();
            return null;
        }
        public static void* GetNodeSharedHandle(NativeRecord576* node, NativeRecord576* other)
        {
            NotYetAvailable();
            return null;
        }
        public static void* GetTableBaseHandle(NativeBlock2112* table)
        {
            NotYetAvailable();
            return null;
        }
        public static NativeTokenKind AddNodeWithEvidence(NativeRecord576* node, NativeRecord576* first, NativeRecord576* second)
        {
            return NotYetAvailable();
        }
        public static NativeTokenKind SetTableEvidence(NativeRecord576* node, NativeBlock2112* table)
        {
            return NotYetAvailable();
        }
        public static NativeTokenKind SetNodeEvidence(NativeRecord576* node, NativeRecord576* other)
        {
            return NotYetAvailable();
        }
        public static void* GetTableNextHandle(NativeBlock2112* table)
        {
            NotYetAvailable();
            return null;
        }
        public static void* GetTablePreviousHandle(NativeBlock2112* table)
        {
            NotYetAvailable();
            return null;
        }
        public static void* GetTableParentHandle(NativeBlock2112* table)
        {
            NotYetAvailable();
            return null;
        }
        public static sbyte* GetTableName(NativeBlock2112* table)
        {
            NotYetAvailable();
            return null;
        }
        public static NativeTokenKind FindTableByName(NativeBlock2112* table, sbyte* name)
        {
            return NotYetAvailable();
        }
        public static NativeBlock2112* FindGroupByName(NativeRecord48A* group, sbyte* name)
        {
            NotYetAvailable();
            return null;
        }
        public static void* GetGroupNextHandle(NativeRecord48A* group)
        {
            NotYetAvailable();
            return null;
        }
        public static int GetModelDepth(NativeRecord2112* domain)
        {
            NotYetAvailable();
            return -1;
        }
        public static void* GetTableEntryHandle(NativeBlock2112* table, ulong index)
        {
            NotYetAvailable();
            return null;
        }
        public static void* GetNodeBackHandle(NativeRecord576* node)
        {
            NotYetAvailable();
            return null;
        }
        public static void* GetNodeFrontHandle(NativeRecord576* node)
        {
            NotYetAvailable();
            return null;
        }
        public static void* GetNodeLinkedHandle(NativeRecord576* node)
        {
            NotYetAvailable();
            return null;
        }
        public static NativeTokenKind RemoveModelPolicy(NativeRecord2112* domain, NativeFlagKind flag)
        {
            return NotYetAvailable();
        }
        public static NativeTokenKind CheckModelPolicy(NativeRecord2112* domain, NativeFlagKind flag)
        {
            return NotYetAvailable();
        }
        public static long GetModelLastIndex(NativeRecord2112* domain)
        {
            NotYetAvailable();
            return -1;
        }
        public static NativeTokenKind SetModelStateAt(NativeRecord2112* domain, ulong index)
        {
            return NotYetAvailable();
        }
        public static NativeTokenKind GetModelStateDefault(NativeRecord2112* domain)
        {
            return NotYetAvailable();
        }
        public static NativeTokenKind GetModelStateByIndex(NativeRecord2112* domain, ulong index)
        {
            return NotYetAvailable();
        }
        public static double GetNodeStateRatio(NativeRecord576* node, ulong first, ulong second)
        {
            NotYetAvailable();
            return -1;
        }
        public static double GetNodeStateWeight(NativeRecord576* node, ulong index)
        {
            NotYetAvailable();
            return -1;
        }
        public static double GetNodeStateDensity(NativeRecord576* node, ulong index)
        {
            NotYetAvailable();
            return -1;
        }
        public static double GetNodeStateOffset(NativeRecord576* node, ulong index)
        {
            NotYetAvailable();
            return -1;
        }
        public static NativeTokenKind ParseGroupClasses(NativeRecord48A* group, sbyte* fileName, Callbacks.NotifyCallback cb, Callbacks.LogCallback insertClass)
        {
            return NotYetAvailable();
        }
        public static NativeTokenKind FindGroupOutcomeByName(NativeRecord48A* group, sbyte* name)
        {
            return NotYetAvailable();
        }
        public static sbyte* GetGroupLabel(NativeRecord48A* group)
        {
            NotYetAvailable();
            return null;
        }
        public static NativeRecord48A* CreateGroupFromNames(sbyte* first, sbyte* second)
        {
            NotYetAvailable();
            return null;
        }
        public static NativeTokenKind AddGroupProperty(NativeRecord48A* group, sbyte* name, sbyte* value)
        {
            return NotYetAvailable();
        }
    }
}
