/*
 * Wraps a native data set reached through the sharedPtr field, which links this object to its
 * native pointer. Both constructors create the native object, throw if the pointer is null, wrap
 * it in sharedPtr and then register sharedPtr's handle as the native user data. Every other method
 * gets the pointer through GetNativePointer, makes one PInvoke call and passes the result to an
 * ExceptionIxsazo check. Count and index results come back as long, where a negative value means
 * failure.
 */
namespace HAPI
{
    using HapiInternal;
    using HapiNative;

    public class DataSet
    {
        internal SharedPtr sharedPtr;
        /// <summary>
        /// Checks liveness before returning the pointer, so a call on an object that is no longer
        /// alive throws ExceptionObjectNotAlive instead of handing a stale pointer to native code.
        /// </summary>
        unsafe internal void* GetNativePointer()
        {
            void* p;
            bool isAlive = sharedPtr.IsAlive();
            if (!isAlive)
                throw new ExceptionObjectNotAlive();

            p = sharedPtr.GetPointer();
            return p;
        }

        public unsafe DataSet()
        {
            void* p = PInvoke.data_set_new();

            ExceptionIxsazo.ThrowIfNull(p);

            // sharedPtr must be assigned before the next line, because GetNativePointer reads it
            // and would fail on a null field.
            sharedPtr = new SharedPtr(this, p);
            PInvoke.cpp_set_user_data(GetNativePointer(), SharedPtrRegistry.GetHandle(sharedPtr));
        }

        public unsafe DataSet(string csvStringOrFileName, char separator, ParseListener parseListener)
        {
            // Both arguments are checked before any native call, so a null input throws without
            // creating a native object.
            ExceptionIxsazo.ThrowArgumentIsNull(csvStringOrFileName);
            ExceptionIxsazo.ThrowArgumentIsNull(parseListener);
            void* p;

            // The callback built from parseListener is handed to the native parser, which may
            // report errors through it while it reads the CSV.
            ParseErrorCallback callback = ParseListenerAdapter.GetParseErrorCallback(parseListener);
            p = PInvoke.data_set_construct3(csvStringOrFileName, separator, callback);
            ExceptionIxsazo.ThrowIfNull(p);
            sharedPtr = new SharedPtr(this, p);
            PInvoke.cpp_set_user_data(GetNativePointer(), SharedPtrRegistry.GetHandle(sharedPtr));
        }

        public bool IsAlive()
        {
            return sharedPtr.IsAlive();
        }

        unsafe public void Delete()
        {
            // cpp_delete_object returns a status that ThrowException turns into an exception on
            // failure.
            ExceptionIxsazo.ThrowException
                (PInvoke.cpp_delete_object(GetNativePointer()));
        }

        public object GetUserData()
        {
            return sharedPtr.GetUserData();
        }

        public void SetUserData(object data)
        {
            sharedPtr.SetUserData(data);
        }

        unsafe public ulong GetNumberOfColumns()
        {
            long result
                = PInvoke.data_set_get_number_of_columns(GetNativePointer());
            // A negative result is a native error and throws here, so the cast below never sees
            // one; for example, -1 throws and 4 becomes 4UL before Conversions.prune.
            ExceptionIxsazo.ThrowIfUnderZero(result);
            return Conversions.prune((ulong) result);
        }

        unsafe public ulong GetNumberOfRows()
        {
            long result = PInvoke.data_set_get_number_of_rows(GetNativePointer());
            ExceptionIxsazo.ThrowIfUnderZero(result);
            return Conversions.prune((ulong) result);
        }

        unsafe public ulong NewRow()
        {
            // Returns the non-negative value from the native call after the same
            // negative-means-error check as the counts.
            long result = PInvoke.data_set_new_row(GetNativePointer());
            ExceptionIxsazo.ThrowIfUnderZero(result);
            return Conversions.prune((ulong) result);
        }

        unsafe public ulong NewColumn(string name) {
            long result = PInvoke.data_set_new_column(GetNativePointer(), name);
            ExceptionIxsazo.ThrowIfUnderZero(result);
            return Conversions.prune((ulong) result);
        }

        unsafe public void MoveColumn(ulong column, ulong newColumn)
        {
            // Both indices pass through Conversions.prune before reaching native code, as in every
            // indexed method below.
            ExceptionIxsazo.ThrowException
                (PInvoke.data_set_move_column(GetNativePointer(), 
                                               Conversions.prune(column),
                                               Conversions.prune(newColumn)));
        }

        unsafe public void MoveRow(ulong row, ulong newRow)
        {
            ExceptionIxsazo.ThrowException
            (PInvoke.data_set_move_row
                 (GetNativePointer(), 
                   Conversions.prune(row),
                   Conversions.prune(newRow)));
        }

        unsafe public void DeleteRow(ulong row)
        {
            ExceptionIxsazo.ThrowException
                (PInvoke.data_set_delete_row
                     (GetNativePointer(), Conversions.prune(row)));
        }

        unsafe public void DeleteColumn(ulong column)
        {
            ExceptionIxsazo.ThrowException
                (PInvoke.data_set_delete_column
                     (GetNativePointer(), Conversions.prune(column)));
        }

        unsafe public void SetDataItem(ulong row, ulong column, string data)
        {
            ExceptionIxsazo.ThrowException
                (PInvoke.data_set_put
                     (GetNativePointer(), Conversions.prune(row),
                      Conversions.prune(column), data));
        }

        unsafe public string GetDataItem(ulong row, ulong column)
        {
            // Uses CheckString, while ToCSVString uses CheckStringAndFree; when adding a string
            // getter, pick the variant that matches the native call's handling of the returned
            // string.
            return ExceptionIxsazo.CheckString
                    (PInvoke.data_set_get
                         (GetNativePointer(), Conversions.prune(row),
                          Conversions.prune(column)));
        }

        unsafe public string GetColumnName(ulong column)
        {
            return ExceptionIxsazo.CheckString
                      (PInvoke.data_set_get_column_name
                            (GetNativePointer(), Conversions.prune(column)));
        }

        unsafe public void SetColumnName(ulong column, string name)
        {
            ExceptionIxsazo.ThrowException
            (PInvoke.data_set_set_column_name
                (GetNativePointer(), Conversions.prune(column), name));
        }

        unsafe public void SaveAsCSV(string fileName, char delimiter)
        {
            // Only fileName is null-checked; delimiter is a char and cannot be null.
            ExceptionIxsazo.ThrowArgumentIsNull(fileName);
            ExceptionIxsazo.ThrowException
            (PInvoke.data_set_save_as_csv
                (GetNativePointer(), fileName, delimiter));
        }

        unsafe public string ToCSVString(char delimiter)
        {
            return ExceptionIxsazo.CheckStringAndFree
                      (PInvoke.data_set_to_csv_string
                                  (GetNativePointer(), delimiter));
        }
    }
}
