// Engine stand-in: expressions, models. The text of expressions is in
// ExpressionsText.cs; their types, evaluation and table generation in ExpressionsEvaluation.cs.
using System.Collections.Generic;
using System.Linq;

namespace BayesNet.Interop
{
    /// <summary>
    /// An expression: a number, label or boolean constant, a reference to a node, or an operator
    /// over its operands, which are chained through Next.
    /// </summary>
    internal sealed class ExprObj : EngineObject
    {
        public NativeOperatorKind Op;
        public double Number;
        public string Label;
        public bool Boolean;
        public NodeObj Node;
        public List<ExprObj> Operands = new List<ExprObj>();
        public ExprObj Next;

        /// <summary>
        /// Whether a composite expression or a model holds this one; only a free expression may
        /// be deleted or put in another place.
        /// </summary>
        public bool Owned;

        public bool IsComposite
        {
            get { return Op > NativeOperatorKind.Node; }
        }
    }

    /// <summary>
    /// A model of a node: one expression for each configuration of the model nodes (the last
    /// node varying fastest).
    /// </summary>
    internal sealed class ModelObj : EngineObject
    {
        public NodeObj Owner;
        public List<NodeObj> Nodes = new List<NodeObj>();
        public ExprObj[] Slots = new ExprObj[0];

        /// <summary>
        /// The state counts of Nodes when the slots were laid out.
        /// </summary>
        public int[] Dims = new int[0];
        public long SamplesPerInterval = 25;
    }

    internal sealed partial class NodeObj
    {
        public ModelObj Model;
    }

    internal static unsafe partial class NativeMethods
    {
        /// <summary>
        /// Frees what the expressions area holds for a node that is being freed: its model, and
        /// the models that have it among their model nodes. To be called before the node itself
        /// is released.
        /// </summary>
        private static void ReleaseModels(NodeObj node)
        {
            if (node.Model != null)
            {
                DeleteModel(node.Model);
            }
            foreach (NodeObj other in node.Home.Nodes)
            {
                if (other.Model != null && other.Model.Nodes.Contains(node))
                {
                    DeleteModel(other.Model);
                }
            }
        }

        private static void DeleteModel(ModelObj model)
        {
            foreach (ExprObj e in model.Slots)
            {
                if (e != null)
                {
                    FreeExpression(e);
                }
            }
            model.Slots = new ExprObj[0];
            model.Owner.Model = null;
            Release(model);
        }

        private static void FreeExpression(ExprObj e)
        {
            foreach (ExprObj operand in e.Operands)
            {
                FreeExpression(operand);
            }
            Release(e);
        }

        private static ExprObj NewExpression(NativeOperatorKind op)
        {
            ExprObj e = new ExprObj();
            e.Op = op;
            Allocate(e, sizeof(NativeRecord24C));
            return e;
        }

        /// <summary>
        /// A composite expression that takes over the given operands.
        /// </summary>
        private static ExprObj Compose(NativeOperatorKind op, List<ExprObj> operands)
        {
            ExprObj e = NewExpression(op);
            e.Operands = operands;
            for (int i = 0; i < operands.Count; i++)
            {
                operands[i].Owned = true;
                operands[i].Next = i + 1 < operands.Count ? operands[i + 1] : null;
            }
            return e;
        }

        /// <summary>
        /// The number of configurations of the model nodes; the slots follow it, each keeping its
        /// configuration when the nodes' state counts change (those no longer there are freed).
        /// </summary>
        private static long ModelSize(ModelObj model)
        {
            int[] dims = model.Nodes.ConvertAll(n => n.States).ToArray();
            long size = dims.Aggregate(1L, (product, d) => product * d);
            if (size != model.Slots.Length || !dims.SequenceEqual(model.Dims))
            {
                ExprObj[] slots = new ExprObj[size];
                for (long old = 0; old < model.Slots.Length; old++)
                {
                    long i = 0, rest = old, scale = 1;
                    bool kept = true;
                    for (int k = dims.Length - 1; k >= 0; k--)
                    {
                        long s = rest % model.Dims[k];
                        rest /= model.Dims[k];
                        kept &= s < dims[k];
                        i += s * scale;
                        scale *= dims[k];
                    }
                    if (kept)
                    {
                        slots[i] = model.Slots[old];
                    }
                    else if (model.Slots[old] != null)
                    {
                        FreeExpression(model.Slots[old]);
                    }
                }
                model.Slots = slots;
                model.Dims = dims;
            }
            return size;
        }

