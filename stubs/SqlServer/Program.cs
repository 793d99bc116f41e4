// A small stand-in for SQL Server used for development and tests: TDS front, MariaDB back.
// It listens on 127.0.0.1 and speaks the part of SQL Server's TDS 7.4 protocol (MS-TDS) that Mono's
// System.Data.SqlClient uses, and hands each call to MariaDB through MySqlConnector: a stored-procedure RPC
// becomes CALL `name`(...) with the arguments bound by parameter name, a SQL batch is passed on as it is, and
// result sets, OUT parameters, rows affected and errors go back as TDS tokens. Tds.cs holds the wire format.
// Settings (environment): SQLSTUB_PORT (default 1433); SQLSTUB_MARIADB, a MySqlConnector connection string
// (default below); SQLSTUB_LOG=1 prints every call. Start: dotnet run --project stubs/SqlServer
using System.Collections.Concurrent;
using System.Data;
using System.Net;
using System.Net.Sockets;
using MySqlConnector;
using SqlServerStub;

int port = int.Parse(Environment.GetEnvironmentVariable("SQLSTUB_PORT") ?? "1433");
string connString = new MySqlConnectionStringBuilder(Environment.GetEnvironmentVariable("SQLSTUB_MARIADB")
    ?? "Server=127.0.0.1;Port=3307;User ID=root;Database=TALTAREL;AllowUserVariables=true;SslMode=None")
    { AllowUserVariables = true }.ConnectionString;   // OUT parameters go through session variables

var listener = new TcpListener(IPAddress.Loopback, port);
listener.Start();
Console.WriteLine($"SQL Server stand-in listening on 127.0.0.1:{port}");
for (int spid = 51; ; spid++)
{
    var client = listener.AcceptTcpClient();
    client.NoDelay = true;                              // without it every reply waits for the peer's delayed ACK
    new Thread(new Session(client, connString, spid).Run) { IsBackground = true }.Start();
}

/// <summary>One client connection, with its own MariaDB connection. Requests are served one at a time.</summary>
sealed class Session(TcpClient client, string connString, int spid)
{
    static readonly ConcurrentDictionary<string, (string Signature, List<(string Name, string Mode)> List)> Formals = new(StringComparer.OrdinalIgnoreCase);
    static readonly bool Verbose = Environment.GetEnvironmentVariable("SQLSTUB_LOG") == "1";

    record Param(string Name, bool Output, TdsType Type, object Value, int Ordinal);

    readonly NetworkStream net = client.GetStream();
    MySqlConnection db = new(connString);
    int packetSize = 4096;

    public void Run()
    {
        try
        {
            for (;;)
            {
                var (type, status, payload) = ReadMessage();
                var o = new Wr();
                if ((status & 0x08) != 0 && db.State == ConnectionState.Open)
                {   // RESETCONNECTION: a pooled connection is being reused; MariaDB drops variables, temporary tables, transaction
                    try { db.ResetConnectionAsync().GetAwaiter().GetResult(); } catch (Exception) { db.Close(); }  // EnsureOpen reconnects
                }
                switch (type)
                {
                    case 18: Prelogin(o); break;
                    case 16: Login(payload, o); break;
                    case 1: Batch(payload, o); break;
                    case 3: Rpc(payload, o); break;
                    case 6: o.Done(Wr.DONE, 0x20, 0, 0); break;    // ATTENTION: the request was already answered; acknowledge
                    default: o.Error(50000, $"TDS packet type {type} is not supported by the stand-in", ""); o.Done(Wr.DONE, 2, 0, 0); break;
                }
                Send(o.ToArray());
            }
        }
        catch (Exception e) when (e is IOException or SocketException or EndOfStreamException or ObjectDisposedException) { }
        catch (Exception e) { Console.Error.WriteLine($"connection {spid}: {e}"); }
        finally { db.Dispose(); client.Dispose(); }
    }

    // ---- packets ----

