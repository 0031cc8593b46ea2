// Stand-in for SQL Server, used because SQL Server can't be had here: listens on 127.0.0.1:1433, speaks the part of
// TDS 7.4 that Mono's System.Data.SqlClient uses (prelogin, login, SQL batches, RPC calls of procedures, transactions,
// SqlBulkCopy's bulk load) and hands all real work to MariaDB through MySqlConnector.
// Usage: SqlServer [MariaDB connection string] [port]
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using MySqlConnector;

namespace SqlServerStandIn;

static class Program
{
    static void Main(string[] args)
    {
        string cs = args.Length > 0 && args[0] != "" ? args[0] : DefaultConnectionString();
        int port = args.Length > 1 ? int.Parse(args[1]) : 1433;
        var listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Console.WriteLine($"SQL Server stand-in on 127.0.0.1:{port}");
        for (int spid = 51; ; spid++)
        {
            var client = listener.AcceptTcpClient();
            var s = new Session(client, cs, spid);
            Task.Factory.StartNew(s.Run, TaskCreationOptions.LongRunning);
        }
    }

    /// <summary>The MariaDB that start.sh runs: the socket in run/ of the repository this program sits in.</summary>
    static string DefaultConnectionString()
    {
        var d = new DirectoryInfo(AppContext.BaseDirectory);
        while (d != null && !File.Exists(Path.Combine(d.FullName, "start.sh"))) d = d.Parent;
        var sock = Path.Combine(d?.FullName ?? "/work/main", "run", "mysqld.sock");
        return $"Server={sock};Protocol=Unix;User ID=root;Database=cvonlineexam2";
    }
}

record Param(string Name, bool Out, TdsType Type, object? Value);

sealed class Session(TcpClient tcp, string baseCs, int spid)
{
    static readonly ConcurrentDictionary<string, List<(string Name, string Mode)>> ProcParams = new();
    static long tranCounter;
    readonly NetworkStream ns = tcp.GetStream();
    MySqlConnection? db;
    int packetSize = 4096;
    byte[] tran = [];

    public void Run()
    {
        tcp.NoDelay = true;
        try
        {
            while (Read() is var (type, status, data))
            {
                var w = new TdsWriter();
                try
                {
                    if ((status & 0x08) != 0 && db != null) Reset(w);
                    switch (type)
                    {
                        case 0x12: Prelogin(w); break;
                        // Only the database name is read from the login record; the user name and
                        // password are ignored and any login succeeds once MariaDB opens, whereas
                        // SQL Server checks the credentials.
                        case 0x10: if (!Login(data, w)) { Send(w); return; } break;
                        case 0x01: Batch(data, w); break;
                        case 0x03: Rpc(data, w); break;
                        case 0x0E: Transaction(data, w); break;
                        case 0x07: BulkLoad(data, w); break;
                        // An attention is answered at once with the attention bit set and nothing
                        // is cancelled, because each request has run to its end before the next
                        // message is read; SQL Server stops the running request instead.
                        case 0x06: w.Done(0xFD, 0x20, 0, 0); break;
                        default: w.Error(50000, $"TDS message type {type} is not supported by the stand-in"); w.Done(0xFD, 2, 0, 0); break;
                    }
                }
                catch (Exception e) when (e is not IOException)
                {
                    Console.Error.WriteLine(e);
                    w = new TdsWriter();
                    w.Error(e is MySqlException me ? me.Number : 50000, e.Message);
                    w.Done(type == 3 ? 0xFE : 0xFD, 2, 0, 0);
                }
                Send(w);
            }
        }
        catch (IOException) { }
        catch (Exception e) { Console.Error.WriteLine(e); }
        finally { db?.Dispose(); tcp.Close(); }
    }

    // ---- packets ----

    (byte Type, byte Status, byte[] Data)? Read()
    {
        var ms = new MemoryStream();
        var h = new byte[8];
        byte type = 0, first = 0, status;
        bool start = true;
        do
        {
            if (!ReadFull(h)) return null;
            var body = new byte[(h[2] << 8 | h[3]) - 8];
            if (!ReadFull(body)) return null;
            ms.Write(body);
            if (start) { type = h[0]; first = h[1]; start = false; }
            status = h[1];
        } while ((status & 1) == 0);
        return (type, first, ms.ToArray());
    }

    bool ReadFull(byte[] b)
    {
        for (int n = 0, r; n < b.Length; n += r)
            if ((r = ns.Read(b, n, b.Length - n)) == 0) return false;
        return true;
    }

