/*
 * Exercises compilation and inference on small hand-built networks and checks beliefs against
 * probabilities worked out by hand. TwoNodes builds the shared A -> B network, and Set fills a
 * table in index order; each test gets its own domain. The usual sequence is build, Compile, enter
 * findings with SelectState, Propagate with an equilibrium and evidence mode, then read beliefs.
 * Calls made in the wrong state are expected to throw.
 */
using System;
using HAPI;
using Xunit;

namespace HAPI.Tests
{
    public class PropagationTests
    {
        /// <summary>
        /// Short aliases for the equilibrium and evidence-mode values passed to Propagate.
        /// </summary>
        private const Domain.Equilibrium Sum = Domain.Equilibrium.H_EQUILIBRIUM_SUM;
        private const Domain.Equilibrium Max = Domain.Equilibrium.H_EQUILIBRIUM_MAX;
        private const Domain.EvidenceMode Normal = Domain.EvidenceMode.H_EVIDENCE_MODE_NORMAL;
        private const Domain.EvidenceMode Fast = Domain.EvidenceMode.H_EVIDENCE_MODE_FAST_RETRACTION;

        /// <summary>
        /// A -> B with P(A) = (0.3, 0.7), P(B | A=a0) = (0.9, 0.1), P(B | A=a1) = (0.2, 0.8).
        /// </summary>
        internal static Domain TwoNodes(out LabelledDCNode a, out LabelledDCNode b)
        {
            Domain domain = new Domain();
            a = NetworkTests.Labelled(domain, "A", "a0", "a1");
            b = NetworkTests.Labelled(domain, "B", "b0", "b1");
            b.AddParent(a);
            Set(a.GetTable(), 0.3, 0.7);
            Set(b.GetTable(), 0.9, 0.1, 0.2, 0.8);
            return domain;
        }

        /// <summary>
        /// Writes values into the table's flat data starting at index 0. For B's table the first
        /// two values are P(B | a0) and the next two P(B | a1), which TwoNodes relies on.
        /// </summary>
        internal static void Set(Table table, params double[] values)
        {
            for (int i = 0; i < values.Length; i++)
            {
                table.SetDataItem(i, values[i]);
            }
        }

        [Fact]
        public void CompileAndPropagateEvidence()
        {
            LabelledDCNode a, b;
            Domain domain = TwoNodes(out a, out b);
            // C has no edges to A or B, so it gets its own junction tree, giving two trees. The
            // tree holding A and B has a single clique containing both.
            LabelledDCNode alone = NetworkTests.Labelled(domain, "C", "c0", "c1");
            Set(alone.GetTable(), 0.5, 0.5);
            domain.Compile();
            Assert.True(domain.IsCompiled());
            // Prior P(b0) = 0.3 * 0.9 + 0.7 * 0.2 = 0.41.
            Assert.Equal(0.27 + 0.14, b.GetBelief(0), 10);
            Assert.Equal(2, domain.GetJunctionTrees().Count);
            Assert.Same(a.GetJunctionTree(), b.GetJunctionTree());
            Assert.Equal(2, a.GetJunctionTree().GetRoot().GetMembers().Count);

            b.SelectState(1);
            Assert.True(domain.EvidenceToPropagate());
            domain.Propagate(Sum, Normal);
            // P(A=a0 | B=b1) = 0.03 / (0.03 + 0.56)
            Assert.Equal(0.03 / 0.59, a.GetBelief(0), 10);
            // The normalization constant is the probability of the evidence, P(b1) = 0.03 + 0.56 =
            // 0.59.
            Assert.Equal(0.59, domain.GetNormalizationConstant(), 10);
            Assert.Equal(Math.Log(0.59), domain.GetLogNormalizationConstant(), 10);
            Assert.True(domain.EvidenceIsPropagated());
            Assert.False(domain.EvidenceToPropagate());
            Assert.Equal(1.0, b.GetPropagatedFinding(1));

            // Removing index 1 drops B from A, B, C, so the marginal spans A and C in four cells.
            // Cell 0 is P(a0 | b1) times P(c0) = 0.5, because C is independent of A and B.
            NodeList pair = domain.GetNodes();
            pair.RemoveAt(1);
            Table joint = domain.GetMarginal(pair);
            Assert.Equal(0.03 / 0.59 * 0.5, joint.GetDataItem(0), 10);
            Assert.Equal(4, joint.GetSize());

            domain.RetractFindings();
            domain.Propagate(Sum, Normal);
            Assert.Equal(0.3, a.GetBelief(0), 10);
            domain.Uncompile();
            Assert.Throws<ExceptionNotCompiled>(() => a.GetBelief(0));
        }

