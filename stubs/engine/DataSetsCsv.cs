// Engine stand-in: the CSV text of data sets.
//
// One record a line, the fields split by the delimiter; the first record holds the column names,
// each later one a row with as many fields as there are columns. A field that holds the
// delimiter, a quote or a line break, or that is an empty text, is written between double quotes,
// with each quote in it doubled; such a field may span lines. An empty field without quotes is an
// unset cell. Lines end with a line feed when written; a carriage return before it, or alone, is
// read as a line end too. A data set with more than one column skips blank lines; a blank first
// line is a data set without columns, whose rows are blank lines.
using System.Collections.Generic;
using System.Text;

namespace BayesNet.Interop
{
    internal static unsafe partial class NativeMethods
    {
        private static bool IsCsvDelimiter(int delimiter)
        {
            return delimiter > 0 && delimiter <= char.MaxValue && delimiter != '"' && delimiter != '\n' && delimiter != '\r';
        }

        /// <summary>
        /// Fills data from the CSV text; on a malformed record, returns the message and the line
        /// where that record starts (or where the fault is, for a stray quote).
        /// </summary>
        private static string ReadCsv(string text, char delimiter, DataSetObj data, out int line)
        {
            int at = 0;
            line = 1;
            bool header = true;
            while (at < text.Length)
            {
                int start = line;
                List<string> fields = new List<string>();
                string message = ReadCsvRecord(text, delimiter, ref at, ref line, fields);
                if (message != null)
                {
                    return message;
                }
                if (fields.Count == 1 && fields[0] == null && data.Columns.Count == 0)
                {
                    fields.Clear();
                }
                if (header)
                {
                    foreach (string name in fields)
                    {
                        if (string.IsNullOrEmpty(name))
                        {
                            line = start;
                            return "a column has no name";
                        }
                    }
                    data.Columns.AddRange(fields);
                    header = false;
                    continue;
                }
                if (fields.Count == 1 && fields[0] == null && data.Columns.Count > 1)
                {
                    continue;
                }
                if (fields.Count != data.Columns.Count)
                {
                    line = start;
                    return "the row has " + fields.Count + " fields, but there are " + data.Columns.Count + " columns";
                }
                data.Rows.Add(fields);
            }
            if (header)
            {
                return "the text has no row of column names";
            }
            return null;
        }

        /// <summary>
        /// Reads one record and the line end after it.
        /// </summary>
        private static string ReadCsvRecord(string text, char delimiter, ref int at, ref int line, List<string> fields)
        {
            while (true)
            {
                string field = null;
                if (at < text.Length && text[at] == '"')
                {
                    int start = line;
                    StringBuilder quoted = new StringBuilder();
                    at++;
                    while (true)
                    {
                        if (at >= text.Length)
                        {
                            line = start;
                            return "a quoted field has no closing quote";
                        }
                        char c = text[at++];
                        if (c == '"')
                        {
                            if (at < text.Length && text[at] == '"')
                            {
                                quoted.Append('"');
                                at++;
                                continue;
                            }
                            break;
                        }
                        if (c == '\n' || (c == '\r' && (at >= text.Length || text[at] != '\n')))
                        {
                            line++;
                        }
                        quoted.Append(c);
                    }
                    field = quoted.ToString();
                    if (at < text.Length && text[at] != delimiter && text[at] != '\n' && text[at] != '\r')
                    {
                        return "a quoted field is followed by text";
                    }
                }
                else
                {
                    int start = at;
                    while (at < text.Length && text[at] != delimiter && text[at] != '\n' && text[at] != '\r')
                    {
                        if (text[at] == '"')
                        {
                            return "a quote inside a field that does not start with one";
                        }
                        at++;
                    }
                    if (at > start)
                    {
                        field = text.Substring(start, at - start);
                    }
                }
                fields.Add(field);
                if (at >= text.Length)
                {
                    return null;
                }
                char next = text[at++];
                if (next == delimiter)
                {
                    continue;
                }
                if (next == '\r' && at < text.Length && text[at] == '\n')
                {
                    at++;
                }
                line++;
                return null;
            }
        }

        private static string WriteCsv(DataSetObj data, char delimiter)
        {
            StringBuilder text = new StringBuilder();
            WriteCsvRecord(text, data.Columns, delimiter);
            foreach (List<string> row in data.Rows)
            {
                WriteCsvRecord(text, row, delimiter);
            }
            return text.ToString();
        }

        private static void WriteCsvRecord(StringBuilder text, List<string> fields, char delimiter)
        {
            for (int i = 0; i < fields.Count; i++)
            {
                if (i > 0)
                {
                    text.Append(delimiter);
                }
                string field = fields[i];
                if (field == null)
                {
                    continue;
                }
                if (field.Length == 0 || field.IndexOf(delimiter) >= 0 || field.IndexOf('"') >= 0 || field.IndexOf('\n') >= 0 || field.IndexOf('\r') >= 0)
                {
                    text.Append('"').Append(field.Replace("\"", "\"\"")).Append('"');
                }
                else
                {
                    text.Append(field);
                }
            }
            text.Append('\n');
        }
    }
}