    void Send(TdsWriter w)
    {
        var buf = w.S.GetBuffer();
        int len = (int)w.S.Length, off = 0, max = packetSize - 8;
        byte id = 1;
        do
        {
            int n = Math.Min(max, len - off);
            var p = new byte[n + 8];
            p[0] = 4; p[1] = (byte)(off + n >= len ? 1 : 0); p[2] = (byte)((n + 8) >> 8); p[3] = (byte)(n + 8);
            p[4] = (byte)(spid >> 8); p[5] = (byte)spid; p[6] = id++;
            Array.Copy(buf, off, p, 8, n);
            ns.Write(p);
            off += n;
        } while (off < len);
    }

    // ---- login ----

    void Prelogin(TdsWriter w)
    {
        // VERSION (6 bytes), ENCRYPTION = ENCRYPT_NOT_SUP, INSTOPT, MARS off, terminator.
        (byte Token, byte[] Data)[] opts = [(0, [15, 0, 0x07, 0xD0, 0, 0]), (1, [2]), (2, [0]), (4, [0])];
        int off = opts.Length * 5 + 1;
        foreach (var (tok, data) in opts) { w.B(tok); w.B(off >> 8); w.B(off); w.B(0); w.B(data.Length); off += data.Length; }
        w.B(0xFF);
        foreach (var (_, data) in opts) w.Bytes(data);
    }

    bool Login(byte[] d, TdsWriter w)
    {
        string Str(int at) => Encoding.Unicode.GetString(d, d[at] | d[at + 1] << 8, (d[at + 2] | d[at + 3] << 8) * 2);
        int size = BitConverter.ToInt32(d, 8);
        var b = new MySqlConnectionStringBuilder(baseCs) { AllowUserVariables = true, ConvertZeroDateTime = true, GuidFormat = MySqlGuidFormat.None };
        string database = Str(68);
        if (database != "") b.Database = database;
        try
        {
            db = new MySqlConnection(b.ConnectionString);
            db.Open();
        }
        catch (Exception e)
        {
            w.Error(4060, $"Cannot open database \"{b.Database}\" requested by the login. {e.Message}", 11);
            w.Done(0xFD, 2, 0, 0);
            return false;
        }
        packetSize = size is >= 512 and <= 32767 ? size : 4096;
        w.EnvChange(1, b.Database, "master");
        w.EnvChange(2, "us_english", "");
        w.EnvChange(7, TdsWriter.Collation, []);
        w.LoginAck();
        w.EnvChange(4, packetSize.ToString(), "4096");
        w.Done(0xFD, 0, 0, 0);
        return true;
    }

    /// <summary>sp_reset_connection, sent as status bit 0x08 on the first request of a pooled connection.</summary>
    void Reset(TdsWriter w)
    {
        db!.ResetConnectionAsync().GetAwaiter().GetResult();
        tran = [];
        w.EnvChange(18, [], []);
    }

    MySqlConnection Db()
    {
        if (db!.State != System.Data.ConnectionState.Open) { db.Close(); db.Open(); }
        return db;
    }

    static int SkipHeaders(byte[] d) => BitConverter.ToInt32(d, 0);

    // ---- requests ----

    void Batch(byte[] d, TdsWriter w)
    {
        int o = SkipHeaders(d);
        string sql = Encoding.Unicode.GetString(d, o, d.Length - o);
        if (BulkMeta.Match(sql) is { Success: true } bm) { BulkMetadata(TableName(bm.Groups[1].Value), w); return; }
        if (InsertBulk.Match(sql) is { Success: true } ib) { bulkTable = TableName(ib.Groups[1].Value); w.Done(0xFD, 0, 0, 0); return; }
        long? n = Run(w, TSql.Rewrite(InsertColumns(sql)), [], 0xFD);
        if (n == null) w.Done(0xFD, 2, 0, 0);
        else w.Done(0xFD, n >= 0 ? 0x10 : 0, n >= 0 ? 0xC5 : 0xC1, Math.Max(n.Value, 0));
    }

