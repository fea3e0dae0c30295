using System;
using System.Runtime.InteropServices;
using BayesNet.Interop;

namespace HAPI
{
	/// <summary>
	/// <c>DataSet</c> represents data for <see cref="NetworkModel" /> objects. 
	/// </summary>
	/// <remarks>
	/// <para>A data set is a matrix of data. The columns represent named
	/// variables. The members of the rows represent values of these variables
	/// as they associate within a single case.</para> 
	/// </remarks>
	[Guid("b30bfc5c-ac25-9f2a-682c-212b632a7e0b"), ClassInterface(ClassInterfaceType.AutoDual)]
	public class DataSet
	{
		internal Callbacks.ObjectHandle Handle;

		internal unsafe void* GetNativeHandle()
		{
			// Every native call goes through this check, so using a deleted data set raises
			// ExceptionObjectNotAlive instead of passing a stale pointer.
			if (!Handle.IsAlive())
				throw new ExceptionObjectNotAlive();
			return Handle.GetPointer();
		}

		/// <summary>
		/// Constructor for creating an empty DataSet instance. 
		/// </summary>
		public unsafe DataSet()
		{
			void* result = NativeBridge.CreateDataSetHandle();
			// A null native handle means creation failed, and it is rejected before any wrapper
			// state is built.
			ExceptionIxsazo.ThrowIfNull(result);
			// Handle must be assigned before the next line, because GetNativeHandle reads it.
			this.Handle = new Callbacks.ObjectHandle(this, result);
			// The registry key is stored on the native side, so native code can find its way back
			// to this wrapper.
			NativeBridge.SetDataSetKey(GetNativeHandle(), Callbacks.HandleRegistry.Register(this.Handle));
		}

		public unsafe DataSet(string csvStringOrFileName, char separator, ParseListener parseListener)
		{
			ExceptionIxsazo.ThrowArgumentIsNull(csvStringOrFileName);
			ExceptionIxsazo.ThrowArgumentIsNull(parseListener);
			// The listener is turned into a native callback before parsing, so parse errors are
			// reported through it while the CSV is read.
			Callbacks.NotifyCallback parseErrorCallback = ParseErrorCallbackFactory.GetParseErrorCallback(parseListener);
			void* result = NativeBridge.CreateDataSetFromCsv(csvStringOrFileName, separator, parseErrorCallback);
			// A null result means the CSV could not be turned into a data set; in that case no
			// handle is registered.
			ExceptionIxsazo.ThrowIfNull(result);
			this.Handle = new Callbacks.ObjectHandle(this, result);
			// This is the same registration step as in the public constructor, so both
			// construction paths leave the object in the same state.
			NativeBridge.SetDataSetKey(GetNativeHandle(), Callbacks.HandleRegistry.Register(this.Handle));
		}

