/*
 * Tests for the analysis calls on domains: entropy and mutual information, d-separation, MAP
 * configurations, sensitivity functions, explanations and simulation. Each test builds a small
 * network, mostly the two-node A -> B network from PropagationTests or labelled nodes from
 * NetworkTests. It then compares the engine's answer with a value worked out by hand, usually to
 * 10 decimals. Of turns node arguments into the NodeList the calls take, Entropy gives reference
 * values, and Close compares arrays of constants within a tolerance. Several tests also check that
 * the calls throw before compilation, after Uncompile or on out-of-range arguments.
 */
using System;
using System.Collections.Generic;
using HAPI;
using Xunit;

namespace HAPI.Tests
{
    public class AnalysisTests
    {
        /// <summary>
        /// Short names for the equilibrium and evidence mode passed to every Propagate call here.
        /// </summary>
        private const Domain.Equilibrium Sum = Domain.Equilibrium.H_EQUILIBRIUM_SUM;
        private const Domain.Equilibrium Max = Domain.Equilibrium.H_EQUILIBRIUM_MAX;
        private const Domain.EvidenceMode Normal = Domain.EvidenceMode.H_EVIDENCE_MODE_NORMAL;

        /// <summary>
        /// Borrows the NodeList that GetNodes returns, empties it and fills it with the given nodes
        /// in order; with no nodes it yields the empty list that the d-separation tests pass for
        /// "no evidence".
        /// </summary>
        private static NodeList Of(Domain domain, params Node[] nodes)
        {
            NodeList list = domain.GetNodes();
            list.Clear();
            list.AddRange(nodes);
            return list;
        }

        /// <summary>
        /// Base-2 entropy, the sum of -q log2 q; for example Entropy(0.5, 0.5) is 1. Only positive
        /// probabilities are passed, since a zero entry would give 0 times negative infinity, which
        /// is NaN.
        /// </summary>
        private static double Entropy(params double[] p)
        {
            double h = 0;
            foreach (double q in p)
            {
                h -= q * Math.Log2(q);
            }
            return h;
        }

        [Fact]
        public void AnalyseATwoNodeNetwork()
        {
            LabelledDCNode a, b;
            Domain domain = PropagationTests.TwoNodes(out a, out b);
            domain.Compile();

            // No evidence yet, so this is the prior (0.3, 0.7) implied by the joint below, about
            // 0.881 bits.
            Assert.Equal(Entropy(0.3, 0.7), a.GetEntropy(), 10);
            // Joint (0.27, 0.03, 0.14, 0.56); P(B) = (0.41, 0.59).
            double information = 0.27 * Math.Log2(0.27 / (0.3 * 0.41)) + 0.03 * Math.Log2(0.03 / (0.3 * 0.59))
                + 0.14 * Math.Log2(0.14 / (0.7 * 0.41)) + 0.56 * Math.Log2(0.56 / (0.7 * 0.59));
            Assert.Equal(information, a.GetMutualInformation(b), 10);
            // With no evidence every node is d-connected to A, A itself included.
            Assert.Equal(new Node[] { a, b }, domain.GetDConnectedNodes(Of(domain, a), Of(domain)));

            // Of the four joint entries only 0.56 (a1, b1) and 0.27 (a0, b0) clear 0.2, so two
            // configurations come back, most probable first, each listing state indices in the
            // order of the node list.
            domain.FindMAPConfigurations(domain.GetNodes(), 0.2);
            Assert.Equal(2, domain.GetNumberOfMAPConfigurations());
            Assert.Equal(new long[] { 1, 1 }, domain.GetMAPConfiguration(0));
            Assert.Equal(0.56, domain.GetProbabilityOfMAPConfiguration(0), 10);
            Assert.Equal(new long[] { 0, 0 }, domain.GetMAPConfiguration(1));

            // A fixed seed keeps the run repeatable; summing A's sampled state over 2000 draws
            // estimates P(a1) = 0.7, and the range allows about four standard deviations of
            // sqrt(0.21 / 2000), roughly 0.01.
            domain.SeedRandom(42);
            int count = 0;
            for (int i = 0; i < 2000; i++)
            {
                domain.Simulate();
                count += (int)a.GetSampledState();
            }
            Assert.InRange(count / 2000.0, 0.66, 0.74);

            // P(A = a0 | B = b1) as a function of t = P(B = b1 | A = a0): 0.3 t / (0.3 t + 0.56).
            b.SelectState(1);
            domain.Propagate(Sum, Normal);
            a.ComputeSensitivityData(0);
            // Entry 1 of B's table is P(b1 | a0), since entries run over B's states for a0 and
            // then for a1. The constants are the coefficients of (k0 t + k1) / (k2 t + k3), and at
            // the current t = 0.1 they give 0.03 / 0.59, the posterior of a0.
            Assert.Equal(new double[] { 0.3, 0, 0.3, 0.56 }, b.GetSensitivityConstants(1), new Close());
            // Both nodes are in the sensitivity set because the output depends on both tables.
            Assert.Equal(new Node[] { a, b }, domain.GetSensitivitySet());

            // With one evidence node the only explanation is B itself, scored as the ratio below.
            a.ComputeExplanationData(0, 1);
            Assert.Equal(new Node[] { b }, domain.GetExplanation(0));
            // P(b1 | a0) / P(b1 | a1)
            Assert.Equal(0.1 / 0.8, domain.GetExplanationScore(0), 10);
        }

