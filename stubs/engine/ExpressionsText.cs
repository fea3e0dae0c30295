// Engine stand-in: the text of expressions, written and parsed (see NativeMethods.Expressions.cs).
//
// Syntax, loosest first: a comparison (=, ==, !=, <>, <, <=, >, >=) of two differences; a
// difference (a - b - c); a product or quotient (*, /); a negation (-a); a power (a ^ b, right to
// left). A primary is a number (2, 0.5, 1e-3; infinity is written 1e999), a label in double
// quotes ("low", with \" and \\), true or false, a node name, a function call (name(argument,
// ...), the name in any case), or an expression in parentheses. A minus sign right before a
// number makes a negative number.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace BayesNet.Interop
{
    internal static unsafe partial class NativeMethods
    {
        /// <summary>
        /// The name, in the text, of each operator written as a function call, and the least and
        /// most operands each composite operator takes (-1: any number).
        /// </summary>
        private static readonly Dictionary<NativeCommandKind, (string Name, int Least, int Most)> operators = new Dictionary<NativeCommandKind, (string, int, int)>
        {
            { NativeCommandKind.Ceil, ("ceil", 1, 1) },
            { NativeCommandKind.Cos, ("cos", 1, 1) },
            { NativeCommandKind.Cosh, ("cosh", 1, 1) },
            { NativeCommandKind.Distribution, ("Distribution", 1, -1) },
            { NativeCommandKind.Divide, (null, 2, 2) },
            { NativeCommandKind.Equal, (null, 2, 2) },
            { NativeCommandKind.Exp, ("exp", 1, 1) },
            { NativeCommandKind.Exponential, ("Exponential", 1, 2) },
            { NativeCommandKind.Floor, ("floor", 1, 1) },
            { NativeCommandKind.Gamma, ("Gamma", 2, 3) },
            { NativeCommandKind.Geometric, ("Geometric", 1, 1) },
            { NativeCommandKind.GreaterThan, (null, 2, 2) },
            { NativeCommandKind.GreaterThanOrEqual, (null, 2, 2) },
            { NativeCommandKind.If, ("if", 3, 3) },
            { NativeCommandKind.LessThan, (null, 2, 2) },
            { NativeCommandKind.LessThanOrEqual, (null, 2, 2) },
            { NativeCommandKind.Log, ("log", 1, 1) },
            { NativeCommandKind.Log10, ("log10", 1, 1) },
            { NativeCommandKind.Log2, ("log2", 1, 1) },
            { NativeCommandKind.LogNormal, ("LogNormal", 2, 3) },
            { NativeCommandKind.Max, ("max", 1, -1) },
            { NativeCommandKind.Min, ("min", 1, -1) },
            { NativeCommandKind.Mod, ("mod", 2, 2) },
            { NativeCommandKind.Multiply, (null, 2, 2) },
            { NativeCommandKind.Negate, (null, 1, 1) },
            { NativeCommandKind.NegativeBinomial, ("NegativeBinomial", 2, 2) },
            { NativeCommandKind.NoisyOr, ("NoisyOR", 2, -1) },
            { NativeCommandKind.Normal, ("Normal", 2, 2) },
            { NativeCommandKind.Not, ("not", 1, 1) },
            { NativeCommandKind.NotEqual, (null, 2, 2) },
            { NativeCommandKind.Or, ("or", 1, -1) },
            { NativeCommandKind.PERT, ("PERT", 3, 4) },
            { NativeCommandKind.Poisson, ("Poisson", 1, 1) },
            { NativeCommandKind.Power, (null, 2, 2) },
            { NativeCommandKind.Probability, ("Probability", 1, 1) },
            { NativeCommandKind.Quantile, ("Quantile", 2, 2) },
            { NativeCommandKind.Sin, ("sin", 1, 1) },
            { NativeCommandKind.Sinh, ("sinh", 1, 1) },
            { NativeCommandKind.Sqrt, ("sqrt", 1, 1) },
            { NativeCommandKind.StateIndex, ("StateIndex", 1, 1) },
            { NativeCommandKind.Subtract, (null, 2, 2) },
            { NativeCommandKind.Tan, ("tan", 1, 1) },
            { NativeCommandKind.Tanh, ("tanh", 1, 1) },
            { NativeCommandKind.Triangular, ("Triangular", 3, 3) },
            { NativeCommandKind.Truncate, ("Truncate", 2, 3) },
            { NativeCommandKind.Uniform, ("Uniform", 2, 2) },
            { NativeCommandKind.Variance, ("Variance", 1, 1) },
            { NativeCommandKind.Weibull, ("Weibull", 2, 3) },
        };

        private static readonly Dictionary<string, NativeCommandKind> functionNames = FunctionNames();

        private static Dictionary<string, NativeCommandKind> FunctionNames()
        {
            Dictionary<string, NativeCommandKind> names = new Dictionary<string, NativeCommandKind>(StringComparer.OrdinalIgnoreCase);
            foreach (KeyValuePair<NativeCommandKind, (string Name, int Least, int Most)> op in operators)
            {
                if (op.Value.Name != null)
                {
                    names[op.Value.Name] = op.Key;
                }
            }
            return names;
        }

        /// <summary>
        /// Whether the operator takes that many operands; a noisy-or takes them in pairs.
        /// </summary>
        private static bool ArityFits(NativeCommandKind op, int count)
        {
            (string Name, int Least, int Most) info = operators[op];
            if (count < info.Least || (info.Most >= 0 && count > info.Most))
            {
                return false;
            }
            return op != NativeCommandKind.NoisyOr || count % 2 == 0;
        }

        // Writing. Each level of the syntax has a number, loosest first; an operand of a looser
        // level than its place allows is put in parentheses.

        private const int ComparisonLevel = 1;
        private const int DifferenceLevel = 2;
        private const int ProductLevel = 3;
        private const int NegationLevel = 4;
        private const int PowerLevel = 5;
        private const int PrimaryLevel = 6;

        private static string InfixSymbol(NativeCommandKind op)
        {
            switch (op)
            {
                case NativeCommandKind.Equal: return "==";
                case NativeCommandKind.NotEqual: return "!=";
                case NativeCommandKind.LessThan: return "<";
                case NativeCommandKind.LessThanOrEqual: return "<=";
                case NativeCommandKind.GreaterThan: return ">";
                case NativeCommandKind.GreaterThanOrEqual: return ">=";
                case NativeCommandKind.Subtract: return "-";
                case NativeCommandKind.Multiply: return "*";
                case NativeCommandKind.Divide: return "/";
                case NativeCommandKind.Power: return "^";
            }
            return null;
        }

        private static int InfixLevel(NativeCommandKind op)
        {
            switch (op)
            {
                case NativeCommandKind.Subtract: return DifferenceLevel;
                case NativeCommandKind.Multiply:
                case NativeCommandKind.Divide: return ProductLevel;
                case NativeCommandKind.Power: return PowerLevel;
            }
            return ComparisonLevel;
        }

        private static string FormatExpression(ExprObj e)
        {
            int level;
            return Format(e, out level);
        }

        private static string Format(ExprObj e, out int level)
        {
            level = PrimaryLevel;
            switch (e.Op)
            {
                case NativeCommandKind.Number:
                    if (e.Number < 0 || (e.Number == 0 && double.IsNegative(e.Number)))
                    {
                        level = NegationLevel;
                    }
                    return double.IsInfinity(e.Number) ? (e.Number < 0 ? "-1e999" : "1e999") : e.Number.ToString("R", CultureInfo.InvariantCulture);
                case NativeCommandKind.Label:
                    return "\"" + e.Label.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
                case NativeCommandKind.Boolean:
                    return e.Boolean ? "true" : "false";
                case NativeCommandKind.Node:
                    return e.Node.Name;
                case NativeCommandKind.Negate:
                    level = NegationLevel;
                    ExprObj operand = e.Operands[0];
                    return operand.Op == NativeCommandKind.Number ? "-(" + FormatExpression(operand) + ")" : "-" + Operand(operand, NegationLevel);
            }
            string symbol = InfixSymbol(e.Op);
            if (symbol != null)
            {
                level = InfixLevel(e.Op);
                switch (level)
                {
                    case PowerLevel:
                        return Operand(e.Operands[0], PrimaryLevel) + " ^ " + Operand(e.Operands[1], NegationLevel);
                    case ComparisonLevel:
                        return Operand(e.Operands[0], DifferenceLevel) + " " + symbol + " " + Operand(e.Operands[1], DifferenceLevel);
                    default:
                        return Operand(e.Operands[0], level) + " " + symbol + " " + Operand(e.Operands[1], level + 1);
                }
            }
            StringBuilder text = new StringBuilder(operators[e.Op].Name).Append('(');
            for (int i = 0; i < e.Operands.Count; i++)
            {
                text.Append(i > 0 ? ", " : "").Append(FormatExpression(e.Operands[i]));
            }
            return text.Append(')').ToString();
        }

        /// <summary>
        /// The operand's text, in parentheses when it is looser than least.
        /// </summary>
        private static string Operand(ExprObj e, int least)
        {
            int level;
            string text = Format(e, out level);
            return level < least ? "(" + text + ")" : text;
        }

        // Parsing.

        private sealed class ExpressionParser
        {
            private readonly string text;
            private readonly Network network;
            private int position;

            /// <summary>
            /// The code, position and message of the first error.
            /// </summary>
            public NativeTokenKind Error;
            public int ErrorPosition;
            public string ErrorMessage;

            public ExpressionParser(string text, Network network)
            {
                this.text = text;
                this.network = network;
            }

            private sealed class ParseFailure : Exception
            {
            }

            private ParseFailure Failure(NativeTokenKind code, int at, string message)
            {
                Error = code;
                ErrorPosition = at;
                ErrorMessage = message;
                return new ParseFailure();
            }

            /// <summary>
            /// The whole text as one expression, or null after an error.
            /// </summary>
            public ExprObj Parse()
            {
                try
                {
                    ExprObj e = Comparison();
                    SkipSpace();
                    if (position < text.Length)
                    {
                        throw Unexpected();
                    }
                    return e;
                }
                catch (ParseFailure)
                {
                    return null;
                }
            }

            private void SkipSpace()
            {
                while (position < text.Length && char.IsWhiteSpace(text[position]))
                {
                    position++;
                }
            }

            private ParseFailure Unexpected()
            {
                if (position >= text.Length)
                {
                    return Failure(NativeTokenKind.Syntax, position, "unexpected end of the expression");
                }
                if (text[position] == '+')
                {
                    return Failure(NativeTokenKind.Syntax, position, "'+' is not an operator of expressions");
                }
                return Failure(NativeTokenKind.Syntax, position, "unexpected '" + text[position] + "'");
            }

            /// <summary>
            /// Reads the symbol if the text goes on with it.
            /// </summary>
            private bool Accept(string symbol)
            {
                SkipSpace();
                if (string.CompareOrdinal(text, position, symbol, 0, symbol.Length) == 0)
                {
                    position += symbol.Length;
                    return true;
                }
                return false;
            }

            private void Expect(string symbol)
            {
                if (!Accept(symbol))
                {
                    throw Unexpected();
                }
            }

            private ExprObj Comparison()
            {
                ExprObj left = Difference();
                NativeCommandKind op;
                if (Accept("==") || Accept("="))
                {
                    op = NativeCommandKind.Equal;
                }
                else if (Accept("!=") || Accept("<>"))
                {
                    op = NativeCommandKind.NotEqual;
                }
                else if (Accept("<="))
                {
                    op = NativeCommandKind.LessThanOrEqual;
                }
                else if (Accept("<"))
                {
                    op = NativeCommandKind.LessThan;
                }
                else if (Accept(">="))
                {
                    op = NativeCommandKind.GreaterThanOrEqual;
                }
                else if (Accept(">"))
                {
                    op = NativeCommandKind.GreaterThan;
                }
                else
                {
                    return left;
                }
                return Composite(op, left, Difference());
            }

            private ExprObj Difference()
            {
                ExprObj left = Product();
                while (Accept("-"))
                {
                    left = Composite(NativeCommandKind.Subtract, left, Product());
                }
                return left;
            }

            private ExprObj Product()
            {
                ExprObj left = Negation();
                while (true)
                {
                    if (Accept("*"))
                    {
                        left = Composite(NativeCommandKind.Multiply, left, Negation());
                    }
                    else if (Accept("/"))
                    {
                        left = Composite(NativeCommandKind.Divide, left, Negation());
                    }
                    else
                    {
                        return left;
                    }
                }
            }

            private ExprObj Negation()
            {
                if (!Accept("-"))
                {
                    return Power();
                }
                int start = position;
                SkipSpace();
                if (position < text.Length && (char.IsDigit(text[position]) || text[position] == '.'))
                {
                    ExprObj number = Number();
                    if (!Accept("^"))
                    {
                        number.Number = -number.Number;
                        return number;
                    }
                    position = start;
                }
                return Composite(NativeCommandKind.Negate, Negation());
            }

            private ExprObj Power()
            {
                ExprObj b = Primary();
                if (Accept("^"))
                {
                    return Composite(NativeCommandKind.Power, b, Negation());
                }
                return b;
            }

            private ExprObj Primary()
            {
                SkipSpace();
                if (position >= text.Length)
                {
                    throw Unexpected();
                }
                char c = text[position];
                if (char.IsDigit(c) || c == '.')
                {
                    return Number();
                }
                if (c == '"')
                {
                    return Label();
                }
                if (c == '(')
                {
                    position++;
                    ExprObj inner = Comparison();
                    Expect(")");
                    return inner;
                }
                if (char.IsLetter(c) || c == '_')
                {
                    return Name();
                }
                throw Unexpected();
            }

            private ExprObj Number()
            {
                int start = position;
                while (position < text.Length && (char.IsDigit(text[position]) || text[position] == '.'))
                {
                    position++;
                }
                if (position < text.Length && (text[position] == 'e' || text[position] == 'E'))
                {
                    int mark = position++;
                    if (position < text.Length && (text[position] == '+' || text[position] == '-'))
                    {
                        position++;
                    }
                    if (position >= text.Length || !char.IsDigit(text[position]))
                    {
                        position = mark;
                    }
                    while (position < text.Length && char.IsDigit(text[position]))
                    {
                        position++;
                    }
                }
                double value;
                if (!double.TryParse(text.Substring(start, position - start), NumberStyles.AllowDecimalPoint | NumberStyles.AllowExponent, CultureInfo.InvariantCulture, out value))
                {
                    throw Failure(NativeTokenKind.Syntax, start, "'" + text.Substring(start, position - start) + "' is not a number");
                }
                ExprObj e = new ExprObj();
                e.Op = NativeCommandKind.Number;
                e.Number = value;
                return e;
            }

            private ExprObj Label()
            {
                int start = position++;
                StringBuilder label = new StringBuilder();
                while (position < text.Length && text[position] != '"')
                {
                    if (text[position] == '\\' && position + 1 < text.Length)
                    {
                        position++;
                    }
                    label.Append(text[position++]);
                }
                if (position >= text.Length)
                {
                    throw Failure(NativeTokenKind.Syntax, start, "the label has no closing '\"'");
                }
                position++;
                ExprObj e = new ExprObj();
                e.Op = NativeCommandKind.Label;
                e.Label = label.ToString();
                return e;
            }

            private ExprObj Name()
            {
                int start = position;
                while (position < text.Length && (char.IsLetterOrDigit(text[position]) || text[position] == '_'))
                {
                    position++;
                }
                string name = text.Substring(start, position - start);
                if (Accept("("))
                {
                    NativeCommandKind op;
                    if (!functionNames.TryGetValue(name, out op))
                    {
                        throw Failure(NativeTokenKind.Parse, start, "'" + name + "' is not a function");
                    }
                    List<ExprObj> operands = new List<ExprObj>();
                    if (!Accept(")"))
                    {
                        do
                        {
                            operands.Add(Comparison());
                        }
                        while (Accept(","));
                        Expect(")");
                    }
                    if (!ArityFits(op, operands.Count))
                    {
                        throw Failure(NativeTokenKind.Parse, start, "'" + name + "' does not take " + operands.Count + " arguments");
                    }
                    return Composite(op, operands.ToArray());
                }
                ExprObj e = new ExprObj();
                if (string.Equals(name, "true", StringComparison.OrdinalIgnoreCase) || string.Equals(name, "false", StringComparison.OrdinalIgnoreCase))
                {
                    e.Op = NativeCommandKind.Boolean;
                    e.Boolean = name.Length == 4;
                    return e;
                }
                e.Op = NativeCommandKind.Node;
                e.Node = NodeByName(network, name);
                if (e.Node == null)
                {
                    throw Failure(NativeTokenKind.Parse, start, "no node is named '" + name + "'");
                }
                return e;
            }

            private static ExprObj Composite(NativeCommandKind op, params ExprObj[] operands)
            {
                ExprObj e = new ExprObj();
                e.Op = op;
                e.Operands = new List<ExprObj>(operands);
                return e;
            }
        }

        /// <summary>
        /// The expression the text holds, as engine objects; null after an error, which goes to
        /// the callback and is left pending.
        /// </summary>
        private static ExprObj ParseExpression(string text, Network network, Callbacks.NotifyCallback cb)
        {
            ExpressionParser parser = new ExpressionParser(text, network);
            ExprObj e = parser.Parse();
            if (e == null)
            {
                if (cb != null)
                {
                    cb((ulong)parser.ErrorPosition, parser.ErrorMessage);
                }
                Fail(parser.Error);
                return null;
            }
            return Materialize(e);
        }

        /// <summary>
        /// Makes engine objects of a parsed expression, operands first.
        /// </summary>
        private static ExprObj Materialize(ExprObj parsed)
        {
            if (!parsed.IsComposite)
            {
                Allocate(parsed, sizeof(NativeRecord24C));
                return parsed;
            }
            List<ExprObj> operands = parsed.Operands.ConvertAll(Materialize);
            ExprObj e = Compose(parsed.Op, operands);
            return e;
        }
    }
}
