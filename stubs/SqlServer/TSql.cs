// Stand-in for SQL Server, used because SQL Server can't be had here.
// Rewrites the few T-SQL forms that MariaDB lacks: [name], "name", TOP n, CAST(x AS VARCHAR/NVARCHAR/BIGINT),
// 'text' + expr concatenation, a space between a function name and its '('. T-SQL string literals know no
// backslash escapes, so backslashes in them are doubled.
using System.Text;

namespace SqlServerStandIn;

static class TSql
{
    enum K { Space, Str, Word, Punct }
    record struct Tok(K Kind, string Text);

    static readonly HashSet<string> Keywords = new(StringComparer.OrdinalIgnoreCase)
    {
        "SELECT", "FROM", "WHERE", "AND", "OR", "NOT", "AS", "ON", "IN", "IS", "LIKE", "BETWEEN", "THEN", "ELSE", "WHEN",
        "END", "BY", "ORDER", "GROUP", "HAVING", "UNION", "EXCEPT", "INTERSECT", "ALL", "DISTINCT", "TOP", "JOIN", "INNER", "OUTER", "CROSS", "INTO", "VALUES", "SET", "UPDATE", "DELETE", "INSERT", "EXISTS", "ASC", "DESC", "LIMIT",
    };
    static readonly Dictionary<string, string> CastTypes = new(StringComparer.OrdinalIgnoreCase)
    { ["VARCHAR"] = "CHAR", ["NVARCHAR"] = "CHAR", ["NCHAR"] = "CHAR", ["BIGINT"] = "SIGNED", ["SMALLINT"] = "SIGNED", ["TINYINT"] = "SIGNED" };

    public static string Rewrite(string sql)
    {
        var t = Lex(sql);
        Casts(t);
        Tops(t);
        for (int i = 1; i + 1 < t.Count; i++) // "CAST (x" -> "CAST(x": MariaDB takes a name before a space as no function
            if (t[i].Kind == K.Space && t[i - 1].Kind == K.Word && !Keywords.Contains(t[i - 1].Text) && Is(t[i + 1], "(")) t[i] = new(K.Space, "");
        var sb = new StringBuilder();
        Emit(t, 0, t.Count, sb);
        return sb.ToString();
    }

    static bool IsWordChar(char c) => char.IsLetterOrDigit(c) || c is '_' or '@' or '#' or '$';

    static List<Tok> Lex(string s)
    {
        var l = new List<Tok>();
        for (int i = 0, j; i < s.Length; i = j)
        {
            char c = s[i], n = i + 1 < s.Length ? s[i + 1] : '\0';
            j = i + 1;
            if (char.IsWhiteSpace(c)) { while (j < s.Length && char.IsWhiteSpace(s[j])) j++; l.Add(new(K.Space, s[i..j])); }
            else if (c == '-' && n == '-') { while (j < s.Length && s[j] != '\n') j++; l.Add(new(K.Space, " ")); }
            else if (c == '/' && n == '*') { j = s.IndexOf("*/", i + 2, StringComparison.Ordinal); j = j < 0 ? s.Length : j + 2; l.Add(new(K.Space, " ")); }
            else if (c == '\'' || (c is 'N' or 'n' && n == '\''))
            {
                j = c == '\'' ? i + 1 : i + 2;
                while (j < s.Length && !(s[j] == '\'' && (j + 1 >= s.Length || s[j + 1] != '\''))) j += s[j] == '\'' ? 2 : 1;
                j = Math.Min(j + 1, s.Length);
                l.Add(new(K.Str, s[i..j].Replace("\\", "\\\\")));
            }
            else if (c is '[' or '"' or '`')
            {
                j = s.IndexOf(c == '[' ? ']' : c, i + 1);
                j = j < 0 ? s.Length : j + 1;
                l.Add(new(K.Word, "`" + s[(i + 1)..(j - 1)].Replace("`", "``") + "`"));
            }
            else if (IsWordChar(c)) { while (j < s.Length && IsWordChar(s[j])) j++; l.Add(new(K.Word, s[i..j])); }
            else l.Add(new(K.Punct, c.ToString()));
        }
        return l;
    }

    static bool Is(Tok t, string w) => t.Kind != K.Str && string.Equals(t.Text, w, StringComparison.OrdinalIgnoreCase);
    static int Next(List<Tok> t, int i, int end) { while (i < end && t[i].Kind == K.Space) i++; return i; }
    static int Prev(List<Tok> t, int i) { while (i >= 0 && t[i].Kind == K.Space) i--; return i; }

    /// <summary>CAST(x AS VARCHAR) and the like: MariaDB's CAST takes CHAR and SIGNED instead.</summary>
    static void Casts(List<Tok> t)
    {
        var inCast = new Stack<bool>();
        for (int i = 0; i < t.Count; i++)
        {
            // Only the AS form is mapped. T-SQL's CONVERT(type, expr[, style]) has no AS, so it
            // passes through as written, although MariaDB's CONVERT takes the expression first and
            // the type second.
            if (Is(t[i], "(")) { int p = Prev(t, i - 1); inCast.Push(p >= 0 && (Is(t[p], "CAST") || Is(t[p], "CONVERT"))); }
            else if (Is(t[i], ")")) { if (inCast.Count > 0) inCast.Pop(); }
            else if (Is(t[i], "AS") && inCast.Count > 0 && inCast.Peek())
            {
                int j = Next(t, i + 1, t.Count);
                if (j < t.Count && t[j].Kind == K.Word && CastTypes.TryGetValue(t[j].Text, out var m)) t[j] = new(K.Word, m);
            }
        }
    }

