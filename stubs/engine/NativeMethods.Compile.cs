// Engine stand-in: triangulation, compilation, junction trees and cliques. The work is done in
// Inference.cs.
using System.Collections.Generic;

namespace BayesNet.Interop
{
    internal static unsafe partial class NativeMethods
    {
        private static Network FindCompiled(void* domain)
        {
            Network network = Find<Network>(domain);
            if (network != null && !network.Compiled)
            {
                Fail(NativeErrorCode.NotCompiled);
                return null;
            }
            return network;
        }

        private static List<NodeObj> Nodes(NativeRecord576** nodes)
        {
            List<NodeObj> result = new List<NodeObj>();
            for (NativeRecord576** n = nodes; *n != null; n++)
            {
                NodeObj node = Find<NodeObj>(*n);
                if (node == null)
                {
                    return null;
                }
                result.Add(node);
            }
            return result;
        }

        public static void* GetNodeJunctionTree(NativeRecord576* node)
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
            JunctionTreeObj tree = TreeOf(n);
            if (tree == null)
            {
                Fail(NativeErrorCode.Usage);
                return null;
            }
            Ok();
            return tree.Self;
        }

        /// <summary>
        /// Drops the configurations whose probability without evidence is below epsilon; gives the
        /// probability mass that is kept.
        /// </summary>
        public static double ApproximateDomain(NativeRecord2112* domain, double value)
        {
            Network network = FindCompiled(domain);
            if (network == null)
            {
                return -1;
            }
            if (!(value >= 0 && value < 1))
            {
                Fail(NativeErrorCode.Usage);
                return -1;
            }
            double kept = 1;
            foreach (JunctionTreeObj tree in network.Trees)
            {
                Posterior prior = Enumerate(tree, false);
                double dropped = 0;
                for (long i = 0; i < tree.Count; i++)
                {
                    if (prior.Weight[i] > 0 && prior.Weight[i] / prior.Total < value)
                    {
                        tree.Pruned.Add(i);
                        dropped += prior.Weight[i] / prior.Total;
                    }
                }
                kept *= 1 - dropped;
                Initialise(tree);
            }
            network.ApproximationConstant *= kept;
            Ok();
            return kept;
        }

        public static NativeErrorCode CompileDomain(NativeRecord2112* domain)
        {
            Network network = Find<Network>(domain);
            if (network == null)
            {
                return pending;
            }
            if (network.Compiled)
            {
                return Ok();
            }
            NativeErrorCode result = Compile(network);
            if (result != NativeErrorCode.Ok)
            {
                Uncompile(network);
                return Fail(result);
            }
            return Ok();
        }

        public static NativeErrorCode TriangulateDomain(NativeRecord2112* domain, NativeTriangulationKind flag)
        {
            Network network = Find<Network>(domain);
            if (network == null)
            {
                return pending;
            }
            NativeErrorCode result = Triangulate(network, flag, null);
            return result == NativeErrorCode.Ok ? Ok() : Fail(result);
        }

        public static NativeErrorCode TriangulateDomainWithOrder(NativeRecord2112* domain, NativeRecord576** nodes)
        {
            Network network = Find<Network>(domain);
            List<NodeObj> order = Nodes(nodes);
            if (network == null || order == null)
            {
                return pending;
            }
            NativeErrorCode result = Triangulate(network, NativeTriangulationKind.CliqueSize, order);
            return result == NativeErrorCode.Ok ? Ok() : Fail(result);
        }

        /// <summary>
        /// Keeps only the nonzero entries of the clique tables; gives the size kept relative to
        /// the full size.
        /// </summary>
        public static double CompressDomain(NativeRecord2112* domain)
        {
            Network network = FindCompiled(domain);
            if (network == null)
            {
                return -1;
            }
            double full = 0, kept = 0;
            foreach (JunctionTreeObj tree in network.Trees)
            {
                Posterior prior = Enumerate(tree, false);
                foreach (CliqueObj clique in tree.Cliques)
                {
                    List<int> positions = new List<int>();
                    foreach (NodeObj n in clique.Members)
                    {
                        if (n.IsDiscrete)
                        {
                            positions.Add(tree.Discrete.IndexOf(n));
                        }
                    }
                    HashSet<long> nonzero = new HashSet<long>();
                    double size = 1;
                    foreach (int k in positions)
                    {
                        size *= tree.Radix[k];
                    }
                    for (long i = 0; i < tree.Count; i++)
                    {
                        if (prior.Weight[i] > 0)
                        {
                            long entry = 0;
                            foreach (int k in positions)
                            {
                                entry = entry * tree.Radix[k] + StateIn(tree, i, k);
                            }
                            nonzero.Add(entry);
                        }
                    }
                    full += size;
                    kept += nonzero.Count;
                }
            }
            network.Compressed = true;
            Ok();
            return full > 0 ? kept / full : 1;
        }

        public static double GetModelAverageValue(NativeRecord2112* domain)
        {
            Network network = Find<Network>(domain);
            if (network == null)
            {
                return -1;
            }
            Ok();
            return network.ApproximationConstant;
        }

        public static void* GetModelLastHandle(NativeRecord2112* domain)
        {
            Network network = Find<Network>(domain);
            if (network == null)
            {
                return null;
            }
            if (!network.Triangulated)
            {
                Fail(NativeErrorCode.Usage);
                return null;
            }
            Ok();
            return List(network, network.EliminationOrder);
        }

