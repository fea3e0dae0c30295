/*
 * Tests for classes and class collections: building instance nodes, binding inputs and outputs,
 * unfolding a class into a domain, time-sliced domains with moving windows and predictions, and
 * reading and writing collections as NET text and knowledge bases. xUnit makes a new instance for
 * each test. Each test therefore gets its own folder under the temp path, created by the
 * constructor and deleted with its contents by Dispose. The Listener loads, from that folder, the
 * classes that a parsed file instantiates, and records the lines of parse errors. Expected numbers
 * are worked out by hand or by comparison with an equivalent flat or longer domain.
 */
using System;
using System.Collections.Generic;
using System.IO;
using HAPI;
using Xunit;

namespace HAPI.Tests
{
    public class ClassTests : IDisposable
    {
        private const Domain.Equilibrium Sum = Domain.Equilibrium.H_EQUILIBRIUM_SUM;
        private const Domain.EvidenceMode Normal = Domain.EvidenceMode.H_EVIDENCE_MODE_NORMAL;

        /// <summary>
        /// Reads an instantiated class from "NAME.net" in its folder, when that file exists.
        /// </summary>
        private sealed class Listener : ClassParseListener
        {
            private readonly string folder;
            /// <summary>
            /// Class names the parser asked for, in order, and the lines of reported errors.
            /// </summary>
            public readonly List<string> Inserted = new List<string>();
            public readonly List<long> Lines = new List<long>();

            public Listener(string folder)
            {
                this.folder = folder;
            }

            /// <summary>
            /// Only the line is kept; the tests compare line numbers, not messages.
            /// </summary>
            public void ParseError(long line, string message)
            {
                Lines.Add(line);
            }

            /// <summary>
            /// Called for a class that the parser needs and the collection lacks. It parses
            /// NAME.net into the same collection with this listener, so nested instantiations
            /// resolve in turn. With no such file nothing is added and the outer parse fails, as
            /// the test with Missing shows.
            /// </summary>
            public void InsertClass(string className, ClassCollection cc)
            {
                Inserted.Add(className);
                string fileName = Path.Combine(folder, className + ".net");
                if (File.Exists(fileName))
                {
                    cc.ParseClasses(fileName, this);
                }
            }
        }

        /// <summary>
        /// A random name under the temp path, so each test instance writes into a folder of its
        /// own.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public ClassTests()
        {
            Directory.CreateDirectory(folder);
        }

        /// <summary>
        /// Removes the folder with every file the test wrote.
        /// </summary>
        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// Overwrites any file of that name and returns its full path for parsing.
        /// </summary>
        private string Write(string name, string text)
        {
            string fileName = Path.Combine(folder, name);
            File.WriteAllText(fileName, text);
            return fileName;
        }

        /// <summary>
        /// Works for classes and domains alike; the state count is set before the labels so that
        /// every label index exists.
        /// </summary>
        private static LabelledDCNode Labelled(NetworkModel model, string name, params string[] states)
        {
            LabelledDCNode node = new LabelledDCNode(model);
            node.SetName(name);
            node.SetNumberOfStates(states.Length);
            for (int i = 0; i < states.Length; i++)
            {
                node.SetStateLabel(i, states[i]);
            }
            return node;
        }

        /// <summary>
        /// Writes entries from index 0 in table order; entries past the values given keep their
        /// contents.
        /// </summary>
        private static void SetTable(Node node, params double[] data)
        {
            for (int i = 0; i < data.Length; i++)
            {
                node.GetTable().SetDataItem(i, data[i]);
            }
        }

        /// <summary>
        /// Sorted ordinally so comparisons do not depend on list order.
        /// </summary>
        private static List<string> Names(NodeList nodes)
        {
            List<string> names = nodes.ConvertAll(n => n.GetName());
            names.Sort(string.CompareOrdinal);
            return names;
        }

        /// <summary>
        /// A class Sub with input In and output Out (child of In), in a collection.
        /// </summary>
        private static Class Sub(ClassCollection classes, double[] table)
        {
            Class sub = classes.NewClass();
            sub.SetName("Sub");
            LabelledDCNode input = Labelled(sub, "In", "no", "yes");
            LabelledDCNode output = Labelled(sub, "Out", "no", "yes");
            output.AddParent(input);
            SetTable(input, 0.5, 0.5);
            SetTable(output, table);
            input.AddToInputs();
            output.AddToOutputs();
            return sub;
        }

