// Engine stand-in: the inference core behind compilation, propagation, CG nodes and decisions.
// Exact and plain, for small networks: a compiled network is
// split into junction trees, one per connected part of its moral graph; propagating a junction
// tree enumerates every configuration of its discrete nodes, weighs it by the tables, the
// decision policies and the evidence, and, given the configuration, treats the continuous nodes
// as the linear Gaussian network their alphas, betas and gammas make.
using System;
using System.Collections.Generic;

namespace BayesNet.Interop
{
    internal sealed partial class Network
    {
        public bool Triangulated;
        public List<NodeObj> EliminationOrder = new List<NodeObj>();
        public List<List<NodeObj>> Cliques = new List<List<NodeObj>>();
        public List<NodeObj> InitialTriangulation;
        public long MaxSeparators = 100000;
        public long MaxSeparatorSize;
        public bool Compiled;
        public bool Compressed;
        public double ApproximationConstant = 1;
        public List<JunctionTreeObj> Trees = new List<JunctionTreeObj>();
    }

    internal sealed partial class NodeObj
    {
        /// <summary>
        /// The evidence incorporated by the last propagation (or restored by Initialize).
        /// </summary>
        public double[] PropagatedFinding;
        public bool PropagatedHasValue;
        public double PropagatedValue;

        /// <summary>
        /// Results of the last propagation: a discrete node's beliefs, a continuous node's mean and
        /// variance, a decision or chance node's expected utility per state, a utility node's
        /// expected utility, variance, minimum and maximum.
        /// </summary>
        public double[] Belief;
        public double Mean;
        public double Variance;
        public double[] StateUtility;
        public double Utility;
        public double UtilityVariance;
        public double MinUtility;
        public double MaxUtility;

        /// <summary>
        /// A decision node's policy, over its discrete parents and itself; null means uniform.
        /// </summary>
        public double[] Policy;
    }

    /// <summary>
    /// Cliques in this stub hold only their members and a Next link to the clique after them, in
    /// the order triangulation found them. They carry no potentials and no separators. The stub
    /// never reads them while propagating, unlike a junction tree engine, whose cliques hold the
    /// tables that messages pass between.
    /// </summary>
    internal sealed class CliqueObj : EngineObject
    {
        public JunctionTreeObj Tree;
        public List<NodeObj> Members = new List<NodeObj>();
        public CliqueObj Next;
    }

    /// <summary>
    /// One connected part of a compiled network: its cliques and what its last propagation left.
    /// </summary>
    internal sealed class JunctionTreeObj : EngineObject
    {
        public Network Home;
        public JunctionTreeObj Next;
        public List<CliqueObj> Cliques = new List<CliqueObj>();
        public List<NodeObj> Discrete = new List<NodeObj>();
        public List<NodeObj> Continuous = new List<NodeObj>();
        public List<NodeObj> Utilities = new List<NodeObj>();
        public int[] Radix;
        public long Count;
        public HashSet<long> Pruned = new HashSet<long>();
        public NativeEquilibriumKind Equilibrium = NativeEquilibriumKind.None;
        public NativeEvidenceModeKind Mode = NativeEvidenceModeKind.Normal;
        public bool TablesChanged;
        public double Normalization = 1;
        public double LogNormalization;
        public double Conflict = 1;
        public Posterior Last;
        public Snapshot Memory;

        public IEnumerable<NodeObj> Nodes
        {
            get
            {
                foreach (NodeObj n in Discrete)
                {
                    yield return n;
                }
                foreach (NodeObj n in Continuous)
                {
                    yield return n;
                }
            }
        }
    }

    /// <summary>
    /// The weighed configurations of a junction tree: for each configuration of its discrete
    /// nodes, its weight, the mean and covariance of its continuous nodes given it and the
    /// evidence, and its total utility.
    /// </summary>
    internal sealed class Posterior
    {
        public double[] Weight;
        public double[][] Mean;
        public double[][,] Covariance;
        public double[] Utility;
        public double Total;
        public double Max;
    }

    /// <summary>
    /// What SaveToMemory keeps for Initialize: the results and the evidence they incorporate.
    /// </summary>
    internal sealed class Snapshot
    {
        public Posterior Posterior;
        public NativeEquilibriumKind Equilibrium;
        public NativeEvidenceModeKind Mode;
        public double Normalization;
        public double LogNormalization;
        public double Conflict;
        public Dictionary<NodeObj, double[]> Findings = new Dictionary<NodeObj, double[]>();
        public Dictionary<NodeObj, double?> Values = new Dictionary<NodeObj, double?>();
        public Dictionary<NodeObj, NodeResults> Results = new Dictionary<NodeObj, NodeResults>();
    }

