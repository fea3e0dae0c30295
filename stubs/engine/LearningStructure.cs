// Engine stand-in: structure learning from the cases (see NativeMethods.Learning.cs). Each method
// learns the edges among the domain's discrete chance nodes and keeps the edges to and from the
// other nodes; a test or measure over some nodes counts the cases that give all of them (each
// with its count). LearnStructure is the PC algorithm with Pearson's chi-square test of
// conditional independence; LearnTreeStructure is the maximum spanning tree of mutual information
// (given the target, when there is one); LearnHNBStructure is a hierarchical naive Bayes model.
//
// An edge constraint a.Constraints[b] says what a is to b: EdgeRequired and EdgeForbidden keep or
// forbid the edge either way, Parent requires a -> b, Child requires b -> a, NotParent forbids
// a -> b and NotChild forbids b -> a.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace BayesNet.Interop
{
    internal static unsafe partial class NativeMethods
    {
        private static List<NodeObj> DiscreteChanceNodes(Network network)
        {
            return network.Nodes.FindAll(n => n.Category == NativeNodeCategory.Chance && n.IsDiscrete);
        }

        /// <summary>
        /// The state of the node in each case, -1 where it has none.
        /// </summary>
        private static int[] Column(NodeObj n)
        {
            int[] column = new int[n.Home.CaseCounts.Count];
            for (int c = 0; c < column.Length; c++)
            {
                column[c] = CaseState(n, c);
            }
            return column;
        }

        /// <summary>
        /// The weighed counts of the cases that give x, y and each of given, by the configuration
        /// of given (first index), the state of x and the state of y.
        /// </summary>
        private static double[,,] Counts(double[] weights, int[] x, int rx, int[] y, int ry, List<int[]> given, List<int> radices)
        {
            int strata = 1;
            foreach (int r in radices)
            {
                strata *= r;
            }
            double[,,] counts = new double[strata, rx, ry];
            for (int c = 0; c < weights.Length; c++)
            {
                if (!(weights[c] > 0) || x[c] < 0 || y[c] < 0)
                {
                    continue;
                }
                int z = 0;
                for (int g = 0; g < given.Count && z >= 0; g++)
                {
                    z = given[g][c] < 0 ? -1 : z * radices[g] + given[g][c];
                }
                if (z >= 0)
                {
                    counts[z, x[c], y[c]] += weights[c];
                }
            }
            return counts;
        }

        /// <summary>
        /// Pearson's chi-square test that x and y are independent given the nodes of given: the
        /// p-value, with the degrees of freedom summed over the configurations of given that occur,
        /// (r - 1)(s - 1) for the r states of x and s states of y that occur in each; 1 when there
        /// are none.
        /// </summary>
        private static double Independence(double[] weights, int[] x, int rx, int[] y, int ry, List<int[]> given, List<int> radices)
        {
            double[,,] counts = Counts(weights, x, rx, y, ry, given, radices);
            double statistic = 0;
            long freedom = 0;
            for (int z = 0; z < counts.GetLength(0); z++)
            {
                double[] a = new double[rx];
                double[] b = new double[ry];
                double total = 0;
                for (int i = 0; i < rx; i++)
                {
                    for (int j = 0; j < ry; j++)
                    {
                        a[i] += counts[z, i, j];
                        b[j] += counts[z, i, j];
                        total += counts[z, i, j];
                    }
                }
                if (!(total > 0))
                {
                    continue;
                }
                freedom += (Array.FindAll(a, v => v > 0).Length - 1) * (Array.FindAll(b, v => v > 0).Length - 1);
                for (int i = 0; i < rx; i++)
                {
                    for (int j = 0; j < ry; j++)
                    {
                        if (a[i] > 0 && b[j] > 0)
                        {
                            double expected = a[i] * b[j] / total;
                            double d = counts[z, i, j] - expected;
                            statistic += d * d / expected;
                        }
                    }
                }
            }
            return freedom > 0 ? ChiSquareTail(statistic, freedom) : 1;
        }

        /// <summary>
        /// The mutual information of x and y (given z, when z is not null), in the distribution of
        /// the cases that give them all.
        /// </summary>
        private static double MutualInformation(double[] weights, int[] x, int rx, int[] y, int ry, int[] z, int rz)
        {
            List<int[]> given = new List<int[]>();
            List<int> radices = new List<int>();
            if (z != null)
            {
                given.Add(z);
                radices.Add(rz);
            }
            double[,,] counts = Counts(weights, x, rx, y, ry, given, radices);
            double all = 0;
            foreach (double n in counts)
            {
                all += n;
            }
            double information = 0;
            for (int k = 0; k < counts.GetLength(0) && all > 0; k++)
            {
                double[] a = new double[rx];
                double[] b = new double[ry];
                double total = 0;
                for (int i = 0; i < rx; i++)
                {
                    for (int j = 0; j < ry; j++)
                    {
                        a[i] += counts[k, i, j];
                        b[j] += counts[k, i, j];
                        total += counts[k, i, j];
                    }
                }
                for (int i = 0; i < rx; i++)
                {
                    for (int j = 0; j < ry; j++)
                    {
                        double n = counts[k, i, j];
                        if (n > 0)
                        {
                            information += n / all * Math.Log(n * total / (a[i] * b[j]));
                        }
                    }
                }
            }
            return information;
        }

        /// <summary>
        /// The probability that a chi-square variable with the degrees of freedom exceeds x: the
        /// upper regularised gamma function Q(df / 2, x / 2), by its series below a + 1 and its
        /// continued fraction above.
        /// </summary>
        private static double ChiSquareTail(double x, double freedom)
        {
            double a = freedom / 2, z = x / 2;
            if (!(z > 0))
            {
                return 1;
            }
            double front = Math.Exp(-z + a * Math.Log(z) - LogGamma(a));
            if (z < a + 1)
            {
                double term = 1 / a, sum = term;
                for (int n = 1; n < 10000 && Math.Abs(term) > Math.Abs(sum) * 1e-16; n++)
                {
                    term *= z / (a + n);
                    sum += term;
                }
                return Math.Max(0, 1 - sum * front);
            }
            const double tiny = 1e-300;
            double bn = z + 1 - a, c = 1 / tiny, d = 1 / bn, h = d;
            for (int i = 1; i < 10000; i++)
            {
                double an = -i * (i - a);
                bn += 2;
                d = an * d + bn;
                d = Math.Abs(d) < tiny ? tiny : d;
                c = bn + an / c;
                c = Math.Abs(c) < tiny ? tiny : c;
                d = 1 / d;
                double delta = d * c;
                h *= delta;
                if (Math.Abs(delta - 1) < 1e-16)
                {
                    break;
                }
            }
            return front * h;
        }

        private static readonly double[] lanczos =
        {
            0.99999999999980993, 676.5203681218851, -1259.1392167224028, 771.32342877765313, -176.61502916214059,
            12.507343278686905, -0.13857109526572012, 9.9843695780195716e-6, 1.5056327351493116e-7
        };

        /// <summary>
        /// The log of the gamma function for x &gt;= 0.5, by Lanczos's approximation (g = 7).
        /// </summary>
        private static double LogGamma(double x)
        {
            x -= 1;
            double sum = lanczos[0];
            for (int i = 1; i < lanczos.Length; i++)
            {
                sum += lanczos[i] / (x + i);
            }
            double t = x + 7.5;
            return 0.5 * Math.Log(2 * Math.PI) + (x + 0.5) * Math.Log(t) - t + Math.Log(sum);
        }

        private static NativeEdgeConstraint Constraint(NodeObj a, NodeObj b)
        {
            NativeEdgeConstraint level;
            return a.Constraints.TryGetValue(b, out level) ? level : NativeEdgeConstraint.None;
        }

        /// <summary>
        /// Whether the constraints allow the edge a -> b.
        /// </summary>
        private static bool Allowed(NodeObj a, NodeObj b)
        {
            NativeEdgeConstraint level = Constraint(a, b);
            return level != NativeEdgeConstraint.EdgeForbidden && level != NativeEdgeConstraint.NotParent && level != NativeEdgeConstraint.Child;
        }

        /// <summary>
        /// Makes the given edges (parent, child) the only ones among nodes. An edge that would
        /// close a cycle through the other nodes is added the other way round when it may be, and
        /// left out otherwise.
        /// </summary>
        private static void SetEdges(List<NodeObj> nodes, List<KeyValuePair<NodeObj, NodeObj>> edges)
        {
            foreach (NodeObj child in nodes)
            {
                foreach (NodeObj parent in new List<NodeObj>(child.Parents))
                {
                    if (nodes.Contains(parent))
                    {
                        RemoveNodeParent((NativeRecord576*)child.Self, (NativeRecord576*)parent.Self);
                    }
                }
            }
            foreach (KeyValuePair<NodeObj, NodeObj> edge in edges)
            {
                NodeObj parent = edge.Key, child = edge.Value;
                if (AddNodeParent((NativeRecord576*)child.Self, (NativeRecord576*)parent.Self) != NativeErrorCode.Ok && Allowed(child, parent))
                {
                    AddNodeParent((NativeRecord576*)parent.Self, (NativeRecord576*)child.Self);
                }
            }
        }

        /// <summary>
        /// Every subset of items with size members, in order.
        /// </summary>
        private static IEnumerable<List<int>> Subsets(List<int> items, int size, int from = 0)
        {
            if (size == 0)
            {
                yield return new List<int>();
                yield break;
            }
            for (int i = from; i <= items.Count - size; i++)
            {
                foreach (List<int> rest in Subsets(items, size - 1, i + 1))
                {
                    rest.Insert(0, items[i]);
                    yield return rest;
                }
            }
        }

        /// <summary>
        /// The PC algorithm: starting from every allowed edge, removes the edge between two nodes
        /// when some set of the first one's other neighbours (of size 0, 1, ...) makes them
        /// independent at the significance level (an edge the constraints require stays); orients
        /// the constrained edges and each x -> z &lt;- y where x and y are not adjacent and z is not
        /// in the set that separated them; then Meek's rules; an edge still undirected after that
        /// is oriented, in the nodes' order, the way that makes no new collider or cycle, and the
        /// rules are applied again.
        /// </summary>
        private static NativeErrorCode LearnStructure(void* domain)
        {
            Network network = FindDomain(domain);
            if (network == null)
            {
                return pending;
            }
            if (!HasCases(network))
            {
                return Fail(NativeErrorCode.Usage);
            }
            List<NodeObj> nodes = DiscreteChanceNodes(network);
            int k = nodes.Count;
            double[] weights = network.CaseCounts.ToArray();
            int[][] data = nodes.ConvertAll(Column).ToArray();
            bool[,] adjacent = new bool[k, k];
            bool[,] required = new bool[k, k];
            for (int x = 0; x < k; x++)
            {
                for (int y = 0; y < k; y++)
                {
                    NativeEdgeConstraint level = Constraint(nodes[x], nodes[y]);
                    adjacent[x, y] = x != y && (Allowed(nodes[x], nodes[y]) || Allowed(nodes[y], nodes[x]));
                    required[x, y] = level == NativeEdgeConstraint.EdgeRequired || level == NativeEdgeConstraint.Parent || level == NativeEdgeConstraint.Child;
                }
            }
            List<int>[,] separators = new List<int>[k, k];
            for (int size = 0; ; size++)
            {
                bool tested = false;
                for (int x = 0; x < k; x++)
                {
                    for (int y = 0; y < k; y++)
                    {
                        if (!adjacent[x, y] || required[x, y] || required[y, x])
                        {
                            continue;
                        }
                        List<int> neighbours = new List<int>();
                        for (int z = 0; z < k; z++)
                        {
                            if (z != y && adjacent[x, z])
                            {
                                neighbours.Add(z);
                            }
                        }
                        if (neighbours.Count < size)
                        {
                            continue;
                        }
                        tested = true;
                        foreach (List<int> given in Subsets(neighbours, size))
                        {
                            double p = Independence(weights, data[x], nodes[x].States, data[y], nodes[y].States, given.ConvertAll(z => data[z]), given.ConvertAll(z => nodes[z].States));
                            if (p > network.SignificanceLevel)
                            {
                                adjacent[x, y] = adjacent[y, x] = false;
                                separators[x, y] = separators[y, x] = given;
                                break;
                            }
                        }
                    }
                }
                if (!tested)
                {
                    break;
                }
            }
            bool[,] arrow = new bool[k, k];
            for (int x = 0; x < k; x++)
            {
                for (int y = 0; y < k; y++)
                {
                    if (adjacent[x, y] && !Allowed(nodes[y], nodes[x]))
                    {
                        arrow[x, y] = true;
                    }
                }
            }
            for (int z = 0; z < k; z++)
            {
                for (int x = 0; x < k; x++)
                {
                    for (int y = x + 1; y < k; y++)
                    {
                        if (adjacent[x, z] && adjacent[y, z] && !adjacent[x, y] && separators[x, y] != null && !separators[x, y].Contains(z) && !arrow[z, x] && !arrow[z, y])
                        {
                            arrow[x, z] = true;
                            arrow[y, z] = true;
                        }
                    }
                }
            }
            Meek(adjacent, arrow);
            for (int x = 0; x < k; x++)
            {
                for (int y = 0; y < k; y++)
                {
                    if (!adjacent[x, y] || arrow[x, y] || arrow[y, x])
                    {
                        continue;
                    }
                    bool forward = !MakesCollider(adjacent, arrow, x, y) && !Directed(arrow, y, x);
                    bool backward = !MakesCollider(adjacent, arrow, y, x) && !Directed(arrow, x, y);
                    if (forward || !backward && !Directed(arrow, y, x))
                    {
                        arrow[x, y] = true;
                    }
                    else
                    {
                        arrow[y, x] = true;
                    }
                    Meek(adjacent, arrow);
                }
            }
            List<KeyValuePair<NodeObj, NodeObj>> edges = new List<KeyValuePair<NodeObj, NodeObj>>();
            for (int y = 0; y < k; y++)
            {
                for (int x = 0; x < k; x++)
                {
                    if (adjacent[x, y] && arrow[x, y])
                    {
                        edges.Add(new KeyValuePair<NodeObj, NodeObj>(nodes[x], nodes[y]));
                    }
                }
            }
            SetEdges(nodes, edges);
            return Ok();
        }

        /// <summary>
        /// Whether x -> y would make a collider at y with an arrow from a node not adjacent to x.
        /// </summary>
        private static bool MakesCollider(bool[,] adjacent, bool[,] arrow, int x, int y)
        {
            for (int w = 0; w < adjacent.GetLength(0); w++)
            {
                if (w != x && arrow[w, y] && adjacent[w, y] && !adjacent[w, x])
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Whether a directed path leads from x to y.
        /// </summary>
        private static bool Directed(bool[,] arrow, int x, int y)
        {
            int k = arrow.GetLength(0);
            bool[] seen = new bool[k];
            Stack<int> open = new Stack<int>();
            open.Push(x);
            while (open.Count > 0)
            {
                int n = open.Pop();
                if (n == y)
                {
                    return true;
                }
                if (seen[n])
                {
                    continue;
                }
                seen[n] = true;
                for (int m = 0; m < k; m++)
                {
                    if (arrow[n, m])
                    {
                        open.Push(m);
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Meek's rules, until none applies: a - b becomes a -> b when some c -> a with c and b not
        /// adjacent, when a -> c -> b, or when a - c -> b and a - d -> b with c and d not adjacent.
        /// </summary>
        private static void Meek(bool[,] adjacent, bool[,] arrow)
        {
            int k = adjacent.GetLength(0);
            Func<int, int, bool> undirected = (a, b) => adjacent[a, b] && !arrow[a, b] && !arrow[b, a];
            bool changed = true;
            while (changed)
            {
                changed = false;
                for (int a = 0; a < k; a++)
                {
                    for (int b = 0; b < k; b++)
                    {
                        if (!undirected(a, b))
                        {
                            continue;
                        }
                        bool orient = false;
                        for (int c = 0; c < k && !orient; c++)
                        {
                            orient = (arrow[c, a] && adjacent[c, a] && c != b && !adjacent[c, b]) || (arrow[a, c] && arrow[c, b] && adjacent[a, c] && adjacent[c, b]);
                            for (int d = c + 1; d < k && !orient; d++)
                            {
                                orient = undirected(a, c) && undirected(a, d) && arrow[c, b] && arrow[d, b] && adjacent[c, b] && adjacent[d, b] && !adjacent[c, d];
                            }
                        }
                        if (orient)
                        {
                            arrow[a, b] = true;
                            changed = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Chow and Liu's tree: the maximum spanning tree of the mutual information of each two
        /// discrete chance nodes, grown from the root (the first such node when none is given) and
        /// directed away from it. With a target, the information is given the target, the target
        /// is left out of the tree and made a parent of every other node.
        /// </summary>
        private static NativeErrorCode LearnTree(void* domain, void* rootNode, void* targetNode)
        {
            Network network = FindDomain(domain);
            NodeObj root = rootNode == null ? null : Find<NodeObj>(rootNode);
            NodeObj target = targetNode == null ? null : Find<NodeObj>(targetNode);
            if (network == null || (rootNode != null && root == null) || (targetNode != null && target == null))
            {
                return pending;
            }
            List<NodeObj> nodes = DiscreteChanceNodes(network);
            if ((root != null && !nodes.Contains(root)) || (target != null && !nodes.Contains(target)) || (root != null && root == target))
            {
                return Fail(NativeErrorCode.Usage);
            }
            if (!HasCases(network))
            {
                return Fail(NativeErrorCode.Usage);
            }
            List<NodeObj> members = nodes.FindAll(n => n != target);
            List<KeyValuePair<NodeObj, NodeObj>> edges = new List<KeyValuePair<NodeObj, NodeObj>>();
            if (target != null)
            {
                foreach (NodeObj n in members)
                {
                    edges.Add(new KeyValuePair<NodeObj, NodeObj>(target, n));
                }
            }
            if (members.Count > 0)
            {
                double[] weights = network.CaseCounts.ToArray();
                int[][] data = members.ConvertAll(Column).ToArray();
                int[] given = target == null ? null : Column(target);
                int k = members.Count;
                double[,] information = new double[k, k];
                for (int x = 0; x < k; x++)
                {
                    for (int y = x + 1; y < k; y++)
                    {
                        information[x, y] = information[y, x] = MutualInformation(weights, data[x], members[x].States, data[y], members[y].States, given, target == null ? 0 : target.States);
                    }
                }
                List<int> grown = new List<int>();
                grown.Add(root == null ? 0 : members.IndexOf(root));
                while (grown.Count < k)
                {
                    int from = -1, to = -1;
                    foreach (int u in grown)
                    {
                        for (int v = 0; v < k; v++)
                        {
                            if (!grown.Contains(v) && (from < 0 || information[u, v] > information[from, to]))
                            {
                                from = u;
                                to = v;
                            }
                        }
                    }
                    grown.Add(to);
                    edges.Add(new KeyValuePair<NodeObj, NodeObj>(members[from], members[to]));
                }
            }
            SetEdges(nodes, edges);
            return Ok();
        }

        /// <summary>
        /// A hierarchical naive Bayes model for the target: first the target is made the only
        /// parent (among the discrete chance nodes) of every other discrete chance node; then, as
        /// long as two of the target's children are dependent given the target at the significance
        /// level, the two with the smallest p-value get a new hidden node between them and the
        /// target, whose states are the pairs of their states. A hidden node's children take the
        /// parts of its state (their tables say so); its own table starts uniform.
        /// </summary>
        private static NativeErrorCode LearnHNB(void* domain, void* node)
        {
            Network network = FindDomain(domain);
            NodeObj target = Find<NodeObj>(node);
            if (network == null || target == null)
            {
                return pending;
            }
            List<NodeObj> nodes = DiscreteChanceNodes(network);
            if (!nodes.Contains(target))
            {
                return Fail(NativeErrorCode.Usage);
            }
            if (!HasCases(network))
            {
                return Fail(NativeErrorCode.Usage);
            }
            double[] weights = network.CaseCounts.ToArray();
            List<int[]> given = new List<int[]> { Column(target) };
            List<int> radices = new List<int> { target.States };
            List<NodeObj> tops = nodes.FindAll(n => n != target);
            List<int[]> values = tops.ConvertAll(Column);
            SetEdges(nodes, tops.ConvertAll(n => new KeyValuePair<NodeObj, NodeObj>(target, n)));
            while (true)
            {
                int first = -1, second = -1;
                double best = network.SignificanceLevel;
                for (int a = 0; a < tops.Count; a++)
                {
                    for (int b = a + 1; b < tops.Count; b++)
                    {
                        if ((long)tops[a].States * tops[b].States > int.MaxValue)
                        {
                            continue;
                        }
                        double p = Independence(weights, values[a], tops[a].States, values[b], tops[b].States, given, radices);
                        if (p <= best && (first < 0 || p < best))
                        {
                            best = p;
                            first = a;
                            second = b;
                        }
                    }
                }
                if (first < 0)
                {
                    break;
                }
                NodeObj x = tops[first], y = tops[second];
                NodeObj hidden = Find<NodeObj>(CreateNodeOfKind((NativeRecord2112*)network.Self, NativeNodeCategory.Chance, NativeNodeKind.Discrete, NativeNodeSubtype.Labelled, 0));
                SetNodeNumberOfStates((NativeRecord576*)hidden.Self, (ulong)(x.States * y.States));
                for (int s = 0; s < hidden.States; s++)
                {
                    hidden.StateLabels[s] = StateName(x, s / y.States) + "," + StateName(y, s % y.States);
                }
                RemoveNodeParent((NativeRecord576*)x.Self, (NativeRecord576*)target.Self);
                RemoveNodeParent((NativeRecord576*)y.Self, (NativeRecord576*)target.Self);
                AddNodeParent((NativeRecord576*)hidden.Self, (NativeRecord576*)target.Self);
                AddNodeParent((NativeRecord576*)x.Self, (NativeRecord576*)hidden.Self);
                AddNodeParent((NativeRecord576*)y.Self, (NativeRecord576*)hidden.Self);
                for (long e = 0; e < hidden.Table.Size; e++)
                {
                    hidden.Table.Data[e] = 1.0 / hidden.States;
                }
                Part(x, hidden, s => s / y.States);
                Part(y, hidden, s => s % y.States);
                int[] joint = new int[weights.Length];
                for (int c = 0; c < joint.Length; c++)
                {
                    joint[c] = values[first][c] < 0 || values[second][c] < 0 ? -1 : values[first][c] * y.States + values[second][c];
                }
                tops.RemoveAt(second);
                values.RemoveAt(second);
                tops[first] = hidden;
                values[first] = joint;
            }
            return Ok();
        }

        private static string StateName(NodeObj n, int s)
        {
            return n.StateLabels[s] ?? s.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Gives the child of a hidden node the table that puts it, in each state of the hidden
        /// node, in the state part gives.
        /// </summary>
        private static void Part(NodeObj child, NodeObj hidden, Func<int, int> part)
        {
            TableObj table = child.Table;
            int h = table.Nodes.IndexOf(hidden);
            int c = table.Nodes.IndexOf(child);
            for (long e = 0; e < table.Size; e++)
            {
                int[] states = table.ConfigurationOf(e);
                table.Data[e] = part(states[h]) == states[c] ? 1 : 0;
            }
        }
    }
}
