/*
 * Checks HModel expressions that fill a node's table. Each test builds a small domain and attaches
 * a model whose slots are picked by the states of the model's nodes. Expressions are set either as
 * objects or as text parsed through a ParseListener; the tests then generate tables or read
 * function values. A model over no nodes has one slot, index 0; over nodes, it has one slot per
 * combination of their states. The helpers build numbered and interval nodes, copy a table into an
 * array and compare arrays to nine decimal places.
 */
using System;
using System.Collections.Generic;
using HAPI;
using Xunit;

namespace HAPI.Tests
{
    public class ExpressionTests
    {
        private sealed class Listener : ParseListener
        {
            /// <summary>
            /// Holds every reported error in the order reported, with its position in the parsed
            /// text.
            /// </summary>
            public readonly List<(long Position, string Message)> Errors = new List<(long, string)>();

            public void ParseError(long position, string msg)
            {
                Errors.Add((position, msg));
            }
        }

        private static NumberedDCNode Numbered(Domain domain, string name, params double[] values)
        {
            NumberedDCNode node = new NumberedDCNode(domain);
            node.SetName(name);
            node.SetNumberOfStates(values.Length);
            for (int i = 0; i < values.Length; i++)
            {
                node.SetStateValue(i, values[i]);
            }
            return node;
        }

        /// <summary>
        /// N + 1 bounds give N intervals, and state values 0 to N hold the bounds; for example,
        /// bounds 0 and 10 make one interval.
        /// </summary>
        private static IntervalDCNode Interval(Domain domain, string name, params double[] bounds)
        {
            IntervalDCNode node = new IntervalDCNode(domain);
            node.SetName(name);
            node.SetNumberOfStates(bounds.Length - 1);
            for (int i = 0; i < bounds.Length; i++)
            {
                node.SetStateValue(i, bounds[i]);
            }
            return node;
        }

        /// <summary>
        /// A node list as a user makes one: from a list the library gives.
        /// </summary>
        private static NodeList Nodes(Node owner, params Node[] nodes)
        {
            // The list comes from the owner's parents and is emptied before the given nodes are
            // added. With no nodes given, the model built on it has a single slot.
            NodeList list = owner.GetParents();
            list.Clear();
            list.AddRange(nodes);
            return list;
        }

        private static double[] Data(Node node)
        {
            Table table = node.GetTable();
            double[] data = new double[table.GetSize()];
            for (int i = 0; i < data.Length; i++)
            {
                data[i] = table.GetDataItem(i);
            }
            return data;
        }

        private static void Near(double[] expected, double[] actual)
        {
            Assert.Equal(expected.Length, actual.Length);
            for (int i = 0; i < expected.Length; i++)
            {
                Assert.Equal(expected[i], actual[i], 9);
            }
        }

        /// <summary>
        /// The Poisson probabilities of 0..3 with the given mean, in proportion.
        /// </summary>
        private static double[] Poisson(double mean)
        {
            // These are the weights of 0..3 without the common factor e^-mean, divided by their
            // sum. For mean 1 the weights are 1, 1, 0.5 and 1/6, giving 0.375, 0.375, 0.1875 and
            // 0.0625.
            double[] p = { 1, mean, mean * mean / 2, mean * mean * mean / 6 };
            double sum = p[0] + p[1] + p[2] + p[3];
            return Array.ConvertAll(p, q => q / sum);
        }