    internal sealed class NodeResults
    {
        public double[] Belief;
        public double Mean;
        public double Variance;
        public double[] StateUtility;
        public double Utility;
        public double UtilityVariance;
        public double MinUtility;
        public double MaxUtility;
    }

    internal static unsafe partial class NativeMethods
    {
        /// <summary>
        /// The most configurations the stand-in enumerates for one junction tree.
        /// </summary>
        private const long MaxConfigurations = 1L << 22;

        static partial void StructureChanged(Network network)
        {
            Uncompile(network);
            network.Triangulated = false;
            foreach (NodeObj n in network.Nodes)
            {
                if (n.Finding != null && n.Finding.Length != n.States)
                {
                    n.Finding = null;
                }
                n.Policy = null;
            }
        }

        static partial void NetworkDeleted(Network network)
        {
            Uncompile(network);
        }

        static partial void TableChanged(TableObj table)
        {
            if (table.Owner != null && table.Owner.Home.Compiled)
            {
                foreach (JunctionTreeObj tree in table.Owner.Home.Trees)
                {
                    tree.TablesChanged = true;
                }
            }
        }

        private static void Uncompile(Network network)
        {
            foreach (JunctionTreeObj tree in network.Trees)
            {
                foreach (CliqueObj clique in tree.Cliques)
                {
                    Release(clique);
                }
                Release(tree);
            }
            network.Trees.Clear();
            network.Compiled = false;
            network.Compressed = false;
            network.ApproximationConstant = 1;
            foreach (NodeObj n in network.Nodes)
            {
                n.PropagatedFinding = null;
                n.PropagatedHasValue = false;
                n.Belief = null;
                n.StateUtility = null;
            }
        }

        // Triangulation.

        /// <summary>
        /// The nodes that take part in the junction trees: the discrete and continuous chance
        /// nodes, the decision nodes and the discrete function nodes. Utility nodes and
        /// real-valued function nodes do not, but a utility node's parents are married.
        /// </summary>
        private static bool InTrees(NodeObj n)
        {
            return n.Category != NativeNodeCategory.Utility && n.Category != NativeNodeCategory.Instance && (n.IsDiscrete || n.Kind == NativeNodeKind.Continuous);
        }

        private static Dictionary<NodeObj, HashSet<NodeObj>> MoralGraph(Network network)
        {
            Dictionary<NodeObj, HashSet<NodeObj>> graph = new Dictionary<NodeObj, HashSet<NodeObj>>();
            foreach (NodeObj n in network.Nodes)
            {
                if (InTrees(n))
                {
                    graph[n] = new HashSet<NodeObj>();
                }
            }
            foreach (NodeObj n in network.Nodes)
            {
                if (!InTrees(n) && n.Category != NativeNodeCategory.Utility)
                {
                    continue;
                }
                List<NodeObj> family = n.Parents.FindAll(InTrees);
                if (InTrees(n))
                {
                    family.Add(n);
                }
                foreach (NodeObj a in family)
                {
                    foreach (NodeObj b in family)
                    {
                        if (a != b)
                        {
                            graph[a].Add(b);
                        }
                    }
                }
            }
            return graph;
        }

        private static double Weight(NodeObj n)
        {
            return n.IsDiscrete ? Math.Max(n.States, 1) : 1;
        }

