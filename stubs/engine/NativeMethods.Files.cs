// Engine stand-in: files (native-map.md section 12).
namespace BayesNet.Interop
{
    internal static unsafe partial class NativeMethods
    {
        public static NativeTokenKind FindModelByName(NativeRecord2112* domain, sbyte* name)
        {
            return NotYetAvailable();
        }
        public static NativeTokenKind InsertModelProperty(NativeRecord2112* domain, sbyte* name, sbyte* value)
        {
            return NotYetAvailable();
        }
        public static NativeTokenKind FindModelProperty(NativeRecord2112* domain, sbyte* name)
        {
            return NotYetAvailable();
        }
        public static NativeTokenKind ImportModelRecords(NativeRecord2112* domain, sbyte* source, NativeRecord576** nodes, long* indices, int count, sbyte* firstOption, sbyte* secondOption)
        {
            return NotYetAvailable();
        }
        public static NativeRecord2112* CreateModelFromPaths(sbyte* first, sbyte* second)
        {
            NotYetAvailable();
            return null;
        }
        public static sbyte* GetDataSetColumnName(NativeBlock80* data_set, int index)
        {
            NotYetAvailable();
            return null;
        }
        public static sbyte* GetModelDescription(NativeRecord2112* domain)
        {
            NotYetAvailable();
            return null;
        }
        public static NativeTokenKind AddDataSetValue(NativeBlock80* data_set, sbyte* name, int value)
        {
            return NotYetAvailable();
        }
        public static NativeRecord2112* ParseModel(sbyte* netStringOrFileName, Callbacks.NotifyCallback cb)
        {
            NotYetAvailable();
            return null;
        }
        public static NativeTokenKind ParseModelCase(NativeRecord2112* domain, sbyte* fileName, Callbacks.NotifyCallback cb)
        {
            return NotYetAvailable();
        }
        public static NativeTokenKind ParseModelCases(NativeRecord2112* domain, sbyte* fileName, Callbacks.NotifyCallback cb)
        {
            return NotYetAvailable();
        }
    }
}
