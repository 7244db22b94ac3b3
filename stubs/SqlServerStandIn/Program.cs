// Stand-in for the ERP's SQL Server: a TDS 7.4 server on 127.0.0.1 for System.Data.SqlClient (as run
// under Mono). It answers PRELOGIN (no encryption, no MARS), SQL logins, SQL batches, RPC sp_executesql
// and transaction-manager requests, and runs the statements on one SQLite file per database (TSql.cs).
// Start: dotnet run --project stubs/SqlServerStandIn -c Release -- --port 14330 --user sa --password <pwd>
//        --data <folder> --database <Name>
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Numerics;
using System.Text;
using Microsoft.Data.Sqlite;

static class Program
{
    public static string User, Password, DataDir;

    static int Main(string[] args)
    {
        var a = new Dictionary<string, string>();
        for (int i = 0; i + 1 < args.Length; i += 2) a[args[i].TrimStart('-').ToLowerInvariant()] = args[i + 1];
        if (!a.ContainsKey("port") || !a.ContainsKey("user") || !a.ContainsKey("password") || !a.ContainsKey("data") || !a.ContainsKey("database"))
        {
            Console.Error.WriteLine("usage: --port N --user U --password P --data FOLDER --database NAME");
            return 2;
        }
        User = a["user"]; Password = a["password"]; DataDir = Path.GetFullPath(a["data"]);
        Directory.CreateDirectory(DataDir);
        try
        {
            CreateDatabase("master", null);
            CreateDatabase(a["database"], Path.Combine(AppContext.BaseDirectory, "erp.sql"));
        }
        catch (Exception e) { Console.Error.WriteLine(e.Message); return 1; }
        var listener = new TcpListener(IPAddress.Loopback, int.Parse(a["port"]));
        listener.Start();
        Console.WriteLine($"SQL Server stand-in listening on 127.0.0.1:{a["port"]}, data in {DataDir}");
        while (true)
        {
            var client = listener.AcceptTcpClient();
            new Thread(() => new TdsConnection(client).Run()) { IsBackground = true }.Start();
        }
    }

    public static string DatabaseFile(string name)
    {
        foreach (var f in Directory.GetFiles(DataDir, "*.db"))
            if (string.Equals(Path.GetFileNameWithoutExtension(f), name, StringComparison.OrdinalIgnoreCase)) return f;
        return null;
    }

    /// <summary>Creates the database file when missing: master gets sys.database_files, others run the schema script.</summary>
    static void CreateDatabase(string name, string script)
    {
        if (DatabaseFile(name) != null) return;
        string path = Path.Combine(DataDir, name + ".db"), tmp = path + ".new";
        File.Delete(tmp);
        using (var s = new Session(tmp))
        {
            new SqliteCommand("PRAGMA journal_mode=WAL", s.Db).ExecuteNonQuery();
            s.Begin();
            if (script == null)
                s.ExecuteBatch("CREATE TABLE sys.database_files (file_id INT, name NVARCHAR(128)); INSERT INTO sys.database_files VALUES (1, 'master')", null, _ => { });
            else
            {
                if (!File.Exists(script)) throw new FileNotFoundException("schema script not found: " + script);
                var batches = System.Text.RegularExpressions.Regex.Split(File.ReadAllText(script), @"^\s*GO\s*;?\s*$",
                    System.Text.RegularExpressions.RegexOptions.Multiline | System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                foreach (var b in batches)
                {
                    try { s.ExecuteBatch(b, null, _ => { }); }
                    catch (Exception e) { throw new Exception($"erp.sql: {e.Message}\nin batch:\n{b.Trim()}"); }
                }
            }
            s.Commit();
            new SqliteCommand("PRAGMA wal_checkpoint(TRUNCATE)", s.Db).ExecuteNonQuery();
        }
        SqliteConnection.ClearAllPools();
        foreach (var ext in new[] { "", "-wal", "-shm" }) if (File.Exists(tmp + ext)) File.Move(tmp + ext, path + ext, true);
        Console.WriteLine($"created database {name} at {path}");
    }
}

/// <summary>Builds a TDS token stream (little-endian).</summary>
class W
{
    public readonly MemoryStream M = new();
    public W U8(int v) { M.WriteByte((byte)v); return this; }
    public W U16(int v) { U8(v); U8(v >> 8); return this; }
    public W U32(long v) { U16((int)(v & 0xFFFF)); U16((int)((v >> 16) & 0xFFFF)); return this; }
    public W U64(long v) { U32(v & 0xFFFFFFFF); U32((v >> 32) & 0xFFFFFFFF); return this; }
    public W Bytes(byte[] b) { M.Write(b); return this; }
    public W BStr(string s) { U8(s.Length); return Bytes(Encoding.Unicode.GetBytes(s)); }
    public W UsStr(string s) { U16(s.Length); return Bytes(Encoding.Unicode.GetBytes(s)); }
    public byte[] ToArray() => M.ToArray();
}

/// <summary>Reads a TDS request payload.</summary>
class R
{
    readonly byte[] b; public int P;
    public R(byte[] data, int pos = 0) { b = data; P = pos; }
    public bool End => P >= b.Length;
    public int U8() => b[P++];
    public int U16() { int v = b[P] | b[P + 1] << 8; P += 2; return v; }
    public uint U32() { uint v = BitConverter.ToUInt32(b, P); P += 4; return v; }
    public ulong U64() { ulong v = BitConverter.ToUInt64(b, P); P += 8; return v; }
    public byte[] Take(int n) { var r = b.AsSpan(P, n).ToArray(); P += n; return r; }
    public string UStr(int chars) => Encoding.Unicode.GetString(Take(chars * 2));
}

class TdsConnection
{
    const byte Collation0 = 0x09, Collation1 = 0x04, Collation2 = 0xD0, Collation3 = 0x00, SortId = 0x34;
    readonly TcpClient client; readonly NetworkStream net;
    int packetSize = 4096; Session session; long txId;

