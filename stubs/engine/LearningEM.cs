// Engine stand-in: EM, the log-likelihood of the cases, adaptation and naive Bayes fine-tuning
// (see NativeMethods.Learning.cs). Each works on a compiled domain through the inference core: a
// case is entered as the only evidence and the configurations of each junction tree are weighed
// with it, which handles the nodes a case leaves unset.
using System;
using System.Collections.Generic;

namespace BayesNet.Interop
{
    internal static unsafe partial class NativeMethods
    {
        private delegate void CaseVisitor(JunctionTreeObj tree, Posterior posterior, double count);

        /// <summary>
        /// The evidence of the nodes that take case data, kept while cases are entered in its
        /// place.
        /// </summary>
        private sealed class SavedEvidence
        {
            private readonly List<NodeObj> nodes;
            private readonly List<double[]> findings;
            private readonly List<bool> hasValues;
            private readonly List<double> values;

            public SavedEvidence(Network network)
            {
                nodes = network.Nodes.FindAll(TakesCases);
                findings = nodes.ConvertAll(n => n.Finding);
                hasValues = nodes.ConvertAll(n => n.HasValue);
                values = nodes.ConvertAll(n => n.Value);
            }

            /// <summary>
            /// Makes case c the only evidence.
            /// </summary>
            public void Enter(int c)
            {
                foreach (NodeObj n in nodes)
                {
                    bool set = CaseIsSet(n, c);
                    n.Finding = null;
                    n.HasValue = set && !n.IsDiscrete;
                    if (set && n.IsDiscrete)
                    {
                        n.Finding = new double[n.States];
                        n.Finding[CaseState(n, c)] = 1;
                    }
                    else if (set)
                    {
                        n.Value = CaseData(n)[c];
                    }
                }
            }

            public void Restore()
            {
                for (int k = 0; k < nodes.Count; k++)
                {
                    nodes[k].Finding = findings[k];
                    nodes[k].HasValue = hasValues[k];
                    nodes[k].Value = values[k];
                }
            }
        }

        /// <summary>
        /// Enters each case with a positive count in turn as the only evidence, weighs the
        /// configurations of each junction tree with it and hands each tree's result to visit.
        /// Gives the log-likelihood of the cases: the sum of each count times the log of the
        /// probability of its case; -infinity, with no more visits, once a case is impossible.
        /// The entered evidence is put back afterwards.
        /// </summary>
        private static double ForEachCase(Network network, CaseVisitor visit)
        {
            double[] prior = new double[network.Trees.Count];
            for (int t = 0; t < prior.Length; t++)
            {
                prior[t] = Enumerate(network.Trees[t], false).Total;
            }
            double total = 0;
            SavedEvidence saved = new SavedEvidence(network);
            try
            {
                for (int c = 0; c < network.CaseCounts.Count; c++)
                {
                    double count = network.CaseCounts[c];
                    if (!(count > 0))
                    {
                        continue;
                    }
                    saved.Enter(c);
                    for (int t = 0; t < prior.Length; t++)
                    {
                        Posterior posterior = Enumerate(network.Trees[t], true);
                        if (!(posterior.Total > 0))
                        {
                            return double.NegativeInfinity;
                        }
                        total += count * Math.Log(posterior.Total / prior[t]);
                        if (visit != null)
                        {
                            visit(network.Trees[t], posterior, count);
                        }
                    }
                }
            }
            finally
            {
                saved.Restore();
            }
            return total;
        }

        private static bool HasCases(Network network)
        {
            return network.CaseCounts.Exists(count => count > 0);
        }

        /// <summary>
        /// The number of free parameters of the chance nodes' tables: for a discrete node, one
        /// less than its states in each configuration of its parents; for a continuous node, its
        /// mean, variance and a regression coefficient per continuous parent in each.
        /// </summary>
        private static long FreeParameters(Network network)
        {
            long k = 0;
            foreach (NodeObj n in network.Nodes)
            {
                if (n.Category != NativeModeKind.Chance || n.Table == null)
                {
                    continue;
                }
                if (n.IsDiscrete)
                {
                    k += n.Table.Size / n.States * (n.States - 1);
                }
                else if (n.Kind == NativeResultKind.Continuous)
                {
                    k += n.Table.Size * (2 + n.Table.Beta.Count);
                }
            }
            return k;
        }