        [Fact]
        public void TablesAreGeneratedFromExpressions()
        {
            Domain domain = new Domain();
            NumberedDCNode a = Numbered(domain, "A", 1, 2);
            NumberedDCNode n = Numbered(domain, "N", 0, 1, 2, 3);
            BooleanDCNode b = new BooleanDCNode(domain);
            b.SetName("B");
            LabelledDCNode l = NetworkTests.Labelled(domain, "L", "no", "yes");
            n.AddParent(a);
            l.AddParent(b);

            HModel poisson = new HModel(n, Nodes(n));
            poisson.SetExpression(0, new PoissonDistribution(new NodeExpression(a)));
            HModel choice = new HModel(l, Nodes(l));
            choice.SetExpression(0, new IfExpression(new NodeExpression(b), new LabelExpression("yes"), new LabelExpression("no")));
            domain.GenerateTables();

            // N's table has a row for A = 1 and a row for A = 2. Each row is a Poisson over N's
            // four values, cut off at 3 and normalized.
            List<double> expected = new List<double>(Poisson(1));
            expected.AddRange(Poisson(2));
            Near(expected.ToArray(), Data(n));
            // B's state 0 is false, so the if gives no in the first row and yes in the second.
            Near(new double[] { 1, 0, 0, 1 }, Data(l));
            Assert.Equal("Poisson(A)", poisson.GetExpression(0).ToString());
            Assert.Same(a, ((NodeExpression)((PoissonDistribution)poisson.GetExpression(0)).GetArguments()[0]).GetNode());
            Assert.Equal("if(B, \"yes\", \"no\")", choice.GetExpression(0).ToString());

            Listener listener = new Listener();
            // Parsed text replaces the slot's expression. Doubling A moves the Poisson means to 2
            // and 4, and not(B) swaps L's rows.
            poisson.SetExpressionFromString(0, "Poisson(A * 2)", listener);
            choice.SetExpressionFromString(0, "if(not(B), \"yes\", \"no\")", listener);
            n.GenerateTable();
            l.GenerateTable();
            Assert.Empty(listener.Errors);
            expected = new List<double>(Poisson(2));
            expected.AddRange(Poisson(4));
            Near(expected.ToArray(), Data(n));
            Near(new double[] { 0, 1, 1, 0 }, Data(l));
            Assert.Equal("Poisson(A * 2)", poisson.GetExpression(0).ToString());
            Assert.IsType<NotExpression>(((IfExpression)choice.GetExpression(0)).GetArguments()[0]);
            Domain copy = (Domain)domain.Clone();
            Assert.Equal("Poisson(A * 2)", copy.GetNodeByName("N").GetModel().GetExpression(0).ToString());
        }

        [Fact]
        public void SyntaxErrorsGoToTheListenerWithTheirPosition()
        {
            Domain domain = new Domain();
            NumberedDCNode a = Numbered(domain, "A", 1, 2);
            NumberedDCNode n = Numbered(domain, "N", 0, 1);
            n.AddParent(a);
            HModel model = new HModel(n, Nodes(n));
            Listener listener = new Listener();

            Assert.Throws<ExceptionSyntax>(() => model.SetExpressionFromString(0, "Poisson(A * )", listener));
            // Positions are zero-based character indexes: 12 is the closing parenthesis where an
            // operand belongs, 2 is the plus sign, and 8 is the unknown name Z.
            Assert.Equal(12, listener.Errors[0].Position);
            Assert.Throws<ExceptionSyntax>(() => model.SetExpressionFromString(0, "A + 1", listener));
            Assert.Equal(2, listener.Errors[1].Position);
            Assert.Throws<ExceptionParse>(() => model.SetExpressionFromString(0, "Poisson(Z)", listener));
            Assert.Equal(8, listener.Errors[2].Position);
            Assert.Throws<ExceptionParse>(() => model.SetExpressionFromString(0, "Normal(A)", listener));
            // None of the four strings was accepted, so slot 0 still has no expression.
            Assert.Throws<ExceptionUsage>(() => model.GetExpression(0));
        }

