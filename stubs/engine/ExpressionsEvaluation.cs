// Engine stand-in: the types of expressions, their values, and the tables and function-node
// values computed from models (see NativeMethods.Expressions.cs).
//
// A node named in a model's expression is a parent of the model's node. A discrete parent is in
// one state: the one of the configuration whose table entries are generated, or, for the value of
// a function node, the state its finding selects (exactly one non-zero entry). It stands for its
// label (labelled), truth (boolean), value (numbered), or for points of its interval (interval):
// the model's samples per interval at the middles of equal parts of the interval (the finite end
// of an unbounded one), over which the result is averaged. A continuous parent stands for its
// entered value, a function-node parent for its own value. The value of a real-valued function
// node may also be taken with given states and values of the nodes it rests on (the sampled ones,
// or those of a point of a predicted distribution) in place of the evidence.
//
// The result of a model's expression for a discrete node gives the probabilities of its states:
// a label, truth or number selects the state with that label, truth or value (for an interval
// node, the interval holding the number); Distribution(p1, ..., pn) gives them in proportion;
// NoisyOR(c1, p1, ..., cn, pn), for a boolean node, makes the node true unless each cause ci that
// holds fails to do so (with probability 1 - pi); a distribution of numbers gives each numbered
// state the probability of its value, and each interval state that of its interval, in
// proportion. For a utility or real-valued function node the result is a number.
//
// The distributions, as Name(arguments): Normal(mean, variance), LogNormal(mean, variance of the
// logarithm[, location]), Gamma(shape, scale[, location]), Weibull(shape, scale[, location]),
// Exponential(scale[, location]), Uniform(a, b), Triangular(min, mode, max), PERT(min, mode,
// max[, shape = 4]), Poisson(mean), Geometric(p) and NegativeBinomial(r, p) (failures before the
// first or the r-th success), Truncate(low, distribution[, high]) or Truncate(distribution,
// high). Their functions come from MathNet.Numerics.
using System;
using System.Collections.Generic;
using MathNet.Numerics.Distributions;

namespace BayesNet.Interop
{
    internal static unsafe partial class NativeMethods
    {
        private enum ExprType
        {
            Invalid,
            Number,
            Boolean,
            Label,
            /// <summary>Probabilities of the node's states, in order.</summary>
            States,
            DiscreteDistribution,
            ContinuousDistribution
        }

        /// <summary>
        /// A distribution of numbers: its distribution function and, for a discrete one (on the
        /// whole numbers from 0), its probabilities.
        /// </summary>
        private sealed class NumericDistribution
        {
            public bool Discrete;
            public Func<double, double> Cdf;
            public Func<double, double> Mass;
        }

        private sealed class EvaluationError : Exception
        {
            public readonly NativeErrorCode Code;

            public EvaluationError(NativeErrorCode code)
            {
                Code = code;
            }
        }

        /// <summary>
        /// What an expression is evaluated in: the states of the discrete parents (from a table
        /// configuration, or from the evidence) and the point each interval parent is at; when
        /// Values is given, the values of the continuous parents (in place of the entered ones).
        /// </summary>
        private sealed class Situation
        {
            public ModelObj Model;
            public bool FromEvidence;
            public Dictionary<NodeObj, int> States = new Dictionary<NodeObj, int>();
            public Dictionary<NodeObj, double> Points = new Dictionary<NodeObj, double>();
            public Dictionary<NodeObj, double> Values;
        }

        // Types.

        private static bool IsFunctionOfReals(NodeObj n)
        {
            return n.Category == NativeNodeCategory.Function && n.Kind == NativeNodeKind.Other;
        }

        private static ExprType NodeType(NodeObj n)
        {
            if (n.IsDiscrete)
            {
                switch (n.Subtype)
                {
                    case NativeNodeSubtype.Labelled: return ExprType.Label;
                    case NativeNodeSubtype.Boolean: return ExprType.Boolean;
                    default: return ExprType.Number;
                }
            }
            return n.Kind == NativeNodeKind.Continuous || IsFunctionOfReals(n) ? ExprType.Number : ExprType.Invalid;
        }

        /// <summary>
        /// A model's expression may name the parents of its node; a continuous one only for a
        /// function node, whose value is taken with the evidence.
        /// </summary>
        private static bool MayName(ModelObj model, NodeObj n)
        {
            return n.Self != null && model.Owner.Parents.Contains(n) && (n.Kind != NativeNodeKind.Continuous || IsFunctionOfReals(model.Owner));
        }

