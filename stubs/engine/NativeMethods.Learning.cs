// Engine stand-in: cases & learning. A domain keeps a store of cases:
// each case has a count (its weight) and, for each node that takes case data (a discrete node or
// a continuous chance node), a state or a value, or nothing. Learning works from those cases:
// LearningEM.cs holds EM, the log-likelihood and adaptation, LearningStructure.cs the structure
// learning, LearningCaseFiles.cs the case files and the cases taken from data sets.
//
// Experience and fading tables are made when the user first asks for them, over the node's
// discrete parents (in parent order): an experience table starts at zero counts, a fading table
// at factor 1 (no fading). They are the user's to delete like any other table; deleting one takes
// it from the node. The nodes that have an experience table are the ones EM and adaptation learn;
// learning and adapting class tables learn instead, for the nodes of a domain copied from one
// class node, that class node's table (when it or one of them has an experience table), with the
// class node's experience and fading tables, and write it to them all.
using System.Collections.Generic;

namespace BayesNet.Interop
{
    internal sealed partial class Network
    {
        /// <summary>
        /// The count of each case; the cases' data is kept by the nodes (NodeObj.CaseData).
        /// </summary>
        public List<double> CaseCounts = new List<double>();

        /// <summary>
        /// EM stops after this many iterations (0: no limit), or when an iteration raises the
        /// log-likelihood by no more than the tolerance times its size.
        /// </summary>
        public long MaxEMIterations;
        public double LogLikelihoodTolerance = 1e-4;
        public long EMConcurrencyLevel = 1;
        public double SignificanceLevel = 0.05;
        public double NBLearningRate = 0.01;
        public long NBIterationsLimit = 100;
    }

    internal sealed partial class NodeObj
    {
        /// <summary>
        /// The node's entry in each case: the state of a discrete node or the value of a
        /// continuous one; NaN when unset. Padded to the number of cases when read (see CaseData).
        /// </summary>
        public List<double> CaseData = new List<double>();
        public TableObj Experience;
        public TableObj Fading;
    }

    internal static unsafe partial class NativeMethods
    {
        // The case store.

        /// <summary>
        /// A domain (not a class), or null with the error pending.
        /// </summary>
        private static Network FindDomain(void* domain)
        {
            Network network = Find<Network>(domain);
            if (network != null && network.IsClass)
            {
                Fail(NativeErrorCode.Usage);
                return null;
            }
            return network;
        }

        private static bool TakesCases(NodeObj n)
        {
            return n.Category != NativeNodeCategory.Instance && n.Category != NativeNodeCategory.Utility && (n.IsDiscrete || (n.Kind == NativeNodeKind.Continuous && n.Category == NativeNodeCategory.Chance));
        }

        /// <summary>
        /// The node's entries, one for each case of its network.
        /// </summary>
        private static List<double> CaseData(NodeObj n)
        {
            int count = n.Home.CaseCounts.Count;
            if (n.CaseData.Count > count)
            {
                n.CaseData.RemoveRange(count, n.CaseData.Count - count);
            }
            while (n.CaseData.Count < count)
            {
                n.CaseData.Add(double.NaN);
            }
            return n.CaseData;
        }

        /// <summary>
        /// The state of a discrete node in case c, or -1 when it has none (or one the node no
        /// longer has).
        /// </summary>
        private static int CaseState(NodeObj n, int c)
        {
            double entry = CaseData(n)[c];
            return double.IsNaN(entry) || entry >= n.States ? -1 : (int)entry;
        }

        private static bool CaseIsSet(NodeObj n, int c)
        {
            return n.IsDiscrete ? CaseState(n, c) >= 0 : !double.IsNaN(CaseData(n)[c]);
        }

        /// <summary>
        /// The node, when it takes case data of the kind asked for (discrete, continuous or
        /// either) and its network has case c; otherwise null with the error pending.
        /// </summary>
        private static NodeObj FindCase(void* node, ulong c, bool? discrete)
        {
            NodeObj n = Find<NodeObj>(node);
            if (n == null)
            {
                return null;
            }
            if (!TakesCases(n) || (discrete.HasValue && n.IsDiscrete != discrete.Value) || n.Home.IsClass || c >= (ulong)n.Home.CaseCounts.Count)
            {
                Fail(NativeErrorCode.Usage);
                return null;
            }
            return n;
        }

