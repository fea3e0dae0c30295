// Engine stand-in: the work behind the analysis entry points. Exact and
// plain, for small networks, on the inference core (Inference.cs): entropy, mutual information and
// MAP configurations from the weighed configurations of the last propagation; d-separation on the
// graph; explanations and sensitivity functions by enumerating the configurations again with some
// of the evidence or one table changed; simulation from the weighed configurations and, given the
// sampled one, the Gaussian of the continuous nodes (a real-valued function node's sampled value
// is its expression's value in the samples of the nodes it rests on).
using System;
using System.Collections.Generic;

namespace BayesNet.Interop
{
    internal sealed partial class Network
    {
        /// <summary>
        /// The generator of Simulate and the deviates; made on first use unless SeedRandom made it.
        /// </summary>
        public Random Generator;

        /// <summary>
        /// The results of the last MAP search, explanation and sensitivity computation. Each holds
        /// only while the junction trees it was computed on are alive.
        /// </summary>
        public AnalysisResult<MapConfiguration> Map;
        public AnalysisResult<Explanation> Explanations;
        public AnalysisResult<SensitivityOutput> Sensitivity;
    }

    internal sealed unsafe partial class NodeObj
    {
        /// <summary>
        /// What the last Simulate sampled for this node, in the junction tree it was sampled in.
        /// </summary>
        public JunctionTreeObj SampleTree;
        public int SampledState;
        public double SampledValue;
        public double SampledUtility;

        public bool HasSample
        {
            get { return SampleTree != null && SampleTree.Self != null; }
        }
    }

    internal sealed unsafe class AnalysisResult<T>
    {
        public List<JunctionTreeObj> Trees;
        public List<T> Items = new List<T>();

        public AnalysisResult(Network network)
        {
            Trees = new List<JunctionTreeObj>(network.Trees);
        }

        public bool Current
        {
            get { return Trees.TrueForAll(t => t.Self != null); }
        }
    }

    internal sealed class MapConfiguration
    {
        public int[] States;
        public double Probability;
    }

    internal sealed class Explanation
    {
        public List<NodeObj> Nodes;
        public double Score;
    }

    /// <summary>
    /// The sensitivity of P(Node = State | evidence) to each parameter of the discrete chance
    /// nodes: for parameter t, Joint(t) = alpha t + beta is P(Node = State, evidence) and
    /// Evidence(t) = gamma t + delta is P(evidence), over the junction tree of Node, while the
    /// other entries of t's column keep their proportions.
    /// </summary>
    internal sealed class SensitivityOutput
    {
        public NodeObj Node;
        public int State;
        public JunctionTreeObj Tree;
        public List<NodeObj> Set = new List<NodeObj>();

        /// <summary>
        /// For each discrete chance node of Tree: alpha, beta, gamma, delta of each table entry.
        /// </summary>
        public Dictionary<NodeObj, double[]> Constants = new Dictionary<NodeObj, double[]>();
        public double Joint;
        public double Evidence;
    }

    internal static unsafe partial class NativeMethods
    {
        private static double Log2(double p)
        {
            return Math.Log(p) / Math.Log(2);
        }

        /// <summary>
        /// The distribution of a discrete node of the tree, summed from the weighed configurations.
        /// </summary>
        private static double[] Distribution(JunctionTreeObj tree, Posterior posterior, NodeObj n)
        {
            int k = tree.Discrete.IndexOf(n);
            double[] p = new double[n.States];
            for (long i = 0; i < tree.Count; i++)
            {
                p[StateIn(tree, i, k)] += posterior.Weight[i];
            }
            for (int s = 0; s < p.Length; s++)
            {
                p[s] /= posterior.Total;
            }
            return p;
        }

        private static double Entropy(NodeObj n)
        {
            JunctionTreeObj tree = TreeOf(n);
            double h = 0;
            foreach (double p in Distribution(tree, tree.Last, n))
            {
                if (p > 0)
                {
                    h -= p * Log2(p);
                }
            }
            return h;
        }

