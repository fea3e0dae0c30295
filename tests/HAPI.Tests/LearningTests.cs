/*
 * Checks learning from cases. Tests fill a domain's case store from seeded random draws, data sets
 * or files. They then run EM table learning, adaptation, class-table learning or structure
 * learning, and compare the results with the generating values or with counts worked out by hand.
 * Draw samples a state from a list of probabilities, and AddTwoNodeCases samples from the A -> B
 * network that PropagationTests.TwoNodes builds. Table learning runs on a compiled domain and
 * changes only tables that have an experience table; structure learning runs on the cases without
 * compiling.
 */
using System;
using System.Collections.Generic;
using System.IO;
using HAPI;
using Xunit;

namespace HAPI.Tests
{
    public class LearningTests
    {
        private const Domain.Equilibrium Sum = Domain.Equilibrium.H_EQUILIBRIUM_SUM;
        private const Domain.EvidenceMode Normal = Domain.EvidenceMode.H_EVIDENCE_MODE_NORMAL;

        /// <summary>
        /// Subtracts each state's probability from a uniform number until the number falls below
        /// it; the last state takes whatever remains, rounding included. With p = (0.3, 0.7) and u
        /// = 0.5, u passes state 0 and leaves 0.2, giving state 1.
        /// </summary>
        private static int Draw(Random random, params double[] p)
        {
            double u = random.NextDouble();
            int s = 0;
            while (s < p.Length - 1 && u >= p[s])
            {
                u -= p[s++];
            }
            return s;
        }

        /// <summary>
        /// Adds count cases drawn from the two-node network's tables, leaving B unset in every
        /// fourth case.
        /// </summary>
        private static void AddTwoNodeCases(Domain domain, DiscreteNode a, DiscreteNode b, int count, int seed)
        {
            Random random = new Random(seed);
            for (int i = 0; i < count; i++)
            {
                long c = domain.NewCase();
                int sa = Draw(random, 0.3, 0.7);
                // B is drawn even when it is then left unset, so each case uses the same number of
                // random draws and the seed fixes them all.
                int sb = sa == 0 ? Draw(random, 0.9, 0.1) : Draw(random, 0.2, 0.8);
                a.SetCaseState(c, sa);
                if (i % 4 != 3)
                {
                    b.SetCaseState(c, sb);
                }
            }
        }

        private static double[] Data(Table table)
        {
            double[] data = new double[table.GetSize()];
            for (int i = 0; i < data.Length; i++)
            {
                data[i] = table.GetDataItem(i);
            }
            return data;
        }

        private static void Close(double[] expected, double[] actual, double tolerance)
        {
            Assert.Equal(expected.Length, actual.Length);
            for (int i = 0; i < expected.Length; i++)
            {
                // Uses an absolute tolerance, since these values come from random cases.
                Assert.InRange(actual[i], expected[i] - tolerance, expected[i] + tolerance);
            }
        }

        private static string[] Parents(Node node)
        {
            return node.GetParents().ConvertAll(p => p.GetName()).ToArray();
        }

        [Fact]
        public void CasesAndLearning()
        {
            LabelledDCNode a, b;
            Domain domain = PropagationTests.TwoNodes(out a, out b);
            AddTwoNodeCases(domain, a, b, 4000, 1);
            Assert.Equal(4000, domain.GetNumberOfCases());
            Assert.False(b.CaseIsSet(3));
            // Tables are reset to all ones so that what follows comes from the cases. Creating the
            // experience tables is what lets LearnTables change A and B.
            a.GetTable().SetAllDataItems(1);
            b.GetTable().SetAllDataItems(1);
            Assert.False(b.HasExperienceTable());
            b.GetExperienceTable();
            a.GetExperienceTable();
            domain.Compile();
            domain.SetLogLikelihoodTolerance(1e-6);
            domain.LearnTables();

            Close(new[] { 0.3, 0.7 }, Data(a.GetTable()), 0.03);
            Close(new[] { 0.9, 0.1, 0.2, 0.8 }, Data(b.GetTable()), 0.03);
            // A has no parents, so its experience table has one entry: the 4000 cases. B's two
            // entries split the same 4000 between A's states, and cases with B unset count too.
            Assert.Equal(4000, a.GetExperienceTable().GetDataItem(0), 6);
            Assert.Equal(4000, Data(b.GetExperienceTable())[0] + Data(b.GetExperienceTable())[1], 6);
            double logLikelihood = domain.GetLogLikelihood();
            Assert.True(logLikelihood < 0);
            // There are three free parameters, one in A's table and one in each row of B's. So AIC
            // is the log-likelihood minus 3, and BIC is the log-likelihood minus 3 / 2 * ln 4000.
            Assert.Equal(logLikelihood - 3, domain.GetAIC(), 8);
            Assert.Equal(logLikelihood - 1.5 * Math.Log(4000), domain.GetBIC(), 8);

            domain.Compile();
            a.SelectState(0);
            domain.Propagate(Sum, Normal);
            double before = a.GetTable().GetDataItem(0);
            domain.Adapt();
            // The experience count weighs the old value as 4000 cases, and the selected state adds
            // one case of a0.
            Assert.Equal((4000 * before + 1) / 4001, a.GetTable().GetDataItem(0), 10);
            Assert.Equal(4001, a.GetExperienceTable().GetDataItem(0), 6);
        }

