/*
 * Checks the node and graph API of the domain model through xUnit facts that each build their own
 * Domain, so no state is shared between tests. The static Labelled helper creates named labelled
 * chance nodes and is reused by PropagationTests. Each test wires nodes and parent edges, then
 * asserts on names, states, attributes, edge constraints and graph shape, and on which calls are
 * rejected with which exception type.
 */
using System.Collections.Generic;
using HAPI;
using Xunit;

namespace HAPI.Tests
{
    public class NetworkTests
    {
        /// <summary>
        /// Builds a labelled chance node with one state per label. The state count is set first
        /// because SetStateLabel works by index, so states[i] becomes state i.
        /// </summary>
        internal static LabelledDCNode Labelled(Domain domain, string name, params string[] states)
        {
            LabelledDCNode node = new LabelledDCNode(domain);
            node.SetName(name);
            node.SetNumberOfStates(states.Length);
            for (int i = 0; i < states.Length; i++)
            {
                node.SetStateLabel(i, states[i]);
            }
            return node;
        }

        [Fact]
        public void BuildNetworkInCode()
        {
            Domain domain = new Domain();
            LabelledDCNode a = Labelled(domain, "A", "low", "high");
            BooleanDCNode b = new BooleanDCNode(domain);
            b.SetName("B");
            NumberedDCNode n = new NumberedDCNode(domain);
            n.SetNumberOfStates(3);
            n.SetStateValue(2, 7.5);
            // An interval node with two states takes three boundary values, 0, 10 and 20. State 0
            // covers [0, 10) and state 1 covers [10, 20), which is why GetStateIndex(15) below
            // returns 1.
            IntervalDCNode iv = new IntervalDCNode(domain);
            iv.SetNumberOfStates(2);
            iv.SetStateValue(0, 0);
            iv.SetStateValue(1, 10);
            iv.SetStateValue(2, 20);
            ContinuousChanceNode c = new ContinuousChanceNode(domain);
            LabelledDDNode d = new LabelledDDNode(domain);
            UtilityNode u = new UtilityNode(domain);
            FunctionNode f = new FunctionNode(domain);
            NumberedDFNode df = new NumberedDFNode(domain);

            b.AddParent(a);
            c.AddParent(a);
            u.AddParent(d);
            b.SetLabel("The B node");
            b.SetAttribute("color", "red");
            b.SetPosition(new ExceptionState.Point(3, 4));
            b.SetUserData("payload");
            a.SetEdgeConstraint(b, NetworkModel.Constraint.H_CONSTRAIN_P);

            // The nine nodes are a, b, n, iv, c, d, u, f and df, each added to the domain by its
            // constructor.
            Assert.Equal(9, domain.GetNodes().Count);
            Assert.Same(b, domain.GetNodeByName("B"));
            Assert.Null(domain.GetNodeByName("Nothing"));
            Assert.Equal("high", a.GetStateLabel(1));
            Assert.Equal(1, a.GetStateIndex("high"));
            Assert.Equal(2, b.GetNumberOfStates());
            Assert.Equal(7.5, n.GetStateValue(2));
            Assert.Equal(1, iv.GetStateIndex(15));
            Assert.Equal("The B node", b.GetLabel());
            Assert.Equal("red", b.GetAttribute("color"));
            Assert.Equal("color", b.GetAttributes()[0].GetKey());
            Assert.Equal(4, b.GetPosition().Y);
            Assert.Equal("payload", b.GetUserData());
            // The constraint set from A toward B as H_CONSTRAIN_P reads back from B's side as
            // H_CONSTRAIN_C.
            Assert.Equal(NetworkModel.Constraint.H_CONSTRAIN_C, b.GetEdgeConstraint(a));
            Assert.Equal(new Node[] { a }, b.GetParents());
            Assert.Equal(new Node[] { b, c }, a.GetChildren());
            Assert.Same(domain, b.GetHome());
            Assert.Same(domain, b.GetHomeDomain());
            Assert.Null(b.GetHomeClass());
            Assert.Equal(Node.Category.H_CATEGORY_DECISION, d.GetCategory());
            Assert.Equal(Node.Kind.H_KIND_CONTINUOUS, c.GetKind());
            // df was never named, yet it is expected to carry a name under which the domain finds
            // it.
            Assert.IsType<NumberedDFNode>(domain.GetNodeByName(df.GetName()));

            // SwitchParent replaces the edge from A with one from n. ReverseEdge then turns n -> B
            // into B -> n, and RemoveParent deletes that edge.
            b.SwitchParent(a, n);
            Assert.Equal(new Node[] { n }, b.GetParents());
            b.ReverseEdge(n);
            Assert.Equal(new Node[] { b }, n.GetParents());
            n.RemoveParent(b);
            Assert.Empty(n.GetParents());

            BooleanDCNode clone = (BooleanDCNode)b.Clone();
            Assert.NotEqual(b.GetName(), clone.GetName());
            Assert.Equal("red", clone.GetAttribute("color"));
            b.Delete();
            Assert.False(b.IsAlive());
            // The count stays at nine because Clone added one node and Delete removed b.
            Assert.Equal(9, domain.GetNodes().Count);

            // Nodes of the copy are distinct objects, so they are looked up by name. Deleting the
            // original domain kills its nodes, and calls on them then throw, while the copy stays
            // alive.
            Domain copy = (Domain)domain.Clone();
            Assert.Equal(new Node[] { copy.GetNodeByName("A") }, copy.GetNodeByName(c.GetName()).GetParents());
            domain.Delete();
            Assert.False(a.IsAlive());
            Assert.Throws<ExceptionObjectNotAlive>(() => a.GetName());
            Assert.True(copy.IsAlive());
        }

