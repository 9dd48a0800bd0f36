// Stand-in for the Jet engine's SQL dialect (shared/DESIGN.md): rewrites the Jet SQL that the
// program sends into SQLite SQL, covering only the constructs that the program's SQL uses.
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace System.Data.OleDb
{
    internal sealed class JetSql
    {
        private readonly string s;
        private int i;
        private string lastWord = "";

        /// <summary>Number of ? placeholders in the translated text (Jet binds them by position).</summary>
        public int ParameterCount;

        private JetSql(string sql) { s = sql; }

        public static string Translate(string sql, out int parameterCount)
        {
            JetSql t = new JetSql(sql);
            string r = t.Group();
            while (t.i < sql.Length) { t.i++; r += ")" + t.Group(); }
            parameterCount = t.ParameterCount;
            r = Regex.Replace(r, @"(?i)(\bcstr\s*\([^()]*\)\s*=\s*)(\d+)\b", "$1'$2'");
            // Jet compares a number with a numeric text literal as numbers: YEAR(d) ='2026'.
            r = Regex.Replace(r, @"(?i)(\b(?:year|month|day)\s*\([^()]*\)\s*(?:=|<>|<=|>=|<|>)\s*)'(\d+)'", "$1$2");
            // Only user tables appear, each with Type 1 and Flags 0, and only these three columns
            // exist, whereas Jet's MSysObjects also lists queries, system tables and other objects
            // and has more columns.
            r = Regex.Replace(r, @"(?i)\bMSysObjects\b", "(select name as Name, 1 as Type, 0 as Flags from sqlite_master"
                + " where type='table' and name not like 'sqlite_%') as MSysObjects");
            return FixUnion(r);
        }

        // Translates up to the ')' that closes the current group (left unread) or the end.
        private string Group()
        {
            StringBuilder o = new StringBuilder();
            string limit = null;
            while (i < s.Length && s[i] != ')')
            {
                char c = s[i];
                if (c == '\'')
                {
                    // The literal is copied as it stands, so Jet's LIKE wildcards * and ? inside
                    // it are not changed to SQLite's % and _.
                    int j = EndOfLiteral(s, i);
                    string t = o.ToString().TrimEnd();
                    if (t.EndsWith("+")) { o.Length = t.Length - 1; o.Append("||"); }
                    o.Append(s, i, j - i);
                    i = j;
                    int k = SkipSpace(j);
                    // Only a + right before or after a quoted literal becomes SQLite's ||; Jet
                    // also joins two text values with +, but between two columns or expressions
                    // the + stays and SQLite adds them as numbers.
                    if (k < s.Length && s[k] == '+') { o.Append("||"); i = k + 1; }
                }
                else if (c == '(')
                {
                    i++;
                    o.Append('(').Append(Group()).Append(')');
                    i++;
                }
                else if (c == '[')
                {
                    int j = s.IndexOf(']', i);
                    if (j < 0) j = s.Length;
                    string name = s.Substring(i + 1, j - i - 1);
                    int dot = name.IndexOf('.');
                    o.Append(dot < 0 ? "[" + name + "]" : "[" + name.Substring(0, dot) + "].[" + name.Substring(dot + 1) + "]");
                    i = j + 1;
                }
                else if (c == '?' || c == '@')
                {
                    i++;
                    if (c == '@') Word();
                    o.Append('?');
                    ParameterCount++;
                }
                else if (char.IsLetter(c) || c == '_')
                {
                    string w = Word(), lw = w.ToLowerInvariant(), prev = lastWord;
                    lastWord = lw;
                    int k = SkipSpace(i);
                    // TOP n becomes LIMIT n at the end of the same group, but Jet's TOP also
                    // returns the rows tied with the last one on the ORDER BY, and a following
                    // PERCENT is not translated.
                    if (lw == "top" && (prev == "select" || prev == "distinct"))
                    {
                        int j = k;
                        while (j < s.Length && char.IsDigit(s[j])) j++;
                        limit = s.Substring(k, j - k);
                        i = j;
                    }
                    else if (k < s.Length && s[k] == '(' && (lw == "iif" || lw == "isnull"))
                    {
                        i = k + 1;
                        string inner = Group();
                        i++;
                        List<string> a = SplitTopLevel(inner);
                        // IsNull gives 1 or 0 here, whereas Jet gives -1 for True.
                        if (lw == "isnull")
                            o.Append("((").Append(inner).Append(") IS NULL)");
                        else
                            o.Append("(CASE WHEN ").Append(a[0]).Append(" THEN ").Append(a[1])
                             .Append(" ELSE ").Append(a.Count > 2 ? a[2] : "NULL").Append(" END)");
                    }
                    else o.Append(w);
                }
                else
                {
                    // Any other character is copied unchanged apart from the ideographic space,
                    // and other words are copied unchanged too, so Jet's & concatenation reaches
                    // SQLite as bitwise AND, #...# date literals stay as they are and DISTINCTROW
                    // is not translated.
                    o.Append(c == '\u3000' ? ' ' : c);
                    i++;
                }
            }
            if (limit != null) o.Append(" LIMIT ").Append(limit);
            return o.ToString();
        }

        private string Word()
        {
            int j = i;
            while (j < s.Length && (char.IsLetterOrDigit(s[j]) || s[j] == '_')) j++;
            string w = s.Substring(i, j - i);
            i = j;
            return w;
        }

        private int SkipSpace(int k)
        {
            while (k < s.Length && char.IsWhiteSpace(s[k])) k++;
            return k;
        }

        private static int EndOfLiteral(string t, int k)
        {
            for (k++; k < t.Length; k++)
                if (t[k] == '\'')
                {
                    if (k + 1 < t.Length && t[k + 1] == '\'') k++;
                    else return k + 1;
                }
            return t.Length;
        }

        // Calls f(index, depth) for each character outside literals and brackets; f returns the
        // index to continue from.
        private static void Scan(string t, Func<int, int, int> f)
        {
            int depth = 0;
            for (int k = 0; k < t.Length;)
            {
                char c = t[k];
                if (c == '\'') { k = EndOfLiteral(t, k); continue; }
                if (c == '[') { k = t.IndexOf(']', k) < 0 ? t.Length : t.IndexOf(']', k) + 1; continue; }
                if (c == ')') depth--;
                int next = f(k, depth);
                if (c == '(') depth++;
                k = Math.Max(next, k + 1);
            }
        }

        private static List<string> SplitTopLevel(string t)
        {
            List<string> parts = new List<string>();
            int start = 0;
            Scan(t, (k, d) =>
            {
                if (d == 0 && t[k] == ',') { parts.Add(t.Substring(start, k - start)); start = k + 1; }
                return k + 1;
            });
            parts.Add(t.Substring(start));
            return parts;
        }

        // Matches of a keyword pattern at paren depth 0, outside literals.
        private static List<Match> TopLevel(string t, string pattern)
        {
            List<Match> found = new List<Match>();
            Regex re = new Regex(@"\G(?i:" + pattern + @")\b");
            Scan(t, (k, d) =>
            {
                if (d != 0 || (k > 0 && (char.IsLetterOrDigit(t[k - 1]) || t[k - 1] == '_'))) return k + 1;
                Match m = re.Match(t, k);
                if (!m.Success) return k + 1;
                found.Add(m);
                return k + m.Length;
            });
            return found;
        }

        // Jet accepts "a order by x union all (b order by x)" and a lone "(select ...)": SQLite
        // wants bare members and one ORDER BY at the end, which then sorts the whole result.
        private static string FixUnion(string t)
        {
            List<Match> unions = TopLevel(t, @"union(\s+all)?");
            if (unions.Count == 0) return Wrapped(t.Trim()) ? t.Trim().Substring(1, t.Trim().Length - 2) : t;
            StringBuilder o = new StringBuilder();
            int start = 0;
            for (int n = 0; n <= unions.Count; n++)
            {
                int end = n < unions.Count ? unions[n].Index : t.Length;
                string part = t.Substring(start, end - start).Trim();
                if (Wrapped(part)) part = part.Substring(1, part.Length - 2).Trim();
                List<Match> order = TopLevel(part, @"order\s+by");
                if (n < unions.Count && order.Count > 0) part = part.Substring(0, order[0].Index);
                o.Append(part).Append(' ');
                if (n < unions.Count) o.Append(unions[n].Value).Append(' ');
                start = end + (n < unions.Count ? unions[n].Length : 0);
            }
            return o.ToString();
        }

        // True when the text is one parenthesised group, "( ... )".
        private static bool Wrapped(string t)
        {
            int closed = -1;
            Scan(t, (k, d) => { if (t[k] == ')' && d == 0 && closed < 0) closed = k; return k + 1; });
            return t.StartsWith("(") && closed == t.Length - 1;
        }

        /// <summary>
        /// A rewrite for a name that Jet resolves and SQLite does not, from SQLite's error; null if
        /// none applies. Jet lets a select list reuse an alias given earlier in the same list, and
        /// lets the enclosing query name the columns of a derived table "(select T.* ...)" as T.col.
        /// </summary>
        public static string Resolve(string sql, string error)
        {
            Match m = Regex.Match(error, @"no such column: (?:(\w+)\.)?(\w+)");
            if (!m.Success) return null;
            string name = Regex.Escape(m.Groups[2].Value), table = Regex.Escape(m.Groups[1].Value);
            List<int[]> groups = Groups(sql);
            if (!m.Groups[1].Success)
            {
                Match alias = Find(sql, @"\bas\s+\[?" + name + @"\]?(?=\s*(,|from\b))");
                if (alias == null) return null;
                int[] g = Innermost(groups, alias.Index, sql.Length);
                string body = sql.Substring(g[0] + 1, g[1] - g[0] - 1);
                List<Match> sel = TopLevel(body, "select"), from = TopLevel(body, "from");
                if (sel.Count == 0 || from.Count == 0) return null;
                int a = sel[0].Index + sel[0].Length;
                List<string> items = SplitTopLevel(body.Substring(a, from[0].Index - a));
                string def = items.Find(x => Regex.IsMatch(x, @"(?i)\bas\s+\[?" + name + @"\]?\s*$"));
                if (def == null) return null;
                string expr = def.Substring(0, Regex.Match(def, @"(?i)\bas\s+\[?" + name + @"\]?\s*$").Index);
                for (int k = 0; k < items.Count; k++)
                    if (Regex.IsMatch(items[k], @"^\s*\[?" + name + @"\]?\s*$")) items[k] = " " + expr + " as " + m.Groups[2].Value + " ";
                return sql.Substring(0, g[0] + 1 + a) + string.Join(",", items) + sql.Substring(g[0] + 1 + from[0].Index);
            }
            Match star = Find(sql, @"(?<![\w\]])\[?" + table + @"\]?\.\*");
            if (star == null) return null;
            int[] derived = Innermost(groups, star.Index, sql.Length), outer = Innermost(groups, derived[0], sql.Length);
            if (derived[0] < 0) return null;
            Match after = new Regex(@"\G\s*(as\s+)?(\w+)", RegexOptions.IgnoreCase).Match(sql, derived[1] + 1);
            if (!after.Success || Regex.IsMatch(after.Groups[2].Value, @"(?i)^(where|group|order|having|on|union|left|right|inner|join)$"))
                return sql.Insert(derived[1] + 1, " AS " + m.Groups[1].Value);
            Regex qualifier = new Regex(@"(?<![\w\]])\[?" + table + @"\]?\.(?!\*)", RegexOptions.IgnoreCase);
            Func<int, int, string> swap = (from, to) => qualifier.Replace(sql.Substring(from, to - from), after.Groups[2].Value + ".");
            return sql.Substring(0, outer[0] + 1) + swap(outer[0] + 1, derived[0]) + sql.Substring(derived[0], derived[1] + 1 - derived[0])
                   + swap(derived[1] + 1, outer[1]) + sql.Substring(outer[1]);
        }

        // The first match outside literals and brackets.
        private static Match Find(string t, string pattern)
        {
            Regex re = new Regex(@"\G(?i:" + pattern + ")");
            Match found = null;
            Scan(t, (k, d) =>
            {
                if (found == null) { Match x = re.Match(t, k); if (x.Success) found = x; }
                return k + 1;
            });
            return found;
        }

        // Every parenthesised group as {index of '(', index of its ')'}.
        private static List<int[]> Groups(string t)
        {
            List<int[]> all = new List<int[]>();
            Stack<int> open = new Stack<int>();
            Scan(t, (k, d) =>
            {
                if (t[k] == '(') open.Push(k);
                else if (t[k] == ')' && open.Count > 0) all.Add(new[] { open.Pop(), k });
                return k + 1;
            });
            return all;
        }

        // The innermost group around index k, or {-1, length} for the whole text.
        private static int[] Innermost(List<int[]> groups, int k, int length)
        {
            int[] best = null;
            foreach (int[] g in groups)
                if (g[0] < k && k < g[1] && (best == null || g[0] > best[0])) best = g;
            return best ?? new[] { -1, length };
        }

        /// <summary>SELECT cols INTO T FROM ... : returns T and sets select to the plain SELECT.</summary>
        public static string SelectInto(string sql, out string select)
        {
            Match m = Regex.Match(sql, @"^\s*select\s+(.*?)\s+into\s+(\[?\w+\]?)\s+(from\b.*)$",
                RegexOptions.IgnoreCase | RegexOptions.Singleline);
            select = m.Success ? "SELECT " + m.Groups[1].Value + " " + m.Groups[3].Value : sql;
            return m.Success ? m.Groups[2].Value : null;
        }
    }
}