        /// <summary>
        /// The log-likelihood of the cases under the current tables (kind 0), the AIC score
        /// (kind 1: the log-likelihood less the number of free parameters) or the BIC score (kind
        /// 2: the log-likelihood less half the free parameters times the log of the total count
        /// of the cases).
        /// </summary>
        private static double Score(void* domain, int kind)
        {
            Network network = FindDomain(domain);
            if (network == null)
            {
                return -1;
            }
            if (!network.Compiled)
            {
                Fail(NativeTokenKind.NotCompiled);
                return -1;
            }
            double cases = 0;
            foreach (double count in network.CaseCounts)
            {
                cases += count;
            }
            if (kind == 2 && !(cases > 0))
            {
                Fail(NativeTokenKind.Usage);
                return -1;
            }
            double result = ForEachCase(network, null);
            if (kind == 1)
            {
                result -= FreeParameters(network);
            }
            else if (kind == 2)
            {
                result -= FreeParameters(network) / 2.0 * Math.Log(cases);
            }
            Ok();
            return result;
        }

        /// <summary>
        /// What EM keeps for one node it learns. A discrete node's entries are those of its own
        /// table; a continuous node's are the configurations of its discrete parents.
        /// </summary>
        private sealed class Learner
        {
            public NodeObj Node;
            public JunctionTreeObj Tree;

            /// <summary>
            /// The node's entry in each configuration of its junction tree.
            /// </summary>
            public long[] Entry;

            /// <summary>
            /// The states of a discrete node (1 for a continuous node), and the configurations of
            /// its discrete parents.
            /// </summary>
            public int States;
            public long Rows;

            /// <summary>
            /// The experience count of each configuration of the parents before learning, and,
            /// for a discrete node, the table before learning times that count.
            /// </summary>
            public double[] Experience;
            public double[] Prior;

            /// <summary>
            /// The expected count of each entry, from the last pass over the cases.
            /// </summary>
            public double[] Counts;

            /// <summary>
            /// A continuous node: the positions among its tree's continuous nodes of its
            /// continuous parents (in the order of Betas) and of itself, and for each entry the
            /// expected sums of their values and of the products of each two.
            /// </summary>
            public List<NodeObj> Betas;
            public int[] Columns;
            public double[][] Sums;
            public double[][,] Products;

            /// <summary>
            /// The table as it was before learning.
            /// </summary>
            public double[] SavedData;
            public double[] SavedAlpha;
            public double[] SavedGamma;
            public Dictionary<NodeObj, double[]> SavedBeta;

            public bool Discrete
            {
                get { return Columns == null; }
            }
        }

        /// <summary>
        /// The node's entry in each configuration of its junction tree.
        /// </summary>
        private static long[] Entries(JunctionTreeObj tree, NodeObj n)
        {
            long[] entries = new long[tree.Count];
            int[] states = new int[tree.Discrete.Count];
            for (long i = 0; i < tree.Count; i++)
            {
                Decode(tree, i, states);
                entries[i] = EntryOf(tree, n.Table.Nodes, states);
            }
            return entries;
        }

        /// <summary>
        /// The tables of the chance nodes with an experience table, or null (with the usage error
        /// pending) when there are none or an experience count is negative.
        /// </summary>
        private static List<Learner> Learners(Network network)
        {
            List<Learner> learners = new List<Learner>();
            foreach (NodeObj n in network.Nodes)
            {
                if (n.Category != NativeModeKind.Chance || !HasExperience(n) || n.Table == null)
                {
                    continue;
                }
                TableObj experience = Experience(n);
                Learner l = new Learner();
                l.Node = n;
                l.Tree = TreeOf(n);
                l.Entry = Entries(l.Tree, n);
                l.States = n.IsDiscrete ? n.States : 1;
                l.Rows = n.Table.Size / l.States;
                l.Experience = new double[l.Rows];
                for (long j = 0; j < l.Rows; j++)
                {
                    l.Experience[j] = experience.Data[j];
                    if (!(l.Experience[j] >= 0) || double.IsInfinity(l.Experience[j]))
                    {
                        Fail(NativeTokenKind.Usage);
                        return null;
                    }
                }
                l.Counts = new double[n.Table.Size];
                l.SavedData = new double[n.Table.Size];
                for (long e = 0; e < n.Table.Size; e++)
                {
                    l.SavedData[e] = n.Table.Data[e];
                }
                if (!n.IsDiscrete)
                {
                    l.Betas = new List<NodeObj>(n.Table.Beta.Keys);
                    l.Columns = new int[l.Betas.Count + 1];
                    for (int a = 0; a < l.Betas.Count; a++)
                    {
                        l.Columns[a] = l.Tree.Continuous.IndexOf(l.Betas[a]);
                    }
                    l.Columns[l.Betas.Count] = l.Tree.Continuous.IndexOf(n);
                    l.Sums = new double[l.Rows][];
                    l.Products = new double[l.Rows][,];
                    l.SavedAlpha = new double[l.Rows];
                    l.SavedGamma = new double[l.Rows];
                    l.SavedBeta = new Dictionary<NodeObj, double[]>();
                    for (long j = 0; j < l.Rows; j++)
                    {
                        l.SavedAlpha[j] = n.Table.Mean[j, 0];
                        l.SavedGamma[j] = n.Table.Covariance[j, 0, 0];
                    }
                    foreach (NodeObj parent in l.Betas)
                    {
                        l.SavedBeta[parent] = (double[])n.Table.Beta[parent].Clone();
                    }
                }
                learners.Add(l);
            }
            if (learners.Count == 0)
            {
                Fail(NativeTokenKind.Usage);
                return null;
            }
            return learners;
        }