        /// <summary>
        /// Whether the node has an entry in case c.
        /// </summary>
        public static int NodeCaseIsSet(NativeRecord576* node, ulong index)
        {
            NodeObj n = FindCase(node, index, null);
            if (n == null)
            {
                return -1;
            }
            Ok();
            return CaseIsSet(n, (int)index) ? 1 : 0;
        }

        /// <summary>
        /// The state of a discrete node in case c.
        /// </summary>
        public static long GetNodeStateOrdinal(NativeRecord576* node, ulong index)
        {
            NodeObj n = FindCase(node, index, true);
            if (n == null)
            {
                return -1;
            }
            int state = CaseState(n, (int)index);
            if (state < 0)
            {
                Fail(NativeErrorCode.NoValue);
                return -1;
            }
            Ok();
            return state;
        }

        /// <summary>
        /// Sets the state of a discrete node in case first to second.
        /// </summary>
        public static NativeErrorCode SetNodeCaseState(NativeRecord576* node, ulong first, ulong second)
        {
            NodeObj n = FindCase(node, first, true);
            if (n == null)
            {
                return pending;
            }
            if (second >= (ulong)n.States)
            {
                return Fail(NativeErrorCode.CaseStateTooLarge);
            }
            CaseData(n)[(int)first] = second;
            return Ok();
        }

        /// <summary>
        /// Removes the node's entry from case c.
        /// </summary>
        public static NativeErrorCode UnsetNodeCase(NativeRecord576* node, ulong index)
        {
            NodeObj n = FindCase(node, index, null);
            if (n == null)
            {
                return pending;
            }
            CaseData(n)[(int)index] = double.NaN;
            return Ok();
        }

        /// <summary>
        /// The value of a continuous node in case c.
        /// </summary>
        public static double GetNodeCaseValue(NativeRecord576* node, ulong index)
        {
            NodeObj n = FindCase(node, index, false);
            if (n == null)
            {
                return -1;
            }
            double value = CaseData(n)[(int)index];
            if (double.IsNaN(value))
            {
                Fail(NativeErrorCode.NoValue);
                return -1;
            }
            Ok();
            return value;
        }

        /// <summary>
        /// Sets the value of a continuous node in case c; the value must be finite.
        /// </summary>
        public static NativeErrorCode SetNodeCaseValue(NativeRecord576* node, ulong index, double value)
        {
            NodeObj n = FindCase(node, index, false);
            if (n == null)
            {
                return pending;
            }
            if (double.IsNaN(value) || double.IsInfinity(value))
            {
                return Fail(NativeErrorCode.Usage);
            }
            CaseData(n)[(int)index] = value;
            return Ok();
        }

        /// <summary>
        /// Appends a case with no entries and count 1; returns its index.
        /// </summary>
        public static long NewDomainCase(NativeRecord2112* domain)
        {
            Network network = FindDomain(domain);
            if (network == null)
            {
                return -1;
            }
            network.CaseCounts.Add(1);
            Ok();
            return network.CaseCounts.Count - 1;
        }

        public static long GetModelIdentifier(NativeRecord2112* domain)
        {
            Network network = FindDomain(domain);
            if (network == null)
            {
                return -1;
            }
            Ok();
            return network.CaseCounts.Count;
        }

        /// <summary>
        /// Sets the number of cases: the cases beyond it go, new ones have no entries and count 1.
        /// </summary>
        public static NativeErrorCode SetDomainNumberOfCases(NativeRecord2112* domain, ulong index)
        {
            Network network = FindDomain(domain);
            if (network == null)
            {
                return pending;
            }
            if (index > int.MaxValue)
            {
                return Fail(NativeErrorCode.Usage);
            }
            int count = (int)index;
            if (count < network.CaseCounts.Count)
            {
                network.CaseCounts.RemoveRange(count, network.CaseCounts.Count - count);
                foreach (NodeObj n in network.Nodes)
                {
                    CaseData(n);
                }
            }
            while (network.CaseCounts.Count < count)
            {
                network.CaseCounts.Add(1);
            }
            return Ok();
        }

