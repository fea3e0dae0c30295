// Engine stand-in: the window of a time-sliced domain. Slices 1 to N
// of the domain stand for the time points offset + 1 to offset + N, and its interface (the T0
// nodes, see ClassesUnfold.cs) for time point offset: their chained tables hold the distribution
// of the interface given the evidence of the time points before the window. Moving the window one
// slice works that distribution out for the first slice (by enumeration, given the evidence up to
// that slice), puts it in the interface's tables, shifts the rest of the evidence one slice back,
// and propagates again; a domain triangulated for Boyen-Koller keeps only the interface nodes'
// own marginals, as if they were independent. Predictions carry the distribution of the last
// slice's interface given all the evidence into the interface, read the slices' results without
// evidence, and repeat that as often as needed; then everything is put back. A continuous
// interface node is carried by its mean and covariance with the others in each configuration of
// the discrete ones. The predicted value of a real-valued function node is the expected value of
// its expression under the predicted joint distribution of the nodes it rests on: a sum over the
// configurations of the discrete ones and, over the Gaussian of the continuous ones given each
// configuration, Gauss-Hermite quadrature (exact for a polynomial of degree below 2 x
// HermitePoints in their values).
using System;
using System.Collections.Generic;
using MathNet.Numerics.LinearAlgebra;
using MathNet.Numerics.LinearAlgebra.Factorization;

namespace BayesNet.Interop
{
    /// <summary>
    /// The nodes of a time-sliced domain that stand for one node of the class (reached through
    /// one instance path), one per slice, and its predicted results, one per time point.
    /// </summary>
    internal sealed class DbnTrack
    {
        public List<NodeObj> Nodes = new List<NodeObj>();
        public List<double[]> Beliefs = new List<double[]>();
        public List<double> Means = new List<double>();
        public List<double> Variances = new List<double>();
        public List<double> Values = new List<double>();
        public List<NativeErrorCode> ValueResults = new List<NativeErrorCode>();
    }

    internal sealed class TableCopy
    {
        public TableObj Table;
        public double[] Data;
        public double[,] Mean;
        public double[,,] Covariance;
        public Dictionary<NodeObj, double[]> Beta = new Dictionary<NodeObj, double[]>();
    }

    internal sealed partial class Network
    {
        public List<DbnTrack> Tracks = new List<DbnTrack>();
        public List<NodeObj> Interface = new List<NodeObj>();
        public long Offset;

        /// <summary>
        /// The elimination order of the last triangulation for Boyen-Koller.
        /// </summary>
        public List<NodeObj> BKOrder;

        /// <summary>
        /// The interface's tables when the window last left offset 0.
        /// </summary>
        public List<TableCopy> InitialInterface;
    }

    internal sealed partial class NodeObj
    {
        /// <summary>
        /// For a node of a time-sliced domain: its track, and the track's node in the next slice
        /// (for an interface node: in the first slice).
        /// </summary>
        public DbnTrack Track;
        public NodeObj Later;
    }

    internal static unsafe partial class NativeMethods
    {
        private static Network FindTimeSliced(void* domain)
        {
            Network network = Find<Network>(domain);
            if (network != null && network.Slices == 0)
            {
                Fail(NativeErrorCode.Usage);
                return null;
            }
            return network;
        }

        private static bool TriangulatedForBK(Network network)
        {
            return network.Triangulated && network.BKOrder != null && network.BKOrder == network.EliminationOrder;
        }

        private static List<TableCopy> CopyInterface(Network network)
        {
            List<TableCopy> copies = new List<TableCopy>();
            foreach (NodeObj n in network.Interface)
            {
                TableCopy copy = new TableCopy();
                copy.Table = n.Table;
                copy.Data = new double[n.Table.Size];
                for (long i = 0; i < n.Table.Size; i++)
                {
                    copy.Data[i] = n.Table.Data[i];
                }
                copy.Mean = (double[,])n.Table.Mean.Clone();
                copy.Covariance = (double[,,])n.Table.Covariance.Clone();
                foreach (KeyValuePair<NodeObj, double[]> beta in n.Table.Beta)
                {
                    copy.Beta[beta.Key] = (double[])beta.Value.Clone();
                }
                copies.Add(copy);
            }
            return copies;
        }

        private static void RestoreInterface(List<TableCopy> copies)
        {
            foreach (TableCopy copy in copies)
            {
                for (long i = 0; i < copy.Table.Size; i++)
                {
                    copy.Table.Data[i] = copy.Data[i];
                }
                copy.Table.Mean = copy.Mean;
                copy.Table.Covariance = copy.Covariance;
                copy.Table.Beta = copy.Beta;
            }
        }