        private static bool IsDistribution(ExprType t)
        {
            return t == ExprType.DiscreteDistribution || t == ExprType.ContinuousDistribution;
        }

        private static ExprType TypeOf(ExprObj e, ModelObj model)
        {
            switch (e.Op)
            {
                case NativeOperatorKind.Number: return ExprType.Number;
                case NativeOperatorKind.Label: return ExprType.Label;
                case NativeOperatorKind.Boolean: return ExprType.Boolean;
                case NativeOperatorKind.Node: return MayName(model, e.Node) ? NodeType(e.Node) : ExprType.Invalid;
            }
            if (!ArityFits(e.Op, e.Operands.Count))
            {
                return ExprType.Invalid;
            }
            List<ExprType> t = e.Operands.ConvertAll(operand => TypeOf(operand, model));
            if (t.Contains(ExprType.Invalid))
            {
                return ExprType.Invalid;
            }
            NodeObj owner = model.Owner;
            switch (e.Op)
            {
                case NativeOperatorKind.Equal:
                case NativeOperatorKind.NotEqual:
                    return t[0] == t[1] && (t[0] == ExprType.Number || t[0] == ExprType.Boolean || t[0] == ExprType.Label) ? ExprType.Boolean : ExprType.Invalid;
                case NativeOperatorKind.LessThan:
                case NativeOperatorKind.LessThanOrEqual:
                case NativeOperatorKind.GreaterThan:
                case NativeOperatorKind.GreaterThanOrEqual:
                    return All(t, ExprType.Number) ? ExprType.Boolean : ExprType.Invalid;
                case NativeOperatorKind.Not:
                case NativeOperatorKind.Or:
                    return All(t, ExprType.Boolean) ? ExprType.Boolean : ExprType.Invalid;
                case NativeOperatorKind.If:
                    if (t[0] != ExprType.Boolean)
                    {
                        return ExprType.Invalid;
                    }
                    if (t[1] == t[2])
                    {
                        return t[1];
                    }
                    return IsDistribution(t[1]) && IsDistribution(t[2]) ? ExprType.ContinuousDistribution : ExprType.Invalid;
                case NativeOperatorKind.Probability:
                    return t[0] == ExprType.Boolean ? ExprType.Number : ExprType.Invalid;
                case NativeOperatorKind.StateIndex:
                    return e.Operands[0].Op == NativeOperatorKind.Node && e.Operands[0].Node.IsDiscrete ? ExprType.Number : ExprType.Invalid;
                case NativeOperatorKind.Quantile:
                case NativeOperatorKind.Variance:
                    return e.Operands[0].Op == NativeOperatorKind.Node && All(t, ExprType.Number) ? ExprType.Number : ExprType.Invalid;
                case NativeOperatorKind.Distribution:
                    return owner.IsDiscrete && e.Operands.Count == owner.States && All(t, ExprType.Number) ? ExprType.States : ExprType.Invalid;
                case NativeOperatorKind.NoisyOr:
                    if (!owner.IsDiscrete || owner.Subtype != NativeNodeSubtype.Boolean)
                    {
                        return ExprType.Invalid;
                    }
                    for (int i = 0; i < t.Count; i += 2)
                    {
                        if (t[i] != ExprType.Boolean || t[i + 1] != ExprType.Number)
                        {
                            return ExprType.Invalid;
                        }
                    }
                    return ExprType.States;
                case NativeOperatorKind.Poisson:
                case NativeOperatorKind.Geometric:
                case NativeOperatorKind.NegativeBinomial:
                    return All(t, ExprType.Number) ? ExprType.DiscreteDistribution : ExprType.Invalid;
                case NativeOperatorKind.Normal:
                case NativeOperatorKind.LogNormal:
                case NativeOperatorKind.Gamma:
                case NativeOperatorKind.Weibull:
                case NativeOperatorKind.Exponential:
                case NativeOperatorKind.Uniform:
                case NativeOperatorKind.Triangular:
                case NativeOperatorKind.PERT:
                    return All(t, ExprType.Number) ? ExprType.ContinuousDistribution : ExprType.Invalid;
                case NativeOperatorKind.Truncate:
                    int at = t.Count == 3 || !IsDistribution(t[0]) ? 1 : 0;
                    for (int i = 0; i < t.Count; i++)
                    {
                        if (i != at && t[i] != ExprType.Number)
                        {
                            return ExprType.Invalid;
                        }
                    }
                    return IsDistribution(t[at]) ? t[at] : ExprType.Invalid;
            }
            return All(t, ExprType.Number) ? ExprType.Number : ExprType.Invalid;
        }

