// Engine stand-in: data sets (native-map.md section 11).
namespace BayesNet.Interop
{
    internal static unsafe partial class NativeMethods
    {
        public static void* CreateDataSetHandle()
        {
            NotYetAvailable();
            return null;
        }
        public static NativeTokenKind GetDataSetOutcome(NativeBlock80* data_set)
        {
            return NotYetAvailable();
        }
        public static long GetDataSetSize(NativeBlock80* data_set)
        {
            NotYetAvailable();
            return -1;
        }
        public static long GetDataSetRows(NativeBlock80* data_set)
        {
            NotYetAvailable();
            return -1;
        }
        public static long GetDataSetColumns(NativeBlock80* data_set)
        {
            NotYetAvailable();
            return -1;
        }
        public static long GetDataSetColumnIndex(NativeBlock80* data_set, sbyte* name)
        {
            NotYetAvailable();
            return -1;
        }
        public static NativeTokenKind GetDataSetCellOutcome(NativeBlock80* data_set, ulong first, ulong second)
        {
            return NotYetAvailable();
        }
        public static NativeTokenKind GetDataSetRowOutcome(NativeBlock80* data_set, ulong first, ulong second)
        {
            return NotYetAvailable();
        }
        public static NativeTokenKind GetDataSetRowAt(NativeBlock80* data_set, ulong index)
        {
            return NotYetAvailable();
        }
        public static NativeTokenKind GetDataSetColumnAt(NativeBlock80* data_set, ulong index)
        {
            return NotYetAvailable();
        }
        public static NativeTokenKind SetDataSetCell(NativeBlock80* data_set, ulong first, ulong second, sbyte* text)
        {
            return NotYetAvailable();
        }
        public static sbyte* GetDataSetCellText(NativeBlock80* data_set, ulong first, ulong second)
        {
            NotYetAvailable();
            return null;
        }
        public static long FindDataSetCellIndex(NativeBlock80* data_set, ulong index, sbyte* text)
        {
            NotYetAvailable();
            return -1;
        }
        public static long FindDataSetCellIndexAt(NativeBlock80* data_set, ulong first, ulong second, sbyte* text)
        {
            NotYetAvailable();
            return -1;
        }
        public static int GetDataSetRowCount(NativeBlock80* data_set, ulong index)
        {
            NotYetAvailable();
            return -1;
        }
        public static int GetDataSetColumnCount(NativeBlock80* data_set, ulong index)
        {
            NotYetAvailable();
            return -1;
        }
        public static int GetDataSetStateCount(NativeBlock80* data_set, ulong index)
        {
            NotYetAvailable();
            return -1;
        }
        public static sbyte* GetDataSetColumnLabel(NativeBlock80* data_set, ulong index)
        {
            NotYetAvailable();
            return null;
        }
        public static NativeTokenKind AddDataSetColumn(NativeBlock80* data_set, ulong index, sbyte* name)
        {
            return NotYetAvailable();
        }
        public static sbyte** GetDataSetColumnNames(NativeBlock80* data_set, ulong index)
        {
            NotYetAvailable();
            return null;
        }
        public static double* GetDataSetValues(NativeBlock80* data_set, ulong first, ulong second, ulong* count)
        {
            NotYetAvailable();
            return null;
        }
        public static double* SetDataSetValues(NativeBlock80* data_set, ulong index, double value)
        {
            NotYetAvailable();
            return null;
        }
        public static double* GetDataSetValuePointer(NativeBlock80* data_set, ulong first, ulong second)
        {
            NotYetAvailable();
            return null;
        }
        public static NativeTokenKind SetDataSetRow(NativeBlock80* data_set, ulong index, double* values, ulong count)
        {
            return NotYetAvailable();
        }
        public static NativeTokenKind ReplaceDataSetValue(NativeBlock80* data_set, ulong column, sbyte* value, sbyte* newValue)
        {
            return NotYetAvailable();
        }
        public static NativeTokenKind GetDataSetRecordOutcome(NativeBlock80* data_set, ulong index)
        {
            return NotYetAvailable();
        }
        public static NativeBlock80* CreateDataSetFromCsv(sbyte* csvStringOrFileName, int separator, Callbacks.NotifyCallback cb)
        {
            NotYetAvailable();
            return null;
        }
    }
}