        [Fact]
        public void EMRaisesTheLikelihoodAndStopsAtItsLimits()
        {
            LabelledDCNode a, b;
            Domain domain = PropagationTests.TwoNodes(out a, out b);
            AddTwoNodeCases(domain, a, b, 200, 2);
            // Case 0 now has B = 1 and counts as 50 cases, so the cases weigh 199 + 50 in all.
            b.SetCaseState(0, 1);
            domain.SetCaseCount(0, 50);
            b.GetExperienceTable();
            b.GetTable().SetAllDataItems(1);
            domain.Compile();
            double start = domain.GetLogLikelihood();
            // A single EM iteration from B's uniform table already raises the likelihood, and
            // running again from there does not lower it.
            domain.SetMaxNumberOfEMIterations(1);
            domain.LearnTables();
            double once = domain.GetLogLikelihood();
            Assert.True(once > start);
            domain.SetMaxNumberOfEMIterations(0);
            domain.LearnTables();
            Assert.True(domain.GetLogLikelihood() >= once);
            // Each run adds the counts of the cases, with 50 for the first one.
            Assert.Equal(2 * (199 + 50), b.GetExperienceTable().GetDataItem(0) + b.GetExperienceTable().GetDataItem(1), 6);

            // Case 1 now has A = 1 and B = 0, while B's row for A = 1 becomes (0, 1), so that case
            // is impossible. The log-likelihood is minus infinity, and learning throws with the
            // row still as set.
            domain.SetCaseCount(0, 0);
            a.SetCaseState(1, 1);
            b.SetCaseState(1, 0);
            b.GetTable().SetDataItem(2, 0);
            b.GetTable().SetDataItem(3, 1);
            Assert.Equal(double.NegativeInfinity, domain.GetLogLikelihood());
            Assert.Throws<ExceptionInconsistencyOrUnderflow>(() => domain.LearnTables());
            Assert.Equal(0.0, b.GetTable().GetDataItem(2));
        }

        [Fact]
        public void ExperienceAndFadingTablesFollowTheParentsAndShapeAdaptation()
        {
            LabelledDCNode a, b;
            Domain domain = PropagationTests.TwoNodes(out a, out b);
            Table experience = b.GetExperienceTable();
            Assert.True(b.HasExperienceTable());
            Assert.Equal(2, experience.GetSize());
            Table fading = b.GetFadingTable();
            // The fading table has one entry per state of the parent A, each starting at 1.
            Assert.Equal(new[] { 1.0, 1.0 }, Data(fading));
            a.SetNumberOfStates(3);
            // Changing A's state count resizes the same table object, and the new entry is 1.
            Assert.Same(fading, b.GetFadingTable());
            Assert.Equal(new[] { 1.0, 1.0, 1.0 }, Data(fading));
            a.SetNumberOfStates(2);
            PropagationTests.Set(a.GetTable(), 0.3, 0.7);

            // Row A = 0 gets experience 10 and fading 0.5. B's rows from TwoNodes are (0.9, 0.1)
            // and (0.2, 0.8), as the results below bear out.
            experience.SetDataItem(0, 10);
            fading.SetDataItem(0, 0.5);
            domain.Compile();
            a.SelectState(0);
            b.SelectState(1);
            domain.Propagate(Sum, Normal);
            domain.Adapt();
            // Faded experience 5, counts (4.5, 0.5) + (0, 1) over 6.
            Assert.Equal(new[] { 4.5 / 6, 1.5 / 6, 0.2, 0.8 }, Data(b.GetTable()), new Tolerance(1e-12));
            // Row A = 1 saw no case, so both its table row and its experience of 0 are unchanged.
            Assert.Equal(new[] { 6.0, 0 }, Data(experience));
            fading.SetDataItem(1, 1.5);
            Assert.Throws<ExceptionUsage>(() => domain.Adapt());
            fading.SetDataItem(1, 1);

            // With rate 0.5, row A = 0 moves halfway from (0.75, 0.25) toward the evidence (0, 1):
            // 0.375 = 4.5 / 12 and 0.625 = 7.5 / 12.
            domain.AdaptClassTablesUsingOnlineEM(0.5);
            Assert.Equal(new[] { 4.5 / 12, 7.5 / 12, 0.2, 0.8 }, Data(b.GetTable()), new Tolerance(1e-12));
            Assert.Throws<ExceptionUsage>(() => domain.AdaptClassTablesUsingOnlineEM(1.5));

            // After the experience table is deleted, Adapt has no table to update and refuses.
            experience.Delete();
            Assert.False(b.HasExperienceTable());
            Assert.Throws<ExceptionUsage>(() => domain.Adapt());
        }