        private static bool All(List<ExprType> types, ExprType type)
        {
            return types.TrueForAll(t => t == type);
        }

        /// <summary>
        /// Whether the model's node can take an expression of the type: a utility or real-valued
        /// function node a number; a discrete function node a label, truth or number as its states
        /// are; a discrete chance node also the probabilities of its states, and a numbered or
        /// interval one a distribution of numbers (only an interval one a continuous
        /// distribution).
        /// </summary>
        private static bool Fits(NodeObj owner, ExprType t)
        {
            if (!owner.IsDiscrete)
            {
                return t == ExprType.Number;
            }
            bool chance = owner.Category == NativeNodeCategory.Chance;
            switch (owner.Subtype)
            {
                case NativeNodeSubtype.Labelled:
                    return t == ExprType.Label || (chance && t == ExprType.States);
                case NativeNodeSubtype.Boolean:
                    return t == ExprType.Boolean || (chance && t == ExprType.States);
                case NativeNodeSubtype.Numbered:
                    return t == ExprType.Number || (chance && (t == ExprType.States || t == ExprType.DiscreteDistribution));
                default:
                    return t == ExprType.Number || (chance && (t == ExprType.States || IsDistribution(t)));
            }
        }

        private static NativeErrorCode CheckExpression(ModelObj model, ExprObj e)
        {
            return Fits(model.Owner, TypeOf(e, model)) ? NativeErrorCode.Ok : NativeErrorCode.InvalidExpression;
        }

        /// <summary>
        /// The model nodes must still be discrete parents of the model's node.
        /// </summary>
        private static bool ModelIsValid(ModelObj model)
        {
            foreach (NodeObj n in model.Nodes)
            {
                if (n.Self == null || !n.IsDiscrete || !model.Owner.Parents.Contains(n))
                {
                    return false;
                }
            }
            return true;
        }

        // Tables and values.

        /// <summary>
        /// Fills the node's table from its model, one configuration of its discrete parents at a
        /// time; the table is left as it was when any configuration fails.
        /// </summary>
        private static NativeErrorCode GenerateTable(NodeObj n)
        {
            ModelObj model = n.Model;
            TableObj table = n.Table;
            int count = n.IsDiscrete ? n.States : 1;
            if (!ModelIsValid(model) || count == 0)
            {
                return NativeErrorCode.Usage;
            }
            long size = ModelSize(model);
            for (long i = 0; i < size; i++)
            {
                if (model.Slots[i] == null)
                {
                    return NativeErrorCode.Usage;
                }
                if (CheckExpression(model, model.Slots[i]) != NativeErrorCode.Ok)
                {
                    return NativeErrorCode.InvalidExpression;
                }
            }
            List<NodeObj> parents = new List<NodeObj>(table.Nodes);
            parents.Remove(n);
            double[] data = new double[table.Size];
            try
            {
                for (long c = 0; c < table.Size / count; c++)
                {
                    int[] states = table.ConfigurationOf(c * count);
                    Situation s = new Situation();
                    s.Model = model;
                    for (int k = 0; k < parents.Count; k++)
                    {
                        s.States[parents[k]] = states[k];
                    }
                    ExprObj e = model.Slots[SlotOf(model, s)];
                    double[] row = new double[count];
                    ForEachPoint(PointNodes(e), s, 1, w =>
                    {
                        object v = Evaluate(e, s);
                        if (n.IsDiscrete)
                        {
                            AddToRow(n, v, w, row);
                        }
                        else
                        {
                            row[0] += w * (double)v;
                        }
                    });
                    Array.Copy(row, 0, data, c * count, count);
                }
            }
            catch (EvaluationError error)
            {
                return error.Code;
            }
            for (long i = 0; i < table.Size; i++)
            {
                table.Data[i] = data[i];
            }
            TableChanged(table);
            return NativeErrorCode.Ok;
        }

        private static NativeErrorCode FunctionValue(NodeObj n, out double value)
        {
            return FunctionValueGiven(n, null, null, out value);
        }

        /// <summary>
        /// The value of a real-valued function node with the discrete nodes it rests on (see
        /// FunctionInputs) in the given states and the continuous ones at the given values; a
        /// real-valued function parent takes its value from them too. Without states, from the
        /// entered evidence.
        /// </summary>
        private static NativeErrorCode FunctionValueGiven(NodeObj n, Dictionary<NodeObj, int> states, Dictionary<NodeObj, double> values, out double value)
        {
            value = 0;
            ModelObj model = n.Model;
            if (model == null)
            {
                return NativeErrorCode.NoValue;
            }
            if (!ModelIsValid(model))
            {
                return NativeErrorCode.Usage;
            }
            ModelSize(model);
            Situation s = new Situation();
            s.Model = model;
            s.FromEvidence = states == null;
            s.States = states;
            s.Values = values;
            return ModelValue(s, out value);
        }