        private static void ClearPredictions(Network network)
        {
            foreach (DbnTrack track in network.Tracks)
            {
                track.Beliefs.Clear();
                track.Means.Clear();
                track.Variances.Clear();
                track.Values.Clear();
                track.ValueResults.Clear();
            }
        }

        /// <summary>
        /// Moves the window delta slices on and propagates the evidence left in it.
        /// </summary>
        private static NativeErrorCode MoveWindow(Network network, ulong delta)
        {
            if (network.Offset == 0)
            {
                network.InitialInterface = CopyInterface(network);
            }
            List<TableCopy> before = CopyInterface(network);
            Dictionary<NodeObj, Evidence> evidence = SaveEvidence(network);
            for (ulong step = 0; step < delta; step++)
            {
                NativeErrorCode result = Carry(network, 1, true);
                if (result != NativeErrorCode.Ok)
                {
                    RestoreInterface(before);
                    RestoreEvidence(evidence);
                    return result;
                }
                foreach (NodeObj n in network.Nodes)
                {
                    if (n.Slice == 0)
                    {
                        n.Finding = null;
                        n.HasValue = false;
                    }
                }
                foreach (DbnTrack track in network.Tracks)
                {
                    foreach (NodeObj n in track.Nodes)
                    {
                        n.Finding = n.Later == null ? null : n.Later.Finding;
                        n.HasValue = n.Later != null && n.Later.HasValue;
                        n.Value = n.Later == null ? 0 : n.Later.Value;
                    }
                }
            }
            network.Offset += (long)delta;
            ClearPredictions(network);
            foreach (JunctionTreeObj tree in network.Trees)
            {
                Initialise(tree);
                NativeErrorCode result = Propagate(tree, NativeEquilibriumKind.Sum, NativeEvidenceModeKind.Normal);
                if (result != NativeErrorCode.Ok)
                {
                    return result;
                }
            }
            return NativeErrorCode.Ok;
        }

        /// <summary>
        /// Back to offset 0, with the interface's tables of then and no evidence.
        /// </summary>
        private static void InitializeWindow(Network network)
        {
            if (network.Offset != 0 && network.InitialInterface != null)
            {
                RestoreInterface(network.InitialInterface);
            }
            network.Offset = 0;
            ClearPredictions(network);
            foreach (NodeObj n in network.Nodes)
            {
                n.Finding = null;
                n.HasValue = false;
            }
            foreach (JunctionTreeObj tree in network.Trees)
            {
                Initialise(tree);
            }
        }

        /// <summary>
        /// The results of the next count time points after the window, given the evidence.
        /// </summary>
        private static NativeErrorCode Predict(Network network, ulong count)
        {
            List<TableCopy> tables = CopyInterface(network);
            Dictionary<NodeObj, Evidence> evidence = SaveEvidence(network);
            List<Snapshot> states = network.Trees.ConvertAll(Save);
            List<Snapshot> memories = network.Trees.ConvertAll(t => t.Memory);
            List<bool> changed = network.Trees.ConvertAll(t => t.TablesChanged);
            ClearPredictions(network);
            NativeErrorCode result = Carry(network, network.Slices, true);
            ulong made = 0;
            while (result == NativeErrorCode.Ok && made < count)
            {
                foreach (NodeObj n in network.Nodes)
                {
                    n.Finding = null;
                    n.HasValue = false;
                }
                Dictionary<JunctionTreeObj, Posterior> priors = new Dictionary<JunctionTreeObj, Posterior>();
                foreach (JunctionTreeObj tree in network.Trees)
                {
                    Posterior prior = Enumerate(tree, false);
                    priors[tree] = prior;
                    foreach (NodeObj n in tree.Nodes)
                    {
                        NodeResults(tree, prior, NativeEquilibriumKind.Sum, n);
                    }
                }
                for (int t = 0; t < network.Slices && made < count; t++, made++)
                {
                    foreach (DbnTrack track in network.Tracks)
                    {
                        NodeObj n = track.Nodes[t];
                        if (n.IsDiscrete && InTrees(n))
                        {
                            track.Beliefs.Add(n.Belief);
                        }
                        else if (InTrees(n))
                        {
                            track.Means.Add(n.Mean);
                            track.Variances.Add(n.Variance);
                        }
                        else if (IsFunctionOfReals(n))
                        {
                            double value;
                            track.ValueResults.Add(ExpectedFunctionValue(n, priors, out value));
                            track.Values.Add(value);
                        }
                    }
                }
                if (made < count)
                {
                    result = Carry(network, network.Slices, false);
                }
            }
            RestoreInterface(tables);
            RestoreEvidence(evidence);
            for (int i = 0; i < network.Trees.Count; i++)
            {
                Restore(network.Trees[i], states[i]);
                network.Trees[i].Memory = memories[i];
                network.Trees[i].TablesChanged = changed[i];
            }
            if (result != NativeErrorCode.Ok)
            {
                ClearPredictions(network);
            }
            return result;
        }