    public TdsConnection(TcpClient c) { client = c; c.NoDelay = true; net = c.GetStream(); }

    public void Run()
    {
        try
        {
            while (true)
            {
                var msg = ReadMessage(out byte type, out byte status);
                if (msg == null) break;
                // On a reset-connection flag this only rolls back an open transaction of the
                // session, while SQL Server also resets the rest of the session state, such as
                // temporary tables and SET options.
                if ((status & 0x08) != 0 && session != null && (status & 0x10) == 0 && session.InTransaction)
                { session.Rollback(); }   // RESETCONNECTION from a pooled connection
                switch (type)
                {
                    case 0x12: PreLogin(); break;
                    case 0x10: if (!Login(msg)) return; break;
                    case 0x01: Batch(msg); break;
                    case 0x03: Rpc(msg); break;
                    case 0x0E: TransactionManager(msg); break;
                    // Requests are handled one after another on this thread, so an attention is
                    // only read after the previous request has been answered and cancels nothing,
                    // while SQL Server stops the running request.
                    case 0x06: Send(new W().U8(0xFD).U16(0x20).U16(0).U64(0)); break;   // attention: DONE with ATTN
                    // Other message types, such as bulk load (0x07), get an error here, whereas
                    // SQL Server accepts them.
                    default: Send(ErrorDone(new W(), 102, 16, $"Unsupported TDS message type {type}.", 0xFD)); break;
                }
            }
        }
        catch (IOException) { }
        catch (Exception e) { Console.Error.WriteLine("connection error: " + e); }
        finally { session?.Dispose(); client.Close(); }
    }

    // ------------------------------------------------------------ packets
    byte[] ReadMessage(out byte type, out byte status)
    {
        type = 0; status = 0; var body = new MemoryStream(); var h = new byte[8]; bool first = true;
        while (true)
        {
            if (!ReadFull(h, 8)) return null;
            if (first) { type = h[0]; status = h[1]; first = false; }
            int len = h[2] << 8 | h[3];
            var data = new byte[len - 8];
            if (!ReadFull(data, data.Length)) return null;
            body.Write(data);
            if ((h[1] & 0x01) != 0) return body.ToArray();
        }
    }

    bool ReadFull(byte[] buf, int n)
    {
        int off = 0;
        while (off < n) { int r = net.Read(buf, off, n - off); if (r <= 0) return false; off += r; }
        return true;
    }