        /// <summary>
        /// Compares doubles within an absolute tolerance for Assert.Equal on arrays. GetHashCode
        /// returns 0 for every value, because values that count as equal must share a hash and no
        /// rounding of a value can promise that.
        /// </summary>
        private sealed class Tolerance : IEqualityComparer<double>
        {
            private readonly double tolerance;

            public Tolerance(double tolerance)
            {
                this.tolerance = tolerance;
            }

            public bool Equals(double x, double y)
            {
                return Math.Abs(x - y) <= tolerance;
            }

            public int GetHashCode(double value)
            {
                return 0;
            }
        }

        private static LabelledDCNode Binary(Class c, string name)
        {
            LabelledDCNode node = new LabelledDCNode(c);
            node.SetName(name);
            node.SetNumberOfStates(2);
            return node;
        }

        /// <summary>
        /// A class Top with a node A and two instances of a class Sub (input In, output Out, a
        /// child of In with the table given): the first has In bound to A, the second to the
        /// first's Out. Unfolded, it is A -> first_Out -> second_Out.
        /// </summary>
        private static Class TwoInstances(out Node output, params double[] table)
        {
            ClassCollection classes = new ClassCollection();
            Class sub = classes.NewClass();
            LabelledDCNode input = Binary(sub, "In");
            LabelledDCNode outcome = Binary(sub, "Out");
            outcome.AddParent(input);
            PropagationTests.Set(outcome.GetTable(), table);
            input.AddToInputs();
            outcome.AddToOutputs();
            Class top = classes.NewClass();
            LabelledDCNode a = Binary(top, "A");
            PropagationTests.Set(a.GetTable(), 0.5, 0.5);
            InstanceNode first = top.NewInstance(sub);
            first.SetName("first");
            InstanceNode second = top.NewInstance(sub);
            second.SetName("second");
            // The first instance reads A and the second reads the first's output node. Both
            // instances' copies of Out therefore come from the one class node whose table they
            // share.
            first.SetInput(input, a);
            second.SetInput(input, first.GetOutput(outcome));
            output = outcome;
            return top;
        }

        private static DiscreteNode Discrete(Domain domain, string name)
        {
            // Unfolded instance nodes are named by the instance, an underscore and the class node,
            // as in first_Out.
            return (DiscreteNode)domain.GetNodeByName(name);
        }

