// Stand-in for SQL Server: speaks TDS to the site's SqlClient and runs the statements on PostgreSQL.
// This file: one client connection - PRELOGIN, LOGIN7, SQL batches, RPC (sp_executesql), transaction
// manager requests and attention - each executed on the connection's own Npgsql connection.
using System.Collections.Concurrent;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using Npgsql;
using NpgsqlTypes;

namespace SqlServerStub;

sealed partial class Session(TcpClient client)
{
    // Chinese_PRC_CI_AS: LCID 0x0804, case/kana/width-insensitive; varchar parameters arrive in code page 936
    static readonly byte[] CollationBytes = [0x04, 0x08, 0xD0, 0x00, 0x00];
    static int lastSpid = 50;
    const int SELECT = 0xC1, INSERT = 0xC3, DELETE = 0xC4, UPDATE = 0xC5, DONE = 0xFD, DONEPROC = 0xFE, DONEINPROC = 0xFF;

    readonly ushort spid = (ushort)Interlocked.Increment(ref lastSpid);
    Tds t;
    NpgsqlConnection pg;
    bool inTran, nocount;
    long tranId;
    readonly Dictionary<int, string> prepared = [];   // sp_prepare / sp_prepexec handles

    readonly BlockingCollection<(byte Type, byte Status, byte[] Msg)> inbox = new();
    volatile bool attention;              // an Attention message arrived: stop the running request
    NpgsqlCommand running;                // the statement being executed, cancelled on attention
    readonly Lock runningLock = new();

    public void Run()
    {
        try
        {
            using var stream = client.GetStream();
            t = new Tds(stream, spid);
            new Thread(ReadRequests) { IsBackground = true }.Start();
            foreach (var (type, status, msg) in inbox.GetConsumingEnumerable())
            {
                // A reset here only clears NOCOUNT and, unless the transaction is to be kept,
                // rolls it back; SQL Server's reset also drops temporary tables and restores its
                // other session settings.
                if ((status & 0x18) != 0) ResetConnection((status & 0x10) != 0);
                switch (type)
                {
                    case 0x12: PreLogin(); break;
                    case 0x10: if (!Login(new Rd(msg))) return; break;
                    case 0x01: { var r = SkipHeaders(msg); Execute(r.Ucs2((msg.Length - r.P) / 2), [], false); t.End(); break; }
                    case 0x03: Rpc(SkipHeaders(msg)); break;
                    case 0x0E: Transaction(SkipHeaders(msg)); break;
                    case 0x06: attention = false; t.Done(DONE, 0x20, 0, 0); t.End(); break;   // attention acknowledgement
                    default:
                        t.Error(50000, 16, $"TDS message type 0x{type:X2} is not supported by the stand-in");
                        t.Done(DONE, 2, 0, 0); t.End(); break;
                }
            }
        }
        catch (Exception e) when (e is IOException or SocketException or ObjectDisposedException) { }
        catch (Exception e) { Program.Log($"spid {spid}: connection dropped: {e}"); }
        finally { pg?.Dispose(); client.Close(); }
    }

    /// <summary>Reads requests on its own thread, so an Attention can cancel the statement in progress.</summary>
    void ReadRequests()
    {
        try
        {
            for (byte[] msg; (msg = t.Read(out byte type, out byte status)) != null;)
            {
                if (Program.Verbose && type is not (0x01 or 0x03)) Program.Log($"spid {spid}: message type 0x{type:X2} status 0x{status:X2}");
                if (type == 0x06)
                {
                    attention = true;
                    lock (runningLock) try { running?.Cancel(); } catch { }
                }
                inbox.Add((type, status, msg));
            }
        }
        catch { }
        finally
        {
            inbox.CompleteAdding();
            attention = true;   // client gone: stop whatever it was running
            lock (runningLock) try { running?.Cancel(); } catch { }
        }
    }

    static Rd SkipHeaders(byte[] msg) { var r = new Rd(msg); r.P = (int)r.U32(); return r; }  // ALL_HEADERS

    void PreLogin()
    {
        // options: VERSION, ENCRYPTION = NOT_SUP, INSTOPT, THREADID, MARS = off, terminator
        t.Raw([0, 0, 26, 0, 6, 1, 0, 32, 0, 1, 2, 0, 33, 0, 1, 3, 0, 34, 0, 0, 4, 0, 34, 0, 1, 0xFF,
               13, 0, 0x0F, 0xA1, 0, 0, 2, 0, 0]);
        t.End();
    }