    void Send(W w) => Send(w.ToArray());
    void Send(byte[] payload)
    {
        int max = packetSize - 8, off = 0; byte id = 1;
        var all = new MemoryStream();
        do
        {
            int n = Math.Min(max, payload.Length - off);
            bool last = off + n >= payload.Length;
            all.Write(new byte[] { 0x04, (byte)(last ? 1 : 0), (byte)((n + 8) >> 8), (byte)(n + 8), 0, 0, id++, 0 });
            all.Write(payload, off, n); off += n;
        } while (off < payload.Length);
        net.Write(all.GetBuffer(), 0, (int)all.Length);
    }

    // ------------------------------------------------------------ handshake
    void PreLogin()
    {
        // VERSION(6) ENCRYPTION(1)=NOT_SUP INSTOPT(1) THREADID(0) MARS(1)=off, then terminator
        var w = new W(); int off = 5 * 5 + 1;
        void Opt(int token, int len) { w.U8(token).U8(off >> 8).U8(off).U8(len >> 8).U8(len); off += len; }
        Opt(0, 6); Opt(1, 1); Opt(2, 1); Opt(3, 0); Opt(4, 1); w.U8(0xFF);
        w.U8(16).U8(0).U8(0x10).U8(0).U16(0);   // version 16.0.4096.0
        // Because the reply never offers encryption, a client that insists on an encrypted
        // connection fails here, whereas SQL Server can negotiate TLS.
        w.U8(2).U8(0).U8(0);
        Send(w);
    }

    bool Login(byte[] m)
    {
        int requested = (int)BitConverter.ToUInt32(m, 8);
        string Field(int at) { int o = BitConverter.ToUInt16(m, at), l = BitConverter.ToUInt16(m, at + 2); return Encoding.Unicode.GetString(m, o, l * 2); }
        // There is one login, the user and password given on the command line; SQL Server checks
        // its own logins, and a Windows-authentication login arrives without these fields and
        // fails here.
        string user = Field(40), db = Field(68);
        int po = BitConverter.ToUInt16(m, 44), pl = BitConverter.ToUInt16(m, 46);
        var pw = new byte[pl * 2];
        for (int i = 0; i < pw.Length; i++) { int b = m[po + i] ^ 0xA5; pw[i] = (byte)((b << 4 | b >> 4) & 0xFF); }
        string password = Encoding.Unicode.GetString(pw);
        var w = new W();
        if (user != Program.User || password != Program.Password)
        {
            Send(ErrorDone(w, 18456, 14, $"Login failed for user '{user}'.", 0xFD));
            return false;
        }
        if (string.IsNullOrEmpty(db)) db = "master";
        string file = Program.DatabaseFile(db);
        if (file == null)
        {
            Send(ErrorDone(w, 4060, 11, $"Cannot open database \"{db}\" requested by the login. The login failed.", 0xFD));
            return false;
        }
        session = new Session(file);
        db = Path.GetFileNameWithoutExtension(file);
        EnvChange(w, 1, db, "master");
        // Collation and language are fixed here whatever the database, unlike SQL Server, which
        // reports the database's own collation.
        var coll = new W().U8(0xE3).U16(1 + 1 + 5 + 1).U8(7).U8(5).U8(Collation0).U8(Collation1).U8(Collation2).U8(Collation3).U8(SortId).U8(0);
        w.Bytes(coll.ToArray());
        EnvChange(w, 2, "us_english", "");
        int size = requested == 0 ? 4096 : Math.Clamp(requested, 512, 32767);
        EnvChange(w, 4, size.ToString(), "4096");
        string prog = "SqlServerStandIn";
        w.U8(0xAD).U16(1 + 4 + 1 + prog.Length * 2 + 4).U8(1).U8(0x74).U8(0).U8(0).U8(4).BStr(prog).U8(16).U8(0).U8(0x10).U8(0);
        Done(w, 0xFD, 0, 0, -1);
        Send(w);
        packetSize = size;
        return true;
    }

    static void EnvChange(W w, int type, string nv, string ov)
    {
        w.U8(0xE3).U16(1 + 1 + nv.Length * 2 + 1 + ov.Length * 2).U8(type).BStr(nv).BStr(ov);
    }

    // ------------------------------------------------------------ requests
    static int SkipHeaders(byte[] m) => (int)BitConverter.ToUInt32(m, 0);

    void Batch(byte[] m)
    {
        int p = SkipHeaders(m);
        Execute(Encoding.Unicode.GetString(m, p, m.Length - p), null, false);
    }