        private const int HermitePoints = 16;
        private static readonly Lazy<double[][]> hermiteRule = new Lazy<double[][]>(HermiteRule);

        /// <summary>
        /// One configuration (or several alike) of a junction tree's discrete nodes, as far as a
        /// function node's inputs see it: its probability, their states, and the mean and
        /// covariance of their continuous ones in it.
        /// </summary>
        private sealed class InputAtom
        {
            public double Weight;
            public int[] States;
            public double[] Mean;
            public double[,] Covariance;
        }

        /// <summary>
        /// The expected value of a real-valued function node under the prior of each junction
        /// tree (the trees are independent without evidence).
        /// </summary>
        private static NativeErrorCode ExpectedFunctionValue(NodeObj n, Dictionary<JunctionTreeObj, Posterior> priors, out double value)
        {
            value = 0;
            List<NodeObj> discrete = new List<NodeObj>();
            List<NodeObj> continuous = new List<NodeObj>();
            FunctionInputs(n, discrete, continuous);
            List<JunctionTreeObj> trees = new List<JunctionTreeObj>();
            List<NodeObj> inputs = new List<NodeObj>(discrete);
            inputs.AddRange(continuous);
            foreach (NodeObj input in inputs)
            {
                JunctionTreeObj tree = TreeOf(input);
                if (tree == null || !priors.ContainsKey(tree))
                {
                    return NativeErrorCode.Usage;
                }
                if (!trees.Contains(tree))
                {
                    trees.Add(tree);
                }
            }
            List<List<InputAtom>> atoms = new List<List<InputAtom>>();
            foreach (JunctionTreeObj tree in trees)
            {
                List<InputAtom> list = AtomsOf(tree, priors[tree], discrete.FindAll(d => TreeOf(d) == tree), continuous.FindAll(c => TreeOf(c) == tree));
                if (list == null)
                {
                    return NativeErrorCode.InconsistencyOrUnderflow;
                }
                atoms.Add(list);
            }
            double sum = 0;
            NativeErrorCode result = SumOverAtoms(n, trees, atoms, discrete, continuous, 0, new List<InputAtom>(), 1, ref sum);
            value = result == NativeErrorCode.Ok ? sum : 0;
            return result;
        }

        /// <summary>
        /// The tree's configurations of positive weight, normalised, seen through the given inputs
        /// of it; alike ones are joined when it has no continuous input. Null when the tree has
        /// no weight.
        /// </summary>
        private static List<InputAtom> AtomsOf(JunctionTreeObj tree, Posterior prior, List<NodeObj> discrete, List<NodeObj> continuous)
        {
            if (!(prior.Total > 0))
            {
                return null;
            }
            int[] positions = discrete.ConvertAll(d => tree.Discrete.IndexOf(d)).ToArray();
            int[] places = continuous.ConvertAll(c => tree.Continuous.IndexOf(c)).ToArray();
            List<InputAtom> atoms = new List<InputAtom>();
            Dictionary<string, InputAtom> alike = new Dictionary<string, InputAtom>();
            for (long i = 0; i < tree.Count; i++)
            {
                if (!(prior.Weight[i] > 0))
                {
                    continue;
                }
                InputAtom atom = new InputAtom();
                atom.Weight = prior.Weight[i] / prior.Total;
                atom.States = Array.ConvertAll(positions, k => StateIn(tree, i, k));
                atom.Mean = Array.ConvertAll(places, k => prior.Mean[i][k]);
                atom.Covariance = new double[places.Length, places.Length];
                for (int a = 0; a < places.Length; a++)
                {
                    for (int b = 0; b < places.Length; b++)
                    {
                        atom.Covariance[a, b] = prior.Covariance[i][places[a], places[b]];
                    }
                }
                InputAtom same;
                string key = string.Join(",", atom.States);
                if (places.Length == 0 && alike.TryGetValue(key, out same))
                {
                    same.Weight += atom.Weight;
                    continue;
                }
                alike[key] = atom;
                atoms.Add(atom);
            }
            return atoms;
        }

