/*
 * Checks conditional Gaussian inference on small networks built through the HAPI classes. A shared
 * builder wires a discrete node D into a linear Gaussian chain X -> Y and compiles it. Each test
 * compares means, variances, beliefs, interval probabilities and normalization constants with
 * values worked out by hand. Whenever a test enters evidence, it calls Propagate before reading
 * posteriors. A second network checks that SwitchParent keeps a regression weight, and that the
 * posterior of a continuous node keeps one component per discrete state.
 */
using System;
using HAPI;
using Xunit;

namespace HAPI.Tests
{
    public class ContinuousTests
    {
        /// <summary>
        /// D -> X -> Y: P(D) = (0.4, 0.6); X | d0 ~ N(1, 4), X | d1 ~ N(3, 1); Y | X ~ N(2 + X / 2, 1).
        /// </summary>
        private static Domain Network(out LabelledDCNode d, out ContinuousChanceNode x, out ContinuousChanceNode y)
        {
            Domain domain = new Domain();
            d = NetworkTests.Labelled(domain, "D", "d0", "d1");
            PropagationTests.Set(d.GetTable(), 0.4, 0.6);
            x = new ContinuousChanceNode(domain);
            y = new ContinuousChanceNode(domain);
            x.AddParent(d);
            y.AddParent(x);
            // The last argument of SetAlpha, SetBeta and SetGamma is the configuration of the
            // discrete parents, so 1 selects d1; Y has no discrete parent, so it only uses
            // configuration 0.
            x.SetAlpha(1, 0);
            x.SetGamma(4, 0);
            x.SetAlpha(3, 1);
            x.SetGamma(1, 1);
            y.SetAlpha(2, 0);
            y.SetBeta(0.5, x, 0);
            y.SetGamma(1, 0);
            // The builder returns a compiled domain, so every test can read marginals or enter
            // evidence straight away.
            domain.Compile();
            return domain;
        }

        /// <summary>
        /// The third argument is a variance, not a standard deviation; for example, Density(4, 2.5,
        /// 2) is the likelihood of Y = 4 under d0.
        /// </summary>
        private static double Density(double v, double mean, double variance)
        {
            return Math.Exp(-(v - mean) * (v - mean) / (2 * variance)) / Math.Sqrt(2 * Math.PI * variance);
        }

        [Fact]
        public void MeansAndVariancesFollowBothKindsOfEvidence()
        {
            LabelledDCNode d;
            ContinuousChanceNode x, y;
            Domain domain = Network(out d, out x, out y);
            Assert.Equal(2.2, x.GetMean(), 10);
            // Law of total variance written as E[X^2] minus mean squared: 0.4 * (4 + 1) + 0.6 * (1
            // + 9) = 8, and 8 - 4.84 = 3.16.
            Assert.Equal(0.4 * 4 + 0.6 * 1 + 0.4 * 1 + 0.6 * 9 - 2.2 * 2.2, x.GetVariance(), 10);
            Assert.Equal(3.1, y.GetMean(), 10);
            // Y = 2 + X/2 + noise, so its mean is 2 + 2.2/2 and its variance is 1 + (1/2)^2 * 3.16
            // = 1.79.
            Assert.Equal(1 + 0.25 * 3.16, y.GetVariance(), 10);

            d.SelectState(1);
            domain.Propagate(Domain.Equilibrium.H_EQUILIBRIUM_SUM, Domain.EvidenceMode.H_EVIDENCE_MODE_NORMAL);
            // With D fixed to d1, X is N(3, 1), so Y has mean 2 + 1.5 and variance 1 + 0.25.
            Assert.Equal(3.5, y.GetMean(), 10);
            Assert.Equal(1.25, y.GetVariance(), 10);

            // D is retracted first, so the posterior weights of D come only from Y = 4.
            d.RetractFindings();
            y.EnterValue(4);
            domain.Propagate(Domain.Equilibrium.H_EQUILIBRIUM_SUM, Domain.EvidenceMode.H_EVIDENCE_MODE_NORMAL);
            // Each weight is the prior of a state times the density of Y = 4 under it; under d0, Y
            // is N(2 + 1/2, 1 + 0.25 * 4).
            double w0 = 0.4 * Density(4, 2.5, 2), w1 = 0.6 * Density(4, 3.5, 1.25);
            Assert.Equal(w0 / (w0 + w1), d.GetBelief(0), 10);
            // X given D and Y = 4: d0 gives N(2.5, 2), d1 gives N(3.2, 0.8).
            double mean = (w0 * 2.5 + w1 * 3.2) / (w0 + w1);
            Assert.Equal(mean, x.GetMean(), 10);
            // The mixture variance is the weighted second moment of each component (its variance
            // plus its squared mean), minus the squared overall mean.
            Assert.Equal((w0 * (2 + 6.25) + w1 * (0.8 + 3.2 * 3.2)) / (w0 + w1) - mean * mean, x.GetVariance(), 10);
            Assert.Equal(4, y.GetEnteredValue());
            Assert.Equal(4, y.GetPropagatedValue());
            Assert.True(domain.CgEvidenceIsPropagated());
            // The normalization constant equals the evidence density w0 + w1, so a continuous
            // finding contributes a density rather than a probability.
            Assert.Equal(w0 + w1, domain.GetNormalizationConstant(), 10);

            Table distribution = x.GetDistribution();
            // The distribution of X is a table over D and X with one Gaussian per D state; index 1
            // is the d1 component, N(3.2, 0.8).
            Assert.Equal(new Node[] { d, x }, distribution.GetNodes());
            Assert.Equal(3.2, distribution.GetMean(1, x), 10);
            Assert.Equal(0.8, distribution.GetVariance(1, x), 10);
        }

