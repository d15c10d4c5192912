// Stand-in for Redemption (RDO): the restriction language of Items.Restrict, MAPITable.ExecSQL and
// ExchangeSynchonizer.SyncItems, evaluated over the saved items. It understands SQL-like conditions on item
// properties: [Name] or "Name" or a bare name (a property of the item, a DASL name, or a user property), compared
// with 'text', numbers, dates in quotes, TRUE/FALSE; operators = <> != < > <= >= LIKE (% and _), IS [NOT] NULL,
// ci_startswith, ci_phrasematch; AND, OR, NOT and parentheses. A leading "@SQL=" is skipped. Keyword lists such as
// Categories match when one of their entries matches.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Redemption
{
    internal abstract class Restriction
    {
        public abstract bool Matches(RDOMail item);

        /// <summary>
        /// The text is parsed into a tree that Matches then tests against each item in this
        /// process, unlike Redemption, which turns the restriction into a MAPI restriction that the
        /// store provider evaluates.
        /// </summary>
        public static Restriction Parse(string text)
        {
            text = (text ?? string.Empty).Trim();
            if (text.StartsWith("@SQL=", StringComparison.OrdinalIgnoreCase))
            {
                text = text.Substring(5);
            }
            var parser = new Parser(Tokenize(text));
            var result = parser.ParseOr();
            if (!parser.AtEnd)
            {
                throw new ArgumentException("Cannot parse the restriction near \"" + parser.Current.Text + "\": " + text);
            }
            return result;
        }

        // ---- tokens -----------------------------------------------------------------------------------------

        internal enum TokenKind
        {
            Word,
            Field,
            Quoted,
            String,
            Number,
            Operator,
            Open,
            Close,
            Comma
        }

        internal sealed class Token
        {
            public TokenKind Kind;
            public string Text;
        }

        private static List<Token> Tokenize(string s)
        {
            var tokens = new List<Token>();
            int i = 0;
            while (i < s.Length)
            {
                char c = s[i];
                if (char.IsWhiteSpace(c))
                {
                    i++;
                }
                else if (c == '(' || c == ')' || c == ',')
                {
                    tokens.Add(new Token { Kind = c == '(' ? TokenKind.Open : c == ')' ? TokenKind.Close : TokenKind.Comma, Text = c.ToString() });
                    i++;
                }
                else if (c == '[')
                {
                    int end = s.IndexOf(']', i + 1);
                    if (end < 0)
                    {
                        throw new ArgumentException("Missing ] in restriction: " + s);
                    }
                    tokens.Add(new Token { Kind = TokenKind.Field, Text = s.Substring(i + 1, end - i - 1) });
                    i = end + 1;
                }
                else if (c == '\'' || c == '"')
                {
                    var sb = new StringBuilder();
                    int j = i + 1;
                    while (true)
                    {
                        if (j >= s.Length)
                        {
                            throw new ArgumentException("Missing closing quote in restriction: " + s);
                        }
                        if (s[j] == c)
                        {
                            if (j + 1 < s.Length && s[j + 1] == c)
                            {
                                sb.Append(c);
                                j += 2;
                                continue;
                            }
                            break;
                        }
                        sb.Append(s[j++]);
                    }
                    tokens.Add(new Token { Kind = c == '\'' ? TokenKind.String : TokenKind.Quoted, Text = sb.ToString() });
                    i = j + 1;
                }
                else if ("=<>!".IndexOf(c) >= 0)
                {
                    string op = i + 1 < s.Length && (s.Substring(i, 2) == "<>" || s.Substring(i, 2) == "<=" || s.Substring(i, 2) == ">=" || s.Substring(i, 2) == "!=")
                        ? s.Substring(i, 2)
                        : c.ToString();
                    tokens.Add(new Token { Kind = TokenKind.Operator, Text = op == "!=" ? "<>" : op });
                    i += op.Length;
                }
                else if (char.IsDigit(c) || (c == '-' && i + 1 < s.Length && char.IsDigit(s[i + 1])))
                {
                    int j = i + 1;
                    while (j < s.Length && (char.IsDigit(s[j]) || s[j] == '.'))
                    {
                        j++;
                    }
                    tokens.Add(new Token { Kind = TokenKind.Number, Text = s.Substring(i, j - i) });
                    i = j;
                }
                else
                {
                    int j = i;
                    while (j < s.Length && !char.IsWhiteSpace(s[j]) && "()[],'\"=<>!".IndexOf(s[j]) < 0)
                    {
                        j++;
                    }
                    tokens.Add(new Token { Kind = TokenKind.Word, Text = s.Substring(i, j - i) });
                    i = j;
                }
            }
            return tokens;
        }

        // ---- parser -----------------------------------------------------------------------------------------

        private sealed class Parser
        {
            private readonly List<Token> tokens;
            private int pos;

            public Parser(List<Token> tokens)
            {
                this.tokens = tokens;
            }

            public bool AtEnd
            {
                get { return pos >= tokens.Count; }
            }

            public Token Current
            {
                get { return AtEnd ? new Token { Kind = TokenKind.Word, Text = string.Empty } : tokens[pos]; }
            }

            private bool IsWord(string word)
            {
                return !AtEnd && tokens[pos].Kind == TokenKind.Word && string.Equals(tokens[pos].Text, word, StringComparison.OrdinalIgnoreCase);
            }

            public Restriction ParseOr()
            {
                var left = ParseAnd();
                while (IsWord("OR"))
                {
                    pos++;
                    left = new Logical(left, ParseAnd(), false);
                }
                return left;
            }

            private Restriction ParseAnd()
            {
                var left = ParseNot();
                while (IsWord("AND"))
                {
                    pos++;
                    left = new Logical(left, ParseNot(), true);
                }
                return left;
            }

            private Restriction ParseNot()
            {
                if (IsWord("NOT"))
                {
                    pos++;
                    return new Not(ParseNot());
                }
                if (!AtEnd && tokens[pos].Kind == TokenKind.Open)
                {
                    pos++;
                    var inner = ParseOr();
                    Expect(TokenKind.Close);
                    return inner;
                }
                return ParseComparison();
            }

            private void Expect(TokenKind kind)
            {
                if (AtEnd || tokens[pos].Kind != kind)
                {
                    throw new ArgumentException("Restriction: expected " + kind + " near \"" + Current.Text + "\"");
                }
                pos++;
            }

            private Restriction ParseComparison()
            {
                var left = ParseOperand(true);
                if (IsWord("IS"))
                {
                    pos++;
                    bool negate = false;
                    if (IsWord("NOT"))
                    {
                        pos++;
                        negate = true;
                    }
                    if (!IsWord("NULL"))
                    {
                        throw new ArgumentException("Restriction: expected NULL after IS");
                    }
                    pos++;
                    Restriction isNull = new Comparison(left, "ISNULL", null);
                    return negate ? new Not(isNull) : isNull;
                }
                string op;
                bool negateLike = false;
                if (IsWord("NOT"))
                {
                    pos++;
                    negateLike = true;
                }
                if (IsWord("LIKE") || IsWord("ci_startswith") || IsWord("ci_phrasematch"))
                {
                    op = tokens[pos].Text.ToLowerInvariant();
                    pos++;
                }
                else if (!negateLike && !AtEnd && tokens[pos].Kind == TokenKind.Operator)
                {
                    op = tokens[pos].Text;
                    pos++;
                }
                else
                {
                    throw new ArgumentException("Restriction: expected an operator near \"" + Current.Text + "\"");
                }
                Restriction comparison = new Comparison(left, op, ParseOperand(false));
                return negateLike ? new Not(comparison) : comparison;
            }

            private Operand ParseOperand(bool leftSide)
            {
                if (AtEnd)
                {
                    throw new ArgumentException("Restriction ends too early");
                }
                var t = tokens[pos++];
                switch (t.Kind)
                {
                    case TokenKind.Field:
                        return new Operand { Field = t.Text };
                    case TokenKind.Quoted:
                        return leftSide || t.Text.IndexOf("schemas", StringComparison.OrdinalIgnoreCase) >= 0 || t.Text.StartsWith("urn:", StringComparison.OrdinalIgnoreCase)
                            ? new Operand { Field = t.Text }
                            : new Operand { Literal = t.Text };
                    case TokenKind.String:
                        return new Operand { Literal = t.Text };
                    case TokenKind.Number:
                        return new Operand { Literal = double.Parse(t.Text, CultureInfo.InvariantCulture) };
                    case TokenKind.Word:
                        if (string.Equals(t.Text, "TRUE", StringComparison.OrdinalIgnoreCase))
                        {
                            return new Operand { Literal = true };
                        }
                        if (string.Equals(t.Text, "FALSE", StringComparison.OrdinalIgnoreCase))
                        {
                            return new Operand { Literal = false };
                        }
                        if (string.Equals(t.Text, "NULL", StringComparison.OrdinalIgnoreCase))
                        {
                            return new Operand();
                        }
                        return new Operand { Field = t.Text };
                    default:
                        throw new ArgumentException("Restriction: unexpected \"" + t.Text + "\"");
                }
            }
        }

        // ---- nodes ------------------------------------------------------------------------------------------

        private sealed class Logical : Restriction
        {
            private readonly Restriction left;
            private readonly Restriction right;
            private readonly bool and;

            public Logical(Restriction left, Restriction right, bool and)
            {
                this.left = left;
                this.right = right;
                this.and = and;
            }

            public override bool Matches(RDOMail item)
            {
                return and ? left.Matches(item) && right.Matches(item) : left.Matches(item) || right.Matches(item);
            }
        }

        private sealed class Not : Restriction
        {
            private readonly Restriction inner;

            public Not(Restriction inner)
            {
                this.inner = inner;
            }

            public override bool Matches(RDOMail item)
            {
                return !inner.Matches(item);
            }
        }

        private sealed class Operand
        {
            public string Field;
            public object Literal;

            public object Value(RDOMail item)
            {
                return Field == null ? Literal : PropValues.Normalize(item.GetFilterValue(Field));
            }

            public bool IsKeywordList
            {
                get { return Field != null && (Field.EndsWith("Categories", StringComparison.OrdinalIgnoreCase) || Field.EndsWith("Keywords", StringComparison.OrdinalIgnoreCase)); }
            }
        }

        private sealed class Comparison : Restriction
        {
            private readonly Operand left;
            private readonly string op;
            private readonly Operand right;

            public Comparison(Operand left, string op, Operand right)
            {
                this.left = left;
                this.op = op;
                this.right = right;
            }

            public override bool Matches(RDOMail item)
            {
                object l = left.Value(item);
                if (op == "ISNULL")
                {
                    return l == null || (l is string s && s.Length == 0);
                }
                object r = right.Value(item);
                IEnumerable<object> values;
                if (l is string[] list)
                {
                    values = list;
                }
                else if (l is string text && left.IsKeywordList && (op == "=" || op == "<>"))
                {
                    values = text.Split(new[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries).Select(v => v.Trim());
                }
                else
                {
                    values = new[] { l };
                }
                if (op == "<>")
                {
                    return !values.Any(v => Test(v, "=", r));
                }
                return values.Any(v => Test(v, op, r));
            }

            private static bool Test(object l, string op, object r)
            {
                switch (op)
                {
                    case "like":
                        return Like(Text(l), Text(r));
                    case "ci_startswith":
                        return Text(l).StartsWith(Text(r), StringComparison.OrdinalIgnoreCase);
                    case "ci_phrasematch":
                        return Text(l).IndexOf(Text(r), StringComparison.OrdinalIgnoreCase) >= 0;
                }
                if (l == null || r == null)
                {
                    bool equal = (l == null || Text(l).Length == 0) && (r == null || Text(r).Length == 0);
                    return op == "=" ? equal : false;
                }
                int? cmp = Compare(l, r);
                if (cmp == null)
                {
                    return false;
                }
                switch (op)
                {
                    case "=":
                        return cmp == 0;
                    case "<":
                        return cmp < 0;
                    case ">":
                        return cmp > 0;
                    case "<=":
                        return cmp <= 0;
                    case ">=":
                        return cmp >= 0;
                    default:
                        throw new ArgumentException("Restriction: unknown operator " + op);
                }
            }

            private static string Text(object v)
            {
                return v == null ? string.Empty : v is byte[] b ? StoreRoot.ToHex(b) : Convert.ToString(v, CultureInfo.InvariantCulture);
            }

            private static int? Compare(object l, object r)
            {
                if (l is DateTime || r is DateTime)
                {
                    DateTime? a = ToDate(l);
                    DateTime? b = ToDate(r);
                    return a.HasValue && b.HasValue ? a.Value.CompareTo(b.Value) : (int?)null;
                }
                if (l is bool || r is bool)
                {
                    bool? a = ToBool(l);
                    bool? b = ToBool(r);
                    return a.HasValue && b.HasValue ? a.Value.CompareTo(b.Value) : (int?)null;
                }
                if (IsNumber(l) || IsNumber(r))
                {
                    if (double.TryParse(Text(l), NumberStyles.Float, CultureInfo.InvariantCulture, out double a)
                        && double.TryParse(Text(r), NumberStyles.Float, CultureInfo.InvariantCulture, out double b))
                    {
                        return a.CompareTo(b);
                    }
                }
                return string.Compare(Text(l), Text(r), StringComparison.OrdinalIgnoreCase);
            }

            private static bool IsNumber(object v)
            {
                return v is int || v is long || v is double || v is decimal;
            }

            private static DateTime? ToDate(object v)
            {
                if (v is DateTime d)
                {
                    return d;
                }
                string s = Text(v);
                if (DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out DateTime parsed)
                    || DateTime.TryParse(s, CultureInfo.CurrentCulture, DateTimeStyles.AllowWhiteSpaces, out parsed))
                {
                    return parsed;
                }
                return null;
            }

            private static bool? ToBool(object v)
            {
                if (v is bool b)
                {
                    return b;
                }
                string s = Text(v).Trim();
                if (s == "1" || string.Equals(s, "true", StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
                if (s == "0" || string.Equals(s, "false", StringComparison.OrdinalIgnoreCase))
                {
                    return false;
                }
                return null;
            }

            private static bool Like(string text, string pattern)
            {
                var regex = new StringBuilder("^");
                foreach (char c in pattern)
                {
                    regex.Append(c == '%' || c == '*' ? ".*" : c == '_' ? "." : Regex.Escape(c.ToString()));
                }
                regex.Append('$');
                return Regex.IsMatch(text, regex.ToString(), RegexOptions.IgnoreCase | RegexOptions.Singleline);
            }
        }
    }
}
