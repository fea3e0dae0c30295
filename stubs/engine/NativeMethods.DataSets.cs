// Engine stand-in: data sets. A data set is a matrix of text cells
// under named columns; an unset cell is null. The CSV text it reads and writes is described in
// DataSetsCsv.cs.
using System.Collections.Generic;

namespace BayesNet.Interop
{
    internal sealed class DataSetObj : EngineObject
    {
        public List<string> Columns = new List<string>();

        /// <summary>
        /// One list of cells per row, as long as Columns.
        /// </summary>
        public List<List<string>> Rows = new List<List<string>>();
    }

    internal static unsafe partial class NativeMethods
    {
        public static void* CreateDataSetHandle()
        {
            Ok();
            return Allocate(new DataSetObj(), sizeof(NativeBlock80));
        }

        public static NativeErrorCode DeleteDataSet(NativeBlock80* data_set)
        {
            DataSetObj data = Find<DataSetObj>(data_set);
            if (data == null)
            {
                return pending;
            }
            Release(data);
            return Ok();
        }

        /// <summary>
        /// The number of columns.
        /// </summary>
        public static long GetDataSetSize(NativeBlock80* data_set)
        {
            DataSetObj data = Find<DataSetObj>(data_set);
            if (data == null)
            {
                return -1;
            }
            Ok();
            return data.Columns.Count;
        }

        public static long GetDataSetRows(NativeBlock80* data_set)
        {
            DataSetObj data = Find<DataSetObj>(data_set);
            if (data == null)
            {
                return -1;
            }
            Ok();
            return data.Rows.Count;
        }

        /// <summary>
        /// Appends a row of unset cells and returns its index.
        /// </summary>
        public static long NewDataSetRow(NativeBlock80* data_set)
        {
            DataSetObj data = Find<DataSetObj>(data_set);
            if (data == null)
            {
                return -1;
            }
            data.Rows.Add(new List<string>(new string[data.Columns.Count]));
            Ok();
            return data.Rows.Count - 1;
        }

        /// <summary>
        /// Appends a column of unset cells under the given name and returns its index.
        /// </summary>
        public static long NewDataSetColumn(NativeBlock80* data_set, sbyte* name)
        {
            DataSetObj data = Find<DataSetObj>(data_set);
            if (data == null)
            {
                return -1;
            }
            string text = FromNativeString(name);
            if (string.IsNullOrEmpty(text))
            {
                Fail(NativeErrorCode.Usage);
                return -1;
            }
            data.Columns.Add(text);
            foreach (List<string> row in data.Rows)
            {
                row.Add(null);
            }
            Ok();
            return data.Columns.Count - 1;
        }

        /// <summary>
        /// Moves column first to position second; the columns between shift by one.
        /// </summary>
        public static NativeErrorCode MoveDataSetColumn(NativeBlock80* data_set, ulong first, ulong second)
        {
            DataSetObj data = Find<DataSetObj>(data_set);
            if (data == null)
            {
                return pending;
            }
            if (first >= (ulong)data.Columns.Count || second >= (ulong)data.Columns.Count)
            {
                return Fail(NativeErrorCode.Usage);
            }
            Move(data.Columns, (int)first, (int)second);
            foreach (List<string> row in data.Rows)
            {
                Move(row, (int)first, (int)second);
            }
            return Ok();
        }

        /// <summary>
        /// Moves row first to position second; the rows between shift by one.
        /// </summary>
        public static NativeErrorCode MoveDataSetRow(NativeBlock80* data_set, ulong first, ulong second)
        {
            DataSetObj data = Find<DataSetObj>(data_set);
            if (data == null)
            {
                return pending;
            }
            if (first >= (ulong)data.Rows.Count || second >= (ulong)data.Rows.Count)
            {
                return Fail(NativeErrorCode.Usage);
            }
            Move(data.Rows, (int)first, (int)second);
            return Ok();
        }

        private static void Move<T>(List<T> items, int from, int to)
        {
            T item = items[from];
            items.RemoveAt(from);
            items.Insert(to, item);
        }

        public static NativeErrorCode DeleteDataSetRow(NativeBlock80* data_set, ulong index)
        {
            DataSetObj data = Find<DataSetObj>(data_set);
            if (data == null)
            {
                return pending;
            }
            if (index >= (ulong)data.Rows.Count)
            {
                return Fail(NativeErrorCode.Usage);
            }
            data.Rows.RemoveAt((int)index);
            return Ok();
        }

        public static NativeErrorCode DeleteDataSetColumn(NativeBlock80* data_set, ulong index)
        {
            DataSetObj data = Find<DataSetObj>(data_set);
            if (data == null)
            {
                return pending;
            }
            if (index >= (ulong)data.Columns.Count)
            {
                return Fail(NativeErrorCode.Usage);
            }
            data.Columns.RemoveAt((int)index);
            foreach (List<string> row in data.Rows)
            {
                row.RemoveAt((int)index);
            }
            return Ok();
        }

        /// <summary>
        /// The data set, with the usage error pending when the row or column does not exist.
        /// </summary>
        private static DataSetObj FindCell(void* data_set, ulong row, ulong column)
        {
            DataSetObj data = Find<DataSetObj>(data_set);
            if (data != null && (row >= (ulong)data.Rows.Count || column >= (ulong)data.Columns.Count))
            {
                Fail(NativeErrorCode.Usage);
                return null;
            }
            return data;
        }