        /// <summary>
        /// Adds to sum the expected value over each combination of one atom per tree, from the
        /// tree at index on, weighted by the product of their weights.
        /// </summary>
        private static NativeErrorCode SumOverAtoms(NodeObj n, List<JunctionTreeObj> trees, List<List<InputAtom>> atoms, List<NodeObj> discrete, List<NodeObj> continuous, int index, List<InputAtom> chosen, double weight, ref double sum)
        {
            if (index < trees.Count)
            {
                foreach (InputAtom atom in atoms[index])
                {
                    chosen.Add(atom);
                    NativeErrorCode result = SumOverAtoms(n, trees, atoms, discrete, continuous, index + 1, chosen, weight * atom.Weight, ref sum);
                    chosen.RemoveAt(chosen.Count - 1);
                    if (result != NativeErrorCode.Ok)
                    {
                        return result;
                    }
                }
                return NativeErrorCode.Ok;
            }
            Dictionary<NodeObj, int> states = new Dictionary<NodeObj, int>();
            List<NodeObj> order = new List<NodeObj>();
            List<double> mean = new List<double>();
            List<double[,]> blocks = new List<double[,]>();
            for (int k = 0; k < trees.Count; k++)
            {
                List<NodeObj> treeDiscrete = discrete.FindAll(d => TreeOf(d) == trees[k]);
                for (int j = 0; j < treeDiscrete.Count; j++)
                {
                    states[treeDiscrete[j]] = chosen[k].States[j];
                }
                order.AddRange(continuous.FindAll(c => TreeOf(c) == trees[k]));
                mean.AddRange(chosen[k].Mean);
                blocks.Add(chosen[k].Covariance);
            }
            int m = order.Count;
            double[,] covariance = new double[m, m];
            int at = 0;
            foreach (double[,] block in blocks)
            {
                int size = block.GetLength(0);
                for (int a = 0; a < size; a++)
                {
                    for (int b = 0; b < size; b++)
                    {
                        covariance[at + a, at + b] = block[a, b];
                    }
                }
                at += size;
            }
            return Quadrature(n, states, order, mean.ToArray(), covariance, weight, ref sum);
        }

        /// <summary>
        /// Adds to sum weight times the expected value of the function node when the continuous
        /// nodes in order are jointly Gaussian: the mean plus a Cholesky factor times a grid of
        /// Gauss-Hermite points (one point for a direction without variance).
        /// </summary>
        private static NativeErrorCode Quadrature(NodeObj n, Dictionary<NodeObj, int> states, List<NodeObj> order, double[] mean, double[,] covariance, double weight, ref double sum)
        {
            int m = order.Count;
            double[,] factor = Cholesky(covariance);
            double[] nodes = hermiteRule.Value[0];
            double[] weights = hermiteRule.Value[1];
            int[] counts = new int[m];
            for (int j = 0; j < m; j++)
            {
                bool flat = true;
                for (int r = 0; r < m; r++)
                {
                    flat &= factor[r, j] == 0;
                }
                counts[j] = flat ? 1 : nodes.Length;
            }
            int[] index = new int[m];
            double[] z = new double[m];
            Dictionary<NodeObj, double> values = new Dictionary<NodeObj, double>();
            while (true)
            {
                double w = weight;
                for (int j = 0; j < m; j++)
                {
                    z[j] = counts[j] == 1 ? 0 : nodes[index[j]];
                    w *= counts[j] == 1 ? 1 : weights[index[j]];
                }
                for (int r = 0; r < m; r++)
                {
                    double x = mean[r];
                    for (int j = 0; j <= r; j++)
                    {
                        x += factor[r, j] * z[j];
                    }
                    values[order[r]] = x;
                }
                double v;
                NativeErrorCode result = FunctionValueGiven(n, states, values, out v);
                if (result != NativeErrorCode.Ok)
                {
                    return result;
                }
                sum += w * v;
                int d = 0;
                while (d < m && ++index[d] == counts[d])
                {
                    index[d++] = 0;
                }
                if (d == m)
                {
                    return NativeErrorCode.Ok;
                }
            }
        }

