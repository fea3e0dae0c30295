// Engine stand-in: cases taken from data sets and data files of cases (see
// NativeMethods.Learning.cs). A data file of cases is CSV text as DataSetsCsv.cs describes it,
// with the delimiter that follows the first node name: the first record names a node for each
// column, each later record is a case. A field holds a state label of a discrete node or a number
// (invariant culture, as in the network text): of a continuous node, or the value of a numbered
// node's state or one in an interval node's state; an empty field leaves the node unset in that
// case, and so do "*" and "?" in a file where they are no label. A data set's columns are matched
// to the nodes the same way, by name, and its cells by the same rule; a column that names no node
// taking case data is left out. Case counts are not part of either.
using System.Collections.Generic;

namespace BayesNet.Interop
{
    internal static unsafe partial class NativeMethods
    {
        /// <summary>
        /// The node of that name that takes case data, or null.
        /// </summary>
        private static NodeObj CaseNode(Network network, string name)
        {
            NodeObj n = NodeByName(network, name);
            return n != null && TakesCases(n) ? n : null;
        }

        /// <summary>
        /// The case entry a field stands for: the index of the state it labels (or, for a
        /// numbered or interval node, of the state that holds the number it is), or the number it
        /// holds; NaN for an empty field; null when it stands for nothing the node has.
        /// </summary>
        private static double? CaseEntry(NodeObj n, string field)
        {
            if (field == null)
            {
                return double.NaN;
            }
            double value;
            if (n.IsDiscrete)
            {
                int state = n.StateLabels.IndexOf(field);
                if (state < 0 && (n.Subtype == NativeNodeSubtype.Numbered || n.Subtype == NativeNodeSubtype.Interval) && NetText.TryNumber(field, out value))
                {
                    state = (int)GetNodeStateForScore((NativeRecord576*)n.Self, value);
                }
                return state < 0 ? (double?)null : state;
            }
            if (!NetText.TryNumber(field, out value) || double.IsNaN(value) || double.IsInfinity(value))
            {
                return null;
            }
            return value;
        }

        /// <summary>
        /// Appends one case for each row, with count 1.
        /// </summary>
        private static void AppendCases(Network network, List<NodeObj> columns, List<double[]> rows)
        {
            foreach (double[] row in rows)
            {
                network.CaseCounts.Add(1);
                for (int k = 0; k < columns.Count; k++)
                {
                    if (columns[k] != null)
                    {
                        List<double> data = CaseData(columns[k]);
                        data[data.Count - 1] = row[k];
                    }
                }
            }
        }

        /// <summary>
        /// The node a data set's column is matched to; null, with no error, when there is none.
        /// </summary>
        private static void* ColumnNode(void* domain, void* data_set, ulong column)
        {
            Network network = FindDomain(domain);
            DataSetObj data = Find<DataSetObj>(data_set);
            if (network == null || data == null)
            {
                return null;
            }
            if (column >= (ulong)data.Columns.Count)
            {
                Fail(NativeErrorCode.Usage);
                return null;
            }
            NodeObj n = CaseNode(network, data.Columns[(int)column]);
            Ok();
            return n == null ? null : n.Self;
        }

        /// <summary>
        /// Appends a case for each of count rows of the data set from row first. Two columns may
        /// not name the same node, and every cell of a matched column must stand for a state or
        /// value of its node; otherwise no case is added.
        /// </summary>
        private static NativeErrorCode AddCases(void* domain, void* data_set, ulong first, ulong count)
        {
            Network network = FindDomain(domain);
            DataSetObj data = Find<DataSetObj>(data_set);
            if (network == null || data == null)
            {
                return pending;
            }
            if (first > (ulong)data.Rows.Count || count > (ulong)data.Rows.Count - first)
            {
                return Fail(NativeErrorCode.Usage);
            }
            List<NodeObj> columns = data.Columns.ConvertAll(name => CaseNode(network, name));
            for (int k = 0; k < columns.Count; k++)
            {
                if (columns[k] != null && columns.IndexOf(columns[k]) != k)
                {
                    return Fail(NativeErrorCode.Usage);
                }
            }
            List<double[]> rows = new List<double[]>();
            for (int r = (int)first; r < (int)(first + count); r++)
            {
                double[] row = new double[columns.Count];
                for (int k = 0; k < columns.Count; k++)
                {
                    double? entry = columns[k] == null ? double.NaN : CaseEntry(columns[k], data.Rows[r][k]);
                    if (entry == null)
                    {
                        return Fail(NativeErrorCode.Usage);
                    }
                    row[k] = entry.Value;
                }
                rows.Add(row);
            }
            AppendCases(network, columns, rows);
            return Ok();
        }