    /// <summary>INSERT INTO t VALUES (...) with no column list: SQL Server leaves out t's identity column, so the others are named.</summary>
    string InsertColumns(string sql)
    {
        var m = Regex.Match(sql, @"^\s*insert\s+into\s+\[?(\w+)\]?\s+(?=values\s*\()", RegexOptions.IgnoreCase);
        if (!m.Success) return sql;
        using var cmd = new MySqlCommand("SELECT GROUP_CONCAT(IF(EXTRA LIKE '%auto_increment%', NULL, CONCAT('`', COLUMN_NAME, '`')) ORDER BY ORDINAL_POSITION), " +
            "SUM(EXTRA LIKE '%auto_increment%') FROM information_schema.COLUMNS WHERE TABLE_SCHEMA = DATABASE() AND TABLE_NAME = @t", Db());
        cmd.Parameters.AddWithValue("@t", m.Groups[1].Value.ToLowerInvariant());
        using var r = cmd.ExecuteReader();
        return r.Read() && !r.IsDBNull(1) && r.GetInt32(1) > 0 ? sql.Insert(m.Index + m.Length, "(" + r.GetString(0) + ") ") : sql;
    }

    /// <summary>Runs SQL on MariaDB, writing each result set; returns the rows affected (-1 if none), or null after an error.</summary>
    long? Run(TdsWriter w, string sql, List<MySqlParameter> ps, int doneToken)
    {
        try
        {
            using var cmd = new MySqlCommand(sql, Db());
            cmd.Parameters.AddRange(ps.ToArray());
            using var r = cmd.ExecuteReader();
            do
            {
                if (r.FieldCount == 0) continue;
                var cols = r.GetColumnSchema();
                var types = cols.Select(ColumnType).ToArray();
                w.ColMetadata(cols.Select(c => c.ColumnName).ToList(), types);
                long rows = 0;
                var values = new object?[types.Length];
                while (r.Read())
                {
                    r.GetValues(values!);
                    w.Row(types, values);
                    rows++;
                }
                w.Done(doneToken, 0x11, 0xC1, rows);
            } while (r.NextResult());
            return r.RecordsAffected;
        }
        catch (MySqlException e)
        {
            Console.Error.WriteLine($"MariaDB error {e.Number}: {e.Message}\n  in: {sql}");
            w.Error(e.Number, e.Message);
            return null;
        }
    }

    static TdsType ColumnType(System.Data.Common.DbColumn c)
    {
        var t = c.DataType;
        int size = c.ColumnSize ?? 0;
        if (t == typeof(bool) || c.DataTypeName == "BIT" && size == 1) return new(0x68, 1);
        if (t == typeof(int) || t == typeof(short) || t == typeof(ushort) || t == typeof(sbyte) || t == typeof(byte)) return new(0x26, 4);
        if (t == typeof(long) || t == typeof(uint) || t == typeof(ulong)) return new(0x26, 8);
        if (t == typeof(float)) return new(0x6D, 4);
        if (t == typeof(double)) return new(0x6D, 8);
        if (t == typeof(DateTime) || t == typeof(DateOnly)) return new(0x6F, 8);
        if (t == typeof(decimal))
        {
            int p = Math.Clamp(c.NumericPrecision ?? 38, 1, 38);
            return new(0x6A, 17, (byte)p, (byte)Math.Clamp(c.NumericScale ?? 0, 0, Math.Min(p, 28)));
        }
        if (t == typeof(byte[])) return new(0xA5, size is > 0 and <= 8000 ? size : 0xFFFF);
        return new(0xE7, size is > 0 and <= 4000 ? size * 2 : t == typeof(string) ? 0xFFFF : 200);
    }