        [Fact]
        public void InstancesUnfoldLikeTheFlatNetwork()
        {
            ClassCollection classes = new ClassCollection();
            // Out's table: (0.9, 0.1) given In = no, (0.3, 0.7) given In = yes.
            Class sub = Sub(classes, new[] { 0.9, 0.1, 0.3, 0.7 });
            Node input = sub.GetNodeByName("In");
            Node output = sub.GetNodeByName("Out");
            Class top = classes.NewClass();
            top.SetName("Top");
            LabelledDCNode a = Labelled(top, "A", "no", "yes");
            SetTable(a, 0.2, 0.8);
            InstanceNode first = top.NewInstance(sub);
            first.SetName("first");
            InstanceNode second = top.NewInstance(sub);
            second.SetName("second");
            // first reads A and second reads first's output clone, so the chain runs A -> first's
            // Out -> second's Out -> B.
            first.SetInput(input, a);
            second.SetInput(input, first.GetOutput(output));
            LabelledDCNode b = Labelled(top, "B", "no", "yes");
            b.AddParent(second.GetOutput(output));
            SetTable(b, 0.6, 0.4, 0.1, 0.9);

            Assert.Same(sub, classes.GetClassByName("Sub"));
            // Classes come back in creation order, as do the instances below.
            Assert.Equal(new[] { sub, top }, classes.GetMembers());
            Assert.Same(classes, top.GetClassCollection());
            Assert.Same(top, first.GetHomeClass());
            Assert.Same(sub, first.GetInstanceClass());
            Assert.Equal(new Node[] { input }, sub.GetInputs());
            Assert.Equal(new Node[] { output }, first.GetOutputs());
            Assert.Equal(new Node[] { first, second }, sub.GetInstances());
            Assert.Same(a, first.GetInput(input));
            // The output clone stands for Out inside first: its master is the class node and its
            // instance is first.
            Assert.Same(output, first.GetOutput(output).GetMaster());
            Assert.Same(first, first.GetOutput(output).GetInstance());

            // The flat network the unfolding should equal: each node inside an instance is named
            // after the instance, an underscore and the node. Bound inputs do not appear; their
            // child takes the bound node as parent.
            Domain flat = new Domain();
            LabelledDCNode fa = NetworkTests.Labelled(flat, "A", "no", "yes");
            LabelledDCNode f1 = NetworkTests.Labelled(flat, "first_Out", "no", "yes");
            LabelledDCNode f2 = NetworkTests.Labelled(flat, "second_Out", "no", "yes");
            LabelledDCNode fb = NetworkTests.Labelled(flat, "B", "no", "yes");
            f1.AddParent(fa);
            f2.AddParent(f1);
            fb.AddParent(f2);
            SetTable(fa, 0.2, 0.8);
            SetTable(f1, 0.9, 0.1, 0.3, 0.7);
            SetTable(f2, 0.9, 0.1, 0.3, 0.7);
            SetTable(fb, 0.6, 0.4, 0.1, 0.9);

            Domain unfolded = new Domain(top);
            Assert.Equal(Names(flat.GetNodes()), Names(unfolded.GetNodes()));
            foreach (Node node in flat.GetNodes())
            {
                Node copy = unfolded.GetNodeByName(node.GetName());
                Assert.Equal(Names(node.GetParents()), Names(copy.GetParents()));
                // Tables must match entry for entry, exactly.
                for (long i = 0; i < node.GetTable().GetSize(); i++)
                {
                    Assert.Equal(node.GetTable().GetDataItem(i), copy.GetTable().GetDataItem(i));
                }
            }
            flat.Compile();
            unfolded.Compile();
            // The same evidence, B = yes, goes into both before propagating, and the beliefs then
            // agree to 12 decimals.
            fb.SelectState(1);
            ((DiscreteNode)unfolded.GetNodeByName("B")).SelectState(1);
            flat.Propagate(Sum, Normal);
            unfolded.Propagate(Sum, Normal);
            foreach (Node node in flat.GetNodes())
            {
                DiscreteNode copy = (DiscreteNode)unfolded.GetNodeByName(node.GetName());
                Assert.Equal(((DiscreteNode)node).GetBelief(1), copy.GetBelief(1), 12);
            }
            Node firstOut = unfolded.GetNodeByName("first_Out");
            // GetSource lists the class node and then the instance it came through; A belongs to
            // the top class and has no instance.
            Assert.Equal(new Node[] { output, first }, firstOut.GetSource());
            Assert.Same(first, firstOut.GetInstance());
            Assert.Null(unfolded.GetNodeByName("A").GetInstance());
        }

        private static DiscreteNode Discrete(Domain domain, string name)
        {
            return (DiscreteNode)domain.GetNodeByName(name);
        }

