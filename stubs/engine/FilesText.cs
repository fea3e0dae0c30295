// Engine stand-in: reading and writing the network text and the case files described at the top
// of NativeMethods.Files.cs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace BayesNet.Interop
{
    /// <summary>
    /// A fault in a text the stand-in reads, at a line.
    /// </summary>
    internal sealed class NetTextError : Exception
    {
        public readonly int Line;

        public NetTextError(int line, string message) : base(message)
        {
            Line = line;
        }
    }

    internal enum NetTokenKind
    {
        Word,
        Text,
        Open,
        Close,
        End,
        Finish
    }

    internal sealed class NetToken
    {
        public NetTokenKind Kind;
        public string Text;
        public int Line;
    }

    /// <summary>
    /// Splits the text into words, quoted texts, braces and semicolons, skipping white space and
    /// comments.
    /// </summary>
    internal sealed class NetText
    {
        private readonly string text;
        private int at;
        private int line = 1;
        private NetToken peeked;

        public NetText(string text)
        {
            this.text = text;
        }

        public NetToken Peek()
        {
            if (peeked == null)
            {
                peeked = Scan();
            }
            return peeked;
        }

        public NetToken Next()
        {
            NetToken token = Peek();
            peeked = null;
            return token;
        }

        private NetToken Scan()
        {
            while (at < text.Length)
            {
                char c = text[at];
                if (c == '#')
                {
                    while (at < text.Length && text[at] != '\n')
                    {
                        at++;
                    }
                }
                else if (c == '\n')
                {
                    line++;
                    at++;
                }
                else if (char.IsWhiteSpace(c))
                {
                    at++;
                }
                else
                {
                    break;
                }
            }
            NetToken token = new NetToken();
            token.Line = line;
            if (at >= text.Length)
            {
                token.Kind = NetTokenKind.Finish;
                return token;
            }
            char first = text[at];
            if (first == '{' || first == '}' || first == ';')
            {
                token.Kind = first == '{' ? NetTokenKind.Open : first == '}' ? NetTokenKind.Close : NetTokenKind.End;
                token.Text = first.ToString();
                at++;
                return token;
            }
            if (first == '"')
            {
                token.Kind = NetTokenKind.Text;
                token.Text = ScanText();
                return token;
            }
            int start = at;
            while (at < text.Length && !char.IsWhiteSpace(text[at]) && "{};\"#".IndexOf(text[at]) < 0)
            {
                at++;
            }
            token.Kind = NetTokenKind.Word;
            token.Text = text.Substring(start, at - start);
            return token;
        }

        private string ScanText()
        {
            StringBuilder result = new StringBuilder();
            at++;
            while (true)
            {
                if (at >= text.Length || text[at] == '\n' || text[at] == '\r')
                {
                    throw new NetTextError(line, "a quoted text has no closing quote on its line");
                }
                char c = text[at++];
                if (c == '"')
                {
                    return result.ToString();
                }
                if (c != '\\')
                {
                    result.Append(c);
                    continue;
                }
                char escaped = at < text.Length ? text[at++] : '\0';
                switch (escaped)
                {
                    case '\\': result.Append('\\'); break;
                    case '"': result.Append('"'); break;
                    case 'n': result.Append('\n'); break;
                    case 'r': result.Append('\r'); break;
                    case 't': result.Append('\t'); break;
                    default: throw new NetTextError(line, "unknown escape in a quoted text");
                }
            }
        }

        public NetToken Word(string what)
        {
            NetToken token = Next();
            if (token.Kind != NetTokenKind.Word)
            {
                throw Unexpected(token, what);
            }
            return token;
        }

        public string Text(string what)
        {
            NetToken token = Next();
            if (token.Kind != NetTokenKind.Text)
            {
                throw Unexpected(token, what);
            }
            return token.Text;
        }

        public void Expect(NetTokenKind kind, string what)
        {
            NetToken token = Next();
            if (token.Kind != kind)
            {
                throw Unexpected(token, what);
            }
        }

        /// <summary>
        /// Whether the next token is of the kind; if it is, it is read.
        /// </summary>
        public bool Take(NetTokenKind kind)
        {
            if (Peek().Kind != kind)
            {
                return false;
            }
            Next();
            return true;
        }

        public double Number(string what)
        {
            NetToken token = Word(what);
            double value;
            if (!TryNumber(token.Text, out value))
            {
                throw new NetTextError(token.Line, "'" + token.Text + "' is not a number");
            }
            return value;
        }

        public long Integer(string what)
        {
            NetToken token = Word(what);
            long value;
            if (!long.TryParse(token.Text, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out value))
            {
                throw new NetTextError(token.Line, "'" + token.Text + "' is not a whole number");
            }
            return value;
        }

        /// <summary>
        /// The numbers up to the semicolon that ends the statement, which is read too.
        /// </summary>
        public List<double> Numbers(string what)
        {
            List<double> values = new List<double>();
            while (!Take(NetTokenKind.End))
            {
                values.Add(Number(what));
            }
            return values;
        }

        public static bool TryNumber(string word, out double value)
        {
            switch (word)
            {
                case "inf": value = double.PositiveInfinity; return true;
                case "-inf": value = double.NegativeInfinity; return true;
                case "nan": value = double.NaN; return true;
            }
            return double.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
        }

        public static NetTextError Unexpected(NetToken token, string what)
        {
            string found = token.Kind == NetTokenKind.Finish ? "the end of the text" : token.Kind == NetTokenKind.Text ? "a quoted text" : "'" + token.Text + "'";
            return new NetTextError(token.Line, "expected " + what + ", found " + found);
        }

        public static string Number(double value)
        {
            if (double.IsPositiveInfinity(value))
            {
                return "inf";
            }
            if (double.IsNegativeInfinity(value))
            {
                return "-inf";
            }
            if (double.IsNaN(value))
            {
                return "nan";
            }
            return value.ToString("R", CultureInfo.InvariantCulture);
        }

        public static string Quote(string text)
        {
            if (text == null)
            {
                return "null";
            }
            StringBuilder result = new StringBuilder("\"");
            foreach (char c in text)
            {
                switch (c)
                {
                    case '\\': result.Append("\\\\"); break;
                    case '"': result.Append("\\\""); break;
                    case '\n': result.Append("\\n"); break;
                    case '\r': result.Append("\\r"); break;
                    case '\t': result.Append("\\t"); break;
                    default: result.Append(c); break;
                }
            }
            return result.Append('"').ToString();
        }
    }

    internal static unsafe partial class NativeMethods
    {
        private static readonly string[] categoryWords = { "function", "instance", "chance", "decision", "utility" };
        private static readonly string[] kindWords = { "other", "discrete", "continuous" };
        private static readonly string[] subtypeWords = { "labelled", "boolean", "numbered", "interval" };
        private static readonly string[] constraintWords = { "none", "required", "forbidden", "parent", "child", "not-parent", "not-child" };

        /// <summary>
        /// Lets the classes area read a statement of its own inside a network block (instance
        /// nodes, say); handled stays false for a keyword no area knows.
        /// </summary>
        static partial void ReadOtherStatement(NetText text, Network network, NetToken keyword, ref bool handled);

        /// <summary>
        /// Lets the classes area write a node of its own (an instance node, say) in place of a
        /// node block.
        /// </summary>
        static partial void WriteOtherNode(StringBuilder text, NodeObj node, ref bool written);

        /// <summary>
        /// Lets the classes area write statements of its own that name nodes, after the nodes and
        /// before the parents.
        /// </summary>
        static partial void WriteOtherStatements(StringBuilder text, Network network);

        private static string Describe(NativeErrorCode code)
        {
            return errorTexts[(int)code][1];
        }

        private static void Check(NativeErrorCode code, NetToken at)
        {
            if (code != NativeErrorCode.Ok)
            {
                throw new NetTextError(at.Line, Describe(code));
            }
        }

        private static int IndexOfWord(string[] words, NetToken token, string what)
        {
            int index = Array.IndexOf(words, token.Text);
            if (index < 0)
            {
                throw new NetTextError(token.Line, "'" + token.Text + "' is not " + what);
            }
            return index;
        }

        /// <summary>
        /// Reads "network [NAME] { ... }" into the empty network; settings (concurrency and grain
        /// size) are read only from a knowledge base.
        /// </summary>
        private static void ReadNetwork(NetText text, Network network, bool settings)
        {
            NetToken header = text.Word("'network'");
            if (header.Text != "network")
            {
                throw NetText.Unexpected(header, "'network'");
            }
            if (text.Peek().Kind == NetTokenKind.Word)
            {
                NetToken name = text.Next();
                if (!validName.IsMatch(name.Text))
                {
                    throw new NetTextError(name.Line, Describe(NativeErrorCode.InvalidName));
                }
                network.Name = name.Text;
            }
            text.Expect(NetTokenKind.Open, "'{'");
            ReadNetworkBody(text, network, settings);
            text.Expect(NetTokenKind.Finish, "the end of the text");
        }

        /// <summary>
        /// Reads the statements of a network block up to and with its closing brace.
        /// </summary>
        private static void ReadNetworkBody(NetText text, Network network, bool settings)
        {
            NativeRecord2112* self = (NativeRecord2112*)network.Self;
            while (!text.Take(NetTokenKind.Close))
            {
                NetToken keyword = text.Word("a statement or '}'");
                switch (keyword.Text)
                {
                    case "nodesize":
                        {
                            long width = text.Integer("a width");
                            long height = text.Integer("a height");
                            if (width < 0 || height < 0)
                            {
                                throw new NetTextError(keyword.Line, "a node size must not be negative");
                            }
                            Check(SetDomainNodeSize(self, (ulong)width, (ulong)height), keyword);
                            text.Expect(NetTokenKind.End, "';'");
                            break;
                        }
                    case "attribute":
                        ReadAttribute(text, ref network.Attributes);
                        text.Expect(NetTokenKind.End, "';'");
                        break;
                    case "node":
                        ReadNode(text, network);
                        break;
                    case "parents":
                        {
                            NodeObj child = ReadNodeName(text, network);
                            while (!text.Take(NetTokenKind.End))
                            {
                                NetToken at = text.Peek();
                                NodeObj parent = ReadNodeName(text, network);
                                Check(AddNodeParent((NativeRecord576*)child.Self, (NativeRecord576*)parent.Self), at);
                            }
                            break;
                        }
                    case "constraint":
                        {
                            NodeObj a = ReadNodeName(text, network);
                            NodeObj b = ReadNodeName(text, network);
                            NetToken level = text.Word("a constraint");
                            int index = IndexOfWord(constraintWords, level, "a constraint");
                            Check(SetNodeEdgeConstraint((NativeRecord576*)a.Self, (NativeRecord576*)b.Self, NativeEdgeConstraint.None + index), level);
                            text.Expect(NetTokenKind.End, "';'");
                            break;
                        }
                    case "table":
                        ReadTable(text, network);
                        break;
                    case "model":
                        ReadModel(text, network);
                        break;
                    case "concurrency":
                    case "grainsize":
                        {
                            if (!settings)
                            {
                                throw new NetTextError(keyword.Line, "'" + keyword.Text + "' is kept only in a knowledge base");
                            }
                            long value = text.Integer("a whole number");
                            if (value < 1)
                            {
                                throw new NetTextError(keyword.Line, "'" + keyword.Text + "' must be at least 1");
                            }
                            if (keyword.Text == "concurrency")
                            {
                                network.ConcurrencyLevel = value;
                            }
                            else
                            {
                                network.GrainSize = value;
                            }
                            text.Expect(NetTokenKind.End, "';'");
                            break;
                        }
                    default:
                        {
                            bool handled = false;
                            ReadOtherStatement(text, network, keyword, ref handled);
                            if (!handled)
                            {
                                throw new NetTextError(keyword.Line, "unknown statement '" + keyword.Text + "'");
                            }
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Reads "KEY "value";" after the keyword attribute into the chain.
        /// </summary>
        private static void ReadAttribute(NetText text, ref AttributeObj first)
        {
            NetToken key = text.Word("an attribute name");
            string value = text.Text("an attribute value");
            if (!validName.IsMatch(key.Text))
            {
                throw new NetTextError(key.Line, Describe(NativeErrorCode.InvalidName));
            }
            SetAttribute(ref first, key.Text, value);
        }

        private static NodeObj ReadNodeName(NetText text, Network network)
        {
            NetToken name = text.Word("a node name");
            NodeObj node = NodeByName(network, name.Text);
            if (node == null)
            {
                throw new NetTextError(name.Line, "no node is named '" + name.Text + "'");
            }
            return node;
        }

        /// <summary>
        /// Reads "node NAME { ... }" and creates the node when its block is closed.
        /// </summary>
        private static void ReadNode(NetText text, Network network)
        {
            NetToken name = text.Word("a node name");
            text.Expect(NetTokenKind.Open, "'{'");
            NativeNodeCategory category = NativeNodeCategory.Chance;
            NativeNodeKind kind = NativeNodeKind.Discrete;
            bool kindGiven = false;
            NativeNodeSubtype subtype = NativeNodeSubtype.Labelled;
            NetToken statesAt = null;
            List<string> states = null;
            NetToken valuesAt = null;
            List<double> values = null;
            string label = null;
            long[] position = null;
            List<NetToken> attributeKeys = new List<NetToken>();
            List<string> attributeValues = new List<string>();
            while (!text.Take(NetTokenKind.Close))
            {
                NetToken keyword = text.Word("a node statement or '}'");
                switch (keyword.Text)
                {
                    case "category":
                        category = NativeNodeCategory.Function + IndexOfWord(categoryWords, text.Word("a category"), "a category");
                        break;
                    case "kind":
                        kind = NativeNodeKind.Other + IndexOfWord(kindWords, text.Word("a kind"), "a kind");
                        kindGiven = true;
                        break;
                    case "subtype":
                        subtype = NativeNodeSubtype.Labelled + IndexOfWord(subtypeWords, text.Word("a subtype"), "a subtype");
                        break;
                    case "label":
                        label = text.Text("a label");
                        break;
                    case "position":
                        position = new[] { text.Integer("an x coordinate"), text.Integer("a y coordinate") };
                        if (position[0] < int.MinValue || position[0] > int.MaxValue || position[1] < int.MinValue || position[1] > int.MaxValue)
                        {
                            throw new NetTextError(keyword.Line, "a coordinate is out of range");
                        }
                        break;
                    case "states":
                        statesAt = keyword;
                        states = new List<string>();
                        while (text.Peek().Kind != NetTokenKind.End)
                        {
                            NetToken state = text.Next();
                            if (state.Kind == NetTokenKind.Word && state.Text == "null")
                            {
                                states.Add(null);
                            }
                            else if (state.Kind == NetTokenKind.Text)
                            {
                                states.Add(state.Text);
                            }
                            else
                            {
                                throw NetText.Unexpected(state, "a state label or null");
                            }
                        }
                        break;
                    case "values":
                        valuesAt = keyword;
                        values = new List<double>();
                        while (text.Peek().Kind != NetTokenKind.End)
                        {
                            values.Add(text.Number("a state value"));
                        }
                        break;
                    case "attribute":
                        attributeKeys.Add(text.Word("an attribute name"));
                        attributeValues.Add(text.Text("an attribute value"));
                        break;
                    default:
                        throw new NetTextError(keyword.Line, "unknown node statement '" + keyword.Text + "'");
                }
                text.Expect(NetTokenKind.End, "';'");
            }
            if (!kindGiven && category == NativeNodeCategory.Utility)
            {
                kind = NativeNodeKind.Other;
            }
            NodeObj node = Find<NodeObj>(CreateNodeOfKind((NativeRecord2112*)network.Self, category, kind, subtype, 0));
            if (node == null)
            {
                throw new NetTextError(name.Line, "a node of this category, kind and subtype cannot be made");
            }
            NativeRecord576* self = (NativeRecord576*)node.Self;
            sbyte* nativeName = ToNativeString(name.Text);
            NativeErrorCode code = SetNodeName(self, nativeName);
            FreeNativeString(nativeName);
            Check(code, name);
            if (states != null)
            {
                if (!node.IsDiscrete)
                {
                    throw new NetTextError(statesAt.Line, "only a discrete node has states");
                }
                if (states.Count > 0)
                {
                    Check(SetNodeNumberOfStates(self, (ulong)states.Count), statesAt);
                }
                for (int i = 0; i < states.Count; i++)
                {
                    node.StateLabels[i] = states[i];
                }
            }
            if (values != null)
            {
                if (!node.IsDiscrete || (node.Subtype != NativeNodeSubtype.Numbered && node.Subtype != NativeNodeSubtype.Interval))
                {
                    throw new NetTextError(valuesAt.Line, "only a numbered or interval node has state values");
                }
                if (values.Count != node.StateValues.Count)
                {
                    throw new NetTextError(valuesAt.Line, "the node needs " + node.StateValues.Count + " state values, not " + values.Count);
                }
                for (int i = 0; i < values.Count; i++)
                {
                    node.StateValues[i] = values[i];
                }
            }
            if (label != null)
            {
                node.Label = label;
            }
            if (position != null)
            {
                node.X = (int)position[0];
                node.Y = (int)position[1];
            }
            for (int i = 0; i < attributeKeys.Count; i++)
            {
                if (!validName.IsMatch(attributeKeys[i].Text))
                {
                    throw new NetTextError(attributeKeys[i].Line, Describe(NativeErrorCode.InvalidName));
                }
                SetAttribute(ref node.Attributes, attributeKeys[i].Text, attributeValues[i]);
            }
        }

        /// <summary>
        /// Reads "table NAME { data ...; alpha ...; gamma ...; beta PARENT ...; experience ...;
        /// fading ...; }" into the node's own table (and its experience and fading tables), laid
        /// out by the statements before it.
        /// </summary>
        private static void ReadTable(NetText text, Network network)
        {
            NetToken name = text.Peek();
            NodeObj node = ReadNodeName(text, network);
            TableObj table = node.Table;
            if (table == null)
            {
                throw new NetTextError(name.Line, "node '" + node.Name + "' has no table");
            }
            text.Expect(NetTokenKind.Open, "'{'");
            while (!text.Take(NetTokenKind.Close))
            {
                NetToken keyword = text.Word("a table statement or '}'");
                NodeObj parent = null;
                TableObj into = table;
                if (keyword.Text == "experience" || keyword.Text == "fading")
                {
                    if (node.Category != NativeNodeCategory.Chance || !(node.IsDiscrete || (keyword.Text == "experience" && node.Kind == NativeNodeKind.Continuous)))
                    {
                        throw new NetTextError(keyword.Line, "node '" + node.Name + "' has no " + keyword.Text + " table");
                    }
                    into = keyword.Text == "experience" ? Experience(node) : Fading(node);
                }
                else if (keyword.Text == "beta")
                {
                    parent = ReadNodeName(text, network);
                    if (!table.Beta.ContainsKey(parent))
                    {
                        throw new NetTextError(keyword.Line, "'" + parent.Name + "' is not a continuous parent of '" + node.Name + "'");
                    }
                }
                else if (keyword.Text != "data" && keyword.Text != "alpha" && keyword.Text != "gamma")
                {
                    throw new NetTextError(keyword.Line, "unknown table statement '" + keyword.Text + "'");
                }
                else if (keyword.Text != "data" && node.Kind != NativeNodeKind.Continuous)
                {
                    throw new NetTextError(keyword.Line, "only a continuous node's table has '" + keyword.Text + "'");
                }
                List<double> values = text.Numbers("a number or ';'");
                if (values.Count != into.Size)
                {
                    throw new NetTextError(keyword.Line, "the " + (into == table ? "" : keyword.Text + " ") + "table of '" + node.Name + "' has " + into.Size + " entries, not " + values.Count);
                }
                for (int i = 0; i < values.Count; i++)
                {
                    switch (keyword.Text)
                    {
                        case "data":
                        case "experience":
                        case "fading":
                            into.Data[i] = values[i];
                            break;
                        case "alpha":
                            table.Mean[i, 0] = values[i];
                            break;
                        case "gamma":
                            if (!(values[i] >= 0))
                            {
                                throw new NetTextError(keyword.Line, "a variance must not be negative");
                            }
                            table.Covariance[i, 0, 0] = values[i];
                            break;
                        default:
                            table.Beta[parent][i] = values[i];
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Reads "model NAME NODE ... { samples N; expression INDEX "text"; }" into a new model of
        /// the node over the model nodes given, with the expressions in the slots given.
        /// </summary>
        private static void ReadModel(NetText text, Network network)
        {
            NetToken name = text.Peek();
            NodeObj node = ReadNodeName(text, network);
            List<NodeObj> nodes = new List<NodeObj>();
            while (!text.Take(NetTokenKind.Open))
            {
                nodes.Add(ReadNodeName(text, network));
            }
            NativeRecord64* model = CreateNodeModel((NativeRecord576*)node.Self, (NativeRecord576**)List(network, nodes));
            if (model == null)
            {
                throw new NetTextError(name.Line, Describe(pending));
            }
            while (!text.Take(NetTokenKind.Close))
            {
                NetToken keyword = text.Word("'samples', 'expression' or '}'");
                if (keyword.Text == "samples")
                {
                    Check(SetModelNumberOfSamplesPerInterval(model, (ulong)text.Integer("a number of samples")), keyword);
                }
                else if (keyword.Text == "expression")
                {
                    long index = text.Integer("a slot");
                    string message = null;
                    ExprObj e = ParseExpression(text.Text("an expression"), network, (position, error) => message = error);
                    if (e == null)
                    {
                        throw new NetTextError(keyword.Line, message);
                    }
                    NativeErrorCode code = SetModelExpression(model, (ulong)index, (NativeRecord24C*)e.Self);
                    if (code != NativeErrorCode.Ok)
                    {
                        FreeExpression(e);
                    }
                    Check(code, keyword);
                }
                else
                {
                    throw new NetTextError(keyword.Line, "unknown model statement '" + keyword.Text + "'");
                }
                text.Expect(NetTokenKind.End, "';'");
            }
        }

        /// <summary>
        /// The network as text ("class NAME" heads a class); settings adds what only a knowledge
        /// base keeps.
        /// </summary>
        private static string WriteNetwork(Network network, bool settings)
        {
            StringBuilder text = new StringBuilder();
            text.Append(network.IsClass ? "class" : "network");
            if (network.Name != null)
            {
                text.Append(' ').Append(network.Name);
            }
            text.Append("\n{\n");
            if (network.NodeWidth != 0 || network.NodeHeight != 0)
            {
                text.Append("    nodesize ").Append(network.NodeWidth).Append(' ').Append(network.NodeHeight).Append(";\n");
            }
            if (settings)
            {
                text.Append("    concurrency ").Append(network.ConcurrencyLevel).Append(";\n");
                text.Append("    grainsize ").Append(network.GrainSize).Append(";\n");
            }
            WriteAttributes(text, network.Attributes, "    ");
            foreach (NodeObj node in network.Nodes)
            {
                WriteNode(text, node);
            }
            WriteOtherStatements(text, network);
            foreach (NodeObj node in network.Nodes)
            {
                if (node.Parents.Count > 0)
                {
                    text.Append("    parents ").Append(node.Name);
                    foreach (NodeObj parent in node.Parents)
                    {
                        text.Append(' ').Append(parent.Name);
                    }
                    text.Append(";\n");
                }
            }
            for (int i = 0; i < network.Nodes.Count; i++)
            {
                NodeObj node = network.Nodes[i];
                foreach (KeyValuePair<NodeObj, NativeEdgeConstraint> constraint in node.Constraints)
                {
                    if (network.Nodes.IndexOf(constraint.Key) > i && constraint.Value != NativeEdgeConstraint.None)
                    {
                        text.Append("    constraint ").Append(node.Name).Append(' ').Append(constraint.Key.Name).Append(' ').Append(constraintWords[constraint.Value - NativeEdgeConstraint.None]).Append(";\n");
                    }
                }
            }
            foreach (NodeObj node in network.Nodes)
            {
                if (node.Table != null)
                {
                    WriteTable(text, node);
                }
                if (node.Model != null && ModelIsValid(node.Model))
                {
                    WriteModel(text, node.Model);
                }
            }
            text.Append("}\n");
            return text.ToString();
        }

        private static void WriteAttributes(StringBuilder text, AttributeObj first, string indent)
        {
            for (AttributeObj a = first; a != null; a = a.Next)
            {
                text.Append(indent).Append("attribute ").Append(a.Name).Append(' ').Append(NetText.Quote(a.Value)).Append(";\n");
            }
        }

        private static void WriteNode(StringBuilder text, NodeObj node)
        {
            bool written = false;
            WriteOtherNode(text, node, ref written);
            if (written)
            {
                return;
            }
            int category = node.Category - NativeNodeCategory.Function;
            if (category < 0 || category >= categoryWords.Length || node.Category == NativeNodeCategory.Instance)
            {
                throw new NetTextError(0, "node '" + node.Name + "' cannot be written");
            }
            text.Append("    node ").Append(node.Name).Append("\n    {\n");
            text.Append("        category ").Append(categoryWords[category]).Append(";\n");
            text.Append("        kind ").Append(kindWords[node.Kind - NativeNodeKind.Other]).Append(";\n");
            if (node.IsDiscrete)
            {
                text.Append("        subtype ").Append(subtypeWords[node.Subtype - NativeNodeSubtype.Labelled]).Append(";\n");
            }
            if (!string.IsNullOrEmpty(node.Label))
            {
                text.Append("        label ").Append(NetText.Quote(node.Label)).Append(";\n");
            }
            if (node.X != 0 || node.Y != 0)
            {
                text.Append("        position ").Append(node.X).Append(' ').Append(node.Y).Append(";\n");
            }
            if (node.IsDiscrete)
            {
                text.Append("        states");
                foreach (string label in node.StateLabels)
                {
                    text.Append(' ').Append(NetText.Quote(label));
                }
                text.Append(";\n");
                if (node.Subtype == NativeNodeSubtype.Numbered || node.Subtype == NativeNodeSubtype.Interval)
                {
                    text.Append("        values");
                    foreach (double value in node.StateValues)
                    {
                        text.Append(' ').Append(NetText.Number(value));
                    }
                    text.Append(";\n");
                }
            }
            WriteAttributes(text, node.Attributes, "        ");
            text.Append("    }\n");
        }

        private static void WriteTable(StringBuilder text, NodeObj node)
        {
            TableObj table = node.Table;
            text.Append("    table ").Append(node.Name).Append("\n    {\n");
            WriteNumbers(text, "data", table.Size, i => table.Data[i]);
            if (node.Kind == NativeNodeKind.Continuous)
            {
                WriteNumbers(text, "alpha", table.Size, i => table.Mean[i, 0]);
                WriteNumbers(text, "gamma", table.Size, i => table.Covariance[i, 0, 0]);
                foreach (NodeObj parent in node.Parents)
                {
                    double[] beta;
                    if (table.Beta.TryGetValue(parent, out beta))
                    {
                        WriteNumbers(text, "beta " + parent.Name, table.Size, i => beta[i]);
                    }
                }
            }
            if (HasExperience(node))
            {
                TableObj experience = Experience(node);
                WriteNumbers(text, "experience", experience.Size, i => experience.Data[i]);
            }
            if (HasFading(node))
            {
                TableObj fading = Fading(node);
                WriteNumbers(text, "fading", fading.Size, i => fading.Data[i]);
            }
            text.Append("    }\n");
        }

        private static void WriteModel(StringBuilder text, ModelObj model)
        {
            text.Append("    model ").Append(model.Owner.Name);
            foreach (NodeObj n in model.Nodes)
            {
                text.Append(' ').Append(n.Name);
            }
            text.Append("\n    {\n        samples ").Append(model.SamplesPerInterval).Append(";\n");
            for (long i = 0; i < ModelSize(model); i++)
            {
                if (model.Slots[i] != null)
                {
                    text.Append("        expression ").Append(i).Append(' ').Append(NetText.Quote(FormatExpression(model.Slots[i]))).Append(";\n");
                }
            }
            text.Append("    }\n");
        }

        private static void WriteNumbers(StringBuilder text, string keyword, long count, Func<long, double> value)
        {
            text.Append("        ").Append(keyword);
            for (long i = 0; i < count; i++)
            {
                text.Append(' ').Append(NetText.Number(value(i)));
            }
            text.Append(";\n");
        }

        /// <summary>
        /// The evidence entered on the network's nodes, as a case file.
        /// </summary>
        private static string WriteCase(Network network)
        {
            StringBuilder text = new StringBuilder();
            foreach (NodeObj node in network.Nodes)
            {
                if (node.IsDiscrete && node.Finding != null)
                {
                    int selected = SelectedState(node.Finding);
                    if (selected >= 0)
                    {
                        string label = node.StateLabels[selected];
                        bool byLabel = label != null && node.StateLabels.IndexOf(label) == selected;
                        text.Append(node.Name).Append(" state ").Append(byLabel ? NetText.Quote(label) : selected.ToString(CultureInfo.InvariantCulture)).Append(";\n");
                    }
                    else
                    {
                        text.Append(node.Name).Append(" finding");
                        foreach (double value in node.Finding)
                        {
                            text.Append(' ').Append(NetText.Number(value));
                        }
                        text.Append(";\n");
                    }
                }
                else if (node.Kind == NativeNodeKind.Continuous && node.HasValue)
                {
                    text.Append(node.Name).Append(" value ").Append(NetText.Number(node.Value)).Append(";\n");
                }
            }
            return text.ToString();
        }

        /// <summary>
        /// The state whose finding is 1 when all others are 0; -1 otherwise.
        /// </summary>
        private static int SelectedState(double[] finding)
        {
            int selected = -1;
            for (int i = 0; i < finding.Length; i++)
            {
                if (finding[i] == 1 && selected < 0)
                {
                    selected = i;
                }
                else if (finding[i] != 0)
                {
                    return -1;
                }
            }
            return selected;
        }

        /// <summary>
        /// Reads a case file and enters its evidence on the nodes it names; nothing changes when
        /// the file has a fault.
        /// </summary>
        private static void ReadCase(NetText text, Network network)
        {
            Dictionary<NodeObj, double[]> findings = new Dictionary<NodeObj, double[]>();
            Dictionary<NodeObj, double> values = new Dictionary<NodeObj, double>();
            while (!text.Take(NetTokenKind.Finish))
            {
                NetToken name = text.Peek();
                NodeObj node = ReadNodeName(text, network);
                if (findings.ContainsKey(node) || values.ContainsKey(node))
                {
                    throw new NetTextError(name.Line, "the case gives node '" + node.Name + "' twice");
                }
                NetToken keyword = text.Word("'state', 'finding' or 'value'");
                if (keyword.Text == "value")
                {
                    if (node.Kind != NativeNodeKind.Continuous)
                    {
                        throw new NetTextError(keyword.Line, "only a continuous node takes a value");
                    }
                    double value = text.Number("a value");
                    if (double.IsNaN(value) || double.IsInfinity(value))
                    {
                        throw new NetTextError(keyword.Line, "a value must be a finite number");
                    }
                    values[node] = value;
                    text.Expect(NetTokenKind.End, "';'");
                    continue;
                }
                if (keyword.Text != "state" && keyword.Text != "finding")
                {
                    throw NetText.Unexpected(keyword, "'state', 'finding' or 'value'");
                }
                if (!node.IsDiscrete)
                {
                    throw new NetTextError(keyword.Line, "only a discrete node takes a " + keyword.Text);
                }
                double[] finding = new double[node.States];
                if (keyword.Text == "state")
                {
                    NetToken state = text.Next();
                    long index = -1;
                    if (state.Kind == NetTokenKind.Text)
                    {
                        index = node.StateLabels.IndexOf(state.Text);
                    }
                    else if (state.Kind != NetTokenKind.Word || !long.TryParse(state.Text, NumberStyles.None, CultureInfo.InvariantCulture, out index))
                    {
                        throw NetText.Unexpected(state, "a state label or index");
                    }
                    if (index < 0 || index >= node.States)
                    {
                        throw new NetTextError(state.Line, "node '" + node.Name + "' has no state " + (state.Kind == NetTokenKind.Text ? NetText.Quote(state.Text) : state.Text));
                    }
                    finding[index] = 1;
                    text.Expect(NetTokenKind.End, "';'");
                }
                else
                {
                    List<double> numbers = text.Numbers("a number or ';'");
                    if (numbers.Count != node.States)
                    {
                        throw new NetTextError(keyword.Line, "node '" + node.Name + "' has " + node.States + " states, not " + numbers.Count);
                    }
                    bool positive = false;
                    for (int i = 0; i < numbers.Count; i++)
                    {
                        if (!(numbers[i] >= 0) || double.IsInfinity(numbers[i]))
                        {
                            throw new NetTextError(keyword.Line, "a finding must be a finite number that is not negative");
                        }
                        positive |= numbers[i] > 0;
                        finding[i] = numbers[i];
                    }
                    if (!positive)
                    {
                        throw new NetTextError(keyword.Line, "a finding must not be zero in every state");
                    }
                }
                findings[node] = finding;
            }
            foreach (KeyValuePair<NodeObj, double[]> finding in findings)
            {
                finding.Key.Finding = finding.Value;
            }
            foreach (KeyValuePair<NodeObj, double> value in values)
            {
                value.Key.HasValue = true;
                value.Key.Value = value.Value;
            }
        }
    }
}
