// Engine stand-in: classes, instances & dbn. A class is a Network with
// IsClass set, held by one class collection; an instance node stands in its home class for an
// instance of another class of the same collection: its inputs are bound to nodes of the home
// class, and each output of the instantiated class has an output clone in the home class that
// the home's nodes may take as parent. Unfolding (ClassesUnfold.cs) turns a class into a domain,
// or into a time-sliced domain whose window ClassesDbn.cs moves; ClassesText.cs reads and writes
// classes as text.
using System.Collections.Generic;

namespace BayesNet.Interop
{
    internal sealed unsafe class ClassCollectionObj : EngineObject
    {
        public List<Network> Classes = new List<Network>();
        public void* UserData;
        public int NameCounter;

        /// <summary>
        /// While classes are parsed into the collection: the callback that asks for a class they
        /// instantiate and the collection does not hold (null for a knowledge base).
        /// </summary>
        public Callbacks.LogCallback InsertClass;
    }

    internal sealed partial class Network
    {
        /// <summary>
        /// For a class: the collection that holds it, and its input and output nodes.
        /// </summary>
        public ClassCollectionObj Collection;
        public List<NodeObj> Inputs = new List<NodeObj>();
        public List<NodeObj> Outputs = new List<NodeObj>();
    }

    internal sealed partial class NodeObj
    {
        /// <summary>
        /// For an instance node: the class it instantiates, the node of the home class bound to
        /// each input of that class, and the output clone of each of its outputs.
        /// </summary>
        public Network InstanceOf;
        public Dictionary<NodeObj, NodeObj> Bindings;
        public Dictionary<NodeObj, NodeObj> OutputClones;

        /// <summary>
        /// For an output clone: its instance node and the output it stands for. For a node of an
        /// unfolded domain: the innermost instance node it came through (null for a node of the
        /// unfolded class itself), and its source: the class node it is a copy of, then the
        /// instance nodes it came through, innermost first.
        /// </summary>
        public NodeObj Instance;
        public NodeObj Master;
        public List<NodeObj> Source;

        /// <summary>
        /// A node of a class and the node standing for it in the time slice before.
        /// </summary>
        public NodeObj TemporalClone;
        public NodeObj TemporalMaster;
    }

    internal static unsafe partial class NativeMethods
    {
        private static bool IsLive(NodeObj node)
        {
            return node != null && node.Self != null;
        }

        private static Network FindClass(void* block)
        {
            Network network = Find<Network>(block);
            if (network != null && !network.IsClass)
            {
                Fail(NativeErrorCode.Usage);
                return null;
            }
            if (network != null)
            {
                TidyCollection(network.Collection);
            }
            return network;
        }

        /// <summary>
        /// A node of a class that is not an instance node.
        /// </summary>
        private static NodeObj FindClassNode(void* block)
        {
            NodeObj n = Find<NodeObj>(block);
            if (n != null && (!n.Home.IsClass || n.Category == NativeNodeCategory.Instance))
            {
                Fail(NativeErrorCode.Usage);
                return null;
            }
            if (n != null)
            {
                TidyCollection(n.Home.Collection);
                if (!IsLive(n))
                {
                    Fail(NativeErrorCode.Usage);
                    return null;
                }
            }
            return n;
        }

        private static NodeObj FindInstance(void* block)
        {
            NodeObj n = Find<NodeObj>(block);
            if (n != null && n.Category != NativeNodeCategory.Instance)
            {
                Fail(NativeErrorCode.Usage);
                return null;
            }
            if (n != null)
            {
                TidyCollection(n.Home.Collection);
            }
            return n;
        }