        private static void Restore(List<Learner> learners)
        {
            foreach (Learner l in learners)
            {
                TableObj table = l.Node.Table;
                for (long e = 0; e < table.Size; e++)
                {
                    table.Data[e] = l.SavedData[e];
                }
                if (!l.Discrete)
                {
                    for (long j = 0; j < l.Rows; j++)
                    {
                        table.Mean[j, 0] = l.SavedAlpha[j];
                        table.Covariance[j, 0, 0] = l.SavedGamma[j];
                    }
                    foreach (KeyValuePair<NodeObj, double[]> beta in l.SavedBeta)
                    {
                        table.Beta[beta.Key] = (double[])beta.Value.Clone();
                    }
                }
            }
        }

        /// <summary>
        /// Makes each row of a discrete table a distribution: a row that sums to zero becomes
        /// uniform. Gives false when an entry is negative.
        /// </summary>
        private static bool NormaliseRows(TableObj table, int states)
        {
            for (long j = 0; j < table.Size / states; j++)
            {
                double sum = 0;
                for (int s = 0; s < states; s++)
                {
                    double p = table.Data[j * states + s];
                    if (!(p >= 0) || double.IsInfinity(p))
                    {
                        return false;
                    }
                    sum += p;
                }
                for (int s = 0; s < states; s++)
                {
                    table.Data[j * states + s] = sum > 0 ? table.Data[j * states + s] / sum : 1.0 / states;
                }
            }
            return true;
        }

        /// <summary>
        /// The tables EM starts from: each discrete row made a distribution (the prior is that
        /// distribution times the row's experience); a continuous node without a positive
        /// variance in a configuration starts there from the mean and variance of its values in
        /// the cases, with no regression on its parents.
        /// </summary>
        private static bool Start(Network network, List<Learner> learners)
        {
            foreach (Learner l in learners)
            {
                TableObj table = l.Node.Table;
                if (l.Discrete)
                {
                    if (!NormaliseRows(table, l.States))
                    {
                        return false;
                    }
                    l.Prior = new double[table.Size];
                    for (long e = 0; e < table.Size; e++)
                    {
                        l.Prior[e] = l.Experience[e / l.States] * table.Data[e];
                    }
                    continue;
                }
                double weight = 0, sum = 0, squares = 0;
                for (int c = 0; c < network.CaseCounts.Count; c++)
                {
                    double count = network.CaseCounts[c];
                    if (count > 0 && CaseIsSet(l.Node, c))
                    {
                        double x = CaseData(l.Node)[c];
                        weight += count;
                        sum += count * x;
                        squares += count * x * x;
                    }
                }
                double mean = weight > 0 ? sum / weight : 0;
                double variance = weight > 0 ? squares / weight - mean * mean : 0;
                for (long j = 0; j < l.Rows; j++)
                {
                    if (!(table.Covariance[j, 0, 0] > 0))
                    {
                        table.Mean[j, 0] = mean;
                        table.Covariance[j, 0, 0] = variance > 0 ? variance : 1;
                        foreach (NodeObj parent in l.Betas)
                        {
                            table.Beta[parent][j] = 0;
                        }
                    }
                }
            }
            return true;
        }