        /// <summary>
        /// Eliminates the nodes in the given order, or, with none given, by the heuristic;
        /// continuous nodes go before discrete ones. Gives the order, the maximal cliques and their
        /// total weight.
        /// </summary>
        private static double Eliminate(Dictionary<NodeObj, HashSet<NodeObj>> moral, NativeTriangulationKind method, List<NodeObj> given, out List<NodeObj> order, out List<List<NodeObj>> cliques)
        {
            Dictionary<NodeObj, HashSet<NodeObj>> graph = new Dictionary<NodeObj, HashSet<NodeObj>>();
            foreach (KeyValuePair<NodeObj, HashSet<NodeObj>> entry in moral)
            {
                graph[entry.Key] = new HashSet<NodeObj>(entry.Value);
            }
            cliques = new List<List<NodeObj>>();
            order = new List<NodeObj>();
            while (graph.Count > 0)
            {
                NodeObj best = null;
                if (given != null)
                {
                    best = given[order.Count];
                }
                else
                {
                    bool continuousLeft = false;
                    foreach (NodeObj n in graph.Keys)
                    {
                        continuousLeft |= !n.IsDiscrete;
                    }
                    double bestScore = double.MaxValue;
                    foreach (NodeObj n in graph.Keys)
                    {
                        double score = continuousLeft && n.IsDiscrete ? double.MaxValue : Score(graph, n, method);
                        if (best == null || score < bestScore)
                        {
                            bestScore = score;
                            best = n;
                        }
                    }
                }
                List<NodeObj> clique = new List<NodeObj>(graph[best]);
                clique.Insert(0, best);
                if (!cliques.Exists(c => clique.TrueForAll(c.Contains)))
                {
                    cliques.RemoveAll(c => c.TrueForAll(clique.Contains));
                    cliques.Add(clique);
                }
                foreach (NodeObj a in graph[best])
                {
                    foreach (NodeObj b in graph[best])
                    {
                        if (a != b)
                        {
                            graph[a].Add(b);
                        }
                    }
                    graph[a].Remove(best);
                }
                graph.Remove(best);
                order.Add(best);
            }
            double total = 0;
            foreach (List<NodeObj> clique in cliques)
            {
                double weight = 1;
                foreach (NodeObj n in clique)
                {
                    weight *= Weight(n);
                }
                total += weight;
            }
            return total;
        }

        private static double Score(Dictionary<NodeObj, HashSet<NodeObj>> graph, NodeObj n, NativeTriangulationKind method)
        {
            HashSet<NodeObj> neighbours = graph[n];
            switch (method)
            {
                case NativeTriangulationKind.CliqueSize:
                    return neighbours.Count + 1;
                case NativeTriangulationKind.CliqueWeight:
                    double weight = Weight(n);
                    foreach (NodeObj m in neighbours)
                    {
                        weight *= Weight(m);
                    }
                    return weight;
                default:
                    double fill = 0;
                    foreach (NodeObj a in neighbours)
                    {
                        foreach (NodeObj b in neighbours)
                        {
                            if (a.Name.CompareTo(b.Name) < 0 && !graph[a].Contains(b))
                            {
                                fill += method == NativeTriangulationKind.FillInSize ? 1 : Weight(a) * Weight(b);
                            }
                        }
                    }
                    return fill;
            }
        }

        /// <summary>
        /// Clique size, clique weight, fill-in size and fill-in weight are greedy heuristics;
        /// best greedy takes the one of them whose cliques weigh least; total weight also tries
        /// the initial triangulation, and every order when there are few nodes.
        /// </summary>
        private static NativeErrorCode Triangulate(Network network, NativeTriangulationKind method, List<NodeObj> given)
        {
            if (method < NativeTriangulationKind.CliqueSize || method > NativeTriangulationKind.BestGreedy)
            {
                return NativeErrorCode.Usage;
            }
            Dictionary<NodeObj, HashSet<NodeObj>> moral = MoralGraph(network);
            List<NodeObj> order;
            List<List<NodeObj>> cliques;
            if (given != null)
            {
                if (given.Count != moral.Count || new HashSet<NodeObj>(given).Count != given.Count || !given.TrueForAll(moral.ContainsKey))
                {
                    return NativeErrorCode.Usage;
                }
                Eliminate(moral, method, given, out order, out cliques);
            }
            else if (method <= NativeTriangulationKind.FillInWeight)
            {
                Eliminate(moral, method, null, out order, out cliques);
            }
            else
            {
                List<List<NodeObj>> candidates = new List<List<NodeObj>>();
                for (NativeTriangulationKind m = NativeTriangulationKind.CliqueSize; m <= NativeTriangulationKind.FillInWeight; m++)
                {
                    Eliminate(moral, m, null, out order, out cliques);
                    candidates.Add(order);
                }
                if (method == NativeTriangulationKind.TotalWeight)
                {
                    List<NodeObj> initial = network.InitialTriangulation;
                    if (initial != null && initial.Count == moral.Count && initial.TrueForAll(moral.ContainsKey))
                    {
                        candidates.Add(initial);
                    }
                    if (moral.Count <= 7)
                    {
                        Permutations(new List<NodeObj>(moral.Keys), 0, candidates);
                    }
                }
                double best = double.MaxValue;
                List<NodeObj> chosen = null;
                foreach (List<NodeObj> candidate in candidates)
                {
                    if (candidate.FindLastIndex(n => !n.IsDiscrete) > candidate.FindIndex(n => n.IsDiscrete) && candidate.Exists(n => n.IsDiscrete))
                    {
                        continue;
                    }
                    double weight = Eliminate(moral, method, candidate, out order, out cliques);
                    if (weight < best)
                    {
                        best = weight;
                        chosen = candidate;
                    }
                }
                Eliminate(moral, method, chosen, out order, out cliques);
            }
            Uncompile(network);
            network.EliminationOrder = order;
            network.Cliques = cliques;
            network.Triangulated = true;
            return NativeErrorCode.Ok;
        }