        public static NativeErrorCode GenerateNodeTable(NativeRecord576* node)
        {
            NodeObj n = Find<NodeObj>(node);
            if (n == null)
            {
                return pending;
            }
            if (n.Model == null || n.Table == null)
            {
                return Fail(NativeErrorCode.Usage);
            }
            NativeErrorCode result = GenerateTable(n);
            return result == NativeErrorCode.Ok ? Ok() : Fail(result);
        }

        /// <summary>
        /// Generates the table of every node of the network that has a model and a table; stops at
        /// the first failure.
        /// </summary>
        public static NativeErrorCode GenerateDomainTables(NativeRecord2112* domain)
        {
            Network network = Find<Network>(domain);
            if (network == null)
            {
                return pending;
            }
            foreach (NodeObj n in network.Nodes)
            {
                if (n.Model != null && n.Table != null)
                {
                    NativeErrorCode result = GenerateTable(n);
                    if (result != NativeErrorCode.Ok)
                    {
                        return Fail(result);
                    }
                }
            }
            return Ok();
        }

        /// <summary>
        /// A discrete chance node, a utility node or a function node may have a model; its model
        /// nodes are distinct discrete parents of it. A new model replaces the node's old one.
        /// </summary>
        public static NativeRecord64* CreateNodeModel(NativeRecord576* node, NativeRecord576** nodes)
        {
            NodeObj n = Find<NodeObj>(node);
            if (n == null)
            {
                return null;
            }
            bool allowed = (n.Category == NativeNodeCategory.Chance && n.IsDiscrete) || n.Category == NativeNodeCategory.Utility || n.Category == NativeNodeCategory.Function;
            List<NodeObj> modelNodes = new List<NodeObj>();
            for (NativeRecord576** p = nodes; p != null && *p != null; p++)
            {
                NodeObj m = Find<NodeObj>(*p);
                if (m == null)
                {
                    return null;
                }
                if (!m.IsDiscrete || !n.Parents.Contains(m) || modelNodes.Contains(m))
                {
                    allowed = false;
                }
                modelNodes.Add(m);
            }
            if (!allowed || nodes == null)
            {
                Fail(NativeErrorCode.Usage);
                return null;
            }
            if (n.Model != null)
            {
                DeleteModel(n.Model);
            }
            ModelObj model = new ModelObj();
            model.Owner = n;
            model.Nodes = modelNodes;
            Allocate(model, sizeof(NativeRecord64));
            ModelSize(model);
            n.Model = model;
            Ok();
            return (NativeRecord64*)model.Self;
        }

        public static NativeErrorCode DeleteNodeModel(NativeRecord64* cluster)
        {
            ModelObj model = Find<ModelObj>(cluster);
            if (model == null)
            {
                return pending;
            }
            DeleteModel(model);
            return Ok();
        }

        public static void* GetClusterHandle(NativeRecord64* cluster)
        {
            ModelObj model = Find<ModelObj>(cluster);
            if (model == null)
            {
                return null;
            }
            Ok();
            return List(model, model.Nodes);
        }

        /// <summary>
        /// Null, with no error, when the node has no model.
        /// </summary>
        public static void* GetNodeClusterHandle(NativeRecord576* node)
        {
            NodeObj n = Find<NodeObj>(node);
            if (n == null)
            {
                return null;
            }
            Ok();
            return n.Model == null ? null : n.Model.Self;
        }

        public static ulong GetClusterSize(NativeRecord64* cluster)
        {
            ModelObj model = Find<ModelObj>(cluster);
            if (model == null)
            {
                return ulong.MaxValue;
            }
            Ok();
            return (ulong)ModelSize(model);
        }

        public static NativeErrorCode SetModelNumberOfSamplesPerInterval(NativeRecord64* cluster, ulong index)
        {
            ModelObj model = Find<ModelObj>(cluster);
            if (model == null)
            {
                return pending;
            }
            if (index == 0 || index > int.MaxValue)
            {
                return Fail(NativeErrorCode.Usage);
            }
            model.SamplesPerInterval = (long)index;
            return Ok();
        }