        /// <summary>
        /// Deleting a node goes through the plain node entry point, which knows nothing of
        /// classes; this drops what such a deletion left behind: inputs, outputs and bindings of
        /// deleted nodes, and the output clones of deleted instances or outputs, and the temporal
        /// clones of deleted nodes (deleted with them). A clone whose master's number of states
        /// changed takes its master's states again.
        /// </summary>
        private static void TidyCollection(ClassCollectionObj collection)
        {
            if (collection == null)
            {
                return;
            }
            foreach (Network c in collection.Classes)
            {
                c.Inputs.RemoveAll(n => !IsLive(n));
                c.Outputs.RemoveAll(n => !IsLive(n));
            }
            List<NodeObj> orphans = new List<NodeObj>();
            foreach (Network c in collection.Classes)
            {
                foreach (NodeObj n in c.Nodes)
                {
                    if (n.Master != null && (!IsLive(n.Instance) || !IsLive(n.Master) || !n.Instance.OutputClones.ContainsValue(n)))
                    {
                        orphans.Add(n);
                    }
                    if (n.TemporalMaster != null && !IsLive(n.TemporalMaster))
                    {
                        orphans.Add(n);
                    }
                    if (n.TemporalClone != null && !IsLive(n.TemporalClone))
                    {
                        n.TemporalClone = null;
                    }
                    NodeObj master = IsLive(n.Master) ? n.Master : IsLive(n.TemporalMaster) ? n.TemporalMaster : null;
                    if (master != null && master.States != n.States)
                    {
                        n.StateLabels = new List<string>(master.StateLabels);
                        n.StateValues = new List<double>(master.StateValues);
                        Rebuild(n);
                        n.Children.ForEach(child => Rebuild(child));
                        StructureChanged(c);
                    }
                    if (n.Category == NativeNodeCategory.Instance)
                    {
                        foreach (NodeObj formal in new List<NodeObj>(n.Bindings.Keys))
                        {
                            if (!n.InstanceOf.Inputs.Contains(formal) || !IsLive(n.Bindings[formal]))
                            {
                                n.Bindings.Remove(formal);
                            }
                        }
                        foreach (NodeObj output in new List<NodeObj>(n.OutputClones.Keys))
                        {
                            if (!n.InstanceOf.Outputs.Contains(output) || !IsLive(n.OutputClones[output]))
                            {
                                orphans.Add(n.OutputClones[output]);
                                n.OutputClones.Remove(output);
                            }
                        }
                    }
                }
            }
            foreach (NodeObj n in orphans)
            {
                if (IsLive(n))
                {
                    DeleteNode((NativeRecord576*)n.Self);
                }
            }
            if (orphans.Count > 0)
            {
                TidyCollection(collection);
            }
        }

        public static void* CreateClassCollection()
        {
            Ok();
            return Allocate(new ClassCollectionObj(), sizeof(NativeRecord48A));
        }

        public static NativeErrorCode DeleteClassCollection(NativeRecord48A* group)
        {
            ClassCollectionObj collection = Find<ClassCollectionObj>(group);
            if (collection == null)
            {
                return pending;
            }
            foreach (Network c in collection.Classes)
            {
                DeleteNetwork(c);
            }
            collection.Classes.Clear();
            Release(collection);
            return Ok();
        }

        /// <summary>
        /// A new class, named Class1, Class2, ... (the first name no class of the collection has).
        /// </summary>
        public static void* CreateClass(NativeRecord48A* group)
        {
            ClassCollectionObj collection = Find<ClassCollectionObj>(group);
            if (collection == null)
            {
                return null;
            }
            string name;
            do
            {
                name = "Class" + (++collection.NameCounter);
            }
            while (ClassByName(collection, name) != null);
            Network c = AddClass(collection, name);
            Ok();
            return c.Self;
        }

        private static Network AddClass(ClassCollectionObj collection, string name)
        {
            Network c = new Network();
            c.IsClass = true;
            c.Collection = collection;
            c.Name = name;
            Allocate(c, sizeof(NativeRecord2112));
            collection.Classes.Add(c);
            return c;
        }

        private static Network ClassByName(ClassCollectionObj collection, string name)
        {
            foreach (Network c in collection.Classes)
            {
                if (c.Name == name)
                {
                    return c;
                }
            }
            return null;
        }

        /// <summary>
        /// A class that other classes instantiate cannot be deleted.
        /// </summary>
        public static NativeErrorCode DeleteClass(NativeBlock2112* table)
        {
            Network c = FindClass(table);
            if (c == null)
            {
                return pending;
            }
            if (InstancesOf(c).Count > 0)
            {
                return Fail(NativeErrorCode.Usage);
            }
            c.Collection.Classes.Remove(c);
            DeleteNetwork(c);
            return Ok();
        }

