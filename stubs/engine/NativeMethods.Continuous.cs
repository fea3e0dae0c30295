// Engine stand-in: continuous.
using System.Collections.Generic;

namespace BayesNet.Interop
{
    internal static unsafe partial class NativeMethods
    {
        /// <summary>
        /// A continuous chance node, with index checked against the configurations of its
        /// discrete parents. Its own table holds alpha as the mean, gamma as the variance and
        /// beta for each continuous parent.
        /// </summary>
        private static NodeObj FindContinuousResult(void* node)
        {
            NodeObj n = FindPropagated(node);
            if (n != null && n.Kind != NativeNodeKind.Continuous)
            {
                Fail(NativeErrorCode.Usage);
                return null;
            }
            return n;
        }

        private static NodeObj FindCGNode(void* node, ulong index, out int i)
        {
            i = -1;
            NodeObj n = Find<NodeObj>(node);
            if (n == null)
            {
                return null;
            }
            if (n.Kind != NativeNodeKind.Continuous || index >= (ulong)n.Table.Size)
            {
                Fail(NativeErrorCode.Usage);
                return null;
            }
            i = (int)index;
            return n;
        }

        /// <summary>
        /// A value that a fast-retraction propagation incorporated can't be changed until the
        /// network is initialised again.
        /// </summary>
        public static NativeErrorCode EnterNodeValue(NativeRecord576* node, double value)
        {
            NodeObj n = Find<NodeObj>(node);
            if (n == null)
            {
                return pending;
            }
            if (n.Kind != NativeNodeKind.Continuous)
            {
                return Fail(NativeErrorCode.Usage);
            }
            if (n.PropagatedHasValue && n.PropagatedValue != value && n.Home.Compiled && TreeOf(n).Mode == NativeEvidenceModeKind.FastRetraction)
            {
                return Fail(NativeErrorCode.CGEvidenceIncorporated);
            }
            n.HasValue = true;
            n.Value = value;
            return Ok();
        }
        public static double GetNodeAlpha(NativeRecord576* node, ulong index)
        {
            int i;
            NodeObj n = FindCGNode(node, index, out i);
            if (n == null)
            {
                return -1;
            }
            Ok();
            return n.Table.Mean[i, 0];
        }
        public static double GetNodeBeta(NativeRecord576* node, NativeRecord576* other, ulong index)
        {
            int i;
            NodeObj n = FindCGNode(node, index, out i);
            NodeObj parent = Find<NodeObj>(other);
            if (n == null || parent == null)
            {
                return -1;
            }
            if (!n.Table.Beta.ContainsKey(parent))
            {
                Fail(NativeErrorCode.Usage);
                return -1;
            }
            Ok();
            return n.Table.Beta[parent][i];
        }
        public static double GetNodeGamma(NativeRecord576* node, ulong index)
        {
            int i;
            NodeObj n = FindCGNode(node, index, out i);
            if (n == null)
            {
                return -1;
            }
            Ok();
            return n.Table.Covariance[i, 0, 0];
        }
        public static double GetNodeMean(NativeRecord576* node)
        {
            NodeObj n = FindContinuousResult(node);
            if (n == null)
            {
                return -1;
            }
            Ok();
            return n.Mean;
        }
        public static NativeErrorCode SetNodeAlpha(NativeRecord576* node, double value, ulong index)
        {
            int i;
            NodeObj n = FindCGNode(node, index, out i);
            if (n == null)
            {
                return pending;
            }
            n.Table.Mean[i, 0] = value;
            TableChanged(n.Table);
            return Ok();
        }
        public static NativeErrorCode SetNodeBeta(NativeRecord576* node, double value, NativeRecord576* other, ulong index)
        {
            int i;
            NodeObj n = FindCGNode(node, index, out i);
            NodeObj parent = Find<NodeObj>(other);
            if (n == null || parent == null)
            {
                return pending;
            }
            if (!n.Table.Beta.ContainsKey(parent))
            {
                return Fail(NativeErrorCode.Usage);
            }
            n.Table.Beta[parent][i] = value;
            TableChanged(n.Table);
            return Ok();
        }
        public static NativeErrorCode SetNodeGamma(NativeRecord576* node, double value, ulong index)
        {
            int i;
            NodeObj n = FindCGNode(node, index, out i);
            if (n == null)
            {
                return pending;
            }
            if (!(value >= 0))
            {
                return Fail(NativeErrorCode.Usage);
            }
            n.Table.Covariance[i, 0, 0] = value;
            TableChanged(n.Table);
            return Ok();
        }
        /// <summary>
        /// The node's distribution given the evidence as a mixture: a table over the discrete
        /// nodes it depends on (or that a continuous value it depends on depends on), with its
        /// mean and variance in each of their configurations.
        /// </summary>
        public static void* GetNodeDistributionHandle(NativeRecord576* node)
        {
            NodeObj n = FindContinuousResult(node);
            if (n == null)
            {
                return null;
            }
            JunctionTreeObj tree = TreeOf(n);
            List<NodeObj> discrete = tree.Discrete.FindAll(d => Reaches(d, n) || tree.Continuous.Exists(c => c.PropagatedHasValue && Reaches(d, c)));
            TableObj table = Marginal(tree, discrete, new List<NodeObj> { n });
            Ok();
            return table.Self;
        }
        public static double GetNodeEnteredValue(NativeRecord576* node)
        {
            NodeObj n = Find<NodeObj>(node);
            if (n == null)
            {
                return -1;
            }
            if (n.Kind != NativeNodeKind.Continuous || !n.HasValue)
            {
                Fail(n.Kind != NativeNodeKind.Continuous ? NativeErrorCode.Usage : NativeErrorCode.NoValue);
                return -1;
            }
            Ok();
            return n.Value;
        }
        public static double GetNodePropagatedValue(NativeRecord576* node)
        {
            NodeObj n = Find<NodeObj>(node);
            if (n == null)
            {
                return -1;
            }
            if (n.Kind != NativeNodeKind.Continuous || !n.PropagatedHasValue)
            {
                Fail(n.Kind != NativeNodeKind.Continuous ? NativeErrorCode.Usage : NativeErrorCode.NoValue);
                return -1;
            }
            Ok();
            return n.PropagatedValue;
        }
        public static double GetNodeVariance(NativeRecord576* node)
        {
            NodeObj n = FindContinuousResult(node);
            if (n == null)
            {
                return -1;
            }
            Ok();
            return n.Variance;
        }
    }
}