    bool Login(Rd r)
    {
        string Field(int at) { r.P = at; int off = r.U16(), len = r.U16(); r.P = off; return r.Ucs2(len); }
        r.P = 8; int packetSize = (int)r.U32();
        r.P = 27; bool ext = (r.U8() & 0x10) != 0;
        string user = Field(40), app = Field(48), db = Field(68);
        if (db == "") db = "master";
        // The user name and password are never checked, and every login reaches the one PostgreSQL
        // database of PG_CONN whatever database it names, whereas SQL Server refuses bad
        // credentials with error 18456.
        try { EnsurePg(); }
        catch (Exception e)
        {
            t.Error(18456, 14, $"Login failed for user '{user}': PostgreSQL: {e.Message}");
            t.Done(DONE, 2, 0, 0); t.End();
            return false;
        }
        if (Program.Verbose) Program.Log($"spid {spid}: login user={user} app={app} db={db}");
        packetSize = Math.Clamp(packetSize == 0 ? 4096 : packetSize, 512, 32767);
        t.EnvStr(1, db, "master");
        t.EnvBytes(7, CollationBytes, []);
        t.EnvStr(2, "us_english", "");
        t.Sized(0xAD, () => { t.U8(1); t.Raw([0x74, 0, 0, 4]); t.BVarChar("Microsoft SQL Server"); t.Raw([13, 0, 0x0F, 0xA1]); });
        if (ext) t.U8(0xAE); if (ext) t.U8(0xFF);   // FEATUREEXTACK: no features
        t.EnvStr(4, packetSize.ToString(), "4096");
        t.Done(DONE, 0, 0, 0);
        t.End();
        t.PacketSize = packetSize;
        return true;
    }

    void EnsurePg()
    {
        if (pg is { State: System.Data.ConnectionState.Open }) return;
        pg?.Dispose();
        pg = new NpgsqlConnection(Program.PgConn);
        pg.Open();
        inTran = false;
    }

    void Pg(string sql) { using var c = new NpgsqlCommand(sql, pg); c.ExecuteNonQuery(); }

    void ResetConnection(bool keepTran)
    {
        nocount = false;
        if (inTran && !keepTran) { try { Pg("ROLLBACK"); } catch { } inTran = false; }
    }

    void Rpc(Rd r)
    {
        while (r.More)
        {
            int nameLen = r.U16(), id = nameLen == 0xFFFF ? r.U16() : 0;
            string proc = id != 0 ? "#" + id : r.Ucs2(nameLen);
            // Only these five system procedures are known; any other name, user procedures
            // included, gets error 2812, while SQL Server would run an existing procedure.
            if (id == 0) id = proc.ToLowerInvariant().Split('.')[^1].Trim('[', ']') switch
            {
                "sp_executesql" => 10, "sp_prepare" => 11, "sp_execute" => 12, "sp_prepexec" => 13, "sp_unprepare" => 15, _ => 0,
            };
            r.U16(); // option flags (WithRecomp, NoMetaData)
            var ps = new List<Param>();
            try { while (r.More && r.B[r.P] is not (0xFF or 0xFE or 0x80)) ps.Add(Param.Read(r)); }
            catch (Exception e) when (e is NotSupportedException or ArgumentException)
            {
                t.Error(50000, 16, e.Message); t.Done(DONEPROC, 2, 0xE0, 0);
                break;   // the rest of the request cannot be parsed
            }
            bool more = r.More, error = false;
            if (more) r.P++;
            int handle = -1;
            string Arg(int k) => k < ps.Count ? ps[k].Value as string ?? "" : "";
            switch (id)
            {
                case 10: error = Execute(Arg(0), ps.Count > 2 ? ps[2..] : [], true); break;                 // @stmt, @params, values
                case 11: case 13:                                                                            // @handle out, @params, @stmt[, values]
                    handle = prepared.Count + 1; prepared[handle] = Arg(2);
                    if (id == 13) error = Execute(Arg(2), ps.Count > 3 ? ps[3..] : [], true);
                    break;
                case 12 when ps.Count > 0 && prepared.TryGetValue(Convert.ToInt32(ps[0].Value), out var sql):  // @handle, values
                    error = Execute(sql, ps[1..], true); break;
                // sp_unprepare frees nothing here: the handle and its text stay in prepared.
                case 15: break;                                                                              // sp_unprepare
                default: t.Error(2812, 16, $"Could not find stored procedure '{proc}'."); error = true; break;
            }
            t.U8(0x79); t.I32(error ? -6 : 0);   // RETURNSTATUS
            if (handle > 0)   // RETURNVALUE: the prepared handle, an int output parameter
            {
                t.U8(0xAC); t.U16(0); t.BVarChar(ps.Count > 0 ? ps[0].Name : ""); t.U8(1); t.U32(0); t.U16(0x0009);
                t.U8(0x26); t.U8(4); t.U8(4); t.I32(handle);
            }
            t.Done(DONEPROC, (more ? 1 : 0) | (error ? 2 : 0), 0xE0, 0);
        }
        t.End();
    }

