// Engine stand-in: unfolding a class into a domain. Each node of the
// class is copied into the domain, with its table and model (naming the copies of the nodes its
// expressions name), and each instance node is replaced, recursively, by the nodes of its class:
// an input bound in the instance is replaced by the node bound to it, and an output clone by the
// copy of its output. The copies of an instance's nodes are named after the instance
// (I1_X). A time-sliced domain repeats this for each slice (T1_X, T2_X, ...), a temporal clone
// being replaced by its master's copy in the slice before, and copied (T0_X) in the first slice;
// those copies, the interface, are chained (each has the ones before it as parents, the discrete
// ones first) so that their tables can hold any joint distribution (see ClassesDbn.cs): as
// unfolded, each table repeats the temporal clone's own for every configuration of its parents.
using System.Collections.Generic;

namespace BayesNet.Interop
{
    internal sealed partial class Network
    {
        /// <summary>
        /// For a time-sliced domain: its number of slices (0 for any other network).
        /// </summary>
        public int Slices;
    }

    internal sealed partial class NodeObj
    {
        /// <summary>
        /// For a node of a time-sliced domain: its slice, from 1, or 0 for the copy of a temporal
        /// clone in the first slice.
        /// </summary>
        public int Slice;
    }

    internal static unsafe partial class NativeMethods
    {
        private sealed class Unfolding
        {
            public Network Domain;

            /// <summary>
            /// The slice being unfolded, from 1; 0 when the domain is not time-sliced.
            /// </summary>
            public int Slice;

            /// <summary>
            /// For each instance path (see UnfoldInstance), the domain node that stands for each
            /// node of the class reached through it, in this slice and in the slice before.
            /// </summary>
            public Dictionary<string, Dictionary<NodeObj, NodeObj>> Maps = new Dictionary<string, Dictionary<NodeObj, NodeObj>>();
            public Dictionary<string, Dictionary<NodeObj, NodeObj>> Previous;

            /// <summary>
            /// The track of each node of a class reached through each instance path, and the
            /// copies of temporal clones made in the first slice with the path they were reached
            /// through.
            /// </summary>
            public Dictionary<string, DbnTrack> Tracks;
            public List<KeyValuePair<NodeObj, string>> Initial;
        }

        /// <summary>
        /// A new domain unfolded from the class, in the given number of slices (0 for a domain
        /// that is not time-sliced); null, with the error pending, when the class cannot be
        /// unfolded.
        /// </summary>
        private static Network Unfold(Network c, int slices)
        {
            Network domain = new Network();
            domain.Name = c.Name;
            domain.NodeWidth = c.NodeWidth;
            domain.NodeHeight = c.NodeHeight;
            domain.Slices = slices;
            Allocate(domain, sizeof(NativeRecord2112));
            domain.Attributes = CopyAttributes(c.Attributes);
            NativeErrorCode result = NativeErrorCode.Ok;
            Dictionary<string, Dictionary<NodeObj, NodeObj>> previous = null;
            Dictionary<string, DbnTrack> tracks = new Dictionary<string, DbnTrack>();
            List<KeyValuePair<NodeObj, string>> initial = new List<KeyValuePair<NodeObj, string>>();
            for (int t = slices == 0 ? 0 : 1; t <= slices && result == NativeErrorCode.Ok; t++)
            {
                Unfolding u = new Unfolding();
                u.Domain = domain;
                u.Slice = t;
                u.Previous = previous;
                u.Tracks = tracks;
                u.Initial = initial;
                result = UnfoldClass(u, c, new List<NodeObj>(), "", "", new Dictionary<NodeObj, NodeObj>());
                if (t == 1)
                {
                    foreach (KeyValuePair<NodeObj, string> copy in initial)
                    {
                        copy.Key.Later = u.Maps[copy.Value][copy.Key.Source[0].TemporalMaster];
                    }
                }
                previous = u.Maps;
            }
            if (result == NativeErrorCode.Ok && slices > 0)
            {
                ChainInterface(domain, tracks, initial);
            }
            if (result == NativeErrorCode.Ok && IsCyclic(domain))
            {
                result = NativeErrorCode.CyclicNetwork;
            }
            if (result != NativeErrorCode.Ok)
            {
                DeleteNetwork(domain);
                Fail(result);
                return null;
            }
            Ok();
            return domain;
        }