        /// <summary>
        /// The discrete and continuous nodes the value of a real-valued function node rests on:
        /// its parents, and those of its real-valued function parents, recursively.
        /// </summary>
        private static void FunctionInputs(NodeObj n, List<NodeObj> discrete, List<NodeObj> continuous)
        {
            foreach (NodeObj p in n.Parents)
            {
                if (IsFunctionOfReals(p))
                {
                    FunctionInputs(p, discrete, continuous);
                }
                else if (p.IsDiscrete && !discrete.Contains(p))
                {
                    discrete.Add(p);
                }
                else if (p.Kind == NativeNodeKind.Continuous && !continuous.Contains(p))
                {
                    continuous.Add(p);
                }
            }
        }

        /// <summary>
        /// The number the expression of the situation's slot gives, averaged over the points of
        /// the interval parents.
        /// </summary>
        private static NativeErrorCode ModelValue(Situation s, out double value)
        {
            value = 0;
            ModelObj model = s.Model;
            double sum = 0;
            try
            {
                ExprObj e = model.Slots[SlotOf(model, s)];
                if (e == null)
                {
                    return NativeErrorCode.NoValue;
                }
                if (CheckExpression(model, e) != NativeErrorCode.Ok)
                {
                    return NativeErrorCode.InvalidExpression;
                }
                ForEachPoint(PointNodes(e), s, 1, w => sum += w * (double)Evaluate(e, s));
            }
            catch (EvaluationError error)
            {
                return error.Code;
            }
            value = sum;
            return NativeErrorCode.Ok;
        }

        private static long SlotOf(ModelObj model, Situation s)
        {
            long slot = 0;
            foreach (NodeObj n in model.Nodes)
            {
                slot = slot * n.States + StateOf(n, s);
            }
            return slot;
        }

        private static int StateOf(NodeObj n, Situation s)
        {
            if (!s.FromEvidence)
            {
                return s.States[n];
            }
            int state = -1;
            if (n.Finding != null && n.Finding.Length == n.States)
            {
                for (int i = 0; i < n.Finding.Length; i++)
                {
                    if (n.Finding[i] != 0)
                    {
                        state = state == -1 ? i : -2;
                    }
                }
            }
            if (state < 0)
            {
                throw new EvaluationError(NativeErrorCode.NoValue);
            }
            return state;
        }

        /// <summary>
        /// The interval parents the expression takes the value of, outside Probability (which
        /// averages over their points itself) and the node arguments of StateIndex, Quantile and
        /// Variance.
        /// </summary>
        private static List<NodeObj> PointNodes(ExprObj e)
        {
            List<NodeObj> nodes = new List<NodeObj>();
            CollectPointNodes(e, nodes);
            return nodes;
        }

        private static void CollectPointNodes(ExprObj e, List<NodeObj> nodes)
        {
            switch (e.Op)
            {
                case NativeOperatorKind.Node:
                    if (e.Node.IsDiscrete && e.Node.Subtype == NativeNodeSubtype.Interval && !nodes.Contains(e.Node))
                    {
                        nodes.Add(e.Node);
                    }
                    return;
                case NativeOperatorKind.Probability:
                case NativeOperatorKind.StateIndex:
                case NativeOperatorKind.Variance:
                    return;
                case NativeOperatorKind.Quantile:
                    CollectPointNodes(e.Operands[1], nodes);
                    return;
            }
            foreach (ExprObj operand in e.Operands)
            {
                CollectPointNodes(operand, nodes);
            }
        }

        /// <summary>
        /// The points an interval node stands for in its state.
        /// </summary>
        private static double[] IntervalPoints(NodeObj n, Situation s)
        {
            int state = StateOf(n, s);
            double low = n.StateValues[state];
            double high = n.StateValues[state + 1];
            bool lowFinite = !double.IsInfinity(low);
            bool highFinite = !double.IsInfinity(high);
            if (lowFinite && highFinite)
            {
                long count = s.Model.SamplesPerInterval;
                double[] points = new double[count];
                for (long j = 0; j < count; j++)
                {
                    points[j] = low + (j + 0.5) * (high - low) / count;
                }
                return points;
            }
            if (lowFinite || highFinite)
            {
                return new[] { lowFinite ? low : high };
            }
            throw new EvaluationError(NativeErrorCode.InsufficientStateRange);
        }