        [Fact]
        public void TextIsReadByPrecedenceAndWrittenToReadBackTheSame()
        {
            Domain domain = new Domain();
            FunctionNode f = new FunctionNode(domain);
            HModel model = new HModel(f, Nodes(f));
            (string Text, double Value)[] cases =
            {
                ("-2 ^ 2", -4), ("(-2) ^ 2", 4), ("-(2)", -2), ("2 - -3", 5), ("2 - (3 - 1)", 0),
                ("(3 - 1) * 2 / 4", 1), ("2 ^ 3 ^ 2", 512), ("(2 ^ 3) ^ 2", 64),
                ("if(mod(-7, 3) == 2, 1E-05, 1)", 1e-5), ("if((1 < 2) != true, 1, 0)", 0),
                ("1e999", double.PositiveInfinity), ("-1e999", double.NegativeInfinity),
            };
            // Each text must print back exactly as written. Unary minus binds looser than ^, so -2
            // ^ 2 is -4, and ^ groups from the right, so 2 ^ 3 ^ 2 is 2 ^ 9 = 512. mod(-7, 3) is
            // 2, taking the divisor's sign. 1e999 overflows to infinity yet prints back as 1e999.
            foreach ((string text, double value) in cases)
            {
                model.SetExpressionFromString(0, text, new Listener());
                Assert.Equal(text, model.GetExpression(0).ToString());
                Assert.Equal(value, f.GetValue(), 12);
            }
            // A negative number under a negation is written in parentheses, so the text reads back
            // as the same expression.
            Assert.Equal("-(-3)", new NegateExpression(new NumberExpression(-3)).ToString());
        }

        [Fact]
        public void ExpressionsMustFitTheirNode()
        {
            Domain domain = new Domain();
            NumberedDCNode a = Numbered(domain, "A", 1, 2);
            NumberedDCNode n = Numbered(domain, "N", 0, 1);
            NumberedDCNode other = Numbered(domain, "O", 0, 1);
            n.AddParent(a);
            HModel model = new HModel(n, Nodes(n));

            // None of these fits N: a label on a numbered node, a Normal distribution on a
            // discrete node, a node O that is not among N's parents, and a comparison of A with a
            // label.
            Assert.Throws<ExceptionInvalidExpression>(() => model.SetExpression(0, new LabelExpression("x")));
            Assert.Throws<ExceptionInvalidExpression>(() => model.SetExpression(0, new NormalDistribution(new NumberExpression(0), new NumberExpression(1))));
            Assert.Throws<ExceptionInvalidExpression>(() => model.SetExpression(0, new PoissonDistribution(new NodeExpression(other))));
            Assert.Throws<ExceptionInvalidExpression>(() => model.SetExpression(0, new LessThanExpression(new NodeExpression(a), new LabelExpression("x"))));
            // O is not a parent of N, so a model over it is refused.
            Assert.Throws<ExceptionUsage>(() => new HModel(n, Nodes(n, other)));

            // A takes the values 1 and 2, but N's states are 0 and 1, so the value 2 has no state
            // to go to.
            model.SetExpression(0, new NodeExpression(a));
            Assert.Throws<ExceptionInsufficientStateRange>(() => n.GenerateTable());
            // In the first row A = 1, so the divisor A - 1 is 0.
            model.SetExpression(0, new DivideExpression(new NumberExpression(1), new SubtractExpression(new NodeExpression(a), new NumberExpression(1))));
            Assert.Throws<ExceptionDivisionByZero>(() => n.GenerateTable());
            Assert.Equal(0.0, n.GetTable().GetDataItem(0));
        }

        [Fact]
        public void ModelNodesSelectTheExpression()
        {
            Domain domain = new Domain();
            LabelledDCNode d = NetworkTests.Labelled(domain, "D", "low", "high");
            NumberedDCNode a = Numbered(domain, "A", 1, 2);
            UtilityNode u = new UtilityNode(domain);
            u.AddParent(d);
            u.AddParent(a);
            // The model is over D alone, so it has two slots, low and high, while the table runs
            // over D and A. Only slot 1 is set, and generation is refused while slot 0 is empty.
            HModel model = new HModel(u, Nodes(u, d));
            Assert.Equal(2, model.GetSize());
            model.SetExpression(1, new MultiplyExpression(new NodeExpression(a), new NumberExpression(10)));
            Assert.Throws<ExceptionUsage>(() => u.GenerateTable());

            // Slot 0 gives max(1, 1.5) - 0 = 1.5 for A = 1 and max(2, 1.5) - 1 = 1 for A = 2. Slot
            // 1 gives 10 and 20, so the table reads 1.5, 1, 10, 20.
            model.SetExpressionFromString(0, "max(A, 1.5) - StateIndex(A)", new Listener());
            u.GenerateTable();
            Near(new double[] { 1.5, 1, 10, 20 }, Data(u));
            Assert.Same(model, u.GetModel());
            model.Delete();
            Assert.Null(u.GetModel());
        }