        /// <summary>
        /// Tolerance comparer for the arrays of sensitivity constants. GetHashCode gives every
        /// number the same value, since numbers equal within 1e-10 could otherwise hash apart.
        /// </summary>
        private class Close : IEqualityComparer<double>
        {
            public bool Equals(double x, double y)
            {
                return Math.Abs(x - y) < 1e-10;
            }

            public int GetHashCode(double value)
            {
                return 0;
            }
        }

        [Fact]
        public void EntropyAndMutualInformationUseThePosteriorDistribution()
        {
            LabelledDCNode a, b;
            Domain domain = PropagationTests.TwoNodes(out a, out b);
            LabelledDCNode c = NetworkTests.Labelled(domain, "C", "c0", "c1");
            PropagationTests.Set(c.GetTable(), 0.5, 0.5);
            // d is a node of another type than A; mutual information between them is refused
            // below.
            LabelledDDNode d = new LabelledDDNode(domain);
            d.SetNumberOfStates(2);
            // Entropy needs a compiled domain.
            Assert.Throws<ExceptionNotCompiled>(() => a.GetEntropy());
            domain.Compile();
            b.SelectState(1);
            // Max propagation scales the beliefs; the entropy is still that of P(A | b1).
            domain.Propagate(Max, Normal);
            // P(a0 | b1) = 0.03 / 0.59, about 0.051.
            double p = 0.03 / 0.59;
            Assert.Equal(Entropy(p, 1 - p), a.GetEntropy(), 10);
            // Mutual information of a node with itself equals its entropy.
            Assert.Equal(a.GetEntropy(), a.GetMutualInformation(a), 10);
            // B is known and C lies in another junction tree: neither tells anything about A.
            Assert.Equal(0, a.GetMutualInformation(b), 10);
            Assert.Equal(0, a.GetMutualInformation(c), 10);
            Assert.Throws<ExceptionUsage>(() => a.GetMutualInformation(d));
        }

        [Fact]
        public void DSeparationFollowsHardAndSoftEvidence()
        {
            // A -> C <- B, C -> D.
            Domain domain = new Domain();
            LabelledDCNode a = NetworkTests.Labelled(domain, "A", "x", "y");
            LabelledDCNode b = NetworkTests.Labelled(domain, "B", "x", "y");
            LabelledDCNode c = NetworkTests.Labelled(domain, "C", "x", "y");
            LabelledDCNode d = NetworkTests.Labelled(domain, "D", "x", "y");
            c.AddParent(a);
            c.AddParent(b);
            d.AddParent(c);
            NodeList source = Of(domain, a);
            NodeList none = Of(domain);

            // Without evidence the chain A -> C -> D is open, while the collider C blocks the only
            // path to B.
            Assert.Equal(new Node[] { a, c, d }, domain.GetDConnectedNodes(source, none));
            Assert.Equal(new Node[] { b }, domain.GetDSeparatedNodes(source, none));
            // Evidence below the collider opens it; hard evidence blocks the chain through it.
            Assert.Equal(new Node[] { a, b, c }, domain.GetDConnectedNodes(source, Of(domain, d)));
            Assert.Equal(new Node[] { a, b, c, d }, domain.GetDConnectedNodesSoft(source, none, Of(domain, d)));
            // Hard evidence on C closes the chain to D and opens the collider, so B turns
            // connected; C itself counts as separated.
            Assert.Equal(new Node[] { c, d }, domain.GetDSeparatedNodes(source, Of(domain, c)));
            // Evidence on the source separates every node, the source included.
            Assert.Equal(new Node[] { a, b, c, d }, domain.GetDSeparatedNodes(source, Of(domain, a)));

            Domain other = new Domain();
            LabelledDCNode stranger = NetworkTests.Labelled(other, "A", "x", "y");
            Assert.Throws<ExceptionUsage>(() => domain.GetDConnectedNodes(Of(other, stranger), none));
            // Evidence must be a list, so "no evidence" is an empty list, not null.
            Assert.Throws<ExceptionUsage>(() => domain.GetDSeparatedNodes(source, null));
        }

