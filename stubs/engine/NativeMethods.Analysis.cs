// Engine stand-in: analysis. The work is done in Analysis.cs.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace BayesNet.Interop
{
    internal static unsafe partial class NativeMethods
    {
        /// <summary>
        /// A discrete node of a compiled network's junction trees.
        /// </summary>
        private static NodeObj FindPropagatedDiscrete(void* node)
        {
            NodeObj n = FindPropagated(node);
            if (n != null && !n.IsDiscrete)
            {
                Fail(NativeErrorCode.Usage);
                return null;
            }
            return n;
        }

        /// <summary>
        /// The nodes of an array, all of the network.
        /// </summary>
        private static List<NodeObj> NodesOf(Network network, NativeRecord576** nodes)
        {
            List<NodeObj> list = Nodes(nodes);
            if (list != null && list.Exists(n => n.Home != network))
            {
                Fail(NativeErrorCode.Usage);
                return null;
            }
            return list;
        }

        /// <summary>
        /// A result of the network that is still current, or null with the usage error.
        /// </summary>
        private static AnalysisResult<T> Current<T>(void* domain, Func<Network, AnalysisResult<T>> result, ulong index = 0, bool indexed = false)
        {
            Network network = Find<Network>(domain);
            if (network == null)
            {
                return null;
            }
            AnalysisResult<T> r = result(network);
            if (r == null || !r.Current || (indexed && index >= (ulong)r.Items.Count))
            {
                Fail(NativeErrorCode.Usage);
                return null;
            }
            Ok();
            return r;
        }

        public static double GetNodeEntropy(NativeRecord576* node)
        {
            NodeObj n = FindPropagatedDiscrete(node);
            if (n == null)
            {
                return -1;
            }
            Ok();
            return Entropy(n);
        }

        public static double GetNodesMutualInformation(NativeRecord576* node, NativeRecord576* other)
        {
            NodeObj x = FindPropagatedDiscrete(node);
            NodeObj y = x == null ? null : FindPropagatedDiscrete(other);
            if (y == null)
            {
                return -1;
            }
            if (x.Home != y.Home || x.Category != NativeNodeCategory.Chance || y.Category != NativeNodeCategory.Chance)
            {
                Fail(NativeErrorCode.Usage);
                return -1;
            }
            Ok();
            return MutualInformation(x, y);
        }

        public static long GetNodeSampledState(NativeRecord576* node)
        {
            NodeObj n = Find<NodeObj>(node);
            if (n == null)
            {
                return -1;
            }
            if (!n.IsDiscrete || !n.HasSample)
            {
                Fail(NativeErrorCode.Usage);
                return -1;
            }
            Ok();
            return n.SampledState;
        }

        /// <summary>
        /// The sampled value of a continuous node, or of a real-valued function node: its
        /// expression's value in the sampled states and values of the nodes it rests on.
        /// </summary>
        public static double GetNodeSampledValue(NativeRecord576* node)
        {
            NodeObj n = Find<NodeObj>(node);
            if (n == null)
            {
                return -1;
            }
            if (IsFunctionOfReals(n))
            {
                double value;
                NativeErrorCode result = SampledFunctionValue(n, out value);
                if (result != NativeErrorCode.Ok)
                {
                    Fail(result);
                    return -1;
                }
                Ok();
                return value;
            }
            if (n.Kind != NativeNodeKind.Continuous || !n.HasSample)
            {
                Fail(NativeErrorCode.Usage);
                return -1;
            }
            Ok();
            return n.SampledValue;
        }

        private static NativeRecord576** DSeparation(NativeRecord2112* domain, NativeRecord576** first, NativeRecord576** second, NativeRecord576** third, bool connected)
        {
            Network network = Find<Network>(domain);
            if (network == null)
            {
                return null;
            }
            List<NodeObj> source = NodesOf(network, first);
            List<NodeObj> hard = source == null ? null : NodesOf(network, second);
            List<NodeObj> soft = hard == null ? null : NodesOf(network, third);
            if (soft == null)
            {
                return null;
            }
            HashSet<NodeObj> observed = new HashSet<NodeObj>(hard);
            HashSet<NodeObj> reached = Reach(source, observed, Opened(observed, new HashSet<NodeObj>(soft)), new HashSet<(NodeObj, bool)>());
            Ok();
            return (NativeRecord576**)List(network, network.Nodes.FindAll(n => reached.Contains(n) == connected));
        }

        public static NativeRecord576** ComputeModelIntersection(NativeRecord2112* domain, NativeRecord576** first, NativeRecord576** second, NativeRecord576** third)
        {
            return DSeparation(domain, first, second, third, true);
        }

        public static NativeRecord576** ComputeModelUnion(NativeRecord2112* domain, NativeRecord576** first, NativeRecord576** second, NativeRecord576** third)
        {
            return DSeparation(domain, first, second, third, false);
        }

        /// <summary>
        /// A draw from the normal distribution with the given mean and variance.
        /// </summary>
        public static double GetDomainNormalDeviate(NativeRecord2112* domain, double low, double high)
        {
            Network network = Find<Network>(domain);
            if (network == null)
            {
                return -1;
            }
            if (!(high >= 0) || double.IsInfinity(high) || double.IsNaN(low) || double.IsInfinity(low))
            {
                Fail(NativeErrorCode.Usage);
                return -1;
            }
            Ok();
            return low + Math.Sqrt(high) * NormalDeviate(GeneratorOf(network));
        }

        public static double GetDomainUniformDeviate(NativeRecord2112* domain)
        {
            Network network = Find<Network>(domain);
            if (network == null)
            {
                return -1;
            }
            Ok();
            return GeneratorOf(network).NextDouble();
        }

        public static NativeErrorCode SeedDomainRandom(NativeRecord2112* domain, uint flags)
        {
            Network network = Find<Network>(domain);
            if (network == null)
            {
                return pending;
            }
            network.Generator = new Random(unchecked((int)flags));
            return Ok();
        }

        public static NativeErrorCode SimulateDomain(NativeRecord2112* domain)
        {
            Network network = FindCompiled(domain);
            if (network == null)
            {
                return pending;
            }
            if (network.Trees.Exists(t => !(t.Last.Total > 0)))
            {
                return Fail(NativeErrorCode.InconsistencyOrUnderflow);
            }
            Simulate(network);
            return Ok();
        }

        /// <summary>
        /// Sensitivity data for the output node being in state index.
        /// </summary>
        public static NativeErrorCode ComputeNodeSensitivityData(NativeRecord576* node, ulong index)
        {
            NodeObj n = Find<NodeObj>(node);
            if (n == null)
            {
                return pending;
            }
            return ComputeSensitivity(n.Home, new List<NodeObj> { n }, new ulong[] { index });
        }

        private static NativeErrorCode ComputeSensitivity(Network network, List<NodeObj> outputs, ulong[] states)
        {
            if (!network.Compiled)
            {
                return Fail(NativeErrorCode.NotCompiled);
            }
            for (int j = 0; j < outputs.Count; j++)
            {
                if (!HasParameters(outputs[j]) || states[j] >= (ulong)outputs[j].States)
                {
                    return Fail(NativeErrorCode.Usage);
                }
            }
            AnalysisResult<SensitivityOutput> result = new AnalysisResult<SensitivityOutput>(network);
            NativeErrorCode code = Sensitivity(network, outputs, Array.ConvertAll(states, s => (int)s), result.Items);
            if (code != NativeErrorCode.Ok)
            {
                return Fail(code);
            }
            network.Sensitivity = result;
            return Ok();
        }

        /// <summary>
        /// alpha, beta, gamma and delta of parameter index of the node's table for the given
        /// output: P(output | evidence) = (alpha t + beta) / (gamma t + delta).
        /// </summary>
        private static NativeErrorCode SensitivityConstants(NativeRecord576* node, ulong index, ulong output, double* alpha, double* beta, double* gamma, double* delta)
        {
            NodeObj n = Find<NodeObj>(node);
            if (n == null)
            {
                return pending;
            }
            AnalysisResult<SensitivityOutput> result = Current(n.Home.Self, w => w.Sensitivity, output, true);
            if (result == null)
            {
                return pending;
            }
            if (!HasParameters(n) || index >= (ulong)n.Table.Size || alpha == null || beta == null || gamma == null || delta == null)
            {
                return Fail(NativeErrorCode.Usage);
            }
            SensitivityOutput r = result.Items[(int)output];
            double[] constants;
            if (r.Constants.TryGetValue(n, out constants))
            {
                *alpha = constants[4 * (long)index];
                *beta = constants[4 * (long)index + 1];
                *gamma = constants[4 * (long)index + 2];
                *delta = constants[4 * (long)index + 3];
            }
            else
            {
                *alpha = 0;
                *beta = r.Joint;
                *gamma = 0;
                *delta = r.Evidence;
            }
            return Ok();
        }

        public static NativeErrorCode GetNodeSensitivityConstants(NativeRecord576* node, ulong index, double* first, double* second, double* third, double* fourth)
        {
            return SensitivityConstants(node, index, 0, first, second, third, fourth);
        }

        public static void* GetModelAuxHandle(NativeRecord2112* domain)
        {
            AnalysisResult<SensitivityOutput> result = Current(domain, w => w.Sensitivity);
            if (result == null)
            {
                return null;
            }
            Network network = Find<Network>(domain);
            Ok();
            return List(network, network.Nodes.FindAll(n => result.Items.Exists(r => r.Set.Contains(n))));
        }

        /// <summary>
        /// Sensitivity data for several outputs at once: node j in state states[j].
        /// </summary>
        public static NativeErrorCode ComputeDomainSensitivityData(NativeRecord2112* domain, NativeRecord576** nodes, ulong* states)
        {
            Network network = Find<Network>(domain);
            List<NodeObj> outputs = network == null ? null : NodesOf(network, nodes);
            if (outputs == null)
            {
                return pending;
            }
            if (outputs.Count == 0 || states == null)
            {
                return Fail(NativeErrorCode.Usage);
            }
            ulong[] copy = new ulong[outputs.Count];
            for (int j = 0; j < copy.Length; j++)
            {
                copy[j] = states[j];
            }
            return ComputeSensitivity(network, outputs, copy);
        }

        public static NativeErrorCode GetNodeSensitivityConstantsByOutput(NativeRecord576* node, ulong first, ulong second, double* firstValue, double* secondValue, double* thirdValue, double* fourthValue)
        {
            return SensitivityConstants(node, first, second, firstValue, secondValue, thirdValue, fourthValue);
        }

        public static void* GetModelItemHandle(NativeRecord2112* domain, ulong index)
        {
            AnalysisResult<SensitivityOutput> result = Current(domain, w => w.Sensitivity, index, true);
            if (result == null)
            {
                return null;
            }
            return List(Find<Network>(domain), result.Items[(int)index].Set);
        }

        public static long GetModelRevision(NativeRecord2112* domain)
        {
            AnalysisResult<MapConfiguration> result = Current(domain, w => w.Map);
            return result == null ? -1 : result.Items.Count;
        }

        /// <summary>
        /// The state of each node of MAP configuration index, in the order of the search's nodes;
        /// held like a node list of the network (valid until its next list).
        /// </summary>
        public static ulong* GetModelDataPointer(NativeRecord2112* domain, ulong index)
        {
            AnalysisResult<MapConfiguration> result = Current(domain, w => w.Map, index, true);
            if (result == null)
            {
                return null;
            }
            Network network = Find<Network>(domain);
            int[] states = result.Items[(int)index].States;
            ulong* buffer = (ulong*)NativeMemory.AllocZeroed((nuint)(states.Length + 1), (nuint)sizeof(ulong));
            for (int k = 0; k < states.Length; k++)
            {
                buffer[k] = (ulong)states[k];
            }
            network.FreeList();
            network.ListCache = buffer;
            Ok();
            return buffer;
        }

        public static double GetModelItemScore(NativeRecord2112* domain, ulong index)
        {
            AnalysisResult<MapConfiguration> result = Current(domain, w => w.Map, index, true);
            return result == null ? -1 : result.Items[(int)index].Probability;
        }

        public static NativeErrorCode FindDomainMAPConfigurations(NativeRecord2112* domain, NativeRecord576** nodes, double value)
        {
            Network network = FindCompiled(domain);
            List<NodeObj> list = network == null ? null : NodesOf(network, nodes);
            if (list == null)
            {
                return pending;
            }
            if (list.Count == 0 || new HashSet<NodeObj>(list).Count != list.Count || list.Exists(n => !n.IsDiscrete || TreeOf(n) == null) || !(value >= 0 && value <= 1))
            {
                return Fail(NativeErrorCode.Usage);
            }
            AnalysisResult<MapConfiguration> result = new AnalysisResult<MapConfiguration>(network);
            NativeErrorCode code = FindMap(network, list, value, result.Items);
            if (code != NativeErrorCode.Ok)
            {
                return Fail(code);
            }
            network.Map = result;
            return Ok();
        }

        public static double GetNodeWeight(NativeRecord576* node)
        {
            NodeObj n = Find<NodeObj>(node);
            if (n == null)
            {
                return -1;
            }
            if (n.Category != NativeNodeCategory.Utility || !n.HasSample)
            {
                Fail(NativeErrorCode.Usage);
                return -1;
            }
            Ok();
            return n.SampledUtility;
        }

        /// <summary>
        /// Explanations of the hypothesis X = x, against Y = y or, with no Y, against X != x: the
        /// subsets of at most count evidence nodes, by their Bayes factor.
        /// </summary>
        public static NativeErrorCode ComputeNodeExplanationData(NativeRecord576* X, ulong x, NativeRecord576* Y, ulong y, ulong count)
        {
            NodeObj hypothesis = FindPropagatedDiscrete(X);
            if (hypothesis == null)
            {
                return pending;
            }
            NodeObj alternative = null;
            if (Y != null)
            {
                alternative = FindPropagatedDiscrete(Y);
                if (alternative == null)
                {
                    return pending;
                }
                if (alternative.Home != hypothesis.Home || y >= (ulong)alternative.States)
                {
                    return Fail(NativeErrorCode.Usage);
                }
            }
            if (x >= (ulong)hypothesis.States || count == 0)
            {
                return Fail(NativeErrorCode.Usage);
            }
            AnalysisResult<Explanation> result = new AnalysisResult<Explanation>(hypothesis.Home);
            NativeErrorCode code = Explain(hypothesis, (int)x, alternative, (int)y, (long)Math.Min(count, int.MaxValue), result.Items);
            if (code != NativeErrorCode.Ok)
            {
                return Fail(code);
            }
            hypothesis.Home.Explanations = result;
            return Ok();
        }

        public static long GetModelRevisionCount(NativeRecord2112* domain)
        {
            AnalysisResult<Explanation> result = Current(domain, w => w.Explanations);
            return result == null ? -1 : result.Items.Count;
        }

        public static void* GetModelHandleAt(NativeRecord2112* domain, ulong index)
        {
            AnalysisResult<Explanation> result = Current(domain, w => w.Explanations, index, true);
            if (result == null)
            {
                return null;
            }
            return List(Find<Network>(domain), result.Items[(int)index].Nodes);
        }

        public static double GetModelValueAt(NativeRecord2112* domain, ulong index)
        {
            AnalysisResult<Explanation> result = Current(domain, w => w.Explanations, index, true);
            return result == null ? -1 : result.Items[(int)index].Score;
        }
    }
}