    void Rpc(byte[] m)
    {
        var r = new R(m, SkipHeaders(m));
        // Only sp_executesql, named or sent as procedure id 10, is run; every other procedure gets
        // error 2812, unlike SQL Server, which runs system and user procedures.
        int nl = r.U16(); string proc = nl == 0xFFFF ? (r.U16() == 10 ? "sp_executesql" : "?") : r.UStr(nl);
        r.U16();   // option flags
        var ps = new List<(string name, object value)>();
        try
        {
            while (!r.End)
            {
                // The status byte after each name is skipped, so output parameters are treated as
                // plain input.
                string name = r.UStr(r.U8()); r.U8();
                ps.Add((name, ReadValue(r)));
            }
        }
        catch (SqlError e) { Send(ErrorDone(new W(), e.Number, e.Class, e.Message, 0xFE)); return; }
        if (!proc.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase) || ps.Count == 0 || ps[0].value is not string stmt)
        {
            Send(ErrorDone(new W(), 2812, 16, $"Could not find stored procedure '{proc}'.", 0xFE));
            return;
        }
        var args = new Dictionary<string, object>();
        // The second sp_executesql argument, the parameter declarations, is skipped, so parameters
        // keep the types they arrived with instead of the declared ones SQL Server would apply.
        foreach (var (name, value) in ps.Skip(2))
        {
            string n = name.TrimStart('@');
            if (args.Keys.Any(k => Sql.Fold(k) == Sql.Fold(n)))
            {
                Send(ErrorDone(new W(), 134, 15, $"The variable name '@{n}' has already been declared. Variable names must be unique within a query batch or stored procedure.", 0xFE));
                return;
            }
            args[n] = value;
        }
        Execute(stmt, args, true);
    }

    void Execute(string sql, Dictionary<string, object> args, bool rpc)
    {
        var w = new W(); byte doneTok = rpc ? (byte)0xFF : (byte)0xFD;
        try
        {
            session.ExecuteBatch(sql, args, res =>
            {
                if (res.Columns != null) WriteResult(w, res);
                Done(w, doneTok, 0x01, res.CurCmd, res.Count);
            });
            // A return status of 0 and no output values are always sent, whereas SQL Server
            // returns output parameters and the real status.
            if (rpc) { w.U8(0x79).U32(0); Done(w, 0xFE, 0, 0xE0, -1); }
            else Done(w, 0xFD, 0, 0, -1);
        }
        catch (SqlError e) { ErrorDone(w, e.Number, e.Class, e.Message, rpc ? (byte)0xFE : (byte)0xFD); }
        catch (Exception e) { ErrorDone(w, 50000, 16, e.Message, rpc ? (byte)0xFE : (byte)0xFD); }
        Send(w);
    }

    void TransactionManager(byte[] m)
    {
        var r = new R(m, SkipHeaders(m));
        int req = r.U16(); var w = new W();
        try
        {
            switch (req)
            {
                case 5:   // begin
                    // The isolation level and name that may follow the request type are not read;
                    // begin only starts a session transaction numbered by a per-connection
                    // counter.
                    session.Begin(); txId++;
                    w.U8(0xE3).U16(1 + 1 + 8 + 1).U8(8).U8(8).U64(txId).U8(0);
                    break;
                case 7:   // commit
                    session.Commit();
                    w.U8(0xE3).U16(1 + 1 + 1 + 8).U8(9).U8(0).U8(8).U64(txId);
                    break;
                case 8:   // rollback
                    session.Rollback();
                    w.U8(0xE3).U16(1 + 1 + 1 + 8).U8(10).U8(0).U8(8).U64(txId);
                    break;
                default: break;   // savepoints and distributed transactions are not used
            }
            Done(w, 0xFD, 0, 0, -1);
        }
        catch (Exception e) { ErrorDone(w, 50000, 16, e.Message, 0xFD); }
        Send(w);
    }

    // ------------------------------------------------------------ tokens
    static void Done(W w, byte token, int status, int curCmd, long count)
    {
        if (count >= 0) status |= 0x10;
        w.U8(token).U16(status).U16(curCmd).U64(Math.Max(count, 0));
    }

    static byte[] ErrorDone(W w, int number, byte cls, string msg, byte doneToken)
    {
        string server = "SqlServerStandIn";
        w.U8(0xAA).U16(4 + 1 + 1 + 2 + msg.Length * 2 + 1 + server.Length * 2 + 1 + 4)
         .U32(number).U8(1).U8(cls).UsStr(msg).BStr(server).BStr("").U32(1);
        Done(w, doneToken, 0x02, 0, -1);
        return w.ToArray();
    }