        [Fact]
        public void ClassTablesPoolTheCountsOfTheirInstances()
        {
            Node output;
            Class top = TwoInstances(out output, 0.5, 0.5, 0.5, 0.5);
            ((DiscreteChanceNode)output).GetExperienceTable();
            Domain domain = new Domain(top);
            DiscreteNode a = Discrete(domain, "A");
            DiscreteNode first = Discrete(domain, "first_Out");
            DiscreteNode second = Discrete(domain, "second_Out");
            // A node the domain has of its own learns from its own cases only.
            LabelledDCNode own = NetworkTests.Labelled(domain, "Own", "no", "yes");
            own.AddParent(a);
            own.GetTable().SetAllDataItems(1);
            own.GetExperienceTable();
            // Each row holds A, first_Out, second_Out, Own and the case's weight.
            int[,] cases = { { 0, 0, 1, 1, 3 }, { 0, 1, 1, 0, 1 }, { 1, 1, 0, 1, 2 }, { 1, 0, 0, 1, 2 } };
            for (int i = 0; i < cases.GetLength(0); i++)
            {
                long c = domain.NewCase();
                a.SetCaseState(c, cases[i, 0]);
                first.SetCaseState(c, cases[i, 1]);
                second.SetCaseState(c, cases[i, 2]);
                own.SetCaseState(c, cases[i, 3]);
                domain.SetCaseCount(c, cases[i, 4]);
            }
            domain.Compile();
            // Own's row A = 0 sees 1 case of no and 3 of yes, and row A = 1 sees only yes, giving
            // 0.25, 0.75, 0, 1. A has no experience table and keeps 0.5, 0.5.
            domain.LearnClassTables();

            // The first instance counts (A, first_Out), the second (first_Out, second_Out): In = 0
            // has Out = 0 in 3 + 2 and Out = 1 in 1 + 3; In = 1 has 2 + 2 and 2 + 1.
            double[] pooled = { 5.0 / 9, 4.0 / 9, 4.0 / 7, 3.0 / 7 };
            Assert.Equal(pooled, Data(output.GetTable()), new Tolerance(1e-12));
            Assert.Equal(pooled, Data(first.GetTable()), new Tolerance(1e-12));
            Assert.Equal(pooled, Data(second.GetTable()), new Tolerance(1e-12));
            // Experience is the pooled weight per row: 5 + 4 = 9 and 4 + 3 = 7.
            Assert.Equal(new[] { 9.0, 7.0 }, Data(((DiscreteChanceNode)output).GetExperienceTable()), new Tolerance(1e-9));
            Assert.Equal(new[] { 0.5, 0.5 }, Data(a.GetTable()));
            Assert.Equal(new[] { 0.25, 0.75, 0, 1 }, Data(own.GetTable()), new Tolerance(1e-12));
        }

        [Fact]
        public void FractionalUpdateMovesTheClassTable()
        {
            Node output;
            Class top = TwoInstances(out output, 0.9, 0.1, 0.3, 0.7);
            Table experience = ((DiscreteChanceNode)output).GetExperienceTable();
            // Ten prior cases per row, so row In = 0 starts as 9 and 1 and row In = 1 as 3 and 7
            // before the new counts are added.
            experience.SetAllDataItems(10);
            Domain domain = new Domain(top);
            domain.Compile();
            Discrete(domain, "A").SelectState(0);
            Discrete(domain, "second_Out").SelectState(1);
            domain.Propagate(Sum, Normal);
            domain.AdaptClassTablesUsingFractionalUpdate();

            // first_Out given the evidence is (0.9 * 0.1, 0.1 * 0.7) / 0.16, so In = 0 gets 1 from
            // the first instance and 9/16 from the second; In = 1 gets 7/16 from the second.
            double[] adapted =
            {
                (9 + 9.0 / 16) / (10 + 25.0 / 16), (1 + 7.0 / 16 + 9.0 / 16) / (10 + 25.0 / 16),
                3 / (10 + 7.0 / 16), (7 + 7.0 / 16) / (10 + 7.0 / 16),
            };
            Assert.Equal(adapted, Data(output.GetTable()), new Tolerance(1e-12));
            Assert.Equal(adapted, Data(domain.GetNodeByName("first_Out").GetTable()), new Tolerance(1e-12));
            Assert.Equal(adapted, Data(domain.GetNodeByName("second_Out").GetTable()), new Tolerance(1e-12));
            Assert.Equal(new[] { 10 + 25.0 / 16, 10 + 7.0 / 16 }, Data(experience), new Tolerance(1e-12));
        }