        private static List<NodeObj> InstancesOf(Network c)
        {
            List<NodeObj> instances = new List<NodeObj>();
            foreach (Network other in c.Collection.Classes)
            {
                foreach (NodeObj n in other.Nodes)
                {
                    if (n.Category == NativeNodeCategory.Instance && n.InstanceOf == c)
                    {
                        instances.Add(n);
                    }
                }
            }
            return instances;
        }

        /// <summary>
        /// Whether c instantiates other, directly or through its instances' classes.
        /// </summary>
        private static bool Instantiates(Network c, Network other)
        {
            foreach (NodeObj n in c.Nodes)
            {
                if (n.Category == NativeNodeCategory.Instance && (n.InstanceOf == other || Instantiates(n.InstanceOf, other)))
                {
                    return true;
                }
            }
            return false;
        }

        public static void* CreateDomainFromClass(NativeBlock2112* table)
        {
            Network c = FindClass(table);
            if (c == null)
            {
                return null;
            }
            Network domain = Unfold(c, 0);
            return domain == null ? null : domain.Self;
        }

        public static void* CreateInstanceNode(NativeBlock2112* table, NativeBlock2112* other)
        {
            Network home = FindClass(table);
            Network instanceOf = home == null ? null : FindClass(other);
            NodeObj n = instanceOf == null ? null : NewInstance(home, instanceOf);
            if (n == null)
            {
                return null;
            }
            foreach (NodeObj output in instanceOf.Outputs)
            {
                AddOutputClone(n, output);
            }
            Ok();
            return n.Self;
        }

        /// <summary>
        /// An instance node without output clones; null, with the error set, unless both classes
        /// are of one collection and instanceOf neither is home nor instantiates it (directly or
        /// further down).
        /// </summary>
        private static NodeObj NewInstance(Network home, Network instanceOf)
        {
            if (home.Collection != instanceOf.Collection)
            {
                Fail(NativeErrorCode.Usage);
                return null;
            }
            if (home == instanceOf || Instantiates(instanceOf, home))
            {
                Fail(NativeErrorCode.CyclicInstanceHierarchy);
                return null;
            }
            NodeObj n = new NodeObj();
            n.Home = home;
            n.Category = NativeNodeCategory.Instance;
            n.Kind = NativeNodeKind.Other;
            n.Subtype = NativeNodeSubtype.Labelled;
            n.Name = NewName(home, NativeNodeCategory.Instance);
            n.InstanceOf = instanceOf;
            n.Bindings = new Dictionary<NodeObj, NodeObj>();
            n.OutputClones = new Dictionary<NodeObj, NodeObj>();
            Allocate(n, sizeof(NativeRecord576));
            home.Nodes.Add(n);
            return n;
        }

        /// <summary>
        /// A node of the instance's home class like output, without parents or table.
        /// </summary>
        private static void AddOutputClone(NodeObj instance, NodeObj output)
        {
            NodeObj clone = CopyNode(output, instance.Home, NewName(instance.Home, output.Category));
            clone.Master = output;
            clone.Instance = instance;
            instance.OutputClones[output] = clone;
        }

        /// <summary>
        /// An input is a chance or decision node of a class without parents: in an instance it
        /// is replaced by the node bound to it, and where it is unbound it keeps its own table.
        /// </summary>
        public static NativeErrorCode AddNodeToInputs(NativeRecord576* node)
        {
            NodeObj n = FindClassNode(node);
            if (n == null)
            {
                return pending;
            }
            if ((n.Category != NativeNodeCategory.Chance && n.Category != NativeNodeCategory.Decision) || n.Parents.Count > 0 || n.Master != null || n.TemporalMaster != null)
            {
                return Fail(NativeErrorCode.Usage);
            }
            if (!n.Home.Inputs.Contains(n))
            {
                n.Home.Inputs.Add(n);
            }
            return Ok();
        }

