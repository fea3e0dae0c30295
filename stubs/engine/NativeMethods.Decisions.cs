// Engine stand-in: decisions, utilities and policies. Expected
// utilities come from the propagation in Inference.cs; UpdatePolicies improves one decision's
// policy at a time, given the others, until none changes.
using System;
using System.Collections.Generic;

namespace BayesNet.Interop
{
    internal static unsafe partial class NativeMethods
    {
        /// <summary>
        /// The expected utility of state index of a chance or decision node (of choosing it, for a
        /// decision), or of a utility node (index 0).
        /// </summary>
        public static double GetNodeExpectedUtility(NativeRecord576* node, ulong index)
        {
            NodeObj n = FindPropagated(node);
            if (n == null)
            {
                return -1;
            }
            if (n.Category == NativeNodeCategory.Utility)
            {
                Ok();
                return n.Utility;
            }
            if (!n.IsDiscrete || index >= (ulong)n.States)
            {
                Fail(NativeErrorCode.Usage);
                return -1;
            }
            Ok();
            return n.StateUtility[index];
        }

        private static NodeObj FindUtility(void* node)
        {
            NodeObj n = FindPropagated(node);
            if (n != null && n.Category != NativeNodeCategory.Utility)
            {
                Fail(NativeErrorCode.Usage);
                return null;
            }
            return n;
        }

        public static double GetNodeVarianceOfUtility(NativeRecord576* node)
        {
            NodeObj n = FindUtility(node);
            if (n == null)
            {
                return -1;
            }
            Ok();
            return n.UtilityVariance;
        }

        public static double GetNodeMinUtility(NativeRecord576* node)
        {
            NodeObj n = FindUtility(node);
            if (n == null)
            {
                return -1;
            }
            Ok();
            return n.MinUtility;
        }

        public static double GetNodeMaxUtility(NativeRecord576* node)
        {
            NodeObj n = FindUtility(node);
            if (n == null)
            {
                return -1;
            }
            Ok();
            return n.MaxUtility;
        }

        /// <summary>
        /// The sum of the utility nodes' expected utilities.
        /// </summary>
        public static double GetModelStatistic(NativeRecord2112* domain)
        {
            Network network = FindCompiled(domain);
            if (network == null)
            {
                return 0;
            }
            double total = 0;
            foreach (JunctionTreeObj tree in network.Trees)
            {
                foreach (NodeObj u in tree.Utilities)
                {
                    total += u.Utility;
                }
            }
            Ok();
            return total;
        }

        /// <summary>
        /// Makes each decision's policy choose, for each configuration of its parents, the option
        /// with the highest expected utility given the evidence and the other policies; repeats
        /// until no policy changes, then propagates again.
        /// </summary>
        public static NativeErrorCode UpdateDomainPolicies(NativeRecord2112* domain)
        {
            Network network = FindCompiled(domain);
            if (network == null)
            {
                return pending;
            }
            List<NodeObj> decisions = Topological(network.Nodes).FindAll(n => n.Category == NativeNodeCategory.Decision);
            decisions.Reverse();
            bool changed = true;
            for (int pass = 0; changed && pass < 100; pass++)
            {
                changed = false;
                foreach (NodeObj d in decisions)
                {
                    changed |= ImprovePolicy(TreeOf(d), d);
                }
            }
            foreach (JunctionTreeObj tree in network.Trees)
            {
                NativeErrorCode result = Propagate(tree, tree.Equilibrium == NativeEquilibriumKind.Max ? NativeEquilibriumKind.Max : NativeEquilibriumKind.Sum, tree.Mode);
                if (result != NativeErrorCode.Ok)
                {
                    return Fail(result);
                }
            }
            return Ok();
        }

        private static bool ImprovePolicy(JunctionTreeObj tree, NodeObj d)
        {
            Posterior free = Enumerate(tree, true, null, d);
            List<NodeObj> nodes = PolicyNodes(d);
            List<NodeObj> parents = nodes.GetRange(0, nodes.Count - 1);
            long configurations = 1;
            foreach (NodeObj p in parents)
            {
                configurations *= p.States;
            }
            double[] utility = new double[configurations * d.States];
            double[] mass = new double[configurations * d.States];
            int[] states = new int[tree.Discrete.Count];
            for (long i = 0; i < tree.Count; i++)
            {
                if (free.Weight[i] > 0)
                {
                    Decode(tree, i, states);
                    long entry = EntryOf(tree, nodes, states);
                    mass[entry] += free.Weight[i];
                    utility[entry] += free.Weight[i] * free.Utility[i];
                }
            }
            double[] policy = new double[utility.Length];
            for (long c = 0; c < configurations; c++)
            {
                int best = 0;
                double bestUtility = double.NegativeInfinity;
                for (int s = 0; s < d.States; s++)
                {
                    long entry = c * d.States + s;
                    double expected = mass[entry] > 0 ? utility[entry] / mass[entry] : double.NegativeInfinity;
                    if (expected > bestUtility)
                    {
                        bestUtility = expected;
                        best = s;
                    }
                }
                policy[c * d.States + best] = 1;
            }
            bool changed = d.Policy == null || !System.Linq.Enumerable.SequenceEqual(policy, d.Policy);
            d.Policy = policy;
            return changed;
        }