        private static void Accumulate(List<Learner> learners, JunctionTreeObj tree, Posterior posterior, double count)
        {
            foreach (Learner l in learners)
            {
                if (l.Tree != tree)
                {
                    continue;
                }
                for (long i = 0; i < tree.Count; i++)
                {
                    double w = posterior.Weight[i];
                    if (!(w > 0))
                    {
                        continue;
                    }
                    double r = count * w / posterior.Total;
                    long e = l.Entry[i];
                    l.Counts[e] += r;
                    if (l.Discrete)
                    {
                        continue;
                    }
                    double[] mean = posterior.Mean[i];
                    double[,] covariance = posterior.Covariance[i];
                    int[] x = l.Columns;
                    for (int a = 0; a < x.Length; a++)
                    {
                        l.Sums[e][a] += r * mean[x[a]];
                        for (int b = 0; b < x.Length; b++)
                        {
                            l.Products[e][a, b] += r * (covariance[x[a], x[b]] + mean[x[a]] * mean[x[b]]);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The tables that make the expected counts (with the prior) most likely: for a discrete
        /// node the normalised counts, uniform where there are none; for a continuous node the
        /// least-squares regression on its continuous parents and the variance left, kept as it
        /// was where there are no counts or the parents' values do not determine it.
        /// </summary>
        private static void Maximise(List<Learner> learners)
        {
            foreach (Learner l in learners)
            {
                TableObj table = l.Node.Table;
                for (long j = 0; j < l.Rows; j++)
                {
                    if (l.Discrete)
                    {
                        double total = l.Experience[j];
                        for (int s = 0; s < l.States; s++)
                        {
                            total += l.Counts[j * l.States + s];
                        }
                        for (int s = 0; s < l.States; s++)
                        {
                            long e = j * l.States + s;
                            table.Data[e] = total > 0 ? (l.Counts[e] + l.Prior[e]) / total : 1.0 / l.States;
                        }
                        continue;
                    }
                    if (!(l.Counts[j] > 0))
                    {
                        continue;
                    }
                    int p = l.Betas.Count;
                    double[,] a = new double[p + 1, p + 1];
                    double[] b = new double[p + 1];
                    a[0, 0] = l.Counts[j];
                    b[0] = l.Sums[j][p];
                    for (int u = 0; u < p; u++)
                    {
                        a[0, u + 1] = l.Sums[j][u];
                        a[u + 1, 0] = l.Sums[j][u];
                        b[u + 1] = l.Products[j][u, p];
                        for (int v = 0; v < p; v++)
                        {
                            a[u + 1, v + 1] = l.Products[j][u, v];
                        }
                    }
                    double[] coefficients = Solve(a, (double[])b.Clone());
                    if (coefficients == null)
                    {
                        continue;
                    }
                    double residual = l.Products[j][p, p];
                    for (int u = 0; u <= p; u++)
                    {
                        residual -= coefficients[u] * b[u];
                    }
                    table.Mean[j, 0] = coefficients[0];
                    table.Covariance[j, 0, 0] = Math.Max(0, residual / l.Counts[j]);
                    for (int u = 0; u < p; u++)
                    {
                        table.Beta[l.Betas[u]][j] = coefficients[u + 1];
                    }
                }
            }
        }

        /// <summary>
        /// The solution of a x = b by elimination with partial pivoting; null when a is singular.
        /// </summary>
        private static double[] Solve(double[,] a, double[] b)
        {
            int n = b.Length;
            double scale = 0;
            foreach (double v in a)
            {
                scale = Math.Max(scale, Math.Abs(v));
            }
            for (int k = 0; k < n; k++)
            {
                int pivot = k;
                for (int r = k + 1; r < n; r++)
                {
                    if (Math.Abs(a[r, k]) > Math.Abs(a[pivot, k]))
                    {
                        pivot = r;
                    }
                }
                if (!(Math.Abs(a[pivot, k]) > 1e-12 * scale))
                {
                    return null;
                }
                for (int c = 0; c < n; c++)
                {
                    double t = a[k, c];
                    a[k, c] = a[pivot, c];
                    a[pivot, c] = t;
                }
                double tb = b[k];
                b[k] = b[pivot];
                b[pivot] = tb;
                for (int r = k + 1; r < n; r++)
                {
                    double f = a[r, k] / a[k, k];
                    for (int c = k; c < n; c++)
                    {
                        a[r, c] -= f * a[k, c];
                    }
                    b[r] -= f * b[k];
                }
            }
            double[] x = new double[n];
            for (int k = n - 1; k >= 0; k--)
            {
                double sum = b[k];
                for (int c = k + 1; c < n; c++)
                {
                    sum -= a[k, c] * x[c];
                }
                x[k] = sum / a[k, k];
            }
            return x;
        }

        /// <summary>
        /// EM over the chance nodes that have an experience table, from their current tables: each
        /// pass weighs the cases' configurations under the tables (the E-step) and sets the tables
        /// from the expected counts and the prior (the M-step). It stops when a pass raises the
        /// log-likelihood by no more than the tolerance times its size, or after the most
        /// iterations. The experience counts then grow by the expected counts of the last pass.
        /// The domain must be compiled and have a case with a positive count.
        /// </summary>
        private static NativeTokenKind LearnTables(void* domain)
        {
            Network network = FindDomain(domain);
            if (network == null)
            {
                return pending;
            }
            if (!network.Compiled)
            {
                return Fail(NativeTokenKind.NotCompiled);
            }
            if (!HasCases(network))
            {
                return Fail(NativeTokenKind.Usage);
            }
            List<Learner> learners = Learners(network);
            if (learners == null)
            {
                return pending;
            }
            if (!Start(network, learners))
            {
                Restore(learners);
                return Fail(NativeTokenKind.InvalidProbabilityPotential);
            }
            double previous = double.NegativeInfinity;
            for (long iteration = 0; ; iteration++)
            {
                foreach (Learner l in learners)
                {
                    Array.Clear(l.Counts);
                    for (long j = 0; !l.Discrete && j < l.Rows; j++)
                    {
                        l.Sums[j] = new double[l.Columns.Length];
                        l.Products[j] = new double[l.Columns.Length, l.Columns.Length];
                    }
                }
                double logLikelihood = ForEachCase(network, (tree, posterior, count) => Accumulate(learners, tree, posterior, count));
                if (double.IsNegativeInfinity(logLikelihood))
                {
                    Restore(learners);
                    return Fail(NativeTokenKind.InconsistencyOrUnderflow);
                }
                bool converged = iteration > 0 && logLikelihood - previous <= network.LogLikelihoodTolerance * Math.Abs(logLikelihood);
                if (converged || (network.MaxEMIterations > 0 && iteration == network.MaxEMIterations))
                {
                    break;
                }
                Maximise(learners);
                previous = logLikelihood;
            }
            foreach (Learner l in learners)
            {
                TableObj experience = Experience(l.Node);
                for (long j = 0; j < l.Rows; j++)
                {
                    double counts = 0;
                    for (int s = 0; s < l.States; s++)
                    {
                        counts += l.Counts[j * l.States + s];
                    }
                    experience.Data[j] = l.Experience[j] + counts;
                }
                TableChanged(l.Node.Table);
            }
            return Ok();
        }

        /// <summary>
        /// Adapts the table of each discrete chance node with an experience table to the entered
        /// evidence. With step 0, by fractional update: in each configuration j of the parents,
        /// with p(j) its probability given the evidence, the experience n(j) fades by the fading
        /// factor f(j) in the measure p(j) (to (1 - (1 - f(j)) p(j)) n(j)), the counts n(j) t(j, s)
        /// take p(j, s) more, and the table becomes the counts over the experience. With a step a
        /// (0 &lt; a &lt;= 1), by one step of online EM: t(j, s) becomes (1 - a p(j)) t(j, s) +
        /// a p(j, s), and the experience grows by p(j). The domain must be compiled.
        /// </summary>
        private static NativeTokenKind Adapt(void* domain, double step)
        {
            Network network = FindDomain(domain);
            if (network == null)
            {
                return pending;
            }
            if (!network.Compiled)
            {
                return Fail(NativeTokenKind.NotCompiled);
            }
            List<NodeObj> nodes = network.Nodes.FindAll(n => n.Category == NativeModeKind.Chance && n.IsDiscrete && HasExperience(n));
            if (nodes.Count == 0)
            {
                return Fail(NativeTokenKind.Usage);
            }
            Dictionary<JunctionTreeObj, Posterior> posteriors = new Dictionary<JunctionTreeObj, Posterior>();
            foreach (NodeObj n in nodes)
            {
                JunctionTreeObj tree = TreeOf(n);
                if (!posteriors.ContainsKey(tree))
                {
                    Posterior posterior = Enumerate(tree, true);
                    if (!(posterior.Total > 0))
                    {
                        return Fail(NativeTokenKind.InconsistencyOrUnderflow);
                    }
                    posteriors[tree] = posterior;
                }
                TableObj experience = Experience(n);
                TableObj fading = HasFading(n) ? Fading(n) : null;
                for (long j = 0; j < experience.Size; j++)
                {
                    double f = fading == null ? 1 : fading.Data[j];
                    if (!(experience.Data[j] >= 0) || double.IsInfinity(experience.Data[j]) || !(f >= 0 && f <= 1))
                    {
                        return Fail(NativeTokenKind.Usage);
                    }
                }
                for (long e = 0; e < n.Table.Size; e++)
                {
                    if (!(n.Table.Data[e] >= 0) || double.IsInfinity(n.Table.Data[e]))
                    {
                        return Fail(NativeTokenKind.InvalidProbabilityPotential);
                    }
                }
            }
            foreach (NodeObj n in nodes)
            {
                JunctionTreeObj tree = TreeOf(n);
                Posterior posterior = posteriors[tree];
                TableObj table = n.Table;
                double[] family = new double[table.Size];
                long[] entries = Entries(tree, n);
                for (long i = 0; i < tree.Count; i++)
                {
                    family[entries[i]] += posterior.Weight[i] / posterior.Total;
                }
                NormaliseRows(table, n.States);
                TableObj experience = Experience(n);
                TableObj fading = HasFading(n) ? Fading(n) : null;
                for (long j = 0; j < experience.Size; j++)
                {
                    double pj = 0;
                    for (int s = 0; s < n.States; s++)
                    {
                        pj += family[j * n.States + s];
                    }
                    if (step > 0)
                    {
                        for (int s = 0; s < n.States; s++)
                        {
                            long e = j * n.States + s;
                            table.Data[e] = (1 - step * pj) * table.Data[e] + step * family[e];
                        }
                        experience.Data[j] += pj;
                        continue;
                    }
                    double f = fading == null ? 1 : fading.Data[j];
                    double kept = (1 - (1 - f) * pj) * experience.Data[j];
                    if (!(kept + pj > 0))
                    {
                        continue;
                    }
                    for (int s = 0; s < n.States; s++)
                    {
                        long e = j * n.States + s;
                        table.Data[e] = (kept * table.Data[e] + family[e]) / (kept + pj);
                    }
                    experience.Data[j] = kept + pj;
                }
                TableChanged(table);
            }
            return Ok();
        }

        /// <summary>
        /// Fine-tunes the tables of a discrete chance target and of its discrete chance children
        /// for classifying the target: gradient ascent, in the log of each table entry, on the sum
        /// over the cases that give the target of each count times the log of the probability of
        /// the target's state given the rest of the case, with the gradient divided by the total
        /// count. Each step has the learning rate; it stops after the iterations limit, or before
        /// a step that would lower that sum. The domain must be compiled.
        /// </summary>
        private static NativeTokenKind FineTuneNB(void* domain, void* node)
        {
            Network network = FindDomain(domain);
            NodeObj target = Find<NodeObj>(node);
            if (network == null || target == null)
            {
                return pending;
            }
            if (target.Home != network || target.Category != NativeModeKind.Chance || !target.IsDiscrete)
            {
                return Fail(NativeTokenKind.Usage);
            }
            if (!network.Compiled)
            {
                return Fail(NativeTokenKind.NotCompiled);
            }
            double weight = 0;
            for (int c = 0; c < network.CaseCounts.Count; c++)
            {
                if (network.CaseCounts[c] > 0 && CaseIsSet(target, c))
                {
                    weight += network.CaseCounts[c];
                }
            }
            if (!(weight > 0))
            {
                return Fail(NativeTokenKind.Usage);
            }
            JunctionTreeObj tree = TreeOf(target);
            List<NodeObj> tuned = target.Children.FindAll(n => n.Category == NativeModeKind.Chance && n.IsDiscrete);
            tuned.Insert(0, target);
            List<long[]> entries = new List<long[]>();
            List<double[]> saved = new List<double[]>();
            foreach (NodeObj n in tuned)
            {
                entries.Add(Entries(tree, n));
                saved.Add(TableData(n.Table));
                if (!NormaliseRows(n.Table, n.States))
                {
                    RestoreData(tuned, saved);
                    return Fail(NativeTokenKind.InvalidProbabilityPotential);
                }
            }
            List<double[]> gradient;
            double score = ConditionalLikelihood(network, target, tuned, entries, out gradient);
            if (double.IsNegativeInfinity(score))
            {
                RestoreData(tuned, saved);
                return Fail(NativeTokenKind.InconsistencyOrUnderflow);
            }
            for (long k = 0; k < network.NBIterationsLimit; k++)
            {
                List<double[]> before = tuned.ConvertAll(n => TableData(n.Table));
                for (int t = 0; t < tuned.Count; t++)
                {
                    TableObj table = tuned[t].Table;
                    int states = tuned[t].States;
                    for (long j = 0; j < table.Size / states; j++)
                    {
                        double sum = 0;
                        for (int s = 0; s < states; s++)
                        {
                            long e = j * states + s;
                            table.Data[e] *= Math.Exp(network.NBLearningRate * gradient[t][e] / weight);
                            sum += table.Data[e];
                        }
                        for (int s = 0; s < states; s++)
                        {
                            table.Data[j * states + s] /= sum;
                        }
                    }
                }
                List<double[]> next;
                double better = ConditionalLikelihood(network, target, tuned, entries, out next);
                if (!(better >= score))
                {
                    RestoreData(tuned, before);
                    break;
                }
                score = better;
                gradient = next;
            }
            foreach (NodeObj n in tuned)
            {
                TableChanged(n.Table);
            }
            return Ok();
        }

        private static double[] TableData(TableObj table)
        {
            double[] data = new double[table.Size];
            for (long e = 0; e < table.Size; e++)
            {
                data[e] = table.Data[e];
            }
            return data;
        }

        private static void RestoreData(List<NodeObj> nodes, List<double[]> data)
        {
            for (int t = 0; t < nodes.Count; t++)
            {
                for (long e = 0; e < nodes[t].Table.Size; e++)
                {
                    nodes[t].Table.Data[e] = data[t][e];
                }
            }
        }

        /// <summary>
        /// The sum over the cases that give the target of each count times the log of the
        /// probability of the target's state given the rest of the case (-infinity when a case is
        /// impossible), and its gradient in the log of each entry of the tuned tables: for entry
        /// (u, x) of a table, the count times the difference, between the case with and without
        /// the target, of p(u, x) - t(u, x) p(u).
        /// </summary>
        private static double ConditionalLikelihood(Network network, NodeObj target, List<NodeObj> tuned, List<long[]> entries, out List<double[]> gradient)
        {
            JunctionTreeObj tree = TreeOf(target);
            gradient = tuned.ConvertAll(n => new double[n.Table.Size]);
            double total = 0;
            SavedEvidence saved = new SavedEvidence(network);
            try
            {
                for (int c = 0; c < network.CaseCounts.Count; c++)
                {
                    double count = network.CaseCounts[c];
                    if (!(count > 0) || !CaseIsSet(target, c))
                    {
                        continue;
                    }
                    saved.Enter(c);
                    Posterior with = Enumerate(tree, true);
                    if (!(with.Total > 0))
                    {
                        return double.NegativeInfinity;
                    }
                    Posterior without = Enumerate(tree, true, target);
                    total += count * Math.Log(with.Total / without.Total);
                    List<double[]> difference = tuned.ConvertAll(n => new double[n.Table.Size]);
                    Marginals(tree, with, entries, difference, 1);
                    Marginals(tree, without, entries, difference, -1);
                    for (int t = 0; t < tuned.Count; t++)
                    {
                        int states = tuned[t].States;
                        TableObj table = tuned[t].Table;
                        for (long j = 0; j < table.Size / states; j++)
                        {
                            double row = 0;
                            for (int s = 0; s < states; s++)
                            {
                                row += difference[t][j * states + s];
                            }
                            for (int s = 0; s < states; s++)
                            {
                                long e = j * states + s;
                                gradient[t][e] += count * (difference[t][e] - table.Data[e] * row);
                            }
                        }
                    }
                }
            }
            finally
            {
                saved.Restore();
            }
            return total;
        }

        private static void Marginals(JunctionTreeObj tree, Posterior posterior, List<long[]> entries, List<double[]> into, double sign)
        {
            for (long i = 0; i < tree.Count; i++)
            {
                double p = posterior.Weight[i] / posterior.Total;
                if (p > 0)
                {
                    for (int t = 0; t < entries.Count; t++)
                    {
                        into[t][entries[t][i]] += sign * p;
                    }
                }
            }
        }
    }
}
