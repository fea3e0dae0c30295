/*
 * Checks saving and reading networks, knowledge bases and cases. BuildNetwork makes one domain
 * with a node of each kind, plus settings that the network text must carry. The tests write that
 * domain out, read it back and compare the network text. Faulty inputs must throw and report their
 * line to a Listener. Each test gets its own temporary folder, made in the constructor and deleted
 * with its files in Dispose.
 */
using System;
using System.Collections.Generic;
using System.IO;
using HAPI;
using Xunit;

namespace HAPI.Tests
{
    public class FileTests : IDisposable
    {
        internal class Listener : ParseListener
        {
            /// <summary>
            /// Holds the line and message of each reported error, in order; the learning tests use
            /// it too.
            /// </summary>
            public readonly List<KeyValuePair<long, string>> Errors = new List<KeyValuePair<long, string>>();

            public void ParseError(long line, string message)
            {
                Errors.Add(new KeyValuePair<long, string>(line, message));
            }

            public long[] Lines()
            {
                return Errors.ConvertAll(e => e.Key).ToArray();
            }
        }

        /// <summary>
        /// A random name under the temp folder keeps runs apart. xUnit makes a new instance, and so
        /// a new folder, for each test.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public FileTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        private string FileName(string name)
        {
            return Path.Combine(folder, name);
        }

        /// <summary>
        /// A network with a node of every kind the network text holds.
        /// </summary>
        private static Domain BuildNetwork()
        {
            Domain domain = new Domain();
            LabelledDCNode rain = NetworkTests.Labelled(domain, "Rain", "no", "yes");
            // The quotes in this state label, the tab in Grass's label and Level's infinite bounds
            // exercise escaping and number writing in the text.
            LabelledDCNode grass = NetworkTests.Labelled(domain, "Grass", "dry", "wet \"soaked\"");
            grass.AddParent(rain);
            BooleanDCNode flag = new BooleanDCNode(domain);
            flag.SetName("Flag");
            NumberedDCNode count = new NumberedDCNode(domain);
            count.SetName("Count");
            count.SetNumberOfStates(2);
            count.SetStateValue(1, 2.5);
            IntervalDCNode level = new IntervalDCNode(domain);
            level.SetName("Level");
            level.SetNumberOfStates(2);
            level.SetStateValue(0, double.NegativeInfinity);
            level.SetStateValue(1, 0.1);
            level.SetStateValue(2, double.PositiveInfinity);
            ContinuousChanceNode height = new ContinuousChanceNode(domain);
            height.SetName("Height");
            height.AddParent(rain);
            LabelledDDNode decide = new LabelledDDNode(domain);
            decide.SetName("Decide");
            decide.SetNumberOfStates(2);
            UtilityNode gain = new UtilityNode(domain);
            gain.SetName("Gain");
            gain.AddParent(decide);
            gain.AddParent(rain);
            FunctionNode f = new FunctionNode(domain);
            NumberedDFNode df = new NumberedDFNode(domain);
            df.SetNumberOfStates(1);

            grass.SetLabel("Is the grass wet?\tline two");
            grass.SetPosition(new ExceptionState.Point(-3, 40));
            grass.SetAttribute("color", "green");
            domain.SetAttribute("author", "tests");
            domain.SetNodeSize(new ExceptionState.Point(80, 40));
            rain.SetEdgeConstraint(flag, NetworkModel.Constraint.H_CONSTRAIN_EDGE_FORBIDDEN);
            rain.GetTable().SetDataItem(0, 0.8);
            rain.GetTable().SetDataItem(1, 0.2);
            // Rows are Rain = no and Rain = yes. The thirds have no short decimal form, so they
            // show whether values read back exactly.
            double[] wet = { 0.9, 0.1, 1.0 / 3, 2.0 / 3 };
            for (int i = 0; i < wet.Length; i++)
            {
                grass.GetTable().SetDataItem(i, wet[i]);
            }
            gain.GetTable().SetDataItem(3, -7.25);
            // Only slot 1, for Rain = yes, gets an expression.
            HModel model = new HModel(grass, grass.GetParents());
            model.SetExpression(1, new LabelExpression("wet \"soaked\""));
            model.SetNumberOfSamplesPerInterval(5);
            grass.GetExperienceTable().SetDataItem(1, 4);
            grass.GetFadingTable().SetDataItem(0, 0.5);
            return domain;
        }