        /// <summary>
        /// Nodes of different junction trees are independent; a node shares all its information
        /// with itself.
        /// </summary>
        private static double MutualInformation(NodeObj x, NodeObj y)
        {
            JunctionTreeObj tree = TreeOf(x);
            if (x == y)
            {
                return Entropy(x);
            }
            if (TreeOf(y) != tree)
            {
                return 0;
            }
            Posterior posterior = tree.Last;
            int kx = tree.Discrete.IndexOf(x), ky = tree.Discrete.IndexOf(y);
            double[,] joint = new double[x.States, y.States];
            for (long i = 0; i < tree.Count; i++)
            {
                joint[StateIn(tree, i, kx), StateIn(tree, i, ky)] += posterior.Weight[i] / posterior.Total;
            }
            double[] px = Distribution(tree, posterior, x), py = Distribution(tree, posterior, y);
            double information = 0;
            for (int a = 0; a < x.States; a++)
            {
                for (int b = 0; b < y.States; b++)
                {
                    if (joint[a, b] > 0)
                    {
                        information += joint[a, b] * Log2(joint[a, b] / (px[a] * py[b]));
                    }
                }
            }
            return Math.Max(0, information);
        }

        // D-separation.

        /// <summary>
        /// The nodes with evidence and their ancestors: where a collider on a trail is open.
        /// </summary>
        private static HashSet<NodeObj> Opened(HashSet<NodeObj> hard, HashSet<NodeObj> soft)
        {
            HashSet<NodeObj> opened = new HashSet<NodeObj>();
            Stack<NodeObj> up = new Stack<NodeObj>(hard);
            foreach (NodeObj n in soft)
            {
                up.Push(n);
            }
            while (up.Count > 0)
            {
                NodeObj n = up.Pop();
                if (opened.Add(n))
                {
                    foreach (NodeObj p in n.Parents)
                    {
                        up.Push(p);
                    }
                }
            }
            return opened;
        }

        /// <summary>
        /// Walks the active trails from the source nodes (Bayes ball): hard evidence blocks chains
        /// and forks, and evidence (hard or soft) on a node or below it opens the collider there.
        /// Gives the nodes reached (d-connected to a source) and, in visited, each node with the
        /// directions it was reached in (true: from a child, going up).
        /// </summary>
        private static HashSet<NodeObj> Reach(IEnumerable<NodeObj> sources, HashSet<NodeObj> hard, HashSet<NodeObj> opened, HashSet<(NodeObj, bool)> visited)
        {
            HashSet<NodeObj> reached = new HashSet<NodeObj>();
            Stack<(NodeObj, bool)> open = new Stack<(NodeObj, bool)>();
            foreach (NodeObj s in sources)
            {
                if (!hard.Contains(s))
                {
                    open.Push((s, true));
                }
            }
            while (open.Count > 0)
            {
                (NodeObj n, bool fromChild) = open.Pop();
                if (!visited.Add((n, fromChild)))
                {
                    continue;
                }
                bool observed = hard.Contains(n);
                if (!observed)
                {
                    reached.Add(n);
                    foreach (NodeObj c in n.Children)
                    {
                        open.Push((c, false));
                    }
                }
                if ((fromChild && !observed) || (!fromChild && opened.Contains(n)))
                {
                    foreach (NodeObj p in n.Parents)
                    {
                        open.Push((p, true));
                    }
                }
            }
            return reached;
        }

        /// <summary>
        /// The nodes with entered evidence: hard (a state or a value) or soft (likelihood).
        /// </summary>
        private static void EvidenceNodes(Network network, HashSet<NodeObj> hard, HashSet<NodeObj> soft)
        {
            foreach (NodeObj n in network.Nodes)
            {
                if (n.HasValue || (n.Finding != null && !NodeObj.IsLikelihood(n.Finding)))
                {
                    hard.Add(n);
                }
                else if (n.Finding != null)
                {
                    soft.Add(n);
                }
            }
        }

        // MAP configurations.

