// Engine stand-in: class collections as text. A collection is
// the blocks of its classes, each in the network text (NativeMethods.Files.cs) headed
// "class NAME", a class after the classes it instantiates. A class block may also hold:
//
//     instance NAME CLASS { ... }            an instance node of the class named
//     output NAME INSTANCE OUTPUT { ... }    the output clone of an instance for an output of
//                                            the instance's class
//     temporal NAME MASTER { ... }           the temporal clone of a node
//     inputs NAME ...;                       the inputs of the class, in their order
//     outputs NAME ...;                      and its outputs
//     bind INSTANCE INPUT NODE;              the node bound to an input of an instance
//
// The block of such a node holds its label, position and attributes, as a node block does; the
// rest it takes from its class, output or master. It comes after the nodes it names (an output
// clone after its instance, a temporal clone after its master), and the last three statements
// come after all nodes, before the parents. An instance of a class the collection does not hold
// asks the parse's listener for that class; an output the text gives no clone for gets one at the
// end of the class. When a parse fails, the classes it read are deleted again, with the instance
// nodes other classes have of them.
using System.Collections.Generic;
using System.Text;

namespace BayesNet.Interop
{
    internal static unsafe partial class NativeMethods
    {
        /// <summary>
        /// Reads class blocks up to the end of the text into the collection; read gets each class
        /// as it is made.
        /// </summary>
        private static void ReadClasses(NetText text, ClassCollectionObj collection, List<Network> read)
        {
            while (!text.Take(NetTokenKind.Finish))
            {
                NetToken header = text.Word("'class'");
                if (header.Text != "class")
                {
                    throw NetText.Unexpected(header, "'class'");
                }
                NetToken name = text.Word("a class name");
                if (!validName.IsMatch(name.Text))
                {
                    throw new NetTextError(name.Line, Describe(NativeErrorCode.InvalidName));
                }
                if (ClassByName(collection, name.Text) != null)
                {
                    throw new NetTextError(name.Line, Describe(NativeErrorCode.Twice));
                }
                Network c = AddClass(collection, name.Text);
                read.Add(c);
                text.Expect(NetTokenKind.Open, "'{'");
                ReadNetworkBody(text, c, false);
                foreach (NodeObj n in c.Nodes.FindAll(n => n.Category == NativeNodeCategory.Instance))
                {
                    foreach (NodeObj output in n.InstanceOf.Outputs)
                    {
                        if (!n.OutputClones.ContainsKey(output))
                        {
                            AddOutputClone(n, output);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Deletes the classes a failed parse read, last first, and the instance nodes that other
        /// classes have of them.
        /// </summary>
        private static void DropClasses(ClassCollectionObj collection, List<Network> read)
        {
            for (int i = read.Count - 1; i >= 0; i--)
            {
                Network c = read[i];
                if (c.Self == null)
                {
                    continue;
                }
                foreach (NodeObj instance in InstancesOf(c))
                {
                    if (!read.Contains(instance.Home))
                    {
                        DeleteNode((NativeRecord576*)instance.Self);
                    }
                }
                collection.Classes.Remove(c);
                DeleteNetwork(c);
            }
            read.Clear();
            TidyCollection(collection);
        }

        /// <summary>
        /// The classes of the collection as text, or null when a node cannot be written.
        /// </summary>
        private static string CollectionText(ClassCollectionObj collection)
        {
            TidyCollection(collection);
            List<Network> order = new List<Network>();
            while (order.Count < collection.Classes.Count)
            {
                order.Add(collection.Classes.Find(c => !order.Contains(c) && c.Nodes.TrueForAll(n => n.Category != NativeNodeCategory.Instance || order.Contains(n.InstanceOf))));
            }
            StringBuilder text = new StringBuilder();
            try
            {
                foreach (Network c in order)
                {
                    if (text.Length > 0)
                    {
                        text.Append('\n');
                    }
                    text.Append(WriteNetwork(c, false));
                }
            }
            catch (NetTextError)
            {
                return null;
            }
            return text.ToString();
        }

        static partial void ReadOtherStatement(NetText text, Network network, NetToken keyword, ref bool handled)
        {
            if (!network.IsClass)
            {
                return;
            }
            handled = true;
            switch (keyword.Text)
            {
                case "instance":
                    ReadInstance(text, network);
                    break;
                case "output":
                    ReadOutputClone(text, network);
                    break;
                case "temporal":
                    ReadTemporalClone(text, network);
                    break;
                case "inputs":
                case "outputs":
                    while (!text.Take(NetTokenKind.End))
                    {
                        NetToken at = text.Peek();
                        NativeRecord576* node = (NativeRecord576*)ReadNodeName(text, network).Self;
                        Check(keyword.Text == "inputs" ? AddNodeToInputs(node) : AddNodeToOutputs(node), at);
                    }
                    break;
                case "bind":
                    {
                        NodeObj instance = ReadInstanceName(text, network);
                        NetToken inputName = text.Word("an input name");
                        NodeObj formal = instance.InstanceOf.Inputs.Find(n => n.Name == inputName.Text);
                        if (formal == null)
                        {
                            throw new NetTextError(inputName.Line, "class '" + instance.InstanceOf.Name + "' has no input named '" + inputName.Text + "'");
                        }
                        NetToken at = text.Peek();
                        NodeObj actual = ReadNodeName(text, network);
                        Check(SetInstanceNodeInput((NativeRecord576*)instance.Self, (NativeRecord576*)formal.Self, (NativeRecord576*)actual.Self), at);
                        text.Expect(NetTokenKind.End, "';'");
                        break;
                    }
                default:
                    handled = false;
                    break;
            }
        }

        private static void ReadInstance(NetText text, Network home)
        {
            NetToken name = text.Word("a node name");
            NetToken className = text.Word("a class name");
            ClassCollectionObj collection = home.Collection;
            Network instanceOf = ClassByName(collection, className.Text);
            if (instanceOf == null && collection.InsertClass != null)
            {
                collection.InsertClass(className.Text, null);
                instanceOf = ClassByName(collection, className.Text);
            }
            if (instanceOf == null)
            {
                throw new NetTextError(className.Line, "no class is named '" + className.Text + "'");
            }
            NodeObj n = NewInstance(home, instanceOf);
            if (n == null)
            {
                Check(pending, className);
            }
            Rename(n, name);
            ReadNodeDetails(text, n);
        }

        private static void ReadOutputClone(NetText text, Network home)
        {
            NetToken name = text.Word("a node name");
            NodeObj instance = ReadInstanceName(text, home);
            NetToken outputName = text.Word("an output name");
            NodeObj output = instance.InstanceOf.Outputs.Find(n => n.Name == outputName.Text);
            if (output == null)
            {
                throw new NetTextError(outputName.Line, "class '" + instance.InstanceOf.Name + "' has no output named '" + outputName.Text + "'");
            }
            if (instance.OutputClones.ContainsKey(output))
            {
                throw new NetTextError(outputName.Line, "instance '" + instance.Name + "' has a clone of output '" + output.Name + "' already");
            }
            AddOutputClone(instance, output);
            NodeObj clone = instance.OutputClones[output];
            Rename(clone, name);
            ReadNodeDetails(text, clone);
        }

        private static void ReadTemporalClone(NetText text, Network home)
        {
            NetToken name = text.Word("a node name");
            NetToken at = text.Peek();
            NodeObj master = ReadNodeName(text, home);
            void* clone = CreateNodeTemporalClone((NativeRecord576*)master.Self);
            if (clone == null)
            {
                Check(pending, at);
            }
            NodeObj n = Find<NodeObj>(clone);
            Rename(n, name);
            ReadNodeDetails(text, n);
        }

        private static NodeObj ReadInstanceName(NetText text, Network home)
        {
            NetToken at = text.Peek();
            NodeObj instance = ReadNodeName(text, home);
            if (instance.Category != NativeNodeCategory.Instance)
            {
                throw new NetTextError(at.Line, "'" + instance.Name + "' is not an instance node");
            }
            return instance;
        }

        private static void Rename(NodeObj n, NetToken name)
        {
            sbyte* nativeName = ToNativeString(name.Text);
            NativeErrorCode code = SetNodeName((NativeRecord576*)n.Self, nativeName);
            FreeNativeString(nativeName);
            Check(code, name);
        }

        /// <summary>
        /// Reads "{ label ...; position X Y; attribute KEY "value"; }" into the node, in place of
        /// what it took from its class, output or master.
        /// </summary>
        private static void ReadNodeDetails(NetText text, NodeObj node)
        {
            text.Expect(NetTokenKind.Open, "'{'");
            node.Label = null;
            node.X = 0;
            node.Y = 0;
            ReleaseAttributes(node.Attributes);
            node.Attributes = null;
            while (!text.Take(NetTokenKind.Close))
            {
                NetToken keyword = text.Word("a node statement or '}'");
                switch (keyword.Text)
                {
                    case "label":
                        node.Label = text.Text("a label");
                        break;
                    case "position":
                        long x = text.Integer("an x coordinate");
                        long y = text.Integer("a y coordinate");
                        if (x < int.MinValue || x > int.MaxValue || y < int.MinValue || y > int.MaxValue)
                        {
                            throw new NetTextError(keyword.Line, "a coordinate is out of range");
                        }
                        node.X = (int)x;
                        node.Y = (int)y;
                        break;
                    case "attribute":
                        ReadAttribute(text, ref node.Attributes);
                        break;
                    default:
                        throw new NetTextError(keyword.Line, "unknown node statement '" + keyword.Text + "'");
                }
                text.Expect(NetTokenKind.End, "';'");
            }
        }

        static partial void WriteOtherNode(StringBuilder text, NodeObj node, ref bool written)
        {
            if (!node.Home.IsClass)
            {
                return;
            }
            if (node.Category == NativeNodeCategory.Instance)
            {
                text.Append("    instance ").Append(node.Name).Append(' ').Append(node.InstanceOf.Name);
            }
            else if (node.Master != null)
            {
                text.Append("    output ").Append(node.Name).Append(' ').Append(node.Instance.Name).Append(' ').Append(node.Master.Name);
            }
            else if (node.TemporalMaster != null)
            {
                text.Append("    temporal ").Append(node.Name).Append(' ').Append(node.TemporalMaster.Name);
            }
            else
            {
                return;
            }
            text.Append("\n    {\n");
            if (!string.IsNullOrEmpty(node.Label))
            {
                text.Append("        label ").Append(NetText.Quote(node.Label)).Append(";\n");
            }
            if (node.X != 0 || node.Y != 0)
            {
                text.Append("        position ").Append(node.X).Append(' ').Append(node.Y).Append(";\n");
            }
            WriteAttributes(text, node.Attributes, "        ");
            text.Append("    }\n");
            written = true;
        }

        static partial void WriteOtherStatements(StringBuilder text, Network network)
        {
            if (!network.IsClass)
            {
                return;
            }
            WriteNames(text, "inputs", network.Inputs);
            WriteNames(text, "outputs", network.Outputs);
            foreach (NodeObj n in network.Nodes)
            {
                if (n.Category != NativeNodeCategory.Instance)
                {
                    continue;
                }
                foreach (NodeObj formal in n.InstanceOf.Inputs)
                {
                    NodeObj actual;
                    if (n.Bindings.TryGetValue(formal, out actual))
                    {
                        text.Append("    bind ").Append(n.Name).Append(' ').Append(formal.Name).Append(' ').Append(actual.Name).Append(";\n");
                    }
                }
            }
        }

        private static void WriteNames(StringBuilder text, string keyword, List<NodeObj> nodes)
        {
            if (nodes.Count == 0)
            {
                return;
            }
            text.Append("    ").Append(keyword);
            foreach (NodeObj n in nodes)
            {
                text.Append(' ').Append(n.Name);
            }
            text.Append(";\n");
        }
    }
}
