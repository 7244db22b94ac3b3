// Stand-in for the ERP's SQL Server engine: runs the T-SQL the program sends on a SQLite database.
// A tokenizer plus targeted rewrites (TOP, ISNULL, CONVERT, string +, WITH (NOLOCK), ...); control flow
// (IF [NOT] EXISTS / BEGIN ... END / ELSE) and DDL (CREATE TABLE, ALTER TABLE, sp_rename) are run here.
// Names are matched case-insensitively (Unicode case folding) and accent-sensitively; text comparisons
// use the TSQLCI collation (case-insensitive, trailing spaces ignored).
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

enum TK { Word, QIdent, Str, Num, Param, Var, Op, Raw }

class Tok
{
    public TK K; public string T;
    public Tok(TK k, string t) { K = k; T = t; }
    public bool Is(string w) => K == TK.Word && string.Equals(T, w, StringComparison.OrdinalIgnoreCase);
    public bool IsOp(string o) => K == TK.Op && T == o;
    public bool IsName => K == TK.QIdent || (K == TK.Word && !Sql.Keywords.Contains(T));
}

class SqlError : Exception
{
    public int Number; public byte Class;
    public SqlError(int number, string message, byte cls = 16) : base(message) { Number = number; Class = cls; }
}

/// <summary>One column of a result: its name and the declared T-SQL type when it comes from a table column.</summary>
record ResultColumn(string Name, string DeclType);
class Result
{
    public List<ResultColumn> Columns; public List<object[]> Rows;   // null Columns: no result set
    public int Count = -1; public ushort CurCmd;                     // DONE row count (-1: none)
}

static class Sql
{
    public static readonly HashSet<string> Keywords = new(StringComparer.OrdinalIgnoreCase) {
        "SELECT","FROM","WHERE","AND","OR","NOT","NULL","IS","IN","AS","ON","JOIN","INNER","LEFT","RIGHT","OUTER",
        "CROSS","FULL","ORDER","BY","GROUP","HAVING","ASC","DESC","DISTINCT","ALL","INTO","VALUES","SET","UPDATE",
        "DELETE","INSERT","CASE","WHEN","THEN","ELSE","END","LIKE","BETWEEN","EXISTS","UNION","EXCEPT","INTERSECT",
        "TOP","LIMIT","OFFSET","ESCAPE","COLLATE","DEFAULT","TABLE","IF","BEGIN","EXEC","EXECUTE","CREATE","ALTER",
        "DROP","ADD","COLUMN","CONSTRAINT","PRIMARY","KEY","UNIQUE","WITH","DECLARE","USE","PRINT","TRUNCATE",
        "GO","RETURN","WHILE","PERCENT","CAST","CONVERT" };

    public static string Fold(string s) => s.ToUpperInvariant();

    // ---------------------------------------------------------------- tokenizer
    public static List<Tok> Tokenize(string s)
    {
        var l = new List<Tok>(); int i = 0, n = s.Length;
        while (i < n)
        {
            char c = s[i];
            if (char.IsWhiteSpace(c)) { i++; continue; }
            if (c == '-' && i + 1 < n && s[i + 1] == '-') { while (i < n && s[i] != '\n') i++; continue; }
            if (c == '/' && i + 1 < n && s[i + 1] == '*') { int e = s.IndexOf("*/", i + 2); i = e < 0 ? n : e + 2; continue; }
            if (c == '\'' || ((c == 'N' || c == 'n') && i + 1 < n && s[i + 1] == '\''))
            {
                if (c != '\'') i++;
                var sb = new StringBuilder(); i++;
                while (i < n) { if (s[i] == '\'') { if (i + 1 < n && s[i + 1] == '\'') { sb.Append('\''); i += 2; continue; } i++; break; } sb.Append(s[i++]); }
                l.Add(new Tok(TK.Str, sb.ToString())); continue;
            }
            if (c == '[' || c == '"')
            {
                char close = c == '[' ? ']' : '"'; var sb = new StringBuilder(); i++;
                while (i < n) { if (s[i] == close) { if (i + 1 < n && s[i + 1] == close) { sb.Append(close); i += 2; continue; } i++; break; } sb.Append(s[i++]); }
                l.Add(new Tok(TK.QIdent, sb.ToString())); continue;
            }
            if (char.IsDigit(c) || (c == '.' && i + 1 < n && char.IsDigit(s[i + 1])))
            {
                int st = i; while (i < n && (char.IsDigit(s[i]) || s[i] == '.')) i++;
                if (i < n && (s[i] == 'e' || s[i] == 'E') && i + 1 < n && (char.IsDigit(s[i + 1]) || s[i + 1] == '-' || s[i + 1] == '+')) { i += 2; while (i < n && char.IsDigit(s[i])) i++; }
                l.Add(new Tok(TK.Num, s.Substring(st, i - st))); continue;
            }
            if (c == '@' || char.IsLetter(c) || c == '_' || c == '#')
            {
                int st = i; i++;
                if (c == '@' && i < n && s[i] == '@') i++;
                while (i < n && (char.IsLetterOrDigit(s[i]) || s[i] == '_' || s[i] == '$' || s[i] == '#' || s[i] == '@')) i++;
                string w = s.Substring(st, i - st);
                l.Add(new Tok(w.StartsWith("@@") ? TK.Var : w[0] == '@' ? TK.Param : TK.Word, w)); continue;
            }
            string two = i + 1 < n ? s.Substring(i, 2) : "";
            if (two is "<>" or "!=" or "<=" or ">=" or "+=" or "-=" or "*=" or "/=" or "||") { l.Add(new Tok(TK.Op, two)); i += 2; continue; }
            l.Add(new Tok(TK.Op, c.ToString())); i++;
        }
        return l;
    }

    public static int Match(List<Tok> t, int open)   // index of the ')' closing t[open]
    {
        int d = 0;
        for (int i = open; i < t.Count; i++)
        {
            if (t[i].IsOp("(")) d++;
            else if (t[i].IsOp(")") && --d == 0) return i;
        }
        throw new SqlError(102, "Incorrect syntax near '('.", 15);
    }

    // ---------------------------------------------------------------- batch structure
    public abstract class Node { }
    public class Simple : Node { public List<Tok> T; }
    public class Block : Node { public List<Node> Items = new(); }
    public class If : Node { public List<Tok> Cond; public Node Then, Else; }

    public class Parser
    {
        readonly List<Tok> t; int p;
        public Parser(List<Tok> toks) { t = toks; }
        public List<Node> ParseAll() { var l = ParseList(false); return l; }

        List<Node> ParseList(bool inBlock)
        {
            var l = new List<Node>();
            while (p < t.Count)
            {
                if (t[p].IsOp(";")) { p++; continue; }
                if (inBlock && t[p].Is("END")) return l;
                if (t[p].Is("END") || t[p].Is("ELSE")) throw new SqlError(156, $"Incorrect syntax near the keyword '{t[p].T.ToUpperInvariant()}'.", 15);
                l.Add(ParseStatement());
            }
            if (inBlock) throw new SqlError(102, "Incorrect syntax near 'END'.", 15);
            return l;
        }

