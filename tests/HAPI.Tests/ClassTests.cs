using System.Collections.Generic;
using HAPI;
using Xunit;

namespace HAPI.Tests
{
    public class ClassTests
    {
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

        private static void SetTable(Node node, params double[] data)
        {
            for (int i = 0; i < data.Length; i++)
            {
                node.GetTable().SetDataItem(i, data[i]);
            }
        }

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
            first.SetInput(input, a);
            second.SetInput(input, first.GetOutput(output));
            LabelledDCNode b = Labelled(top, "B", "no", "yes");
            b.AddParent(second.GetOutput(output));
            SetTable(b, 0.6, 0.4, 0.1, 0.9);

            Assert.Same(sub, classes.GetClassByName("Sub"));
            Assert.Equal(new[] { sub, top }, classes.GetMembers());
            Assert.Same(classes, top.GetClassCollection());
            Assert.Same(top, first.GetHomeClass());
            Assert.Same(sub, first.GetInstanceClass());
            Assert.Equal(new Node[] { input }, sub.GetInputs());
            Assert.Equal(new Node[] { output }, first.GetOutputs());
            Assert.Equal(new Node[] { first, second }, sub.GetInstances());
            Assert.Same(a, first.GetInput(input));
            Assert.Same(output, first.GetOutput(output).GetMaster());
            Assert.Same(first, first.GetOutput(output).GetInstance());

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
                for (long i = 0; i < node.GetTable().GetSize(); i++)
                {
                    Assert.Equal(node.GetTable().GetDataItem(i), copy.GetTable().GetDataItem(i));
                }
            }
            Node firstOut = unfolded.GetNodeByName("first_Out");
            Assert.Equal(new Node[] { output, first }, firstOut.GetSource());
            Assert.Same(first, firstOut.GetInstance());
            Assert.Null(unfolded.GetNodeByName("A").GetInstance());
        }

        [Fact]
        public void TimeSlicedDomainRepeatsTheClass()
        {
            Class weather = new ClassCollection().NewClass();
            LabelledDCNode rain = Labelled(weather, "Rain", "no", "yes");
            LabelledDCNode umbrella = Labelled(weather, "Umbrella", "no", "yes");
            umbrella.AddParent(rain);
            Node before = rain.CreateTemporalClone();
            rain.AddParent(before);
            SetTable(before, 0.4, 0.6);
            SetTable(rain, 0.7, 0.3, 0.2, 0.8);
            SetTable(umbrella, 0.9, 0.1, 0.2, 0.8);
            Assert.Same(before, rain.GetTemporalClone());
            Assert.Same(rain, before.GetTemporalMaster());
            Assert.Null(rain.GetTemporalMaster());
            Assert.Throws<ExceptionUsage>(() => rain.CreateTemporalClone());

            Domain dbn = new Domain(weather, 3);
            Assert.Equal(new[] { "T0_Rain", "T1_Rain", "T1_Umbrella", "T2_Rain", "T2_Umbrella", "T3_Rain", "T3_Umbrella" }, Names(dbn.GetNodes()));
            Assert.Equal(new[] { "T0_Rain" }, Names(dbn.GetNodeByName("T1_Rain").GetParents()));
            Assert.Equal(new[] { "T2_Rain" }, Names(dbn.GetNodeByName("T3_Rain").GetParents()));
            Assert.Equal(0.6, dbn.GetNodeByName("T0_Rain").GetTable().GetDataItem(1));
            Assert.Equal(0.2, dbn.GetNodeByName("T3_Rain").GetTable().GetDataItem(2));
            Assert.Throws<ExceptionUsage>(() => new Domain(weather, 0));
        }

        [Fact]
        public void InstanceHierarchyMustNotBeCyclic()
        {
            ClassCollection classes = new ClassCollection();
            Class outer = classes.NewClass();
            Class inner = classes.NewClass();
            Class third = classes.NewClass();
            outer.NewInstance(inner);
            InstanceNode deep = inner.NewInstance(third);
            Assert.Throws<ExceptionCyclicInstanceHierarchy>(() => inner.NewInstance(outer));
            Assert.Throws<ExceptionCyclicInstanceHierarchy>(() => third.NewInstance(third));
            Assert.Throws<ExceptionCyclicInstanceHierarchy>(() => deep.SubstituteClass(outer));
            Assert.Throws<ExceptionUsage>(() => outer.NewInstance(new ClassCollection().NewClass()));
            Assert.Throws<ExceptionUsage>(() => third.Delete());
            Assert.Throws<ExceptionTwice>(() => third.SetName(inner.GetName()));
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
            Assert.Throws<ExceptionIllegalBinding>(() => instance.SetInput(input, three));
            Assert.Throws<ExceptionIllegalBinding>(() => instance.SetInput(input, level));
            Assert.Throws<ExceptionIllegalBinding>(() => instance.SetInput(input, elsewhere));
            Assert.Throws<ExceptionUsage>(() => instance.SetInput(output, three));

            // Out depends on In, so feeding the instance its own output closes a cycle.
            instance.SetInput(input, instance.GetOutput(output));
            Assert.Throws<ExceptionCyclicNetwork>(() => new Domain(top));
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
            instance.SubstituteClass(other);
            Assert.Same(other, instance.GetInstanceClass());
            Assert.Same(otherOut, clone.GetMaster());
            Assert.Same(a, instance.GetInput(otherIn));
            Domain unfolded = new Domain(top);
            Assert.Equal(0.25, unfolded.GetNodeByName("I_Out").GetTable().GetDataItem(2));
            Assert.Equal(new[] { "I_Out" }, Names(unfolded.GetNodeByName("B").GetParents()));

            sub.Delete();
            otherOut.RemoveFromOutputs();
            Assert.False(clone.IsAlive());
            Assert.Empty(b.GetParents());
            Assert.Empty(instance.GetOutputs());
        }
    }
}
