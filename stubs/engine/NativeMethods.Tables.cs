// Engine stand-in: tables.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace BayesNet.Interop
{
    internal static unsafe partial class NativeMethods
    {
        /// <summary>
        /// Called after the user changed a table's data in place.
        /// </summary>
        static partial void TableChanged(TableObj table);

        /// <summary>
        /// A zeroed table over the given discrete nodes and continuous nodes.
        /// </summary>
        private static TableObj NewTable(List<NodeObj> nodes, List<NodeObj> continuous)
        {
            TableObj table = new TableObj();
            table.Continuous = new List<NodeObj>(continuous);
            Layout(table, nodes);
            Allocate(table, sizeof(NativeBlock128));
            return table;
        }

        private static void Layout(TableObj table, List<NodeObj> nodes)
        {
            table.Nodes = new List<NodeObj>(nodes);
            table.Dims = new int[nodes.Count];
            table.Size = 1;
            for (int k = 0; k < nodes.Count; k++)
            {
                table.Dims[k] = nodes[k].States;
                table.Size *= table.Dims[k];
            }
            table.Data = (double*)NativeMemory.AllocZeroed((nuint)Math.Max(table.Size, 1), sizeof(double));
            table.Mean = new double[table.Size, table.Continuous.Count];
            table.Covariance = new double[table.Size, table.Continuous.Count, table.Continuous.Count];
        }

        private static void ReleaseTable(TableObj table)
        {
            NativeMemory.Free(table.Data);
            table.Data = null;
            Release(table);
        }

        /// <summary>
        /// Lays the table out over nodes and carries each old entry over to the new entries whose
        /// configuration agrees with it: a node no longer in the table counts as being in its
        /// first state, a state the old layout did not have leaves the entry zero, the node from
        /// is read as to, and the states of permuted are read through permutation.
        /// </summary>
        private static void Reshape(TableObj table, List<NodeObj> nodes, NodeObj from = null, NodeObj to = null, NodeObj permuted = null, int[] permutation = null)
        {
            List<NodeObj> oldNodes = table.Nodes;
            int[] oldDims = table.Dims;
            long oldSize = table.Size;
            double* oldData = table.Data;
            double[,] oldMean = table.Mean;
            double[,,] oldCovariance = table.Covariance;
            Dictionary<NodeObj, double[]> oldBeta = table.Beta;
            Layout(table, nodes);
            table.Beta = new Dictionary<NodeObj, double[]>();
            foreach (NodeObj parent in oldBeta.Keys)
            {
                table.Beta[parent] = new double[table.Size];
            }
            int[] position = new int[oldNodes.Count];
            for (int j = 0; j < oldNodes.Count; j++)
            {
                position[j] = nodes.IndexOf(oldNodes[j] == from ? to : oldNodes[j]);
            }
            int m = table.Continuous.Count;
            for (long i = 0; i < table.Size; i++)
            {
                int[] states = table.ConfigurationOf(i);
                long old = 0;
                bool found = true;
                for (int j = 0; j < oldNodes.Count && found; j++)
                {
                    int s = position[j] < 0 ? 0 : states[position[j]];
                    if (oldNodes[j] == permuted && position[j] >= 0)
                    {
                        s = permutation[s];
                    }
                    found = s < oldDims[j];
                    old = old * oldDims[j] + s;
                }
                if (!found || old >= oldSize)
                {
                    continue;
                }
                table.Data[i] = oldData[old];
                for (int k = 0; k < m; k++)
                {
                    table.Mean[i, k] = oldMean[old, k];
                    for (int l = 0; l < m; l++)
                    {
                        table.Covariance[i, k, l] = oldCovariance[old, k, l];
                    }
                }
                foreach (KeyValuePair<NodeObj, double[]> beta in oldBeta)
                {
                    table.Beta[beta.Key][i] = beta.Value[old];
                }
            }
            NativeMemory.Free(oldData);
        }

        /// <summary>
        /// Gives copy a table like source's own, over the nodes map gives for source's (the same
        /// nodes when map is null).
        /// </summary>
        private static void CopyTable(NodeObj source, NodeObj copy, Dictionary<NodeObj, NodeObj> map)
        {
            TableObj table = source.Table;
            if (table == null)
            {
                return;
            }
            List<NodeObj> nodes = table.Nodes.ConvertAll(n => map == null ? (n == source ? copy : n) : map[n]);
            List<NodeObj> continuous = table.Continuous.ConvertAll(n => map == null ? (n == source ? copy : n) : map[n]);
            TableObj result = NewTable(nodes, continuous);
            Buffer.MemoryCopy(table.Data, result.Data, table.Size * sizeof(double), table.Size * sizeof(double));
            Array.Copy(table.Mean, result.Mean, table.Mean.Length);
            Array.Copy(table.Covariance, result.Covariance, table.Covariance.Length);
            foreach (KeyValuePair<NodeObj, double[]> beta in table.Beta)
            {
                result.Beta[map == null ? beta.Key : map[beta.Key]] = (double[])beta.Value.Clone();
            }
            result.Owner = copy;
            copy.Table = result;
        }

        public static void* GetNodeOwnerHandle(NativeRecord576* node)
        {
            NodeObj n = Find<NodeObj>(node);
            if (n == null)
            {
                return null;
            }
            if (n.Table == null)
            {
                Fail(NativeErrorCode.Usage);
                return null;
            }
            Ok();
            return n.Table.Self;
        }

        /// <summary>
        /// A node's own table lives as long as the node; other tables are the user's to delete.
        /// </summary>
        public static NativeErrorCode DeleteTable(NativeBlock128* matrix)
        {
            TableObj table = Find<TableObj>(matrix);
            if (table == null)
            {
                return pending;
            }
            if (table.Owner != null)
            {
                return Fail(NativeErrorCode.Usage);
            }
            ReleaseTable(table);
            return Ok();
        }

        /// <summary>
        /// The table, with the position of node among its continuous nodes (-1 when it is not one
        /// of them) and with index checked against its size.
        /// </summary>
        private static TableObj FindCG(void* matrix, ulong index, void* node, out int k)
        {
            k = -1;
            TableObj table = Find<TableObj>(matrix);
            NodeObj n = Find<NodeObj>(node);
            if (table == null || n == null)
            {
                return null;
            }
            k = table.Continuous.IndexOf(n);
            if (k < 0 || index >= (ulong)table.Size)
            {
                Fail(NativeErrorCode.Usage);
                return null;
            }
            return table;
        }

        public static double GetMatrixEntryScore(NativeBlock128* matrix, ulong index, NativeRecord576* first, NativeRecord576* second)
        {
            int k, l;
            TableObj table = FindCG(matrix, index, first, out k);
            if (table == null || FindCG(matrix, index, second, out l) == null)
            {
                return 0;
            }
            Ok();
            return table.Covariance[(long)index, k, l];
        }

        public static double* GetMatrixValues(NativeBlock128* matrix)
        {
            TableObj table = Find<TableObj>(matrix);
            if (table == null)
            {
                return null;
            }
            Ok();
            return table.Data;
        }

        public static void NotifyTableChanged(NativeBlock128* matrix)
        {
            TableObj table = Find<TableObj>(matrix);
            if (table != null)
            {
                TableChanged(table);
                Ok();
            }
        }

        public static ulong GetMatrixSize(NativeBlock128* matrix)
        {
            TableObj table = Find<TableObj>(matrix);
            if (table == null)
            {
                return 0;
            }
            Ok();
            return (ulong)table.Size;
        }

        public static double GetMatrixCellValue(NativeBlock128* matrix, ulong index, NativeRecord576* node)
        {
            int k;
            TableObj table = FindCG(matrix, index, node, out k);
            if (table == null)
            {
                return 0;
            }
            Ok();
            return table.Mean[(long)index, k];
        }

        /// <summary>
        /// The discrete nodes first, then the continuous ones.
        /// </summary>
        public static void* GetTableNodes(NativeBlock128* matrix)
        {
            TableObj table = Find<TableObj>(matrix);
            if (table == null)
            {
                return null;
            }
            List<NodeObj> nodes = new List<NodeObj>(table.Nodes);
            nodes.AddRange(table.Continuous);
            Ok();
            return List(table, nodes);
        }

        public static double GetMatrixCellScore(NativeBlock128* matrix, ulong index, NativeRecord576* node)
        {
            int k;
            TableObj table = FindCG(matrix, index, node, out k);
            if (table == null)
            {
                return 0;
            }
            Ok();
            return table.Covariance[(long)index, k, k];
        }

        /// <summary>
        /// The probability that the one continuous node of a mixture table lies in [first,
        /// second): the weight of each configuration times the mass its Gaussian puts there.
        /// </summary>
        public static double GetMatrixInterpolation(NativeBlock128* matrix, double first, double second)
        {
            TableObj table = Find<TableObj>(matrix);
            if (table == null)
            {
                return -1;
            }
            if (table.Continuous.Count != 1 || !(first <= second))
            {
                Fail(NativeErrorCode.Usage);
                return -1;
            }
            double p = 0;
            for (long i = 0; i < table.Size; i++)
            {
                double mean = table.Mean[i, 0];
                double deviation = Math.Sqrt(table.Covariance[i, 0, 0]);
                double mass;
                if (deviation == 0)
                {
                    mass = first <= mean && mean < second ? 1 : 0;
                }
                else
                {
                    mass = NormalCdf((second - mean) / deviation) - NormalCdf((first - mean) / deviation);
                }
                p += table.Data[i] * mass;
            }
            Ok();
            return p;
        }

        /// <summary>
        /// The standard normal distribution function.
        /// </summary>
        private static double NormalCdf(double x)
        {
            return 0.5 * Erfc(-x / Math.Sqrt(2));
        }

        /// <summary>
        /// The complementary error function: its power series near zero, its continued fraction
        /// further out.
        /// </summary>
        private static double Erfc(double x)
        {
            if (double.IsPositiveInfinity(x))
            {
                return 0;
            }
            if (double.IsNegativeInfinity(x))
            {
                return 2;
            }
            if (Math.Abs(x) < 2.5)
            {
                double term = x, sum = x;
                for (int n = 1; n < 100; n++)
                {
                    term *= -x * x / n;
                    sum += term / (2 * n + 1);
                }
                return 1 - 2 / Math.Sqrt(Math.PI) * sum;
            }
            double z = Math.Abs(x);
            double fraction = 0;
            for (int n = 60; n >= 1; n--)
            {
                fraction = n / 2.0 / (z + fraction);
            }
            double tail = Math.Exp(-z * z) / Math.Sqrt(Math.PI) / (z + fraction);
            return x > 0 ? tail : 2 - tail;
        }

        /// <summary>
        /// The nodes must be the table's own, in a new order; the data is permuted with them.
        /// </summary>
        public static NativeErrorCode ReorderTableNodes(NativeBlock128* matrix, NativeRecord576** nodes)
        {
            TableObj table = Find<TableObj>(matrix);
            if (table == null)
            {
                return pending;
            }
            List<NodeObj> discrete = new List<NodeObj>();
            List<NodeObj> continuous = new List<NodeObj>();
            for (NativeRecord576** n = nodes; *n != null; n++)
            {
                NodeObj node = Find<NodeObj>(*n);
                if (node == null)
                {
                    return pending;
                }
                (table.Nodes.Contains(node) ? discrete : continuous).Add(node);
            }
            if (discrete.Count != table.Nodes.Count || new HashSet<NodeObj>(discrete).Count != discrete.Count || continuous.Count != table.Continuous.Count || !continuous.TrueForAll(table.Continuous.Contains))
            {
                return Fail(NativeErrorCode.Usage);
            }
            double[,] mean = table.Mean;
            double[,,] covariance = table.Covariance;
            Reshape(table, discrete);
            if (continuous.Count > 1)
            {
                int[] from = continuous.ConvertAll(table.Continuous.IndexOf).ToArray();
                double[,] oldMean = (double[,])table.Mean.Clone();
                double[,,] oldCovariance = (double[,,])table.Covariance.Clone();
                for (long i = 0; i < table.Size; i++)
                {
                    for (int k = 0; k < from.Length; k++)
                    {
                        table.Mean[i, k] = oldMean[i, from[k]];
                        for (int l = 0; l < from.Length; l++)
                        {
                            table.Covariance[i, k, l] = oldCovariance[i, from[k], from[l]];
                        }
                    }
                }
                table.Continuous = continuous;
            }
            TableChanged(table);
            return Ok();
        }

        public static NativeErrorCode GetTableConfiguration(NativeBlock128* table, ulong* indices, ulong index)
        {
            TableObj t = Find<TableObj>(table);
            if (t == null)
            {
                return pending;
            }
            if (index >= (ulong)t.Size)
            {
                return Fail(NativeErrorCode.Usage);
            }
            int[] states = t.ConfigurationOf((long)index);
            for (int k = 0; k < states.Length; k++)
            {
                indices[k] = (ulong)states[k];
            }
            return Ok();
        }

        public static ulong GetMatrixRowIndex(NativeBlock128* matrix, ulong* indices)
        {
            TableObj table = Find<TableObj>(matrix);
            if (table == null)
            {
                return ulong.MaxValue;
            }
            int[] states = new int[table.Dims.Length];
            for (int k = 0; k < states.Length; k++)
            {
                if (indices[k] >= (ulong)table.Dims[k])
                {
                    Fail(NativeErrorCode.Usage);
                    return ulong.MaxValue;
                }
                states[k] = (int)indices[k];
            }
            Ok();
            return (ulong)table.IndexOf(states);
        }

        /// <summary>
        /// The number of CG entries: one per configuration when the table has continuous nodes.
        /// </summary>
        public static ulong GetMatrixCapacity(NativeBlock128* matrix)
        {
            TableObj table = Find<TableObj>(matrix);
            if (table == null)
            {
                return 0;
            }
            Ok();
            return table.Continuous.Count > 0 ? (ulong)table.Size : 0;
        }
    }
}