        /// <summary>
        /// The domain, when it has case c; otherwise null with the usage error pending.
        /// </summary>
        private static Network FindDomainCase(void* domain, ulong c)
        {
            Network network = FindDomain(domain);
            if (network != null && c >= (ulong)network.CaseCounts.Count)
            {
                Fail(NativeErrorCode.Usage);
                return null;
            }
            return network;
        }

        public static double GetModelWeightAt(NativeRecord2112* domain, ulong index)
        {
            Network network = FindDomainCase(domain, index);
            if (network == null)
            {
                return -1;
            }
            Ok();
            return network.CaseCounts[(int)index];
        }

        /// <summary>
        /// Sets the count of case c; a count is finite and not negative.
        /// </summary>
        public static NativeErrorCode SetDomainCaseCount(NativeRecord2112* domain, ulong index, double value)
        {
            Network network = FindDomainCase(domain, index);
            if (network == null)
            {
                return pending;
            }
            if (!(value >= 0) || double.IsInfinity(value))
            {
                return Fail(NativeErrorCode.Usage);
            }
            network.CaseCounts[(int)index] = value;
            return Ok();
        }

        /// <summary>
        /// Enters case c as evidence: each node with an entry in it gets that state selected, or
        /// that value entered; the evidence of the other nodes stays.
        /// </summary>
        public static NativeErrorCode EnterDomainCase(NativeRecord2112* domain, ulong case_index)
        {
            Network network = FindDomainCase(domain, case_index);
            if (network == null)
            {
                return pending;
            }
            int c = (int)case_index;
            foreach (NodeObj n in network.Nodes)
            {
                if (!TakesCases(n) || !CaseIsSet(n, c))
                {
                    continue;
                }
                if (n.IsDiscrete)
                {
                    n.Finding = new double[n.States];
                    n.Finding[CaseState(n, c)] = 1;
                }
                else
                {
                    n.HasValue = true;
                    n.Value = CaseData(n)[c];
                }
            }
            return Ok();
        }

        // Settings.

        public static long GetModelSize(NativeRecord2112* domain)
        {
            Network network = Find<Network>(domain);
            if (network == null)
            {
                return -1;
            }
            Ok();
            return network.EMConcurrencyLevel;
        }

        /// <summary>
        /// The number of threads EM may use; at least 1. The stand-in computes the same result
        /// with any number, on one thread.
        /// </summary>
        public static NativeErrorCode SetDomainEMConcurrencyLevel(NativeRecord2112* domain, ulong index)
        {
            Network network = Find<Network>(domain);
            if (network == null)
            {
                return pending;
            }
            if (index == 0 || index > long.MaxValue)
            {
                return Fail(NativeErrorCode.Usage);
            }
            network.EMConcurrencyLevel = (long)index;
            return Ok();
        }

        public static double GetDomainLogLikelihoodTolerance(NativeRecord2112* domain)
        {
            Network network = Find<Network>(domain);
            if (network == null)
            {
                return -1;
            }
            Ok();
            return network.LogLikelihoodTolerance;
        }

        public static NativeErrorCode SetDomainLogLikelihoodTolerance(NativeRecord2112* domain, double value)
        {
            Network network = Find<Network>(domain);
            if (network == null)
            {
                return pending;
            }
            if (!(value >= 0) || double.IsInfinity(value))
            {
                return Fail(NativeErrorCode.Usage);
            }
            network.LogLikelihoodTolerance = value;
            return Ok();
        }

        public static long GetModelOrdinal(NativeRecord2112* domain)
        {
            Network network = Find<Network>(domain);
            if (network == null)
            {
                return -1;
            }
            Ok();
            return network.MaxEMIterations;
        }

        /// <summary>
        /// The most EM iterations; 0 sets no limit.
        /// </summary>
        public static NativeErrorCode SetDomainMaxNumberOfEMIterations(NativeRecord2112* domain, ulong index)
        {
            Network network = Find<Network>(domain);
            if (network == null)
            {
                return pending;
            }
            if (index > long.MaxValue)
            {
                return Fail(NativeErrorCode.Usage);
            }
            network.MaxEMIterations = (long)index;
            return Ok();
        }

        public static double GetDomainSignificanceLevel(NativeRecord2112* domain)
        {
            Network network = Find<Network>(domain);
            if (network == null)
            {
                return -1;
            }
            Ok();
            return network.SignificanceLevel;
        }

