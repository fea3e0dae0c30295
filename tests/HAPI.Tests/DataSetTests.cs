/*
 * Exercises DataSet, a table of string cells. The tests load it from a CSV file, edit rows and
 * columns, save it and render it as CSV. They also round-trip quoted fields and null cells, and
 * check that malformed input and bad indices are rejected. Parse errors go to a
 * FileTests.Listener, and the malformed-CSV theory compares the line numbers it recorded.
 * Temporary files are created in the system temp folder and removed in a finally block, even when
 * an assertion fails.
 */
using System.IO;
using HAPI;
using Xunit;

namespace HAPI.Tests
{
    public class DataSetTests
    {
        [Fact]
        public void LoadEditAndSaveACsvFile()
        {
            string input = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".csv");
            string output = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".csv");
            // The empty first field of the last record loads as a null cell, not an empty string.
            File.WriteAllText(input, "Rain,Grass\nno,dry\nyes,wet\n,dry\n");
            try
            {
                FileTests.Listener listener = new FileTests.Listener();
                DataSet data = new DataSet(input, ',', listener);
                Assert.Empty(listener.Errors);
                Assert.Equal(2, data.GetNumberOfColumns());
                Assert.Equal(3, data.GetNumberOfRows());
                Assert.Equal("Grass", data.GetColumnName(1));
                Assert.Equal("wet", data.GetDataItem(1, 1));
                Assert.Null(data.GetDataItem(2, 0));

                // NewRow appends after the three loaded rows, and its cells start as null.
                long row = data.NewRow();
                Assert.Equal(3, row);
                Assert.Null(data.GetDataItem(row, 1));
                data.SetDataItem(row, 0, "yes");
                data.SetDataItem(row, 1, "wet");
                long column = data.NewColumn("Sprinkler");
                data.SetDataItem(0, column, "on");
                // Traced into the saved text: Sprinkler moves to column 0, the new yes/wet row
                // moves to the top, the old row (null, dry) is now row 3 and is deleted, Rain is
                // renamed Weather, and Grass, now column 2, is dropped.
                data.MoveColumn(column, 0);
                data.MoveRow(3, 0);
                data.DeleteRow(3);
                data.SetColumnName(1, "Weather");
                data.DeleteColumn(2);
                data.SetUserData("mine");
                Assert.Equal("mine", data.GetUserData());

                data.SaveAsCSV(output, ',');
                Assert.Equal("Sprinkler,Weather\n,yes\non,no\n,yes\n", File.ReadAllText(output));
                Assert.Equal("Sprinkler;Weather\n;yes\non;no\n;yes\n", data.ToCSVString(';'));
                data.Delete();
                Assert.False(data.IsAlive());
            }
            finally
            {
                File.Delete(input);
                File.Delete(output);
            }
        }

        [Fact]
        public void QuotedFieldsAndUnsetCellsRoundTrip()
        {
            DataSet data = new DataSet();
            data.NewColumn("A");
            data.NewColumn("B");
            data.NewRow();
            data.NewRow();
            data.SetDataItem(0, 0, "x;y");
            data.SetDataItem(0, 1, "say \"hi\"\nthen go");
            data.SetDataItem(1, 0, "");
            string text = data.ToCSVString(';');
            // Fields containing the separator, a quote or a newline are quoted, with inner quotes
            // doubled; an empty string is written as "" while a null cell is written as nothing.
            Assert.Equal("A;B\n\"x;y\";\"say \"\"hi\"\"\nthen go\"\n\"\";\n", text);

            // The CSV text itself is given back to the constructor; "" reads as an empty string
            // and an absent field reads as null.
            DataSet copy = new DataSet(text, ';', new FileTests.Listener());
            Assert.Equal("say \"hi\"\nthen go", copy.GetDataItem(0, 1));
            Assert.Equal("", copy.GetDataItem(1, 0));
            Assert.Null(copy.GetDataItem(1, 1));
            Assert.Equal(text, copy.ToCSVString(';'));
            // An empty DataSet renders to text that parses back with no columns.
            Assert.Equal(0, new DataSet(new DataSet().ToCSVString(';'), ';', new FileTests.Listener()).GetNumberOfColumns());

            // Every empty string in column 0 is replaced with null.
            data.ReplaceDataItems(0, "", null);
            Assert.Null(data.GetDataItem(1, 0));
        }

        [Theory]
        [InlineData("A,B\n1,2\n3\n", 3)]
        [InlineData("A,B\n\"1\n2\",3\n4,5,6\n", 4)]
        [InlineData("A,B\n1,2\n\"3,4\n", 3)]
        [InlineData("A,B\n1,x\"y\n", 2)]
        [InlineData("A,\n1,2\n", 1)]
        public void MalformedCsvReportsItsLine(string text, long line)
        {
            FileTests.Listener listener = new FileTests.Listener();
            Assert.Throws<ExceptionParse>(() => new DataSet(text, ',', listener));
            Assert.Equal(new[] { line }, listener.Lines());
        }

        [Fact]
        public void BadIndicesAndMissingFilesAreRejected()
        {
            DataSet data = new DataSet();
            data.NewColumn("A");
            data.NewRow();
            // There is one row and one column, so index 1 is out of range for rows and columns
            // alike.
            Assert.Throws<ExceptionUsage>(() => data.GetDataItem(1, 0));
            Assert.Throws<ExceptionUsage>(() => data.SetDataItem(0, 1, "x"));
            Assert.Throws<ExceptionUsage>(() => data.MoveRow(0, 1));
            Assert.Throws<ExceptionUsage>(() => data.DeleteColumn(1));
            // A double quote is rejected as the separator.
            Assert.Throws<ExceptionUsage>(() => data.ToCSVString('"'));
            string missing = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Assert.Throws<ExceptionIO>(() => new DataSet(missing, ',', new FileTests.Listener()));
        }
    }
}
