// Stand-in for SQL Server: speaks TDS to the site's SqlClient and runs the statements on PostgreSQL.
// This file: the few T-SQL -> PostgreSQL rewrites the pages need, applied outside string literals,
// splitting a batch at top-level ';' and turning @name parameters into $n.
using System.Text;

namespace SqlServerStub;

static class TSql
{
    public sealed class Stmt
    {
        public string Sql = "";
        public string Verb = "";                 // first word, lower case
        public readonly List<int> Params = [];   // index into the request's parameters, for $1, $2, ...
    }

    static bool IdChar(char c) => char.IsLetterOrDigit(c) || c is '_' or '@' or '#' or '$' || c > 127;
    static readonly HashSet<string> NoDeleteFrom = ["on", "of", "for", "grant", "revoke", ",", "after", "before", "instead"];

    /// <param name="paramIndex">parameter names (lower case, without '@') to their index in the request</param>
    public static List<Stmt> Translate(string s, IReadOnlyDictionary<string, int> paramIndex)
    {
        var list = new List<Stmt>();
        var sb = new StringBuilder();
        var cur = new Stmt();
        var dollar = new Dictionary<int, int>();
        string prev = "";   // last significant token: lower-case word, "'" for a string literal, or punctuation
        int i = 0, n = s.Length;

        void EndStmt()
        {
            if (sb.ToString().Trim().Length > 0) { cur.Sql = sb.ToString(); list.Add(cur); }
            sb.Clear(); cur = new Stmt(); dollar.Clear(); prev = "";
        }

        while (i < n)
        {
            char c = s[i];
            char next = i + 1 < n ? s[i + 1] : '\0';
            int j;
            if (c is '\'' or '"')
            {
                j = SkipQuoted(s, i, c);
                sb.Append(s, i, j - i); i = j; prev = c == '\'' ? "'" : "ident";
            }
            else if (c == '-' && next == '-' || c == '/' && next == '*')
            {
                j = SkipComment(s, i);
                sb.Append(s, i, j - i); i = j;
            }
            else if (c == '[' && next != ']')
            {
                // [Name] -> "name": ASCII letters lower-cased, the rest kept (CJK names stay as they are)
                var name = new StringBuilder();
                for (j = i + 1; j < n; j++)
                {
                    char d = s[j];
                    if (d == ']') { if (j + 1 < n && s[j + 1] == ']') { name.Append(']'); j++; continue; } j++; break; }
                    name.Append(d is >= 'A' and <= 'Z' ? (char)(d + 32) : d);
                }
                sb.Append('"').Append(name.Replace("\"", "\"\"")).Append('"');
                i = j; prev = "ident";
                if (cur.Verb == "") cur.Verb = "?";
            }
            else if (c == ';') { EndStmt(); i++; }
            else if (c == '+')
            {
                // string concatenation: an operand next to '+' is a string literal
                sb.Append(prev == "'" || NextIsString(s, i + 1) ? "||" : "+");
                // Only a neighbouring string literal turns '+' into '||' here. SQL Server picks
                // concatenation by the operand types, so two string columns or parameters joined
                // by '+' are still sent as '+'.
                i++; prev = "+";
            }
            else if (char.IsAsciiDigit(c))
            {
                j = ScanNumber(s, i);
                sb.Append(s, i, j - i);
                if (j < n && IdChar(s[j]) && s[j] != '$') sb.Append(' ');   // "5or id=5" -> "5 or id=5"
                i = j; prev = "0";
            }
            else if (IdChar(c))
            {
                for (j = i; j < n && IdChar(s[j]); j++) { }
                string w = s[i..j], lw = w.ToLowerInvariant();
                if (cur.Verb == "") cur.Verb = lw;
                if (lw.Length > 1 && lw[0] == '@' && lw[1] != '@' && paramIndex.TryGetValue(lw[1..], out int pi))
                {
                    if (!dollar.TryGetValue(pi, out int k)) { k = dollar.Count + 1; dollar[pi] = k; cur.Params.Add(pi); }
                    sb.Append('$').Append(k);
                }
                else if (lw == "like") sb.Append(w[0] == 'L' ? "ILIKE" : "ilike");
                else if (lw == "delete" && !NoDeleteFrom.Contains(prev) && PeekWord(s, j) is var nw && nw != "from" && nw != "")
                    sb.Append(w).Append(" from");
                else sb.Append(w);
                i = j; prev = lw;
            }
            else
            {
                if (!char.IsWhiteSpace(c)) prev = c.ToString();
                sb.Append(c); i++;
            }
        }
        EndStmt();
        return list;
    }

    static int SkipQuoted(string s, int i, char q)
    {
        for (int j = i + 1; j < s.Length; j++)
            if (s[j] == q) { if (j + 1 < s.Length && s[j + 1] == q) j++; else return j + 1; }
        return s.Length;
    }

    static int SkipComment(string s, int i)
    {
        int j = s[i] == '-' ? s.IndexOf('\n', i) : s.IndexOf("*/", i + 2, StringComparison.Ordinal);
        return j < 0 ? s.Length : s[i] == '-' ? j : j + 2;
    }

    static int SkipSpace(string s, int i)
    {
        while (i < s.Length)
        {
            if (char.IsWhiteSpace(s[i])) i++;
            else if (i + 1 < s.Length && (s[i] == '-' && s[i + 1] == '-' || s[i] == '/' && s[i + 1] == '*')) i = SkipComment(s, i);
            else break;
        }
        return i;
    }

    static bool NextIsString(string s, int i)
    {
        i = SkipSpace(s, i);
        return i < s.Length && (s[i] == '\'' || (s[i] is 'N' or 'n') && i + 1 < s.Length && s[i + 1] == '\'');
    }

    /// <summary>The next word (lower case), "[" or "\"" for a quoted name, "" at the end.</summary>
    static string PeekWord(string s, int i)
    {
        i = SkipSpace(s, i);
        if (i >= s.Length) return "";
        if (s[i] is '[' or '"') return s[i].ToString();
        int j = i;
        while (j < s.Length && IdChar(s[j])) j++;
        return j == i ? s[i].ToString() : s[i..j].ToLowerInvariant();
    }

    static int ScanNumber(string s, int i)
    {
        int n = s.Length, j = i;
        if (s[j] == '0' && j + 1 < n && (s[j + 1] | 0x20) == 'x')
        {
            for (j += 2; j < n && char.IsAsciiHexDigit(s[j]); j++) { }
            return j;
        }
        while (j < n && char.IsAsciiDigit(s[j])) j++;
        if (j < n && s[j] == '.') for (j++; j < n && char.IsAsciiDigit(s[j]); j++) { }
        if (j < n && (s[j] | 0x20) == 'e')
        {
            int k = j + 1;
            if (k < n && s[k] is '+' or '-') k++;
            if (k < n && char.IsAsciiDigit(s[k])) for (j = k; j < n && char.IsAsciiDigit(s[j]); j++) { }
        }
        return j;
    }
}