        public static void* GetDomainFirstJunctionTree(NativeRecord2112* domain)
        {
            Network network = FindCompiled(domain);
            if (network == null)
            {
                return null;
            }
            if (network.Trees.Count == 0)
            {
                Fail(NativeErrorCode.Usage);
                return null;
            }
            Ok();
            return network.Trees[0].Self;
        }

        public static void* GetSampleHandle(NativeRecord232* sample)
        {
            JunctionTreeObj tree = Find<JunctionTreeObj>(sample);
            if (tree == null)
            {
                return null;
            }
            Ok();
            return tree.Next == null ? null : tree.Next.Self;
        }

        public static long GetModelRank(NativeRecord2112* domain)
        {
            Network network = Find<Network>(domain);
            if (network == null)
            {
                return -1;
            }
            Ok();
            return network.MaxSeparators;
        }

        public static int IsDomainCompiled(NativeRecord2112* domain)
        {
            Network network = Find<Network>(domain);
            if (network == null)
            {
                return -1;
            }
            Ok();
            return network.Compiled ? 1 : 0;
        }

        public static int IsDomainCompressed(NativeRecord2112* domain)
        {
            Network network = Find<Network>(domain);
            if (network == null)
            {
                return -1;
            }
            Ok();
            return network.Compressed ? 1 : 0;
        }

        public static NativeErrorCode SetDomainMaxNumberOfSeparators(NativeRecord2112* domain, ulong index)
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
            network.MaxSeparators = (long)index;
            return Ok();
        }

        public static NativeErrorCode UncompileDomain(NativeRecord2112* domain)
        {
            Network network = Find<Network>(domain);
            if (network == null)
            {
                return pending;
            }
            Uncompile(network);
            return Ok();
        }

        public static void* GetCliqueHandle(NativeBlock120* clique)
        {
            CliqueObj c = Find<CliqueObj>(clique);
            if (c == null)
            {
                return null;
            }
            Ok();
            return List(c, c.Members);
        }

        public static void* GetCliqueNextHandle(NativeBlock120* clique)
        {
            CliqueObj c = Find<CliqueObj>(clique);
            if (c == null)
            {
                return null;
            }
            Ok();
            return c.Next == null ? null : c.Next.Self;
        }

        public static void* GetCliqueParentHandle(NativeBlock120* clique)
        {
            CliqueObj c = Find<CliqueObj>(clique);
            if (c == null)
            {
                return null;
            }
            Ok();
            return c.Tree.Self;
        }

        public static void* GetSampleFirstHandle(NativeRecord232* sample)
        {
            JunctionTreeObj tree = Find<JunctionTreeObj>(sample);
            if (tree == null)
            {
                return null;
            }
            Ok();
            return tree.Cliques[0].Self;
        }

        public static void* GetJunctionTreeRoot(NativeRecord232* sample)
        {
            JunctionTreeObj tree = Find<JunctionTreeObj>(sample);
            if (tree == null)
            {
                return null;
            }
            Ok();
            return tree.Cliques[0].Self;
        }

        public static int IsDomainTriangulated(NativeRecord2112* domain)
        {
            Network network = Find<Network>(domain);
            if (network == null)
            {
                return -1;
            }
            Ok();
            return network.Triangulated ? 1 : 0;
        }

        /// <summary>
        /// The discrete size of the cliques that hold continuous nodes.
        /// </summary>
        public static ulong GetSampleCapacity(NativeRecord232* sample)
        {
            return CliqueSizes(sample, true);
        }

        public static ulong GetSampleMaximum(NativeRecord232* sample)
        {
            return CliqueSizes(sample, false);
        }

        private static ulong CliqueSizes(void* sample, bool continuousOnly)
        {
            JunctionTreeObj tree = Find<JunctionTreeObj>(sample);
            if (tree == null)
            {
                return 0;
            }
            ulong total = 0;
            foreach (CliqueObj clique in tree.Cliques)
            {
                ulong size = 1;
                foreach (NodeObj n in clique.Members)
                {
                    size *= (ulong)(n.IsDiscrete ? n.States : 1);
                }
                if (!continuousOnly || clique.Members.Exists(n => !n.IsDiscrete))
                {
                    total += size;
                }
            }
            Ok();
            return total;
        }

        public static NativeErrorCode SetDomainInitialTriangulation(NativeRecord2112* domain, NativeRecord576** nodes)
        {
            Network network = Find<Network>(domain);
            List<NodeObj> order = Nodes(nodes);
            if (network == null || order == null)
            {
                return pending;
            }
            if (order.Exists(n => n.Home != network))
            {
                return Fail(NativeErrorCode.Usage);
            }
            network.InitialTriangulation = order;
            return Ok();
        }

        public static NativeErrorCode SetDomainMaxSeparatorSize(NativeRecord2112* domain, ulong index)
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
            network.MaxSeparatorSize = (long)index;
            return Ok();
        }

        public static long GetModelCompactCount(NativeRecord2112* domain)
        {
            Network network = Find<Network>(domain);
            if (network == null)
            {
                return -1;
            }
            Ok();
            return network.MaxSeparatorSize;
        }
    }
}