        [Fact]
        public void MapConfigurationsSpanJunctionTreesAndFollowTheGivenOrder()
        {
            LabelledDCNode a, b;
            Domain domain = PropagationTests.TwoNodes(out a, out b);
            LabelledDCNode c = NetworkTests.Labelled(domain, "C", "c0", "c1");
            PropagationTests.Set(c.GetTable(), 0.6, 0.4);
            ContinuousChanceNode x = new ContinuousChanceNode(domain);
            // MAP search requires compilation, and the count can only be read after a search.
            Assert.Throws<ExceptionNotCompiled>(() => domain.FindMAPConfigurations(Of(domain, c, b), 0));
            domain.Compile();
            Assert.Throws<ExceptionUsage>(() => domain.GetNumberOfMAPConfigurations());

            // P(C, B) = P(C) P(B): (c0, b1) 0.354, (c0, b0) 0.246, (c1, b1) 0.236, (c1, b0) 0.164.
            domain.FindMAPConfigurations(Of(domain, c, b), 0.2);
            // Three of the four products clear 0.2; each configuration follows the node order (C,
            // B), and they come in decreasing probability.
            Assert.Equal(3, domain.GetNumberOfMAPConfigurations());
            Assert.Equal(new long[] { 0, 1 }, domain.GetMAPConfiguration(0));
            Assert.Equal(new long[] { 1, 1 }, domain.GetMAPConfiguration(2));
            Assert.Equal(0.236, domain.GetProbabilityOfMAPConfiguration(2), 10);
            Assert.Throws<ExceptionUsage>(() => domain.GetMAPConfiguration(3));

            // A threshold above 1 and a continuous node are refused, and these failed calls leave
            // the earlier three results in place.
            Assert.Throws<ExceptionUsage>(() => domain.FindMAPConfigurations(Of(domain, c), 1.5));
            Assert.Throws<ExceptionUsage>(() => domain.FindMAPConfigurations(Of(domain, x), 0));
            Assert.Equal(3, domain.GetNumberOfMAPConfigurations());
            domain.Uncompile();
            // Uncompile discards the results.
            Assert.Throws<ExceptionUsage>(() => domain.GetProbabilityOfMAPConfiguration(0));
        }