    void Rpc(byte[] d, TdsWriter w)
    {
        var r = new Reader(d, SkipHeaders(d));
        while (!r.End)
        {
            int nameLen = r.U16();
            string name = nameLen == 0xFFFF ? (r.U16() == 10 ? "sp_executesql" : "") : r.Chars(nameLen);
            r.U16(); // option flags
            var ps = new List<Param>();
            while (!r.End && r.Peek is not (0x80 or 0xFE or 0xFF))
            {
                string pname = r.BVarChar();
                bool isOut = (r.Byte() & 1) != 0;
                var t = r.TypeInfo();
                ps.Add(new Param(pname, isOut, t, r.Value(t)));
            }
            if (!r.End) r.Byte(); // batch separator of several RPCs in one request
            name = name.Split('.')[^1].Trim('[', ']');
            if (name.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase)) ExecuteSql(ps, w);
            else CallProc(name, ps, w);
        }
    }

    /// <summary>SqlCommand text with parameters: sp_executesql @stmt, @params, @p1...; MySqlConnector knows @name parameters itself.</summary>
    void ExecuteSql(List<Param> ps, TdsWriter w)
    {
        var mps = ps.Skip(2).Select(p => new MySqlParameter(p.Name, p.Value ?? DBNull.Value)).ToList();
        long? n = Run(w, TSql.Rewrite((string)ps[0].Value!), mps, 0xFF);
        if (n == null) { w.Done(0xFE, 2, 0, 0); return; }
        w.B(0x79); w.I32(0);
        w.Done(0xFE, n >= 0 ? 0x10 : 0, 0xE0, Math.Max(n.Value, 0));
    }

    /// <summary>CALL proc(...) with the call's parameters matched to the procedure's by name; OUT parameters go through session variables.</summary>
    void CallProc(string name, List<Param> ps, TdsWriter w)
    {
        static string Key(string s) => s.TrimStart('@').ToLowerInvariant();
        var formal = Formal(name);
        // When the procedure has no parameters or is not found, no name check happens and all
        // passed parameters are left out of the CALL, whereas SQL Server rejects arguments a
        // procedure does not declare.
        if (formal.Count > 0 && ps.FirstOrDefault(p => !formal.Any(f => Key(f.Name) == Key(p.Name))) is { } bad)
        {
            w.Error(8145, $"{bad.Name} is not a parameter for procedure {name}.");
            w.Done(0xFE, 2, 0, 0);
            return;
        }
        var args = new List<string>();
        var sets = new List<string>();
        var inputs = new Dictionary<string, object>();
        var outVars = new Dictionary<string, string>(); // call parameter key -> session variable
        foreach (var (fname, mode) in formal)
        {
            var p = ps.FirstOrDefault(x => Key(x.Name) == Key(fname));
            string arg = "@_tds_p" + args.Count;
            inputs[arg] = p?.Value ?? DBNull.Value;
            if (mode != "IN")
            {
                string v = "@_tds_o" + args.Count;
                sets.Add($"{v} = " + (mode == "INOUT" ? arg : "NULL"));
                outVars[Key(fname)] = v;
                arg = v;
            }
            args.Add(arg);
        }
        List<MySqlParameter> Inputs() => inputs.Select(i => new MySqlParameter(i.Key, i.Value)).ToList();
        if (sets.Count > 0)
        {
            using var set = new MySqlCommand("SET " + string.Join(", ", sets), Db());
            set.Parameters.AddRange(Inputs().ToArray());
            set.ExecuteNonQuery();
        }
        long? n = Run(w, $"CALL `{name.Replace("`", "``")}`({string.Join(", ", args)})", Inputs(), 0xFF);
        if (n == null) { w.Done(0xFE, 2, 0, 0); return; }
        var outs = new Dictionary<string, object?>();
        if (outVars.Count > 0)
        {
            using var get = new MySqlCommand("SELECT " + string.Join(", ", outVars.Values), Db());
            using var r = get.ExecuteReader();
            r.Read();
            int i = 0;
            foreach (var k in outVars.Keys) { outs[k] = r.IsDBNull(i) ? null : r.GetValue(i); i++; }
        }
        // The return status is always 0 here, while SQL Server sends the value of the procedure's
        // RETURN statement.
        w.B(0x79); w.I32(0); // RETURNSTATUS 0
        for (int i = 0; i < ps.Count; i++)
        {
            var p = ps[i];
            if (!p.Out) continue;
            w.ReturnValue(i, p.Name, p.Type.Writable ? p.Type : TdsType.NVarChar, outs.GetValueOrDefault(Key(p.Name)));
        }
        w.Done(0xFE, n >= 0 ? 0x10 : 0, 0xE0, Math.Max(n.Value, 0));
    }

    /// <summary>The procedure's parameters from information_schema, cached per database and procedure.</summary>
    List<(string Name, string Mode)> Formal(string proc)
    {
        string key = Db().Database + "." + proc.ToLowerInvariant();
        if (ProcParams.TryGetValue(key, out var list)) return list;
        list = [];
        using var cmd = new MySqlCommand("SELECT PARAMETER_NAME, PARAMETER_MODE FROM information_schema.PARAMETERS WHERE SPECIFIC_SCHEMA = DATABASE() " +
            "AND SPECIFIC_NAME = @name AND ROUTINE_TYPE = 'PROCEDURE' AND ORDINAL_POSITION > 0 ORDER BY ORDINAL_POSITION", Db());
        cmd.Parameters.AddWithValue("@name", proc);
        using (var r = cmd.ExecuteReader())
            while (r.Read()) list.Add((r.GetString(0), r.GetString(1)));
        if (list.Count > 0) ProcParams[key] = list;
        return list;
    }

    // ---- SqlBulkCopy ----

    static readonly Regex BulkMeta = new(@"^\s*select @@trancount; SET FMTONLY ON select \* from (\S+) SET FMTONLY OFF", RegexOptions.IgnoreCase);
    static readonly Regex InsertBulk = new(@"^\s*insert bulk (\S+?)\s*\(", RegexOptions.IgnoreCase);
    string? bulkTable;

    static string TableName(string s) => s.Split('.')[^1].Trim('[', ']');

    /// <summary>SqlBulkCopy's first query: @@trancount, the table's columns (metadata only) and one collation row per column.</summary>
    void BulkMetadata(string table, TdsWriter w)
    {
        TdsType[] i4 = [new(0x26, 4)];
        w.ColMetadata([""], i4); w.Row(i4, [tran.Length > 0 ? 1 : 0]); w.Done(0xFD, 0x11, 0xC1, 1);
        var t = new MySqlParameter("@t", table.ToLowerInvariant());
        bool ok = Run(w, $"SELECT * FROM `{table.Replace("`", "``")}` LIMIT 0", [], 0xFD) != null
            && Run(w, "SELECT ORDINAL_POSITION colid, COLUMN_NAME name, CAST(NULL AS BINARY(5)) tds_collation, CAST(NULL AS CHAR(128)) collation_name " +
                "FROM information_schema.COLUMNS WHERE TABLE_SCHEMA = DATABASE() AND TABLE_NAME = @t ORDER BY ORDINAL_POSITION", [t], 0xFD) != null;
        w.Done(0xFD, ok ? 0 : 2, 0, 0);
    }

    /// <summary>The bulk-load message after "insert bulk t": COLMETADATA, ROW tokens, DONE. The rows go into t in one INSERT.</summary>
    void BulkLoad(byte[] d, TdsWriter w)
    {
        var r = new Reader(d, 0);
        if (bulkTable == null || r.Byte() != 0x81) throw new InvalidDataException("bulk load without insert bulk");
        int n = r.U16();
        var types = new TdsType[n];
        var names = new string[n];
        for (int i = 0; i < n; i++) { r.I32(); r.U16(); types[i] = r.TypeInfo(); names[i] = r.BVarChar(); }
        var ps = new List<MySqlParameter>();
        var rows = new List<string>();
        while (r.Peek == 0xD1) // ROW tokens, then DONE
        {
            r.Byte();
            rows.Add("(" + string.Join(", ", types.Select(t => { ps.Add(new("@b" + ps.Count, r.Value(t) ?? DBNull.Value)); return "@b" + (ps.Count - 1); })) + ")");
        }
        string table = bulkTable;
        bulkTable = null;
        long count = 0;
        if (rows.Count > 0)
        {
            // All rows go into one INSERT with no regard to SqlBulkCopy options such as batch size
            // or constraint checks, which SQL Server applies.
            using var cmd = new MySqlCommand($"INSERT INTO `{table}` ({string.Join(", ", names.Select(c => "`" + c.Replace("`", "``") + "`"))}) VALUES {string.Join(", ", rows)}", Db());
            cmd.Parameters.AddRange(ps.ToArray());
            count = cmd.ExecuteNonQuery();
        }
        w.Done(0xFD, 0x10, 0, count);
    }

    void Transaction(byte[] d, TdsWriter w)
    {
        int kind = BitConverter.ToUInt16(d, SkipHeaders(d));
        // Transaction requests other than begin, commit and rollback, such as save points, are
        // answered with DONE and do nothing, unlike SQL Server; names and isolation levels in the
        // request are ignored.
        string? sql = kind switch { 5 => "START TRANSACTION", 7 => "COMMIT", 8 => "ROLLBACK", _ => null };
        if (sql != null)
        {
            using var cmd = new MySqlCommand(sql, Db());
            cmd.ExecuteNonQuery();
            if (kind == 5) { tran = BitConverter.GetBytes(Interlocked.Increment(ref tranCounter)); w.EnvChange(8, tran, []); }
            else { w.EnvChange(kind == 7 ? 9 : 10, [], tran); tran = []; }
        }
        w.Done(0xFD, 0, 0, 0);
    }
}