        [Fact]
        public void NetworkFilesKnowledgeBasesAndCases()
        {
            Domain domain = BuildNetwork();
            string text = domain.ToNetString();
            string netFile = FileName("net.net");
            domain.SaveAsNet(netFile);
            // The saved file holds exactly the text ToNetString gives. Reading the file, or
            // passing the text itself, gives the same text back.
            Assert.Equal(text, File.ReadAllText(netFile));

            Listener listener = new Listener();
            Domain parsed = new Domain(netFile, listener);
            Assert.Empty(listener.Errors);
            Assert.Equal(text, parsed.ToNetString());
            Assert.Equal(text, new Domain(text, listener).ToNetString());
            DiscreteNode grass = (DiscreteNode)parsed.GetNodeByName("Grass");
            Assert.Equal(new[] { "Rain" }, grass.GetParents().ConvertAll(n => n.GetName()));
            Assert.Equal("wet \"soaked\"", grass.GetStateLabel(1));
            Assert.Equal(2.0 / 3, grass.GetTable().GetDataItem(3));
            Assert.Equal(double.NegativeInfinity, ((IntervalDCNode)parsed.GetNodeByName("Level")).GetStateValue(0));
            Assert.Equal(-7.25, parsed.GetNodeByName("Gain").GetTable().GetDataItem(3));
            Assert.IsType<ContinuousChanceNode>(parsed.GetNodeByName("Height"));
            // The constraint set on Rain toward Flag reads the same from Flag toward Rain.
            Assert.Equal(NetworkModel.Constraint.H_CONSTRAIN_EDGE_FORBIDDEN, parsed.GetNodeByName("Flag").GetEdgeConstraint(parsed.GetNodeByName("Rain")));
            Assert.Equal("tests", parsed.GetAttribute("author"));
            // The expression writes the label as a quoted string with its inner quotes escaped.
            Assert.Equal("\"wet \\\"soaked\\\"\"", grass.GetModel().GetExpression(1).ToString());
            Assert.Equal(4.0, ((DiscreteChanceNode)grass).GetExperienceTable().GetDataItem(1));

            string kb = FileName("plain.kb");
            domain.SetConcurrencyLevel(3);
            domain.SaveAsKB(kb);
            Domain loaded = new Domain(kb);
            Assert.Equal(text, loaded.ToNetString());
            Assert.Equal(3, loaded.GetConcurrencyLevel());

            string locked = FileName("locked.kb");
            domain.SaveAsKBProtected(locked, "secret");
            // The protected file does not show node names as plain text.
            Assert.DoesNotContain("Grass", File.ReadAllText(locked));
            Assert.Equal(text, new Domain(locked, "secret").ToNetString());

            string caseFile = FileName("case.txt");
            string savedCase = FileName("saved.txt");
            // The comment line is skipped on reading. On saving, Flag's state 0 is written as its
            // label false, and the finding 0.5 1 is kept as given.
            File.WriteAllText(caseFile, "# a case\nRain state \"yes\";\nGrass finding 0.5 1;\nFlag state 0;\n");
            parsed.ParseCase(caseFile, listener);
            Assert.Empty(listener.Errors);
            parsed.SaveCase(savedCase);
            Assert.Equal("Rain state \"yes\";\nGrass finding 0.5 1;\nFlag state \"false\";\n", File.ReadAllText(savedCase));
            // Reading the saved case into a freshly parsed domain and saving it again gives the
            // same file.
            Domain other = new Domain(text, listener);
            other.ParseCase(savedCase, listener);
            other.SaveCase(caseFile);
            Assert.Equal(File.ReadAllText(savedCase), File.ReadAllText(caseFile));
        }

        [Theory]
        [InlineData("network\n{\n    node A { states \"x\"; }\n    nodes B;\n}\n", 4)]
        [InlineData("network\n{\n    node A { states \"x\"; }\n    parents A\n        B;\n}\n", 5)]
        [InlineData("network\n{\n    node A { }\n    node B { }\n    parents B A;\n    parents A B;\n}\n", 6)]
        [InlineData("network\n{\n    node A { states \"x\" \"y\"; }\n    table A { data 1; }\n}\n", 4)]
        [InlineData("network\n{\n    node A { label \"open\n; }\n}\n", 3)]
        [InlineData("network\n{\n    node A { }\n    node A { }\n}\n", 4)]
        [InlineData("network\n{\n    node U { category utility; subtype boolean; states \"x\"; }\n}\n", 3)]
        [InlineData("network\n{\n    node A { }\n", 4)]
        public void ParseErrorsReachTheListenerWithTheirLine(string text, long line)
        {
            Listener listener = new Listener();
            Assert.Throws<ExceptionParse>(() => new Domain(text, listener));
            Assert.Equal(new[] { line }, listener.Lines());
        }

        [Fact]
        public void KnowledgeBasesRejectWrongPasswordsAndOtherFiles()
        {
            Domain domain = BuildNetwork();
            string locked = FileName("locked.kb");
            domain.SaveAsKBProtected(locked, "secret");
            // The password check is case-sensitive, and a protected file cannot be opened without
            // a password.
            Assert.Throws<ExceptionBadKBPassword>(() => new Domain(locked, "Secret"));
            Assert.Throws<ExceptionBadKBPassword>(() => new Domain(locked));

            string net = FileName("net.net");
            domain.SaveAsNet(net);
            Assert.Throws<ExceptionBadKBFormat>(() => new Domain(net));
            string damaged = FileName("damaged.kb");
            string[] lines = File.ReadAllLines(locked);
            // Cutting eight characters from the third line breaks the format, and the correct
            // password does not help.
            lines[2] = lines[2].Substring(0, lines[2].Length - 8);
            File.WriteAllLines(damaged, lines);
            Assert.Throws<ExceptionBadKBFormat>(() => new Domain(damaged, "secret"));
            Assert.Throws<ExceptionIO>(() => new Domain(FileName("missing.kb")));
        }

        [Fact]
        public void AFaultyCaseReportsItsLineAndEntersNothing()
        {
            Domain domain = BuildNetwork();
            string caseFile = FileName("case.txt");
            string saved = FileName("saved.txt");
            File.WriteAllText(caseFile, "Rain state \"yes\";\nGrass state \"damp\";\n");
            Listener listener = new Listener();
            Assert.Throws<ExceptionParse>(() => domain.ParseCase(caseFile, listener));
            Assert.Equal(new long[] { 2 }, listener.Lines());
            domain.SaveCase(saved);
            Assert.Equal("", File.ReadAllText(saved));

            File.WriteAllText(caseFile, "Rain finding 0 0;\n");
            Assert.Throws<ExceptionParse>(() => domain.ParseCase(caseFile, listener));
            File.WriteAllText(caseFile, "Height state 0;\n");
            Assert.Throws<ExceptionParse>(() => domain.ParseCase(caseFile, listener));
            Assert.Equal(new long[] { 2, 1, 1 }, listener.Lines());
        }
    }
}