        [Fact]
        public void SensitivityFunctionsKeepEachColumnNormalised()
        {
            LabelledDCNode a, b;
            Domain domain = PropagationTests.TwoNodes(out a, out b);
            domain.Compile();
            // Constants are unavailable until sensitivity data has been computed.
            Assert.Throws<ExceptionUsage>(() => b.GetSensitivityConstants(0));
            b.SelectState(1);
            domain.Propagate(Sum, Normal);
            a.ComputeSensitivityData(0);
            // t = P(a0): P(a0, b1) = 0.1 t, P(b1) = 0.1 t + 0.8 (1 - t).
            Assert.Equal(new double[] { 0.1, 0, -0.7, 0.8 }, a.GetSensitivityConstants(0), new Close());
            double[] k = b.GetSensitivityConstants(1);
            // Evaluating B's constants at the table's current value 0.1 reproduces the belief.
            Assert.Equal(a.GetBelief(0), (k[0] * 0.1 + k[1]) / (k[2] * 0.1 + k[3]), 10);
            // Moving P(b1 | a0) to 0.5 moves P(b0 | a0) to 0.5.
            PropagationTests.Set(b.GetTable(), 0.5, 0.5);
            domain.Propagate(Sum, Normal);
            // The same constants now give 0.15 / 0.71, about 0.211, which matches only if entry 0
            // moved with entry 1 so that the column stayed normalised.
            Assert.Equal(a.GetBelief(0), (k[0] * 0.5 + k[1]) / (k[2] * 0.5 + k[3]), 10);
            // B's table has four entries, and after a single-output computation only output 0
            // exists.
            Assert.Throws<ExceptionUsage>(() => b.GetSensitivityConstants(4));
            Assert.Throws<ExceptionUsage>(() => b.GetSensitivityConstantsByOutput(0, 1));

            // Without evidence on B, A's probability does not depend on B's table.
            domain.RetractFindings();
            // Two outputs, P(a0) and P(b1): output 0 depends only on A's table, output 1 on both,
            // and the overall set is their union.
            domain.ComputeSensitivityData(Of(domain, a, b), new long[] { 0, 1 });
            Assert.Equal(new Node[] { a }, domain.GetSensitivitySetByOutput(0));
            Assert.Equal(new Node[] { a, b }, domain.GetSensitivitySetByOutput(1));
            Assert.Equal(new Node[] { a, b }, domain.GetSensitivitySet());
            // P(b1) = 0.3 t + 0.8 * 0.7 for t = P(b1 | a0).
            Assert.Equal(new double[] { 0.3, 0.56, 0, 1 }, b.GetSensitivityConstantsByOutput(1, 1), new Close());

            // A has no state 2, and the state array must hold one entry per node.
            Assert.Throws<ExceptionUsage>(() => a.ComputeSensitivityData(2));
            Assert.Throws<ExceptionUsage>(() => domain.ComputeSensitivityData(Of(domain, a), new long[] { 0, 1 }));
            PropagationTests.Set(b.GetTable(), 1, 0);
            a.SelectState(0);
            b.SelectState(1);
            // With P(b1 | a0) set to 0, the evidence a0, b1 is impossible, and the sensitivity
            // computation reports it.
            Assert.Throws<ExceptionInconsistencyOrUnderflow>(() => a.ComputeSensitivityData(0));
        }

        [Fact]
        public void ExplanationsAreRankedByBayesFactor()
        {
            Domain domain = new Domain();
            LabelledDCNode h = NetworkTests.Labelled(domain, "H", "h0", "h1");
            LabelledDCNode e1 = NetworkTests.Labelled(domain, "E1", "x", "y");
            LabelledDCNode e2 = NetworkTests.Labelled(domain, "E2", "x", "y");
            LabelledDCNode z = NetworkTests.Labelled(domain, "Z", "z0", "z1");
            e1.AddParent(h);
            e2.AddParent(h);
            PropagationTests.Set(h.GetTable(), 0.5, 0.5);
            PropagationTests.Set(e1.GetTable(), 0.8, 0.2, 0.3, 0.7);
            PropagationTests.Set(e2.GetTable(), 0.6, 0.4, 0.5, 0.5);
            PropagationTests.Set(z.GetTable(), 0.4, 0.6);
            domain.Compile();
            e1.SelectState(0);
            e2.SelectState(0);

            h.ComputeExplanationData(0, 2);
            // Subsets of at most two evidence nodes give three candidates, scored P(e | h0) / P(e
            // | h1). Both observations give 0.8 * 0.6 against 0.3 * 0.5, E1 alone 0.8 / 0.3 and E2
            // alone 0.6 / 0.5, so they rank in that order.
            Assert.Equal(3, domain.GetNumberOfExplanations());
            Assert.Equal(new Node[] { e1, e2 }, domain.GetExplanation(0));
            Assert.Equal(0.48 / 0.15, domain.GetExplanationScore(0), 10);
            Assert.Equal(new Node[] { e1 }, domain.GetExplanation(1));
            Assert.Equal(0.6 / 0.5, domain.GetExplanationScore(2), 10);

            // Against a node of another junction tree: P(e | h0) / P(e).
            h.ComputeExplanationData(0, z, 1, 1);
            Assert.Equal(2, domain.GetNumberOfExplanations());
            // P(e1 = x) = 0.5 * 0.8 + 0.5 * 0.3 = 0.55; with subsets of one node only, E1 and E2
            // give two explanations.
            Assert.Equal(0.8 / 0.55, domain.GetExplanationScore(0), 10);
            Assert.Throws<ExceptionUsage>(() => domain.GetExplanation(2));

            // State 2 does not exist, and a size of 0 and a null alternative node are refused.
            Assert.Throws<ExceptionUsage>(() => h.ComputeExplanationData(2, 1));
            Assert.Throws<ExceptionUsage>(() => h.ComputeExplanationData(0, 0));
            Assert.Throws<ExceptionUsage>(() => h.ComputeExplanationData(0, null, 0, 1));
            PropagationTests.Set(h.GetTable(), 1, 0);
            // Once h1 has probability zero, explaining it is refused.
            Assert.Throws<ExceptionUsage>(() => h.ComputeExplanationData(1, 1));
        }