        public static long GetClusterOrder(NativeRecord64* cluster)
        {
            ModelObj model = Find<ModelObj>(cluster);
            if (model == null)
            {
                return -1;
            }
            Ok();
            return model.SamplesPerInterval;
        }

        /// <summary>
        /// The text of the expression, in a buffer the caller frees.
        /// </summary>
        public static sbyte* GetPropertyLabel(NativeRecord24C* property)
        {
            ExprObj e = Find<ExprObj>(property);
            if (e == null)
            {
                return null;
            }
            Ok();
            return ToNativeString(FormatExpression(e));
        }

        public static void* CreateNodeExpression(NativeRecord576* node)
        {
            NodeObj n = Find<NodeObj>(node);
            if (n == null)
            {
                return null;
            }
            ExprObj e = NewExpression(NativeOperatorKind.Node);
            e.Node = n;
            Ok();
            return e.Self;
        }

        public static NativeOperatorKind GetExpressionOperator(NativeRecord24C* property)
        {
            ExprObj e = Find<ExprObj>(property);
            if (e == null)
            {
                return default;
            }
            Ok();
            return e.Op;
        }

        /// <summary>
        /// 1 for a composite expression, 0 for a constant or a node reference.
        /// </summary>
        public static int GetPropertyCount(NativeRecord24C* property)
        {
            ExprObj e = Find<ExprObj>(property);
            if (e == null)
            {
                return -1;
            }
            Ok();
            return e.IsComposite ? 1 : 0;
        }

        /// <summary>
        /// The node of a node reference, or the first operand of a composite expression.
        /// </summary>
        public static void* GetPropertyHandle(NativeRecord24C* property)
        {
            ExprObj e = Find<ExprObj>(property);
            if (e == null)
            {
                return null;
            }
            void* result = e.Op == NativeOperatorKind.Node ? e.Node.Self : e.IsComposite ? e.Operands[0].Self : null;
            if (result == null)
            {
                Fail(NativeErrorCode.Usage);
                return null;
            }
            Ok();
            return result;
        }

        /// <summary>
        /// The operand after this one; null, with no error, after the last.
        /// </summary>
        public static void* GetPropertyNextHandle(NativeRecord24C* property)
        {
            ExprObj e = Find<ExprObj>(property);
            if (e == null)
            {
                return null;
            }
            Ok();
            return e.Next == null ? null : e.Next.Self;
        }

        /// <summary>
        /// A boolean constant: true for any non-zero argument.
        /// </summary>
        public static void* CreateBooleanExpression(int value)
        {
            ExprObj e = NewExpression(NativeOperatorKind.Boolean);
            e.Boolean = value != 0;
            Ok();
            return e.Self;
        }

        public static int GetPropertyIndex(NativeRecord24C* property)
        {
            ExprObj e = Find<ExprObj>(property);
            if (e == null)
            {
                return -1;
            }
            if (e.Op != NativeOperatorKind.Boolean)
            {
                Fail(NativeErrorCode.Usage);
                return -1;
            }
            Ok();
            return e.Boolean ? 1 : 0;
        }

        public static NativeRecord24C* CreatePropertyNamed(sbyte* name)
        {
            if (name == null)
            {
                Fail(NativeErrorCode.Usage);
                return null;
            }
            ExprObj e = NewExpression(NativeOperatorKind.Label);
            e.Label = FromNativeString(name);
            Ok();
            return (NativeRecord24C*)e.Self;
        }

        public static void* CreateScoreHandle(double value)
        {
            ExprObj e = NewExpression(NativeOperatorKind.Number);
            e.Number = value;
            Ok();
            return e.Self;
        }

        /// <summary>
        /// A composite expression of the operator over the null-terminated operands, which must be
        /// free expressions, as many as the operator takes; it takes them over.
        /// </summary>
        public static void* CreateCompositeExpression(NativeOperatorKind kind, NativeRecord24C** properties)
        {
            if (kind <= NativeOperatorKind.Node || kind > NativeOperatorKind.Weibull || properties == null)
            {
                Fail(NativeErrorCode.Usage);
                return null;
            }
            List<ExprObj> operands = new List<ExprObj>();
            for (NativeRecord24C** p = properties; *p != null; p++)
            {
                ExprObj operand = Find<ExprObj>(*p);
                if (operand == null)
                {
                    return null;
                }
                if (operand.Owned || operands.Contains(operand))
                {
                    Fail(NativeErrorCode.Usage);
                    return null;
                }
                operands.Add(operand);
            }
            if (!ArityFits(kind, operands.Count))
            {
                Fail(NativeErrorCode.InvalidExpression);
                return null;
            }
            Ok();
            return Compose(kind, operands).Self;
        }