    [GeneratedRegex(@"^\s*set\s+(nocount|ansi_\w+|quoted_identifier|arithabort|concat_null_yields_null|xact_abort|textsize|dateformat|datefirst|language|lock_timeout|implicit_transactions|numeric_roundabort|fmtonly|no_browsetable|deadlock_priority|cursor_close_on_commit|transaction\s+isolation\s+level)\b(.*)$", RegexOptions.IgnoreCase | RegexOptions.Singleline)]
    private static partial Regex TsqlSet();

    /// <summary>Runs a batch of statements; returns true if any failed. Leaves the message open (no EOM).</summary>
    bool Execute(string sql, List<Param> ps, bool rpc)
    {
        var index = new Dictionary<string, int>();
        for (int k = 0; k < ps.Count; k++) index.TryAdd(ps[k].Name.TrimStart('@').ToLowerInvariant(), k);
        var stmts = TSql.Translate(sql, index);
        int doneToken = rpc ? DONEINPROC : DONE;
        bool anyError = false;
        if (stmts.Count == 0 && !rpc) t.Done(DONE, 0, 0, 0);
        for (int k = 0; k < stmts.Count && !attention; k++)
        {
            var st = stmts[k];
            int more = rpc || k < stmts.Count - 1 ? 1 : 0;
            int cmd = st.Verb switch { "insert" => INSERT, "delete" => DELETE, "update" => UPDATE, _ => SELECT };
            if (Program.Verbose) Program.Log($"spid {spid}: {st.Sql.Trim()}");
            // Session options other than NOCOUNT are accepted and ignored, while SQL Server
            // applies them.
            if (TsqlSet().Match(st.Sql) is { Success: true } m)   // T-SQL session options: accepted, NOCOUNT honoured
            {
                if (m.Groups[1].Value.Equals("nocount", StringComparison.OrdinalIgnoreCase)) nocount = m.Groups[2].Value.Trim().StartsWith("on", StringComparison.OrdinalIgnoreCase);
                t.Done(doneToken, more, 0xC2, 0);
                continue;
            }
            try
            {
                var (rows, rowset) = Run(st, ps);
                if (!rowset && cmd == SELECT) cmd = UPDATE;
                bool count = !nocount && rows >= 0 && (rowset || st.Verb is "insert" or "update" or "delete" or "merge" or "with" or "?" || rows > 0);
                t.Done(doneToken, more | (count ? 0x10 : 0), cmd, count ? rows : 0);
            }
            catch (Exception e) when (e is not (IOException or SocketException))
            {
                lock (runningLock) running = null;
                anyError = true;
                Recover();
                // Only the PostgreSQL states listed in SqlNumber get a SQL Server error number;
                // everything else is 50000, and every error is sent with severity 16.
                var (number, text) = e is PostgresException pe ? (SqlNumber(pe.SqlState), pe.MessageText + (pe.Detail is { } d ? " " + d : "")) : (50000, e.Message);
                Program.Log($"spid {spid}: error {number}: {text}\n    in: {st.Sql.Trim()}");
                t.Error(number, 16, text);
                t.Done(doneToken, more | 2, cmd, 0);
            }
            t.Flush();
        }
        return anyError;
    }