        /// <summary>
        /// Every configuration of the nodes whose probability given the propagated evidence is
        /// positive and at least min, most probable first (ties in the order of the states). Nodes
        /// of different junction trees are independent, so each tree's part is found apart.
        /// </summary>
        private static NativeErrorCode FindMap(Network network, List<NodeObj> nodes, double min, List<MapConfiguration> found)
        {
            List<MapConfiguration> partial = new List<MapConfiguration>();
            MapConfiguration empty = new MapConfiguration();
            empty.States = new int[nodes.Count];
            empty.Probability = 1;
            partial.Add(empty);
            foreach (JunctionTreeObj tree in network.Trees)
            {
                List<int> positions = new List<int>();
                for (int j = 0; j < nodes.Count; j++)
                {
                    if (tree.Discrete.Contains(nodes[j]))
                    {
                        positions.Add(j);
                    }
                }
                if (positions.Count == 0)
                {
                    continue;
                }
                List<NodeObj> part = positions.ConvertAll(j => nodes[j]);
                Posterior posterior = tree.Last;
                long size = 1;
                foreach (NodeObj n in part)
                {
                    size *= n.States;
                }
                if (size > MaxConfigurations)
                {
                    return NativeErrorCode.SizeTooLarge;
                }
                double[] marginal = new double[size];
                int[] states = new int[tree.Discrete.Count];
                for (long i = 0; i < tree.Count; i++)
                {
                    if (posterior.Weight[i] > 0)
                    {
                        Decode(tree, i, states);
                        marginal[EntryOf(tree, part, states)] += posterior.Weight[i] / posterior.Total;
                    }
                }
                List<MapConfiguration> next = new List<MapConfiguration>();
                foreach (MapConfiguration c in partial)
                {
                    for (long g = 0; g < size; g++)
                    {
                        double p = c.Probability * marginal[g];
                        if (p > 0 && p >= min)
                        {
                            if (next.Count == MaxConfigurations)
                            {
                                return NativeErrorCode.SizeTooLarge;
                            }
                            MapConfiguration d = new MapConfiguration();
                            d.States = (int[])c.States.Clone();
                            long rest = g;
                            for (int k = part.Count - 1; k >= 0; k--)
                            {
                                d.States[positions[k]] = (int)(rest % part[k].States);
                                rest /= part[k].States;
                            }
                            d.Probability = p;
                            next.Add(d);
                        }
                    }
                }
                partial = next;
            }
            partial.Sort((a, b) =>
            {
                int order = b.Probability.CompareTo(a.Probability);
                for (int k = 0; order == 0 && k < a.States.Length; k++)
                {
                    order = a.States[k].CompareTo(b.States[k]);
                }
                return order;
            });
            found.AddRange(partial);
            return NativeErrorCode.Ok;
        }

        // Explanations.

        /// <summary>
        /// Weighs the tree's configurations with the entered evidence of the kept nodes only.
        /// </summary>
        private static Posterior EnumerateWith(JunctionTreeObj tree, HashSet<NodeObj> keep)
        {
            List<NodeObj> hidden = new List<NodeObj>();
            List<double[]> findings = new List<double[]>();
            foreach (NodeObj n in tree.Nodes)
            {
                if (n.EvidenceEntered && !keep.Contains(n))
                {
                    hidden.Add(n);
                    findings.Add(n.Finding);
                }
            }
            List<bool> values = hidden.ConvertAll(n => n.HasValue);
            try
            {
                foreach (NodeObj n in hidden)
                {
                    n.Finding = null;
                    n.HasValue = false;
                }
                return Enumerate(tree, true);
            }
            finally
            {
                for (int j = 0; j < hidden.Count; j++)
                {
                    hidden[j].Finding = findings[j];
                    hidden[j].HasValue = values[j];
                }
            }
        }

        /// <summary>
        /// The weight of the configurations where n is in state s (or, with other, in any other).
        /// </summary>
        private static double Mass(JunctionTreeObj tree, Posterior posterior, NodeObj n, int s, bool other)
        {
            int k = tree.Discrete.IndexOf(n);
            double mass = 0;
            for (long i = 0; i < tree.Count; i++)
            {
                if ((StateIn(tree, i, k) == s) != other)
                {
                    mass += posterior.Weight[i];
                }
            }
            return mass;
        }