        [Fact]
        public void EMLearnsConditionalGaussianTablesWithMissingValues()
        {
            Domain domain = new Domain();
            LabelledDCNode a = NetworkTests.Labelled(domain, "A", "a0", "a1");
            ContinuousChanceNode x = new ContinuousChanceNode(domain);
            ContinuousChanceNode y = new ContinuousChanceNode(domain);
            x.AddParent(a);
            y.AddParent(x);
            PropagationTests.Set(a.GetTable(), 0.5, 0.5);
            Random random = new Random(3);
            // Box-Muller: two uniforms give one standard normal draw. 1 - NextDouble lies in (0,
            // 1], so the logarithm never sees 0.
            Func<double> normal = () => Math.Sqrt(-2 * Math.Log(1 - random.NextDouble())) * Math.Cos(2 * Math.PI * random.NextDouble());
            for (int i = 0; i < 2000; i++)
            {
                long c = domain.NewCase();
                int sa = Draw(random, 0.5, 0.5);
                double vx = sa == 0 ? 1 + 0.5 * normal() : 4 + normal();
                a.SetCaseState(c, sa);
                // Every fifth case, case 0 among them, leaves X unset, so EM must fill X in from A
                // and Y.
                if (i % 5 != 0)
                {
                    x.SetCaseValue(c, vx);
                }
                y.SetCaseValue(c, 2 * vx - 1 + 0.5 * normal());
            }
            Assert.Throws<ExceptionNoValue>(() => x.GetCaseValue(0));
            x.GetExperienceTable();
            y.GetExperienceTable();
            domain.Compile();
            domain.LearnTables();

            // X given A has means 1 and 4 and variances 0.5^2 = 0.25 and 1. Y has intercept -1,
            // slope 2 on X and variance 0.25.
            Close(new[] { 1.0, 4.0 }, new[] { x.GetAlpha(0), x.GetAlpha(1) }, 0.1);
            Close(new[] { 0.25, 1.0 }, new[] { x.GetGamma(0), x.GetGamma(1) }, 0.1);
            Close(new[] { -1.0, 2.0, 0.25 }, new[] { y.GetAlpha(0), y.GetBeta(x, 0), y.GetGamma(0) }, 0.1);
            // Y has no discrete parents, so its experience table has one entry: the 2000 cases.
            Assert.Equal(2000, y.GetExperienceTable().GetDataItem(0), 6);
        }

        [Fact]
        public void StructureLearningFindsTheCollider()
        {
            Domain domain = new Domain();
            LabelledDCNode a = NetworkTests.Labelled(domain, "A", "a0", "a1");
            LabelledDCNode b = NetworkTests.Labelled(domain, "B", "b0", "b1");
            LabelledDCNode c = NetworkTests.Labelled(domain, "C", "c0", "c1");
            LabelledDCNode d = NetworkTests.Labelled(domain, "D", "d0", "d1");
            Random random = new Random(4);
            for (int i = 0; i < 2000; i++)
            {
                long k = domain.NewCase();
                int sa = Draw(random, 0.7, 0.3);
                int sb = Draw(random, 0.6, 0.4);
                // C is likely c0 when A and B agree and c1 when they differ, so C depends on A and
                // B jointly, while D is drawn on its own.
                int sc = Draw(random, sa == sb ? 0.9 : 0.15, sa == sb ? 0.1 : 0.85);
                a.SetCaseState(k, sa);
                b.SetCaseState(k, sb);
                c.SetCaseState(k, sc);
                d.SetCaseState(k, Draw(random, 0.5, 0.5));
            }
            // The edge A -> D has no support in the data, and learning drops it, leaving D with no
            // neighbours.
            d.AddParent(a);
            domain.LearnStructure();
            Assert.Equal(new[] { "A", "B" }, Parents(c));
            Assert.Empty(a.GetParents());
            Assert.Empty(b.GetParents());
            Assert.Empty(d.GetParents());
            Assert.Empty(d.GetChildren());

            // With A and C forbidden to connect, C keeps only B as a parent, and the constraint
            // between D and B shows up as the edge B -> D.
            d.SetEdgeConstraint(b, NetworkModel.Constraint.H_CONSTRAIN_C);
            a.SetEdgeConstraint(c, NetworkModel.Constraint.H_CONSTRAIN_EDGE_FORBIDDEN);
            domain.LearnStructure();
            Assert.Equal(new[] { "B" }, Parents(c));
            Assert.Equal(new[] { "B" }, Parents(d));
        }