    /// <summary>Runs one statement, streaming its rows; returns the row count (or rows affected) and whether it had columns.</summary>
    (long Rows, bool Rowset) Run(TSql.Stmt st, List<Param> ps)
    {
        for (int attempt = 0; ; attempt++)
        {
            EnsurePg();
            if (inTran) Pg("SAVEPOINT tds_stmt");
            using var c = new NpgsqlCommand(st.Sql, pg);
            foreach (int pi in st.Params)
                c.Parameters.Add(new NpgsqlParameter { Value = ps[pi].Value ?? DBNull.Value, NpgsqlDbType = ps[pi].Type });
            NpgsqlDataReader rd;
            lock (runningLock) running = c;
            try { rd = c.ExecuteReader(); }
            catch (PostgresException e) when (attempt == 0 && !inTran && e.SqlState.StartsWith("57P0"))
            {
                // PostgreSQL had ended this (idle) session, e.g. after a restart: reconnect and run the statement again
                Program.Log($"spid {spid}: {e.MessageText}; reconnecting");
                pg.Dispose(); pg = null;
                continue;
            }
            long rows;
            bool rowset;
            using (rd)
            {
                rowset = rd.FieldCount > 0;
                rows = rowset ? SendRows(rd) : 0;
                rd.Close();
                if (!rowset) rows = rd.RecordsAffected;
            }
            lock (runningLock) running = null;
            if (inTran) Pg("RELEASE SAVEPOINT tds_stmt");
            return (rows, rowset);
        }
    }

    /// <summary>After a failed statement: undo its effects only, keeping the session usable.</summary>
    void Recover()
    {
        try
        {
            if (pg is not { State: System.Data.ConnectionState.Open }) { inTran = false; return; }
            Pg(inTran ? "ROLLBACK TO SAVEPOINT tds_stmt" : "ROLLBACK");
        }
        catch (Exception e) { Program.Log($"spid {spid}: recovery failed: {e.Message}"); pg?.Dispose(); pg = null; inTran = false; }
    }

    static int SqlNumber(string state) => state switch
    {
        "23505" => 2627, "23503" => 547, "23502" => 515, "42P01" => 208, "42703" => 207, "42601" => 102,
        "22P02" => 245, "22003" => 8115, "22001" => 8152, "22012" => 8134, "42883" => 4121, _ => 50000,
    };

    void Transaction(Rd r)
    {
        int req = r.U16();
        try
        {
            EnsurePg();
            switch (req)
            {
                case 5: Begin(r.U8()); break;                                   // TM_BEGIN_XACT: isolation, name
                case 7: case 8:                                                 // TM_COMMIT_XACT / TM_ROLLBACK_XACT: name, flags
                {
                    string name = r.More ? TmName(r) : "";
                    int flags = r.More ? r.U8() : 0;
                    if (req == 8 && name != "" && inTran) { Pg($"ROLLBACK TO SAVEPOINT \"{name.Replace("\"", "\"\"")}\""); break; }
                    if (inTran) Pg(req == 7 ? "COMMIT" : "ROLLBACK");
                    inTran = false;
                    t.EnvBytes(req == 7 ? 9 : 10, [], BitConverter.GetBytes(tranId));
                    if ((flags & 1) != 0) Begin(r.More ? r.U8() : 0);
                    break;
                }
                case 9: Pg($"SAVEPOINT \"{TmName(r).Replace("\"", "\"\"")}\""); break;   // TM_SAVE_XACT
            }
            t.Done(DONE, 0, 0, 0);
        }
        catch (Exception e) when (e is not (IOException or SocketException))
        {
            Program.Log($"spid {spid}: transaction request {req} failed: {e.Message}");
            t.Error(50000, 16, e is PostgresException pe ? pe.MessageText : e.Message);
            t.Done(DONE, 2, 0, 0);
        }
        t.End();
    }

    static string TmName(Rd r) => r.Ucs2(r.U8() / 2);   // the client sends this length in bytes

    void Begin(int isolation)
    {
        if (inTran) Pg("ROLLBACK");
        // Read uncommitted becomes READ COMMITTED and snapshot becomes REPEATABLE READ, the
        // nearest PostgreSQL levels.
        Pg("BEGIN ISOLATION LEVEL " + (isolation switch { 3 => "REPEATABLE READ", 4 => "SERIALIZABLE", 5 => "REPEATABLE READ", _ => "READ COMMITTED" }));
        inTran = true;
        t.EnvBytes(8, BitConverter.GetBytes(++tranId), []);
    }
}