        /// <summary>
        /// Each subset of at most max evidence nodes (those of the hypotheses' junction trees, less
        /// the hypothesis nodes) with its Bayes factor P(e | X = x) / P(e | Y = y), or against
        /// X != x when there is no Y; best first. Subsets that neither hypothesis allows are left
        /// out.
        /// </summary>
        private static NativeErrorCode Explain(NodeObj x, int xs, NodeObj y, int ys, long max, List<Explanation> found)
        {
            JunctionTreeObj tx = TreeOf(x);
            JunctionTreeObj ty = y == null ? tx : TreeOf(y);
            Posterior priorX = Enumerate(tx, false);
            Posterior priorY = ty == tx ? priorX : Enumerate(ty, false);
            double h1 = Mass(tx, priorX, x, xs, false);
            double h2 = y == null ? Mass(tx, priorX, x, xs, true) : Mass(ty, priorY, y, ys, false);
            if (!(h1 > 0 && h2 > 0))
            {
                return NativeErrorCode.Usage;
            }
            List<NodeObj> evidence = new List<NodeObj>();
            foreach (NodeObj n in x.Home.Nodes)
            {
                JunctionTreeObj t = TreeOf(n);
                if (n != x && n != y && n.EvidenceEntered && (t == tx || t == ty) && n.Category != NativeNodeCategory.Utility)
                {
                    evidence.Add(n);
                }
            }
            List<Explanation> all = new List<Explanation>();
            for (int size = 1; size <= Math.Min(max, evidence.Count); size++)
            {
                Subsets(evidence, size, 0, new List<NodeObj>(), subset =>
                {
                    HashSet<NodeObj> keep = new HashSet<NodeObj>(subset);
                    Posterior px = EnumerateWith(tx, keep);
                    double l1 = Mass(tx, px, x, xs, false) / h1;
                    double score;
                    if (y == null)
                    {
                        score = l1 / (Mass(tx, px, x, xs, true) / h2);
                    }
                    else if (ty == tx)
                    {
                        score = l1 / (Mass(tx, px, y, ys, false) / h2);
                    }
                    else
                    {
                        Posterior py = EnumerateWith(ty, keep);
                        double l2 = Mass(ty, py, y, ys, false) / h2;
                        score = (l1 / (px.Total / priorX.Total)) / (l2 / (py.Total / priorY.Total));
                    }
                    if (!double.IsNaN(score))
                    {
                        Explanation e = new Explanation();
                        e.Nodes = new List<NodeObj>(subset);
                        e.Score = score;
                        all.Add(e);
                    }
                });
            }
            List<int> ranks = new List<int>();
            for (int j = 0; j < all.Count; j++)
            {
                ranks.Add(j);
            }
            ranks.Sort((a, b) => all[a].Score != all[b].Score ? all[b].Score.CompareTo(all[a].Score) : a.CompareTo(b));
            found.AddRange(ranks.ConvertAll(j => all[j]));
            return NativeErrorCode.Ok;
        }

        private static void Subsets(List<NodeObj> items, int size, int from, List<NodeObj> chosen, Action<List<NodeObj>> visit)
        {
            if (chosen.Count == size)
            {
                visit(chosen);
                return;
            }
            for (int j = from; j <= items.Count - (size - chosen.Count); j++)
            {
                chosen.Add(items[j]);
                Subsets(items, size, j + 1, chosen, visit);
                chosen.RemoveAt(chosen.Count - 1);
            }
        }

        // Sensitivity.

        private static bool HasParameters(NodeObj n)
        {
            return n.IsDiscrete && n.Category == NativeNodeCategory.Chance;
        }