        /// <summary>
        /// Sets the cell (row, column); a null text unsets it.
        /// </summary>
        public static NativeErrorCode SetDataSetCell(NativeBlock80* data_set, ulong first, ulong second, sbyte* text)
        {
            DataSetObj data = FindCell(data_set, first, second);
            if (data == null)
            {
                return pending;
            }
            data.Rows[(int)first][(int)second] = FromNativeString(text);
            return Ok();
        }

        /// <summary>
        /// The text of cell (row, column); null, with no error, when the cell is unset.
        /// </summary>
        public static sbyte* GetDataSetCellText(NativeBlock80* data_set, ulong first, ulong second)
        {
            DataSetObj data = FindCell(data_set, first, second);
            if (data == null)
            {
                return null;
            }
            Ok();
            return Intern(data.Rows[(int)first][(int)second]);
        }

        public static long FindDataSetCellIndex(NativeBlock80* data_set, ulong index, sbyte* text)
        {
            Fail(NativeErrorCode.Usage);
            return -1;
        }
        public static long FindDataSetCellIndexAt(NativeBlock80* data_set, ulong first, ulong second, sbyte* text)
        {
            Fail(NativeErrorCode.Usage);
            return -1;
        }
        public static int GetDataSetRowCount(NativeBlock80* data_set, ulong index)
        {
            Fail(NativeErrorCode.Usage);
            return -1;
        }
        public static int GetDataSetColumnCount(NativeBlock80* data_set, ulong index)
        {
            Fail(NativeErrorCode.Usage);
            return -1;
        }
        public static int GetDataSetStateCount(NativeBlock80* data_set, ulong index)
        {
            Fail(NativeErrorCode.Usage);
            return -1;
        }

        public static sbyte* GetDataSetColumnLabel(NativeBlock80* data_set, ulong index)
        {
            DataSetObj data = Find<DataSetObj>(data_set);
            if (data == null)
            {
                return null;
            }
            if (index >= (ulong)data.Columns.Count)
            {
                Fail(NativeErrorCode.Usage);
                return null;
            }
            Ok();
            return Intern(data.Columns[(int)index]);
        }

        public static NativeErrorCode SetDataSetColumnName(NativeBlock80* data_set, ulong index, sbyte* name)
        {
            DataSetObj data = Find<DataSetObj>(data_set);
            if (data == null)
            {
                return pending;
            }
            string text = FromNativeString(name);
            if (index >= (ulong)data.Columns.Count || string.IsNullOrEmpty(text))
            {
                return Fail(NativeErrorCode.Usage);
            }
            data.Columns[(int)index] = text;
            return Ok();
        }

        public static sbyte** GetDataSetColumnNames(NativeBlock80* data_set, ulong index)
        {
            Fail(NativeErrorCode.Usage);
            return null;
        }
        public static double* GetDataSetValues(NativeBlock80* data_set, ulong first, ulong second, ulong* count)
        {
            Fail(NativeErrorCode.Usage);
            return null;
        }
        public static double* SetDataSetValues(NativeBlock80* data_set, ulong index, double value)
        {
            Fail(NativeErrorCode.Usage);
            return null;
        }
        public static double* GetDataSetValuePointer(NativeBlock80* data_set, ulong first, ulong second)
        {
            Fail(NativeErrorCode.Usage);
            return null;
        }
        public static NativeErrorCode SetDataSetRow(NativeBlock80* data_set, ulong index, double* values, ulong count)
        {
            return Fail(NativeErrorCode.Usage);
        }

        /// <summary>
        /// Gives every cell of the column that holds value (null: every unset cell) the new value
        /// (null: unsets them).
        /// </summary>
        public static NativeErrorCode ReplaceDataSetValue(NativeBlock80* data_set, ulong column, sbyte* value, sbyte* newValue)
        {
            DataSetObj data = Find<DataSetObj>(data_set);
            if (data == null)
            {
                return pending;
            }
            if (column >= (ulong)data.Columns.Count)
            {
                return Fail(NativeErrorCode.Usage);
            }
            string old = FromNativeString(value);
            string replacement = FromNativeString(newValue);
            foreach (List<string> row in data.Rows)
            {
                if (row[(int)column] == old)
                {
                    row[(int)column] = replacement;
                }
            }
            return Ok();
        }

        public static NativeErrorCode GetDataSetRecordOutcome(NativeBlock80* data_set, ulong index)
        {
            return Fail(NativeErrorCode.Usage);
        }

        /// <summary>
        /// Reads CSV text (see DataSetsCsv.cs), or the file named when the argument has no line
        /// break; the first row holds the column names. A malformed row goes to the callback with its line and fails with the
        /// parse error.
        /// </summary>
        public static NativeBlock80* CreateDataSetFromCsv(sbyte* csvStringOrFileName, int separator, Callbacks.NotifyCallback cb)
        {
            string source = FromNativeString(csvStringOrFileName);
            if (source == null || !IsCsvDelimiter(separator))
            {
                Fail(NativeErrorCode.Usage);
                return null;
            }
            string text = source.IndexOfAny(new[] { '\n', '\r' }) >= 0 ? source : ReadFile(source);
            if (text == null)
            {
                Fail(NativeErrorCode.IO);
                return null;
            }
            DataSetObj data = new DataSetObj();
            int line;
            string message = ReadCsv(text, (char)separator, data, out line);
            if (message != null)
            {
                if (cb != null)
                {
                    cb((ulong)line, message);
                }
                Fail(NativeErrorCode.Parse);
                return null;
            }
            Allocate(data, sizeof(NativeBlock80));
            Ok();
            return (NativeBlock80*)data.Self;
        }
    }
}