        [Fact]
        public void TimeSlicedDomainMovesItsWindowAndPredicts()
        {
            Class weather = new ClassCollection().NewClass();
            LabelledDCNode rain = Labelled(weather, "Rain", "no", "yes");
            LabelledDCNode umbrella = Labelled(weather, "Umbrella", "no", "yes");
            umbrella.AddParent(rain);
            // The temporal clone stands for Rain in the slice before; making it Rain's parent
            // links each slice to the one before.
            Node before = rain.CreateTemporalClone();
            rain.AddParent(before);
            // Rain starts at yes with 0.6 and moves by p' = 0.3 (1 - p) + 0.8 p = 0.3 + 0.5 p; the
            // umbrella is seen with 0.1 without rain and 0.8 with it.
            SetTable(before, 0.4, 0.6);
            SetTable(rain, 0.7, 0.3, 0.2, 0.8);
            SetTable(umbrella, 0.9, 0.1, 0.2, 0.8);
            Assert.Same(before, rain.GetTemporalClone());
            Assert.Same(rain, before.GetTemporalMaster());
            Assert.Null(rain.GetTemporalMaster());

            // Three slices, plus a T0 slice that holds only T0_Rain, the copy of the clone.
            Domain dbn = new Domain(weather, 3);
            Assert.Equal(new[] { "T0_Rain", "T1_Rain", "T1_Umbrella", "T2_Rain", "T2_Umbrella", "T3_Rain", "T3_Umbrella" }, Names(dbn.GetNodes()));
            Assert.Equal(new[] { "T2_Rain" }, Names(dbn.GetNodeByName("T3_Rain").GetParents()));
            // Moving the window needs a compiled domain.
            Assert.Throws<ExceptionNotCompiled>(() => dbn.MoveDBNWindow(1));
            dbn.Compile();
            Discrete(dbn, "T1_Umbrella").SelectState(1);
            Discrete(dbn, "T2_Umbrella").SelectState(1);
            dbn.Propagate(Sum, Normal);
            // The window moves one step, so T1 now stands for time 2.
            dbn.MoveDBNWindow(1);
            Assert.Equal(1, dbn.GetDBNWindowOffset());

            // By hand: rain follows p -> 0.3 + 0.5 p, and seeing the umbrella weighs it by 0.8
            // against 0.1. The window now starts at time 2.
            double p = 0.6;
            for (int t = 1; t <= 2; t++)
            {
                p = 0.3 + 0.5 * p;
                p = 0.8 * p / (0.8 * p + 0.1 * (1 - p));
            }
            // After both updates p is about 0.962, the probability of rain at time 2 given both
            // umbrellas.
            Assert.Equal(p, Discrete(dbn, "T1_Rain").GetBelief(1), 10);
            // Evidence moved with its time: the umbrella seen at time 2 now sits on T1, and T2,
            // now time 3, has none.
            Assert.True(dbn.GetNodeByName("T1_Umbrella").EvidenceIsEntered());
            Assert.False(dbn.GetNodeByName("T2_Umbrella").EvidenceIsEntered());

            // Four time points after the window (times 5 to 8): more than one window's worth.
            dbn.ComputeDBNPredictions(4);
            for (int t = 0; t < 4; t++)
            {
                // Time 5 + t lies 3 + t transitions past time 2 with no evidence, so q is p pushed
                // through the transition 3 + t times.
                double q = p;
                for (int step = 0; step < 3 + t; step++)
                {
                    q = 0.3 + 0.5 * q;
                }
                // T3_Rain and T1_Umbrella both report time 5 + t; the umbrella prediction is 0.1
                // (1 - q) + 0.8 q.
                Assert.Equal(q, Discrete(dbn, "T3_Rain").GetPredictedBelief(1, t), 10);
                Assert.Equal(0.1 + 0.7 * q, Discrete(dbn, "T1_Umbrella").GetPredictedBelief(1, t), 10);
            }
            // Only four predictions were computed.
            Assert.Throws<ExceptionUsage>(() => Discrete(dbn, "T1_Rain").GetPredictedBelief(1, 4));
            // Predicting leaves the window's beliefs as they were.
            Assert.Equal(p, Discrete(dbn, "T1_Rain").GetBelief(1), 10);

            // Initialising puts the window back at offset 0 and T0_Rain back at its table's 0.6.
            dbn.InitializeDBNWindow();
            Assert.Equal(0, dbn.GetDBNWindowOffset());
            Assert.Equal(0.6, Discrete(dbn, "T0_Rain").GetBelief(1), 10);
            // A time-sliced domain needs at least one slice, and only such a domain can move a
            // window.
            Assert.Throws<ExceptionUsage>(() => new Domain(weather, 0));
            Assert.Throws<ExceptionUsage>(() => new Domain().MoveDBNWindow(1));
        }