        private static void Permutations(List<NodeObj> nodes, int k, List<List<NodeObj>> into)
        {
            if (k == nodes.Count)
            {
                into.Add(new List<NodeObj>(nodes));
                return;
            }
            for (int i = k; i < nodes.Count; i++)
            {
                NodeObj t = nodes[k];
                nodes[k] = nodes[i];
                nodes[i] = t;
                Permutations(nodes, k + 1, into);
                nodes[i] = nodes[k];
                nodes[k] = t;
            }
        }

        // Compilation.

        private static NativeErrorCode Compile(Network network)
        {
            foreach (NodeObj n in network.Nodes)
            {
                if (n.IsDiscrete && n.States == 0)
                {
                    return NativeErrorCode.Usage;
                }
                if ((n.Category == NativeNodeCategory.Utility || n.Category == NativeNodeCategory.Decision) && n.Parents.Exists(p => p.Kind == NativeNodeKind.Continuous))
                {
                    return NativeErrorCode.CGLIMIDsNotSupported;
                }
                if (n.Table != null && n.Category != NativeNodeCategory.Utility)
                {
                    for (long i = 0; i < n.Table.Size; i++)
                    {
                        if (n.Table.Data[i] < 0)
                        {
                            return NativeErrorCode.InvalidProbabilityPotential;
                        }
                    }
                }
            }
            if (!network.Triangulated)
            {
                NativeErrorCode triangulated = Triangulate(network, NativeTriangulationKind.BestGreedy, null);
                if (triangulated != NativeErrorCode.Ok)
                {
                    return triangulated;
                }
            }
            foreach (List<NodeObj> clique in network.Cliques)
            {
                double size = 1;
                foreach (NodeObj n in clique)
                {
                    size *= Weight(n);
                }
                if (size > int.MaxValue)
                {
                    return NativeErrorCode.TableTooLarge;
                }
            }
            List<JunctionTreeObj> trees = BuildTrees(network);
            foreach (JunctionTreeObj tree in trees)
            {
                // This stub fails with SizeTooLarge when one tree has more than 2^22
                // configurations of its discrete nodes, even if every clique table passed the size
                // check above. A junction tree engine's limit follows the clique tables instead,
                // so networks that compile there can be rejected here.
                if (tree.Count > MaxConfigurations)
                {
                    return NativeErrorCode.SizeTooLarge;
                }
            }
            foreach (JunctionTreeObj tree in trees)
            {
                Allocate(tree, sizeof(NativeRecord232));
                foreach (CliqueObj clique in tree.Cliques)
                {
                    Allocate(clique, sizeof(NativeBlock120));
                }
            }
            network.Trees = trees;
            network.Compiled = true;
            foreach (JunctionTreeObj tree in trees)
            {
                Initialise(tree);
            }
            return NativeErrorCode.Ok;
        }