		/// <summary>
		/// Return whether the data set is alive.
		/// </summary>
		/// <returns>
		/// <c>true</c> if the data set is alive, <c>false</c> otherwise.
		/// </returns>
		public bool IsAlive()
		{
			return this.Handle.IsAlive();
		}
		/// <summary>
		/// Delete this data set.
		/// </summary>
		public unsafe void Delete()
		{
			ExceptionIxsazo.ThrowException(NativeBridge.DeleteDataSet(GetNativeHandle()));
		}
		/// <summary>
		/// Return the user data for this data set.
		/// </summary>
		/// <seealso cref="SetUserData" />
		/// <seealso cref="ExceptionIxsazo" />
		/// <returns>
		/// Returns the user data for this data set, 
		/// or <c>null</c> if this data set has no user data associated with it.
		/// </returns>
		public Object GetUserData()
		{
			return this.Handle.GetUserData();
		}
		/// <summary>
		/// Set the user data for this data set.
		/// </summary>
		/// <param name="data">The user data for this data set.</param>
		/// <seealso cref="GetUserData" />
		/// <seealso cref="ExceptionIxsazo" />
		public void SetUserData(Object data)
		{
			this.Handle.SetUserData(data);
		}
		/// <summary>
		/// Return the number of columns within the data set. 
		/// </summary>
		/// <returns>The number of columns in the data set.</returns>
		public unsafe long GetNumberOfColumns()
		{
			long result = NativeBridge.GetDataSetSize(GetNativeHandle());
			ExceptionIxsazo.ThrowIfUnderZero(result);
			// The cast to ulong comes after the negative check, so it never reinterprets a
			// negative count; for example 3 stays 3.
			return IntegerConverter.prune((ulong)result);
		}
		/// <summary>
		/// Return the number of rows within the dataset.
		/// </summary>
		/// <returns>The number of rows in this data set.</returns>
		public unsafe long GetNumberOfRows()
		{
			long result = NativeBridge.GetDataSetRows(GetNativeHandle());
			ExceptionIxsazo.ThrowIfUnderZero(result);
			return IntegerConverter.prune((ulong)result);
		}
		/// <summary>
		/// Create a new row in the data set.
		/// </summary>
		/// <returns>The index of the new row.</returns>
		public unsafe long NewRow()
		{
			long result = NativeBridge.NewDataSetRow(GetNativeHandle());
			// A negative native result is treated as failure; otherwise the value is the index of
			// the new row.
			ExceptionIxsazo.ThrowIfUnderZero(result);
			return IntegerConverter.prune((ulong)result);
		}
		/// <summary>
		/// Create a new column in the data set.
		/// </summary>
		/// <param name="name">
		/// The name of the new column.
		/// </param>
		/// <returns>The index of the new column.</returns>
		public unsafe long NewColumn(String name)
		{
			long result = NativeBridge.NewDataSetColumn(GetNativeHandle(), name);
			// The column name goes to native code unchecked; a negative result raises instead of
			// returning an index.
			ExceptionIxsazo.ThrowIfUnderZero(result);
			return IntegerConverter.prune((ulong)result);
		}
		/// <summary>
		/// Move the data in column <paramref name="column" /> to position <paramref name="newColumn" />.
		/// </summary>
		/// <param name="column">
		/// The index of the column to move.
		/// </param>
		/// <param name="newColumn">
		/// The new position of the column.
		/// </param>
		public unsafe void MoveColumn(long column, long newColumn)
		{
			ExceptionIxsazo.ThrowException(NativeBridge.MoveDataSetColumn(GetNativeHandle(), IntegerConverter.prune(column), IntegerConverter.prune(newColumn)));
		}
		/// <summary>
		/// Move the data in row <paramref name="row" /> to position <paramref name="newRow" />. 
		/// </summary>
		/// <param name="row">
		/// The index of the row to move.
		/// </param>
		/// <param name="newRow">
		/// The new position of the row.
		/// </param>
		public unsafe void MoveRow(long row, long newRow)
		{
			ExceptionIxsazo.ThrowException(NativeBridge.MoveDataSetRow(GetNativeHandle(), IntegerConverter.prune(row), IntegerConverter.prune(newRow)));
		}
		/// <summary>
		/// Delete the data in row <paramref name="row" /> from the data set.
		/// </summary>
		/// <param name="row">
		/// The index of the row to delete.
		/// </param>
		public unsafe void DeleteRow(long row)
		{
			ExceptionIxsazo.ThrowException(NativeBridge.DeleteDataSetRow(GetNativeHandle(), IntegerConverter.prune(row)));
		}
		/// <summary>
		/// Delete the data in column <paramref name="column" /> from the data set.
		/// </summary>
		/// <param name="column">
		/// The index of the column to delete.
		/// </param>
		public unsafe void DeleteColumn(long column)
		{
			ExceptionIxsazo.ThrowException(NativeBridge.DeleteDataSetColumn(GetNativeHandle(), IntegerConverter.prune(column)));
		}
		/// <summary>
		/// Set the data on row <paramref name="row" />, column <paramref name="column" /> to the value contained by <paramref name="data" />.
		/// </summary>
		/// <param name="row">
		/// The index of the row.
		/// </param>
		/// <param name="column">
		/// The index of the column.
		/// </param>
		/// <param name="data">
		/// The data to set.
		/// </param>
		public unsafe void SetDataItem(long row, long column, String data)
		{
			ExceptionIxsazo.ThrowException(NativeBridge.SetDataSetCell(GetNativeHandle(), IntegerConverter.prune(row), IntegerConverter.prune(column), data));
		}
		/// <summary>
		/// Retrieve the data on row <paramref name="row" />, column <paramref name="column" /> in the data set.
		/// </summary>
		/// <param name="row">
		/// The index of the row.
		/// </param>
		/// <param name="column">
		/// The index of the column.
		/// </param>
		/// <returns>The value of row <paramref name="row" />, column <paramref name="column" />.</returns>
		public unsafe String GetDataItem(long row, long column)
		{
			// CheckString converts the native text and raises on failure, so a bad row or column
			// index does not come back as an empty value.
			return ExceptionIxsazo.CheckString(NativeBridge.GetDataSetCellText(GetNativeHandle(), IntegerConverter.prune(row), IntegerConverter.prune(column)));
		}
		/// <summary>
		/// Return the name of column <paramref name="column" />.
		/// </summary>
		/// <param name="column">
		/// The index of the column.
		/// </param>
		/// <returns>
		/// The name of column <paramref name="column" />.
		/// </returns>
		public unsafe String GetColumnName(long column)
		{
			return ExceptionIxsazo.CheckString(NativeBridge.GetDataSetColumnLabel(GetNativeHandle(), IntegerConverter.prune(column)));
		}
		/// <summary>
		/// Set the name of column <paramref name="column" /> to <paramref name="name" />.
		/// </summary>
		/// <param name="column">
		/// The index of the column.
		/// </param>
		/// <param name="name">
		/// The name of the column.
		/// </param>
		public unsafe void SetColumnName(long column, String name)
		{
			ExceptionIxsazo.ThrowException(NativeBridge.SetDataSetColumnName(GetNativeHandle(), IntegerConverter.prune(column), name));
		}
		/// <summary>
		/// Replace the data <paramref name="data" /> by <paramref name="newData" /> in every row of column <paramref name="column" />.
		/// </summary>
		/// <param name="column">
		/// The index of the column.
		/// </param>
		/// <param name="data">
		/// The data to replace; <c>null</c> stands for the unset items.
		/// </param>
		/// <param name="newData">
		/// The data to put in its place; <c>null</c> unsets the items.
		/// </param>
		public unsafe void ReplaceDataItems(long column, String data, String newData)
		{
			ExceptionIxsazo.ThrowException(NativeBridge.ReplaceDataSetValue(GetNativeHandle(), IntegerConverter.prune(column), data, newData));
		}
		/// <summary>
		/// Save the data set in fileName as CSV text.
		/// Use <paramref name="delimiter" /> to separate entries within a single row.
		/// </summary>
		/// <param name="fileName">
		/// The name of the file to save to.
		/// </param>
		/// <param name="delimiter">
		/// The delimiter to use.
		/// </param>
		public unsafe void SaveAsCSV(String fileName, char delimiter)
		{
			ExceptionIxsazo.ThrowArgumentIsNull(fileName);
			// The file name is null-checked above, because it goes straight to native code, which
			// writes the file.
			ExceptionIxsazo.ThrowException(NativeBridge.SaveDataSetAsCsv(GetNativeHandle(), fileName, delimiter));
		}
		/// <summary>
		/// Return a string containing the data set as CSV (Comma Separated Values) text.
		/// </summary>
		/// <param name="delimiter">
		/// The delimiter to use.
		/// </param>
		/// <returns>
		/// A string with the data set in CSV format.
		/// </returns>
		public unsafe String ToCSVString(char delimiter)
		{
			// CheckStringAndFree is used here and not CheckString, because this native text is a
			// new buffer that must be released after it is copied.
			return ExceptionIxsazo.CheckStringAndFree(NativeBridge.DataSetToCsvString(GetNativeHandle(), delimiter));
		}
	}
}