        /// <summary>
        /// Reads a data file of cases and appends its cases; the first fault goes to the callback
        /// with its line, and then no case is added.
        /// </summary>
        private static NativeErrorCode ReadCases(Network network, string text, Callbacks.NotifyCallback cb)
        {
            List<NodeObj> columns = null;
            List<double[]> rows = new List<double[]>();
            int at = 0, line = 1;
            while (at < text.Length && (char.IsAsciiLetterOrDigit(text[at]) || text[at] == '_'))
            {
                at++;
            }
            char delimiter = at < text.Length && IsCsvDelimiter(text[at]) ? text[at] : ',';
            at = 0;
            while (at < text.Length)
            {
                int start = line;
                List<string> fields = new List<string>();
                string message = ReadCsvRecord(text, delimiter, ref at, ref line, fields);
                if (message != null)
                {
                    return Fail(NativeErrorCode.Parse, cb, line, message);
                }
                if (columns == null)
                {
                    columns = new List<NodeObj>();
                    foreach (string name in fields)
                    {
                        NodeObj n = name == null ? null : CaseNode(network, name);
                        if (n == null)
                        {
                            return Fail(NativeErrorCode.Parse, cb, start, "no node that takes case data is named '" + name + "'");
                        }
                        if (columns.Contains(n))
                        {
                            return Fail(NativeErrorCode.Parse, cb, start, "node '" + name + "' has two columns");
                        }
                        columns.Add(n);
                    }
                    continue;
                }
                if (fields.Count == 1 && fields[0] == null && columns.Count > 1)
                {
                    continue;
                }
                if (fields.Count != columns.Count)
                {
                    return Fail(NativeErrorCode.Parse, cb, start, "the case has " + fields.Count + " fields, but there are " + columns.Count + " columns");
                }
                double[] row = new double[columns.Count];
                for (int k = 0; k < columns.Count; k++)
                {
                    double? entry = CaseEntry(columns[k], fields[k]) ?? (fields[k] == "*" || fields[k] == "?" ? double.NaN : null);
                    if (entry == null)
                    {
                        return Fail(NativeErrorCode.Parse, cb, start, "'" + fields[k] + "' is not a " + (columns[k].IsDiscrete ? "state" : "value") + " of node '" + columns[k].Name + "'");
                    }
                    row[k] = entry.Value;
                }
                rows.Add(row);
            }
            if (columns == null)
            {
                return Fail(NativeErrorCode.Parse, cb, line, "the file has no row of node names");
            }
            AppendCases(network, columns, rows);
            return Ok();
        }

        private static NativeErrorCode Fail(NativeErrorCode code, Callbacks.NotifyCallback cb, int line, string message)
        {
            if (cb != null)
            {
                cb((ulong)line, message);
            }
            return Fail(code);
        }

        /// <summary>
        /// The cases as a data file of cases: a column for each node, a row for each case, with
        /// the node's state label or value, or missing where it has none (an empty field when
        /// missing is null or empty); a state without a label is written as its value (numbered)
        /// or a finite number in it (interval). Null, with the usage error pending, when what
        /// would be written for a state does not read back as that state.
        /// </summary>
        private static string WriteCases(List<NodeObj> nodes, List<int> cases, char delimiter, string missing)
        {
            DataSetObj data = new DataSetObj();
            data.Columns = nodes.ConvertAll(n => n.Name);
            foreach (int c in cases)
            {
                List<string> row = new List<string>();
                foreach (NodeObj n in nodes)
                {
                    if (!CaseIsSet(n, c))
                    {
                        row.Add(string.IsNullOrEmpty(missing) ? null : missing);
                    }
                    else if (n.IsDiscrete)
                    {
                        int state = CaseState(n, c);
                        string label = n.StateLabels[state];
                        if (label == null && n.Subtype == NativeNodeSubtype.Numbered)
                        {
                            label = NetText.Number(n.StateValues[state]);
                        }
                        else if (label == null && n.Subtype == NativeNodeSubtype.Interval)
                        {
                            double low = n.StateValues[state], high = n.StateValues[state + 1];
                            label = NetText.Number(!double.IsInfinity(low) ? low : !double.IsInfinity(high) ? System.Math.Min(high - 1, System.Math.BitDecrement(high)) : 0);
                        }
                        if (label == null || CaseEntry(n, label) != state)
                        {
                            Fail(NativeErrorCode.Usage);
                            return null;
                        }
                        row.Add(label);
                    }
                    else
                    {
                        row.Add(NetText.Number(CaseData(n)[c]));
                    }
                }
                data.Rows.Add(row);
            }
            return WriteCsv(data, delimiter);
        }
    }
}
