/*
 * Builds a three-node discrete network with the HAPI API, fills its tables, and prints each node's
 * states and table rows. It then compiles the network, prints the beliefs, enters that Grass is
 * wet, propagates, and prints the beliefs again. Parents are linked before the tables are filled,
 * and compiling comes before any propagation or belief reading.
 */
using System;
using HAPI;

namespace Example
{
    /// <summary>
    /// Builds a small network in code (rain and a sprinkler make the grass wet), prints its nodes,
    /// states and tables, then compiles it and prints the beliefs before and after the grass is
    /// seen to be wet.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            Domain domain = new Domain();
            LabelledDCNode rain = NewNode(domain, "Rain", "no", "yes");
            LabelledDCNode sprinkler = NewNode(domain, "Sprinkler", "off", "on");
            LabelledDCNode grass = NewNode(domain, "Grass", "dry", "wet");
            sprinkler.AddParent(rain);
            grass.AddParent(rain);
            grass.AddParent(sprinkler);

            // Each table holds one pair per parent configuration. Rain has no parent, so it has 2
            // entries. Sprinkler has one parent, so it has 4 entries, and Grass has two, so it has
            // 8. Each pair sums to 1.
            SetTable(rain, 0.8, 0.2);
            SetTable(sprinkler, 0.6, 0.4, 0.99, 0.01);
            SetTable(grass, 1.0, 0.0, 0.1, 0.9, 0.2, 0.8, 0.01, 0.99);

            foreach (Node node in domain.GetNodes())
            {
                Print((DiscreteNode)node);
            }

            domain.Compile();
            PrintBeliefs(domain, "Beliefs:");
            // NewNode gave the labels in order, so "wet" is state index 1.
            grass.SelectState(grass.GetStateIndex("wet"));
            // Without this step the beliefs printed next would not yet reflect the selected state.
            domain.Propagate(Domain.Equilibrium.H_EQUILIBRIUM_SUM, Domain.EvidenceMode.H_EVIDENCE_MODE_NORMAL);
            PrintBeliefs(domain, "Beliefs given that the grass is wet:");
            // The nodes held above belong to the domain and must not be used after this call.
            domain.Delete();
        }

        private static LabelledDCNode NewNode(Domain domain, string name, params string[] states)
        {
            LabelledDCNode node = new LabelledDCNode(domain);
            node.SetName(name);
            // The state count is set first because the labels are then set by index within it.
            node.SetNumberOfStates(states.Length);
            for (int i = 0; i < states.Length; i++)
            {
                node.SetStateLabel(i, states[i]);
            }
            return node;
        }

        private static void SetTable(Node node, params double[] values)
        {
            Table table = node.GetTable();
            // Only the given values are written, from entry 0 upward. Any later entries keep their
            // current data.
            for (int i = 0; i < values.Length; i++)
            {
                table.SetDataItem(i, values[i]);
            }
        }

        private static void PrintBeliefs(Domain domain, string title)
        {
            Console.WriteLine(title);
            foreach (Node node in domain.GetNodes())
            {
                DiscreteNode discrete = (DiscreteNode)node;
                string line = "  " + discrete.GetName() + ":";
                for (long s = 0; s < discrete.GetNumberOfStates(); s++)
                {
                    line += " " + discrete.GetStateLabel(s) + "=" + discrete.GetBelief(s).ToString("0.####");
                }
                Console.WriteLine(line);
            }
        }

        private static void Print(DiscreteNode node)
        {
            Console.Write(node.GetName() + ":");
            for (long s = 0; s < node.GetNumberOfStates(); s++)
            {
                Console.Write(" " + node.GetStateLabel(s));
            }
            Console.WriteLine();
            Table table = node.GetTable();
            NodeList nodes = table.GetNodes();
            // Has one slot per node of the table, in the order GetNodes returns.
            long[] configuration = new long[nodes.Count];
            for (long i = 0; i < table.GetSize(); i++)
            {
                // Fills configuration with the state index of each table node for entry i.
                table.GetConfiguration(ref configuration, i);
                string line = "  ";
                for (int k = 0; k < nodes.Count; k++)
                {
                    line += ((DiscreteNode)nodes[k]).GetStateLabel(configuration[k]) + " ";
                }
                Console.WriteLine(line + table.GetDataItem(i));
            }
        }
    }
}
