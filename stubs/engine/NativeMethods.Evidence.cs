// Engine stand-in: evidence, propagation and beliefs. The work is done
// in Inference.cs.
using System;
using System.Collections.Generic;

namespace BayesNet.Interop
{
    internal sealed partial class NodeObj
    {
        /// <summary>
        /// The entered evidence: a finding per state of a discrete node (null when there is
        /// none), or the value entered on a continuous node.
        /// </summary>
        public double[] Finding;
        public bool HasValue;
        public double Value;

        public bool EvidenceEntered
        {
            get { return Finding != null || HasValue; }
        }

        public bool EvidencePropagated
        {
            get { return PropagatedFinding != null || PropagatedHasValue; }
        }

        /// <summary>
        /// Whether the entered evidence is not the evidence the last propagation incorporated.
        /// </summary>
        public bool EvidenceToPropagate
        {
            get
            {
                if (HasValue != PropagatedHasValue || (HasValue && Value != PropagatedValue) || (Finding == null) != (PropagatedFinding == null))
                {
                    return true;
                }
                for (int s = 0; Finding != null && s < Finding.Length; s++)
                {
                    if (Finding[s] != PropagatedFinding[s])
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// A finding is likelihood evidence unless it singles out one state.
        /// </summary>
        public static bool IsLikelihood(double[] finding)
        {
            return finding != null && Array.FindAll(finding, f => f != 0).Length != 1;
        }
    }

    internal static unsafe partial class NativeMethods
    {
        /// <summary>
        /// A node of a compiled network with results; a node outside the junction trees (a
        /// utility or real-valued function node) has none.
        /// </summary>
        private static NodeObj FindPropagated(void* node)
        {
            NodeObj n = Find<NodeObj>(node);
            if (n == null)
            {
                return null;
            }
            if (!n.Home.Compiled)
            {
                Fail(NativeErrorCode.NotCompiled);
                return null;
            }
            if (TreeOf(n) == null)
            {
                Fail(NativeErrorCode.Usage);
                return null;
            }
            return n;
        }

        private static int Flag(void* node, Func<NodeObj, bool> test)
        {
            NodeObj n = Find<NodeObj>(node);
            if (n == null)
            {
                return -1;
            }
            Ok();
            return test(n) ? 1 : 0;
        }

        public static int NodeEvidenceIsEntered(NativeRecord576* node)
        {
            return Flag(node, n => n.EvidenceEntered);
        }

        public static int NodeEvidenceIsPropagated(NativeRecord576* node)
        {
            return Flag(node, n => n.EvidencePropagated);
        }

        public static int NodeEvidenceToPropagate(NativeRecord576* node)
        {
            return Flag(node, n => n.EvidenceToPropagate);
        }

        public static int NodeLikelihoodIsEntered(NativeRecord576* node)
        {
            return Flag(node, n => NodeObj.IsLikelihood(n.Finding));
        }

        public static int NodeLikelihoodIsPropagated(NativeRecord576* node)
        {
            return Flag(node, n => NodeObj.IsLikelihood(n.PropagatedFinding));
        }

        public static NativeErrorCode EnterNodeFinding(NativeRecord576* node, ulong index, double value)
        {
            NodeObj n = FindDiscrete(node);
            if (n == null)
            {
                return pending;
            }
            if (index >= (ulong)n.States || !(value >= 0))
            {
                return Fail(NativeErrorCode.Usage);
            }
            if (n.Finding == null)
            {
                n.Finding = new double[n.States];
                Array.Fill(n.Finding, 1.0);
            }
            n.Finding[index] = value;
            return Ok();
        }

        public static double GetNodeBelief(NativeRecord576* node, ulong index)
        {
            NodeObj n = FindPropagated(node);
            if (n == null)
            {
                return -1;
            }
            if (!n.IsDiscrete || index >= (ulong)n.States)
            {
                Fail(NativeErrorCode.Usage);
                return -1;
            }
            Ok();
            return n.Belief[index];
        }

        private static double FindingOf(void* node, ulong index, bool propagated)
        {
            NodeObj n = FindDiscrete(node);
            if (n == null)
            {
                return -1;
            }
            if (index >= (ulong)n.States)
            {
                Fail(NativeErrorCode.Usage);
                return -1;
            }
            double[] finding = propagated ? n.PropagatedFinding : n.Finding;
            Ok();
            return finding == null ? 1 : finding[index];
        }

        public static double GetNodeStateScore(NativeRecord576* node, ulong index)
        {
            return FindingOf(node, index, false);
        }

        public static double GetNodeValueScore(NativeRecord576* node, ulong index)
        {
            return FindingOf(node, index, true);
        }

        /// <summary>
        /// Retracts the evidence of a discrete or continuous node. A continuous node's value that
        /// a fast-retraction propagation incorporated can't be retracted until the network is
        /// initialised again.
        /// </summary>
        public static NativeErrorCode RetractNodeFindings(NativeRecord576* node)
        {
            NodeObj n = Find<NodeObj>(node);
            if (n == null)
            {
                return pending;
            }
            if (n.PropagatedHasValue && n.Home.Compiled && TreeOf(n).Mode == NativeEvidenceModeKind.FastRetraction)
            {
                return Fail(NativeErrorCode.CGEvidenceIncorporated);
            }
            n.Finding = null;
            n.HasValue = false;
            return Ok();
        }

        public static NativeErrorCode SelectNodeState(NativeRecord576* node, ulong index)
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
            n.Finding = new double[n.States];
            n.Finding[index] = 1;
            return Ok();
        }

        /// <summary>
        /// True when any node of the network, or of the tree, passes the test.
        /// </summary>
        private static int AnyNode(IEnumerable<NodeObj> nodes, Func<NodeObj, bool> test)
        {
            foreach (NodeObj n in nodes)
            {
                if (test(n))
                {
                    return 1;
                }
            }
            return 0;
        }

        private static int DomainFlag(void* domain, Func<NodeObj, bool> test)
        {
            Network network = Find<Network>(domain);
            if (network == null)
            {
                return -1;
            }
            Ok();
            return AnyNode(network.Nodes, test);
        }

        private static int TreeFlag(void* sample, Func<JunctionTreeObj, bool> test)
        {
            JunctionTreeObj tree = Find<JunctionTreeObj>(sample);
            if (tree == null)
            {
                return -1;
            }
            Ok();
            return test(tree) ? 1 : 0;
        }

        /// <summary>
        /// For a question about the whole network: true when every junction tree passes the test
        /// (false when there are none).
        /// </summary>
        private static int AllTrees(void* domain, Func<JunctionTreeObj, bool> test)
        {
            Network network = Find<Network>(domain);
            if (network == null)
            {
                return -1;
            }
            Ok();
            return network.Compiled && network.Trees.TrueForAll(t => test(t)) ? 1 : 0;
        }

        public static int DomainCgEvidenceIsPropagated(NativeRecord2112* domain)
        {
            return DomainFlag(domain, n => n.PropagatedHasValue);
        }

        public static int DomainEquilibriumIs(NativeRecord2112* domain, NativeEquilibriumKind equilibrium)
        {
            return AllTrees(domain, t => t.Equilibrium == equilibrium);
        }

        public static int DomainEvidenceIsPropagated(NativeRecord2112* domain)
        {
            return DomainFlag(domain, n => n.EvidencePropagated);
        }

        public static int DomainEvidenceModeIs(NativeRecord2112* domain, NativeEvidenceModeKind option)
        {
            return AllTrees(domain, t => t.Mode == option);
        }

        public static int DomainEvidenceToPropagate(NativeRecord2112* domain)
        {
            return DomainFlag(domain, n => n.EvidenceToPropagate);
        }

        /// <summary>
        /// The product over the junction trees.
        /// </summary>
        private static double Product(void* domain, Func<JunctionTreeObj, double> value, bool log)
        {
            Network network = FindCompiled(domain);
            if (network == null)
            {
                return -1;
            }
            double result = log ? 0 : 1;
            foreach (JunctionTreeObj tree in network.Trees)
            {
                result = log ? result + value(tree) : result * value(tree);
            }
            Ok();
            return result;
        }

        /// <summary>
        /// The product of the prior probabilities of each node's evidence over the probability of
        /// all the evidence together: above one, the findings conflict.
        /// </summary>
        public static double GetDomainConflict(NativeRecord2112* domain)
        {
            return Product(domain, t => t.Conflict, false);
        }

        public static double GetDomainLogNormalizationConstant(NativeRecord2112* domain)
        {
            return Product(domain, t => t.LogNormalization, true);
        }

        public static double GetModelNormalizedValue(NativeRecord2112* domain)
        {
            return Product(domain, t => t.Normalization, false);
        }

        /// <summary>
        /// The joint distribution of the given nodes given the evidence: a table over the
        /// discrete ones, with the means and covariances of the continuous ones in each of their
        /// configurations. Nodes of different junction trees are independent.
        /// </summary>
        public static NativeBlock128* FindModelMatrix(NativeRecord2112* domain, NativeRecord576** nodes)
        {
            Network network = FindCompiled(domain);
            List<NodeObj> list = Nodes(nodes);
            if (network == null || list == null)
            {
                return null;
            }
            if (list.Count == 0 || list.Exists(n => n.Home != network || TreeOf(n) == null || n.Category == NativeNodeCategory.Utility) || new HashSet<NodeObj>(list).Count != list.Count)
            {
                Fail(NativeErrorCode.Usage);
                return null;
            }
            List<NodeObj> discrete = list.FindAll(n => n.IsDiscrete);
            List<NodeObj> continuous = list.FindAll(n => !n.IsDiscrete);
            TableObj table = NewTable(discrete, continuous);
            for (long g = 0; g < table.Size; g++)
            {
                table.Data[g] = 1;
            }
            foreach (JunctionTreeObj tree in network.Trees)
            {
                List<NodeObj> treeDiscrete = discrete.FindAll(n => TreeOf(n) == tree);
                List<NodeObj> treeContinuous = continuous.FindAll(n => TreeOf(n) == tree);
                if (treeDiscrete.Count + treeContinuous.Count == 0)
                {
                    continue;
                }
                TableObj part = Marginal(tree, treeDiscrete, treeContinuous);
                int[] states = new int[treeDiscrete.Count];
                for (long g = 0; g < table.Size; g++)
                {
                    int[] all = table.ConfigurationOf(g);
                    for (int k = 0; k < states.Length; k++)
                    {
                        states[k] = all[discrete.IndexOf(treeDiscrete[k])];
                    }
                    long i = part.IndexOf(states);
                    table.Data[g] *= part.Data[i];
                    for (int k = 0; k < treeContinuous.Count; k++)
                    {
                        int kk = continuous.IndexOf(treeContinuous[k]);
                        table.Mean[g, kk] = part.Mean[i, k];
                        for (int l = 0; l < treeContinuous.Count; l++)
                        {
                            table.Covariance[g, kk, continuous.IndexOf(treeContinuous[l])] = part.Covariance[i, k, l];
                        }
                    }
                }
                ReleaseTable(part);
            }
            Ok();
            return (NativeBlock128*)table.Self;
        }

        private static TableObj Marginal(JunctionTreeObj tree, List<NodeObj> discrete, List<NodeObj> continuous)
        {
            Posterior posterior = tree.Last;
            TableObj table = NewTable(discrete, continuous);
            int m = continuous.Count;
            int[] positions = continuous.ConvertAll(tree.Continuous.IndexOf).ToArray();
            int[] states = new int[tree.Discrete.Count];
            double[] mass = new double[table.Size];
            for (long i = 0; i < tree.Count; i++)
            {
                double w = posterior.Weight[i];
                if (w <= 0)
                {
                    continue;
                }
                Decode(tree, i, states);
                long g = EntryOf(tree, discrete, states);
                mass[g] += w;
                for (int k = 0; k < m; k++)
                {
                    double mu = posterior.Mean[i][positions[k]];
                    table.Mean[g, k] += w * mu;
                    for (int l = 0; l < m; l++)
                    {
                        table.Covariance[g, k, l] += w * (posterior.Covariance[i][positions[k], positions[l]] + mu * posterior.Mean[i][positions[l]]);
                    }
                }
            }
            for (long g = 0; g < table.Size; g++)
            {
                table.Data[g] = mass[g] / posterior.Total;
                if (mass[g] <= 0)
                {
                    continue;
                }
                for (int k = 0; k < m; k++)
                {
                    table.Mean[g, k] /= mass[g];
                }
                for (int k = 0; k < m; k++)
                {
                    for (int l = 0; l < m; l++)
                    {
                        table.Covariance[g, k, l] = table.Covariance[g, k, l] / mass[g] - table.Mean[g, k] * table.Mean[g, l];
                    }
                }
            }
            return table;
        }

        public static NativeErrorCode InitializeDomain(NativeRecord2112* domain)
        {
            Network network = FindCompiled(domain);
            if (network == null)
            {
                return pending;
            }
            foreach (JunctionTreeObj tree in network.Trees)
            {
                Restore(tree, tree.Memory);
            }
            return Ok();
        }

        public static int DomainLikelihoodIsPropagated(NativeRecord2112* domain)
        {
            return DomainFlag(domain, n => NodeObj.IsLikelihood(n.PropagatedFinding));
        }

        /// <summary>
        /// Propagates every junction tree; if the evidence is impossible in one, nothing changes.
        /// </summary>
        public static NativeErrorCode PropagateDomain(NativeRecord2112* domain, NativeEquilibriumKind phase, NativeEvidenceModeKind option)
        {
            Network network = FindCompiled(domain);
            if (network == null)
            {
                return pending;
            }
            List<Snapshot> before = network.Trees.ConvertAll(Save);
            foreach (JunctionTreeObj tree in network.Trees)
            {
                NativeErrorCode result = Propagate(tree, phase, option);
                if (result != NativeErrorCode.Ok)
                {
                    for (int i = 0; i < network.Trees.Count; i++)
                    {
                        Restore(network.Trees[i], before[i]);
                    }
                    return Fail(result);
                }
            }
            return Ok();
        }

        public static NativeErrorCode ResetDomainInferenceEngine(NativeRecord2112* domain)
        {
            Network network = FindCompiled(domain);
            if (network == null)
            {
                return pending;
            }
            foreach (JunctionTreeObj tree in network.Trees)
            {
                Initialise(tree);
            }
            return Ok();
        }

        public static NativeErrorCode RetractDomainFindings(NativeRecord2112* domain)
        {
            Network network = Find<Network>(domain);
            if (network == null)
            {
                return pending;
            }
            foreach (NodeObj n in network.Nodes)
            {
                if (n.PropagatedHasValue && network.Compiled && TreeOf(n).Mode == NativeEvidenceModeKind.FastRetraction)
                {
                    return Fail(NativeErrorCode.CGEvidenceIncorporated);
                }
            }
            foreach (NodeObj n in network.Nodes)
            {
                n.Finding = null;
                n.HasValue = false;
            }
            return Ok();
        }

        public static NativeErrorCode SaveDomainToMemory(NativeRecord2112* domain)
        {
            Network network = FindCompiled(domain);
            if (network == null)
            {
                return pending;
            }
            foreach (JunctionTreeObj tree in network.Trees)
            {
                tree.Memory = Save(tree);
            }
            return Ok();
        }

        public static int DomainTablesToPropagate(NativeRecord2112* domain)
        {
            Network network = Find<Network>(domain);
            if (network == null)
            {
                return -1;
            }
            Ok();
            return network.Trees.Exists(t => t.TablesChanged) ? 1 : 0;
        }

        public static int JunctionTreeCgEvidenceIsPropagated(NativeRecord232* sample)
        {
            return TreeFlag(sample, t => AnyNode(t.Continuous, n => n.PropagatedHasValue) == 1);
        }

        public static int JunctionTreeEquilibriumIs(NativeRecord232* sample, NativeEquilibriumKind phase)
        {
            return TreeFlag(sample, t => t.Equilibrium == phase);
        }

        public static int JunctionTreeEvidenceIsPropagated(NativeRecord232* sample)
        {
            return TreeFlag(sample, t => AnyNode(t.Nodes, n => n.EvidencePropagated) == 1);
        }

        public static int JunctionTreeEvidenceModeIs(NativeRecord232* sample, NativeEvidenceModeKind option)
        {
            return TreeFlag(sample, t => t.Mode == option);
        }

        public static int JunctionTreeEvidenceToPropagate(NativeRecord232* sample)
        {
            return TreeFlag(sample, t => AnyNode(t.Nodes, n => n.EvidenceToPropagate) == 1);
        }

        public static double GetSampleScore(NativeRecord232* sample)
        {
            JunctionTreeObj tree = Find<JunctionTreeObj>(sample);
            if (tree == null)
            {
                return -1;
            }
            Ok();
            return tree.Conflict;
        }

        public static int JunctionTreeLikelihoodIsPropagated(NativeRecord232* sample)
        {
            return TreeFlag(sample, t => AnyNode(t.Nodes, n => NodeObj.IsLikelihood(n.PropagatedFinding)) == 1);
        }

        public static NativeErrorCode PropagateJunctionTree(NativeRecord232* sample, NativeEquilibriumKind phase, NativeEvidenceModeKind option)
        {
            JunctionTreeObj tree = Find<JunctionTreeObj>(sample);
            if (tree == null)
            {
                return pending;
            }
            NativeErrorCode result = Propagate(tree, phase, option);
            return result == NativeErrorCode.Ok ? Ok() : Fail(result);
        }

        public static int JunctionTreeTablesToPropagate(NativeRecord232* sample)
        {
            return TreeFlag(sample, t => t.TablesChanged);
        }

        /// <summary>
        /// The smallest value whose cumulative belief reaches the probability: a numbered node's
        /// state value; for an interval node, interpolated within the interval, taken as uniform.
        /// </summary>
        public static double GetNodeTableScore(NativeRecord576* node, double value)
        {
            NodeObj n = FindPropagated(node);
            if (n == null)
            {
                return -1;
            }
            if (!n.IsDiscrete || (n.Subtype != NativeNodeSubtype.Numbered && n.Subtype != NativeNodeSubtype.Interval) || !(value > 0 && value < 1))
            {
                Fail(NativeErrorCode.Usage);
                return -1;
            }
            double cumulative = 0;
            for (int s = 0; s < n.States; s++)
            {
                double next = cumulative + n.Belief[s];
                if (next >= value && n.Belief[s] > 0)
                {
                    Ok();
                    if (n.Subtype == NativeNodeSubtype.Numbered)
                    {
                        return n.StateValues[s];
                    }
                    double low = n.StateValues[s], high = n.StateValues[s + 1];
                    return low + (value - cumulative) / n.Belief[s] * (high - low);
                }
                cumulative = next;
            }
            Fail(NativeErrorCode.Usage);
            return -1;
        }
    }
}