    enum Kind { TinyInt, SmallInt, Int, BigInt, Bit, Real, Float, Decimal, DateTime, NVarChar, NVarCharMax, Binary }

    static Kind FromDecl(string decl, out int prec, out int scale)
    {
        prec = 18; scale = 0; var a = Sql.TypeArgs(decl);
        switch (Sql.BaseType(decl))
        {
            case "tinyint": return Kind.TinyInt;
            case "smallint": return Kind.SmallInt;
            case "int": return Kind.Int;
            case "bigint": return Kind.BigInt;
            case "bit": return Kind.Bit;
            case "real": return Kind.Real;
            case "float": return Kind.Float;
            case "decimal": case "numeric":
                if (a.Length > 0) prec = Math.Clamp(a[0], 1, 38);
                if (a.Length > 1) scale = Math.Clamp(a[1], 0, prec);
                return Kind.Decimal;
            // money and smallmoney go out as decimal(19,4) and decimal(10,4) rather than as SQL
            // Server's money types.
            case "money": prec = 19; scale = 4; return Kind.Decimal;
            case "smallmoney": prec = 10; scale = 4; return Kind.Decimal;
            case "datetime": case "datetime2": case "smalldatetime": case "date": return Kind.DateTime;
            case "binary": case "varbinary": case "image": return Kind.Binary;
            default: return Kind.NVarChar;
        }
    }

    static Kind Infer(IEnumerable<object> values)
    {
        bool any = false, allLong = true, allNum = true, allBlob = true, small = true;
        foreach (var v in values)
        {
            if (v == null) continue;
            any = true;
            if (v is long l) { if (l < int.MinValue || l > int.MaxValue) small = false; } else allLong = false;
            if (v is not (long or double)) allNum = false;
            if (v is not byte[]) allBlob = false;
        }
        if (!any) return Kind.Int;
        if (allLong) return small ? Kind.Int : Kind.BigInt;
        if (allNum) return Kind.Float;
        return allBlob ? Kind.Binary : Kind.NVarChar;
    }

    static object Convert(object v, Kind k, int scale)
    {
        if (v == null) return null;
        var ci = CultureInfo.InvariantCulture;
        switch (k)
        {
            case Kind.TinyInt: case Kind.SmallInt: case Kind.Int: case Kind.BigInt: case Kind.Bit:
                long l = v switch
                {
                    long x => x, double d when Math.Abs(d) < 9.2e18 => (long)d,
                    string s when long.TryParse(s.Trim(), NumberStyles.Integer, ci, out var x) => x,
                    string s when k == Kind.Bit && bool.TryParse(s.Trim(), out var b) => b ? 1 : 0,
                    _ => throw new FormatException()
                };
                if (k == Kind.Bit) return l != 0 ? 1L : 0L;
                long lim = k switch { Kind.TinyInt => 255, Kind.SmallInt => short.MaxValue, Kind.Int => int.MaxValue, _ => long.MaxValue };
                if (l > lim || (k == Kind.TinyInt ? l < 0 : l < -lim - 1)) throw new FormatException();
                return l;
            case Kind.Real: case Kind.Float:
                return v switch { long x => (double)x, double d => d, string s when double.TryParse(s.Trim(), NumberStyles.Float, ci, out var d) => d, _ => throw new FormatException() };
            case Kind.Decimal:
                decimal m = v switch { long x => x, double d => (decimal)d, string s when decimal.TryParse(s.Trim(), NumberStyles.Float, ci, out var d) => d, _ => throw new FormatException() };
                return Math.Round(m, scale, MidpointRounding.AwayFromZero);
            case Kind.DateTime:
                if (!Sql.TryDate(v, out var dt) || dt.Year < 1753) throw new FormatException();
                return dt;
            case Kind.Binary: return v is byte[] b2 ? b2 : throw new FormatException();
            default:
                return v switch { string s => s, double d => d.ToString(ci), byte[] b3 => System.Convert.ToHexString(b3), _ => System.Convert.ToString(v, ci) };
        }
    }