        /// <summary>
        /// Unfolds class c reached through the instance nodes of path (outermost first), with its
        /// inputs bound to the domain nodes given in bindings.
        /// </summary>
        private static NativeErrorCode UnfoldClass(Unfolding u, Network c, List<NodeObj> path, string key, string prefix, Dictionary<NodeObj, NodeObj> bindings)
        {
            Dictionary<NodeObj, NodeObj> map = new Dictionary<NodeObj, NodeObj>();
            u.Maps[key] = map;
            List<NodeObj> copied = new List<NodeObj>();
            foreach (NodeObj n in c.Nodes)
            {
                if (n.Category == NativeNodeCategory.Instance)
                {
                    continue;
                }
                bool temporal = n.TemporalMaster != null;
                if ((n.Master != null || temporal || bindings.ContainsKey(n)) && n.Parents.Count > 0)
                {
                    return NativeErrorCode.Usage;
                }
                NodeObj actual;
                if (n.Master != null)
                {
                    continue;
                }
                if (bindings.TryGetValue(n, out actual))
                {
                    map[n] = actual;
                    continue;
                }
                if (temporal && u.Previous != null)
                {
                    map[n] = u.Previous[key][n.TemporalMaster];
                    continue;
                }
                string name = u.Slice == 0 ? prefix + n.Name : temporal ? "T0_" + prefix + n.TemporalMaster.Name : "T" + u.Slice + "_" + prefix + n.Name;
                NodeObj copy = CopyNode(n, u.Domain, FreeName(u.Domain, name));
                copy.Slice = temporal ? 0 : u.Slice;
                copy.Source = new List<NodeObj>();
                copy.Source.Add(n);
                for (int i = path.Count - 1; i >= 0; i--)
                {
                    copy.Source.Add(path[i]);
                }
                copy.Instance = path.Count > 0 ? path[path.Count - 1] : null;
                map[n] = copy;
                copied.Add(n);
                if (u.Slice > 0 && temporal)
                {
                    u.Initial.Add(new KeyValuePair<NodeObj, string>(copy, key));
                }
                else if (u.Slice > 0)
                {
                    DbnTrack track;
                    string trackKey = key + ((ulong)n.Self).ToString("x");
                    if (!u.Tracks.TryGetValue(trackKey, out track))
                    {
                        track = new DbnTrack();
                        u.Tracks[trackKey] = track;
                    }
                    track.Nodes.Add(copy);
                    copy.Track = track;
                }
            }
            HashSet<NodeObj> busy = new HashSet<NodeObj>();
            HashSet<NodeObj> done = new HashSet<NodeObj>();
            foreach (NodeObj n in c.Nodes)
            {
                if (n.Category == NativeNodeCategory.Instance)
                {
                    NativeErrorCode result = UnfoldInstance(u, n, map, path, key, prefix, busy, done);
                    if (result != NativeErrorCode.Ok)
                    {
                        return result;
                    }
                }
            }
            foreach (NodeObj n in copied)
            {
                NodeObj copy = map[n];
                foreach (NodeObj parent in n.Parents)
                {
                    NodeObj q;
                    if (!map.TryGetValue(parent, out q) || q.Kind != parent.Kind || copy.Parents.Contains(q))
                    {
                        return NativeErrorCode.Usage;
                    }
                    copy.Parents.Add(q);
                    q.Children.Add(copy);
                }
                foreach (KeyValuePair<NodeObj, NativeEdgeConstraint> constraint in n.Constraints)
                {
                    if (copied.Contains(constraint.Key))
                    {
                        copy.Constraints[map[constraint.Key]] = constraint.Value;
                    }
                }
                if (n.Table != null)
                {
                    for (int k = 0; k < n.Table.Nodes.Count; k++)
                    {
                        if (map[n.Table.Nodes[k]].States != n.Table.Dims[k])
                        {
                            return NativeErrorCode.Usage;
                        }
                    }
                    CopyTable(n, copy, map);
                }
                if (n.Model != null)
                {
                    CopyModel(n.Model, copy, map);
                }
            }
            return NativeErrorCode.Ok;
        }

        /// <summary>
        /// Gives copy a model like the given one over the copies of its nodes; none when the
        /// model names a node that has no copy (one that is no parent any more).
        /// </summary>
        private static void CopyModel(ModelObj model, NodeObj copy, Dictionary<NodeObj, NodeObj> map)
        {
            if (!model.Nodes.TrueForAll(map.ContainsKey) || !System.Array.TrueForAll(model.Slots, e => e == null || Names(e, map)))
            {
                return;
            }
            ModelObj result = new ModelObj();
            result.Owner = copy;
            result.Nodes = model.Nodes.ConvertAll(n => map[n]);
            result.SamplesPerInterval = model.SamplesPerInterval;
            result.Slots = System.Array.ConvertAll(model.Slots, e => e == null ? null : CopyExpression(e, map));
            result.Dims = model.Dims;
            Allocate(result, sizeof(NativeRecord64));
            copy.Model = result;
        }

        /// <summary>
        /// Whether every node the expression names has a copy.
        /// </summary>
        private static bool Names(ExprObj e, Dictionary<NodeObj, NodeObj> map)
        {
            return (e.Node == null || map.ContainsKey(e.Node)) && e.Operands.TrueForAll(o => Names(o, map));
        }