        [Fact]
        public void MovingTheWindowMatchesALongerUnfolding()
        {
            // A -> B in each slice, and each of them depends on itself in the slice before, so
            // the interface carries a joint distribution that Boyen-Koller splits up.
            Class chain = new ClassCollection().NewClass();
            LabelledDCNode a = Labelled(chain, "A", "no", "yes");
            LabelledDCNode b = Labelled(chain, "B", "no", "yes");
            b.AddParent(a);
            Node a0 = a.CreateTemporalClone();
            Node b0 = b.CreateTemporalClone();
            a.AddParent(a0);
            b.AddParent(b0);
            SetTable(a0, 0.5, 0.5);
            SetTable(b0, 0.3, 0.7);
            SetTable(a, 0.9, 0.1, 0.2, 0.8);
            // B has two parents, A and its own clone, so its table has eight entries.
            SetTable(b, 0.95, 0.05, 0.6, 0.4, 0.5, 0.5, 0.1, 0.9);

            // The reference: three slices with A = yes at time 2, propagated without moving.
            Domain longer = new Domain(chain, 3);
            longer.Compile();
            Discrete(longer, "T2_A").SelectState(1);
            longer.Propagate(Sum, Normal);
            // Two two-slice windows get the same evidence and then move on by one. exact keeps the
            // full interface, and factored uses the Boyen-Koller triangulation, as
            // IsTriangulatedForBK reports.
            Domain exact = new Domain(chain, 2);
            Domain factored = new Domain(chain, 2);
            factored.TriangulateDBNForBK(Domain.TriangulationMethod.H_TM_FILL_IN_WEIGHT);
            Assert.True(factored.IsTriangulatedForBK());
            exact.TriangulateDBN(Domain.TriangulationMethod.H_TM_FILL_IN_WEIGHT);
            Assert.False(exact.IsTriangulatedForBK());
            foreach (Domain window in new[] { exact, factored })
            {
                window.Compile();
                Discrete(window, "T2_A").SelectState(1);
                window.Propagate(Sum, Normal);
                window.MoveDBNWindow(1);
            }
            foreach (string name in new[] { "A", "B" })
            {
                // After the move T1 and T2 stand for times 2 and 3, matching the longer domain's
                // T2 and T3 to 10 decimals.
                Assert.Equal(Discrete(longer, "T2_" + name).GetBelief(1), Discrete(exact, "T1_" + name).GetBelief(1), 10);
                Assert.Equal(Discrete(longer, "T3_" + name).GetBelief(1), Discrete(exact, "T2_" + name).GetBelief(1), 10);
            }
            // The factored window drops the dependence between A and B in the interface, so its
            // belief of B differs already at 6 decimals.
            Assert.NotEqual(Discrete(longer, "T2_B").GetBelief(1), Discrete(factored, "T1_B").GetBelief(1), 6);
        }

        [Fact]
        public void ContinuousInterfaceIsCarriedByItsMoments()
        {
            // S follows itself; X = alpha(S) + 0.8 X before + noise; Y = X + 0.5 Y before + noise.
            Class c = new ClassCollection().NewClass();
            LabelledDCNode s = Labelled(c, "S", "low", "high");
            ContinuousChanceNode x = new ContinuousChanceNode(c);
            ContinuousChanceNode y = new ContinuousChanceNode(c);
            x.SetName("X");
            y.SetName("Y");
            x.AddParent(s);
            y.AddParent(x);
            Node s0 = s.CreateTemporalClone();
            ContinuousChanceNode x0 = (ContinuousChanceNode)x.CreateTemporalClone();
            ContinuousChanceNode y0 = (ContinuousChanceNode)y.CreateTemporalClone();
            s.AddParent(s0);
            x.AddParent(x0);
            y.AddParent(y0);
            SetTable(s0, 0.5, 0.5);
            SetTable(s, 0.9, 0.1, 0.3, 0.7);
            x0.SetGamma(1, 0);
            y0.SetGamma(1, 0);
            y.SetBeta(1, x, 0);
            y.SetBeta(0.5, y0, 0);
            y.SetGamma(1, 0);
            for (int i = 0; i < 2; i++)
            {
                // For S = low (i = 0), X has mean -1 + 0.8 X before and variance 0.5; for high,
                // mean 2 + 0.8 X before and variance 1.5.
                x.SetAlpha(3 * i - 1, i);
                x.SetBeta(0.8, x0, i);
                x.SetGamma(0.5 + i, i);
            }
            // Both windows end at time 3, one unfolded so, the other moved there.
            Domain longer = new Domain(c, 3);
            Domain moved = new Domain(c, 2);
            foreach (Domain window in new[] { longer, moved })
            {
                window.Compile();
                Discrete(window, "T1_S").SelectState(1);
                window.Propagate(Sum, Normal);
            }
            // moved now covers times 2 and 3 and longer covers times 1 to 3, so both predict times
            // 4 and 5.
            moved.MoveDBNWindow(1);
            longer.ComputeDBNPredictions(2);
            moved.ComputeDBNPredictions(2);
            foreach (string name in new[] { "X", "Y" })
            {
                // The nodes come from different slices of the two domains, yet their predictions
                // must match, since both concern the times after the window.
                ContinuousChanceNode a = (ContinuousChanceNode)longer.GetNodeByName("T1_" + name);
                ContinuousChanceNode b = (ContinuousChanceNode)moved.GetNodeByName("T2_" + name);
                for (int t = 0; t < 2; t++)
                {
                    Assert.Equal(a.GetPredictedMean(t), b.GetPredictedMean(t), 10);
                    Assert.Equal(a.GetPredictedVariance(t), b.GetPredictedVariance(t), 10);
                }
                // The predicted mean changes between the two steps, so the matches above are not
                // trivial.
                Assert.NotEqual(a.GetPredictedMean(0), a.GetPredictedMean(1), 3);
            }
        }