        [Fact]
        public void TreeLearningFindsTheChainAndPutsTheTargetOverIt()
        {
            Domain domain = new Domain();
            LabelledDCNode a = NetworkTests.Labelled(domain, "A", "a0", "a1");
            LabelledDCNode b = NetworkTests.Labelled(domain, "B", "b0", "b1");
            LabelledDCNode c = NetworkTests.Labelled(domain, "C", "c0", "c1", "c2");
            Random random = new Random(5);
            for (int i = 0; i < 1000; i++)
            {
                long k = domain.NewCase();
                int sa = Draw(random, 0.4, 0.6);
                int sb = Draw(random, sa == 0 ? 0.85 : 0.2, sa == 0 ? 0.15 : 0.8);
                a.SetCaseState(k, sa);
                b.SetCaseState(k, sb);
                c.SetCaseState(k, sb == 0 ? Draw(random, 0.7, 0.2, 0.1) : Draw(random, 0.1, 0.2, 0.7));
            }
            // The data come from the chain A -> B -> C; tree learning drops the edge A -> C added
            // here.
            c.AddParent(a);
            domain.LearnTreeStructure();
            Assert.Empty(a.GetParents());
            Assert.Equal(new[] { "A" }, Parents(b));
            Assert.Equal(new[] { "B" }, Parents(c));
            // With C as root, the tree keeps the same links but points them away from C: C -> B ->
            // A.
            domain.LearnTreeStructure(c);
            Assert.Equal(new[] { "B" }, Parents(a));
            Assert.Equal(new[] { "C" }, Parents(b));
            // With root A and target C, C becomes a parent of every other node on top of the tree
            // A -> B.
            domain.LearnTreeStructure(a, c);
            Assert.Equal(new[] { "C" }, Parents(a));
            Assert.Equal(new[] { "C", "A" }, Parents(b));
            Assert.Throws<ExceptionUsage>(() => domain.LearnTreeStructure(c, c));
        }

        [Fact]
        public void HierarchicalNaiveBayesHidesDependentChildrenAndFineTuningSharpensTheClass()
        {
            Domain domain = new Domain();
            LabelledDCNode t = NetworkTests.Labelled(domain, "T", "no", "yes");
            LabelledDCNode x = NetworkTests.Labelled(domain, "X", "x0", "x1");
            LabelledDCNode y = NetworkTests.Labelled(domain, "Y", "y0", "y1");
            LabelledDCNode z = NetworkTests.Labelled(domain, "Z", "z0", "z1");
            Random random = new Random(6);
            for (int i = 0; i < 500; i++)
            {
                long k = domain.NewCase();
                int st = Draw(random, 0.5, 0.5);
                int sx = Draw(random, st == 0 ? 0.7 : 0.3, st == 0 ? 0.3 : 0.7);
                t.SetCaseState(k, st);
                x.SetCaseState(k, sx);
                // Y copies X nine times in ten, so X and Y stay dependent given T, while Z depends
                // on T alone.
                y.SetCaseState(k, random.NextDouble() < 0.9 ? sx : 1 - sx);
                z.SetCaseState(k, Draw(random, st == 0 ? 0.8 : 0.4, st == 0 ? 0.2 : 0.6));
            }
            // The dependent children X and Y get a new hidden parent under T. Its four states pair
            // X's and Y's states with Y fastest, so state 2 is x1,y0. Y's table picks out Y's part
            // of each state: y0, y1, y0, y1.
            domain.LearnHNBStructure(t);
            Assert.Equal(5, domain.GetNodes().Count);
            DiscreteNode hidden = (DiscreteNode)x.GetParents()[0];
            Assert.Equal(new[] { "T" }, Parents(hidden));
            Assert.Same(hidden, y.GetParents()[0]);
            Assert.Equal(new[] { "T" }, Parents(z));
            Assert.Equal(4, hidden.GetNumberOfStates());
            Assert.Equal("x1,y0", hidden.GetStateLabel(2));
            Assert.Equal(new[] { 1.0, 0, 0, 1, 1, 0, 0, 1 }, Data(y.GetTable()));

            // All five nodes, the hidden one included, are discrete chance nodes, and each gets an
            // experience table so that EM learns every table.
            foreach (Node n in domain.GetNodes())
            {
                ((DiscreteChanceNode)n).GetExperienceTable();
            }
            domain.Compile();
            domain.LearnTables();
            double before = ClassLikelihood(domain, t);
            // Five fine-tuning iterations at rate 1 must raise the likelihood of T given the other
            // nodes over the cases.
            domain.SetNBFineTuneIterationsLimit(5);
            domain.SetNBFineTuneLearningRate(1);
            domain.FineTuneNBTables(t);
            Assert.True(ClassLikelihood(domain, t) > before);
        }

        /// <summary>
        /// The sum over the cases of the log of the belief in the case's class given the rest.
        /// </summary>
        private static double ClassLikelihood(Domain domain, DiscreteNode target)
        {
            // For each case, all findings are cleared and the case is entered. T's own finding is
            // then retracted so the belief predicts T from the rest; a belief of 0 would add minus
            // infinity. The last retraction leaves the domain without findings.
            double sum = 0;
            for (long c = 0; c < domain.GetNumberOfCases(); c++)
            {
                domain.RetractFindings();
                domain.EnterCase(c);
                long state = target.GetCaseState(c);
                target.RetractFindings();
                domain.Propagate(Sum, Normal);
                sum += Math.Log(target.GetBelief(state));
            }
            domain.RetractFindings();
            return sum;
        }