    void WriteResult(W w, Result res)
    {
        int n = res.Columns.Count;
        var kinds = new Kind[n]; var prec = new int[n]; var scale = new int[n];
        var values = new object[res.Rows.Count][];
        for (int r = 0; r < values.Length; r++) values[r] = new object[n];
        for (int c = 0; c < n; c++)
        {
            var decl = res.Columns[c].DeclType;
            // Column types come from the SQLite declared type or, without one, from the values,
            // whereas SQL Server takes them from the query's own types.
            kinds[c] = decl != null ? FromDecl(decl, out prec[c], out scale[c]) : Infer(res.Rows.Select(x => x[c]));
            try { for (int r = 0; r < values.Length; r++) values[r][c] = Convert(res.Rows[r][c], kinds[c], scale[c]); }
            catch (Exception)
            {
                // A column whose values don't convert to its type is sent as nvarchar, so the
                // client may get text where SQL Server would give a number or date.
                kinds[c] = Kind.NVarChar;
                for (int r = 0; r < values.Length; r++) values[r][c] = Convert(res.Rows[r][c], Kind.NVarChar, 0);
            }
            if (kinds[c] == Kind.NVarChar && values.Any(x => x[c] is string s && s.Length > 4000)) kinds[c] = Kind.NVarCharMax;
            if (kinds[c] == Kind.Decimal && prec[c] - scale[c] <= 28 && values.Any(x => x[c] is decimal d && Math.Abs(d) >= (decimal)Math.Pow(10, prec[c] - scale[c]))) prec[c] = 38;
        }
        w.U8(0x81).U16(n);
        for (int c = 0; c < n; c++)
        {
            // Every column is flagged nullable whatever the schema says, while SQL Server reports
            // each column's real nullability.
            w.U32(0).U16(0x0001);
            switch (kinds[c])
            {
                case Kind.TinyInt: w.U8(0x26).U8(1); break;
                case Kind.SmallInt: w.U8(0x26).U8(2); break;
                case Kind.Int: w.U8(0x26).U8(4); break;
                case Kind.BigInt: w.U8(0x26).U8(8); break;
                case Kind.Bit: w.U8(0x68).U8(1); break;
                case Kind.Real: w.U8(0x6D).U8(4); break;
                case Kind.Float: w.U8(0x6D).U8(8); break;
                case Kind.Decimal: w.U8(0x6C).U8(DecLen(prec[c])).U8(prec[c]).U8(scale[c]); break;
                // All date and time types are sent as datetime, so fractions of a second are
                // rounded to 1/300 s steps and a value before 1753 turns the whole column into
                // nvarchar, unlike SQL Server's date and datetime2.
                case Kind.DateTime: w.U8(0x6F).U8(8); break;
                case Kind.NVarChar: w.U8(0xE7).U16(8000).U8(Collation0).U8(Collation1).U8(Collation2).U8(Collation3).U8(SortId); break;
                case Kind.NVarCharMax: w.U8(0xE7).U16(0xFFFF).U8(Collation0).U8(Collation1).U8(Collation2).U8(Collation3).U8(SortId); break;
                case Kind.Binary: w.U8(0xA5).U16(0xFFFF); break;
            }
            w.BStr(res.Columns[c].Name);
        }
        foreach (var row in values)
        {
            w.U8(0xD1);
            for (int c = 0; c < n; c++) WriteValue(w, kinds[c], prec[c], scale[c], row[c]);
        }
    }

    static int DecLen(int prec) => prec <= 9 ? 5 : prec <= 19 ? 9 : prec <= 28 ? 13 : 17;