        /// <summary>
        /// Deletes a free expression and its operands.
        /// </summary>
        public static NativeErrorCode DeleteExpression(NativeRecord24C* property)
        {
            ExprObj e = Find<ExprObj>(property);
            if (e == null)
            {
                return pending;
            }
            if (e.Owned)
            {
                return Fail(NativeErrorCode.Usage);
            }
            FreeExpression(e);
            return Ok();
        }

        /// <summary>
        /// The model's own expression; null, with no error, when none is set.
        /// </summary>
        public static void* GetClusterEntry(NativeRecord64* cluster, ulong index)
        {
            ModelObj model = Find<ModelObj>(cluster);
            if (model == null)
            {
                return null;
            }
            if (index >= (ulong)ModelSize(model))
            {
                Fail(NativeErrorCode.Usage);
                return null;
            }
            Ok();
            ExprObj e = model.Slots[index];
            return e == null ? null : e.Self;
        }

        /// <summary>
        /// The model takes over the free expression, which must be of a type that fits its node,
        /// and deletes the expression it held there.
        /// </summary>
        public static NativeErrorCode SetModelExpression(NativeRecord64* cluster, ulong index, NativeRecord24C* property)
        {
            ModelObj model = Find<ModelObj>(cluster);
            ExprObj e = Find<ExprObj>(property);
            if (model == null || e == null)
            {
                return pending;
            }
            if (index >= (ulong)ModelSize(model) || e.Owned)
            {
                return Fail(NativeErrorCode.Usage);
            }
            NativeErrorCode check = CheckExpression(model, e);
            if (check != NativeErrorCode.Ok)
            {
                return Fail(check);
            }
            if (model.Slots[index] != null)
            {
                FreeExpression(model.Slots[index]);
            }
            model.Slots[index] = e;
            e.Owned = true;
            return Ok();
        }

        public static sbyte* GetPropertyName(NativeRecord24C* property)
        {
            ExprObj e = Find<ExprObj>(property);
            if (e == null)
            {
                return null;
            }
            if (e.Op != NativeOperatorKind.Label)
            {
                Fail(NativeErrorCode.Usage);
                return null;
            }
            Ok();
            return Intern(e.Label);
        }

        public static double GetPropertyScore(NativeRecord24C* property)
        {
            ExprObj e = Find<ExprObj>(property);
            if (e == null)
            {
                return -1;
            }
            if (e.Op != NativeOperatorKind.Number)
            {
                Fail(NativeErrorCode.Usage);
                return -1;
            }
            Ok();
            return e.Number;
        }

        /// <summary>
        /// Parses the text of an expression, naming nodes of the model's network; the first error
        /// goes to the callback with its position (the index of the character in the text).
        /// </summary>
        public static NativeRecord24C* ParseExpressionForModel(sbyte* expression, NativeRecord64* cluster, Callbacks.NotifyCallback cb)
        {
            ModelObj model = Find<ModelObj>(cluster);
            if (model == null)
            {
                return null;
            }
            string text = FromNativeString(expression);
            if (text == null)
            {
                Fail(NativeErrorCode.Usage);
                return null;
            }
            ExprObj e = ParseExpression(text, model.Owner.Home, cb);
            if (e == null)
            {
                return null;
            }
            Ok();
            return (NativeRecord24C*)e.Self;
        }

        /// <summary>
        /// The value of a real-valued function node, from its model and the evidence on its
        /// parents.
        /// </summary>
        public static double GetNodeCost(NativeRecord576* node)
        {
            NodeObj n = Find<NodeObj>(node);
            if (n == null)
            {
                return -1;
            }
            if (n.Category != NativeNodeCategory.Function || n.IsDiscrete)
            {
                Fail(NativeErrorCode.Usage);
                return -1;
            }
            double value;
            NativeErrorCode result = FunctionValue(n, out value);
            if (result != NativeErrorCode.Ok)
            {
                Fail(result);
                return -1;
            }
            Ok();
            return value;
        }
    }
}