        [Fact]
        public void MaxPropagationScoresTheBestConfigurations()
        {
            LabelledDCNode a, b;
            Domain domain = TwoNodes(out a, out b);
            domain.Compile();
            domain.Propagate(Max, Normal);
            Assert.True(domain.EquilibriumIs(Max));
            // Best configuration: (a1, b1) with 0.56; best with a0 is (a0, b0) with 0.27.
            Assert.Equal(1.0, a.GetBelief(1), 10);
            Assert.Equal(0.27 / 0.56, a.GetBelief(0), 10);
            Assert.Equal(0.27 / 0.56, b.GetBelief(0), 10);
        }

        [Fact]
        public void FastRetractionLeavesOutEachNodesOwnEvidence()
        {
            LabelledDCNode a, b;
            Domain domain = TwoNodes(out a, out b);
            domain.Compile();
            a.SelectState(0);
            b.SelectState(1);
            domain.Propagate(Sum, Fast);
            Assert.True(domain.EvidenceModeIs(Fast));
            // B's belief given only A = a0, and A's given only B = b1.
            Assert.Equal(0.1, b.GetBelief(1), 10);
            Assert.Equal(0.03 / 0.59, a.GetBelief(0), 10);
            // Conflict: P(a0) P(b1) / P(a0, b1).
            Assert.Equal(0.3 * 0.59 / 0.03, domain.GetConflict(), 10);
        }

        [Fact]
        public void ImpossibleEvidenceAndUncompiledDomainsAreRejected()
        {
            LabelledDCNode a, b;
            Domain domain = TwoNodes(out a, out b);
            // Propagating before Compile throws. The new table makes b1 impossible under a0, so
            // findings a0 and b1 have probability zero and propagation fails; A's belief then
            // reads its prior 0.3.
            Assert.Throws<ExceptionNotCompiled>(() => domain.Propagate(Sum, Normal));
            Set(b.GetTable(), 1, 0, 0.2, 0.8);
            domain.Compile();
            a.SelectState(0);
            b.SelectState(1);
            Assert.Throws<ExceptionInconsistencyOrUnderflow>(() => domain.Propagate(Sum, Normal));
            Assert.Equal(0.3, a.GetBelief(0), 10);
            // A negative likelihood is rejected at once, while a negative table entry is only
            // caught when the domain is compiled again.
            Assert.Throws<ExceptionUsage>(() => a.EnterFinding(0, -1));
            b.GetTable().SetDataItem(0, -0.5);
            domain.Uncompile();
            Assert.Throws<ExceptionInvalidProbabilityPotential>(() => domain.Compile());
        }