        /// <summary>
        /// Every instance of the class gets an output clone of the new output.
        /// </summary>
        public static NativeErrorCode AddNodeToOutputs(NativeRecord576* node)
        {
            NodeObj n = FindClassNode(node);
            if (n == null)
            {
                return pending;
            }
            if (n.Category == NativeNodeCategory.Utility)
            {
                return Fail(NativeErrorCode.Usage);
            }
            if (!n.Home.Outputs.Contains(n))
            {
                n.Home.Outputs.Add(n);
                foreach (NodeObj instance in InstancesOf(n.Home))
                {
                    AddOutputClone(instance, n);
                }
            }
            return Ok();
        }

        public static void* GetNodeInstance(NativeRecord576* node)
        {
            NodeObj n = Find<NodeObj>(node);
            if (n == null)
            {
                return null;
            }
            Ok();
            return IsLive(n.Instance) ? n.Instance.Self : null;
        }

        public static void* GetNodeMetadataHandle(NativeRecord576* node)
        {
            NodeObj n = Find<NodeObj>(node);
            if (n == null)
            {
                return null;
            }
            Ok();
            return IsLive(n.Master) ? n.Master.Self : null;
        }

        /// <summary>
        /// Empty for a node that was not unfolded from a class; class nodes deleted since are left
        /// out.
        /// </summary>
        public static void* GetNodeSource(NativeRecord576* node)
        {
            NodeObj n = Find<NodeObj>(node);
            if (n == null)
            {
                return null;
            }
            Ok();
            List<NodeObj> source = n.Source == null ? new List<NodeObj>() : n.Source.FindAll(IsLive);
            return List(n, source);
        }

        /// <summary>
        /// The instances of the class lose their bindings of the input.
        /// </summary>
        public static NativeErrorCode RemoveNodeFromInputs(NativeRecord576* node)
        {
            NodeObj n = FindClassNode(node);
            if (n == null)
            {
                return pending;
            }
            if (!n.Home.Inputs.Remove(n))
            {
                return Fail(NativeErrorCode.Usage);
            }
            TidyCollection(n.Home.Collection);
            return Ok();
        }

        /// <summary>
        /// The output clones of the output are deleted with their edges.
        /// </summary>
        public static NativeErrorCode RemoveNodeFromOutputs(NativeRecord576* node)
        {
            NodeObj n = FindClassNode(node);
            if (n == null)
            {
                return pending;
            }
            if (!n.Home.Outputs.Remove(n))
            {
                return Fail(NativeErrorCode.Usage);
            }
            TidyCollection(n.Home.Collection);
            return Ok();
        }

        /// <summary>
        /// Null, with no error, when the input is unbound.
        /// </summary>
        public static void* GetInstanceNodeInput(NativeRecord576* instance, NativeRecord576* input)
        {
            NodeObj n = FindInstance(instance);
            NodeObj formal = n == null ? null : Find<NodeObj>(input);
            if (formal == null)
            {
                return null;
            }
            if (!n.InstanceOf.Inputs.Contains(formal))
            {
                Fail(NativeErrorCode.Usage);
                return null;
            }
            NodeObj actual;
            Ok();
            return n.Bindings.TryGetValue(formal, out actual) ? actual.Self : null;
        }

        public static void* GetNodeInstanceHandle(NativeRecord576* instance)
        {
            NodeObj n = FindInstance(instance);
            if (n == null)
            {
                return null;
            }
            Ok();
            return n.InstanceOf.Self;
        }

        public static void* GetNodeSharedHandle(NativeRecord576* node, NativeRecord576* other)
        {
            NodeObj n = FindInstance(node);
            NodeObj output = n == null ? null : Find<NodeObj>(other);
            if (output == null)
            {
                return null;
            }
            NodeObj clone;
            if (!n.OutputClones.TryGetValue(output, out clone))
            {
                Fail(NativeErrorCode.Usage);
                return null;
            }
            Ok();
            return clone.Self;
        }

        public static void* GetTableBaseHandle(NativeBlock2112* table)
        {
            Network c = FindClass(table);
            if (c == null)
            {
                return null;
            }
            Ok();
            return List(c, c.Outputs);
        }

