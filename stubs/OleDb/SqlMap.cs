// Stand-in for System.Data.OleDb (Mono's throws "OleDb is not implemented"): maps the SQLOLEDB connection string, the SQL Server SQL the code sends and its errors to MariaDB.
using System.Data.Common;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using MySqlConnector;

namespace System.Data.OleDb
{
    internal static class SqlMap
    {
        const RegexOptions I = RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.Compiled;
        const string Lit = @"N?'(?:[^']|'')*'";
        const string Term = @"(?:" + Lit + @"|[\w.]+(?:\s*\((?:[^()']|" + Lit + @"|\((?:[^()']|" + Lit + @")*\))*\))?)";
        static readonly Regex IfNotExists = new Regex(@"^\s*if\s+not\s+exists\s*\((select\b.*?)\)\s*begin\s+(insert\s+into\s+[^(]+\([^)]*\))\s*values\s*\((.*)\)\s*;?\s*end\s*;?\s*$", I);
        static readonly Regex AlterAdd = new Regex(@"^\s*alter\s+table\s+\S+\s+add\s+(?!\()", I);
        static readonly Regex TopRx = new Regex(@"\bselect\s+(distinct\s+)?top\s*\(?\s*(\d+)\s*\)?\s+", I);
        static readonly Regex LitRx = new Regex(Lit, I);
        static readonly Regex DateLit = new Regex(@"^(N?')(\d{1,2}[/.-](?:\d{1,2}|[a-z]{3,9})[/.-]\d{4}(?: \d{1,2}:\d{2}(?::\d{2}(?:\.\d+)?)?(?: ?[ap]m)?)?)'$", I);
        static readonly Regex TermRx = new Regex(Term, I);
        static readonly string[] Styles = { "103", "%d/%m/%Y", "106", "%d %b %Y" };

        // Each rule: a pattern (never applied inside string literals) and its replacement.
        static readonly Tuple<Regex, Func<Match, string, string>>[] Rules =
        {
            R(@"\[?\bdbo\]?\.", (m, s) => ""),
            R(@"\[([^\[\]']+)\]", (m, s) => "`" + m.Groups[1].Value + "`"),
            R(@"@@servername\b", (m, s) => "@@hostname"),
            R(@"\bidentity\s*\(\s*\d+\s*,\s*\d+\s*\)", (m, s) => "AUTO_INCREMENT" + (s.IndexOf("primary key", StringComparison.OrdinalIgnoreCase) < 0 ? " PRIMARY KEY" : "")),
            R(@"\b(?:non)?clustered\s+", (m, s) => ""),
            R(@"(?<=\))\s*\b(?:include|with)\s*\([^()]*\)", (m, s) => ""),
            R(@"\bn?varchar\s*\(\s*\d{4,}\s*\)|\bntext\b", (m, s) => "text"),
            R(@"\bn(varchar|char)\b", (m, s) => m.Groups[1].Value),
            R(@"\bfloat\b(?!\s*\()", (m, s) => "double"),
            R(@"\bconvert\s*\(\s*n?varchar\s*\(\s*\d+\s*\)\s*,\s*([^,()]+?)\s*,\s*(103|106)\s*\)",
                (m, s) => "DATE_FORMAT(" + m.Groups[1].Value + ",'" + Styles[Array.IndexOf(Styles, m.Groups[2].Value) + 1] + "')"),
            R(Term + @"(?:\s*\+\s*" + Term + ")+", (m, s) =>
            {
                var terms = TermRx.Matches(m.Value).Cast<Match>().Select(x => x.Value).ToList();
                return terms.Any(x => x.EndsWith("'")) ? "CONCAT(" + string.Join(", ", terms) + ")" : m.Value;
            }),
        };

        static Tuple<Regex, Func<Match, string, string>> R(string p, Func<Match, string, string> f)
        {
            return Tuple.Create(new Regex(p + "|(?<q>" + Lit + ")", I), f);
        }

        public static string Translate(string sql)
        {
            if (string.IsNullOrEmpty(sql))
                return sql;
            string s = IfNotExists.Replace(sql, "$2 SELECT $3 FROM DUAL WHERE NOT EXISTS($1)");
            Match a = AlterAdd.Match(s);
            if (a.Success)
                s = a.Value + Regex.Replace(s.Substring(a.Length), @",(?![^(]*\))\s*", ", ADD ");
            foreach (var r in Rules)
            {
                string t = s;
                s = r.Item1.Replace(s, m => m.Groups["q"].Success ? m.Value : r.Item2(m, t));
            }
            s = LitRx.Replace(s, m => FixDate(m.Value).Replace("\\", "\\\\"));
            return Top(s);
        }

