// Part of the OracleClient stand-in: maps the Oracle dialect of DIS_SCAN's SQL to PostgreSQL's,
// in this one place, before a statement runs. String literals are kept aside as tokens, so
// nothing inside them is touched.
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace System.Data.OracleClient
{
    internal static class OracleDialect
    {
        private const RegexOptions Options = RegexOptions.IgnoreCase | RegexOptions.Multiline;
        private static readonly Regex Literal = new Regex("'(?:[^']|'')*'");
        private static readonly Regex Token = new Regex("\u0001(\\d+)\u0002");
        private static readonly Regex FromSubquery = new Regex(@"\bFROM\s*\(", Options);

        public static string Translate(string sql)
        {
            List<string> literals = new List<string>();
            string text = Literal.Replace(sql, match =>
            {
                // Oracle reads the empty string as NULL.
                literals.Add(match.Value == "''" ? "NULL" : match.Value);
                return "\u0001" + (literals.Count - 1) + "\u0002";
            });
            text = Decode(text);
            text = Regex.Replace(text, @"\bNVL\s*\(", "COALESCE(", Options);
            text = Regex.Replace(text, @"(?<![\w.])SYSDATE\b", "LOCALTIMESTAMP(0)", Options);
            text = Regex.Replace(text, @"\bMINUS\b", "EXCEPT", Options);
            // Oracle's (+) marks an outer join; deleting it leaves a plain join condition, so rows
            // that Oracle would keep with nulls on the optional side are dropped here.
            text = text.Replace("(+)", "");
            // Unlike Oracle's ROWID, PostgreSQL's ctid changes whenever the row is updated, so a
            // value read earlier matches only while the row is unchanged.
            text = Regex.Replace(text, @"(?<![\w.])ROWID(?=\s*=)", "ctid", Options);
            text = Regex.Replace(text, @"(?<![\w.])ROWID\b", "ctid::text ROWID", Options);
            text = Regex.Replace(text, @"\bVARCHAR2\b", "VARCHAR", Options);
            text = Regex.Replace(text, @"\bNUMBER\s*\(", "NUMERIC(", Options);
            text = Regex.Replace(text, @"\bBLOB\b", "BYTEA", Options);
            text = Regex.Replace(text, @"^(\s*ALTER\s+TABLE\s+\S+\s+)MODIFY\s+(\w+)\s+", "$1ALTER COLUMN $2 TYPE ", Options);
            // Oracle ends a number at a letter ("=0order by"); PostgreSQL 15 wants a space there.
            text = Regex.Replace(text, @"(?<![\w.])(\d+)(?=[A-Za-z_])", "$1 ");
            text = AliasSubqueries(text);
            return Token.Replace(text, match => literals[int.Parse(match.Groups[1].Value)]);
        }

        /// <summary>DECODE(e,s1,r1,...,default) becomes (CASE e WHEN s1 THEN r1 ... ELSE default END).</summary>
        private static string Decode(string text)
        {
            Match decode = Regex.Match(text, @"\bDECODE\s*\(", Options);
            if (!decode.Success) return text;
            List<string> args = new List<string>();
            int depth = 0, from = decode.Index + decode.Length, end = from;
            for (; depth > 0 || text[end] != ')'; end++)
            {
                if (text[end] == '(') depth++;
                else if (text[end] == ')') depth--;
                else if (text[end] == ',' && depth == 0)
                {
                    args.Add(Decode(text.Substring(from, end - from)));
                    from = end + 1;
                }
            }
            args.Add(Decode(text.Substring(from, end - from)));
            StringBuilder caseExpression = new StringBuilder("(CASE ").Append(args[0]);
            int i = 1;
            for (; i + 1 < args.Count; i += 2)
                caseExpression.Append(" WHEN ").Append(args[i]).Append(" THEN ").Append(args[i + 1]);
            if (i < args.Count) caseExpression.Append(" ELSE ").Append(args[i]);
            caseExpression.Append(" END)");
            return text.Substring(0, decode.Index) + caseExpression + Decode(text.Substring(end + 1));
        }

        /// <summary>PostgreSQL wants an alias on a subquery in FROM; Oracle does not.</summary>
        private static string AliasSubqueries(string text)
        {
            int count = 0;
            for (Match from = FromSubquery.Match(text); from.Success; from = FromSubquery.Match(text, from.Index + 1))
            {
                int depth = 0, end = from.Index + from.Length;
                for (; depth > 0 || text[end] != ')'; end++)
                {
                    if (text[end] == '(') depth++;
                    else if (text[end] == ')') depth--;
                }
                if (Regex.IsMatch(text.Substring(end + 1), @"^\s*($|[),]|(WHERE|GROUP|ORDER|UNION|EXCEPT|INTERSECT)\b)", RegexOptions.IgnoreCase))
                    text = text.Insert(end + 1, " SUBQUERY" + ++count);
            }
            return text;
        }
    }
}