        [Fact]
        public void SimulationSamplesTheConfigurationThenTheGaussian()
        {
            Domain domain = new Domain();
            LabelledDCNode a = NetworkTests.Labelled(domain, "A", "a0", "a1");
            PropagationTests.Set(a.GetTable(), 0.3, 0.7);
            ContinuousChanceNode x = new ContinuousChanceNode(domain);
            x.AddParent(a);
            // SetAlpha and SetGamma take A's configuration last: X is N(1, 1) given a0 and N(5, 4)
            // given a1, which the mean ranges below check.
            x.SetAlpha(1, 0);
            x.SetGamma(1, 0);
            x.SetAlpha(5, 1);
            x.SetGamma(4, 1);
            UtilityNode u = new UtilityNode(domain);
            u.AddParent(a);
            // Utility 10 for a0 and -4 for a1; each sample must report the entry of the sampled
            // state.
            PropagationTests.Set(u.GetTable(), 10, -4);
            FunctionNode f = new FunctionNode(domain);
            Assert.Throws<ExceptionNotCompiled>(() => domain.Simulate());
            domain.Compile();
            // Nothing has been sampled yet.
            Assert.Throws<ExceptionUsage>(() => a.GetSampledState());

            double[] sum = new double[2];
            int[] count = new int[2];
            for (int i = 0; i < 3000; i++)
            {
                domain.Simulate();
                int s = (int)a.GetSampledState();
                count[s]++;
                sum[s] += x.GetSampledValue();
                Assert.Equal(s == 0 ? 10 : -4, u.GetSampledUtility());
            }
            Assert.InRange(count[0] / 3000.0, 0.26, 0.34);
            // With about 900 and 2100 samples, the standard errors of the two means are roughly
            // 0.03 and 0.04, well inside 0.2.
            Assert.InRange(sum[0] / count[0], 0.8, 1.2);
            Assert.InRange(sum[1] / count[1], 4.8, 5.2);
            // f has no expression, so no value is sampled for it.
            Assert.Throws<ExceptionNoValue>(() => f.GetSampledValue());

            // An entered value is sampled as itself.
            x.EnterValue(2);
            domain.Propagate(Sum, Normal);
            domain.Simulate();
            Assert.Equal(2, x.GetSampledValue(), 10);

            // Reseeding gives the same sequence of configurations and uniform and normal deviates,
            // so both runs fill identical arrays; a negative seed is accepted.
            double[] first = new double[6], second = new double[6];
            foreach (double[] draws in new double[][] { first, second })
            {
                domain.SeedRandom(-3);
                for (int i = 0; i < 2; i++)
                {
                    domain.Simulate();
                    draws[3 * i] = a.GetSampledState();
                    draws[3 * i + 1] = domain.GetUniformDeviate();
                    draws[3 * i + 2] = domain.GetNormalDeviate(-5, 0.25);
                }
            }
            Assert.Equal(first, second);
            // A negative second argument is refused.
            Assert.Throws<ExceptionUsage>(() => domain.GetNormalDeviate(0, -1));
            domain.Uncompile();
            // Uncompile discards the samples.
            Assert.Throws<ExceptionUsage>(() => a.GetSampledState());
        }
    }
}