        /// <summary>
        /// The Gauss-Hermite points and weights for the standard normal distribution: the
        /// eigenvalues of the Jacobi matrix of the Hermite polynomials He and the squares of the
        /// first components of its unit eigenvectors (Golub-Welsch).
        /// </summary>
        private static double[][] HermiteRule()
        {
            Matrix<double> jacobi = Matrix<double>.Build.Dense(HermitePoints, HermitePoints);
            for (int k = 1; k < HermitePoints; k++)
            {
                jacobi[k - 1, k] = Math.Sqrt(k);
                jacobi[k, k - 1] = Math.Sqrt(k);
            }
            Evd<double> evd = jacobi.Evd(Symmetricity.Symmetric);
            double[] nodes = new double[HermitePoints];
            double[] weights = new double[HermitePoints];
            for (int j = 0; j < HermitePoints; j++)
            {
                nodes[j] = evd.EigenValues[j].Real;
                weights[j] = evd.EigenVectors[0, j] * evd.EigenVectors[0, j];
            }
            return new[] { nodes, weights };
        }

        private sealed class Evidence
        {
            public double[] Finding;
            public bool HasValue;
            public double Value;
        }

        private static Dictionary<NodeObj, Evidence> SaveEvidence(Network network)
        {
            Dictionary<NodeObj, Evidence> saved = new Dictionary<NodeObj, Evidence>();
            foreach (NodeObj n in network.Nodes)
            {
                Evidence e = new Evidence();
                e.Finding = n.Finding;
                e.HasValue = n.HasValue;
                e.Value = n.Value;
                saved[n] = e;
            }
            return saved;
        }

        private static void RestoreEvidence(Dictionary<NodeObj, Evidence> saved)
        {
            foreach (KeyValuePair<NodeObj, Evidence> e in saved)
            {
                e.Key.Finding = e.Value.Finding;
                e.Key.HasValue = e.Value.HasValue;
                e.Key.Value = e.Value.Value;
            }
        }

        /// <summary>
        /// Puts in the interface's tables the distribution of its tracks' nodes in the given slice
        /// (from 1), given the evidence up to that slice (or none).
        /// </summary>
        private static NativeErrorCode Carry(Network network, int slice, bool evidence)
        {
            Dictionary<NodeObj, Evidence> saved = SaveEvidence(network);
            foreach (NodeObj n in network.Nodes)
            {
                if (!evidence || n.Slice > slice)
                {
                    n.Finding = null;
                    n.HasValue = false;
                }
            }
            List<NodeObj> targets = network.Interface.ConvertAll(n => n.Track.Nodes[slice - 1]);
            Dictionary<JunctionTreeObj, TableObj> marginals = new Dictionary<JunctionTreeObj, TableObj>();
            NativeErrorCode result = NativeErrorCode.Ok;
            foreach (JunctionTreeObj tree in network.Trees)
            {
                List<NodeObj> discrete = new List<NodeObj>();
                List<NodeObj> continuous = new List<NodeObj>();
                foreach (NodeObj target in targets)
                {
                    List<NodeObj> into = target.IsDiscrete ? discrete : continuous;
                    if (TreeOf(target) == tree && !into.Contains(target))
                    {
                        into.Add(target);
                    }
                }
                if (discrete.Count + continuous.Count == 0)
                {
                    continue;
                }
                Posterior posterior = Enumerate(tree, true);
                if (!(posterior.Total > 0))
                {
                    result = NativeErrorCode.InconsistencyOrUnderflow;
                    break;
                }
                Posterior last = tree.Last;
                tree.Last = posterior;
                marginals[tree] = Marginal(tree, discrete, continuous);
                tree.Last = last;
            }
            RestoreEvidence(saved);
            if (result == NativeErrorCode.Ok)
            {
                bool factored = TriangulatedForBK(network);
                foreach (NodeObj n in network.Interface)
                {
                    CarryInto(n, slice, marginals[TreeOf(n.Track.Nodes[slice - 1])], factored);
                }
            }
            foreach (TableObj marginal in marginals.Values)
            {
                ReleaseTable(marginal);
            }
            return result;
        }