        /// <summary>
        /// The significance level of the independence tests of structure learning, strictly
        /// between 0 and 1.
        /// </summary>
        public static NativeErrorCode SetDomainSignificanceLevel(NativeRecord2112* domain, double value)
        {
            Network network = Find<Network>(domain);
            if (network == null)
            {
                return pending;
            }
            if (!(value > 0 && value < 1))
            {
                return Fail(NativeErrorCode.Usage);
            }
            network.SignificanceLevel = value;
            return Ok();
        }

        /// <summary>
        /// The step size of naive Bayes fine-tuning; positive and finite.
        /// </summary>
        public static NativeErrorCode SetDomainNBFineTuneLearningRate(NativeRecord2112* domain, double value)
        {
            Network network = Find<Network>(domain);
            if (network == null)
            {
                return pending;
            }
            if (!(value > 0) || double.IsInfinity(value))
            {
                return Fail(NativeErrorCode.Usage);
            }
            network.NBLearningRate = value;
            return Ok();
        }

        public static double GetModelThreshold(NativeRecord2112* domain)
        {
            Network network = Find<Network>(domain);
            if (network == null)
            {
                return -1;
            }
            Ok();
            return network.NBLearningRate;
        }

        /// <summary>
        /// The most iterations of naive Bayes fine-tuning; at least 1.
        /// </summary>
        public static NativeErrorCode SetDomainNBFineTuneIterationsLimit(NativeRecord2112* domain, ulong index)
        {
            Network network = Find<Network>(domain);
            if (network == null)
            {
                return pending;
            }
            if (index == 0 || index > long.MaxValue)
            {
                return Fail(NativeErrorCode.Usage);
            }
            network.NBIterationsLimit = (long)index;
            return Ok();
        }

        public static long GetModelOffset(NativeRecord2112* domain)
        {
            Network network = Find<Network>(domain);
            if (network == null)
            {
                return -1;
            }
            Ok();
            return network.NBIterationsLimit;
        }

        // Experience and fading tables.

        private static bool HasExperience(NodeObj n)
        {
            return n.Experience != null && n.Experience.Self != null;
        }

        private static bool HasFading(NodeObj n)
        {
            return n.Fading != null && n.Fading.Self != null;
        }

        /// <summary>
        /// Makes the table, or lays it out again when the node's discrete parents have changed;
        /// entries a new layout adds start at fill.
        /// </summary>
        private static TableObj ParentTable(NodeObj n, ref TableObj table, double fill)
        {
            List<NodeObj> parents = n.Parents.FindAll(p => p.IsDiscrete);
            if (table == null || table.Self == null)
            {
                table = NewTable(parents, new List<NodeObj>());
                for (long i = 0; i < table.Size; i++)
                {
                    table.Data[i] = fill;
                }
                return table;
            }
            bool same = table.Nodes.Count == parents.Count;
            for (int k = 0; k < parents.Count && same; k++)
            {
                same = table.Nodes[k] == parents[k] && table.Dims[k] == parents[k].States;
            }
            if (!same)
            {
                // Reshape leaves new entries zero: shift by fill so that they come out at fill.
                for (long i = 0; i < table.Size; i++)
                {
                    table.Data[i] -= fill;
                }
                Reshape(table, parents);
                for (long i = 0; i < table.Size; i++)
                {
                    table.Data[i] += fill;
                }
            }
            return table;
        }

        private static TableObj Experience(NodeObj n)
        {
            return ParentTable(n, ref n.Experience, 0);
        }

        private static TableObj Fading(NodeObj n)
        {
            return ParentTable(n, ref n.Fading, 1);
        }

        /// <summary>
        /// A discrete or continuous chance node (of a domain or a class), or null with the usage
        /// error pending.
        /// </summary>
        private static NodeObj FindLearnable(void* node, bool continuousToo)
        {
            NodeObj n = Find<NodeObj>(node);
            if (n != null && (n.Category != NativeNodeCategory.Chance || !(n.IsDiscrete || (continuousToo && n.Kind == NativeNodeKind.Continuous))))
            {
                Fail(NativeErrorCode.Usage);
                return null;
            }
            return n;
        }