    static void WriteValue(W w, Kind k, int prec, int scale, object v)
    {
        switch (k)
        {
            case Kind.TinyInt: case Kind.SmallInt: case Kind.Int: case Kind.BigInt:
                int len = k switch { Kind.TinyInt => 1, Kind.SmallInt => 2, Kind.Int => 4, _ => 8 };
                if (v == null) { w.U8(0); return; }
                w.U8(len); long l = (long)v; for (int i = 0; i < len; i++) w.U8((int)(l >> (8 * i)));
                return;
            case Kind.Bit: if (v == null) w.U8(0); else w.U8(1).U8((int)(long)v); return;
            case Kind.Real: if (v == null) w.U8(0); else w.U8(4).Bytes(BitConverter.GetBytes((float)(double)v)); return;
            case Kind.Float: if (v == null) w.U8(0); else w.U8(8).Bytes(BitConverter.GetBytes((double)v)); return;
            case Kind.Decimal:
                if (v == null) { w.U8(0); return; }
                decimal d = (decimal)v; int dl = DecLen(prec);
                var mag = BigInteger.Abs(new BigInteger(d * (decimal)Math.Pow(10, scale))).ToByteArray();
                w.U8(dl).U8(d >= 0 ? 1 : 0);
                for (int i = 0; i < dl - 1; i++) w.U8(i < mag.Length ? mag[i] : 0);
                return;
            case Kind.DateTime:
                if (v == null) { w.U8(0); return; }
                var dt = (DateTime)v; var baseDate = new DateTime(1900, 1, 1);
                int days = (dt.Date - baseDate).Days;
                long ticks = (long)Math.Round((dt - dt.Date).TotalMilliseconds * 0.3);
                if (ticks >= 25920000) { ticks = 0; days++; }
                w.U8(8).U32((uint)days).U32(ticks);
                return;
            case Kind.NVarChar:
                if (v == null) { w.U16(0xFFFF); return; }
                var sb = Encoding.Unicode.GetBytes((string)v); w.U16(sb.Length).Bytes(sb); return;
            case Kind.NVarCharMax: case Kind.Binary:
                if (v == null) { w.U64(-1); return; }
                var bytes = v as byte[] ?? Encoding.Unicode.GetBytes((string)v);
                w.U64(bytes.Length);
                if (bytes.Length > 0) w.U32(bytes.Length).Bytes(bytes);
                w.U32(0);
                return;
        }
    }

    // ------------------------------------------------------------ RPC parameter values
    static object ReadValue(R r)
    {
        int t = r.U8();
        switch (t)
        {
            case 0x1F: return null;
            case 0x30: return (long)r.U8();
            case 0x32: return (long)r.U8();
            case 0x34: return (long)(short)r.U16();
            case 0x38: return (long)(int)r.U32();
            case 0x7F: return (long)r.U64();
            case 0x3B: return (double)BitConverter.ToSingle(r.Take(4));
            case 0x3E: return BitConverter.ToDouble(r.Take(8));
            case 0x3C: return Money(r, 8);
            case 0x7A: return Money(r, 4);
            case 0x3D: return DateTimeValue(r, 8);
            case 0x3A: return DateTimeValue(r, 4);
            case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F: case 0x24:
            {
                r.U8(); int len = r.U8();
                if (len == 0) return null;
                switch (t)
                {
                    case 0x26: { var b = r.Take(len); long v = 0; for (int i = len - 1; i >= 0; i--) v = v << 8 | b[i]; if (len < 8) v = v << (64 - 8 * len) >> (64 - 8 * len); return len == 1 ? (long)b[0] : v; }
                    case 0x68: return (long)(r.U8() != 0 ? 1 : 0);
                    case 0x6D: return len == 4 ? BitConverter.ToSingle(r.Take(4)) : BitConverter.ToDouble(r.Take(8));
                    case 0x6E: return Money(r, len);
                    case 0x6F: return DateTimeValue(r, len);
                    default: return new Guid(r.Take(16)).ToString().ToUpperInvariant();
                }
            }
            case 0x6A: case 0x6C:
            {
                r.U8(); r.U8(); int scale = r.U8(), len = r.U8(); return len == 0 ? null : Decimal(r, scale, len);
            }
            case 0x28: { int len = r.U8(); return len == 0 ? null : Sql.FormatDate(Date3(r)); }
            case 0x29: case 0x2A: case 0x2B:
            {
                int scale = r.U8(), len = r.U8(); if (len == 0) return null;
                return Sql.FormatDate(Time(r, t, scale, len));
            }
            case 0xA7: case 0xAF: case 0xE7: case 0xEF: case 0xA5: case 0xAD:
            {
                int max = r.U16(); bool chars = t is 0xA7 or 0xAF or 0xE7 or 0xEF; if (chars) r.Take(5);
                byte[] data;
                if (max == 0xFFFF)
                {
                    ulong total = r.U64(); if (total == ulong.MaxValue) return null;
                    var ms = new MemoryStream(); int chunk;
                    while ((chunk = (int)r.U32()) != 0) ms.Write(r.Take(chunk));
                    data = ms.ToArray();
                }
                else { int len = r.U16(); if (len == 0xFFFF) return null; data = r.Take(len); }
                return Bytes(t, data);
            }
            case 0x23: case 0x63: case 0x22:
            {
                r.U32(); if (t != 0x22) r.Take(5);
                uint len = r.U32(); if (len == 0xFFFFFFFF) return null;
                return Bytes(t == 0x23 ? 0xA7 : t == 0x63 ? 0xE7 : 0xA5, r.Take((int)len));
            }
            case 0x62:
            {
                r.U32(); int len = (int)r.U32(); if (len == 0) return null;
                int bt = r.U8(), props = r.U8(), end = r.P + len - 2;
                object v;
                switch (bt)
                {
                    case 0x6A: case 0x6C: { r.U8(); int scale = r.U8(); v = Decimal(r, scale, len - 2 - props); break; }
                    case 0xA7: case 0xAF: case 0xE7: case 0xEF: r.Take(props); v = Bytes(bt, r.Take(len - 2 - props)); break;
                    case 0xA5: case 0xAD: r.Take(props); v = r.Take(len - 2 - props); break;
                    case 0x24: v = new Guid(r.Take(16)).ToString().ToUpperInvariant(); break;
                    case 0x28: v = Sql.FormatDate(Date3(r)); break;
                    case 0x29: case 0x2A: case 0x2B: { int scale = r.U8(); v = Sql.FormatDate(Time(r, bt, scale, len - 2 - props)); break; }
                    default:
                    {
                        var inner = new byte[1 + len - 2 - props]; inner[0] = (byte)bt;
                        r.Take(props).AsSpan(); Array.Copy(r.Take(len - 2 - props), 0, inner, 1, inner.Length - 1);
                        v = ReadValue(new R(inner));
                        break;
                    }
                }
                r.P = end;
                return v;
            }
        }
        // Other types, such as table-valued parameters and xml, end here with error 8016.
        throw new SqlError(8016, $"The incoming TDS RPC protocol stream is incorrect: parameter type 0x{t:X2} is not supported by the stand-in.");
    }