        /// <summary>
        /// Sensitivity data for P(output j = state j | evidence), the entered evidence: the
        /// sensitivity set (the discrete chance nodes whose parameters are d-connected to the
        /// output: a parameter is a parent of its node alone) and the constants of every parameter
        /// of the output's junction tree. For each such node X, the tree is enumerated once with
        /// X's table set to ones; the weight of the configurations through each entry of X's table
        /// then makes both probabilities linear in any one parameter.
        /// </summary>
        private static NativeErrorCode Sensitivity(Network network, List<NodeObj> outputs, int[] states, List<SensitivityOutput> found)
        {
            HashSet<NodeObj> hard = new HashSet<NodeObj>(), soft = new HashSet<NodeObj>();
            EvidenceNodes(network, hard, soft);
            HashSet<NodeObj> opened = Opened(hard, soft);
            List<SensitivityOutput> results = new List<SensitivityOutput>();
            for (int j = 0; j < outputs.Count; j++)
            {
                SensitivityOutput r = new SensitivityOutput();
                r.Node = outputs[j];
                r.State = states[j];
                r.Tree = TreeOf(outputs[j]);
                HashSet<(NodeObj, bool)> visited = new HashSet<(NodeObj, bool)>();
                Reach(new NodeObj[] { r.Node }, hard, opened, visited);
                foreach (NodeObj n in network.Nodes)
                {
                    bool parameterReached = (visited.Contains((n, true)) && !hard.Contains(n)) || (visited.Contains((n, false)) && opened.Contains(n));
                    if (HasParameters(n) && parameterReached)
                    {
                        r.Set.Add(n);
                    }
                }
                results.Add(r);
            }
            foreach (JunctionTreeObj tree in network.Trees)
            {
                List<SensitivityOutput> here = results.FindAll(r => r.Tree == tree);
                if (here.Count == 0)
                {
                    continue;
                }
                int[] config = new int[tree.Discrete.Count];
                foreach (NodeObj x in tree.Discrete)
                {
                    if (!HasParameters(x))
                    {
                        continue;
                    }
                    TableObj table = x.Table;
                    double[] saved = new double[table.Size];
                    Posterior ones;
                    for (long e = 0; e < table.Size; e++)
                    {
                        saved[e] = table.Data[e];
                        table.Data[e] = 1;
                    }
                    try
                    {
                        ones = Enumerate(tree, true);
                    }
                    finally
                    {
                        for (long e = 0; e < table.Size; e++)
                        {
                            table.Data[e] = saved[e];
                        }
                    }
                    double[] through = new double[table.Size];
                    double[][] throughOutput = new double[here.Count][];
                    for (int j = 0; j < here.Count; j++)
                    {
                        throughOutput[j] = new double[table.Size];
                    }
                    for (long i = 0; i < tree.Count; i++)
                    {
                        double w = ones.Weight[i];
                        if (w <= 0)
                        {
                            continue;
                        }
                        Decode(tree, i, config);
                        long entry = EntryOf(tree, table.Nodes, config);
                        through[entry] += w;
                        for (int j = 0; j < here.Count; j++)
                        {
                            if (config[tree.Discrete.IndexOf(here[j].Node)] == here[j].State)
                            {
                                throughOutput[j][entry] += w;
                            }
                        }
                    }
                    double evidence = Weigh(saved, through);
                    if (!(evidence > 0))
                    {
                        return NativeErrorCode.InconsistencyOrUnderflow;
                    }
                    for (int j = 0; j < here.Count; j++)
                    {
                        double joint = Weigh(saved, throughOutput[j]);
                        here[j].Evidence = evidence;
                        here[j].Joint = joint;
                        double[] constants = new double[4 * table.Size];
                        for (long e = 0; e < table.Size; e++)
                        {
                            Linear(saved, x.States, e, throughOutput[j], joint, out constants[4 * e], out constants[4 * e + 1]);
                            Linear(saved, x.States, e, through, evidence, out constants[4 * e + 2], out constants[4 * e + 3]);
                        }
                        here[j].Constants[x] = constants;
                    }
                }
            }
            found.AddRange(results);
            return NativeErrorCode.Ok;
        }

        private static double Weigh(double[] table, double[] through)
        {
            double total = 0;
            for (int e = 0; e < table.Length; e++)
            {
                total += table[e] * through[e];
            }
            return total;
        }

        /// <summary>
        /// The probability as slope t + intercept in parameter t = table[e], the other entries of
        /// its column (the node's states, last in its table) taking (1 - t) in their present
        /// proportions, or in equal parts when they are all 0.
        /// </summary>
        private static void Linear(double[] table, int states, long e, double[] through, double total, out double slope, out double intercept)
        {
            long first = e - e % states;
            double others = 0, column = 0;
            for (long f = first; f < first + states; f++)
            {
                column += table[f] * through[f];
                if (f != e)
                {
                    others += table[f];
                }
            }
            double moving = 0;
            for (long f = first; f < first + states; f++)
            {
                if (f != e)
                {
                    moving += (others > 0 ? table[f] / others : 1.0 / (states - 1)) * through[f];
                }
            }
            slope = through[e] - moving;
            intercept = total - column + moving;
        }

        // Simulation.

        private static Random GeneratorOf(Network network)
        {
            if (network.Generator == null)
            {
                network.Generator = new Random();
            }
            return network.Generator;
        }

