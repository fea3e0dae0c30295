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
                if (n.Category != NativeNodeCategory.Chance || n.Table == null)
                {
                    continue;
                }
                if (n.IsDiscrete)
                {
                    k += n.Table.Size / n.States * (n.States - 1);
                }
                else if (n.Kind == NativeNodeKind.Continuous)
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
                Fail(NativeErrorCode.NotCompiled);
                return -1;
            }
            double cases = 0;
            foreach (double count in network.CaseCounts)
            {
                cases += count;
            }
            if (kind == 2 && !(cases > 0))
            {
                Fail(NativeErrorCode.Usage);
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
        /// What EM keeps for one table it learns: a node's own table, or (when learning class
        /// tables) a class node's table, which the nodes copied from it share. A discrete node's
        /// entries are those of its own table; a continuous node's are the configurations of its
        /// discrete parents.
        /// </summary>
        private sealed class Learner
        {
            /// <summary>
            /// The node whose table is learned, and the nodes of the domain that take it: the
            /// node itself, or the copies of the class node.
            /// </summary>
            public NodeObj Owner;
            public List<Member> Members;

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
            /// The expected count of each entry, from the last pass over the cases, pooled over
            /// the members.
            /// </summary>
            public double[] Counts;

            /// <summary>
            /// A continuous node: the owner's continuous parents (in the order of its
            /// regression coefficients), and for each entry the expected sums of their values and
            /// the node's, and of the products of each two.
            /// </summary>
            public List<NodeObj> Betas;
            public double[][] Sums;
            public double[][,] Products;

            /// <summary>
            /// The owner's and the members' tables as they were before learning.
            /// </summary>
            public List<SavedTable> Saved;

            public bool Discrete
            {
                get { return Betas == null; }
            }
        }

        /// <summary>
        /// A node of the domain whose cases a table is learned from.
        /// </summary>
        private sealed class Member
        {
            public NodeObj Node;
            public JunctionTreeObj Tree;

            /// <summary>
            /// The node's entry in each configuration of its junction tree.
            /// </summary>
            public long[] Entry;

            /// <summary>
            /// A continuous node: the positions among its tree's continuous nodes of its
            /// continuous parents (matching the owner's Betas) and of itself.
            /// </summary>
            public int[] Columns;
        }

        private sealed class SavedTable
        {
            private readonly TableObj table;
            private readonly double[] data;
            private readonly double[,] mean;
            private readonly double[,,] covariance;
            private readonly Dictionary<NodeObj, double[]> beta = new Dictionary<NodeObj, double[]>();

            public SavedTable(TableObj table)
            {
                this.table = table;
                data = TableData(table);
                mean = (double[,])table.Mean.Clone();
                covariance = (double[,,])table.Covariance.Clone();
                foreach (KeyValuePair<NodeObj, double[]> b in table.Beta)
                {
                    beta[b.Key] = (double[])b.Value.Clone();
                }
            }

            public void Restore()
            {
                for (long e = 0; e < table.Size; e++)
                {
                    table.Data[e] = data[e];
                }
                Array.Copy(mean, table.Mean, mean.Length);
                Array.Copy(covariance, table.Covariance, covariance.Length);
                foreach (KeyValuePair<NodeObj, double[]> b in beta)
                {
                    table.Beta[b.Key] = (double[])b.Value.Clone();
                }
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
        /// The class node whose table a node of the domain shares when class tables are learned
        /// or adapted: the class node it was copied from, while that lives and its table is laid
        /// out as the node's (parents of the same kinds, in the same order, with the same states);
        /// otherwise null.
        /// </summary>
        private static NodeObj SharedClassNode(NodeObj n)
        {
            if (n.Source == null || n.Source.Count == 0 || n.Table == null)
            {
                return null;
            }
            NodeObj c = n.Source[0];
            if (!IsLive(c) || c.Table == null || c.Kind != n.Kind || c.Category != n.Category || c.Parents.Count != n.Parents.Count || c.Table.Size != n.Table.Size || c.Table.Dims.Length != n.Table.Dims.Length || c.Table.Beta.Count != n.Table.Beta.Count)
            {
                return null;
            }
            for (int k = 0; k < c.Parents.Count; k++)
            {
                if (c.Parents[k].Kind != n.Parents[k].Kind || c.Parents[k].IsDiscrete != n.Parents[k].IsDiscrete)
                {
                    return null;
                }
            }
            for (int k = 0; k < c.Table.Dims.Length; k++)
            {
                if (c.Table.Dims[k] != n.Table.Dims[k])
                {
                    return null;
                }
            }
            return c;
        }

        /// <summary>
        /// The tables to learn or adapt, each with the nodes of the domain that take it (in the
        /// domain's order): each chance node with an experience table takes its own; with
        /// classes, the nodes copied from one class node (see SharedClassNode) take that class
        /// node's table instead, which is learned when the class node or one of them has an
        /// experience table. Continuous chance nodes only when continuousToo.
        /// </summary>
        private static List<KeyValuePair<NodeObj, List<NodeObj>>> Groups(Network network, bool classes, bool continuousToo)
        {
            List<KeyValuePair<NodeObj, List<NodeObj>>> groups = new List<KeyValuePair<NodeObj, List<NodeObj>>>();
            Dictionary<NodeObj, List<NodeObj>> copies = new Dictionary<NodeObj, List<NodeObj>>();
            foreach (NodeObj n in network.Nodes)
            {
                if (n.Category != NativeNodeCategory.Chance || n.Table == null || !(n.IsDiscrete || continuousToo))
                {
                    continue;
                }
                NodeObj c = classes ? SharedClassNode(n) : null;
                if (c == null)
                {
                    if (HasExperience(n))
                    {
                        groups.Add(new KeyValuePair<NodeObj, List<NodeObj>>(n, new List<NodeObj> { n }));
                    }
                    continue;
                }
                List<NodeObj> members;
                if (!copies.TryGetValue(c, out members))
                {
                    members = new List<NodeObj>();
                    copies[c] = members;
                    groups.Add(new KeyValuePair<NodeObj, List<NodeObj>>(c, members));
                }
                members.Add(n);
            }
            return groups.FindAll(g => HasExperience(g.Key) || g.Value.Exists(HasExperience));
        }

        /// <summary>
        /// The experience count of each configuration of the node's discrete parents (zero when it
        /// has no experience table), or null when one is negative or infinite.
        /// </summary>
        private static double[] ExperienceCounts(NodeObj n, long rows)
        {
            double[] counts = new double[rows];
            if (!HasExperience(n))
            {
                return counts;
            }
            TableObj experience = Experience(n);
            for (long j = 0; j < rows; j++)
            {
                counts[j] = experience.Data[j];
                if (!(counts[j] >= 0) || double.IsInfinity(counts[j]))
                {
                    return null;
                }
            }
            return counts;
        }

        /// <summary>
        /// Sets the experience counts of the owner's experience table (made when it has none)
        /// and of each other node's that has one.
        /// </summary>
        private static void SetExperience(NodeObj owner, List<NodeObj> nodes, double[] counts)
        {
            List<TableObj> tables = new List<TableObj> { Experience(owner) };
            foreach (NodeObj n in nodes)
            {
                if (n != owner && HasExperience(n))
                {
                    tables.Add(Experience(n));
                }
            }
            foreach (TableObj experience in tables)
            {
                for (long j = 0; j < counts.Length; j++)
                {
                    experience.Data[j] = counts[j];
                }
            }
        }

        /// <summary>
        /// Writes the owner's table into the table of a node laid out alike: the entries, and for
        /// a continuous node the means, the variances and the coefficient on each continuous
        /// parent (the parents matched by their place).
        /// </summary>
        private static void ShareTable(NodeObj owner, NodeObj n)
        {
            if (n == owner)
            {
                return;
            }
            TableObj from = owner.Table;
            TableObj table = n.Table;
            for (long e = 0; e < table.Size; e++)
            {
                table.Data[e] = from.Data[e];
            }
            if (owner.IsDiscrete)
            {
                return;
            }
            for (long j = 0; j < table.Size; j++)
            {
                table.Mean[j, 0] = from.Mean[j, 0];
                table.Covariance[j, 0, 0] = from.Covariance[j, 0, 0];
            }
            foreach (KeyValuePair<NodeObj, double[]> beta in from.Beta)
            {
                table.Beta[n.Parents[owner.Parents.IndexOf(beta.Key)]] = (double[])beta.Value.Clone();
            }
        }

        private static void Share(List<Learner> learners)
        {
            foreach (Learner l in learners)
            {
                foreach (Member m in l.Members)
                {
                    ShareTable(l.Owner, m.Node);
                }
            }
        }

        /// <summary>
        /// The tables to learn (see Groups), or null (with the usage error pending) when there
        /// are none or an experience count is negative.
        /// </summary>
        private static List<Learner> Learners(Network network, bool classes)
        {
            List<Learner> learners = new List<Learner>();
            foreach (KeyValuePair<NodeObj, List<NodeObj>> group in Groups(network, classes, true))
            {
                NodeObj owner = group.Key;
                Learner l = new Learner();
                l.Owner = owner;
                l.States = owner.IsDiscrete ? owner.States : 1;
                l.Rows = owner.Table.Size / l.States;
                l.Experience = ExperienceCounts(owner, l.Rows);
                if (l.Experience == null)
                {
                    Fail(NativeErrorCode.Usage);
                    return null;
                }
                l.Counts = new double[owner.Table.Size];
                l.Saved = new List<SavedTable> { new SavedTable(owner.Table) };
                if (!owner.IsDiscrete)
                {
                    l.Betas = new List<NodeObj>(owner.Table.Beta.Keys);
                    l.Sums = new double[l.Rows][];
                    l.Products = new double[l.Rows][,];
                }
                l.Members = new List<Member>();
                foreach (NodeObj n in group.Value)
                {
                    Member m = new Member();
                    m.Node = n;
                    m.Tree = TreeOf(n);
                    m.Entry = Entries(m.Tree, n);
                    if (!l.Discrete)
                    {
                        m.Columns = new int[l.Betas.Count + 1];
                        for (int a = 0; a < l.Betas.Count; a++)
                        {
                            m.Columns[a] = m.Tree.Continuous.IndexOf(n.Parents[owner.Parents.IndexOf(l.Betas[a])]);
                        }
                        m.Columns[l.Betas.Count] = m.Tree.Continuous.IndexOf(n);
                    }
                    if (n != owner)
                    {
                        l.Saved.Add(new SavedTable(n.Table));
                    }
                    l.Members.Add(m);
                }
                learners.Add(l);
            }
            if (learners.Count == 0)
            {
                Fail(NativeErrorCode.Usage);
                return null;
            }
            return learners;
        }

        private static void Restore(List<Learner> learners)
        {
            foreach (Learner l in learners)
            {
                foreach (SavedTable saved in l.Saved)
                {
                    saved.Restore();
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
        /// the cases (of all its members), with no regression on its parents.
        /// </summary>
        private static bool Start(Network network, List<Learner> learners)
        {
            foreach (Learner l in learners)
            {
                TableObj table = l.Owner.Table;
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
                foreach (Member m in l.Members)
                {
                    for (int c = 0; c < network.CaseCounts.Count; c++)
                    {
                        double count = network.CaseCounts[c];
                        if (count > 0 && CaseIsSet(m.Node, c))
                        {
                            double x = CaseData(m.Node)[c];
                            weight += count;
                            sum += count * x;
                            squares += count * x * x;
                        }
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
                foreach (Member m in l.Members)
                {
                    if (m.Tree != tree)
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
                        long e = m.Entry[i];
                        l.Counts[e] += r;
                        if (l.Discrete)
                        {
                            continue;
                        }
                        double[] mean = posterior.Mean[i];
                        double[,] covariance = posterior.Covariance[i];
                        int[] x = m.Columns;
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
                TableObj table = l.Owner.Table;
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
        /// EM over the tables to learn (see Groups), from their current tables (a class node's
        /// own, written to its copies): each pass weighs the cases' configurations under the
        /// tables (the E-step) and sets the tables from the expected counts, pooled over the nodes
        /// that take a table, and the prior (the M-step). It stops when a pass raises the
        /// log-likelihood by no more than the tolerance times its size, or after the most
        /// iterations. The experience counts then grow by the expected counts of the last pass.
        /// The domain must be compiled and have a case with a positive count.
        /// </summary>
        private static NativeErrorCode LearnTables(void* domain, bool classes)
        {
            Network network = FindDomain(domain);
            if (network == null)
            {
                return pending;
            }
            if (!network.Compiled)
            {
                return Fail(NativeErrorCode.NotCompiled);
            }
            if (!HasCases(network))
            {
                return Fail(NativeErrorCode.Usage);
            }
            List<Learner> learners = Learners(network, classes);
            if (learners == null)
            {
                return pending;
            }
            if (!Start(network, learners))
            {
                Restore(learners);
                return Fail(NativeErrorCode.InvalidProbabilityPotential);
            }
            Share(learners);
            double previous = double.NegativeInfinity;
            for (long iteration = 0; ; iteration++)
            {
                foreach (Learner l in learners)
                {
                    Array.Clear(l.Counts);
                    for (long j = 0; !l.Discrete && j < l.Rows; j++)
                    {
                        l.Sums[j] = new double[l.Betas.Count + 1];
                        l.Products[j] = new double[l.Betas.Count + 1, l.Betas.Count + 1];
                    }
                }
                double logLikelihood = ForEachCase(network, (tree, posterior, count) => Accumulate(learners, tree, posterior, count));
                if (double.IsNegativeInfinity(logLikelihood))
                {
                    Restore(learners);
                    return Fail(NativeErrorCode.InconsistencyOrUnderflow);
                }
                bool converged = iteration > 0 && logLikelihood - previous <= network.LogLikelihoodTolerance * Math.Abs(logLikelihood);
                if (converged || (network.MaxEMIterations > 0 && iteration == network.MaxEMIterations))
                {
                    break;
                }
                Maximise(learners);
                Share(learners);
                previous = logLikelihood;
            }
            foreach (Learner l in learners)
            {
                double[] experience = new double[l.Rows];
                for (long j = 0; j < l.Rows; j++)
                {
                    experience[j] = l.Experience[j];
                    for (int s = 0; s < l.States; s++)
                    {
                        experience[j] += l.Counts[j * l.States + s];
                    }
                }
                List<NodeObj> members = l.Members.ConvertAll(m => m.Node);
                SetExperience(l.Owner, members, experience);
                TableChanged(l.Owner.Table);
                foreach (NodeObj n in members)
                {
                    TableChanged(n.Table);
                }
            }
            return Ok();
        }

        /// <summary>
        /// Adapts the tables to adapt (see Groups; discrete nodes only) to the entered evidence,
        /// from their current tables (a class node's own), and writes each to the nodes that take
        /// it. With p_m(j) the probability given the evidence of configuration j of the parents
        /// of the m-th of the M nodes that take a table, p(j, s) the sum over them of the
        /// probability of j and state s, and p(j) that of p_m(j): with step 0, by fractional
        /// update: the experience n(j) fades by the fading factor f(j) in the measure of each
        /// p_m(j) (to n(j) times the product of the (1 - (1 - f(j)) p_m(j))), the counts n(j)
        /// t(j, s) take p(j, s) more, and the table becomes the counts over the experience. With
        /// a step a (0 &lt; a &lt;= 1), by one step of online EM with the nodes' mean: t(j, s)
        /// becomes (1 - a p(j) / M) t(j, s) + a p(j, s) / M, and the experience grows by p(j).
        /// For a node that takes its own table (M = 1) these are the usual updates. The
        /// experience and fading tables are the owner's. The domain must be compiled.
        /// </summary>
        private static NativeErrorCode Adapt(void* domain, double step, bool classes)
        {
            Network network = FindDomain(domain);
            if (network == null)
            {
                return pending;
            }
            if (!network.Compiled)
            {
                return Fail(NativeErrorCode.NotCompiled);
            }
            List<KeyValuePair<NodeObj, List<NodeObj>>> groups = Groups(network, classes, false);
            if (groups.Count == 0)
            {
                return Fail(NativeErrorCode.Usage);
            }
            Dictionary<JunctionTreeObj, Posterior> posteriors = new Dictionary<JunctionTreeObj, Posterior>();
            foreach (KeyValuePair<NodeObj, List<NodeObj>> group in groups)
            {
                foreach (NodeObj n in group.Value)
                {
                    JunctionTreeObj tree = TreeOf(n);
                    if (!posteriors.ContainsKey(tree))
                    {
                        Posterior posterior = Enumerate(tree, true);
                        if (!(posterior.Total > 0))
                        {
                            return Fail(NativeErrorCode.InconsistencyOrUnderflow);
                        }
                        posteriors[tree] = posterior;
                    }
                }
                NodeObj owner = group.Key;
                TableObj fading = HasFading(owner) ? Fading(owner) : null;
                for (long j = 0; fading != null && j < fading.Size; j++)
                {
                    if (!(fading.Data[j] >= 0 && fading.Data[j] <= 1))
                    {
                        return Fail(NativeErrorCode.Usage);
                    }
                }
                if (ExperienceCounts(owner, owner.Table.Size / owner.States) == null)
                {
                    return Fail(NativeErrorCode.Usage);
                }
                for (long e = 0; e < owner.Table.Size; e++)
                {
                    if (!(owner.Table.Data[e] >= 0) || double.IsInfinity(owner.Table.Data[e]))
                    {
                        return Fail(NativeErrorCode.InvalidProbabilityPotential);
                    }
                }
            }
            foreach (KeyValuePair<NodeObj, List<NodeObj>> group in groups)
            {
                NodeObj owner = group.Key;
                List<NodeObj> members = group.Value;
                TableObj table = owner.Table;
                int states = owner.States;
                long rows = table.Size / states;
                double[] family = new double[table.Size];
                double[][] parents = new double[members.Count][];
                for (int m = 0; m < members.Count; m++)
                {
                    JunctionTreeObj tree = TreeOf(members[m]);
                    Posterior posterior = posteriors[tree];
                    long[] entries = Entries(tree, members[m]);
                    parents[m] = new double[rows];
                    for (long i = 0; i < tree.Count; i++)
                    {
                        double p = posterior.Weight[i] / posterior.Total;
                        family[entries[i]] += p;
                        parents[m][entries[i] / states] += p;
                    }
                }
                NormaliseRows(table, states);
                double[] experience = ExperienceCounts(owner, rows);
                TableObj fading = HasFading(owner) ? Fading(owner) : null;
                for (long j = 0; j < rows; j++)
                {
                    double pj = 0;
                    for (int m = 0; m < members.Count; m++)
                    {
                        pj += parents[m][j];
                    }
                    if (step > 0)
                    {
                        for (int s = 0; s < states; s++)
                        {
                            long e = j * states + s;
                            table.Data[e] = (1 - step * pj / members.Count) * table.Data[e] + step * family[e] / members.Count;
                        }
                        experience[j] += pj;
                        continue;
                    }
                    double f = fading == null ? 1 : fading.Data[j];
                    double kept = experience[j];
                    for (int m = 0; m < members.Count; m++)
                    {
                        kept *= 1 - (1 - f) * parents[m][j];
                    }
                    if (!(kept + pj > 0))
                    {
                        continue;
                    }
                    for (int s = 0; s < states; s++)
                    {
                        long e = j * states + s;
                        table.Data[e] = (kept * table.Data[e] + family[e]) / (kept + pj);
                    }
                    experience[j] = kept + pj;
                }
                SetExperience(owner, members, experience);
                TableChanged(table);
                foreach (NodeObj n in members)
                {
                    ShareTable(owner, n);
                    TableChanged(n.Table);
                }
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
        private static NativeErrorCode FineTuneNB(void* domain, void* node)
        {
            Network network = FindDomain(domain);
            NodeObj target = Find<NodeObj>(node);
            if (network == null || target == null)
            {
                return pending;
            }
            if (target.Home != network || target.Category != NativeNodeCategory.Chance || !target.IsDiscrete)
            {
                return Fail(NativeErrorCode.Usage);
            }
            if (!network.Compiled)
            {
                return Fail(NativeErrorCode.NotCompiled);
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
                return Fail(NativeErrorCode.Usage);
            }
            JunctionTreeObj tree = TreeOf(target);
            List<NodeObj> tuned = target.Children.FindAll(n => n.Category == NativeNodeCategory.Chance && n.IsDiscrete);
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
                    return Fail(NativeErrorCode.InvalidProbabilityPotential);
                }
            }
            List<double[]> gradient;
            double score = ConditionalLikelihood(network, target, tuned, entries, out gradient);
            if (double.IsNegativeInfinity(score))
            {
                RestoreData(tuned, saved);
                return Fail(NativeErrorCode.InconsistencyOrUnderflow);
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