        [Fact]
        public void CaseStoreRules()
        {
            LabelledDCNode a, b;
            Domain domain = PropagationTests.TwoNodes(out a, out b);
            // Makes two new cases, each with weight 1 and no values set.
            domain.SetNumberOfCases(2);
            a.SetCaseState(1, 1);
            Assert.Equal(1, a.GetCaseState(1));
            Assert.Equal(1.0, domain.GetCaseCount(1));
            // Case indexes run from 0 to the count minus 1, and a state index must be below the
            // node's state count. Reading an unset value or setting a negative weight is refused.
            Assert.Throws<ExceptionUsage>(() => a.SetCaseState(2, 0));
            Assert.Throws<ExceptionUsage>(() => domain.GetCaseCount(2));
            Assert.Throws<ExceptionUsage>(() => domain.EnterCase(2));
            Assert.Throws<ExceptionCaseStateTooLarge>(() => a.SetCaseState(0, 2));
            Assert.Throws<ExceptionNoValue>(() => a.GetCaseState(0));
            Assert.Throws<ExceptionUsage>(() => domain.SetCaseCount(0, -1));

            // Shrinking to one case and growing back makes case 1 anew, without its old state.
            domain.SetNumberOfCases(1);
            domain.SetNumberOfCases(2);
            Assert.False(a.CaseIsSet(1));
            a.SetCaseState(1, 1);
            a.UnsetCase(1);
            Assert.False(a.CaseIsSet(1));

            b.SelectState(0);
            a.SetCaseState(0, 1);
            domain.EnterCase(0);
            Assert.Equal(1.0, a.GetEnteredFinding(1));
            Assert.Equal(1.0, b.GetEnteredFinding(0));
        }

        [Fact]
        public void LearningNeedsCasesACompiledDomainAndTablesToLearn()
        {
            LabelledDCNode a, b;
            Domain domain = PropagationTests.TwoNodes(out a, out b);
            b.GetExperienceTable();
            domain.Compile();
            // With no cases every learner refuses and BIC is undefined, while the log-likelihood
            // of no cases is 0.
            Assert.Throws<ExceptionUsage>(() => domain.LearnTables());
            Assert.Throws<ExceptionUsage>(() => domain.LearnStructure());
            Assert.Throws<ExceptionUsage>(() => domain.LearnTreeStructure());
            Assert.Throws<ExceptionUsage>(() => domain.LearnHNBStructure(a));
            Assert.Throws<ExceptionUsage>(() => domain.FineTuneNBTables(a));
            Assert.Throws<ExceptionUsage>(() => domain.GetBIC());
            Assert.Equal(0.0, domain.GetLogLikelihood());

            long c = domain.NewCase();
            a.SetCaseState(c, 0);
            // A case of weight 0 leaves nothing to learn from.
            domain.SetCaseCount(c, 0);
            Assert.Throws<ExceptionUsage>(() => domain.LearnTables());
            domain.SetCaseCount(c, 1);
            domain.Uncompile();
            Assert.Throws<ExceptionNotCompiled>(() => domain.LearnTables());
            Assert.Throws<ExceptionNotCompiled>(() => domain.GetLogLikelihood());
            domain.Compile();
            // B loses the experience table that made its table learnable, and learning is refused.
            b.GetExperienceTable().Delete();
            Assert.Throws<ExceptionUsage>(() => domain.LearnTables());
            // A significance level of 1, an EM concurrency level of 0 and a negative tolerance are
            // each out of range.
            Assert.Throws<ExceptionUsage>(() => domain.SetSignificanceLevel(1));
            Assert.Throws<ExceptionUsage>(() => domain.SetEMConcurrencyLevel(0));
            Assert.Throws<ExceptionUsage>(() => domain.SetLogLikelihoodTolerance(-1));
        }

