/*
 * Exercises the table owned by a node through xUnit facts, checking that its node list, size and
 * data follow each change made through the node: parent edits, state reordering and resizing.
 * Index arithmetic is checked both ways between flat positions and per-node state configurations.
 * Separate facts cover continuous moments stored per discrete configuration and the ExceptionUsage
 * raised for out-of-range or misused calls.
 */
using HAPI;
using Xunit;

namespace HAPI.Tests
{
    public class TableTests
    {
        [Fact]
        public void TablesFollowTheirNodes()
        {
            Domain domain = new Domain();
            LabelledDCNode a = NetworkTests.Labelled(domain, "A", "a0", "a1");
            LabelledDCNode b = NetworkTests.Labelled(domain, "B", "b0", "b1", "b2");
            b.AddParent(a);
            Table table = b.GetTable();
            Assert.Equal(new Node[] { a, b }, table.GetNodes());
            // Size is the product of the state counts: 2 for a times 3 for b gives 6.
            Assert.Equal(6, table.GetSize());
            for (int i = 0; i < 6; i++)
            {
                table.SetDataItem(i, i);
            }
            long[] configuration = { 1, 2 };
            // The last node varies fastest, so states (1, 2) give 1*3 + 2 = 5, and index 3 decodes
            // back to 1*3 + 0, that is (1, 0).
            Assert.Equal(5, table.GetIndex(ref configuration));
            table.GetConfiguration(ref configuration, 3);
            Assert.Equal(new long[] { 1, 0 }, configuration);

            NodeList order = table.GetNodes();
            order.Reverse();
            table.ReorderNodes(order);
            Assert.Equal(new Node[] { b, a }, table.GetNodes());
            // With b first, item 1 is b0 with a1, which held 3 under the old order; reversing
            // again restores the layout the later steps rely on.
            Assert.Equal(3.0, table.GetDataItem(1));
            order.Reverse();
            table.ReorderNodes(order);

            b.ReorderStates(new[] { "b2", "b0", "b1" });
            // Data moves with the states: under a0, states b2, b0 and b1 held 2, 0 and 1.
            Assert.Equal(new[] { 2.0, 0.0, 1.0 }, new[] { table.GetDataItem(0), table.GetDataItem(1), table.GetDataItem(2) });

            b.SetNumberOfStates(2);
            Assert.Equal(4, table.GetSize());
            // Shrinking keeps the first two states in the new order, b2 and b0, so the a1 row
            // becomes 5, 3 and item 3 reads 3.
            Assert.Equal(3.0, table.GetDataItem(3));

            LabelledDCNode c = NetworkTests.Labelled(domain, "C", "c0", "c1");
            b.AddParent(c);
            Assert.Equal(8, table.GetSize());
            // The old a1 row, 5 and 3, is expected again at items 6 and 7, so existing values are
            // carried into the added parent's configurations.
            Assert.Equal(new[] { 5.0, 3.0 }, new[] { table.GetDataItem(6), table.GetDataItem(7) });
            b.RemoveParent(a);
            Assert.Equal(new Node[] { c, b }, table.GetNodes());

            table.SetAllDataItems(0.5);
            Assert.Equal(0.5, table.GetDataItem(3));
            // After all these edits the node still hands back the same table object.
            Assert.Same(table, b.GetTable());
        }

        [Fact]
        public void ReorderedStatesKeepTheirCasesExperienceAndModelSlots()
        {
            Domain domain = new Domain();
            LabelledDCNode a = NetworkTests.Labelled(domain, "A", "no", "yes");
            LabelledDCNode b = NetworkTests.Labelled(domain, "B", "x", "y");
            b.AddParent(a);
            a.SetCaseState(domain.NewCase(), 1);
            Table experience = b.GetExperienceTable();
            experience.SetDataItem(1, 7);
            HModel model = new HModel(b, b.GetParents());
            model.SetExpression(1, new LabelExpression("y"));
            a.SelectState(0);

            // Reversing a's states must remap the case state, the entered finding, the experience
            // counts and the model's expression slots, each set above on a particular state.
            a.ReorderStates(new[] { "yes", "no" });
            Assert.Equal(0, a.GetCaseState(0));
            Assert.Equal(1, a.GetEnteredFinding(a.GetStateIndex("no")));
            Assert.Equal(new[] { 7.0, 0.0 }, new[] { experience.GetDataItem(0), experience.GetDataItem(1) });
            Assert.NotNull(model.GetExpression(0));
            // The expression now sits in slot 0, and the vacated slot is expected to throw.
            Assert.Throws<ExceptionUsage>(() => model.GetExpression(1));
        }

        [Fact]
        public void ContinuousTablesHoldMomentsPerConfiguration()
        {
            Domain domain = new Domain();
            LabelledDCNode a = NetworkTests.Labelled(domain, "A", "a0", "a1");
            ContinuousChanceNode x = new ContinuousChanceNode(domain);
            ContinuousChanceNode y = new ContinuousChanceNode(domain);
            y.AddParent(a);
            y.AddParent(x);
            y.SetAlpha(1.5, 1);
            y.SetGamma(4, 1);
            y.SetBeta(2, x, 0);
            Table table = y.GetTable();
            // One set of moments is kept per state of the discrete parent a.
            Assert.Equal(2, table.GetCGSize());
            Assert.Equal(1.5, table.GetMean(1, y));
            Assert.Equal(4, table.GetVariance(1, y));
            // The covariance of y with itself equals its variance.
            Assert.Equal(4, table.GetCovariance(1, y, y));
            Assert.Equal(2, y.GetBeta(x, 0));
            // Moments are read only for the table's own node, so x, a continuous parent, is
            // rejected, as is a negative variance below.
            Assert.Throws<ExceptionUsage>(() => table.GetMean(1, x));
            Assert.Throws<ExceptionUsage>(() => y.SetGamma(-1, 0));
            // A purely discrete table holds no moments.
            Assert.Equal(0, a.GetTable().GetCGSize());
        }

        [Fact]
        public void IndicesOutsideTheTableAreRejected()
        {
            Domain domain = new Domain();
            LabelledDCNode a = NetworkTests.Labelled(domain, "A", "a0", "a1");
            Table table = a.GetTable();
            Assert.Throws<ExceptionUsage>(() => table.GetDataItem(2));
            Assert.Throws<ExceptionUsage>(() => table.SetDataItem(-1, 0));
            long[] configuration = { 2 };
            Assert.Throws<ExceptionUsage>(() => table.GetIndex(ref configuration));
            long[] tooShort = new long[0];
            // A configuration needs one entry per table node, so an empty array is rejected for
            // a's one-node table.
            Assert.Throws<ExceptionUsage>(() => table.GetConfiguration(ref tooShort, 0));
            NodeList twice = table.GetNodes();
            twice.Add(a);
            Assert.Throws<ExceptionUsage>(() => table.ReorderNodes(twice));
            // A table owned by a node cannot be deleted directly.
            Assert.Throws<ExceptionUsage>(() => table.Delete());
            Assert.Throws<ExceptionUsage>(() => new LabelledDDNode(domain).GetTable());
        }
    }
}
