// Engine stand-in: the managed state behind each opaque engine object (see NativeMethods.cs).
// The classes are partial so that each area of the stand-in keeps its own state beside its
// entry points.
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace BayesNet.Interop
{
    internal unsafe class EngineObject
    {
        public void* Self;

        /// <summary>
        /// The managed wrapper's registry key; -1 until a wrapper registers.
        /// </summary>
        public int Key = -1;

        /// <summary>
        /// The last node array handed out for this object (see NativeMethods.List).
        /// </summary>
        public void* ListCache;

        public void FreeList()
        {
            NativeMemory.Free(ListCache);
            ListCache = null;
        }
    }

    internal sealed class AttributeObj : EngineObject
    {
        public string Name;
        public string Value;
        public AttributeObj Next;
    }

    /// <summary>
    /// A domain or a class.
    /// </summary>
    internal sealed unsafe partial class Network : EngineObject
    {
        public bool IsClass;
        public string Name;
        public List<NodeObj> Nodes = new List<NodeObj>();
        public AttributeObj Attributes;
        public ulong NodeWidth;
        public ulong NodeHeight;
        public void* UserData;
        public int NameCounter;
    }

    internal sealed unsafe partial class NodeObj : EngineObject
    {
        public Network Home;
        public NativeNodeCategory Category;
        public NativeNodeKind Kind;
        public NativeNodeSubtype Subtype;
        public string Name;
        public string Label = "";
        public List<string> StateLabels = new List<string>();
        public List<double> StateValues = new List<double>();
        public List<NodeObj> Parents = new List<NodeObj>();
        public List<NodeObj> Children = new List<NodeObj>();
        public TableObj Table;
        public AttributeObj Attributes;
        public int X;
        public int Y;
        public Dictionary<NodeObj, NativeEdgeConstraint> Constraints = new Dictionary<NodeObj, NativeEdgeConstraint>();

        public bool IsDiscrete
        {
            get { return Kind == NativeNodeKind.Discrete; }
        }

        public int States
        {
            get { return StateLabels.Count; }
        }
    }

    /// <summary>
    /// A table over discrete nodes (Data, one entry per configuration, the last node varying
    /// fastest) and, for CG tables, the continuous nodes' means and covariances in each
    /// configuration.
    /// </summary>
    internal sealed unsafe partial class TableObj : EngineObject
    {
        /// <summary>
        /// The node whose own table this is; null for a table the user may delete.
        /// </summary>
        public NodeObj Owner;
        public List<NodeObj> Nodes = new List<NodeObj>();
        public List<NodeObj> Continuous = new List<NodeObj>();

        /// <summary>
        /// The state counts of Nodes when the table was laid out.
        /// </summary>
        public int[] Dims = new int[0];
        public long Size;
        public double* Data;
        public double[,] Mean;
        public double[,,] Covariance;

        /// <summary>
        /// For the table of a CG node: the regression coefficient on each continuous parent, in
        /// each configuration.
        /// </summary>
        public Dictionary<NodeObj, double[]> Beta = new Dictionary<NodeObj, double[]>();

        /// <summary>
        /// The index of the entry where each node of Nodes is in the given state.
        /// </summary>
        public long IndexOf(int[] states)
        {
            long index = 0;
            for (int k = 0; k < Dims.Length; k++)
            {
                index = index * Dims[k] + states[k];
            }
            return index;
        }

        /// <summary>
        /// The state of each node of Nodes in entry index.
        /// </summary>
        public int[] ConfigurationOf(long index)
        {
            int[] states = new int[Dims.Length];
            for (int k = Dims.Length - 1; k >= 0; k--)
            {
                states[k] = (int)(index % Dims[k]);
                index /= Dims[k];
            }
            return states;
        }
    }
}
