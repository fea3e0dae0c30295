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
        private static readonly Dictionary<NativeOperatorKind, (string Name, int Least, int Most)> operators = new Dictionary<NativeOperatorKind, (string, int, int)>
        {
            { NativeOperatorKind.Ceil, ("ceil", 1, 1) },
            { NativeOperatorKind.Cos, ("cos", 1, 1) },
            { NativeOperatorKind.Cosh, ("cosh", 1, 1) },
            { NativeOperatorKind.Distribution, ("Distribution", 1, -1) },
            { NativeOperatorKind.Divide, (null, 2, 2) },
            { NativeOperatorKind.Equal, (null, 2, 2) },
            { NativeOperatorKind.Exp, ("exp", 1, 1) },
            { NativeOperatorKind.Exponential, ("Exponential", 1, 2) },
            { NativeOperatorKind.Floor, ("floor", 1, 1) },
            { NativeOperatorKind.Gamma, ("Gamma", 2, 3) },
            { NativeOperatorKind.Geometric, ("Geometric", 1, 1) },
            { NativeOperatorKind.GreaterThan, (null, 2, 2) },
            { NativeOperatorKind.GreaterThanOrEqual, (null, 2, 2) },
            { NativeOperatorKind.If, ("if", 3, 3) },
            { NativeOperatorKind.LessThan, (null, 2, 2) },
            { NativeOperatorKind.LessThanOrEqual, (null, 2, 2) },
            { NativeOperatorKind.Log, ("log", 1, 1) },
            { NativeOperatorKind.Log10, ("log10", 1, 1) },
            { NativeOperatorKind.Log2, ("log2", 1, 1) },
            { NativeOperatorKind.LogNormal, ("LogNormal", 2, 3) },
            { NativeOperatorKind.Max, ("max", 1, -1) },
            { NativeOperatorKind.Min, ("min", 1, -1) },
            { NativeOperatorKind.Mod, ("mod", 2, 2) },
            { NativeOperatorKind.Multiply, (null, 2, 2) },
            { NativeOperatorKind.Negate, (null, 1, 1) },
            { NativeOperatorKind.NegativeBinomial, ("NegativeBinomial", 2, 2) },
            { NativeOperatorKind.NoisyOr, ("NoisyOR", 2, -1) },
            { NativeOperatorKind.Normal, ("Normal", 2, 2) },
            { NativeOperatorKind.Not, ("not", 1, 1) },
            { NativeOperatorKind.NotEqual, (null, 2, 2) },
            { NativeOperatorKind.Or, ("or", 1, -1) },
            { NativeOperatorKind.PERT, ("PERT", 3, 4) },
            { NativeOperatorKind.Poisson, ("Poisson", 1, 1) },
            { NativeOperatorKind.Power, (null, 2, 2) },
            { NativeOperatorKind.Probability, ("Probability", 1, 1) },
            { NativeOperatorKind.Quantile, ("Quantile", 2, 2) },
            { NativeOperatorKind.Sin, ("sin", 1, 1) },
            { NativeOperatorKind.Sinh, ("sinh", 1, 1) },
            { NativeOperatorKind.Sqrt, ("sqrt", 1, 1) },
            { NativeOperatorKind.StateIndex, ("StateIndex", 1, 1) },
            { NativeOperatorKind.Subtract, (null, 2, 2) },
            { NativeOperatorKind.Tan, ("tan", 1, 1) },
            { NativeOperatorKind.Tanh, ("tanh", 1, 1) },
            { NativeOperatorKind.Triangular, ("Triangular", 3, 3) },
            { NativeOperatorKind.Truncate, ("Truncate", 2, 3) },
            { NativeOperatorKind.Uniform, ("Uniform", 2, 2) },
            { NativeOperatorKind.Variance, ("Variance", 1, 1) },
            { NativeOperatorKind.Weibull, ("Weibull", 2, 3) },
        };

        private static readonly Dictionary<string, NativeOperatorKind> functionNames = FunctionNames();

        private static Dictionary<string, NativeOperatorKind> FunctionNames()
        {
            Dictionary<string, NativeOperatorKind> names = new Dictionary<string, NativeOperatorKind>(StringComparer.OrdinalIgnoreCase);
            foreach (KeyValuePair<NativeOperatorKind, (string Name, int Least, int Most)> op in operators)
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
        private static bool ArityFits(NativeOperatorKind op, int count)
        {
            (string Name, int Least, int Most) info = operators[op];
            if (count < info.Least || (info.Most >= 0 && count > info.Most))
            {
                return false;
            }
            return op != NativeOperatorKind.NoisyOr || count % 2 == 0;
        }

        // Writing. Each level of the syntax has a number, loosest first; an operand of a looser
        // level than its place allows is put in parentheses.

        private const int ComparisonLevel = 1;
        private const int DifferenceLevel = 2;
        private const int ProductLevel = 3;
        private const int NegationLevel = 4;
        private const int PowerLevel = 5;
        private const int PrimaryLevel = 6;

        private static string InfixSymbol(NativeOperatorKind op)
        {
            switch (op)
            {
                case NativeOperatorKind.Equal: return "==";
                case NativeOperatorKind.NotEqual: return "!=";
                case NativeOperatorKind.LessThan: return "<";
                case NativeOperatorKind.LessThanOrEqual: return "<=";
                case NativeOperatorKind.GreaterThan: return ">";
                case NativeOperatorKind.GreaterThanOrEqual: return ">=";
                case NativeOperatorKind.Subtract: return "-";
                case NativeOperatorKind.Multiply: return "*";
                case NativeOperatorKind.Divide: return "/";
                case NativeOperatorKind.Power: return "^";
            }
            return null;
        }

        private static int InfixLevel(NativeOperatorKind op)
        {
            switch (op)
            {
                case NativeOperatorKind.Subtract: return DifferenceLevel;
                case NativeOperatorKind.Multiply:
                case NativeOperatorKind.Divide: return ProductLevel;
                case NativeOperatorKind.Power: return PowerLevel;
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
                case NativeOperatorKind.Number:
                    if (e.Number < 0 || (e.Number == 0 && double.IsNegative(e.Number)))
                    {
                        level = NegationLevel;
                    }
                    return double.IsInfinity(e.Number) ? (e.Number < 0 ? "-1e999" : "1e999") : e.Number.ToString("R", CultureInfo.InvariantCulture);
                case NativeOperatorKind.Label:
                    return "\"" + e.Label.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
                case NativeOperatorKind.Boolean:
                    return e.Boolean ? "true" : "false";
                case NativeOperatorKind.Node:
                    return e.Node.Name;
                case NativeOperatorKind.Negate:
                    level = NegationLevel;
                    ExprObj operand = e.Operands[0];
                    return operand.Op == NativeOperatorKind.Number ? "-(" + FormatExpression(operand) + ")" : "-" + Operand(operand, NegationLevel);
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
            public NativeErrorCode Error;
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

            private ParseFailure Failure(NativeErrorCode code, int at, string message)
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
                    return Failure(NativeErrorCode.Syntax, position, "unexpected end of the expression");
                }
                if (text[position] == '+')
                {
                    return Failure(NativeErrorCode.Syntax, position, "'+' is not an operator of expressions");
                }
                return Failure(NativeErrorCode.Syntax, position, "unexpected '" + text[position] + "'");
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
                NativeOperatorKind op;
                if (Accept("==") || Accept("="))
                {
                    op = NativeOperatorKind.Equal;
                }
                else if (Accept("!=") || Accept("<>"))
                {
                    op = NativeOperatorKind.NotEqual;
                }
                else if (Accept("<="))
                {
                    op = NativeOperatorKind.LessThanOrEqual;
                }
                else if (Accept("<"))
                {
                    op = NativeOperatorKind.LessThan;
                }
                else if (Accept(">="))
                {
                    op = NativeOperatorKind.GreaterThanOrEqual;
                }
                else if (Accept(">"))
                {
                    op = NativeOperatorKind.GreaterThan;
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
                    left = Composite(NativeOperatorKind.Subtract, left, Product());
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
                        left = Composite(NativeOperatorKind.Multiply, left, Negation());
                    }
                    else if (Accept("/"))
                    {
                        left = Composite(NativeOperatorKind.Divide, left, Negation());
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
                return Composite(NativeOperatorKind.Negate, Negation());
            }

            private ExprObj Power()
            {
                ExprObj b = Primary();
                if (Accept("^"))
                {
                    return Composite(NativeOperatorKind.Power, b, Negation());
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
                    throw Failure(NativeErrorCode.Syntax, start, "'" + text.Substring(start, position - start) + "' is not a number");
                }
                ExprObj e = new ExprObj();
                e.Op = NativeOperatorKind.Number;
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
                    throw Failure(NativeErrorCode.Syntax, start, "the label has no closing '\"'");
                }
                position++;
                ExprObj e = new ExprObj();
                e.Op = NativeOperatorKind.Label;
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
                    NativeOperatorKind op;
                    if (!functionNames.TryGetValue(name, out op))
                    {
                        throw Failure(NativeErrorCode.Parse, start, "'" + name + "' is not a function");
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
                        throw Failure(NativeErrorCode.Parse, start, "'" + name + "' does not take " + operands.Count + " arguments");
                    }
                    return Composite(op, operands.ToArray());
                }
                ExprObj e = new ExprObj();
                if (string.Equals(name, "true", StringComparison.OrdinalIgnoreCase) || string.Equals(name, "false", StringComparison.OrdinalIgnoreCase))
                {
                    e.Op = NativeOperatorKind.Boolean;
                    e.Boolean = name.Length == 4;
                    return e;
                }
                e.Op = NativeOperatorKind.Node;
                e.Node = NodeByName(network, name);
                if (e.Node == null)
                {
                    throw Failure(NativeErrorCode.Parse, start, "no node is named '" + name + "'");
                }
                return e;
            }

            private static ExprObj Composite(NativeOperatorKind op, params ExprObj[] operands)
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