    static object Bytes(int t, byte[] data) => t switch
    {
        0xE7 or 0xEF => Encoding.Unicode.GetString(data),
        0xA7 or 0xAF => Encoding.Latin1.GetString(data),
        _ => data
    };

    static object Money(R r, int len)
    {
        long v = len == 4 ? (int)r.U32() : ((long)(int)r.U32() << 32) | r.U32();
        // money parameters become double here, so values may lose the exactness SQL Server keeps
        // for money.
        return (double)(v / 10000m);
    }

    static object Decimal(R r, int scale, int len)
    {
        int sign = r.U8(); var mag = r.Take(len - 1);
        var bi = new BigInteger(mag.Concat(new byte[] { 0 }).ToArray());
        if (sign == 0) bi = -bi;
        // Decimal parameters with a scale become double, losing exactness; only whole values that
        // fit in a long stay exact.
        return scale == 0 && BigInteger.Abs(bi) <= long.MaxValue ? (object)(long)bi : (double)((decimal)bi / (decimal)Math.Pow(10, scale));
    }

    static object DateTimeValue(R r, int len)
    {
        if (len == 4) { int d = r.U16(), min = r.U16(); return Sql.FormatDate(new DateTime(1900, 1, 1).AddDays(d).AddMinutes(min)); }
        int days = (int)r.U32(); uint ticks = r.U32();
        return Sql.FormatDate(new DateTime(1900, 1, 1).AddDays(days).AddMilliseconds(Math.Round(ticks * 10 / 3.0)));
    }

    static DateTime Date3(R r) { var b = r.Take(3); return new DateTime(1, 1, 1).AddDays(b[0] | b[1] << 8 | b[2] << 16); }

    static DateTime Time(R r, int t, int scale, int len)
    {
        int tl = scale <= 2 ? 3 : scale <= 4 ? 4 : 5;
        var tb = r.Take(tl); long units = 0; for (int i = tl - 1; i >= 0; i--) units = units << 8 | tb[i];
        var time = TimeSpan.FromTicks(units * (long)Math.Pow(10, 7 - scale));
        if (t == 0x29) return new DateTime(1900, 1, 1) + time;
        var d = Date3(r) + time;
        if (t == 0x2B) { short off = (short)r.U16(); d = d.AddMinutes(off); }
        return d;
    }
}