        [Fact]
        public void InstanceHierarchyMustNotBeCyclic()
        {
            ClassCollection classes = new ClassCollection();
            Class outer = classes.NewClass();
            Class inner = classes.NewClass();
            Class third = classes.NewClass();
            // outer holds an instance of inner, which holds one of third; each of the next three
            // calls would make a class contain itself.
            outer.NewInstance(inner);
            InstanceNode deep = inner.NewInstance(third);
            Assert.Throws<ExceptionCyclicInstanceHierarchy>(() => inner.NewInstance(outer));
            Assert.Throws<ExceptionCyclicInstanceHierarchy>(() => third.NewInstance(third));
            Assert.Throws<ExceptionCyclicInstanceHierarchy>(() => deep.SubstituteClass(outer));
            // An instance's class must belong to the same collection.
            Assert.Throws<ExceptionUsage>(() => outer.NewInstance(new ClassCollection().NewClass()));
            // third cannot be deleted while deep instantiates it.
            Assert.Throws<ExceptionUsage>(() => third.Delete());
            // Class names must differ within a collection.
            Assert.Throws<ExceptionTwice>(() => third.SetName(inner.GetName()));
            // Deleting the collection deletes its classes with it.
            classes.Delete();
            Assert.False(outer.IsAlive());
        }

        [Fact]
        public void BindingsMustFitTheInput()
        {
            ClassCollection classes = new ClassCollection();
            Class sub = Sub(classes, new[] { 0.9, 0.1, 0.3, 0.7 });
            Node input = sub.GetNodeByName("In");
            Node output = sub.GetNodeByName("Out");
            Assert.Throws<ExceptionUsage>(() => output.AddToInputs());
            Class top = classes.NewClass();
            LabelledDCNode three = Labelled(top, "Three", "a", "b", "c");
            ContinuousChanceNode level = new ContinuousChanceNode(top);
            LabelledDCNode elsewhere = Labelled(classes.NewClass(), "Elsewhere", "no", "yes");
            InstanceNode instance = top.NewInstance(sub);
            instance.SetName("I");
            // A binding must fit the input: a node with three states against two, a continuous
            // node and a node of another class give IllegalBinding, while Out is no input at all.
            Assert.Throws<ExceptionIllegalBinding>(() => instance.SetInput(input, three));
            Assert.Throws<ExceptionIllegalBinding>(() => instance.SetInput(input, level));
            Assert.Throws<ExceptionIllegalBinding>(() => instance.SetInput(input, elsewhere));
            Assert.Throws<ExceptionUsage>(() => instance.SetInput(output, three));

            // Out depends on In, so feeding the instance its own output closes a cycle.
            instance.SetInput(input, instance.GetOutput(output));
            // The cycle is found only when unfolding, not when binding.
            Assert.Throws<ExceptionCyclicNetwork>(() => new Domain(top));
            // With the binding removed, the input unfolds into a node of its own, I_In, which
            // becomes the parent of I_Out.
            instance.UnsetInput(input);
            Assert.Null(instance.GetInput(input));
            Domain unbound = new Domain(top);
            Assert.Equal(new[] { "I_In" }, Names(unbound.GetNodeByName("I_Out").GetParents()));
        }