        [Fact]
        public void TriangulationFollowsTheGivenOrder()
        {
            Domain domain = new Domain();
            LabelledDCNode a = NetworkTests.Labelled(domain, "A", "x", "y");
            LabelledDCNode b = NetworkTests.Labelled(domain, "B", "x", "y");
            LabelledDCNode c = NetworkTests.Labelled(domain, "C", "x", "y");
            LabelledDCNode d = NetworkTests.Labelled(domain, "D", "x", "y");
            // A four-cycle A - B - D - C - A: eliminating A first adds the fill-in B - C.
            b.AddParent(a);
            c.AddParent(a);
            d.AddParent(b);
            d.AddParent(c);
            NodeList order = domain.GetNodes();
            domain.TriangulateWithOrder(order);
            Assert.True(domain.IsTriangulated());
            // Eliminating A links B and C and forms clique {A, B, C}. Eliminating B then leaves
            // {B, C, D}, which gives two cliques.
            Assert.Equal(new Node[] { a, b, c, d }, domain.GetEliminationOrder());
            domain.Compile();
            CliqueList cliques = domain.GetJunctionTrees()[0].GetCliques();
            Assert.Equal(2, cliques.Count);
            Assert.Equal(new Node[] { a, b, c }, cliques[0].GetMembers());
            NodeList partial = domain.GetNodes();
            partial.RemoveAt(0);
            // An order that leaves out a node is rejected.
            Assert.Throws<ExceptionUsage>(() => domain.TriangulateWithOrder(partial));

            // Every triangulation method is expected to produce two cliques on this four-cycle.
            foreach (Domain.TriangulationMethod method in Enum.GetValues(typeof(Domain.TriangulationMethod)))
            {
                domain.CompileTriangulate(method);
                Assert.Equal(2, domain.GetJunctionTrees()[0].GetCliques().Count);
            }
        }

        [Fact]
        public void MemoryAndApproximationKeepWhatTheySaved()
        {
            LabelledDCNode a, b;
            Domain domain = TwoNodes(out a, out b);
            domain.Compile();
            b.SelectState(1);
            domain.Propagate(Sum, Normal);
            // The saved state holds the propagated B = b1 evidence. Initialize restores it, so A's
            // belief returns to 0.03 / 0.59 even though b0 was propagated later, and the domain
            // reports evidence still to propagate. ResetInferenceEngine goes back to the priors.
            domain.SaveToMemory();
            b.SelectState(0);
            domain.Propagate(Sum, Normal);
            domain.Initialize();
            Assert.Equal(0.03 / 0.59, a.GetBelief(0), 10);
            Assert.True(domain.EvidenceToPropagate());
            domain.ResetInferenceEngine();
            Assert.Equal(0.3, a.GetBelief(0), 10);

            // Dropping configurations below 0.05 drops (a0, b1) with 0.03.
            b.RetractFindings();
            // With B retracted, the kept mass is 0.27 + 0.14 + 0.56 = 0.97, and A's belief is
            // renormalized over it.
            Assert.Equal(0.97, domain.Approximate(0.05), 10);
            Assert.Equal(0.97, domain.GetApproximationConstant(), 10);
            Assert.Equal(0.27 / 0.97, a.GetBelief(0), 10);
            Assert.Equal(0.75, domain.Compress(), 10);
            Assert.True(domain.IsCompressed());
        }

        [Fact]
        public void QuantilesFollowTheBeliefs()
        {
            Domain domain = new Domain();
            NumberedDCNode n = new NumberedDCNode(domain);
            n.SetNumberOfStates(3);
            n.SetStateValue(0, 1);
            n.SetStateValue(1, 2);
            n.SetStateValue(2, 3);
            Set(n.GetTable(), 0.2, 0.5, 0.3);
            IntervalDCNode i = new IntervalDCNode(domain);
            i.SetNumberOfStates(2);
            i.SetStateValue(0, 0);
            i.SetStateValue(1, 10);
            i.SetStateValue(2, 20);
            Set(i.GetTable(), 0.4, 0.6);
            domain.Compile();
            // n's beliefs 0.2, 0.5 and 0.3 over values 1, 2 and 3 give cumulative sums 0.2, 0.7
            // and 1.0. Quantile 0.5 therefore lands on 2 and 0.2 on 1, and a probability of 1 is
            // rejected.
            Assert.Equal(2, n.GetQuantile(0.5));
            Assert.Equal(1, n.GetQuantile(0.2));
            // Uniform within [10, 20): 0.4 + 0.3 reaches 0.7 half way.
            Assert.Equal(15, i.GetQuantile(0.7), 10);
            Assert.Throws<ExceptionUsage>(() => n.GetQuantile(1));
        }
    }
}