        // '5/1/2024 12:00:00 AM' (a DateTime printed in the current culture) -> '2024-05-01 00:00:00'; also for a string parameter's value
        internal static string FixDate(string lit)
        {
            Match m = DateLit.Match(lit);
            DateTime d;
            if (!m.Success || !(DateTime.TryParse(m.Groups[2].Value, CultureInfo.CurrentCulture, DateTimeStyles.None, out d)
                || DateTime.TryParse(m.Groups[2].Value, CultureInfo.InvariantCulture, DateTimeStyles.None, out d)))
                return lit;
            return m.Groups[1].Value + d.ToString(m.Groups[2].Value.Contains(":") ? "yyyy-MM-dd HH:mm:ss" : "yyyy-MM-dd", CultureInfo.InvariantCulture) + "'";
        }

        // SELECT [DISTINCT] TOP n ... -> SELECT [DISTINCT] ... LIMIT n (at the end of the statement or of its parenthesised subquery)
        static string Top(string s)
        {
            for (Match m = TopRx.Match(s); m.Success; m = TopRx.Match(s))
            {
                int depth = 0, i = m.Index + m.Length;
                for (; i < s.Length; i++)
                {
                    if (s[i] == '\'')
                    {
                        i = s.IndexOf('\'', i + 1);
                        if (i < 0)
                        {
                            i = s.Length;
                            break;
                        }
                    }
                    else if (s[i] == '(')
                        depth++;
                    else if (s[i] == ')' && --depth < 0)
                        break;
                }
                string body = s.Substring(m.Index + m.Length, i - m.Index - m.Length).TrimEnd(' ', ';', '\t', '\r', '\n');
                s = s.Substring(0, m.Index) + "SELECT " + m.Groups[1].Value + body + " LIMIT " + m.Groups[2].Value + s.Substring(i);
            }
            return s;
        }

        // Provider=SQLOLEDB;Data Source=HOST,PORT;Initial Catalog=DB;User ID=U;Password=P;... -> MySqlConnector's form
        public static string Connection(string cs)
        {
            var src = new DbConnectionStringBuilder { ConnectionString = cs ?? "" };
            Func<string, string> get = k => src.ContainsKey(k) ? Convert.ToString(src[k]) : null;
            string host = (get("Data Source") ?? get("Server") ?? "127.0.0.1").Split('\\')[0];
            string[] hp = host.Split(',', ':');
            var b = new MySqlConnectionStringBuilder
            {
                Server = hp[0].Trim() == "." || hp[0].Trim() == "(local)" ? "127.0.0.1" : hp[0].Trim(),
                Port = hp.Length > 1 ? uint.Parse(hp[1].Trim()) : 3306,
                Database = get("Initial Catalog") ?? get("Database") ?? "",
                UserID = get("User ID") ?? get("UID") ?? "",
                Password = get("Password") ?? get("PWD") ?? "",
                AllowUserVariables = true,
                ConvertZeroDateTime = true,
                TreatTinyAsBoolean = true,
                CharacterSet = "utf8mb4",
                GuidFormat = MySqlGuidFormat.None,
                IgnoreCommandTransaction = true,
                SslMode = MySqlSslMode.None,
                Pooling = true,
                ConnectionTimeout = 15,
            };
            return b.ConnectionString;
        }

        // A missing table reads as SQL Server's "Invalid object name 'X'." with X as the SQL wrote it.
        public static Exception Error(MySqlException e, string sql)
        {
            string msg = e.Message;
            if (e.Number == 1146)
            {
                string t = Regex.Match(msg, @"Table '(?:[^'.]*\.)?([^']*)'").Groups[1].Value;
                Match w = Regex.Match(sql ?? "", @"(?:\[?dbo\]?\.)?\[?\b" + Regex.Escape(t) + @"\b\]?", RegexOptions.IgnoreCase);
                msg = "Invalid object name '" + (w.Success ? w.Value : t) + "'.";
            }
            return new OleDbException(msg, e);
        }
    }
}