    (byte Type, byte Status, byte[] Payload) ReadMessage()
    {
        var header = new byte[8];
        var body = new MemoryStream();
        byte type = 0, status = 0;
        for (bool first = true; ; first = false)
        {
            net.ReadExactly(header);
            if (first) { type = header[0]; status = header[1]; }
            var chunk = new byte[(header[2] << 8 | header[3]) - 8];
            net.ReadExactly(chunk);
            body.Write(chunk);
            if ((header[1] & 0x01) != 0) return (type, status, body.ToArray());   // EOM
        }
    }

    void Send(byte[] data)
    {
        var buf = new MemoryStream();
        int off = 0, max = packetSize - 8;
        byte packetId = 1;
        do
        {
            int n = Math.Min(max, data.Length - off), len = n + 8;
            bool last = off + n == data.Length;
            buf.Write([4, (byte)(last ? 1 : 0), (byte)(len >> 8), (byte)len, (byte)(spid >> 8), (byte)spid, packetId++, 0]);
            buf.Write(data, off, n);
            off += n;
        } while (off < data.Length);
        net.Write(buf.GetBuffer(), 0, (int)buf.Length);
    }

    // ---- login ----

    static void Prelogin(Wr o)
    {   // VERSION (15.0.2000) and ENCRYPTION = 2 (not supported: answering 0 makes the client start TLS)
        o.Bytes([0x00, 0, 11, 0, 6, 0x01, 0, 17, 0, 1, 0xFF, 15, 0, 0x07, 0xD0, 0, 0, 0x02]);
    }

    void Login(byte[] p, Wr o)
    {   // credentials and the feature extension are ignored; the database asked for is used if MariaDB has it
        uint size = BitConverter.ToUInt32(p, 8);
        string catalog = System.Text.Encoding.Unicode.GetString(p, BitConverter.ToUInt16(p, 68), BitConverter.ToUInt16(p, 70) * 2);
        try
        {
            db.Open();
            if (catalog != "" && !catalog.Equals(db.Database, StringComparison.OrdinalIgnoreCase))
                try { db.ChangeDatabase(catalog); } catch (MySqlException) { }
        }
        catch (Exception e)
        {
            o.Error(18456, $"Login failed: the stand-in cannot reach MariaDB: {e.Message}", "", 14);
            o.Done(Wr.DONE, 2, 0, 0);
            return;
        }
        packetSize = size == 0 ? 4096 : (int)Math.Clamp(size, 512u, 32767u);
        o.EnvChange(1, db.Database, "master");
        o.EnvChange(7, TdsType.DefaultCollation, []);
        o.Sized(0xAD, w =>
        {   // LOGINACK: SQL interface, TDS 7.4, program name and version
            w.U8(1); w.Bytes([0x74, 0x00, 0x00, 0x04]); w.BStr("Microsoft SQL Server"); w.Bytes([15, 0, 0x07, 0xD0]);
        });
        o.EnvChange(4, packetSize.ToString(), "4096");
        o.Done(Wr.DONE, 0, 0, 0);
    }

    // ---- requests ----

    void EnsureOpen()
    {   // a MariaDB restart or a fatal error breaks the connection: open it again
        if (db.State == ConnectionState.Open) return;
        var database = db.Database;
        db.Dispose();
        db = new MySqlConnection(connString);
        db.Open();
        if (database != "" && database != db.Database) db.ChangeDatabase(database);
    }

    void Batch(byte[] p, Wr o)
    {
        var r = new Rd(p);
        r.SkipAllHeaders();
        string sql = r.UStr((p.Length - r.Pos) / 2);
        if (Verbose) Console.WriteLine($"[{spid}] batch: {sql}");
        int status = 0;
        long count = -1;
        try
        {
            EnsureOpen();
            using var cmd = new MySqlCommand(sql, db);
            using var rd = cmd.ExecuteReader();
            WriteResults(rd, o, Wr.DONE);
            rd.Close();
            count = rd.RecordsAffected;
        }
        catch (Exception e) { Fail(o, e, ""); status = 2; count = -1; }
        o.Done(Wr.DONE, status | (count >= 0 ? 0x10 : 0), count >= 0 ? 0xC5 : 0, Math.Max(count, 0));
    }