        [Fact]
        public void BadNamesAreRejected()
        {
            Domain domain = new Domain();
            LabelledDCNode a = Labelled(domain, "A", "x");
            LabelledDCNode b = new LabelledDCNode(domain);
            // "A" is already taken in this domain. A name starting with a digit and an attribute
            // key containing a space are both invalid. Giving a node its own current name is
            // accepted.
            Assert.Throws<ExceptionTwice>(() => b.SetName("A"));
            Assert.Throws<ExceptionInvalidName>(() => b.SetName("1st node"));
            Assert.Throws<ExceptionInvalidName>(() => a.SetAttribute("bad key", "v"));
            a.SetName("A");
            Assert.Equal("A", a.GetName());
        }

        [Fact]
        public void EdgesThatBreakTheGraphAreRejected()
        {
            Domain domain = new Domain();
            LabelledDCNode a = Labelled(domain, "A", "x", "y");
            LabelledDCNode b = Labelled(domain, "B", "x", "y");
            LabelledDCNode c = Labelled(domain, "C", "x", "y");
            ContinuousChanceNode x = new ContinuousChanceNode(domain);
            UtilityNode u = new UtilityNode(domain);
            b.AddParent(a);
            c.AddParent(b);
            // With A -> B -> C in place, C -> A would close a cycle. The next lines expect
            // ExceptionUsage for a duplicate edge, for a continuous or utility parent of a
            // discrete chance node, and for removing an edge that does not exist.
            Assert.Throws<ExceptionCyclicNetwork>(() => a.AddParent(c));
            Assert.Throws<ExceptionUsage>(() => b.AddParent(a));
            Assert.Throws<ExceptionUsage>(() => a.AddParent(x));
            Assert.Throws<ExceptionUsage>(() => a.AddParent(u));
            Assert.Throws<ExceptionUsage>(() => a.RemoveParent(b));
            LabelledDCNode d = Labelled(domain, "D", "x", "y");
            d.AddParent(c);
            // D is already C's child, so making D a parent of C in place of B would form a cycle.
            Assert.Throws<ExceptionCyclicNetwork>(() => c.SwitchParent(b, d));
            // Reversing a->c closes a cycle because a->b->c remains.
            c.AddParent(a);
            Assert.Throws<ExceptionCyclicNetwork>(() => a.ReverseEdge(c));
            // The failed reversal must leave the graph unchanged: C keeps its parents in the order
            // they were added, and A still has B as a child.
            Assert.Equal(new Node[] { b, a }, c.GetParents());
            Assert.Equal(new Node[] { b }, a.GetChildren().FindAll(n => n == b));

            Domain other = new Domain();
            LabelledDCNode elsewhere = Labelled(other, "E", "x");
            Assert.Throws<ExceptionUsage>(() => a.AddParent(elsewhere));
        }

        [Fact]
        public void StateIndicesAreChecked()
        {
            Domain domain = new Domain();
            LabelledDCNode a = Labelled(domain, "A", "x", "y");
            BooleanDCNode b = new BooleanDCNode(domain);
            Assert.Throws<ExceptionUsage>(() => a.GetStateLabel(2));
            Assert.Throws<ExceptionUsage>(() => a.SetStateLabel(5, "z"));
            Assert.Throws<ExceptionUsage>(() => b.SetNumberOfStates(3));
            Assert.Throws<ExceptionUsage>(() => a.GetStateLabel(-1));
            // An unknown label yields -1 instead of throwing. A Boolean node cannot be given three
            // states.
            Assert.Equal(-1, a.GetStateIndex("missing"));
            Assert.Throws<ExceptionUsage>(() => new BooleanDCNode(Labelled(domain, "T", "1", "2", "3")));
        }
    }
}
