// Engine stand-in: domains, nodes, edges, states, names, labels and attributes.
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace BayesNet.Interop
{
    internal static unsafe partial class NativeMethods
    {
        private static readonly Regex validName = new Regex("^[A-Za-z_][A-Za-z0-9_]*$");

        /// <summary>
        /// Called after any change of a network's nodes, edges or states, so that what was
        /// compiled from the old structure is dropped.
        /// </summary>
        static partial void StructureChanged(Network network);

        /// <summary>
        /// Called before a network is freed, so that the other areas free what they hold for it.
        /// </summary>
        static partial void NetworkDeleted(Network network);

        public static void* CreateDomain()
        {
            Ok();
            return Allocate(new Network(), sizeof(NativeRecord2112));
        }

        public static NativeErrorCode DeleteDomain(NativeRecord2112* domain)
        {
            Network network = Find<Network>(domain);
            if (network == null)
            {
                return pending;
            }
            DeleteNetwork(network);
            return Ok();
        }

        private static void DeleteNetwork(Network network)
        {
            NetworkDeleted(network);
            foreach (NodeObj node in network.Nodes)
            {
                ReleaseNode(node);
            }
            network.Nodes.Clear();
            ReleaseAttributes(network.Attributes);
            Release(network);
        }

        private static void ReleaseNode(NodeObj node)
        {
            ReleaseModels(node);
            if (node.Table != null)
            {
                ReleaseTable(node.Table);
            }
            ReleaseAttributes(node.Attributes);
            Release(node);
        }

        private static void ReleaseAttributes(AttributeObj first)
        {
            for (AttributeObj a = first; a != null; a = a.Next)
            {
                Release(a);
            }
        }

        public static NativeErrorCode DeleteNode(NativeRecord576* node)
        {
            NodeObj n = Find<NodeObj>(node);
            if (n == null)
            {
                return pending;
            }
            foreach (NodeObj parent in n.Parents)
            {
                parent.Children.Remove(n);
            }
            foreach (NodeObj child in n.Children)
            {
                child.Parents.Remove(n);
                Rebuild(child);
            }
            foreach (NodeObj other in n.Constraints.Keys)
            {
                other.Constraints.Remove(n);
            }
            n.Home.Nodes.Remove(n);
            StructureChanged(n.Home);
            ReleaseNode(n);
            return Ok();
        }

        public static NativeErrorCode SetNodeName(NativeRecord576* node, sbyte* name)
        {
            NodeObj n = Find<NodeObj>(node);
            if (n == null)
            {
                return pending;
            }
            string text = FromNativeString(name);
            if (text == null || !validName.IsMatch(text))
            {
                return Fail(NativeErrorCode.InvalidName);
            }
            NodeObj other = NodeByName(n.Home, text);
            if (other != null && other != n)
            {
                return Fail(NativeErrorCode.Twice);
            }
            n.Name = text;
            return Ok();
        }

        private static NodeObj NodeByName(Network network, string name)
        {
            foreach (NodeObj node in network.Nodes)
            {
                if (node.Name == name)
                {
                    return node;
                }
            }
            return null;
        }

        public static sbyte* GetNodeName(NativeRecord576* node)
        {
            NodeObj n = Find<NodeObj>(node);
            if (n == null)
            {
                return null;
            }
            Ok();
            return Intern(n.Name);
        }

        /// <summary>
        /// Chance nodes are discrete (labelled, boolean, numbered or interval) or continuous;
        /// decision nodes are discrete; function nodes are discrete or real-valued (kind -1);
        /// utility nodes have no states. A new discrete node has no states, but a boolean one has
        /// its two.
        /// </summary>
        public static void* CreateNodeOfKind(NativeRecord2112* domain, NativeNodeCategory mode, NativeNodeKind kind, NativeNodeSubtype status, int option)
        {
            Network network = Find<Network>(domain);
            if (network == null)
            {
                return null;
            }
            bool discrete = kind == NativeNodeKind.Discrete;
            bool valid;
            switch (mode)
            {
                case NativeNodeCategory.Chance:
                    valid = discrete || kind == NativeNodeKind.Continuous;
                    break;
                case NativeNodeCategory.Decision:
                    valid = discrete;
                    break;
                case NativeNodeCategory.Function:
                    valid = discrete || kind == NativeNodeKind.Other;
                    break;
                case NativeNodeCategory.Utility:
                    valid = true;
                    kind = NativeNodeKind.Other;
                    discrete = false;
                    break;
                default:
                    valid = false;
                    break;
            }
            if (!valid || (discrete && (status < NativeNodeSubtype.Labelled || status > NativeNodeSubtype.Interval)))
            {
                Fail(NativeErrorCode.Usage);
                return null;
            }
            NodeObj n = new NodeObj();
            n.Home = network;
            n.Category = mode;
            n.Kind = kind;
            n.Subtype = discrete ? status : NativeNodeSubtype.Labelled;
            n.Name = NewName(network, mode);
            if (discrete && status == NativeNodeSubtype.Boolean)
            {
                n.StateLabels.AddRange(new[] { "false", "true" });
                n.StateValues.AddRange(new[] { 0.0, 1.0 });
            }
            else if (discrete && status == NativeNodeSubtype.Interval)
            {
                n.StateValues.Add(0);
            }
            Allocate(n, sizeof(NativeRecord576));
            network.Nodes.Add(n);
            if (mode != NativeNodeCategory.Decision && (discrete || mode != NativeNodeCategory.Function))
            {
                List<NodeObj> continuous = new List<NodeObj>();
                if (kind == NativeNodeKind.Continuous)
                {
                    continuous.Add(n);
                }
                n.Table = NewTable(new List<NodeObj>(), continuous);
                n.Table.Owner = n;
                Rebuild(n);
            }
            StructureChanged(network);
            Ok();
            return n.Self;
        }

        /// <summary>
        /// C1, C2, ... for chance nodes; D, U, F and I for the other categories.
        /// </summary>
        private static string NewName(Network network, NativeNodeCategory mode)
        {
            string prefix = mode == NativeNodeCategory.Decision ? "D" : mode == NativeNodeCategory.Utility ? "U" : mode == NativeNodeCategory.Function ? "F" : mode == NativeNodeCategory.Instance ? "I" : "C";
            string name;
            do
            {
                name = prefix + (++network.NameCounter);
            }
            while (NodeByName(network, name) != null);
            return name;
        }

        /// <summary>
        /// Lays out a node's own table again over its discrete parents (in parent order) and
        /// itself, keeping each entry whose configuration still exists; see Reshape.
        /// </summary>
        private static void Rebuild(NodeObj n, NodeObj from = null, NodeObj to = null, NodeObj permuted = null, int[] permutation = null)
        {
            if (n.Table == null)
            {
                return;
            }
            List<NodeObj> nodes = new List<NodeObj>();
            List<NodeObj> continuousParents = new List<NodeObj>();
            foreach (NodeObj parent in n.Parents)
            {
                if (parent.IsDiscrete)
                {
                    nodes.Add(parent);
                }
                else if (parent.Kind == NativeNodeKind.Continuous)
                {
                    continuousParents.Add(parent);
                }
            }
            if (n.IsDiscrete)
            {
                nodes.Add(n);
            }
            Reshape(n.Table, nodes, from, to, permuted, permutation);
            foreach (NodeObj parent in new List<NodeObj>(n.Table.Beta.Keys))
            {
                if (!continuousParents.Contains(parent))
                {
                    n.Table.Beta.Remove(parent);
                }
            }
            foreach (NodeObj parent in continuousParents)
            {
                if (!n.Table.Beta.ContainsKey(parent))
                {
                    n.Table.Beta[parent] = new double[n.Table.Size];
                }
            }
        }

        public static void* GetModelRootHandle(NativeRecord2112* domain)
        {
            Network network = Find<Network>(domain);
            if (network == null)
            {
                return null;
            }
            Ok();
            return List(network, network.Nodes);
        }

        public static void* GetNodeParentHandle(NativeRecord576* node)
        {
            Fail(NativeErrorCode.Usage);
            return null;
        }

        public static NativeNodeCategory GetNodeCategory(NativeRecord576* node)
        {
            NodeObj n = Find<NodeObj>(node);
            if (n == null)
            {
                return NativeNodeCategory.None;
            }
            Ok();
            return n.Category;
        }

        public static NativeNodeKind GetNodeKind(NativeRecord576* node)
        {
            NodeObj n = Find<NodeObj>(node);
            if (n == null)
            {
                return NativeNodeKind.Declared;
            }
            Ok();
            return n.Kind;
        }

        public static NativeNodeSubtype GetNodeSubtype(NativeRecord576* node)
        {
            NodeObj n = Find<NodeObj>(node);
            if (n == null)
            {
                return NativeNodeSubtype.Declared;
            }
            Ok();
            return n.Subtype;
        }

        /// <summary>
        /// Both nodes must be in the same network; a utility node has no children, a discrete
        /// node has no continuous parent, and no edge may close a directed cycle.
        /// </summary>
        public static NativeErrorCode AddNodeParent(NativeRecord576* child, NativeRecord576* parent)
        {
            NodeObj c = Find<NodeObj>(child);
            NodeObj p = Find<NodeObj>(parent);
            if (c == null || p == null)
            {
                return pending;
            }
            NativeErrorCode check = CheckEdge(p, c);
            if (check != NativeErrorCode.Ok)
            {
                return Fail(check);
            }
            c.Parents.Add(p);
            p.Children.Add(c);
            Rebuild(c);
            StructureChanged(c.Home);
            return Ok();
        }

        private static NativeErrorCode CheckEdge(NodeObj parent, NodeObj child)
        {
            if (parent == child || parent.Home != child.Home || child.Parents.Contains(parent) || parent.Category == NativeNodeCategory.Utility)
            {
                return NativeErrorCode.Usage;
            }
            if (child.IsDiscrete && parent.Kind == NativeNodeKind.Continuous)
            {
                return NativeErrorCode.Usage;
            }
            if (Reaches(child, parent))
            {
                return NativeErrorCode.CyclicNetwork;
            }
            return NativeErrorCode.Ok;
        }

        /// <summary>
        /// Whether there is a directed path from one node to another.
        /// </summary>
        private static bool Reaches(NodeObj from, NodeObj to)
        {
            Stack<NodeObj> open = new Stack<NodeObj>();
            HashSet<NodeObj> seen = new HashSet<NodeObj>();
            open.Push(from);
            while (open.Count > 0)
            {
                NodeObj n = open.Pop();
                if (n == to)
                {
                    return true;
                }
                if (seen.Add(n))
                {
                    foreach (NodeObj c in n.Children)
                    {
                        open.Push(c);
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// A copy of the node in its own network: states, values, label, position, attributes,
        /// parents and table, under a new name.
        /// </summary>
        public static void* CloneNode(NativeRecord576* node)
        {
            NodeObj n = Find<NodeObj>(node);
            if (n == null)
            {
                return null;
            }
            NodeObj copy = CopyNode(n, n.Home, NewName(n.Home, n.Category));
            foreach (NodeObj parent in n.Parents)
            {
                copy.Parents.Add(parent);
                parent.Children.Add(copy);
            }
            CopyTable(n, copy, null);
            if (n.Model != null)
            {
                CopyModel(n.Model, copy, n.Parents.ToDictionary(p => p));
            }
            StructureChanged(n.Home);
            Ok();
            return copy.Self;
        }

        /// <summary>
        /// Copies n, without its edges and table, into network.
        /// </summary>
        private static NodeObj CopyNode(NodeObj n, Network network, string name)
        {
            NodeObj copy = new NodeObj();
            copy.Home = network;
            copy.Category = n.Category;
            copy.Kind = n.Kind;
            copy.Subtype = n.Subtype;
            copy.Name = name;
            copy.Label = n.Label;
            copy.StateLabels.AddRange(n.StateLabels);
            copy.StateValues.AddRange(n.StateValues);
            copy.X = n.X;
            copy.Y = n.Y;
            Allocate(copy, sizeof(NativeRecord576));
            copy.Attributes = CopyAttributes(n.Attributes);
            network.Nodes.Add(copy);
            return copy;
        }

        private static AttributeObj CopyAttributes(AttributeObj first)
        {
            AttributeObj head = null;
            for (AttributeObj a = first; a != null; a = a.Next)
            {
                SetAttribute(ref head, a.Name, a.Value);
            }
            return head;
        }

        public static sbyte* GetAnnotationName(NativeRecord24D* attribute)
        {
            AttributeObj a = Find<AttributeObj>(attribute);
            if (a == null)
            {
                return null;
            }
            Ok();
            return Intern(a.Name);
        }

        public static sbyte* GetAnnotationValue(NativeRecord24D* attribute)
        {
            AttributeObj a = Find<AttributeObj>(attribute);
            if (a == null)
            {
                return null;
            }
            Ok();
            return Intern(a.Value);
        }

        public static void* GetAnnotationNext(NativeRecord24D* attribute)
        {
            AttributeObj a = Find<AttributeObj>(attribute);
            if (a == null)
            {
                return null;
            }
            Ok();
            return a.Next == null ? null : a.Next.Self;
        }

        public static void* GetNodeFirstAttribute(NativeRecord576* node)
        {
            NodeObj n = Find<NodeObj>(node);
            if (n == null)
            {
                return null;
            }
            Ok();
            return n.Attributes == null ? null : n.Attributes.Self;
        }

        public static sbyte* GetNodePropertyValue(NativeRecord576* node, sbyte* key)
        {
            NodeObj n = Find<NodeObj>(node);
            if (n == null)
            {
                return null;
            }
            Ok();
            return Intern(GetAttribute(n.Attributes, FromNativeString(key)));
        }

        public static sbyte* GetModelPropertyValue(NativeRecord2112* node, sbyte* key)
        {
            Network network = Find<Network>(node);
            if (network == null)
            {
                return null;
            }
            Ok();
            return Intern(GetAttribute(network.Attributes, FromNativeString(key)));
        }

        private static string GetAttribute(AttributeObj first, string key)
        {
            for (AttributeObj a = first; a != null; a = a.Next)
            {
                if (a.Name == key)
                {
                    return a.Value;
                }
            }
            return null;
        }

        /// <summary>
        /// Sets the value of key, adding it at the end of the chain; a null value removes it.
        /// </summary>
        private static void SetAttribute(ref AttributeObj first, string key, string value)
        {
            AttributeObj previous = null;
            for (AttributeObj a = first; a != null; previous = a, a = a.Next)
            {
                if (a.Name == key)
                {
                    if (value != null)
                    {
                        a.Value = value;
                    }
                    else
                    {
                        if (previous == null)
                        {
                            first = a.Next;
                        }
                        else
                        {
                            previous.Next = a.Next;
                        }
                        Release(a);
                    }
                    return;
                }
            }
            if (value != null)
            {
                AttributeObj added = new AttributeObj();
                added.Name = key;
                added.Value = value;
                Allocate(added, sizeof(NativeRecord24D));
                if (previous == null)
                {
                    first = added;
                }
                else
                {
                    previous.Next = added;
                }
            }
        }

        public static void* GetNodeChildList(NativeRecord576* node)
        {
            NodeObj n = Find<NodeObj>(node);
            if (n == null)
            {
                return null;
            }
            Ok();
            return List(n, n.Children);
        }

        public static void* GetNodeLinkHandle(NativeRecord576* node)
        {
            NodeObj n = Find<NodeObj>(node);
            if (n == null)
            {
                return null;
            }
            Ok();
            return n.Home.IsClass ? null : n.Home.Self;
        }

        public static void* GetNodeTablePointer(NativeRecord576* node)
        {
            NodeObj n = Find<NodeObj>(node);
            if (n == null)
            {
                return null;
            }
            Ok();
            return n.Home.IsClass ? n.Home.Self : null;
        }

        public static sbyte* GetNodeDescription(NativeRecord576* node)
        {
            NodeObj n = Find<NodeObj>(node);
            if (n == null)
            {
                return null;
            }
            Ok();
            return Intern(n.Label);
        }

        public static void* GetNodeParentList(NativeRecord576* node)
        {
            NodeObj n = Find<NodeObj>(node);
            if (n == null)
            {
                return null;
            }
            Ok();
            return List(n, n.Parents);
        }

        public static NativeErrorCode GetNodePosition(NativeRecord576* node, int* first, int* second)
        {
            NodeObj n = Find<NodeObj>(node);
            if (n == null)
            {
                return pending;
            }
            *first = n.X;
            *second = n.Y;
            return Ok();
        }

        public static NativeErrorCode SetNodePosition(NativeRecord576* node, int first, int second)
        {
            NodeObj n = Find<NodeObj>(node);
            if (n == null)
            {
                return pending;
            }
            n.X = first;
            n.Y = second;
            return Ok();
        }

        public static NativeErrorCode RemoveNodeParent(NativeRecord576* node, NativeRecord576* other)
        {
            NodeObj n = Find<NodeObj>(node);
            NodeObj p = Find<NodeObj>(other);
            if (n == null || p == null)
            {
                return pending;
            }
            if (!n.Parents.Remove(p))
            {
                return Fail(NativeErrorCode.Usage);
            }
            p.Children.Remove(n);
            Rebuild(n);
            StructureChanged(n.Home);
            return Ok();
        }

        /// <summary>
        /// Reverses the edge between the two nodes, whichever way it points; the reversed edge
        /// must pass the same checks as a new one, or nothing changes.
        /// </summary>
        public static NativeErrorCode ReverseNodeEdge(NativeRecord576* node, NativeRecord576* other)
        {
            NodeObj a = Find<NodeObj>(node);
            NodeObj b = Find<NodeObj>(other);
            if (a == null || b == null)
            {
                return pending;
            }
            NodeObj parent = b.Parents.Contains(a) ? a : a.Parents.Contains(b) ? b : null;
            if (parent == null)
            {
                return Fail(NativeErrorCode.Usage);
            }
            NodeObj child = parent == a ? b : a;
            int position = child.Parents.IndexOf(parent);
            child.Parents.Remove(parent);
            parent.Children.Remove(child);
            NativeErrorCode check = CheckEdge(child, parent);
            if (check != NativeErrorCode.Ok)
            {
                child.Parents.Insert(position, parent);
                parent.Children.Add(child);
                return Fail(check);
            }
            parent.Parents.Add(child);
            child.Children.Add(parent);
            Rebuild(child);
            Rebuild(parent);
            StructureChanged(a.Home);
            return Ok();
        }

        public static NativeErrorCode SetNodeAttribute(NativeRecord576* node, sbyte* name, sbyte* value)
        {
            NodeObj n = Find<NodeObj>(node);
            if (n == null)
            {
                return pending;
            }
            string key = FromNativeString(name);
            if (key == null || !validName.IsMatch(key))
            {
                return Fail(NativeErrorCode.InvalidName);
            }
            SetAttribute(ref n.Attributes, key, FromNativeString(value));
            return Ok();
        }

        public static NativeErrorCode SetNodeLabel(NativeRecord576* node, sbyte* name)
        {
            NodeObj n = Find<NodeObj>(node);
            if (n == null)
            {
                return pending;
            }
            n.Label = FromNativeString(name);
            return Ok();
        }

        /// <summary>
        /// Puts second in the place of the parent first; the table keeps the entries of the old
        /// parent's states that the new parent also has.
        /// </summary>
        public static NativeErrorCode SwitchNodeParent(NativeRecord576* node, NativeRecord576* first, NativeRecord576* second)
        {
            NodeObj n = Find<NodeObj>(node);
            NodeObj oldParent = Find<NodeObj>(first);
            NodeObj newParent = Find<NodeObj>(second);
            if (n == null || oldParent == null || newParent == null)
            {
                return pending;
            }
            int position = n.Parents.IndexOf(oldParent);
            if (position < 0 || oldParent.IsDiscrete != newParent.IsDiscrete)
            {
                return Fail(NativeErrorCode.Usage);
            }
            n.Parents.RemoveAt(position);
            oldParent.Children.Remove(n);
            NativeErrorCode check = CheckEdge(newParent, n);
            if (check != NativeErrorCode.Ok)
            {
                n.Parents.Insert(position, oldParent);
                oldParent.Children.Add(n);
                return Fail(check);
            }
            n.Parents.Insert(position, newParent);
            newParent.Children.Add(n);
            double[] beta;
            if (n.Table != null && n.Table.Beta.TryGetValue(oldParent, out beta))
            {
                n.Table.Beta.Remove(oldParent);
                n.Table.Beta[newParent] = beta;
            }
            Rebuild(n, oldParent, newParent);
            StructureChanged(n.Home);
            return Ok();
        }

        public static NativeEdgeConstraint GetNodeEdgeConstraint(NativeRecord576* node_a, NativeRecord576* node_b)
        {
            NodeObj a = Find<NodeObj>(node_a);
            NodeObj b = Find<NodeObj>(node_b);
            if (a == null || b == null)
            {
                return NativeEdgeConstraint.Error;
            }
            if (a == b || a.Home != b.Home)
            {
                Fail(NativeErrorCode.Usage);
                return NativeEdgeConstraint.Error;
            }
            NativeEdgeConstraint level;
            Ok();
            return a.Constraints.TryGetValue(b, out level) ? level : NativeEdgeConstraint.None;
        }

        /// <summary>
        /// Stores the constraint on the edge from node to other, and its mirror image on the edge
        /// from other to node.
        /// </summary>
        public static NativeErrorCode SetNodeEdgeConstraint(NativeRecord576* node, NativeRecord576* other, NativeEdgeConstraint level)
        {
            NodeObj a = Find<NodeObj>(node);
            NodeObj b = Find<NodeObj>(other);
            if (a == null || b == null)
            {
                return pending;
            }
            if (a == b || a.Home != b.Home || level < NativeEdgeConstraint.None || level >= NativeEdgeConstraint.Error)
            {
                return Fail(NativeErrorCode.Usage);
            }
            NativeEdgeConstraint mirror = level;
            switch (level)
            {
                case NativeEdgeConstraint.Parent: mirror = NativeEdgeConstraint.Child; break;
                case NativeEdgeConstraint.Child: mirror = NativeEdgeConstraint.Parent; break;
                case NativeEdgeConstraint.NotParent: mirror = NativeEdgeConstraint.NotChild; break;
                case NativeEdgeConstraint.NotChild: mirror = NativeEdgeConstraint.NotParent; break;
            }
            a.Constraints[b] = level;
            b.Constraints[a] = mirror;
            return Ok();
        }

        private static NodeObj FindDiscrete(void* node)
        {
            NodeObj n = Find<NodeObj>(node);
            if (n != null && !n.IsDiscrete)
            {
                Fail(NativeErrorCode.Usage);
                return null;
            }
            return n;
        }

        public static long GetNodeNumberOfStates(NativeRecord576* node)
        {
            NodeObj n = FindDiscrete(node);
            if (n == null)
            {
                return -1;
            }
            Ok();
            return n.States;
        }

        /// <summary>
        /// -1, with no error, when no state has that label.
        /// </summary>
        public static long GetNodeStateIndex(NativeRecord576* node, sbyte* name)
        {
            NodeObj n = FindDiscrete(node);
            if (n == null)
            {
                return -1;
            }
            Ok();
            return n.StateLabels.IndexOf(FromNativeString(name));
        }

        public static sbyte* GetNodeStateLabel(NativeRecord576* node, ulong index)
        {
            NodeObj n = FindDiscrete(node);
            if (n == null)
            {
                return null;
            }
            if (index >= (ulong)n.States)
            {
                Fail(NativeErrorCode.Usage);
                return null;
            }
            Ok();
            return Intern(n.StateLabels[(int)index]);
        }

        /// <summary>
        /// Resizes the node's table and its children's tables; new states have no label, and a
        /// numbered or interval node's new values continue from the index.
        /// </summary>
        public static NativeErrorCode SetNodeNumberOfStates(NativeRecord576* node, ulong index)
        {
            NodeObj n = FindDiscrete(node);
            if (n == null)
            {
                return pending;
            }
            if (index == 0 || index > int.MaxValue || (n.Subtype == NativeNodeSubtype.Boolean && index != 2))
            {
                return Fail(NativeErrorCode.Usage);
            }
            int count = (int)index;
            int values = n.Subtype == NativeNodeSubtype.Interval ? count + 1 : n.Subtype == NativeNodeSubtype.Numbered ? count : 0;
            while (n.StateLabels.Count > count)
            {
                n.StateLabels.RemoveAt(n.StateLabels.Count - 1);
            }
            while (n.StateLabels.Count < count)
            {
                n.StateLabels.Add(null);
            }
            while (n.StateValues.Count > values)
            {
                n.StateValues.RemoveAt(n.StateValues.Count - 1);
            }
            while (n.StateValues.Count < values)
            {
                n.StateValues.Add(n.StateValues.Count);
            }
            Rebuild(n);
            foreach (NodeObj child in n.Children)
            {
                Rebuild(child);
            }
            StructureChanged(n.Home);
            return Ok();
        }

        public static NativeErrorCode SetNodeStateLabel(NativeRecord576* node, ulong index, sbyte* name)
        {
            NodeObj n = FindDiscrete(node);
            if (n == null)
            {
                return pending;
            }
            if (index >= (ulong)n.States)
            {
                return Fail(NativeErrorCode.Usage);
            }
            n.StateLabels[(int)index] = FromNativeString(name);
            return Ok();
        }

        /// <summary>
        /// A numbered node has a value for each state; an interval node has the n + 1 bounds of
        /// its n intervals, state i being [value i, value i + 1).
        /// </summary>
        private static NodeObj FindNumeric(void* node, ulong index)
        {
            NodeObj n = FindDiscrete(node);
            if (n == null)
            {
                return null;
            }
            if ((n.Subtype != NativeNodeSubtype.Numbered && n.Subtype != NativeNodeSubtype.Interval) || index >= (ulong)n.StateValues.Count)
            {
                Fail(NativeErrorCode.Usage);
                return null;
            }
            return n;
        }

        public static double GetNodeStateSpread(NativeRecord576* node, ulong index)
        {
            NodeObj n = FindNumeric(node, index);
            if (n == null)
            {
                return -1;
            }
            Ok();
            return n.StateValues[(int)index];
        }

        /// <summary>
        /// -1, with no error, when no state holds the value.
        /// </summary>
        public static long GetNodeStateForScore(NativeRecord576* node, double value)
        {
            NodeObj n = FindNumeric(node, 0);
            if (n == null)
            {
                return -1;
            }
            Ok();
            if (n.Subtype == NativeNodeSubtype.Numbered)
            {
                return n.StateValues.IndexOf(value);
            }
            for (int i = 0; i < n.States; i++)
            {
                if (n.StateValues[i] <= value && value < n.StateValues[i + 1])
                {
                    return i;
                }
            }
            return -1;
        }

        public static NativeErrorCode SetNodeStateNumericValue(NativeRecord576* node, ulong index, double value)
        {
            NodeObj n = FindNumeric(node, index);
            if (n == null)
            {
                return pending;
            }
            n.StateValues[(int)index] = value;
            StructureChanged(n.Home);
            return Ok();
        }

        public static void ResetModel(NativeRecord2112* domain)
        {
            Fail(NativeErrorCode.Usage);
        }

        public static void* GetModelHandle(NativeRecord2112* domain)
        {
            Network network = Find<Network>(domain);
            if (network == null)
            {
                return null;
            }
            Ok();
            return network.Attributes == null ? null : network.Attributes.Self;
        }

        public static sbyte* GetModelName(NativeRecord2112* domain)
        {
            Network network = Find<Network>(domain);
            if (network == null)
            {
                return null;
            }
            Ok();
            return Intern(network.Name);
        }

        /// <summary>
        /// Null, with no error, when no node has that name.
        /// </summary>
        public static NativeRecord576* GetModelChildByName(NativeRecord2112* domain, sbyte* name)
        {
            Network network = Find<Network>(domain);
            if (network == null)
            {
                return null;
            }
            Ok();
            NodeObj n = NodeByName(network, FromNativeString(name));
            return n == null ? null : (NativeRecord576*)n.Self;
        }

        public static NativeErrorCode GetDomainNodeSize(NativeRecord2112* domain, ulong* first, ulong* second)
        {
            Network network = Find<Network>(domain);
            if (network == null)
            {
                return pending;
            }
            *first = network.NodeWidth;
            *second = network.NodeHeight;
            return Ok();
        }

        public static NativeErrorCode SetDomainNodeSize(NativeRecord2112* domain, ulong width, ulong height)
        {
            Network network = Find<Network>(domain);
            if (network == null)
            {
                return pending;
            }
            network.NodeWidth = width;
            network.NodeHeight = height;
            return Ok();
        }

        public static NativeErrorCode SetDomainAttribute(NativeRecord2112* domain, sbyte* name, sbyte* value)
        {
            Network network = Find<Network>(domain);
            if (network == null)
            {
                return pending;
            }
            string key = FromNativeString(name);
            if (key == null || !validName.IsMatch(key))
            {
                return Fail(NativeErrorCode.InvalidName);
            }
            SetAttribute(ref network.Attributes, key, FromNativeString(value));
            return Ok();
        }

        /// <summary>
        /// A copy of the whole network: nodes, edges, tables, attributes and settings, but nothing
        /// compiled and no evidence.
        /// </summary>
        public static void* CloneDomain(NativeRecord2112* domain)
        {
            Network network = Find<Network>(domain);
            if (network == null)
            {
                return null;
            }
            Network copy = new Network();
            copy.IsClass = network.IsClass;
            copy.Name = network.Name;
            copy.NodeWidth = network.NodeWidth;
            copy.NodeHeight = network.NodeHeight;
            copy.NameCounter = network.NameCounter;
            Allocate(copy, sizeof(NativeRecord2112));
            copy.Attributes = CopyAttributes(network.Attributes);
            Dictionary<NodeObj, NodeObj> map = new Dictionary<NodeObj, NodeObj>();
            foreach (NodeObj n in network.Nodes)
            {
                map[n] = CopyNode(n, copy, n.Name);
            }
            foreach (NodeObj n in network.Nodes)
            {
                foreach (NodeObj parent in n.Parents)
                {
                    map[n].Parents.Add(map[parent]);
                    map[parent].Children.Add(map[n]);
                }
                foreach (KeyValuePair<NodeObj, NativeEdgeConstraint> constraint in n.Constraints)
                {
                    map[n].Constraints[map[constraint.Key]] = constraint.Value;
                }
            }
            foreach (NodeObj n in network.Nodes)
            {
                CopyTable(n, map[n], map);
                if (n.Model != null)
                {
                    CopyModel(n.Model, map[n], map);
                }
            }
            Ok();
            return copy.Self;
        }

        /// <summary>
        /// Turns a discrete node into another discrete subtype of the same category; a boolean
        /// node has exactly two states.
        /// </summary>
        public static NativeErrorCode SetNodeSubtype(NativeRecord576* node, NativeNodeCategory category, NativeNodeSubtype subtype)
        {
            NodeObj n = FindDiscrete(node);
            if (n == null)
            {
                return pending;
            }
            if (n.Category != category || subtype < NativeNodeSubtype.Labelled || subtype > NativeNodeSubtype.Interval || (subtype == NativeNodeSubtype.Boolean && n.States != 2))
            {
                return Fail(NativeErrorCode.Usage);
            }
            int values = subtype == NativeNodeSubtype.Interval ? n.States + 1 : subtype == NativeNodeSubtype.Boolean || subtype == NativeNodeSubtype.Numbered ? n.States : 0;
            n.StateValues.Clear();
            for (int i = 0; i < values; i++)
            {
                n.StateValues.Add(i);
            }
            n.Subtype = subtype;
            StructureChanged(n.Home);
            return Ok();
        }

        /// <summary>
        /// Reorders the states of a labelled node to the given labels, which must be its own;
        /// the tables the node is in, its case data, its children's experience and fading tables
        /// and the slots of the models over it are permuted with them.
        /// </summary>
        public static NativeErrorCode ReorderNodeStates(NativeRecord576* node, sbyte** states)
        {
            NodeObj n = FindDiscrete(node);
            if (n == null)
            {
                return pending;
            }
            List<string> labels = new List<string>(FromNativeStringArray(states));
            int[] permutation = new int[labels.Count];
            for (int i = 0; i < labels.Count; i++)
            {
                permutation[i] = n.StateLabels.IndexOf(labels[i]);
            }
            if (labels.Count != n.States || new HashSet<int>(permutation).Count != labels.Count || System.Array.IndexOf(permutation, -1) >= 0)
            {
                return Fail(NativeErrorCode.Usage);
            }
            n.StateLabels.Clear();
            n.StateLabels.AddRange(labels);
            if (n.Finding != null)
            {
                n.Finding = System.Array.ConvertAll(permutation, old => n.Finding[old]);
            }
            foreach (NodeObj child in n.Children.Prepend(n))
            {
                Rebuild(child, null, null, n, permutation);
                foreach (TableObj table in new[] { HasExperience(child) ? Experience(child) : null, HasFading(child) ? Fading(child) : null })
                {
                    if (table != null)
                    {
                        Reshape(table, table.Nodes, null, null, n, permutation);
                    }
                }
            }
            for (int c = 0; c < n.CaseData.Count; c++)
            {
                if (n.CaseData[c] < n.States)
                {
                    n.CaseData[c] = System.Array.IndexOf(permutation, (int)n.CaseData[c]);
                }
            }
            foreach (NodeObj other in n.Home.Nodes)
            {
                int k = other.Model == null ? -1 : other.Model.Nodes.IndexOf(n);
                if (k >= 0)
                {
                    // Slot i has n in state s, whose expression was in the slot with n in
                    // permutation[s].
                    ExprObj[] slots = new ExprObj[ModelSize(other.Model)];
                    long inner = other.Model.Nodes.Skip(k + 1).Aggregate(1L, (product, m) => product * m.States);
                    for (long i = 0; i < slots.Length; i++)
                    {
                        long s = i / inner % n.States;
                        slots[i] = other.Model.Slots[i + (permutation[s] - s) * inner];
                    }
                    other.Model.Slots = slots;
                }
            }
            StructureChanged(n.Home);
            return Ok();
        }
    }
}