        /// <summary>
        /// The actual node must be a node of the instance's home class of the formal input's kind
        /// (and number of states), and not an instance node.
        /// </summary>
        public static NativeErrorCode SetInstanceNodeInput(NativeRecord576* node, NativeRecord576* first, NativeRecord576* second)
        {
            NodeObj n = FindInstance(node);
            NodeObj formal = n == null ? null : Find<NodeObj>(first);
            NodeObj actual = formal == null ? null : Find<NodeObj>(second);
            if (actual == null)
            {
                return pending;
            }
            if (!n.InstanceOf.Inputs.Contains(formal))
            {
                return Fail(NativeErrorCode.Usage);
            }
            if (!CanBind(formal, actual) || actual.Home != n.Home)
            {
                return Fail(NativeErrorCode.IllegalBinding);
            }
            n.Bindings[formal] = actual;
            return Ok();
        }

        private static bool CanBind(NodeObj formal, NodeObj actual)
        {
            return actual.Category != NativeNodeCategory.Instance && actual.Category != NativeNodeCategory.Utility && actual.Kind == formal.Kind && actual.States == formal.States;
        }

        /// <summary>
        /// The new class must have, under the same names, inputs that can take the present
        /// bindings and outputs like those that have output clones; the clones then stand for the
        /// new outputs, and the new class's other outputs get clones.
        /// </summary>
        public static NativeErrorCode SubstituteInstanceNodeClass(NativeRecord576* node, NativeBlock2112* table)
        {
            NodeObj n = FindInstance(node);
            Network c = n == null ? null : FindClass(table);
            if (c == null)
            {
                return pending;
            }
            if (c.Collection != n.Home.Collection)
            {
                return Fail(NativeErrorCode.Usage);
            }
            if (c == n.Home || Instantiates(c, n.Home))
            {
                return Fail(NativeErrorCode.CyclicInstanceHierarchy);
            }
            Dictionary<NodeObj, NodeObj> bindings = new Dictionary<NodeObj, NodeObj>();
            foreach (KeyValuePair<NodeObj, NodeObj> binding in n.Bindings)
            {
                NodeObj formal = c.Inputs.Find(i => i.Name == binding.Key.Name);
                if (formal == null || !CanBind(formal, binding.Value))
                {
                    return Fail(NativeErrorCode.IllegalBinding);
                }
                bindings[formal] = binding.Value;
            }
            Dictionary<NodeObj, NodeObj> clones = new Dictionary<NodeObj, NodeObj>();
            foreach (KeyValuePair<NodeObj, NodeObj> clone in n.OutputClones)
            {
                NodeObj output = c.Outputs.Find(o => o.Name == clone.Key.Name);
                if (output == null || output.Category != clone.Value.Category || output.Kind != clone.Value.Kind || output.States != clone.Value.States)
                {
                    return Fail(NativeErrorCode.Usage);
                }
                clones[output] = clone.Value;
            }
            foreach (KeyValuePair<NodeObj, NodeObj> clone in clones)
            {
                clone.Value.Master = clone.Key;
            }
            n.InstanceOf = c;
            n.Bindings = bindings;
            n.OutputClones = clones;
            foreach (NodeObj output in c.Outputs)
            {
                if (!clones.ContainsKey(output))
                {
                    AddOutputClone(n, output);
                }
            }
            return Ok();
        }

        public static NativeErrorCode UnsetInstanceNodeInput(NativeRecord576* node, NativeRecord576* other)
        {
            NodeObj n = FindInstance(node);
            NodeObj formal = n == null ? null : Find<NodeObj>(other);
            if (formal == null)
            {
                return pending;
            }
            if (!n.InstanceOf.Inputs.Contains(formal))
            {
                return Fail(NativeErrorCode.Usage);
            }
            n.Bindings.Remove(formal);
            return Ok();
        }

        public static void* GetClassInputs(NativeBlock2112* table)
        {
            Network c = FindClass(table);
            if (c == null)
            {
                return null;
            }
            Ok();
            return List(c, c.Inputs);
        }

        /// <summary>
        /// The instance nodes, in every class of the collection, that instantiate the class.
        /// </summary>
        public static void* GetClassInstances(NativeBlock2112* table)
        {
            Network c = FindClass(table);
            if (c == null)
            {
                return null;
            }
            Ok();
            return List(c, InstancesOf(c));
        }