        /// <summary>
        /// The parents of the decision whose observation can change its best choice: those not
        /// d-separated from the utility nodes below the decision by the decision and its other
        /// parents.
        /// </summary>
        private static List<NodeObj> RequisiteParents(NodeObj d)
        {
            List<NodeObj> utilities = d.Home.Nodes.FindAll(u => u.Category == NativeNodeCategory.Utility && Reaches(d, u));
            List<NodeObj> result = new List<NodeObj>();
            foreach (NodeObj p in d.Parents)
            {
                HashSet<NodeObj> given = new HashSet<NodeObj>(d.Parents);
                given.Remove(p);
                given.Add(d);
                if (utilities.Exists(u => Connected(p, u, given)))
                {
                    result.Add(p);
                }
            }
            return result;
        }

        /// <summary>
        /// Whether a and b are d-connected given the nodes in given: connected in the moral graph
        /// of the ancestors of a, b and given, once given is taken out.
        /// </summary>
        private static bool Connected(NodeObj a, NodeObj b, HashSet<NodeObj> given)
        {
            HashSet<NodeObj> ancestral = new HashSet<NodeObj>();
            Stack<NodeObj> open = new Stack<NodeObj>(given);
            open.Push(a);
            open.Push(b);
            while (open.Count > 0)
            {
                NodeObj n = open.Pop();
                if (ancestral.Add(n))
                {
                    n.Parents.ForEach(open.Push);
                }
            }
            Dictionary<NodeObj, HashSet<NodeObj>> moral = new Dictionary<NodeObj, HashSet<NodeObj>>();
            foreach (NodeObj n in ancestral)
            {
                moral[n] = new HashSet<NodeObj>();
            }
            foreach (NodeObj n in ancestral)
            {
                List<NodeObj> family = new List<NodeObj>(n.Parents);
                family.Add(n);
                foreach (NodeObj x in family)
                {
                    foreach (NodeObj y in family)
                    {
                        if (x != y)
                        {
                            moral[x].Add(y);
                        }
                    }
                }
            }
            HashSet<NodeObj> seen = new HashSet<NodeObj>();
            open.Push(a);
            while (open.Count > 0)
            {
                NodeObj n = open.Pop();
                if (n == b)
                {
                    return true;
                }
                if (!given.Contains(n) && seen.Add(n))
                {
                    foreach (NodeObj m in moral[n])
                    {
                        open.Push(m);
                    }
                }
            }
            return false;
        }

        private static NodeObj FindDecision(void* node)
        {
            NodeObj n = Find<NodeObj>(node);
            if (n != null && n.Category != NativeNodeCategory.Decision)
            {
                Fail(NativeErrorCode.Usage);
                return null;
            }
            return n;
        }

        public static void* GetNodeSummaryHandle(NativeRecord576* node)
        {
            NodeObj n = FindDecision(node);
            if (n == null)
            {
                return null;
            }
            Ok();
            return List(n, RequisiteParents(n));
        }

        /// <summary>
        /// The ancestors the decision's choice depends on: its requisite parents and, going up,
        /// the parents of each chance node met and the requisite parents of each decision met.
        /// </summary>
        public static void* GetNodeNextHandle(NativeRecord576* node)
        {
            NodeObj n = FindDecision(node);
            if (n == null)
            {
                return null;
            }
            List<NodeObj> result = new List<NodeObj>();
            Stack<NodeObj> open = new Stack<NodeObj>(RequisiteParents(n));
            while (open.Count > 0)
            {
                NodeObj a = open.Pop();
                if (!result.Contains(a))
                {
                    result.Add(a);
                    (a.Category == NativeNodeCategory.Decision ? RequisiteParents(a) : a.Parents).ForEach(open.Push);
                }
            }
            Ok();
            return List(n, n.Home.Nodes.FindAll(result.Contains));
        }
    }
}