        [Fact]
        public void InterfaceChangesReachTheInstances()
        {
            ClassCollection classes = new ClassCollection();
            Class sub = Sub(classes, new[] { 0.9, 0.1, 0.3, 0.7 });
            Class top = classes.NewClass();
            LabelledDCNode a = Labelled(top, "A", "no", "yes");
            InstanceNode instance = top.NewInstance(sub);
            instance.SetName("I");
            instance.SetInput(sub.GetNodeByName("In"), a);
            Node clone = instance.GetOutput(sub.GetNodeByName("Out"));
            LabelledDCNode b = Labelled(top, "B", "no", "yes");
            b.AddParent(clone);

            Class other = classes.NewClass();
            LabelledDCNode otherIn = Labelled(other, "In", "off", "on");
            LabelledDCNode otherOut = Labelled(other, "Out", "off", "on");
            otherOut.AddParent(otherIn);
            SetTable(otherOut, 0.5, 0.5, 0.25, 0.75);
            otherIn.AddToInputs();
            otherOut.AddToOutputs();
            // After substitution the clone follows other's Out and A stays bound, now to other's
            // In.
            instance.SubstituteClass(other);
            Assert.Same(other, instance.GetInstanceClass());
            Assert.Same(otherOut, clone.GetMaster());
            Assert.Same(a, instance.GetInput(otherIn));
            Domain unfolded = new Domain(top);
            // Entry 2 is P(off | In = on) from other's table, 0.25, and B keeps the clone as its
            // parent.
            Assert.Equal(0.25, unfolded.GetNodeByName("I_Out").GetTable().GetDataItem(2));
            Assert.Equal(new[] { "I_Out" }, Names(unfolded.GetNodeByName("B").GetParents()));

            // Sub, no longer instantiated, can be deleted; removing Out from other's outputs
            // deletes the clone, so B loses its parent and the instance has no outputs left.
            sub.Delete();
            otherOut.RemoveFromOutputs();
            Assert.False(clone.IsAlive());
            Assert.Empty(b.GetParents());
            Assert.Empty(instance.GetOutputs());
        }

        [Fact]
        public void AFailedSubstitutionKeepsTheMasters()
        {
            ClassCollection classes = new ClassCollection();
            Class sub = Sub(classes, new[] { 0.9, 0.1, 0.3, 0.7 });
            Labelled(sub, "Extra", "x", "y").AddToOutputs();
            Class other = classes.NewClass();
            Labelled(other, "Out", "no", "yes").AddToOutputs();
            Labelled(other, "Extra", "x", "y", "z").AddToOutputs();
            InstanceNode instance = classes.NewClass().NewInstance(sub);
            Node clone = instance.GetOutput(sub.GetNodeByName("Out"));
            // other lacks an input In, and its Extra has three states where Sub's has two; the
            // refused substitution leaves the instance's class and the clone's master unchanged.
            Assert.Throws<ExceptionUsage>(() => instance.SubstituteClass(other));
            Assert.Same(sub, instance.GetInstanceClass());
            Assert.Same(sub.GetNodeByName("Out"), clone.GetMaster());
        }

        [Fact]
        public void ClonesTakeTheirMastersNewStates()
        {
            ClassCollection classes = new ClassCollection();
            Class sub = Sub(classes, new[] { 0.9, 0.1, 0.3, 0.7 });
            Class top = classes.NewClass();
            InstanceNode instance = top.NewInstance(sub);
            instance.SetName("I");
            LabelledDCNode b = Labelled(top, "B", "no", "yes");
            b.AddParent(instance.GetOutput(sub.GetNodeByName("Out")));
            b.AddParent(b.CreateTemporalClone());
            ((DiscreteNode)sub.GetNodeByName("Out")).SetNumberOfStates(3);
            b.SetNumberOfStates(3);
            Assert.Equal(27, new Domain(top).GetNodeByName("B").GetTable().GetSize());
        }