        /// <summary>
        /// One junction tree for each connected part of the moral graph: its cliques, the first one
        /// as the root.
        /// </summary>
        private static List<JunctionTreeObj> BuildTrees(Network network)
        {
            Dictionary<NodeObj, HashSet<NodeObj>> moral = MoralGraph(network);
            List<JunctionTreeObj> trees = new List<JunctionTreeObj>();
            HashSet<NodeObj> seen = new HashSet<NodeObj>();
            foreach (NodeObj start in network.Nodes)
            {
                if (!moral.ContainsKey(start) || seen.Contains(start))
                {
                    continue;
                }
                HashSet<NodeObj> part = new HashSet<NodeObj>();
                Stack<NodeObj> open = new Stack<NodeObj>();
                open.Push(start);
                while (open.Count > 0)
                {
                    NodeObj n = open.Pop();
                    if (part.Add(n))
                    {
                        foreach (NodeObj m in moral[n])
                        {
                            open.Push(m);
                        }
                    }
                }
                seen.UnionWith(part);
                JunctionTreeObj tree = new JunctionTreeObj();
                tree.Home = network;
                foreach (NodeObj n in network.Nodes)
                {
                    if (part.Contains(n))
                    {
                        (n.IsDiscrete ? tree.Discrete : tree.Continuous).Add(n);
                    }
                }
                tree.Discrete = Topological(tree.Discrete);
                tree.Continuous = Topological(tree.Continuous);
                tree.Radix = tree.Discrete.ConvertAll(n => n.States).ToArray();
                tree.Count = 1;
                foreach (int r in tree.Radix)
                {
                    tree.Count = tree.Count > MaxConfigurations ? tree.Count : tree.Count * r;
                }
                foreach (List<NodeObj> members in network.Cliques)
                {
                    if (part.Contains(members[0]))
                    {
                        CliqueObj clique = new CliqueObj();
                        clique.Tree = tree;
                        clique.Members = members;
                        tree.Cliques.Add(clique);
                    }
                }
                for (int i = 0; i + 1 < tree.Cliques.Count; i++)
                {
                    tree.Cliques[i].Next = tree.Cliques[i + 1];
                }
                trees.Add(tree);
            }
            foreach (NodeObj u in network.Nodes)
            {
                if (u.Category == NativeNodeCategory.Utility && trees.Count > 0)
                {
                    NodeObj parent = u.Parents.Find(p => p.IsDiscrete);
                    JunctionTreeObj tree = parent == null ? trees[0] : trees.Find(t => t.Discrete.Contains(parent));
                    tree.Utilities.Add(u);
                }
            }
            for (int i = 0; i + 1 < trees.Count; i++)
            {
                trees[i].Next = trees[i + 1];
            }
            return trees;
        }

        private static List<NodeObj> Topological(List<NodeObj> nodes)
        {
            List<NodeObj> order = new List<NodeObj>();
            while (order.Count < nodes.Count)
            {
                foreach (NodeObj n in nodes)
                {
                    if (!order.Contains(n) && n.Parents.TrueForAll(p => !nodes.Contains(p) || order.Contains(p)))
                    {
                        order.Add(n);
                    }
                }
            }
            return order;
        }

        private static JunctionTreeObj TreeOf(NodeObj n)
        {
            foreach (JunctionTreeObj tree in n.Home.Trees)
            {
                if (tree.Discrete.Contains(n) || tree.Continuous.Contains(n) || tree.Utilities.Contains(n))
                {
                    return tree;
                }
            }
            return null;
        }

        // Enumeration.

        /// <summary>
        /// The entry of table for the tree's configuration states (with the node over replaced by
        /// state overState when given).
        /// </summary>
        private static long EntryOf(JunctionTreeObj tree, List<NodeObj> nodes, int[] states)
        {
            long index = 0;
            foreach (NodeObj n in nodes)
            {
                index = index * n.States + states[tree.Discrete.IndexOf(n)];
            }
            return index;
        }

        private static List<NodeObj> PolicyNodes(NodeObj decision)
        {
            List<NodeObj> nodes = decision.Parents.FindAll(p => p.IsDiscrete);
            nodes.Add(decision);
            return nodes;
        }

        private static double PolicyOf(NodeObj decision, long entry)
        {
            return decision.Policy == null ? 1.0 / decision.States : decision.Policy[entry];
        }