        /// <summary>
        /// Sets the table of interface node x to the distribution of its track's node in the given
        /// slice given those of the interface nodes before it (its parents), as the marginal over
        /// that node's junction tree gives it; factored, given none of them.
        /// </summary>
        private static void CarryInto(NodeObj x, int slice, TableObj marginal, bool factored)
        {
            TableObj table = x.Table;
            NodeObj target = x.Track.Nodes[slice - 1];
            List<int> positions = table.Nodes.ConvertAll(n => factored && n != x ? -1 : marginal.Nodes.IndexOf(n.Track.Nodes[slice - 1]));
            List<NodeObj> continuous = new List<NodeObj>();
            if (!x.IsDiscrete && !factored)
            {
                continuous = x.Parents.FindAll(p => !p.IsDiscrete && marginal.Continuous.Contains(p.Track.Nodes[slice - 1]));
            }
            int m = marginal.Continuous.Count;
            for (long e = 0; e < table.Size; e++)
            {
                int[] states = table.ConfigurationOf(e);
                double mass = 0, own = 0;
                double[] mean = new double[m];
                double[,] covariance = new double[m, m];
                for (long h = 0; h < marginal.Size; h++)
                {
                    int[] at = marginal.ConfigurationOf(h);
                    bool parents = true, self = true;
                    for (int k = 0; k < states.Length; k++)
                    {
                        if (positions[k] >= 0 && at[positions[k]] != states[k])
                        {
                            if (table.Nodes[k] == x)
                            {
                                self = false;
                            }
                            else
                            {
                                parents = false;
                            }
                        }
                    }
                    double w = marginal.Data[h];
                    if (!parents || w <= 0)
                    {
                        continue;
                    }
                    mass += w;
                    own += self ? w : 0;
                    for (int a = 0; a < m; a++)
                    {
                        mean[a] += w * marginal.Mean[h, a];
                        for (int b = 0; b < m; b++)
                        {
                            covariance[a, b] += w * (marginal.Covariance[h, a, b] + marginal.Mean[h, a] * marginal.Mean[h, b]);
                        }
                    }
                }
                if (x.IsDiscrete)
                {
                    table.Data[e] = mass > 0 ? own / mass : 1.0 / x.States;
                    continue;
                }
                foreach (double[] beta in table.Beta.Values)
                {
                    beta[e] = 0;
                }
                if (!(mass > 0))
                {
                    table.Mean[e, 0] = 0;
                    table.Covariance[e, 0, 0] = 1;
                    continue;
                }
                for (int a = 0; a < m; a++)
                {
                    mean[a] /= mass;
                }
                for (int a = 0; a < m; a++)
                {
                    for (int b = 0; b < m; b++)
                    {
                        covariance[a, b] = covariance[a, b] / mass - mean[a] * mean[b];
                    }
                }
                int me = marginal.Continuous.IndexOf(target);
                int[] given = continuous.ConvertAll(p => marginal.Continuous.IndexOf(p.Track.Nodes[slice - 1])).ToArray();
                double[] coefficients = Regress(covariance, given, me);
                double alpha = mean[me], gamma = covariance[me, me];
                for (int i = 0; i < given.Length; i++)
                {
                    table.Beta[continuous[i]][e] = coefficients[i];
                    alpha -= coefficients[i] * mean[given[i]];
                    gamma -= coefficients[i] * covariance[given[i], me];
                }
                table.Mean[e, 0] = alpha;
                table.Covariance[e, 0, 0] = Math.Max(gamma, 0);
            }
        }

        /// <summary>
        /// The coefficients of the regression of variable me on the variables given, from their
        /// covariance (Gaussian elimination; a variable that the ones before it determine gets 0).
        /// </summary>
        private static double[] Regress(double[,] covariance, int[] given, int me)
        {
            int n = given.Length;
            double[,] a = new double[n, n + 1];
            for (int i = 0; i < n; i++)
            {
                for (int j = 0; j < n; j++)
                {
                    a[i, j] = covariance[given[i], given[j]];
                }
                a[i, n] = covariance[given[i], me];
            }
            bool[] used = new bool[n];
            double[] result = new double[n];
            int[] pivots = new int[n];
            for (int col = 0; col < n; col++)
            {
                int pivot = -1;
                for (int row = 0; row < n; row++)
                {
                    if (!used[row] && Math.Abs(a[row, col]) > 1e-12 && (pivot < 0 || Math.Abs(a[row, col]) > Math.Abs(a[pivot, col])))
                    {
                        pivot = row;
                    }
                }
                pivots[col] = pivot;
                if (pivot < 0)
                {
                    continue;
                }
                used[pivot] = true;
                for (int row = 0; row < n; row++)
                {
                    if (row != pivot)
                    {
                        double f = a[row, col] / a[pivot, col];
                        for (int j = col; j <= n; j++)
                        {
                            a[row, j] -= f * a[pivot, j];
                        }
                    }
                }
            }
            for (int col = 0; col < n; col++)
            {
                if (pivots[col] >= 0)
                {
                    result[col] = a[pivots[col], n] / a[pivots[col], col];
                }
            }
            return result;
        }
    }
}