        [Fact]
        public void ParsedClassesAskForTheClassesTheyInstantiate()
        {
            // Sub.net is written for the listener to find; Top.net names Sub in its instance line,
            // binds I's In to A and names the output clone IOut.
            Write("Sub.net", "class Sub\n{\n    node In { states \"no\" \"yes\"; }\n    node Out { states \"no\" \"yes\"; }\n"
                + "    inputs In;\n    outputs Out;\n    parents Out In;\n    table Out { data 0.9 0.1 0.3 0.7; }\n}\n");
            string top = Write("Top.net", "class Top\n{\n    node A { states \"no\" \"yes\"; }\n    instance I Sub { label \"first\"; }\n"
                + "    output IOut I Out { position 10 20; }\n    node B { states \"no\" \"yes\"; }\n    bind I In A;\n    parents B IOut;\n}\n");
            ClassCollection classes = new ClassCollection();
            Listener listener = new Listener(folder);
            classes.ParseClasses(top, listener);

            // The parser asked for Sub once, and Top is listed before Sub.
            Assert.Equal(new[] { "Sub" }, listener.Inserted);
            Assert.Equal(new[] { "Top", "Sub" }, classes.GetMembers().ConvertAll(c => c.GetName()));
            Class sub = classes.GetClassByName("Sub");
            InstanceNode instance = (InstanceNode)classes.GetClassByName("Top").GetNodeByName("I");
            Assert.Same(sub, instance.GetInstanceClass());
            Assert.Equal("first", instance.GetLabel());
            Assert.Equal("A", instance.GetInput(sub.GetNodeByName("In")).GetName());
            Assert.Equal("IOut", instance.GetOutput(sub.GetNodeByName("Out")).GetName());
            Domain unfolded = new Domain(classes.GetClassByName("Top"));
            Assert.Equal(new[] { "I_Out" }, Names(unfolded.GetNodeByName("B").GetParents()));
            Assert.Equal(new[] { "A" }, Names(unfolded.GetNodeByName("I_Out").GetParents()));
            // Entry 2 comes from Sub.net's table: 0.3, P(no | In = yes).
            Assert.Equal(0.3, unfolded.GetNodeByName("I_Out").GetTable().GetDataItem(2));
        }

        [Fact]
        public void AFaultInClassesGivesItsLineAndLeavesNoneOfThem()
        {
            // Bad.net holds a sound class Good and a class Bad that instantiates Missing, for
            // which no file exists.
            string file = Write("Bad.net", "class Good\n{\n    node X { states \"a\"; }\n}\nclass Bad\n{\n    instance J Missing { }\n}\n");
            ClassCollection classes = new ClassCollection();
            classes.NewClass().SetName("Kept");
            Listener listener = new Listener(folder);
            Assert.Throws<ExceptionParse>(() => classes.ParseClasses(file, listener));
            Assert.Equal(new[] { "Missing" }, listener.Inserted);
            Assert.Equal(new long[] { 7 }, listener.Lines);
            Assert.Equal(new[] { "Kept" }, classes.GetMembers().ConvertAll(c => c.GetName()));

            // A class the collection holds already cannot be read again.
            Write("Kept.net", "class Kept\n{\n}\n");
            Assert.Throws<ExceptionParse>(() => classes.ParseClasses(Path.Combine(folder, "Kept.net"), listener));
            Assert.Equal(new long[] { 7, 1 }, listener.Lines);
        }

        [Fact]
        public void CollectionsReadBackAsTheyWereWritten()
        {
            // Top is made before the class it instantiates, and Sub gets a second output after
            // B, so the text must put Sub first and the new output clone after B.
            ClassCollection classes = new ClassCollection();
            Class top = classes.NewClass();
            top.SetName("Top");
            Class sub = Sub(classes, new[] { 0.9, 0.1, 0.3, 0.7 });
            LabelledDCNode a = Labelled(top, "A", "no", "yes");
            InstanceNode instance = top.NewInstance(sub);
            instance.SetName("I");
            instance.SetLabel("the instance");
            instance.SetInput(sub.GetNodeByName("In"), a);
            Node clone = instance.GetOutput(sub.GetNodeByName("Out"));
            clone.SetLabel("seen");
            clone.SetAttribute("color", "red");
            LabelledDCNode b = Labelled(top, "B", "no", "yes");
            b.AddParent(clone);
            Labelled(sub, "Extra", "x", "y").AddToOutputs();
            a.AddParent(a.CreateTemporalClone());
            SetTable(a, 0.9, 0.1, 0.4, 0.6);

            // ToNetString must put Sub before Top, and the file read back must print exactly the
            // same text.
            string text = classes.ToNetString();
            Assert.True(text.IndexOf("class Sub") < text.IndexOf("class Top"));
            string net = Path.Combine(folder, "classes.net");
            classes.SaveAsNet(net);
            ClassCollection read = new ClassCollection();
            read.ParseClasses(net, new Listener(folder));
            Assert.Equal(text, read.ToNetString());
            InstanceNode copy = (InstanceNode)read.GetClassByName("Top").GetNodeByName("I");
            Assert.Equal("A", copy.GetInput(read.GetClassByName("Sub").GetNodeByName("In")).GetName());
            // The temporal link of A survives the round trip.
            Assert.Same(read.GetClassByName("Top").GetNodeByName("A"), read.GetClassByName("Top").GetNodeByName("A").GetTemporalClone().GetTemporalMaster());

            string locked = Path.Combine(folder, "locked.hkb");
            // A knowledge base saved with a password opens only with that exact password, case
            // included, and not with null; one saved with null opens with null, and a NET file is
            // refused as a knowledge base.
            classes.SaveAsKB(locked, "Secret");
            Assert.Equal(text, new ClassCollection(locked, "Secret").ToNetString());
            Assert.Throws<ExceptionBadKBPassword>(() => new ClassCollection(locked, "secret"));
            Assert.Throws<ExceptionBadKBPassword>(() => new ClassCollection(locked, null));
            string open = Path.Combine(folder, "open.hkb");
            classes.SaveAsKB(open, null);
            Assert.Equal(text, new ClassCollection(open, null).ToNetString());
            Assert.Throws<ExceptionBadKBFormat>(() => new ClassCollection(net, null));
        }