        /// <summary>
        /// Weighs every configuration of the tree's discrete nodes. With evidence, the findings
        /// and entered values count, except those of skip; the policy of free does not count.
        /// </summary>
        private static Posterior Enumerate(JunctionTreeObj tree, bool evidence, NodeObj skip = null, NodeObj free = null)
        {
            int n = tree.Discrete.Count;
            int m = tree.Continuous.Count;
            Posterior result = new Posterior();
            result.Weight = new double[tree.Count];
            result.Mean = new double[tree.Count][];
            result.Covariance = new double[tree.Count][,];
            result.Utility = new double[tree.Count];
            int[] states = new int[n];
            for (long i = 0; i < tree.Count; i++)
            {
                long rest = i;
                for (int k = n - 1; k >= 0; k--)
                {
                    states[k] = (int)(rest % tree.Radix[k]);
                    rest /= tree.Radix[k];
                }
                if (tree.Pruned.Contains(i))
                {
                    continue;
                }
                double w = 1;
                for (int k = 0; k < n && w > 0; k++)
                {
                    NodeObj v = tree.Discrete[k];
                    if (v.Category == NativeNodeCategory.Decision)
                    {
                        if (v != free)
                        {
                            w *= PolicyOf(v, EntryOf(tree, PolicyNodes(v), states));
                        }
                    }
                    else
                    {
                        w *= v.Table.Data[EntryOf(tree, v.Table.Nodes, states)];
                    }
                    if (evidence && v != skip && v.Finding != null)
                    {
                        w *= v.Finding[states[k]];
                    }
                }
                if (w > 0 && m > 0)
                {
                    double[] mean = new double[m];
                    double[,] covariance = new double[m, m];
                    for (int k = 0; k < m; k++)
                    {
                        NodeObj c = tree.Continuous[k];
                        long entry = EntryOf(tree, c.Table.Nodes, states);
                        mean[k] = c.Table.Mean[entry, 0];
                        double variance = c.Table.Covariance[entry, 0, 0];
                        foreach (KeyValuePair<NodeObj, double[]> beta in c.Table.Beta)
                        {
                            int j = tree.Continuous.IndexOf(beta.Key);
                            mean[k] += beta.Value[entry] * mean[j];
                        }
                        for (int l = 0; l < k; l++)
                        {
                            double cov = 0;
                            foreach (KeyValuePair<NodeObj, double[]> beta in c.Table.Beta)
                            {
                                cov += beta.Value[entry] * covariance[tree.Continuous.IndexOf(beta.Key), l];
                            }
                            covariance[k, l] = cov;
                            covariance[l, k] = cov;
                        }
                        foreach (KeyValuePair<NodeObj, double[]> beta in c.Table.Beta)
                        {
                            variance += beta.Value[entry] * covariance[tree.Continuous.IndexOf(beta.Key), k];
                        }
                        covariance[k, k] = variance;
                    }
                    for (int k = 0; k < m && evidence && w > 0; k++)
                    {
                        NodeObj c = tree.Continuous[k];
                        if (c == skip || !c.HasValue)
                        {
                            continue;
                        }
                        double s2 = covariance[k, k];
                        double d = c.Value - mean[k];
                        if (s2 <= 0)
                        {
                            w = d == 0 ? w : 0;
                            continue;
                        }
                        w *= Math.Exp(-d * d / (2 * s2)) / Math.Sqrt(2 * Math.PI * s2);
                        double[] column = new double[m];
                        for (int j = 0; j < m; j++)
                        {
                            column[j] = covariance[j, k];
                        }
                        for (int j = 0; j < m; j++)
                        {
                            mean[j] += column[j] / s2 * d;
                            for (int l = 0; l < m; l++)
                            {
                                covariance[j, l] -= column[j] * column[l] / s2;
                            }
                        }
                    }
                    result.Mean[i] = mean;
                    result.Covariance[i] = covariance;
                }
                if (w > 0)
                {
                    foreach (NodeObj u in tree.Utilities)
                    {
                        result.Utility[i] += u.Table.Data[EntryOf(tree, u.Table.Nodes, states)];
                    }
                }
                result.Weight[i] = w;
                result.Total += w;
                result.Max = Math.Max(result.Max, w);
            }
            return result;
        }

        /// <summary>
        /// The state of node in configuration i of the tree.
        /// </summary>
        private static int StateIn(JunctionTreeObj tree, long i, int k)
        {
            for (int j = tree.Discrete.Count - 1; j > k; j--)
            {
                i /= tree.Radix[j];
            }
            return (int)(i % tree.Radix[k]);
        }

        private static void Decode(JunctionTreeObj tree, long i, int[] states)
        {
            for (int k = states.Length - 1; k >= 0; k--)
            {
                states[k] = (int)(i % tree.Radix[k]);
                i /= tree.Radix[k];
            }
        }

        // Propagation.

        /// <summary>
        /// Puts the tree in the state compilation leaves it in: the tables propagated without
        /// evidence, in sum equilibrium, saved to memory.
        /// </summary>
        private static void Initialise(JunctionTreeObj tree)
        {
            Posterior prior = Enumerate(tree, false);
            foreach (NodeObj n in tree.Nodes)
            {
                n.PropagatedFinding = null;
                n.PropagatedHasValue = false;
            }
            tree.Normalization = prior.Total;
            tree.LogNormalization = Math.Log(prior.Total);
            tree.Conflict = 1;
            Apply(tree, prior, NativeEquilibriumKind.Sum, false);
            tree.Equilibrium = NativeEquilibriumKind.Sum;
            tree.Mode = NativeEvidenceModeKind.Normal;
            tree.TablesChanged = false;
            tree.Memory = Save(tree);
        }