        private static double NormalDeviate(Random random)
        {
            double u = 1 - random.NextDouble();
            double v = random.NextDouble();
            return Math.Sqrt(-2 * Math.Log(u)) * Math.Cos(2 * Math.PI * v);
        }

        /// <summary>
        /// For each junction tree: a configuration drawn by its weight in the last propagation,
        /// then the continuous nodes drawn from their Gaussian given it (through a Cholesky factor
        /// of the covariance; a node with an entered value keeps its value), and each utility
        /// node's utility in it.
        /// </summary>
        private static void Simulate(Network network)
        {
            Random random = GeneratorOf(network);
            foreach (JunctionTreeObj tree in network.Trees)
            {
                Posterior posterior = tree.Last;
                double u = random.NextDouble() * posterior.Total;
                double sum = 0;
                long chosen = -1;
                for (long i = 0; i < tree.Count; i++)
                {
                    if (posterior.Weight[i] > 0)
                    {
                        chosen = i;
                        sum += posterior.Weight[i];
                        if (u < sum)
                        {
                            break;
                        }
                    }
                }
                int[] states = new int[tree.Discrete.Count];
                Decode(tree, chosen, states);
                for (int k = 0; k < states.Length; k++)
                {
                    tree.Discrete[k].SampledState = states[k];
                    tree.Discrete[k].SampleTree = tree;
                }
                int m = tree.Continuous.Count;
                if (m > 0)
                {
                    double[,] factor = Cholesky(posterior.Covariance[chosen]);
                    double[] z = new double[m];
                    for (int k = 0; k < m; k++)
                    {
                        z[k] = NormalDeviate(random);
                    }
                    for (int k = 0; k < m; k++)
                    {
                        double value = posterior.Mean[chosen][k];
                        for (int l = 0; l <= k; l++)
                        {
                            value += factor[k, l] * z[l];
                        }
                        tree.Continuous[k].SampledValue = value;
                        tree.Continuous[k].SampleTree = tree;
                    }
                }
                foreach (NodeObj n in tree.Utilities)
                {
                    n.SampledUtility = n.Table.Data[EntryOf(tree, n.Table.Nodes, states)];
                    n.SampleTree = tree;
                }
            }
        }

        /// <summary>
        /// The value of a real-valued function node in the states and values the last Simulate
        /// sampled for the nodes it rests on; the usage error when one of them has no sample.
        /// </summary>
        private static NativeErrorCode SampledFunctionValue(NodeObj n, out double value)
        {
            value = 0;
            List<NodeObj> discrete = new List<NodeObj>();
            List<NodeObj> continuous = new List<NodeObj>();
            FunctionInputs(n, discrete, continuous);
            Dictionary<NodeObj, int> states = new Dictionary<NodeObj, int>();
            Dictionary<NodeObj, double> values = new Dictionary<NodeObj, double>();
            foreach (NodeObj d in discrete)
            {
                if (!d.HasSample)
                {
                    return NativeErrorCode.Usage;
                }
                states[d] = d.SampledState;
            }
            foreach (NodeObj c in continuous)
            {
                if (!c.HasSample)
                {
                    return NativeErrorCode.Usage;
                }
                values[c] = c.SampledValue;
            }
            return FunctionValueGiven(n, states, values, out value);
        }

        /// <summary>
        /// A lower triangular L with L L' = covariance; a direction without variance gets a zero
        /// column.
        /// </summary>
        private static double[,] Cholesky(double[,] covariance)
        {
            int m = covariance.GetLength(0);
            double[,] factor = new double[m, m];
            for (int j = 0; j < m; j++)
            {
                double d = covariance[j, j];
                for (int k = 0; k < j; k++)
                {
                    d -= factor[j, k] * factor[j, k];
                }
                if (d <= 1e-12 * Math.Max(1, Math.Abs(covariance[j, j])))
                {
                    continue;
                }
                factor[j, j] = Math.Sqrt(d);
                for (int r = j + 1; r < m; r++)
                {
                    double s = covariance[r, j];
                    for (int k = 0; k < j; k++)
                    {
                        s -= factor[r, k] * factor[j, k];
                    }
                    factor[r, j] = s / factor[j, j];
                }
            }
            return factor;
        }
    }
}
