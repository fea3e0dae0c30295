/*
 * Checks influence diagrams made of a decision node, chance nodes and a utility node. Network
 * builds a single act-or-wait choice, which the first and third tests reuse and extend. Each test
 * compiles the domain and calls UpdatePolicies before reading beliefs and expected utilities.
 * Before UpdatePolicies a decision's policy is uniform, so each of its states has belief 0.5;
 * afterwards the policy puts all its weight on the best state.
 */
using HAPI;
using Xunit;

namespace HAPI.Tests
{
    public class DecisionTests
    {
        /// <summary>
        /// Decision D (act, wait), chance C (good 0.7, bad 0.3), utility U(D, C): acting pays 100
        /// when good and -50 when bad; waiting pays 0.
        /// </summary>
        private static Domain Network(out LabelledDDNode d, out LabelledDCNode c, out UtilityNode u)
        {
            Domain domain = new Domain();
            d = new LabelledDDNode(domain);
            d.SetName("D");
            d.SetNumberOfStates(2);
            d.SetStateLabel(0, "wait");
            d.SetStateLabel(1, "act");
            c = NetworkTests.Labelled(domain, "C", "good", "bad");
            PropagationTests.Set(c.GetTable(), 0.7, 0.3);
            u = new UtilityNode(domain);
            u.AddParent(d);
            u.AddParent(c);
            // Entries run over D, then C, with C varying fastest. Wait gives 0 and 0, and act
            // gives 100 if good and -50 if bad, so act's expected utility is 0.7 * 100 + 0.3 * -50
            // = 55.
            PropagationTests.Set(u.GetTable(), 0, 0, 100, -50);
            return domain;
        }

        [Fact]
        public void PoliciesChooseTheBestExpectedUtility()
        {
            LabelledDDNode d;
            LabelledDCNode c;
            UtilityNode u;
            Domain domain = Network(out d, out c, out u);
            domain.Compile();
            Assert.Equal(0, d.GetExpectedUtility(0), 10);
            Assert.Equal(55, d.GetExpectedUtility(1), 10);
            // Under the uniform policy the domain averages the two choices: 0.5 * 0 + 0.5 * 55 =
            // 27.5.
            Assert.Equal(27.5, domain.GetExpectedUtility(), 10);
            Assert.Equal(0.5, d.GetBelief(1), 10);

            domain.UpdatePolicies();
            Assert.Equal(1, d.GetBelief(1), 10);
            Assert.Equal(55, domain.GetExpectedUtility(), 10);
            Assert.Equal(55, u.GetExpectedUtility(), 10);
            // Under the act policy the variance is E[U^2] - 55^2 = 7000 + 750 - 3025 = 4725.
            Assert.Equal(0.7 * 100 * 100 + 0.3 * 50 * 50 - 55 * 55, u.GetVarianceOfUtility(), 10);
            Assert.Equal(-50, u.GetMinUtility());
            Assert.Equal(100, u.GetMaxUtility());
            Assert.Equal(100, c.GetExpectedUtility(0), 10);

            // Once C is known to be bad, acting pays -50 against 0 for waiting, so the new policy
            // waits.
            c.SelectState(1);
            domain.UpdatePolicies();
            Assert.Equal(1, d.GetBelief(0), 10);
            Assert.Equal(0, domain.GetExpectedUtility(), 10);
        }

        [Fact]
        public void LaterDecisionsAreImprovedFirstWhateverTheOrderOfCreation()
        {
            Domain domain = new Domain();
            LabelledDDNode d2 = new LabelledDDNode(domain);
            d2.SetNumberOfStates(2);
            LabelledDDNode d1 = new LabelledDDNode(domain);
            d1.SetNumberOfStates(2);
            LabelledDCNode a = NetworkTests.Labelled(domain, "A", "a0", "a1");
            a.AddParent(d1);
            // A copies D1, because row D1 = 0 gives a0 and row D1 = 1 gives a1. D2 sees A, so D2's
            // policy can depend on D1's choice.
            PropagationTests.Set(a.GetTable(), 1, 0, 0, 1);
            d2.AddParent(a);
            UtilityNode u = new UtilityNode(domain);
            u.AddParent(d1);
            u.AddParent(d2);
            // Utility over (D1, D2) is 6, 6, 0, 10. D1 = 1 is worth 10 against 6 only once D2's
            // policy answers A = a1 with state 1, and D2 was created before D1.
            PropagationTests.Set(u.GetTable(), 6, 6, 0, 10);
            domain.Compile();
            domain.UpdatePolicies();
            Assert.Equal(10, domain.GetExpectedUtility(), 10);
            Assert.Equal(1, d1.GetBelief(1), 10);
        }

        [Fact]
        public void OnlyParentsThatInformTheUtilityAreRequisite()
        {
            LabelledDDNode d;
            LabelledDCNode c;
            UtilityNode u;
            Domain domain = Network(out d, out c, out u);
            LabelledDCNode cause = NetworkTests.Labelled(domain, "Cause", "x", "y");
            LabelledDCNode noise = NetworkTests.Labelled(domain, "Noise", "x", "y");
            c.AddParent(cause);
            d.AddParent(c);
            d.AddParent(noise);
            // Noise is a parent of D but changes no utility, so only C is requisite; Cause reaches
            // the utility through C.
            Assert.Equal(new Node[] { c }, d.GetRequisiteParents());
            Assert.Equal(new Node[] { c, cause }, d.GetRequisiteAncestors());
            Assert.Throws<ExceptionUsage>(() => c.AddParent(u));
            Assert.Throws<ExceptionNotCompiled>(() => u.GetExpectedUtility());
        }
    }
}