        /// <summary>
        /// The experience table, made when the node has none.
        /// </summary>
        public static void* GetTableHeaderHandle(NativeRecord576* node)
        {
            NodeObj n = FindLearnable(node, true);
            if (n == null)
            {
                return null;
            }
            Ok();
            return Experience(n).Self;
        }

        /// <summary>
        /// The fading table, made when the node has none.
        /// </summary>
        public static void* GetTableFooterHandle(NativeRecord576* node)
        {
            NodeObj n = FindLearnable(node, false);
            if (n == null)
            {
                return null;
            }
            Ok();
            return Fading(n).Self;
        }

        public static int NodeHasExperienceTable(NativeRecord576* node)
        {
            NodeObj n = FindLearnable(node, true);
            if (n == null)
            {
                return -1;
            }
            Ok();
            return HasExperience(n) ? 1 : 0;
        }

        public static int NodeHasFadingTable(NativeRecord576* node)
        {
            NodeObj n = FindLearnable(node, false);
            if (n == null)
            {
                return -1;
            }
            Ok();
            return HasFading(n) ? 1 : 0;
        }

        // Learning: see LearningEM.cs and LearningStructure.cs.

        public static NativeErrorCode LearnDomainTables(NativeRecord2112* domain)
        {
            return LearnTables(domain, false);
        }

        /// <summary>
        /// Learns the class tables from the cases: EM as LearnTables, where the nodes of a domain
        /// unfolded from a class that were copied from one class node pool their expected counts
        /// into that class node's table, which they then all take.
        /// </summary>
        public static NativeErrorCode LearnDomainClassTables(NativeRecord2112* domain)
        {
            return LearnTables(domain, true);
        }

        public static double GetDomainLogLikelihood(NativeRecord2112* domain)
        {
            return Score(domain, 0);
        }

        public static double GetDomainAIC(NativeRecord2112* domain)
        {
            return Score(domain, 1);
        }

        public static double GetDomainBIC(NativeRecord2112* domain)
        {
            return Score(domain, 2);
        }

        public static NativeErrorCode AdaptDomain(NativeRecord2112* domain)
        {
            return Adapt(domain, 0, false);
        }

        /// <summary>
        /// Adapts the class tables to the entered evidence by fractional update, the nodes copied
        /// from one class node pooling their counts into its table (see Adapt).
        /// </summary>
        public static NativeErrorCode AdaptDomainClassTablesUsingFractionalUpdate(NativeRecord2112* domain)
        {
            return Adapt(domain, 0, true);
        }

        /// <summary>
        /// Adapts the class tables to the entered evidence by one step of online EM with step size
        /// value (0 &lt; value &lt;= 1), the nodes copied from one class node sharing its table.
        /// </summary>
        public static NativeErrorCode AdaptDomainClassTablesUsingOnlineEM(NativeRecord2112* domain, double value)
        {
            if (!(value > 0 && value <= 1))
            {
                return Fail(NativeErrorCode.Usage);
            }
            return Adapt(domain, value, true);
        }

        public static NativeErrorCode LearnDomainStructure(NativeRecord2112* domain)
        {
            return LearnStructure(domain);
        }

        public static NativeErrorCode LearnDomainTreeStructure(NativeRecord2112* domain, NativeRecord576* first, NativeRecord576* second)
        {
            return LearnTree(domain, first, second);
        }

        public static NativeErrorCode LearnDomainHNBStructure(NativeRecord2112* domain, NativeRecord576* node)
        {
            return LearnHNB(domain, node);
        }

        public static NativeErrorCode FineTuneDomainNBTables(NativeRecord2112* domain, NativeRecord576* node)
        {
            return FineTuneNB(domain, node);
        }

        // Cases from data sets: see LearningCaseFiles.cs.

        public static void* GetModelColumnHandle(NativeRecord2112* domain, NativeBlock80* data_set, ulong column)
        {
            return ColumnNode(domain, data_set, column);
        }

        public static NativeErrorCode AddDomainCases(NativeRecord2112* domain, NativeBlock80* data_set, ulong first_row, ulong row_count)
        {
            return AddCases(domain, data_set, first_row, row_count);
        }

        public static NativeErrorCode FindModelByDataNodes(NativeRecord2112* domain, NativeRecord576** nodes)
        {
            return Fail(NativeErrorCode.Usage);
        }
    }
}