    /// <summary>SELECT [DISTINCT] TOP n ... becomes SELECT ... LIMIT n; a union member is put in parentheses.</summary>
    static void Tops(List<Tok> t)
    {
        for (int i = 0; i < t.Count; i++)
        {
            if (!Is(t[i], "SELECT")) continue;
            int j = Next(t, i + 1, t.Count);
            if (j < t.Count && (Is(t[j], "DISTINCT") || Is(t[j], "ALL"))) j = Next(t, j + 1, t.Count);
            if (j >= t.Count || !Is(t[j], "TOP")) continue;
            int k = Next(t, j + 1, t.Count), last = k;
            if (k < t.Count && Is(t[k], "(")) { k = Next(t, k + 1, t.Count); last = Next(t, k + 1, t.Count); }
            if (last >= t.Count) continue;
            string n = t[k].Text;
            for (int m = j; m <= last; m++) t[m] = new(K.Space, m == last ? "" : " ");
            int e = last + 1;
            for (int depth = 0; e < t.Count; e++)
            {
                if (Is(t[e], "(")) depth++;
                else if (Is(t[e], ")")) { if (depth-- == 0) break; }
                else if (depth == 0 && (Is(t[e], ";") || Is(t[e], "UNION") || Is(t[e], "EXCEPT") || Is(t[e], "INTERSECT"))) break;
            }
            int p = Prev(t, i - 1);
            bool union = (e < t.Count && t[e].Kind == K.Word) || (p >= 0 && (Is(t[p], "UNION") || Is(t[p], "ALL") || Is(t[p], "EXCEPT") || Is(t[p], "INTERSECT")));
            t.Insert(e, new(K.Punct, " LIMIT " + n + (union ? ") " : " ")));
            if (union) { t.Insert(i, new(K.Punct, "(")); i++; }
        }
    }

    static int Match(List<Tok> t, int i, int end)
    {
        for (int depth = 0; i < end; i++)
            if (Is(t[i], "(")) depth++;
            else if (Is(t[i], ")") && --depth == 0) return i;
        return -1;
    }

    /// <summary>End (exclusive) of the operand starting at i: a literal, a (dotted) name, a call, a (group) or CASE..END; -1 if none.</summary>
    static int Operand(List<Tok> t, int i, int end)
    {
        if (t[i].Kind == K.Str) return i + 1;
        if (Is(t[i], "(")) { int m = Match(t, i, end); return m < 0 ? -1 : m + 1; }
        if (t[i].Kind != K.Word) return -1;
        if (Is(t[i], "CASE"))
        {
            for (int j = i + 1, depth = 1; j < end; j++)
                if (Is(t[j], "CASE")) depth++;
                else if (Is(t[j], "END") && --depth == 0) return j + 1;
            return -1;
        }
        if (Keywords.Contains(t[i].Text)) return -1;
        int k = i + 1;
        while (k + 1 < end && Is(t[k], ".") && t[k + 1].Kind == K.Word) k += 2;
        int p = Next(t, k, end);
        if (p < end && Is(t[p], "(")) { int m = Match(t, p, end); if (m > 0) k = m + 1; }
        return k;
    }

    static bool Stringy(List<Tok> t, int s, int e) =>
        t[s].Kind == K.Str || (Is(t[s], "CAST") && t.Skip(s).Take(e - s).Any(x => Is(x, "CHAR")));

    /// <summary>Writes t[a..b), turning a + chain that holds a string into CONCAT(...).</summary>
    static void Emit(List<Tok> t, int a, int b, StringBuilder sb)
    {
        for (int i = a; i < b;)
        {
            int e = Operand(t, i, b);
            if (e < 0) { sb.Append(t[i].Text); i++; continue; }
            var ops = new List<(int S, int E)> { (i, e) };
            for (int k = e; ;)
            {
                int p = Next(t, k, b);
                if (p >= b || !Is(t[p], "+")) break;
                int q = Next(t, p + 1, b), qe = q < b ? Operand(t, q, b) : -1;
                if (qe < 0) break;
                ops.Add((q, qe)); k = qe;
            }
            // A chain counts as text only from its operands' first tokens: a string literal, or a
            // CAST that holds CHAR. SQL Server uses the operand types instead. So a column or
            // variable holding text plus another one stays MariaDB's numeric +. And 'a' + 1
            // becomes CONCAT, giving 'a1', where SQL Server converts 'a' to int by type precedence
            // and fails. For example, [Name] + ' ' + CAST(Id AS VARCHAR) is written CONCAT(`Name`,
            // ' ', CAST(Id AS CHAR)).
            if (ops.Count > 1 && ops.Any(o => Stringy(t, o.S, o.E)))
            {
                sb.Append("CONCAT(");
                for (int o = 0; o < ops.Count; o++) { if (o > 0) sb.Append(", "); EmitOperand(t, ops[o].S, ops[o].E, sb); }
                sb.Append(')');
                i = ops[^1].E;
            }
            else { EmitOperand(t, i, e, sb); i = e; }
        }
    }

    static void EmitOperand(List<Tok> t, int s, int e, StringBuilder sb)
    {
        if (Is(t[s], "CASE")) { sb.Append(t[s].Text); Emit(t, s + 1, e - 1, sb); sb.Append(t[e - 1].Text); return; }
        for (int i = s; i < e; i++)
        {
            if (!Is(t[i], "(")) { sb.Append(t[i].Text); continue; }
            int m = Match(t, i, e);
            sb.Append('('); Emit(t, i + 1, m, sb); sb.Append(')');
            i = m;
        }
    }
}
