// Engine stand-in: files: network text, knowledge bases, case files
// and the CSV text of data sets (DataSetsCsv.cs). FilesText.cs reads and writes the texts below;
// FilesKB.cs wraps a knowledge base.
//
// The network text. The text is split into words (runs of characters other than white space,
// braces, semicolons, quotes and '#'), quoted texts ("...", on one line, with the escapes \\, \",
// \n, \r and \t), braces and semicolons; '#' starts a comment that runs to the end of its line.
// Numbers are written in the invariant culture, with inf, -inf and nan. A network is
//
//     network [NAME]
//     {
//         nodesize WIDTH HEIGHT;                   the size in which nodes are drawn
//         attribute KEY "value";                   any number of these
//         node NAME
//         {
//             category chance|decision|utility|function;
//             kind discrete|continuous|other;      other: utility and real-valued function nodes
//             subtype labelled|boolean|numbered|interval;     discrete nodes only
//             label "text";
//             position X Y;
//             states "label" null ...;             a state without a label is null
//             values 0 1.5 ...;                    numbered: one a state; interval: the n + 1 bounds
//             attribute KEY "value";
//         }
//         parents CHILD PARENT ...;                the parents in their order
//         constraint NODE OTHER none|required|forbidden|parent|child|not-parent|not-child;
//         table NAME
//         {
//             data ...;                            the entries of the node's own table
//             alpha ...; gamma ...;                a continuous node: mean and variance
//             beta PARENT ...;                     and a regression coefficient per parent
//             experience ...; fading ...;          its experience and fading tables, if any
//         }
//         model NAME NODE ...                      the node's model over the model nodes
//         {
//             samples N;                           samples per interval
//             expression INDEX "text";             a slot's expression in the expressions'
//         }                                        own syntax; unset slots are left out
//     }
//
// Statements are read in order, so a node comes before the statements that name it, and a table
// after the parents and states that lay it out. Unset parts keep their defaults (a chance node,
// discrete and labelled when not said otherwise). A knowledge base also holds "concurrency N;"
// and "grainsize N;". The first fault stops the reading and goes to the listener with its line.
// Classes use the same block for each class: the classes area reads and writes the statements of
// its own (instance nodes, say) through ReadOtherStatement and WriteOtherNode (FilesText.cs).
//
// A case file holds one statement a node with evidence, in the same words:
//     NAME state "label";   or   NAME state INDEX;      a selected state
//     NAME finding 0.2 1 ...;                          a finding per state
//     NAME value 1.25;                                 the value of a continuous node
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace BayesNet.Interop
{
    internal static unsafe partial class NativeMethods
    {
        /// <summary>
        /// Saves the network text in a file.
        /// </summary>
        public static NativeErrorCode SaveDomainAsNet(NativeRecord2112* domain, sbyte* name)
        {
            Network network = Find<Network>(domain);
            if (network == null)
            {
                return pending;
            }
            string fileName = FromNativeString(name);
            string text = NetworkText(network);
            if (fileName == null || text == null)
            {
                return Fail(NativeErrorCode.Usage);
            }
            return WriteFile(fileName, text);
        }

        /// <summary>
        /// Saves the domain as a knowledge base, protected by the password unless it is null.
        /// </summary>
        public static NativeErrorCode SaveDomainAsKB(NativeRecord2112* domain, sbyte* name, sbyte* value)
        {
            Network network = Find<Network>(domain);
            if (network == null)
            {
                return pending;
            }
            string fileName = FromNativeString(name);
            if (fileName == null || network.IsClass)
            {
                return Fail(NativeErrorCode.Usage);
            }
            string body;
            try
            {
                body = WriteNetwork(network, true);
            }
            catch (NetTextError)
            {
                return Fail(NativeErrorCode.Usage);
            }
            return WriteFile(fileName, WriteKB(body, FromNativeString(value)));
        }

        /// <summary>
        /// Saves the entered evidence as a case file.
        /// </summary>
        public static NativeErrorCode SaveDomainCase(NativeRecord2112* domain, sbyte* name)
        {
            Network network = Find<Network>(domain);
            if (network == null)
            {
                return pending;
            }
            string fileName = FromNativeString(name);
            if (fileName == null)
            {
                return Fail(NativeErrorCode.Usage);
            }
            return WriteFile(fileName, WriteCase(network));
        }

        /// <summary>
        /// Saves count cases, those indices gives, of the nodes as a data file of cases (see
        /// LearningCaseFiles.cs), with firstOption as the delimiter (a comma when null) and
        /// secondOption in the fields of unset nodes (empty when null). The file does not keep
        /// secondOption: reading it back takes only an empty field, "*" and "?" as unset.
        /// </summary>
        public static NativeErrorCode SaveDomainCases(NativeRecord2112* domain, sbyte* source, NativeRecord576** nodes, long* indices, int count, sbyte* firstOption, sbyte* secondOption)
        {
            Network network = FindDomain(domain);
            List<NodeObj> columns = nodes == null ? null : Nodes(nodes);
            if (network == null || (nodes != null && columns == null))
            {
                return pending;
            }
            string fileName = FromNativeString(source);
            string delimiter = FromNativeString(firstOption) ?? ",";
            if (fileName == null || columns == null || count < 0 || (count > 0 && indices == null) || delimiter.Length != 1 || !IsCsvDelimiter(delimiter[0]))
            {
                return Fail(NativeErrorCode.Usage);
            }
            foreach (NodeObj n in columns)
            {
                if (n.Home != network || !TakesCases(n) || columns.IndexOf(n) != columns.LastIndexOf(n))
                {
                    return Fail(NativeErrorCode.Usage);
                }
            }
            List<int> cases = new List<int>();
            for (int i = 0; i < count; i++)
            {
                if (indices[i] < 0 || indices[i] >= network.CaseCounts.Count)
                {
                    return Fail(NativeErrorCode.Usage);
                }
                cases.Add((int)indices[i]);
            }
            string text = WriteCases(columns, cases, delimiter[0], FromNativeString(secondOption));
            if (text == null)
            {
                return pending;
            }
            return WriteFile(fileName, text);
        }

        /// <summary>
        /// Loads a domain from a knowledge base; the password may be null for an unprotected one.
        /// </summary>
        public static NativeRecord2112* CreateModelFromPaths(sbyte* first, sbyte* second)
        {
            string body = ReadKBFile(first, second);
            if (body == null)
            {
                return null;
            }
            Network network = new Network();
            Allocate(network, sizeof(NativeRecord2112));
            try
            {
                ReadNetwork(new NetText(body), network, true);
            }
            catch (NetTextError)
            {
                DeleteNetwork(network);
                Fail(NativeErrorCode.BadKBFormat);
                return null;
            }
            Ok();
            return (NativeRecord2112*)network.Self;
        }

        /// <summary>
        /// The data set as CSV text, in a buffer the caller frees.
        /// </summary>
        public static sbyte* DataSetToCsvString(NativeBlock80* data_set, int index)
        {
            DataSetObj data = Find<DataSetObj>(data_set);
            if (data == null)
            {
                return null;
            }
            if (!IsCsvDelimiter(index))
            {
                Fail(NativeErrorCode.Usage);
                return null;
            }
            Ok();
            return ToNativeString(WriteCsv(data, (char)index));
        }

        /// <summary>
        /// The network text, in a buffer the caller frees.
        /// </summary>
        public static sbyte* GetModelDescription(NativeRecord2112* domain)
        {
            Network network = Find<Network>(domain);
            if (network == null)
            {
                return null;
            }
            string text = NetworkText(network);
            if (text == null)
            {
                Fail(NativeErrorCode.Usage);
                return null;
            }
            Ok();
            return ToNativeString(text);
        }

        /// <summary>
        /// Saves the data set as CSV text in a file, with the delimiter value.
        /// </summary>
        public static NativeErrorCode SaveDataSetAsCsv(NativeBlock80* data_set, sbyte* name, int value)
        {
            DataSetObj data = Find<DataSetObj>(data_set);
            if (data == null)
            {
                return pending;
            }
            string fileName = FromNativeString(name);
            if (fileName == null || !IsCsvDelimiter(value))
            {
                return Fail(NativeErrorCode.Usage);
            }
            return WriteFile(fileName, WriteCsv(data, (char)value));
        }

        /// <summary>
        /// Parses a network from its text, or from the file named when the argument has no line
        /// break and no brace; a fault goes to the callback with its line.
        /// </summary>
        public static NativeRecord2112* ParseModel(sbyte* netStringOrFileName, Callbacks.NotifyCallback cb)
        {
            string source = FromNativeString(netStringOrFileName);
            if (source == null)
            {
                Fail(NativeErrorCode.Usage);
                return null;
            }
            string text = source.IndexOfAny(new[] { '\n', '\r', '{' }) >= 0 ? source : ReadFile(source);
            if (text == null)
            {
                Fail(NativeErrorCode.IO);
                return null;
            }
            Network network = new Network();
            Allocate(network, sizeof(NativeRecord2112));
            try
            {
                ReadNetwork(new NetText(text), network, false);
            }
            catch (NetTextError error)
            {
                DeleteNetwork(network);
                return (NativeRecord2112*)Report(cb, error);
            }
            Ok();
            return (NativeRecord2112*)network.Self;
        }

        /// <summary>
        /// Reads a case file and enters its evidence on the nodes it names.
        /// </summary>
        public static NativeErrorCode ParseModelCase(NativeRecord2112* domain, sbyte* fileName, Callbacks.NotifyCallback cb)
        {
            Network network = Find<Network>(domain);
            if (network == null)
            {
                return pending;
            }
            string name = FromNativeString(fileName);
            if (name == null || network.IsClass)
            {
                return Fail(NativeErrorCode.Usage);
            }
            string text = ReadFile(name);
            if (text == null)
            {
                return Fail(NativeErrorCode.IO);
            }
            try
            {
                ReadCase(new NetText(text), network);
            }
            catch (NetTextError error)
            {
                Report(cb, error);
                return pending;
            }
            return Ok();
        }

        /// <summary>
        /// Reads a data file of cases (see LearningCaseFiles.cs) and appends its cases to the
        /// domain's; a fault goes to the callback with its line, and then no case is added.
        /// </summary>
        public static NativeErrorCode ParseModelCases(NativeRecord2112* domain, sbyte* fileName, Callbacks.NotifyCallback cb)
        {
            Network network = FindDomain(domain);
            if (network == null)
            {
                return pending;
            }
            string name = FromNativeString(fileName);
            if (name == null)
            {
                return Fail(NativeErrorCode.Usage);
            }
            string text = ReadFile(name);
            if (text == null)
            {
                return Fail(NativeErrorCode.IO);
            }
            return ReadCases(network, text, cb);
        }

        /// <summary>
        /// Gives the fault to the callback and sets the parse error; returns null.
        /// </summary>
        private static void* Report(Callbacks.NotifyCallback cb, NetTextError error)
        {
            if (cb != null)
            {
                cb((ulong)error.Line, error.Message);
            }
            Fail(NativeErrorCode.Parse);
            return null;
        }

        /// <summary>
        /// The network text, or null when the network has a node the text cannot hold.
        /// </summary>
        private static string NetworkText(Network network)
        {
            try
            {
                return WriteNetwork(network, false);
            }
            catch (NetTextError)
            {
                return null;
            }
        }

        /// <summary>
        /// The text of a file, or null when it cannot be read.
        /// </summary>
        private static string ReadFile(string fileName)
        {
            try
            {
                return File.ReadAllText(fileName);
            }
            catch (Exception error) when (error is IOException || error is UnauthorizedAccessException || error is ArgumentException || error is NotSupportedException)
            {
                return null;
            }
        }

        private static NativeErrorCode WriteFile(string fileName, string text)
        {
            try
            {
                File.WriteAllText(fileName, text, new UTF8Encoding(false));
            }
            catch (Exception error) when (error is IOException || error is UnauthorizedAccessException || error is ArgumentException || error is NotSupportedException)
            {
                return Fail(NativeErrorCode.IO);
            }
            return Ok();
        }
    }
}