        [Fact]
        public void FunctionNodesTakeSampledAndPredictedValues()
        {
            // G = 2 F, F = N X - 1: the sampled values follow the samples of N and X.
            Domain domain = new Domain();
            NumberedDCNode n = new NumberedDCNode(domain);
            n.SetName("N");
            n.SetNumberOfStates(2);
            n.SetStateValue(0, 1);
            n.SetStateValue(1, 3);
            SetTable(n, 0.3, 0.7);
            ContinuousChanceNode x = new ContinuousChanceNode(domain);
            x.SetName("X");
            x.AddParent(n);
            x.SetGamma(1, 0);
            x.SetGamma(1, 1);
            FunctionNode f = new FunctionNode(domain);
            f.SetName("F");
            f.AddParent(n);
            f.AddParent(x);
            FunctionNode g = new FunctionNode(domain);
            g.AddParent(f);
            // An empty list taken from F's children: the models have no model nodes, so expression
            // 0 is the only one.
            NodeList none = f.GetChildren();
            none.Clear();
            new HModel(f, none).SetExpressionFromString(0, "N * X - 1", new Listener(folder));
            new HModel(g, none).SetExpressionFromString(0, "2 * F", new Listener(folder));
            domain.Compile();
            // No value is sampled before the first Simulate.
            Assert.Throws<ExceptionUsage>(() => f.GetSampledValue());
            for (int i = 0; i < 3; i++)
            {
                domain.Simulate();
                // The expected value is rebuilt from the samples of N and X, and G must be twice
                // it.
                double value = n.GetStateValue(n.GetSampledState()) * x.GetSampledValue() - 1;
                Assert.Equal(value, f.GetSampledValue(), 12);
                Assert.Equal(2 * value, g.GetSampledValue(), 12);
            }

            // F = X^2, less 10 if it does not rain, X ~ N(0, 1) without rain and N(2, 0.5) with:
            // its expected value is 1 + 3.5 q - 10 (1 - q) when it rains with probability q.
            Class weather = new ClassCollection().NewClass();
            LabelledDCNode rain = Labelled(weather, "Rain", "no", "yes");
            Node before = rain.CreateTemporalClone();
            rain.AddParent(before);
            // Rain starts at yes with 0.1 and moves by q' = 0.3 + 0.5 q.
            SetTable(before, 0.9, 0.1);
            SetTable(rain, 0.7, 0.3, 0.2, 0.8);
            ContinuousChanceNode level = new ContinuousChanceNode(weather);
            level.SetName("X");
            level.AddParent(rain);
            level.SetGamma(1, 0);
            level.SetAlpha(2, 1);
            level.SetGamma(0.5, 1);
            FunctionNode h = new FunctionNode(weather);
            h.SetName("F");
            h.AddParent(rain);
            h.AddParent(level);
            // h has no children yet, so this list is empty without clearing.
            NodeList empty = h.GetChildren();
            new HModel(h, empty).SetExpressionFromString(0, "X * X - if(Rain == \"yes\", 0, 10)", new Listener(folder));
            Domain dbn = new Domain(weather, 2);
            dbn.Compile();
            dbn.ComputeDBNPredictions(3);
            FunctionNode predicted = (FunctionNode)dbn.GetNodeByName("T1_F");
            for (int t = 0; t < 3; t++)
            {
                double q = Discrete(dbn, "T1_Rain").GetPredictedBelief(1, t);
                // X squared has expected value variance plus mean squared: 1 without rain, 0.5 + 4
                // = 4.5 with it; so 4.5 q + (1 - q) - 10 (1 - q) = 13.5 q - 9.
                Assert.Equal(13.5 * q - 9, predicted.GetPredictedValue(t), 9);
            }
            // Rain's predicted probability moves with t, and the predicted value with it.
            Assert.NotEqual(predicted.GetPredictedValue(0), predicted.GetPredictedValue(2), 3);
            // Only three predictions were computed.
            Assert.Throws<ExceptionUsage>(() => predicted.GetPredictedValue(3));
        }
    }
}