        Node ParseStatement()
        {
            while (p < t.Count && t[p].IsOp(";")) p++;
            if (p >= t.Count) throw new SqlError(102, "Incorrect syntax near the end of the batch.", 15);
            if (t[p].Is("IF"))
            {
                p++; int st = p; Collect("IF");
                var node = new If { Cond = t.GetRange(st, p - st) };
                node.Then = ParseStatement();
                int save = p; while (p < t.Count && t[p].IsOp(";")) p++;
                if (p < t.Count && t[p].Is("ELSE")) { p++; node.Else = ParseStatement(); } else p = save;
                return node;
            }
            if (t[p].Is("BEGIN") && !(p + 1 < t.Count && (t[p + 1].Is("TRAN") || t[p + 1].Is("TRANSACTION"))))
            {
                p++; var b = new Block { Items = ParseList(true) }; p++; return b;
            }
            int s = p; string first = t[p].T.ToUpperInvariant(); p++;
            Collect(first);
            return new Simple { T = t.GetRange(s, p - s) };
        }

        // Advances p to the end of the current statement (or IF condition).
        void Collect(string first)
        {
            int depth = 0, caseDepth = 0; bool values = false;
            while (p < t.Count)
            {
                var k = t[p];
                if (k.IsOp("(")) depth++;
                else if (k.IsOp(")")) depth--;
                else if (depth == 0)
                {
                    if (k.IsOp(";")) return;
                    if (k.Is("CASE")) caseDepth++;
                    else if (k.Is("END") && caseDepth > 0) caseDepth--;
                    else if (k.Is("VALUES")) values = true;
                    else if (caseDepth == 0 && IsStarter(p, first, values)) return;
                }
                p++;
            }
        }

        bool IsStarter(int i, string first, bool values)
        {
            var k = t[i]; if (k.K != TK.Word) return false;
            string w = k.T.ToUpperInvariant();
            string prev = i > 0 && t[i - 1].K == TK.Word ? t[i - 1].T.ToUpperInvariant() : "";
            string next = i + 1 < t.Count && t[i + 1].K == TK.Word ? t[i + 1].T.ToUpperInvariant() : "";
            switch (w)
            {
                case "SELECT": return !(prev is "UNION" or "ALL" or "EXCEPT" or "INTERSECT") && !((first == "INSERT" && !values) || first == "CREATE");
                case "SET": return first != "UPDATE" && first != "ALTER";
                case "UPDATE": case "DELETE": return prev != "ON" && prev != "FOR";
                case "ALTER": return next is "TABLE" or "VIEW" or "PROCEDURE" or "FUNCTION" or "INDEX";
                case "DROP": return next is "TABLE" or "VIEW" or "INDEX" or "PROCEDURE" or "FUNCTION" or "TRIGGER";
                case "IF": return prev != "TABLE" && prev != "VIEW" && prev != "INDEX";
                case "INSERT": case "CREATE": case "EXEC": case "EXECUTE": case "BEGIN": case "END": case "ELSE":
                case "DECLARE": case "USE": case "PRINT": case "TRUNCATE": case "WHILE": case "RETURN": return true;
            }
            return false;
        }
    }

    // ---------------------------------------------------------------- type helpers
    public static string BaseType(string decl)
    {
        if (string.IsNullOrEmpty(decl)) return "";
        int i = decl.IndexOf('('); string b = (i < 0 ? decl : decl.Substring(0, i)).Trim().ToLowerInvariant();
        return b == "integer" ? "int" : b;
    }
    public static int[] TypeArgs(string decl)
    {
        int i = decl?.IndexOf('(') ?? -1; if (i < 0) return Array.Empty<int>();
        return decl.Substring(i + 1).TrimEnd(')', ' ').Split(',').Select(x => int.TryParse(x.Trim(), out var v) ? v : 0).ToArray();
    }
    public static bool IsTextType(string decl) => BaseType(decl) is "char" or "varchar" or "nchar" or "nvarchar" or "text" or "ntext" or "sysname" or "uniqueidentifier" or "xml";

    public static object CharMaxLength(string decl)
    {
        string b = BaseType(decl);
        if (b == "text") return 2147483647L;
        if (b == "ntext") return 1073741823L;
        if (b is not ("char" or "varchar" or "nchar" or "nvarchar" or "binary" or "varbinary")) return null;
        var a = TypeArgs(decl); return a.Length > 0 ? a[0] : 1L;
    }

    public static string FormatDate(DateTime d) => d.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);

    public static bool TryDate(object v, out DateTime d)
    {
        d = default;
        return v is string s && DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out d);
    }

    static readonly Dictionary<string, Regex> likeCache = new();
    public static bool Like(string value, string pattern)
    {
        Regex re;
        lock (likeCache)
            if (!likeCache.TryGetValue(pattern, out re))
            {
                var sb = new StringBuilder("^");
                for (int i = 0; i < pattern.Length; i++)
                {
                    char c = pattern[i];
                    if (c == '%') sb.Append(".*");
                    else if (c == '_') sb.Append('.');
                    else if (c == '[' && pattern.IndexOf(']', i + 1) > i)
                    {
                        int e = pattern.IndexOf(']', i + 1); string cls = pattern.Substring(i + 1, e - i - 1);
                        bool neg = cls.StartsWith("^"); if (neg) cls = cls.Substring(1);
                        sb.Append(neg ? "[^" : "[").Append(cls.Replace("\\", "\\\\")).Append(']'); i = e;
                    }
                    else sb.Append(Regex.Escape(c.ToString()));
                }
                likeCache[pattern] = re = new Regex(sb.Append('$').ToString(), RegexOptions.IgnoreCase | RegexOptions.CultureInvariant | RegexOptions.Singleline);
            }
        return re.IsMatch(value);
    }
}

/// <summary>One client connection's view of one database file.</summary>
class Session : IDisposable
{
    public readonly SqliteConnection Db;
    SqliteTransaction tx;
    public bool InTransaction => tx != null;
    Dictionary<string, object> args = new();   // folded @name -> value (without '@')
    long schemaVersion = -1;
    readonly Dictionary<string, string> names = new();              // folded table/column name -> spelling
    readonly Dictionary<string, string> colTypes = new();           // folded column name -> declared type
    readonly Dictionary<string, Dictionary<string, string>> tableCols = new(); // folded table -> folded col -> decl
    readonly Dictionary<string, string> tableNames = new();         // folded table -> spelling