        /// <summary>
        /// Calls body with the weight of each combination of the nodes' points, the nodes set at
        /// those points.
        /// </summary>
        private static void ForEachPoint(List<NodeObj> nodes, Situation s, double weight, Action<double> body, int from = 0)
        {
            if (from == nodes.Count)
            {
                body(weight);
                return;
            }
            NodeObj n = nodes[from];
            double[] points = IntervalPoints(n, s);
            double old;
            bool had = s.Points.TryGetValue(n, out old);
            foreach (double point in points)
            {
                s.Points[n] = point;
                ForEachPoint(nodes, s, weight / points.Length, body, from + 1);
            }
            if (had)
            {
                s.Points[n] = old;
            }
            else
            {
                s.Points.Remove(n);
            }
        }

        private static object ValueOf(NodeObj n, Situation s)
        {
            if (n.IsDiscrete)
            {
                if (n.Subtype == NativeNodeSubtype.Interval)
                {
                    return s.Points[n];
                }
                int state = StateOf(n, s);
                switch (n.Subtype)
                {
                    case NativeNodeSubtype.Labelled: return n.StateLabels[state] ?? "";
                    case NativeNodeSubtype.Boolean: return state == 1;
                    default: return n.StateValues[state];
                }
            }
            double given;
            if (s.Values != null && s.Values.TryGetValue(n, out given))
            {
                return given;
            }
            if (s.Values != null && n.Kind == NativeNodeKind.Continuous)
            {
                throw new EvaluationError(NativeErrorCode.NoValue);
            }
            if (s.Values != null)
            {
                NativeErrorCode code = FunctionValueGiven(n, s.States, s.Values, out given);
                if (code != NativeErrorCode.Ok)
                {
                    throw new EvaluationError(code);
                }
                return given;
            }
            if (n.Kind == NativeNodeKind.Continuous)
            {
                if (!n.HasValue)
                {
                    throw new EvaluationError(NativeErrorCode.NoValue);
                }
                return n.Value;
            }
            double value;
            NativeErrorCode result = FunctionValue(n, out value);
            if (result != NativeErrorCode.Ok)
            {
                throw new EvaluationError(result);
            }
            return value;
        }

        /// <summary>
        /// The values a node stands for, equally likely: the points of an interval node, or its
        /// one value.
        /// </summary>
        private static double[] ValuesOf(NodeObj n, Situation s)
        {
            if (n.IsDiscrete && n.Subtype == NativeNodeSubtype.Interval)
            {
                return IntervalPoints(n, s);
            }
            return new[] { (double)ValueOf(n, s) };
        }

        /// <summary>
        /// The value of a well-typed expression: a double, bool, string, the probabilities of the
        /// model node's states (double[]) or a NumericDistribution.
        /// </summary>
        private static object Evaluate(ExprObj e, Situation s)
        {
            switch (e.Op)
            {
                case NativeOperatorKind.Number: return e.Number;
                case NativeOperatorKind.Label: return e.Label;
                case NativeOperatorKind.Boolean: return e.Boolean;
                case NativeOperatorKind.Node: return ValueOf(e.Node, s);
                case NativeOperatorKind.If:
                    return (bool)Evaluate(e.Operands[0], s) ? Evaluate(e.Operands[1], s) : Evaluate(e.Operands[2], s);
                case NativeOperatorKind.Probability:
                    double probability = 0;
                    ExprObj condition = e.Operands[0];
                    ForEachPoint(PointNodes(condition), s, 1, w =>
                    {
                        if ((bool)Evaluate(condition, s))
                        {
                            probability += w;
                        }
                    });
                    return probability;
                case NativeOperatorKind.StateIndex:
                    return (double)StateOf(e.Operands[0].Node, s);
                case NativeOperatorKind.Quantile:
                    return Quantile(ValuesOf(e.Operands[0].Node, s), (double)Evaluate(e.Operands[1], s));
                case NativeOperatorKind.Variance:
                    return Variance(ValuesOf(e.Operands[0].Node, s));
            }
            List<object> a = e.Operands.ConvertAll(operand => Evaluate(operand, s));
            switch (e.Op)
            {
                case NativeOperatorKind.Equal: return a[0].Equals(a[1]);
                case NativeOperatorKind.NotEqual: return !a[0].Equals(a[1]);
                case NativeOperatorKind.LessThan: return (double)a[0] < (double)a[1];
                case NativeOperatorKind.LessThanOrEqual: return (double)a[0] <= (double)a[1];
                case NativeOperatorKind.GreaterThan: return (double)a[0] > (double)a[1];
                case NativeOperatorKind.GreaterThanOrEqual: return (double)a[0] >= (double)a[1];
                case NativeOperatorKind.Not: return !(bool)a[0];
                case NativeOperatorKind.Or: return a.Exists(b => (bool)b);
                case NativeOperatorKind.Distribution: return a.ConvertAll(p => (double)p).ToArray();
                case NativeOperatorKind.NoisyOr: return NoisyOr(a);
                case NativeOperatorKind.Truncate: return Truncate(a);
            }
            double[] x = a.ConvertAll(v => v as double? ?? double.NaN).ToArray();
            if (IsDistributionOperator(e.Op))
            {
                return Distribution(e.Op, x);
            }
            return Arithmetic(e.Op, x);
        }