        private static ExprObj CopyExpression(ExprObj e, Dictionary<NodeObj, NodeObj> map)
        {
            ExprObj copy = Compose(e.Op, e.Operands.ConvertAll(o => CopyExpression(o, map)));
            copy.Number = e.Number;
            copy.Label = e.Label;
            copy.Boolean = e.Boolean;
            copy.Node = e.Node == null ? null : map[e.Node];
            copy.Owned = true;
            return copy;
        }

        /// <summary>
        /// Unfolds the class of an instance node of a class whose other nodes map gives, after
        /// the instances whose output clones are bound to its inputs; an instance met again
        /// while its inputs are being found depends on itself. The instance path's key is the
        /// outer key followed by the instance node's address.
        /// </summary>
        private static NativeErrorCode UnfoldInstance(Unfolding u, NodeObj instance, Dictionary<NodeObj, NodeObj> map, List<NodeObj> path, string key, string prefix, HashSet<NodeObj> busy, HashSet<NodeObj> done)
        {
            if (done.Contains(instance))
            {
                return NativeErrorCode.Ok;
            }
            if (!busy.Add(instance))
            {
                return NativeErrorCode.CyclicNetwork;
            }
            NativeErrorCode result;
            Dictionary<NodeObj, NodeObj> bindings = new Dictionary<NodeObj, NodeObj>();
            foreach (KeyValuePair<NodeObj, NodeObj> binding in instance.Bindings)
            {
                if (binding.Value.Master != null)
                {
                    result = UnfoldInstance(u, binding.Value.Instance, map, path, key, prefix, busy, done);
                    if (result != NativeErrorCode.Ok)
                    {
                        return result;
                    }
                }
                NodeObj actual;
                if (!map.TryGetValue(binding.Value, out actual))
                {
                    return NativeErrorCode.Usage;
                }
                bindings[binding.Key] = actual;
            }
            List<NodeObj> inner = new List<NodeObj>(path);
            inner.Add(instance);
            string innerKey = key + ((ulong)instance.Self).ToString("x") + "/";
            result = UnfoldClass(u, instance.InstanceOf, inner, innerKey, prefix + instance.Name + "_", bindings);
            if (result != NativeErrorCode.Ok)
            {
                return result;
            }
            foreach (KeyValuePair<NodeObj, NodeObj> clone in instance.OutputClones)
            {
                map[clone.Value] = u.Maps[innerKey][clone.Key];
            }
            busy.Remove(instance);
            done.Add(instance);
            return NativeErrorCode.Ok;
        }

        /// <summary>
        /// Links each node of a time-sliced domain to its track's node in the slice after, and
        /// chains the interface (the copies of temporal clones in the first slice).
        /// </summary>
        private static void ChainInterface(Network domain, Dictionary<string, DbnTrack> tracks, List<KeyValuePair<NodeObj, string>> initial)
        {
            foreach (DbnTrack track in tracks.Values)
            {
                domain.Tracks.Add(track);
                for (int t = 0; t + 1 < track.Nodes.Count; t++)
                {
                    track.Nodes[t].Later = track.Nodes[t + 1];
                }
            }
            List<NodeObj> carried = new List<NodeObj>();
            foreach (KeyValuePair<NodeObj, string> copy in initial)
            {
                copy.Key.Track = copy.Key.Later.Track;
                if (copy.Key.Track != null && copy.Key.Table != null && InTrees(copy.Key))
                {
                    carried.Add(copy.Key);
                }
            }
            domain.Interface.AddRange(carried.FindAll(n => n.IsDiscrete));
            domain.Interface.AddRange(carried.FindAll(n => !n.IsDiscrete));
            for (int j = 1; j < domain.Interface.Count; j++)
            {
                NodeObj n = domain.Interface[j];
                for (int i = 0; i < j; i++)
                {
                    if (domain.Interface[i].IsDiscrete || !n.IsDiscrete)
                    {
                        n.Parents.Add(domain.Interface[i]);
                        domain.Interface[i].Children.Add(n);
                    }
                }
                Rebuild(n);
            }
        }

        /// <summary>
        /// The name, or when a node has it, the name followed by _2, _3, ...
        /// </summary>
        private static string FreeName(Network network, string name)
        {
            string free = name;
            for (int k = 2; NodeByName(network, free) != null; k++)
            {
                free = name + "_" + k;
            }
            return free;
        }

        private static bool IsCyclic(Network network)
        {
            Dictionary<NodeObj, int> waiting = new Dictionary<NodeObj, int>();
            Stack<NodeObj> ready = new Stack<NodeObj>();
            foreach (NodeObj n in network.Nodes)
            {
                waiting[n] = n.Parents.Count;
                if (n.Parents.Count == 0)
                {
                    ready.Push(n);
                }
            }
            int placed = 0;
            while (ready.Count > 0)
            {
                NodeObj n = ready.Pop();
                placed++;
                foreach (NodeObj child in n.Children)
                {
                    if (--waiting[child] == 0)
                    {
                        ready.Push(child);
                    }
                }
            }
            return placed < network.Nodes.Count;
        }
    }
}