        public static void* GetTableParentHandle(NativeBlock2112* table)
        {
            Network c = FindClass(table);
            if (c == null)
            {
                return null;
            }
            Ok();
            return c.Collection.Self;
        }

        public static sbyte* GetTableName(NativeBlock2112* table)
        {
            Network c = FindClass(table);
            if (c == null)
            {
                return null;
            }
            Ok();
            return Intern(c.Name);
        }

        /// <summary>
        /// Class names are unique in their collection.
        /// </summary>
        public static NativeErrorCode SetClassName(NativeBlock2112* table, sbyte* name)
        {
            Network c = FindClass(table);
            if (c == null)
            {
                return pending;
            }
            string text = FromNativeString(name);
            if (text == null || !validName.IsMatch(text))
            {
                return Fail(NativeErrorCode.InvalidName);
            }
            Network other = ClassByName(c.Collection, text);
            if (other != null && other != c)
            {
                return Fail(NativeErrorCode.Twice);
            }
            c.Name = text;
            return Ok();
        }

        /// <summary>
        /// Null, with no error, when no class has that name.
        /// </summary>
        public static NativeBlock2112* FindGroupByName(NativeRecord48A* group, sbyte* name)
        {
            ClassCollectionObj collection = Find<ClassCollectionObj>(group);
            if (collection == null)
            {
                return null;
            }
            Ok();
            Network c = ClassByName(collection, FromNativeString(name));
            return c == null ? null : (NativeBlock2112*)c.Self;
        }

        public static void* GetGroupNextHandle(NativeRecord48A* group)
        {
            ClassCollectionObj collection = Find<ClassCollectionObj>(group);
            if (collection == null)
            {
                return null;
            }
            Ok();
            return List(collection, collection.Classes);
        }

        public static int IsDomainTriangulatedForBK(NativeRecord2112* domain)
        {
            Network network = Find<Network>(domain);
            if (network == null)
            {
                return -1;
            }
            Ok();
            return TriangulatedForBK(network) ? 1 : 0;
        }

        /// <summary>
        /// A time-sliced domain of the given number of slices (at least one).
        /// </summary>
        public static void* CreateDBNDomainFromClass(NativeBlock2112* table, ulong index)
        {
            Network c = FindClass(table);
            if (c == null)
            {
                return null;
            }
            if (index == 0 || index > int.MaxValue)
            {
                Fail(NativeErrorCode.Usage);
                return null;
            }
            Network domain = Unfold(c, (int)index);
            return domain == null ? null : domain.Self;
        }

        /// <summary>
        /// The temporal clone of a node stands in a class for the node in the slice before: it is
        /// a node like its master, without parents, whose own table is the prior used in the
        /// first slice.
        /// </summary>
        public static void* CreateNodeTemporalClone(NativeRecord576* node)
        {
            NodeObj n = FindClassNode(node);
            if (n == null)
            {
                return null;
            }
            if (n.Category == NativeNodeCategory.Utility || n.Master != null || n.TemporalMaster != null || n.TemporalClone != null)
            {
                Fail(NativeErrorCode.Usage);
                return null;
            }
            NodeObj clone = CopyNode(n, n.Home, NewName(n.Home, n.Category));
            if (n.Table != null)
            {
                List<NodeObj> continuous = new List<NodeObj>();
                if (n.Kind == NativeNodeKind.Continuous)
                {
                    continuous.Add(clone);
                }
                clone.Table = NewTable(new List<NodeObj>(), continuous);
                clone.Table.Owner = clone;
                Rebuild(clone);
            }
            clone.TemporalMaster = n;
            n.TemporalClone = clone;
            Ok();
            return clone.Self;
        }

        public static void* GetNodeFrontHandle(NativeRecord576* node)
        {
            NodeObj n = Find<NodeObj>(node);
            if (n == null)
            {
                return null;
            }
            Ok();
            return IsLive(n.TemporalClone) ? n.TemporalClone.Self : null;
        }

        public static void* GetNodeLinkedHandle(NativeRecord576* node)
        {
            NodeObj n = Find<NodeObj>(node);
            if (n == null)
            {
                return null;
            }
            Ok();
            return IsLive(n.TemporalMaster) ? n.TemporalMaster.Self : null;
        }