        [Fact]
        public void ModelSlotsKeepTheirConfigurationWhenStateCountsChange()
        {
            Domain domain = new Domain();
            LabelledDCNode a = NetworkTests.Labelled(domain, "A", "a0", "a1");
            LabelledDCNode b = NetworkTests.Labelled(domain, "B", "b0", "b1");
            UtilityNode u = new UtilityNode(domain);
            u.AddParent(a);
            u.AddParent(b);
            // Slots run over A, then B, with B fastest, so slot i holds the number i for (a, b) =
            // (i / 2, i % 2).
            HModel model = new HModel(u, u.GetParents());
            for (int i = 0; i < 4; i++)
            {
                model.SetExpression(i, new NumberExpression(i));
            }
            // With three states for B, slots are a * 3 + b. The old (a, b) expressions land in
            // slots 0, 1, 3 and 4, and the new b = 2 slots, 2 and 5, start empty.
            b.SetNumberOfStates(3);
            Assert.Equal(6, model.GetSize());
            int[] filled = { 0, 1, 3, 4 };
            for (int k = 0; k < filled.Length; k++)
            {
                Assert.Equal(k.ToString(), model.GetExpression(filled[k]).ToString());
            }
            Assert.Throws<ExceptionUsage>(() => model.GetExpression(2));
            Assert.Throws<ExceptionUsage>(() => model.GetExpression(5));
        }

        [Fact]
        public void IntervalsAreSampledAndIntegrated()
        {
            Domain domain = new Domain();
            IntervalDCNode x = Interval(domain, "X", 0, 10);
            BooleanDCNode b = new BooleanDCNode(domain);
            b.SetName("B");
            b.AddParent(x);
            HModel model = new HModel(b, Nodes(b));
            // With ten samples per interval the table gets 0.7 for false and 0.3 for true, so
            // three of the samples in [0, 10) fall below 3.
            model.SetNumberOfSamplesPerInterval(10);
            model.SetExpressionFromString(0, "X < 3", new Listener());
            b.GenerateTable();
            Near(new[] { 0.7, 0.3 }, Data(b));

            IntervalDCNode y = Interval(domain, "Y", double.NegativeInfinity, 1, double.PositiveInfinity);
            HModel normal = new HModel(y, Nodes(y));
            normal.SetExpression(0, new NormalDistribution(new NumberExpression(0), new NumberExpression(1)));
            y.GenerateTable();
            // The entries are the standard normal's mass below 1 and above 1.
            Near(new[] { 0.841344746068543, 0.158655253931457 }, Data(y));

            // Truncate(0, ...) keeps only the part above 0, which gives (0.8413 - 0.5) / 0.5 =
            // 0.6827 below 1 and the rest above 1.
            normal.SetExpressionFromString(0, "Truncate(0, Normal(0, 1))", new Listener());
            y.GenerateTable();
            Near(new[] { 0.682689492137086, 0.317310507862914 }, Data(y));
        }

        [Fact]
        public void FunctionNodesTakeTheirValueFromTheirParents()
        {
            Domain domain = new Domain();
            FunctionNode f = new FunctionNode(domain);
            f.SetName("F");
            FunctionNode g = new FunctionNode(domain);
            g.AddParent(f);
            // F is 2 ^ 3 - 1 = 7, so G is 14.
            new HModel(f, Nodes(f)).SetExpressionFromString(0, "2 ^ 3 - 1", new Listener());
            new HModel(g, Nodes(g)).SetExpression(0, new MultiplyExpression(new NodeExpression(f), new NumberExpression(2)));
            Assert.Equal(14.0, g.GetValue());

            NumberedDCNode a = Numbered(domain, "A", 1, 2);
            // Once F reads A, a discrete chance node, F has no single value, and therefore neither
            // does G.
            f.AddParent(a);
            f.GetModel().SetExpressionFromString(0, "A * 10", new Listener());
            Assert.Throws<ExceptionNoValue>(() => g.GetValue());
        }
    }
}