        [Fact]
        public void MixtureIntervalsUseEachComponent()
        {
            LabelledDCNode d;
            ContinuousChanceNode x, y;
            Network(out d, out x, out y);
            Table distribution = x.GetDistribution();
            // P(X >= 1) = 0.4 * 0.5 + 0.6 * P(N(3, 1) >= 1), and P(N(0, 1) <= 2) = 0.97724986805182.
            Assert.Equal(0.4 * 0.5 + 0.6 * 0.97724986805182, distribution.ComputeProbabilityOfInterval(1, double.PositiveInfinity), 10);
            // The whole real line must carry probability 1, which checks that the mixture weights
            // sum to one.
            Assert.Equal(1, distribution.ComputeProbabilityOfInterval(double.NegativeInfinity, double.PositiveInfinity), 10);
            // Delete frees the table, after which IsAlive reports false.
            distribution.Delete();
            Assert.False(distribution.IsAlive());
        }

        [Fact]
        public void DistributionsKeepTheComponentsAValueBelowSeparates()
        {
            Domain domain = new Domain();
            LabelledDCNode b = NetworkTests.Labelled(domain, "B", "b0", "b1");
            PropagationTests.Set(b.GetTable(), 0.5, 0.5);
            ContinuousChanceNode x = new ContinuousChanceNode(domain);
            ContinuousChanceNode y = new ContinuousChanceNode(domain);
            ContinuousChanceNode w = new ContinuousChanceNode(domain);
            y.AddParent(b);
            y.AddParent(w);
            y.SetBeta(1, w, 0);
            y.SwitchParent(w, x);
            // The weight set on W before SwitchParent(W, X) must now be reported for X.
            Assert.Equal(1, y.GetBeta(x, 0));
            x.SetGamma(1, 0);
            // Only b1 gets an intercept of 10; both states get a unit noise variance.
            y.SetAlpha(10, 1);
            y.SetBeta(1, x, 1);
            y.SetGamma(1, 0);
            y.SetGamma(1, 1);
            domain.Compile();
            y.EnterValue(5);
            domain.Propagate(Domain.Equilibrium.H_EQUILIBRIUM_SUM, Domain.EvidenceMode.H_EVIDENCE_MODE_NORMAL);
            // Given Y = 5, X is N(2.5, 0.5) when B = b0 and N(-2.5, 0.5) when B = b1.
            Table distribution = x.GetDistribution();
            Assert.Equal(new Node[] { b, x }, distribution.GetNodes());
            // Unit prior and noise variances give a posterior variance of 1/(1 + 1) = 0.5, with
            // mean half of Y minus the intercept: 5/2 under b0 and (5 - 10)/2 under b1.
            Assert.Equal(2.5, distribution.GetMean(0, x), 10);
            Assert.Equal(-2.5, distribution.GetMean(1, x), 10);
        }

        [Fact]
        public void IncorporatedValuesAndMissingValuesAreRejected()
        {
            LabelledDCNode d;
            ContinuousChanceNode x, y;
            Domain domain = Network(out d, out x, out y);
            // No value has been entered yet, so the getter throws instead of returning a default.
            Assert.Throws<ExceptionNoValue>(() => y.GetEnteredValue());
            y.EnterValue(4);
            // The entered value counts as propagated only after Propagate runs.
            Assert.Throws<ExceptionNoValue>(() => y.GetPropagatedValue());
            // Fast-retraction mode incorporates the CG evidence, so retracting or changing Y
            // afterwards throws.
            domain.Propagate(Domain.Equilibrium.H_EQUILIBRIUM_SUM, Domain.EvidenceMode.H_EVIDENCE_MODE_FAST_RETRACTION);
            Assert.Throws<ExceptionCGEvidenceIncorporated>(() => y.RetractFindings());
            Assert.Throws<ExceptionCGEvidenceIncorporated>(() => y.EnterValue(5));
            // Initialize resets the domain, after which the finding can be retracted.
            domain.Initialize();
            y.RetractFindings();
            Assert.False(y.EvidenceIsEntered());
        }
    }
}