        [Fact]
        public void CasesComeFromDataSetsAndDataFiles()
        {
            LabelledDCNode a, b;
            Domain domain = PropagationTests.TwoNodes(out a, out b);
            ContinuousChanceNode h = new ContinuousChanceNode(domain);
            h.SetName("H");
            // The columns are B, Other, H and A, and an empty field means no value. Other matches
            // no node, so its column maps to null.
            DataSet data = new DataSet("B,Other,H,A\nb1,x,1.5,a0\n,y,,a1\nb0,z,-2,\n", ',', new FileTests.Listener());
            Assert.Same(a, domain.GetColumnNode(data, 3));
            Assert.Null(domain.GetColumnNode(data, 1));
            // Rows 1 and 2 become cases 0 and 1. The first gives A = a1 with B and H empty; the
            // second gives B = b0 and H = -2 with A empty.
            domain.AddCases(data, 1, 2);
            Assert.Equal(2, domain.GetNumberOfCases());
            Assert.Equal(1, a.GetCaseState(0));
            Assert.False(b.CaseIsSet(0));
            Assert.Equal(-2.0, h.GetCaseValue(1));
            Assert.False(a.CaseIsSet(1));
            data.SetDataItem(0, 0, "b2");
            // b2 is no state of B, and rows 2 and 3 run past the three rows; neither call adds a
            // case.
            Assert.Throws<ExceptionUsage>(() => domain.AddCasesAllRows(data));
            Assert.Throws<ExceptionUsage>(() => domain.AddCases(data, 2, 2));
            Assert.Equal(2, domain.GetNumberOfCases());

            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            try
            {
                string file = Path.Combine(folder, "cases.csv");
                NodeList nodes = domain.GetNodes();
                nodes.Remove(b);
                // The columns go A then H, and the cases come in the given order 1, 0. A null
                // separator and null missing text give a comma and empty fields.
                domain.SaveCases(file, nodes, new long[] { 1, 0 }, null, null);
                Assert.Equal("A,H\n,-2\na1,\n", File.ReadAllText(file));
                domain.SaveCases(file, nodes, new long[] { 1 }, ";", "?");
                Assert.Equal("A;H\n?;-2\n", File.ReadAllText(file));
                // Reading the file back appends case 2, where ? reads as no value for A and H gets
                // -2.
                domain.ParseCases(file, new FileTests.Listener());
                Assert.False(a.CaseIsSet(2));
                Assert.Equal(-2.0, h.GetCaseValue(2));

                File.WriteAllText(file, "A,B\n,b1\na1,\n\nb0,b0\n");
                FileTests.Listener listener = new FileTests.Listener();
                Domain other = PropagationTests.TwoNodes(out a, out b);
                Assert.Throws<ExceptionParse>(() => other.ParseCases(file, listener));
                Assert.Equal(new long[] { 5 }, listener.Lines());
                File.WriteAllText(file, "A,B\n,b1\na1,\n\n");
                // Blank lines are skipped, and the two rows give cases with B = b1 and A = a1.
                other.ParseCases(file, listener);
                Assert.Equal(2, other.GetNumberOfCases());
                Assert.Equal(1, b.GetCaseState(0));
                Assert.Equal(1, a.GetCaseState(1));
                File.WriteAllText(file, "A,B\na0,b0\na2,b1\n");
                // a2 is no state of A. The file's valid first row is not added either, so the
                // count stays 2.
                Assert.Throws<ExceptionParse>(() => other.ParseCases(file, listener));
                Assert.Equal(new long[] { 5, 3 }, listener.Lines());
                Assert.Equal(2, other.GetNumberOfCases());

                // Numbered and interval nodes without labels go by their values.
                Domain numbers = new Domain();
                NumberedDCNode n = new NumberedDCNode(numbers);
                n.SetName("N");
                n.SetNumberOfStates(2);
                n.SetStateValue(1, 2.5);
                IntervalDCNode v = new IntervalDCNode(numbers);
                v.SetName("V");
                v.SetNumberOfStates(2);
                v.SetStateValue(0, double.NegativeInfinity);
                v.SetStateValue(1, 0);
                v.SetStateValue(2, 1);
                // N's values are 0 and 2.5, and V's intervals are [-inf, 0) and [0, 1), so -3 and
                // 0.5 map to V's states 0 and 1.
                numbers.AddCasesAllRows(new DataSet("N,V\n2.5,-3\n0,0.5\n", ',', listener));
                numbers.SaveCases(file, numbers.GetNodes(), new long[] { 0, 1 }, null, null);
                // V's states are written as -1 and 0 and read back as the same states, so cases 2
                // and 3 repeat cases 0 and 1.
                Assert.Equal("N,V\n2.5,-1\n0,0\n", File.ReadAllText(file));
                numbers.ParseCases(file, listener);
                Assert.Equal(new long[] { 1, 0, 0, 1 }, new[] { n.GetCaseState(2), v.GetCaseState(2), n.GetCaseState(3), v.GetCaseState(3) });
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