        /// <summary>
        /// Any triangulation of a time-sliced domain holds its interface in one clique (its
        /// nodes are chained), as moving the window needs.
        /// </summary>
        public static NativeErrorCode TriangulateDomainDBN(NativeRecord2112* domain, NativeTriangulationKind flag)
        {
            Network network = FindTimeSliced(domain);
            if (network == null)
            {
                return pending;
            }
            NativeErrorCode result = Triangulate(network, flag, null);
            if (result != NativeErrorCode.Ok)
            {
                return Fail(result);
            }
            network.BKOrder = null;
            return Ok();
        }

        public static NativeErrorCode TriangulateDomainDBNForBK(NativeRecord2112* domain, NativeTriangulationKind flag)
        {
            Network network = FindTimeSliced(domain);
            if (network == null)
            {
                return pending;
            }
            NativeErrorCode result = Triangulate(network, flag, null);
            if (result != NativeErrorCode.Ok)
            {
                return Fail(result);
            }
            network.BKOrder = network.EliminationOrder;
            return Ok();
        }

        public static long GetModelLastIndex(NativeRecord2112* domain)
        {
            Network network = FindTimeSliced(domain);
            if (network == null)
            {
                return -1;
            }
            Ok();
            return network.Offset;
        }

        public static NativeErrorCode MoveDomainDBNWindow(NativeRecord2112* domain, ulong index)
        {
            Network network = FindTimeSliced(domain);
            if (network == null)
            {
                return pending;
            }
            if (!network.Compiled)
            {
                return Fail(NativeErrorCode.NotCompiled);
            }
            NativeErrorCode result = MoveWindow(network, index);
            return result == NativeErrorCode.Ok ? Ok() : Fail(result);
        }

        public static NativeErrorCode InitializeDomainDBNWindow(NativeRecord2112* domain)
        {
            Network network = FindTimeSliced(domain);
            if (network == null)
            {
                return pending;
            }
            InitializeWindow(network);
            return Ok();
        }

        public static NativeErrorCode ComputeDomainDBNPredictions(NativeRecord2112* domain, ulong index)
        {
            Network network = FindTimeSliced(domain);
            if (network == null)
            {
                return pending;
            }
            if (!network.Compiled)
            {
                return Fail(NativeErrorCode.NotCompiled);
            }
            NativeErrorCode result = Predict(network, index);
            return result == NativeErrorCode.Ok ? Ok() : Fail(result);
        }

        /// <summary>
        /// Time 0 is the first time point after the window.
        /// </summary>
        public static double GetNodeStateRatio(NativeRecord576* node, ulong first, ulong second)
        {
            NodeObj n = FindDiscrete(node);
            if (n == null)
            {
                return -1;
            }
            if (n.Track == null || first >= (ulong)n.States || second >= (ulong)n.Track.Beliefs.Count)
            {
                Fail(NativeErrorCode.Usage);
                return -1;
            }
            Ok();
            return n.Track.Beliefs[(int)second][(int)first];
        }

        public static double GetNodeStateWeight(NativeRecord576* node, ulong index)
        {
            NodeObj n = FindPredictedContinuous(node, index);
            if (n == null)
            {
                return -1;
            }
            Ok();
            return n.Track.Means[(int)index];
        }

        public static double GetNodeStateDensity(NativeRecord576* node, ulong index)
        {
            NodeObj n = FindPredictedContinuous(node, index);
            if (n == null)
            {
                return -1;
            }
            Ok();
            return n.Track.Variances[(int)index];
        }

        private static NodeObj FindPredictedContinuous(void* node, ulong index)
        {
            NodeObj n = Find<NodeObj>(node);
            if (n != null && (n.Kind != NativeNodeKind.Continuous || n.Track == null || index >= (ulong)n.Track.Means.Count))
            {
                Fail(NativeErrorCode.Usage);
                return null;
            }
            return n;
        }