        private static bool IsDistributionOperator(NativeOperatorKind op)
        {
            switch (op)
            {
                case NativeOperatorKind.Poisson:
                case NativeOperatorKind.Geometric:
                case NativeOperatorKind.NegativeBinomial:
                case NativeOperatorKind.Normal:
                case NativeOperatorKind.LogNormal:
                case NativeOperatorKind.Gamma:
                case NativeOperatorKind.Weibull:
                case NativeOperatorKind.Exponential:
                case NativeOperatorKind.Uniform:
                case NativeOperatorKind.Triangular:
                case NativeOperatorKind.PERT:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// The result of a function of numbers; an argument outside its domain is inappropriate,
        /// a result too large for a double an overflow.
        /// </summary>
        private static double Arithmetic(NativeOperatorKind op, double[] x)
        {
            double result;
            switch (op)
            {
                case NativeOperatorKind.Negate: result = -x[0]; break;
                case NativeOperatorKind.Subtract: result = x[0] - x[1]; break;
                case NativeOperatorKind.Multiply: result = x[0] * x[1]; break;
                case NativeOperatorKind.Divide:
                case NativeOperatorKind.Mod:
                    if (x[1] == 0)
                    {
                        throw new EvaluationError(NativeErrorCode.DivisionByZero);
                    }
                    result = op == NativeOperatorKind.Divide ? x[0] / x[1] : x[0] - x[1] * Math.Floor(x[0] / x[1]);
                    break;
                case NativeOperatorKind.Power: result = Math.Pow(x[0], x[1]); break;
                case NativeOperatorKind.Min: result = Min(x); break;
                case NativeOperatorKind.Max: result = -Min(Array.ConvertAll(x, v => -v)); break;
                case NativeOperatorKind.Ceil: result = Math.Ceiling(x[0]); break;
                case NativeOperatorKind.Floor: result = Math.Floor(x[0]); break;
                case NativeOperatorKind.Cos: result = Math.Cos(x[0]); break;
                case NativeOperatorKind.Cosh: result = Math.Cosh(x[0]); break;
                case NativeOperatorKind.Sin: result = Math.Sin(x[0]); break;
                case NativeOperatorKind.Sinh: result = Math.Sinh(x[0]); break;
                case NativeOperatorKind.Tan: result = Math.Tan(x[0]); break;
                case NativeOperatorKind.Tanh: result = Math.Tanh(x[0]); break;
                case NativeOperatorKind.Exp: result = Math.Exp(x[0]); break;
                case NativeOperatorKind.Sqrt: result = x[0] < 0 ? double.NaN : Math.Sqrt(x[0]); break;
                case NativeOperatorKind.Log:
                case NativeOperatorKind.Log2:
                case NativeOperatorKind.Log10:
                    if (x[0] <= 0)
                    {
                        throw new EvaluationError(NativeErrorCode.InappropriateArguments);
                    }
                    result = op == NativeOperatorKind.Log ? Math.Log(x[0]) : op == NativeOperatorKind.Log2 ? Math.Log2(x[0]) : Math.Log10(x[0]);
                    break;
                default:
                    throw new EvaluationError(NativeErrorCode.InvalidExpression);
            }
            if (double.IsNaN(result))
            {
                throw new EvaluationError(NativeErrorCode.InappropriateArguments);
            }
            if (double.IsInfinity(result) && Array.TrueForAll(x, v => !double.IsInfinity(v)))
            {
                throw new EvaluationError(NativeErrorCode.Overflow);
            }
            return result;
        }

        private static double Min(double[] x)
        {
            double min = x[0];
            foreach (double v in x)
            {
                min = Math.Min(min, v);
            }
            return min;
        }

        /// <summary>
        /// The least of the equally likely values below which at least probability p lies.
        /// </summary>
        private static double Quantile(double[] values, double p)
        {
            if (!(p >= 0 && p <= 1))
            {
                throw new EvaluationError(NativeErrorCode.InappropriateArguments);
            }
            double[] sorted = (double[])values.Clone();
            Array.Sort(sorted);
            int index = (int)Math.Ceiling(p * sorted.Length) - 1;
            return sorted[Math.Max(index, 0)];
        }

        private static double Variance(double[] values)
        {
            double mean = 0;
            foreach (double v in values)
            {
                mean += v / values.Length;
            }
            double variance = 0;
            foreach (double v in values)
            {
                variance += (v - mean) * (v - mean) / values.Length;
            }
            return variance;
        }

        private static double[] NoisyOr(List<object> a)
        {
            double fails = 1;
            for (int i = 0; i < a.Count; i += 2)
            {
                double p = (double)a[i + 1];
                if (!(p >= 0 && p <= 1))
                {
                    throw new EvaluationError(NativeErrorCode.InappropriateArguments);
                }
                if ((bool)a[i])
                {
                    fails *= 1 - p;
                }
            }
            return new[] { fails, 1 - fails };
        }

        private static NumericDistribution Distribution(NativeOperatorKind op, double[] x)
        {
            double location = 0;
            try
            {
                switch (op)
                {
                    case NativeOperatorKind.Poisson:
                        return Discrete(new Poisson(x[0]));
                    case NativeOperatorKind.Geometric:
                        return Discrete(new NegativeBinomial(1, x[0]));
                    case NativeOperatorKind.NegativeBinomial:
                        return Discrete(new NegativeBinomial(x[0], x[1]));
                    case NativeOperatorKind.Normal:
                        Positive(x[1]);
                        return Continuous(new Normal(x[0], Math.Sqrt(x[1])), 0);
                    case NativeOperatorKind.LogNormal:
                        Positive(x[1]);
                        location = x.Length > 2 ? x[2] : 0;
                        return Continuous(new LogNormal(x[0], Math.Sqrt(x[1])), location);
                    case NativeOperatorKind.Gamma:
                        location = x.Length > 2 ? x[2] : 0;
                        return Continuous(Gamma.WithShapeScale(x[0], x[1]), location);
                    case NativeOperatorKind.Weibull:
                        location = x.Length > 2 ? x[2] : 0;
                        return Continuous(new Weibull(x[0], x[1]), location);
                    case NativeOperatorKind.Exponential:
                        Positive(x[0]);
                        location = x.Length > 1 ? x[1] : 0;
                        return Continuous(new Exponential(1 / x[0]), location);
                    case NativeOperatorKind.Uniform:
                        Positive(x[1] - x[0]);
                        return Continuous(new ContinuousUniform(x[0], x[1]), 0);
                    case NativeOperatorKind.Triangular:
                        Positive(x[2] - x[0]);
                        return Continuous(new Triangular(x[0], x[2], x[1]), 0);
                    default:
                        return Pert(x[0], x[1], x[2], x.Length > 3 ? x[3] : 4);
                }
            }
            catch (ArgumentException)
            {
                throw new EvaluationError(NativeErrorCode.InappropriateArguments);
            }
        }

        private static void Positive(double x)
        {
            if (!(x > 0))
            {
                throw new EvaluationError(NativeErrorCode.InappropriateArguments);
            }
        }

        /// <summary>
        /// A distribution function that is 0 at minus infinity and 1 at infinity.
        /// </summary>
        private static NumericDistribution Numeric(bool discrete, Func<double, double> cdf, Func<double, double> mass)
        {
            NumericDistribution d = new NumericDistribution();
            d.Discrete = discrete;
            d.Cdf = x => double.IsNegativeInfinity(x) ? 0 : double.IsPositiveInfinity(x) ? 1 : cdf(x);
            d.Mass = mass;
            return d;
        }

        private static NumericDistribution Continuous(IContinuousDistribution d, double location)
        {
            return Numeric(false, x => d.CumulativeDistribution(x - location), null);
        }

        private static NumericDistribution Discrete(IDiscreteDistribution d)
        {
            return Numeric(true, x => x < 0 ? 0 : d.CumulativeDistribution(Math.Floor(x)), k => k > int.MaxValue ? 0 : d.Probability((int)k));
        }

        /// <summary>
        /// min + (max - min) times a beta variable with parameters 1 + shape (mode - min) / (max -
        /// min) and 1 + shape (max - mode) / (max - min).
        /// </summary>
        private static NumericDistribution Pert(double min, double mode, double max, double shape)
        {
            double range = max - min;
            Positive(range);
            Positive(shape);
            if (!(mode >= min && mode <= max))
            {
                throw new EvaluationError(NativeErrorCode.InappropriateArguments);
            }
            Beta beta = new Beta(1 + shape * (mode - min) / range, 1 + shape * (max - mode) / range);
            return Numeric(false, x => x <= min ? 0 : x >= max ? 1 : beta.CumulativeDistribution((x - min) / range), null);
        }

        /// <summary>
        /// The distribution conditioned on lying in [low, high].
        /// </summary>
        private static NumericDistribution Truncate(List<object> a)
        {
            int at = a.Count == 3 || !(a[0] is NumericDistribution) ? 1 : 0;
            NumericDistribution d = (NumericDistribution)a[at];
            double low = at == 1 ? (double)a[0] : double.NegativeInfinity;
            double high = a.Count == 3 ? (double)a[2] : at == 0 ? (double)a[1] : double.PositiveInfinity;
            if (!(low <= high))
            {
                throw new EvaluationError(NativeErrorCode.InappropriateArguments);
            }
            if (d.Discrete)
            {
                double first = Math.Ceiling(low);
                double last = Math.Floor(high);
                double below = d.Cdf(first - 1);
                double z = d.Cdf(last) - below;
                Positive(z);
                return Numeric(true, x => x < first ? 0 : (d.Cdf(Math.Min(x, last)) - below) / z, k => k >= first && k <= last ? d.Mass(k) / z : 0);
            }
            double under = d.Cdf(low);
            double mass = d.Cdf(high) - under;
            Positive(mass);
            return Numeric(false, x => x <= low ? 0 : x >= high ? 1 : (d.Cdf(x) - under) / mass, null);
        }

        /// <summary>
        /// Adds, with weight w, the probabilities of the node's states that the value gives.
        /// </summary>
        private static void AddToRow(NodeObj n, object v, double w, double[] row)
        {
            double[] p = v as double[];
            NumericDistribution d = v as NumericDistribution;
            if (d != null)
            {
                p = new double[n.States];
                for (int i = 0; i < n.States; i++)
                {
                    p[i] = n.Subtype == NativeNodeSubtype.Interval ? IntervalProbability(d, n.StateValues[i], n.StateValues[i + 1]) : PointProbability(d, n.StateValues[i]);
                }
            }
            if (p != null)
            {
                double sum = 0;
                foreach (double q in p)
                {
                    if (!(q >= 0 && q < double.PositiveInfinity))
                    {
                        throw new EvaluationError(NativeErrorCode.InappropriateArguments);
                    }
                    sum += q;
                }
                if (sum <= 0)
                {
                    throw new EvaluationError(d != null ? NativeErrorCode.InsufficientStateRange : NativeErrorCode.InappropriateArguments);
                }
                for (int i = 0; i < row.Length; i++)
                {
                    row[i] += w * p[i] / sum;
                }
                return;
            }
            int state;
            if (v is string)
            {
                state = n.StateLabels.IndexOf((string)v);
            }
            else if (v is bool)
            {
                state = (bool)v ? 1 : 0;
            }
            else if (n.Subtype == NativeNodeSubtype.Numbered)
            {
                state = n.StateValues.IndexOf((double)v);
            }
            else
            {
                double x = (double)v;
                state = -1;
                for (int i = 0; i < n.States; i++)
                {
                    if (n.StateValues[i] <= x && x < n.StateValues[i + 1])
                    {
                        state = i;
                    }
                }
            }
            if (state < 0)
            {
                throw new EvaluationError(NativeErrorCode.InsufficientStateRange);
            }
            row[state] += w;
        }

        private static double PointProbability(NumericDistribution d, double x)
        {
            return x >= 0 && x == Math.Floor(x) && !double.IsInfinity(x) ? d.Mass(x) : 0;
        }

        /// <summary>
        /// The probability of [low, high).
        /// </summary>
        private static double IntervalProbability(NumericDistribution d, double low, double high)
        {
            if (d.Discrete)
            {
                return d.Cdf(Math.Ceiling(high) - 1) - d.Cdf(Math.Ceiling(low) - 1);
            }
            return d.Cdf(high) - d.Cdf(low);
        }
    }
}