    public Session(string path)
    {
        Db = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = path, Pooling = false, DefaultTimeout = 30 }.ToString());
        Db.Open();
        Db.CreateCollation("TSQLCI", (a, b) => string.Compare(a.TrimEnd(' '), b.TrimEnd(' '), StringComparison.OrdinalIgnoreCase));
        Db.CreateFunction("like", (string p, string v) => p == null || v == null ? (bool?)null : Sql.Like(v, p));
        Db.CreateFunction("tsql_len", (object v) => v == null ? (long?)null : (long)Str(v).TrimEnd(' ').Length);
        // A negative length gives an empty string here because of the clamp, unlike SQL Server,
        // whose LEFT and RIGHT raise an invalid length error.
        Db.CreateFunction("tsql_left", (object v, long n) => v == null ? null : Str(v).Substring(0, (int)Math.Clamp(n, 0, Str(v).Length)));
        Db.CreateFunction("tsql_right", (object v, long n) => { if (v == null) return null; var s = Str(v); int k = (int)Math.Clamp(n, 0, s.Length); return s.Substring(s.Length - k); });
        Db.CreateFunction("tsql_upper", (object v) => v == null ? null : Str(v).ToUpperInvariant());
        Db.CreateFunction("tsql_lower", (object v) => v == null ? null : Str(v).ToLowerInvariant());
        // Returns formatted text rather than a datetime value, and SQLite calls it again on each
        // evaluation, whereas SQL Server treats GETDATE as a constant within one query.
        Db.CreateFunction("tsql_getdate", () => Sql.FormatDate(DateTime.Now), isDeterministic: false);
        // Strings such as a lone '$', '+' or '.' give 0 here because double parsing refuses them,
        // while SQL Server's ISNUMERIC returns 1 for them.
        Db.CreateFunction("tsql_isnumeric", (object v) => v is long or double ? 1L : v is string s && s.Trim().Length > 0 &&
            double.TryParse(s.Trim(), NumberStyles.Float | NumberStyles.AllowThousands | NumberStyles.AllowCurrencySymbol, CultureInfo.InvariantCulture, out _) ? 1L : 0L);
        Db.CreateFunction("tsql_concat", (object[] a) => string.Concat(a.Select(x => x == null ? "" : Str(x))));
        Db.CreateFunction("tsql_charindex", (object find, object v) => find == null || v == null ? (long?)null : Str(v).IndexOf(Str(find), StringComparison.OrdinalIgnoreCase) + 1L);
        Db.CreateFunction("tsql_str", (object v) => v == null ? null : Str(v));
        Db.CreateFunction("fn_zeros", (object v, long width) =>
        {
            if (v == null) return null;
            string s = v is double d ? ((long)d).ToString(CultureInfo.InvariantCulture) : Str(v).Trim();
            return s.PadLeft((int)width, '0');
        });
        Db.CreateFunction("tsql_datatype", (string decl) => Sql.BaseType(decl));
        Db.CreateFunction("tsql_charlen", (string decl) => Sql.CharMaxLength(decl));
        Db.CreateFunction("tsql_precision", (string decl) => Sql.BaseType(decl) switch
        {
            "int" => 10L, "bigint" => 19L, "smallint" => 5L, "tinyint" => 3L, "float" => 53L, "real" => 24L, "money" => 19L,
            "decimal" or "numeric" => (long?)(Sql.TypeArgs(decl).Length > 0 ? Sql.TypeArgs(decl)[0] : 18), _ => null
        });
        Db.CreateFunction("tsql_scale", (string decl) => Sql.BaseType(decl) switch
        {
            "int" or "bigint" or "smallint" or "tinyint" => 0L, "money" => 4L,
            "decimal" or "numeric" => (long?)(Sql.TypeArgs(decl).Length > 1 ? Sql.TypeArgs(decl)[1] : 0), _ => null
        });
        // Only tables are listed, TABLE_SCHEMA is fixed to 'dbo' and there is no TABLE_CATALOG
        // column, whereas SQL Server's INFORMATION_SCHEMA.COLUMNS also lists view columns and has
        // a catalog column.
        Run("CREATE TEMP VIEW INFORMATION_SCHEMA_COLUMNS AS SELECT 'dbo' AS TABLE_SCHEMA, m.name COLLATE TSQLCI AS TABLE_NAME, " +
            "p.name COLLATE TSQLCI AS COLUMN_NAME, p.cid + 1 AS ORDINAL_POSITION, p.dflt_value AS COLUMN_DEFAULT, " +
            "CASE WHEN p.\"notnull\" OR p.pk THEN 'NO' ELSE 'YES' END AS IS_NULLABLE, tsql_datatype(p.type) AS DATA_TYPE, " +
            "tsql_charlen(p.type) AS CHARACTER_MAXIMUM_LENGTH, tsql_precision(p.type) AS NUMERIC_PRECISION, tsql_scale(p.type) AS NUMERIC_SCALE " +
            "FROM main.sqlite_master m JOIN pragma_table_info(m.name) p WHERE m.type = 'table' AND m.name NOT LIKE 'sqlite%' AND substr(m.name, 1, 4) <> 'sys_'");
    }

    static string Str(object v) => v switch
    {
        string s => s, double d => d.ToString(CultureInfo.InvariantCulture), byte[] b => Convert.ToHexString(b),
        _ => Convert.ToString(v, CultureInfo.InvariantCulture)
    };

    public void Dispose() { try { tx?.Rollback(); } catch { } Db.Dispose(); }

    // ---------------------------------------------------------------- transactions (TDS transaction manager)
    public void Begin() { if (tx == null) tx = Db.BeginTransaction(); }
    public void Commit() { tx?.Commit(); tx = null; }
    public void Rollback() { tx?.Rollback(); tx = null; }

    // ---------------------------------------------------------------- schema cache
    void LoadSchema()
    {
        long v = (long)Scalar("PRAGMA schema_version");
        if (v == schemaVersion) return;
        names.Clear(); colTypes.Clear(); tableCols.Clear(); tableNames.Clear();
        var tables = new List<string>();
        using (var r = Cmd("SELECT name FROM sqlite_master WHERE type IN ('table','view') AND name NOT LIKE 'sqlite%'").ExecuteReader())
            while (r.Read()) tables.Add(r.GetString(0));
        foreach (var t in tables)
        {
            names.TryAdd(Sql.Fold(t), t); tableNames[Sql.Fold(t)] = t;
            var cols = tableCols[Sql.Fold(t)] = new Dictionary<string, string>();
            using var r = Cmd($"SELECT name, type FROM pragma_table_info('{t.Replace("'", "''")}')").ExecuteReader();
            while (r.Read())
            {
                string c = r.GetString(0), ty = r.IsDBNull(1) ? "" : r.GetString(1), f = Sql.Fold(c);
                names.TryAdd(f, c); colTypes.TryAdd(f, ty); cols[f] = c + "\u0001" + ty;
            }
        }
        names["INFORMATION_SCHEMA_COLUMNS"] = "INFORMATION_SCHEMA_COLUMNS";
        schemaVersion = v;
    }

    string TableName(string n) => tableNames.TryGetValue(Sql.Fold(n), out var s) ? s : throw new SqlError(208, $"Invalid object name '{n}'.");
    (string name, string type)? Column(string table, string col)
    {
        if (tableCols.TryGetValue(Sql.Fold(table), out var cols) && cols.TryGetValue(Sql.Fold(col), out var v))
        { var p = v.Split('\u0001'); return (p[0], p[1]); }
        return null;
    }

    // ---------------------------------------------------------------- running SQLite
    SqliteCommand Cmd(string sql)
    {
        var c = Db.CreateCommand(); c.CommandText = sql; c.Transaction = tx; return c;
    }
    object Scalar(string sql, List<object> bind = null)
    {
        using var c = Cmd(sql); Bind(c, bind); return c.ExecuteScalar();
    }
    void Run(string sql) { using var c = Cmd(sql); c.ExecuteNonQuery(); }
    static void Bind(SqliteCommand c, List<object> bind)
    {
        if (bind == null) return;
        for (int i = 0; i < bind.Count; i++) c.Parameters.AddWithValue("@p" + i, bind[i] ?? DBNull.Value);
    }

    static SqlError Map(SqliteException e)
    {
        string m = e.Message.Replace("SQLite Error " + e.SqliteErrorCode + ": ", "").Trim('\'', ' ', '.');
        Match x;
        if ((x = Regex.Match(m, "no such table: (?:main\\.)?(.+)")).Success) return new SqlError(208, $"Invalid object name '{x.Groups[1].Value}'.");
        if ((x = Regex.Match(m, "no such column: \"?([^\"]+?)\"?( - should.*)?$")).Success) return new SqlError(207, $"Invalid column name '{x.Groups[1].Value}'.");
        if ((x = Regex.Match(m, "table \"?.+?\"? has no column named (.+)$")).Success) return new SqlError(207, $"Invalid column name '{x.Groups[1].Value}'.");
        if ((x = Regex.Match(m, "CHECK constraint failed: conv_(.+?)_(.+)$")).Success)
            return new SqlError(245, $"Conversion failed when converting the value for column '{x.Groups[2].Value}' to data type {x.Groups[1].Value}.");
        if ((x = Regex.Match(m, "NOT NULL constraint failed: (.+)\\.(.+)")).Success)
            return new SqlError(515, $"Cannot insert the value NULL into column '{x.Groups[2].Value}', table '{x.Groups[1].Value}'; column does not allow nulls. INSERT fails.");
        // Every UNIQUE failure becomes error 2627, while SQL Server reports a unique index
        // violation as 2601 and names the violated constraint or index in its message.
        if (m.Contains("UNIQUE constraint failed")) return new SqlError(2627, "Violation of UNIQUE KEY constraint. Cannot insert duplicate key. " + m, 14);
        if ((x = Regex.Match(m, "duplicate column name: (.+)")).Success) return new SqlError(2705, $"Column names in each table must be unique. Column name '{x.Groups[1].Value}' is specified more than once.");
        if ((x = Regex.Match(m, "table \"?(.+?)\"? already exists")).Success) return new SqlError(2714, $"There is already an object named '{x.Groups[1].Value}' in the database.");
        if (e.SqliteErrorCode is 5 or 6) return new SqlError(1205, "Transaction was deadlocked on lock resources with another process and has been chosen as the deadlock victim. Rerun the transaction.", 13);
        if (m.Contains("syntax error")) return new SqlError(102, "Incorrect syntax: " + m, 15);
        return new SqlError(50000, m);
    }

    // ---------------------------------------------------------------- batches
    /// <summary>Runs a batch; parameters are keyed by name without '@'. Results are passed to emit as they come.</summary>
    public void ExecuteBatch(string text, Dictionary<string, object> parameters, Action<Result> emit)
    {
        args = new Dictionary<string, object>();
        foreach (var kv in parameters ?? new())
            if (!args.TryAdd(Sql.Fold(kv.Key), kv.Value))
                throw new SqlError(134, $"The variable name '@{kv.Key}' has already been declared. Variable names must be unique within a query batch or stored procedure.", 15);
        var nodes = new Sql.Parser(Sql.Tokenize(text)).ParseAll();
        foreach (var n in nodes) Exec(n, emit);
    }

    void Exec(Sql.Node n, Action<Result> emit)
    {
        switch (n)
        {
            case Sql.Block b: foreach (var x in b.Items) Exec(x, emit); break;
            case Sql.If f:
                if (Cond(f.Cond)) Exec(f.Then, emit); else if (f.Else != null) Exec(f.Else, emit);
                break;
            case Sql.Simple s:
                try { LoadSchema(); Statement(s.T, emit); }
                catch (SqliteException e) { throw Map(e); }
                break;
        }
    }

    bool Cond(List<Tok> cond)
    {
        try
        {
            LoadSchema();
            var bind = new List<object>();
            string sql = "SELECT CASE WHEN " + Emit(Rewrite(new List<Tok>(cond)), bind) + " THEN 1 ELSE 0 END";
            return Convert.ToInt64(Scalar(sql, bind)) == 1;
        }
        catch (SqliteException e) { throw Map(e); }
    }

    void Statement(List<Tok> t, Action<Result> emit)
    {
        string w = t[0].K == TK.Word ? t[0].T.ToUpperInvariant() : "";
        string w2 = t.Count > 1 && t[1].K == TK.Word ? t[1].T.ToUpperInvariant() : "";
        switch (w)
        {
            case "SELECT": case "INSERT": case "UPDATE": case "DELETE": case "WITH":
                Dml(t, w, emit); return;
            case "CREATE":
                if (w2 == "TABLE") { CreateTable(t); return; }
                // View, procedure and trigger definitions are accepted and discarded without
                // error, while SQL Server creates the object, so later uses of it behave
                // differently here.
                if (w2 is "VIEW" or "FUNCTION" or "PROCEDURE" or "PROC" or "TRIGGER") return;   // functions are built in here
                Run(Emit(Rewrite(t.Where(x => !x.Is("CLUSTERED") && !x.Is("NONCLUSTERED")).ToList()), null)); return;
            case "ALTER":
                if (w2 == "TABLE") { AlterTable(t); return; }
                break;
            case "DROP":
                Run(Emit(Rewrite(new List<Tok>(t)), null)); return;
            case "TRUNCATE":
                // Runs as a DELETE, so an AUTOINCREMENT counter keeps counting from its last
                // value, while SQL Server's TRUNCATE TABLE resets the identity to its seed.
                Run($"DELETE FROM \"{TableName(Strip(t, 2).T)}\""); return;
            case "EXEC": case "EXECUTE":
                Exec(t); return;
            case "SET":
                // Every SET option is ignored: with NOCOUNT ON a DONE count is still put in
                // Result.Count, and explicit values for an identity column are accepted without
                // IDENTITY_INSERT, unlike SQL Server; SET @var falls through to the error below.
                if (t.Count > 1 && t[1].K == TK.Word) return;   // session options (NOCOUNT, IDENTITY_INSERT, ANSI_...)
                break;
            // USE does not switch database and PRINT sends no message, unlike SQL Server.
            case "USE": case "PRINT": return;
        }
        throw new SqlError(102, $"Incorrect syntax near '{t[0].T}' (not supported by the stand-in).", 15);
    }

    static Tok Strip(List<Tok> t, int i)   // name at i, skipping "dbo."
    {
        if (i + 2 < t.Count && t[i + 1].IsOp(".") && Sql.Fold(t[i].T) == "DBO") return t[i + 2];
        return t[i];
    }

    void Dml(List<Tok> t, string w, Action<Result> emit)
    {
        var bind = new List<object>();
        string sql = Emit(Rewrite(new List<Tok>(t)), bind);
        using var c = Cmd(sql); Bind(c, bind);
        var res = new Result { CurCmd = w switch { "INSERT" => (ushort)0xC3, "UPDATE" => (ushort)0xC5, "DELETE" => (ushort)0xC4, _ => (ushort)0xC1 } };
        using (var r = c.ExecuteReader())
        {
            if (r.FieldCount > 0)
            {
                res.Columns = new List<ResultColumn>(); res.Rows = new List<object[]>();
                System.Data.DataTable schema = null;
                try { schema = r.GetSchemaTable(); } catch { }
                for (int i = 0; i < r.FieldCount; i++)
                {
                    string name = r.GetName(i), decl = null;
                    if (schema != null && schema.Rows[i]["BaseTableName"] is string bt && schema.Rows[i]["BaseColumnName"] is string bc)
                        decl = Column(bt, bc)?.type;
                    if (decl == null && !Regex.IsMatch(name, @"^[\p{L}_][\p{L}\p{Nd}_$#]*$")) name = "";
                    res.Columns.Add(new ResultColumn(name, decl));
                }
                while (r.Read())
                {
                    var row = new object[r.FieldCount];
                    for (int i = 0; i < row.Length; i++) row[i] = r.IsDBNull(i) ? null : r.GetValue(i);
                    res.Rows.Add(row);
                }
                res.Count = res.Rows.Count;
            }
            else res.Count = r.RecordsAffected;
        }
        emit(res);
    }

    // ---------------------------------------------------------------- DML rewriting
    List<Tok> Rewrite(List<Tok> t)
    {
        // dbo. prefixes, sys.X and INFORMATION_SCHEMA.COLUMNS
        for (int i = 0; i + 2 < t.Count; i++)
        {
            if (!t[i + 1].IsOp(".") || !(t[i].K is TK.Word or TK.QIdent)) continue;
            string f = Sql.Fold(t[i].T);
            if (f == "DBO") { t.RemoveRange(i, 2); i--; }
            else if (f == "SYS") { t[i] = new Tok(TK.QIdent, "sys_" + t[i + 2].T); t.RemoveRange(i + 1, 2); }
            else if (f == "INFORMATION_SCHEMA") { t[i] = new Tok(TK.QIdent, "INFORMATION_SCHEMA_" + t[i + 2].T.ToUpperInvariant()); t.RemoveRange(i + 1, 2); }
        }
        for (int i = 0; i < t.Count; i++)
        {
            // table hints: WITH (NOLOCK), (NOLOCK)
            if (t[i].IsOp("(") && i + 1 < t.Count && (t[i + 1].Is("NOLOCK") || t[i + 1].Is("READUNCOMMITTED") || t[i + 1].Is("ROWLOCK") || t[i + 1].Is("UPDLOCK") || t[i + 1].Is("HOLDLOCK")))
            {
                int e = Sql.Match(t, i); int s = i > 0 && t[i - 1].Is("WITH") ? i - 1 : i;
                t.RemoveRange(s, e - s + 1); i = s - 1; continue;
            }
            // TOP n / TOP (n) -> LIMIT n at the end of that SELECT
            if (t[i].Is("SELECT"))
            {
                int j = i + 1; if (j < t.Count && (t[j].Is("DISTINCT") || t[j].Is("ALL"))) j++;
                if (j < t.Count && t[j].Is("TOP"))
                {
                    List<Tok> lim; int e;
                    if (t[j + 1].IsOp("(")) { e = Sql.Match(t, j + 1); lim = t.GetRange(j + 1, e - j); }
                    else { e = j + 1; lim = new List<Tok> { t[j + 1] }; }
                    if (e + 1 < t.Count && t[e + 1].Is("PERCENT")) throw new SqlError(102, "TOP PERCENT is not supported by the stand-in.", 15);
                    t.RemoveRange(j, e - j + 1);
                    int d = 0, k = j;
                    for (; k < t.Count; k++)
                    {
                        if (t[k].IsOp("(")) d++;
                        else if (t[k].IsOp(")")) { if (d == 0) break; d--; }
                        else if (d == 0 && t[k].IsOp(";")) break;
                    }
                    t.Insert(k, new Tok(TK.Raw, "LIMIT")); t.InsertRange(k + 1, lim);
                }
            }
            if (t[i].K != TK.Word) continue;
            string w = t[i].T.ToUpperInvariant();
            bool call = i + 1 < t.Count && t[i + 1].IsOp("(");
            if (i == 0 && w == "INSERT" && t.Count > 1 && !t[1].Is("INTO")) t.Insert(1, new Tok(TK.Word, "INTO"));
            if (i == 0 && w == "DELETE" && t.Count > 1 && !t[1].Is("FROM")) t.Insert(1, new Tok(TK.Word, "FROM"));
            if (i == 0 && w == "INSERT")
            {
                // INSERT INTO t (cols) (SELECT ...) -> INSERT INTO t (cols) SELECT ...
                int k = 3; if (k < t.Count && t[k].IsOp("(") && !(k + 1 < t.Count && t[k + 1].Is("SELECT"))) k = Sql.Match(t, k) + 1;
                if (k + 1 < t.Count && t[k].IsOp("(") && t[k + 1].Is("SELECT")) { int e = Sql.Match(t, k); t.RemoveAt(e); t.RemoveAt(k); }
            }
            if (!call) continue;
            string fn = w switch
            {
                "ISNULL" => "ifnull", "LEN" => "tsql_len", "LEFT" => "tsql_left", "RIGHT" => "tsql_right", "GETDATE" => "tsql_getdate",
                "ISNUMERIC" => "tsql_isnumeric", "SUBSTRING" => "substr", "UPPER" => "tsql_upper", "LOWER" => "tsql_lower",
                "CONCAT" => "tsql_concat", "CHARINDEX" => "tsql_charindex", "SCOPE_IDENTITY" => "last_insert_rowid", "FN_ZEROS" => "fn_zeros",
                _ => null
            };
            if (fn != null) { t[i] = new Tok(TK.Raw, fn); continue; }
            if (w == "CONVERT")
            {
                // The style argument after the second comma is dropped and any length in the type
                // is ignored, so CONVERT(varchar(5), x) is not cut to five characters and date
                // styles are not applied as SQL Server would.
                int e = Sql.Match(t, i + 1), c1 = TopComma(t, i + 2, e), c2 = TopComma(t, c1 + 1, e);
                var type = t.GetRange(i + 2, c1 - i - 2); var expr = t.GetRange(c1 + 1, (c2 < 0 ? e : c2) - c1 - 1);
                var repl = new List<Tok> { new(TK.Raw, "CAST"), new(TK.Op, "(") }; repl.AddRange(expr);
                repl.Add(new Tok(TK.Raw, "AS " + SqliteType(type))); repl.Add(new Tok(TK.Op, ")"));
                t.RemoveRange(i, e - i + 1); t.InsertRange(i, repl); i--; continue;
            }
            if (w == "CAST")
            {
                int e = Sql.Match(t, i + 1), d = 0, a = -1;
                for (int k = i + 2; k < e; k++) { if (t[k].IsOp("(")) d++; else if (t[k].IsOp(")")) d--; else if (d == 0 && t[k].Is("AS")) a = k; }
                if (a < 0) throw new SqlError(102, "Incorrect syntax near 'CAST'.", 15);
                string ty = SqliteType(t.GetRange(a + 1, e - a - 1));
                t.RemoveRange(a, e - a); t.Insert(a, new Tok(TK.Raw, "AS " + ty)); t[i] = new Tok(TK.Raw, "CAST");
            }
        }
        for (int i = 0; i < t.Count; i++)
        {
            // last_insert_rowid gives the newest rowid from any insert on the connection and 0
            // when there was none, whereas SQL Server's SCOPE_IDENTITY is limited to the current
            // scope and returns NULL when no identity value was inserted.
            if (t[i].K == TK.Var && Sql.Fold(t[i].T) == "@@IDENTITY") t[i] = new Tok(TK.Raw, "last_insert_rowid()");
            // col += expr -> col = col + (expr)
            if (t[i].K == TK.Op && t[i].T is "+=" or "-=" or "*=" or "/=")
            {
                int s = i - 1; if (s >= 2 && t[s - 1].IsOp(".")) s -= 2;
                var target = t.GetRange(s, i - s);
                int d = 0, e = i + 1;
                for (; e < t.Count; e++)
                {
                    if (t[e].IsOp("(")) d++; else if (t[e].IsOp(")")) d--;
                    else if (d == 0 && (t[e].IsOp(",") || t[e].Is("WHERE") || t[e].Is("FROM") || t[e].IsOp(";"))) break;
                }
                var repl = new List<Tok> { new(TK.Op, "=") }; repl.AddRange(target);
                repl.Add(new Tok(TK.Op, t[i].T.Substring(0, 1))); repl.Add(new Tok(TK.Op, "("));
                repl.AddRange(t.GetRange(i + 1, e - i - 1)); repl.Add(new Tok(TK.Op, ")"));
                t.RemoveRange(i, e - i); t.InsertRange(i, repl);
            }
        }
        // string + -> ||
        for (int i = 1; i < t.Count - 1; i++)
        {
            if (!t[i].IsOp("+") || !EndsOperand(t[i - 1])) continue;
            int ls = OperandStart(t, i - 1), re = OperandEnd(t, i + 1);
            if (Stringy(t, ls, i - 1) || Stringy(t, i + 1, re)) t[i] = new Tok(TK.Raw, "||");
        }
        // comparisons use the case-insensitive collation
        for (int i = 0; i < t.Count - 1; i++)
        {
            if (t[i].K != TK.Op || t[i].T is not ("=" or "<>" or "!=" or "<" or ">" or "<=" or ">=")) continue;
            int e = OperandEnd(t, i + 1);
            t.Insert(e + 1, new Tok(TK.Raw, "COLLATE TSQLCI"));
        }
        return t;
    }

    static int TopComma(List<Tok> t, int from, int end)
    {
        int d = 0;
        for (int k = from; k < end; k++) { if (t[k].IsOp("(")) d++; else if (t[k].IsOp(")")) d--; else if (d == 0 && t[k].IsOp(",")) return k; }
        return -1;
    }

    /// <summary>
    /// Only the first type word is read: lengths are ignored, decimal and money become floating
    /// REAL instead of exact decimals, dates become TEXT, and SQLite's CAST turns '12a' into 12
    /// where SQL Server raises a conversion error.
    /// </summary>
    static string SqliteType(List<Tok> type)
    {
        string b = type.Count > 0 ? type[0].T.ToLowerInvariant() : "";
        return b switch
        {
            "int" or "bigint" or "smallint" or "tinyint" or "bit" => "INTEGER",
            "decimal" or "numeric" or "money" or "smallmoney" or "float" or "real" => "REAL",
            _ => "TEXT"
        };
    }

    static bool EndsOperand(Tok k) => k.K is TK.Num or TK.Str or TK.Param or TK.QIdent or TK.Var || k.IsOp(")") || (k.K == TK.Word && (!Sql.Keywords.Contains(k.T) || k.Is("END") || k.Is("NULL"))) || (k.K == TK.Raw && k.T.StartsWith("last_insert"));

    static int OperandStart(List<Tok> t, int e)
    {
        if (t[e].IsOp(")"))
        {
            int d = 0, k = e;
            for (; k >= 0; k--) { if (t[k].IsOp(")")) d++; else if (t[k].IsOp("(") && --d == 0) break; }
            if (k > 0 && ((t[k - 1].K == TK.Raw && Regex.IsMatch(t[k - 1].T, "^[A-Za-z_]+$")) || (t[k - 1].K == TK.Word && !Sql.Keywords.Contains(t[k - 1].T)) || t[k - 1].Is("CAST"))) k--;
            return k;
        }
        if (t[e].Is("END"))
        {
            int d = 0, k = e;
            for (; k >= 0; k--) { if (t[k].Is("END")) d++; else if (t[k].Is("CASE") && --d == 0) break; }
            return k;
        }
        int s = e; while (s >= 2 && t[s - 1].IsOp(".") && t[s - 2].IsName) s -= 2;
        return s;
    }

    static int OperandEnd(List<Tok> t, int s)
    {
        if (s >= t.Count) return t.Count - 1;
        if ((t[s].IsOp("-") || t[s].IsOp("+")) && s + 1 < t.Count) s++;
        if (t[s].IsOp("(")) return Sql.Match(t, s);
        if (t[s].Is("CASE"))
        {
            int d = 0;
            for (int k = s; k < t.Count; k++) { if (t[k].Is("CASE")) d++; else if (t[k].Is("END") && --d == 0) return k; }
            return t.Count - 1;
        }
        if (s + 1 < t.Count && t[s + 1].IsOp("(") && t[s].K is TK.Word or TK.Raw) return Sql.Match(t, s + 1);
        while (s + 2 < t.Count && t[s + 1].IsOp(".") && t[s + 2].IsName) s += 2;
        return s;
    }

    bool Stringy(List<Tok> t, int s, int e)
    {
        if (s > e) return false;
        if ((t[s].IsOp("-") || t[s].IsOp("+")) && s < e) s++;
        var k = t[s];
        if (s == e || (e - s >= 2 && t[s + 1].IsOp(".") && !t[e].IsOp(")")))
        {
            var last = t[e];
            if (last.K == TK.Str) return true;
            if (last.K == TK.Param) return args.TryGetValue(Sql.Fold(last.T.Substring(1)), out var v) && v is string;
            if (last.IsName) return colTypes.TryGetValue(Sql.Fold(last.T), out var ty) && Sql.IsTextType(ty);
            return false;
        }
        if (k.IsOp("(")) return ExprStringy(t, s + 1, e - 1);
        if (k.Is("CASE")) { for (int i = s; i <= e; i++) if (t[i].Is("THEN") || t[i].Is("ELSE")) { if (Stringy(t, i + 1, OperandEnd(t, i + 1))) return true; } return false; }
        if (k.K is TK.Raw or TK.Word && s + 1 <= e && t[s + 1].IsOp("("))
        {
            string f = k.T.ToLowerInvariant();
            if (f == "cast") { for (int x = e - 1; x > s; x--) if (t[x].K == TK.Raw && t[x].T.StartsWith("AS ")) return t[x].T == "AS TEXT"; return false; }
            if (f is "ifnull" or "coalesce") { int c = TopComma(t, s + 2, e); return Stringy(t, s + 2, (c < 0 ? e : c) - 1); }
            return Regex.IsMatch(f, "^(tsql_left|tsql_right|substr|replace|ltrim|rtrim|trim|tsql_upper|tsql_lower|tsql_concat|char|nchar|fn_zeros|tsql_str)$");
        }
        return false;
    }

    bool ExprStringy(List<Tok> t, int s, int e)
    {
        int i = s;
        while (i <= e)
        {
            int oe = OperandEnd(t, i); if (oe > e) oe = e;
            if (Stringy(t, i, oe)) return true;
            i = oe + 1;
            if (i <= e && (t[i].IsOp("+") || t[i].IsOp("||") || (t[i].K == TK.Raw && t[i].T == "||"))) i++; else break;
        }
        return false;
    }

    string Emit(List<Tok> t, List<object> bind)
    {
        var sb = new StringBuilder(); var pidx = new Dictionary<string, int>();
        for (int i = 0; i < t.Count; i++)
        {
            var k = t[i]; if (sb.Length > 0) sb.Append(' ');
            switch (k.K)
            {
                case TK.Raw: case TK.Num: case TK.Op: sb.Append(k.T); break;
                case TK.Str: sb.Append('\'').Append(k.T.Replace("'", "''")).Append('\''); break;
                // @@ variables other than @@IDENTITY, which Rewrite has already replaced, end
                // here, although SQL Server defines others such as @@ROWCOUNT and @@TRANCOUNT.
                case TK.Var: throw new SqlError(137, $"Must declare the scalar variable \"{k.T}\".", 15);
                case TK.Param:
                    string f = Sql.Fold(k.T.Substring(1));
                    if (!args.TryGetValue(f, out var v)) throw new SqlError(137, $"Must declare the scalar variable \"{k.T}\".", 15);
                    if (bind == null) throw new SqlError(137, $"Must declare the scalar variable \"{k.T}\".", 15);
                    if (!pidx.TryGetValue(f, out int n)) { n = pidx[f] = bind.Count; bind.Add(v); }
                    sb.Append("@p").Append(n); break;
                case TK.Word when Sql.Keywords.Contains(k.T): sb.Append(k.T.ToUpperInvariant()); break;
                case TK.Word when i + 1 < t.Count && t[i + 1].IsOp("(") && !tableNames.ContainsKey(Sql.Fold(k.T)): sb.Append(k.T); break;
                default:
                    bool alias = i > 0 && t[i - 1].Is("AS");
                    string name = !alias && names.TryGetValue(Sql.Fold(k.T), out var canon) ? canon : k.T;
                    sb.Append('"').Append(name.Replace("\"", "\"\"")).Append('"'); break;
            }
        }
        return sb.ToString();
    }

    // ---------------------------------------------------------------- DDL
    record ColDef(string Name, string Type, bool NotNull, string Default, bool Identity, bool Pk, bool Unique);

    ColDef ParseColumn(List<Tok> t)
    {
        string name = t[0].T; int i = 1;
        string type = "INT";
        if (i < t.Count && t[i].K is TK.Word or TK.QIdent)
        {
            type = t[i].T.ToUpperInvariant(); i++;
            if (i < t.Count && t[i].IsOp("("))
            {
                int e = Sql.Match(t, i);
                type += "(" + string.Join(",", t.GetRange(i + 1, e - i - 1).Where(x => !x.IsOp(",")).Select(x => x.Is("MAX") ? "-1" : x.T)) + ")";
                i = e + 1;
            }
        }
        bool notNull = false, identity = false, pk = false, unique = false; string dflt = null;
        while (i < t.Count)
        {
            var k = t[i];
            // The seed and increment of IDENTITY(seed, step) are skipped, so AUTOINCREMENT values
            // start at 1 and rise by 1 whatever SQL Server would use.
            if (k.Is("IDENTITY")) { identity = true; i++; if (i < t.Count && t[i].IsOp("(")) i = Sql.Match(t, i) + 1; }
            else if (k.Is("NOT") && i + 1 < t.Count && t[i + 1].Is("NULL")) { notNull = true; i += 2; }
            else if (k.Is("NULL")) i++;
            else if (k.Is("CONSTRAINT") || k.Is("COLLATE")) i += 2;
            else if (k.Is("PRIMARY")) { pk = true; i += 2; }
            else if (k.Is("UNIQUE")) { unique = true; i++; }
            else if (k.Is("DEFAULT"))
            {
                int e = i + 1 < t.Count && t[i + 1].IsOp("(") ? Sql.Match(t, i + 1) : OperandEnd(t, i + 1);
                var bind = new List<object>();
                dflt = Emit(Rewrite(t.GetRange(i + 1, e - i)), bind).Replace(" COLLATE TSQLCI", "");
                i = e + 1;
            }
            else if (k.IsOp("(")) i = Sql.Match(t, i) + 1;
            else if (k.Is("REFERENCES")) break;
            else i++;
        }
        return new ColDef(name, type, notNull, dflt, identity, pk, unique);
    }

    static string ColSql(ColDef c, bool asIdentity)
    {
        if (asIdentity) return $"\"{c.Name}\" INTEGER PRIMARY KEY AUTOINCREMENT";
        var sb = new StringBuilder($"\"{c.Name.Replace("\"", "\"\"")}\" {c.Type}");
        if (c.NotNull) sb.Append(" NOT NULL");
        if (c.Default != null) sb.Append(" DEFAULT (").Append(c.Default).Append(')');
        if (Sql.IsTextType(c.Type)) sb.Append(" COLLATE TSQLCI");
        // like SQL Server, a value that cannot be converted to the column's numeric type is refused
        string b = Sql.BaseType(c.Type);
        if (b is "int" or "bigint" or "smallint" or "tinyint" or "bit" or "decimal" or "numeric" or "money" or "smallmoney" or "float" or "real")
            sb.Append($" CONSTRAINT \"conv_{b}_{c.Name.Replace("\"", "\"\"")}\" CHECK (typeof(\"{c.Name.Replace("\"", "\"\"")}\") IN ('integer', 'real', 'null'))");
        return sb.ToString();
    }

    static string QualifiedName(List<Tok> t, ref int i)
    {
        var parts = new List<string> { t[i].T }; i++;
        while (i + 1 < t.Count && t[i].IsOp(".")) { parts.Add(t[i + 1].T); i += 2; }
        if (parts.Count > 1 && Sql.Fold(parts[^2]) == "SYS") return "sys_" + parts[^1];
        return parts[^1];
    }

    static List<List<Tok>> SplitTop(List<Tok> t, int s, int e)
    {
        var l = new List<List<Tok>>(); int d = 0, st = s;
        for (int k = s; k <= e; k++)
        {
            if (k < e && t[k].IsOp("(")) d++; else if (k < e && t[k].IsOp(")")) d--;
            if (k == e || (d == 0 && t[k].IsOp(","))) { if (k > st) l.Add(t.GetRange(st, k - st)); st = k + 1; }
        }
        return l;
    }

    void CreateTable(List<Tok> t)
    {
        int i = 2; string table = QualifiedName(t, ref i);
        if (i >= t.Count || !t[i].IsOp("(")) throw new SqlError(102, "Incorrect syntax near CREATE TABLE.", 15);
        int e = Sql.Match(t, i);
        var cols = new List<ColDef>(); var pk = new List<string>(); var uniques = new List<List<string>>();
        foreach (var item in SplitTop(t, i + 1, e))
        {
            int k = 0; if (item[0].Is("CONSTRAINT")) k = 2;
            if (item[k].Is("PRIMARY") || item[k].Is("UNIQUE"))
            {
                int o = item.FindIndex(k, x => x.IsOp("(")); if (o < 0) continue;
                var names = item.GetRange(o + 1, Sql.Match(item, o) - o - 1).Where(x => x.K is TK.Word or TK.QIdent && !x.Is("ASC") && !x.Is("DESC")).Select(x => x.T).ToList();
                if (item[k].Is("PRIMARY")) pk = names; else uniques.Add(names);
                continue;
            }
            // Table-level FOREIGN KEY, CHECK and INDEX items and other named constraints are
            // skipped, and ParseColumn stops at REFERENCES, so none of these are created or
            // enforced, unlike SQL Server.
            if (item[k].Is("FOREIGN") || item[k].Is("CHECK") || item[k].Is("INDEX") || k == 2) continue;
            cols.Add(ParseColumn(item));
        }
        var ident = cols.FirstOrDefault(c => c.Identity);
        var defs = cols.Select(c => ColSql(c, c == ident)).ToList();
        var pkCols = pk.Count > 0 ? pk : cols.Where(c => c.Pk).Select(c => c.Name).ToList();
        if (pkCols.Count > 0 && !(ident != null && pkCols.Count == 1 && Sql.Fold(pkCols[0]) == Sql.Fold(ident.Name)))
            defs.Add((ident != null ? "UNIQUE (" : "PRIMARY KEY (") + string.Join(", ", pkCols.Select(x => $"\"{x}\"")) + ")");
        foreach (var u in uniques.Concat(cols.Where(c => c.Unique).Select(c => new List<string> { c.Name })))
            defs.Add("UNIQUE (" + string.Join(", ", u.Select(x => $"\"{x}\"")) + ")");
        Run($"CREATE TABLE \"{table}\" ({string.Join(", ", defs)})");
    }

    void AlterTable(List<Tok> t)
    {
        int i = 2; string table = TableName(QualifiedName(t, ref i));
        if (i >= t.Count) throw new SqlError(102, "Incorrect syntax near ALTER TABLE.", 15);
        if (t[i].Is("ADD"))
        {
            foreach (var item in SplitTop(t, i + 1, t.Count))
            {
                // Constraints given to ALTER TABLE ADD are skipped, while SQL Server creates and
                // enforces them.
                if (item[0].Is("CONSTRAINT") || item[0].Is("PRIMARY") || item[0].Is("FOREIGN") || item[0].Is("UNIQUE") || item[0].Is("CHECK")) continue;
                var c = ParseColumn(item[0].Is("COLUMN") ? item.Skip(1).ToList() : item);
                // The IDENTITY property is cleared, so existing rows get NULL or the default in
                // the new column, while SQL Server numbers them with identity values.
                Run($"ALTER TABLE \"{table}\" ADD COLUMN {ColSql(c with { Identity = false }, false)}");
            }
            return;
        }
        if (t[i].Is("DROP"))
        {
            // DROP CONSTRAINT is accepted and does nothing, while SQL Server removes the
            // constraint.
            if (i + 1 < t.Count && t[i + 1].Is("CONSTRAINT")) return;
            int s = i + 1 < t.Count && t[i + 1].Is("COLUMN") ? i + 2 : i + 1;
            foreach (var item in SplitTop(t, s, t.Count))
            {
                var col = Column(table, item[0].T) ?? throw new SqlError(4924, $"ALTER TABLE DROP COLUMN failed because column '{item[0].T}' does not exist in table '{table}'.");
                Run($"ALTER TABLE \"{table}\" DROP COLUMN \"{col.name}\"");
            }
            return;
        }
        if (t[i].Is("ALTER") && i + 1 < t.Count && t[i + 1].Is("COLUMN"))
        {
            var c = ParseColumn(t.Skip(i + 2).ToList());
            var old = Column(table, c.Name) ?? throw new SqlError(4924, $"ALTER TABLE ALTER COLUMN failed because column '{c.Name}' does not exist in table '{table}'.");
            RebuildTable(table, old.name, c);
            return;
        }
        throw new SqlError(102, $"Incorrect syntax near '{t[i].T}' (ALTER TABLE form not supported by the stand-in).", 15);
    }

    /// <summary>SQLite has no ALTER COLUMN: the table is re-created with the new column type and its rows copied.</summary>
    void RebuildTable(string table, string column, ColDef changed)
    {
        string createSql = (string)Scalar($"SELECT sql FROM sqlite_master WHERE type = 'table' AND name = '{table.Replace("'", "''")}'");
        bool autoinc = createSql.Contains("AUTOINCREMENT", StringComparison.OrdinalIgnoreCase);
        var defs = new List<string>(); var pk = new List<(int, string)>();
        using (var r = Cmd($"SELECT name, type, \"notnull\", dflt_value, pk FROM pragma_table_info('{table.Replace("'", "''")}')").ExecuteReader())
            while (r.Read())
            {
                var c = new ColDef(r.GetString(0), r.IsDBNull(1) ? "" : r.GetString(1), r.GetInt64(2) != 0, r.IsDBNull(3) ? null : r.GetString(3), false, false, false);
                if (c.Name == column) c = c with { Type = changed.Type, NotNull = changed.NotNull };
                bool ident = autoinc && r.GetInt64(4) == 1;
                if (!ident && r.GetInt64(4) > 0) pk.Add(((int)r.GetInt64(4), c.Name));
                defs.Add(ColSql(c, ident));
            }
        if (pk.Count > 0) defs.Add("PRIMARY KEY (" + string.Join(", ", pk.OrderBy(x => x.Item1).Select(x => $"\"{x.Item2}\"")) + ")");
        var indexes = new List<string>();
        using (var r = Cmd($"SELECT sql FROM sqlite_master WHERE type = 'index' AND sql IS NOT NULL AND tbl_name = '{table.Replace("'", "''")}'").ExecuteReader())
            while (r.Read()) indexes.Add(r.GetString(0));
        string tmp = table + "__rebuild";
        Run("SAVEPOINT rebuild");
        try
        {
            Run($"CREATE TABLE \"{tmp}\" ({string.Join(", ", defs)})");
            Run($"INSERT INTO \"{tmp}\" SELECT * FROM \"{table}\"");
            Run($"DROP TABLE \"{table}\"");
            Run($"ALTER TABLE \"{tmp}\" RENAME TO \"{table}\"");
            foreach (var ix in indexes) Run(ix);
            Run("RELEASE rebuild");
        }
        catch { Run("ROLLBACK TO rebuild"); Run("RELEASE rebuild"); throw; }
    }

    void Exec(List<Tok> t)
    {
        int i = 1; string proc = QualifiedName(t, ref i);
        // Any procedure other than sp_rename gives error 2812; the caution message that SQL
        // Server's sp_rename returns about renaming objects is not produced here.
        if (!proc.Equals("sp_rename", StringComparison.OrdinalIgnoreCase))
            throw new SqlError(2812, $"Could not find stored procedure '{proc}'.");
        var a = SplitTop(t, i, t.Count).Select(x => x.Last()).Select(x => x.K == TK.Str ? x.T : x.K == TK.Param ? Convert.ToString(args.GetValueOrDefault(Sql.Fold(x.T.Substring(1)))) : x.T).ToList();
        if (a.Count < 2) throw new SqlError(201, "Procedure or function 'sp_rename' expects parameter '@newname', which was not supplied.");
        var parts = a[0].Split('.').Select(x => x.Trim('[', ']', '"')).ToList();
        if (parts.Count > 1 && Sql.Fold(parts[0]) == "DBO") parts.RemoveAt(0);
        bool column = parts.Count == 2 || (a.Count > 2 && a[2].Equals("COLUMN", StringComparison.OrdinalIgnoreCase));
        if (column)
        {
            string table = TableName(parts[0]);
            var col = Column(table, parts[^1]) ?? throw new SqlError(15248, "Either the parameter @objname is ambiguous or the claimed @objtype (COLUMN) is wrong.", 11);
            Run($"ALTER TABLE \"{table}\" RENAME COLUMN \"{col.name}\" TO \"{a[1].Replace("\"", "\"\"")}\"");
        }
        else Run($"ALTER TABLE \"{TableName(parts[0])}\" RENAME TO \"{a[1].Replace("\"", "\"\"")}\"");
    }
}