        /// <summary>
        /// The expected value of a real-valued function node at a time point (see Predict).
        /// </summary>
        public static double GetNodeStateOffset(NativeRecord576* node, ulong index)
        {
            NodeObj n = Find<NodeObj>(node);
            if (n == null)
            {
                return -1;
            }
            if (!IsFunctionOfReals(n) || n.Track == null || index >= (ulong)n.Track.Values.Count)
            {
                Fail(NativeErrorCode.Usage);
                return -1;
            }
            NativeErrorCode result = n.Track.ValueResults[(int)index];
            if (result != NativeErrorCode.Ok)
            {
                Fail(result);
                return -1;
            }
            Ok();
            return n.Track.Values[(int)index];
        }

        /// <summary>
        /// Parses the classes of a file into the collection (ClassesText.cs); a class the file
        /// instantiates and the collection does not hold is asked for through insertClass, and
        /// the first fault goes to the callback with its line.
        /// </summary>
        public static NativeErrorCode ParseClassCollectionClasses(NativeRecord48A* group, sbyte* fileName, Callbacks.NotifyCallback cb, Callbacks.LogCallback insertClass)
        {
            ClassCollectionObj collection = Find<ClassCollectionObj>(group);
            if (collection == null)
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
            TidyCollection(collection);
            Callbacks.LogCallback outer = collection.InsertClass;
            collection.InsertClass = insertClass;
            List<Network> read = new List<Network>();
            NetTextError fault = null;
            bool finished = false;
            try
            {
                ReadClasses(new NetText(text), collection, read);
                finished = true;
            }
            catch (NetTextError error)
            {
                fault = error;
            }
            finally
            {
                collection.InsertClass = outer;
                if (!finished)
                {
                    DropClasses(collection, read);
                }
            }
            if (fault != null)
            {
                Report(cb, fault);
                return pending;
            }
            return Ok();
        }

        /// <summary>
        /// Saves the collection's text in a file.
        /// </summary>
        public static NativeErrorCode SaveClassCollectionAsNet(NativeRecord48A* group, sbyte* name)
        {
            ClassCollectionObj collection = Find<ClassCollectionObj>(group);
            if (collection == null)
            {
                return pending;
            }
            string fileName = FromNativeString(name);
            string text = CollectionText(collection);
            if (fileName == null || text == null)
            {
                return Fail(NativeErrorCode.Usage);
            }
            return WriteFile(fileName, text);
        }

        /// <summary>
        /// The collection's text, in a buffer the caller frees.
        /// </summary>
        public static sbyte* GetGroupLabel(NativeRecord48A* group)
        {
            ClassCollectionObj collection = Find<ClassCollectionObj>(group);
            if (collection == null)
            {
                return null;
            }
            string text = CollectionText(collection);
            if (text == null)
            {
                Fail(NativeErrorCode.Usage);
                return null;
            }
            Ok();
            return ToNativeString(text);
        }

        /// <summary>
        /// Loads a collection from a knowledge base (FilesKB.cs); the password may be null for an
        /// unprotected one. The knowledge base holds every class it instantiates.
        /// </summary>
        public static NativeRecord48A* CreateGroupFromNames(sbyte* first, sbyte* second)
        {
            string body = ReadKBFile(first, second);
            if (body == null)
            {
                return null;
            }
            ClassCollectionObj collection = new ClassCollectionObj();
            Allocate(collection, sizeof(NativeRecord48A));
            try
            {
                ReadClasses(new NetText(body), collection, new List<Network>());
            }
            catch (NetTextError)
            {
                DeleteClassCollection((NativeRecord48A*)collection.Self);
                Fail(NativeErrorCode.BadKBFormat);
                return null;
            }
            Ok();
            return (NativeRecord48A*)collection.Self;
        }

        /// <summary>
        /// Saves the collection as a knowledge base, protected by the password unless it is null.
        /// </summary>
        public static NativeErrorCode SaveClassCollectionAsKB(NativeRecord48A* group, sbyte* name, sbyte* value)
        {
            ClassCollectionObj collection = Find<ClassCollectionObj>(group);
            if (collection == null)
            {
                return pending;
            }
            string fileName = FromNativeString(name);
            string body = CollectionText(collection);
            if (fileName == null || body == null)
            {
                return Fail(NativeErrorCode.Usage);
            }
            return WriteFile(fileName, WriteKB(body, FromNativeString(value)));
        }
    }
}