    void Rpc(byte[] p, Wr o)
    {
        var r = new Rd(p);
        r.SkipAllHeaders();
        while (!r.End)
        {
            string name = "";
            var ps = new List<Param>();
            List<(Param P, object? Value)> outs = [];
            int status = 0;
            bool last = true;
            try
            {
                int len = r.U16();
                name = len != 0xFFFF ? CleanName(r.UStr(len)) : r.U16() == 10 ? "sp_executesql" : "(procedure id)";
                r.U16();                                // option flags
                while (!r.End && r.Peek is not (0x80 or 0xFE or 0xFF))
                {
                    string pname = r.BStr();
                    bool output = (r.U8() & 0x01) != 0;
                    var type = TdsType.Read(r);
                    ps.Add(new Param(pname, output, type, type.ReadValue(r), ps.Count));
                }
                if (!r.End) r.U8();                     // batch separator: another RPC follows
                last = r.End;
                if (Verbose) Console.WriteLine($"[{spid}] rpc {name}({string.Join(", ", ps.Select(x => $"{x.Name}={Show(x.Value)}{(x.Output ? " OUT" : "")}"))})");
                EnsureOpen();
                if (name.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase)) ExecuteSql(ps, o, outs);
                else CallProcedure(name, ps, o, outs);
            }
            catch (Exception e) { Fail(o, e, name); status = 2; last = true; }
            if (status == 0)
            {
                o.U8(0x79); o.I32(0);                   // RETURNSTATUS 0
                foreach (var (param, value) in outs)
                {   // RETURNVALUE: the name as sent, the client's type echoed, the value converted to it
                    o.U8(0xAC); o.U16(param.Ordinal); o.BStr(param.Name); o.U8(0x01); o.U32(0); o.U16(0x0001);
                    param.Type.WriteInfo(o);
                    param.Type.WriteValue(o, value);
                }
            }
            o.Done(Wr.DONEPROC, status | (last ? 0 : 0x01), 0, 0);
            if (status != 0) return;
        }
    }

    /// <summary>CALL `name`(...), binding by name the procedure's parameters as information_schema lists them.</summary>
    void CallProcedure(string proc, List<Param> ps, Wr o, List<(Param P, object? Value)> outs)
    {
        var formals = FormalsOf(proc) ?? throw new StubError(2812, $"Could not find stored procedure '{proc}'.");
        var given = new Dictionary<string, Param>(StringComparer.OrdinalIgnoreCase);
        foreach (var p in ps)
        {
            string key = p.Name.TrimStart('@').Trim();
            if (!formals.Exists(f => f.Name.Equals(key, StringComparison.OrdinalIgnoreCase)))
                throw new StubError(8145, $"{p.Name.Trim()} is not a parameter for procedure {proc}.");
            given.TryAdd(key, p);
        }
        using var cmd = new MySqlCommand { Connection = db };
        List<string> args = [], sets = [];
        List<(Param P, string Var)> vars = [];
        for (int i = 0; i < formals.Count; i++)
        {
            var (fname, mode) = formals[i];
            given.TryGetValue(fname, out var p);
            cmd.Parameters.AddWithValue($"@_a{i}", p?.Value ?? DBNull.Value);    // not sent: NULL
            if (mode == "IN")
            {
                args.Add($"@_a{i}");
                if (p is { Output: true }) outs.Add((p, p.Value));
                continue;
            }
            string v = $"@_sqlstub_{i}";
            sets.Add($"{v} = @_a{i}");
            args.Add(v);
            if (p is { Output: true }) vars.Add((p, v));
        }
        if (sets.Count > 0)
        {
            cmd.CommandText = "SET " + string.Join(", ", sets);
            cmd.ExecuteNonQuery();
        }
        cmd.CommandText = $"CALL `{proc.Replace("`", "``")}`({string.Join(", ", args)})";
        using (var rd = cmd.ExecuteReader())
        {
            int resultSets = WriteResults(rd, o, Wr.DONEINPROC);
            rd.Close();
            // MariaDB reports for a CALL the sum of the rows all its statements wrote (UPDATE: rows matched), as SQL Server does without NOCOUNT
            long count = rd.RecordsAffected;
            if (count > 0 || (count == 0 && resultSets == 0)) o.Done(Wr.DONEINPROC, 0x11, 0xC5, count);
        }
        if (vars.Count == 0) return;
        cmd.Parameters.Clear();
        cmd.CommandText = "SELECT " + string.Join(", ", vars.Select(v => v.Var));
        using var vr = cmd.ExecuteReader();
        vr.Read();
        for (int i = 0; i < vars.Count; i++) outs.Add((vars[i].P, vr.IsDBNull(i) ? null : vr.GetValue(i)));
    }

    /// <summary>The procedure's parameters (name, IN/OUT/INOUT) in order; null when there is no such procedure.
    /// Cached per procedure, and read again from information_schema whenever its parameter list in mysql.proc
    /// (a primary-key lookup, much cheaper than information_schema.PARAMETERS) has changed.</summary>
    List<(string Name, string Mode)>? FormalsOf(string proc)
    {
        using var cmd = new MySqlCommand(
            "SELECT CAST(p.param_list AS CHAR) FROM mysql.proc p WHERE p.db = DATABASE() AND p.name = @name AND p.type = 'PROCEDURE'", db);
        cmd.Parameters.AddWithValue("@name", proc);
        if (cmd.ExecuteScalar() is not string signature) return null;
        string key = db.Database + "." + proc;
        if (Formals.TryGetValue(key, out var cached) && cached.Signature == signature) return cached.List;
        cmd.CommandText = @"SELECT p.PARAMETER_NAME, p.PARAMETER_MODE FROM information_schema.PARAMETERS p
            WHERE p.SPECIFIC_SCHEMA = DATABASE() AND p.SPECIFIC_NAME = @name AND p.ROUTINE_TYPE = 'PROCEDURE'
            ORDER BY p.ORDINAL_POSITION";
        var list = new List<(string Name, string Mode)>();
        using (var rd = cmd.ExecuteReader())
            while (rd.Read()) list.Add((rd.GetString(0), rd.GetString(1).ToUpperInvariant()));
        Formals[key] = (signature, list);
        return list;
    }

    /// <summary>sp_executesql (a text command with parameters): MySqlConnector binds the @names itself.</summary>
    void ExecuteSql(List<Param> ps, Wr o, List<(Param P, object? Value)> outs)
    {
        using var cmd = new MySqlCommand(ps.Count > 0 ? Conv.Str(ps[0].Value) : "", db);
        foreach (var p in ps.Skip(2))                   // after @stmt and @params come the values
        {
            cmd.Parameters.AddWithValue(p.Name.Trim(), p.Value);
            if (p.Output) outs.Add((p, p.Value));
        }
        using var rd = cmd.ExecuteReader();
        WriteResults(rd, o, Wr.DONEINPROC);
        rd.Close();
        if (rd.RecordsAffected >= 0) o.Done(Wr.DONEINPROC, 0x11, 0xC5, rd.RecordsAffected);
    }

    // ---- results ----

    /// <summary>Each result set as COLMETADATA, ROWs and a DONE/DONEINPROC with its row count. Returns how many.</summary>
    static int WriteResults(MySqlDataReader rd, Wr o, byte doneToken)
    {
        int sets = 0;
        do
        {
            if (rd.FieldCount == 0) continue;
            sets++;
            var schema = rd.GetColumnSchema();
            var types = new TdsType[rd.FieldCount];
            o.U8(0x81); o.U16(types.Length);
            for (int i = 0; i < types.Length; i++)
            {
                types[i] = ColumnType(rd.GetFieldType(i), schema[i]);
                o.U32(0); o.U16(0x0001);                // user type; flags: nullable
                types[i].WriteInfo(o);
                o.BStr(rd.GetName(i));
            }
            long rows = 0;
            while (rd.Read())
            {
                o.U8(0xD1);
                for (int i = 0; i < types.Length; i++) types[i].WriteValue(o, rd.IsDBNull(i) ? null : rd.GetValue(i));
                rows++;
            }
            o.Done(doneToken, 0x11, 0xC1, rows);
        } while (rd.NextResult());
        return sets;
    }

    static TdsType ColumnType(Type t, System.Data.Common.DbColumn c)
    {
        if (t == typeof(bool) || (c.DataTypeName?.ToUpperInvariant() == "BIT" && c.ColumnSize == 1)) return TdsType.Of(TdsType.BitN, 1);
        if (t == typeof(sbyte) || t == typeof(byte) || t == typeof(short) || t == typeof(ushort) || t == typeof(int)) return TdsType.Of(TdsType.IntN, 4);
        if (t == typeof(uint) || t == typeof(long)) return TdsType.Of(TdsType.IntN, 8);
        if (t == typeof(ulong)) return TdsType.Of(TdsType.DecimalN, 17, 20, 0);
        if (t == typeof(float) || t == typeof(double)) return TdsType.Of(TdsType.FltN, 8);
        if (t == typeof(decimal))
        {
            byte prec = (byte)Math.Clamp(c.NumericPrecision ?? 38, 1, 38), scale = (byte)Math.Min(c.NumericScale ?? 10, prec);
            return TdsType.Of(TdsType.DecimalN, TdsType.DecimalBytes(prec), prec, scale);
        }
        if (t == typeof(DateTime) || t == typeof(DateOnly) || t == typeof(DateTimeOffset)) return TdsType.Of(TdsType.DateTimeN, 8);
        if (t == typeof(TimeSpan)) return TdsType.Of(TdsType.TimeN, 5, 0, 7);
        if (t == typeof(Guid)) return TdsType.Of(TdsType.Guid, 16);
        if (t == typeof(byte[])) return TdsType.Of(TdsType.VarBinary, TdsType.Max);
        return TdsType.Of(TdsType.NVarChar, c.ColumnSize is > 0 and <= 4000 ? 8000 : TdsType.Max);
    }

    // ---- errors and names ----

    sealed class StubError(int number, string message) : Exception(message) { public int Number => number; }

    void Fail(Wr o, Exception e, string proc)
    {   // an ERROR token; the caller then ends the request with a DONE/DONEPROC carrying the error bit
        int number = e switch { MySqlException m => m.Number, StubError s => s.Number, _ => 50000 };
        Console.Error.WriteLine($"[{spid}] {(proc == "" ? "batch" : proc)}: error {number}: {e.Message}");
        o.Error(number, e.Message, proc);
    }

    /// <summary>[dbo].[name], dbo.name, `name` → name.</summary>
    static string CleanName(string name)
    {
        int depth = 0, cut = -1;
        for (int i = 0; i < name.Length; i++)
            if (name[i] == '[') depth++;
            else if (name[i] == ']') depth--;
            else if (name[i] == '.' && depth == 0) cut = i;
        string n = name[(cut + 1)..].Trim();
        if (n.Length > 1 && n[0] == '[' && n[^1] == ']') return n[1..^1].Replace("]]", "]");
        if (n.Length > 1 && n[0] is '`' or '"' && n[^1] == n[0]) return n[1..^1];
        return n;
    }

    static string Show(object v) => v switch
    {
        DBNull => "NULL",
        string s => "'" + (s.Length > 60 ? s[..60] + "..." : s) + "'",
        byte[] b => $"<{b.Length} bytes>",
        _ => Conv.Str(v),
    };
}