        private static NativeErrorCode Propagate(JunctionTreeObj tree, NativeEquilibriumKind equilibrium, NativeEvidenceModeKind mode)
        {
            if ((equilibrium != NativeEquilibriumKind.Sum && equilibrium != NativeEquilibriumKind.Max) || (mode != NativeEvidenceModeKind.Normal && mode != NativeEvidenceModeKind.FastRetraction))
            {
                return NativeErrorCode.Usage;
            }
            // The stub computes the results from scratch on each call. It reads the tables,
            // policies and current evidence and ignores the previous propagation, unlike a
            // junction tree engine, which collects and distributes messages over its cliques.
            Posterior posterior = Enumerate(tree, true);
            if (!(posterior.Total > 0))
            {
                return NativeErrorCode.InconsistencyOrUnderflow;
            }
            Posterior prior = Enumerate(tree, false);
            double conflict = prior.Total / posterior.Total;
            int[] states = new int[tree.Discrete.Count];
            foreach (NodeObj v in tree.Discrete)
            {
                if (v.Finding != null)
                {
                    int k = tree.Discrete.IndexOf(v);
                    double p = 0;
                    for (long i = 0; i < tree.Count; i++)
                    {
                        p += prior.Weight[i] * v.Finding[StateIn(tree, i, k)];
                    }
                    conflict *= p / prior.Total;
                }
            }
            foreach (NodeObj c in tree.Continuous)
            {
                if (c.HasValue)
                {
                    int k = tree.Continuous.IndexOf(c);
                    double density = 0;
                    for (long i = 0; i < tree.Count; i++)
                    {
                        if (prior.Weight[i] > 0)
                        {
                            double s2 = prior.Covariance[i][k, k];
                            double d = c.Value - prior.Mean[i][k];
                            density += prior.Weight[i] * (s2 > 0 ? Math.Exp(-d * d / (2 * s2)) / Math.Sqrt(2 * Math.PI * s2) : 0);
                        }
                    }
                    conflict *= density / prior.Total;
                }
            }
            tree.Conflict = conflict;
            tree.Normalization = equilibrium == NativeEquilibriumKind.Max ? posterior.Max : posterior.Total;
            tree.LogNormalization = Math.Log(tree.Normalization);
            Apply(tree, posterior, equilibrium, true);
            if (mode == NativeEvidenceModeKind.FastRetraction)
            {
                foreach (NodeObj v in tree.Nodes)
                {
                    if (v.Finding != null || v.HasValue)
                    {
                        Posterior without = Enumerate(tree, true, v);
                        if (without.Total > 0)
                        {
                            NodeResults(tree, without, equilibrium, v);
                        }
                    }
                }
            }
            foreach (NodeObj n in tree.Nodes)
            {
                n.PropagatedFinding = n.Finding == null ? null : (double[])n.Finding.Clone();
                n.PropagatedHasValue = n.HasValue;
                n.PropagatedValue = n.Value;
            }
            tree.Equilibrium = equilibrium;
            tree.Mode = mode;
            tree.TablesChanged = false;
            return NativeErrorCode.Ok;
        }

        /// <summary>
        /// Sets the results of every node of the tree from the weighed configurations.
        /// </summary>
        private static void Apply(JunctionTreeObj tree, Posterior posterior, NativeEquilibriumKind equilibrium, bool evidence)
        {
            tree.Last = posterior;
            foreach (NodeObj n in tree.Nodes)
            {
                NodeResults(tree, posterior, equilibrium, n);
                if (n.IsDiscrete)
                {
                    Posterior free = n.Category == NativeNodeCategory.Decision ? Enumerate(tree, evidence, null, n) : posterior;
                    n.StateUtility = new double[n.States];
                    double[] mass = new double[n.States];
                    int k = tree.Discrete.IndexOf(n);
                    for (long i = 0; i < tree.Count; i++)
                    {
                        int s = StateIn(tree, i, k);
                        mass[s] += free.Weight[i];
                        n.StateUtility[s] += free.Weight[i] * free.Utility[i];
                    }
                    for (int s = 0; s < n.States; s++)
                    {
                        n.StateUtility[s] = mass[s] > 0 ? n.StateUtility[s] / mass[s] : 0;
                    }
                }
            }
            int[] states = new int[tree.Discrete.Count];
            foreach (NodeObj u in tree.Utilities)
            {
                double sum = 0, squares = 0;
                u.MinUtility = double.MaxValue;
                u.MaxUtility = double.MinValue;
                for (long i = 0; i < tree.Count; i++)
                {
                    if (posterior.Weight[i] > 0)
                    {
                        Decode(tree, i, states);
                        double value = u.Table.Data[EntryOf(tree, u.Table.Nodes, states)];
                        sum += posterior.Weight[i] * value;
                        squares += posterior.Weight[i] * value * value;
                        u.MinUtility = Math.Min(u.MinUtility, value);
                        u.MaxUtility = Math.Max(u.MaxUtility, value);
                    }
                }
                u.Utility = posterior.Total > 0 ? sum / posterior.Total : 0;
                u.UtilityVariance = posterior.Total > 0 ? Math.Max(0, squares / posterior.Total - u.Utility * u.Utility) : 0;
            }
        }

        /// <summary>
        /// A discrete node's beliefs (in max equilibrium: the weight of the best configuration
        /// with each state, relative to the best of all), or a continuous node's mean and variance.
        /// </summary>
        private static void NodeResults(JunctionTreeObj tree, Posterior posterior, NativeEquilibriumKind equilibrium, NodeObj n)
        {
            if (n.IsDiscrete)
            {
                int k = tree.Discrete.IndexOf(n);
                n.Belief = new double[n.States];
                for (long i = 0; i < tree.Count; i++)
                {
                    int s = StateIn(tree, i, k);
                    n.Belief[s] = equilibrium == NativeEquilibriumKind.Max ? Math.Max(n.Belief[s], posterior.Weight[i]) : n.Belief[s] + posterior.Weight[i];
                }
                double scale = equilibrium == NativeEquilibriumKind.Max ? posterior.Max : posterior.Total;
                for (int s = 0; s < n.States; s++)
                {
                    n.Belief[s] = scale > 0 ? n.Belief[s] / scale : 0;
                }
            }
            else
            {
                int k = tree.Continuous.IndexOf(n);
                double mean = 0, second = 0;
                for (long i = 0; i < tree.Count; i++)
                {
                    if (posterior.Weight[i] > 0)
                    {
                        double mu = posterior.Mean[i][k];
                        mean += posterior.Weight[i] * mu;
                        second += posterior.Weight[i] * (posterior.Covariance[i][k, k] + mu * mu);
                    }
                }
                n.Mean = posterior.Total > 0 ? mean / posterior.Total : 0;
                n.Variance = posterior.Total > 0 ? Math.Max(0, second / posterior.Total - n.Mean * n.Mean) : 0;
            }
        }

        private static Snapshot Save(JunctionTreeObj tree)
        {
            Snapshot snapshot = new Snapshot();
            snapshot.Posterior = tree.Last;
            snapshot.Equilibrium = tree.Equilibrium;
            snapshot.Mode = tree.Mode;
            snapshot.Normalization = tree.Normalization;
            snapshot.LogNormalization = tree.LogNormalization;
            snapshot.Conflict = tree.Conflict;
            List<NodeObj> nodes = new List<NodeObj>(tree.Nodes);
            nodes.AddRange(tree.Utilities);
            foreach (NodeObj n in nodes)
            {
                snapshot.Findings[n] = n.PropagatedFinding;
                snapshot.Values[n] = n.PropagatedHasValue ? n.PropagatedValue : (double?)null;
                NodeResults r = new NodeResults();
                r.Belief = n.Belief;
                r.Mean = n.Mean;
                r.Variance = n.Variance;
                r.StateUtility = n.StateUtility;
                r.Utility = n.Utility;
                r.UtilityVariance = n.UtilityVariance;
                r.MinUtility = n.MinUtility;
                r.MaxUtility = n.MaxUtility;
                snapshot.Results[n] = r;
            }
            return snapshot;
        }

        private static void Restore(JunctionTreeObj tree, Snapshot snapshot)
        {
            tree.Last = snapshot.Posterior;
            tree.Equilibrium = snapshot.Equilibrium;
            tree.Mode = snapshot.Mode;
            tree.Normalization = snapshot.Normalization;
            tree.LogNormalization = snapshot.LogNormalization;
            tree.Conflict = snapshot.Conflict;
            foreach (KeyValuePair<NodeObj, NodeResults> entry in snapshot.Results)
            {
                NodeObj n = entry.Key;
                NodeResults r = entry.Value;
                n.PropagatedFinding = snapshot.Findings[n];
                n.PropagatedHasValue = snapshot.Values[n].HasValue;
                n.PropagatedValue = snapshot.Values[n].GetValueOrDefault();
                n.Belief = r.Belief;
                n.Mean = r.Mean;
                n.Variance = r.Variance;
                n.StateUtility = r.StateUtility;
                n.Utility = r.Utility;
                n.UtilityVariance = r.UtilityVariance;
                n.MinUtility = r.MinUtility;
                n.MaxUtility = r.MaxUtility;
            }
        }
    }
}
