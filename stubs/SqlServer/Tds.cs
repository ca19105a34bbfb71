// Stand-in for SQL Server: the TDS 7.4 protocol on one client connection (PRELOGIN without
// encryption, LOGIN7, SQL batches, RPC calls, transaction manager requests and attention).
using System.Buffers.Binary;
using System.Net.Sockets;
using System.Numerics;
using System.Text;

namespace SqlServerStandIn;

sealed class TdsConnection(TcpClient client, string dbFile)
{
    const byte SqlBatch = 1, Rpc = 3, Reply = 4, Attention = 6, BulkLoad = 7, TransactionManager = 14, Login7 = 16, PreLogin = 18;
    public static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 }; // SQL_Latin1_General_CP1_CI_AS
    readonly NetworkStream stream = client.GetStream();
    int packetSize = 4096;
    Session session;

    public void Run()
    {
        try
        {
            while (true)
            {
                var (type, data) = ReadMessage();
                if (data == null) break;
                switch (type)
                {
                    case PreLogin: Send(PreLoginReply()); break;
                    case Login7: Login(data); break;
                    case SqlBatch: Batch(data); break;
                    case Rpc: RpcCall(data); break;
                    case TransactionManager: Transaction(data); break;
                    case BulkLoad: Bulk(data); break;
                    // An attention is only answered with a DONE that carries the
                    // attention-acknowledged bit (0x20), and nothing is cancelled here, whereas
                    // SQL Server stops the request that is running.
                    case Attention: { var w = new Tokens(); w.Done(0x20, 0, 0); Send(w); break; }
                    default: throw new IOException($"unknown TDS message type {type}");
                }
            }
        }
        catch (Exception e) when (e is IOException or SocketException or ObjectDisposedException) { }
        catch (Exception e) { Console.Error.WriteLine($"SQL Server stand-in: connection ended: {e}"); }
        finally
        {
            session?.Dispose();
            client.Dispose();
        }
    }

    // ---------------------------------------------------------------- packets

    (byte, byte[]) ReadMessage()
    {
        var body = new MemoryStream();
        var header = new byte[8];
        byte type = 0;
        while (true)
        {
            if (!Fill(header)) return (0, null);
            type = header[0];
            int len = BinaryPrimitives.ReadUInt16BigEndian(header.AsSpan(2));
            var chunk = new byte[len - 8];
            if (!Fill(chunk)) return (0, null);
            body.Write(chunk);
            if ((header[1] & 1) != 0) return (type, body.ToArray());
        }
    }

    bool Fill(byte[] buf)
    {
        for (int n = 0; n < buf.Length;)
        {
            int r = stream.Read(buf, n, buf.Length - n);
            if (r == 0) return false;
            n += r;
        }
        return true;
    }

    void Send(Tokens w)
    {
        var data = w.ToArray();
        int max = packetSize - 8, id = 1;
        for (int off = 0; off < data.Length || off == 0; off += max)
        {
            int n = Math.Min(max, data.Length - off);
            var p = new byte[n + 8];
            p[0] = Reply;
            p[1] = (byte)(off + n >= data.Length ? 1 : 0);
            BinaryPrimitives.WriteUInt16BigEndian(p.AsSpan(2), (ushort)(n + 8));
            // Bytes 4 and 5 of each packet header hold the SPID, and this stub leaves them at
            // zero, where SQL Server writes the session's id.
            p[6] = (byte)id++;
            Array.Copy(data, off, p, 8, n);
            stream.Write(p);
            if (data.Length == 0) break;
        }
        stream.Flush();
    }

    // ---------------------------------------------------------------- login

    static Tokens PreLoginReply()
    {
        // VERSION 16.0.1000, ENCRYPTION = ENCRYPT_NOT_SUP, INSTOPT = 0, THREADID, MARS = off.
        var opts = new (byte Token, byte[] Data)[]
        {
            (0, new byte[] { 16, 0, 0x03, 0xE8, 0, 0 }), (1, new byte[] { 2 }), (2, new byte[] { 0 }),
            (3, new byte[] { 0, 0, 0, 0 }), (4, new byte[] { 0 })
        };
        var w = new Tokens();
        int offset = opts.Length * 5 + 1;
        foreach (var (t, d) in opts)
        {
            w.U8(t); w.U16BE((ushort)offset); w.U16BE((ushort)d.Length);
            offset += d.Length;
        }
        w.U8(0xFF);
        foreach (var (_, d) in opts) w.Bytes(d);
        return w;
    }

    void Login(byte[] d)
    {
        packetSize = Math.Clamp((int)BinaryPrimitives.ReadUInt32LittleEndian(d.AsSpan(8)), 512, 32767);
        string Field(int at)
        {
            int off = BinaryPrimitives.ReadUInt16LittleEndian(d.AsSpan(at)), len = BinaryPrimitives.ReadUInt16LittleEndian(d.AsSpan(at + 2));
            return Encoding.Unicode.GetString(d, off, len * 2);
        }
        // The database name is only echoed back: every login opens the same file and no user name
        // or password is checked, whereas SQL Server authenticates the login and opens the named
        // database or the login's default one.
        string db = Field(68);
        if (db == "") db = "SELRAZO";
        var w = new Tokens();
        try
        {
            session = new Session(dbFile);
        }
        catch (Exception e)
        {
            w.Error(4060, 11, $"Cannot open database \"{db}\" requested by the login. {e.Message}");
            w.Done(2, 0, 0);
            Send(w);
            throw new IOException("login failed");
        }
        w.EnvChange(1, db, "master");
        w.EnvChange(2, "us_english", "");
        w.U8(0xE3); w.U16(1 + 1 + 5 + 1); w.U8(7); w.U8(5); w.Bytes(Collation); w.U8(0);
        w.EnvChange(4, packetSize.ToString(), "4096");
        var prog = Encoding.Unicode.GetBytes("Microsoft SQL Server");
        w.U8(0xAD); w.U16((ushort)(1 + 4 + 1 + prog.Length + 4)); w.U8(1);
        w.Bytes(new byte[] { 0x74, 0, 0, 4 }); w.U8((byte)(prog.Length / 2)); w.Bytes(prog);
        w.Bytes(new byte[] { 16, 0, 0x03, 0xE8 });
        w.Done(0, 0, 0);
        Send(w);
    }

    // ---------------------------------------------------------------- requests

    static int SkipHeaders(byte[] d) => d.Length >= 4 ? (int)BinaryPrimitives.ReadUInt32LittleEndian(d) : 0;

    void Batch(byte[] d)
    {
        int at = SkipHeaders(d);
        string sql = Encoding.Unicode.GetString(d, at, d.Length - at);
        Respond(false, () => session.RunBatch(sql));
    }

    void RpcCall(byte[] d)
    {
        var r = new Reader(d, SkipHeaders(d));
        while (r.Pos < d.Length)
        {
            ushort nameLen = r.U16();
            string proc = nameLen == 0xFFFF ? r.U16() switch { 10 => "sp_executesql", var id => "#" + id } : r.Str(nameLen);
            r.U16(); // option flags
            var ps = new List<Param>();
            while (r.Pos < d.Length && d[r.Pos] is not (0x80 or 0xFF or 0xFE))
            {
                string name = r.Str(r.U8());
                byte status = r.U8();
                var (t, v) = r.TypedValue();
                ps.Add(new Param(name, t, Conv.Normal(v), (status & 1) != 0));
            }
            if (r.Pos < d.Length) r.Pos++;
            bool last = r.Pos >= d.Length;
            if (Scope.Same(proc, "sp_executesql"))
            {
                string sql = Convert.ToString(ps.ElementAtOrDefault(0)?.Value) ?? "";
                Respond(true, () => session.RunBatch(sql, ps.Skip(2).Select(p => p with { Name = p.Name.StartsWith('@') ? p.Name : "@" + p.Name }), true), last);
            }
            else if (proc.StartsWith('#'))
                Respond(true, () => throw new TsqlError(2812, $"The SQL Server stand-in does not support system procedure {proc}."), last);
            else
                Respond(true, () => session.RunProc(proc, ps.Select(p => p.Name == "" ? p with { Name = null } : p).ToList()), last);
        }
    }

    /// <summary>The rows that SqlBulkCopy sends after its INSERT BULK statement.</summary>
    void Bulk(byte[] d)
    {
        var r = new Reader(d, 0);
        var rows = new List<object[]>();
        var cols = new List<Reader.TypeInfo>();
        while (r.Pos < d.Length)
        {
            byte token = r.U8();
            if (token == 0x81)
            {
                cols.Clear();
                for (int n = r.U16(), i = 0; i < n; i++) { r.I32(); r.U16(); cols.Add(r.Type(true)); r.Str(r.U8()); }
            }
            else if (token is 0xD1 or 0xD2)
            {
                var nulls = token == 0xD2 ? r.Take((cols.Count + 7) / 8) : null;
                var row = new object[cols.Count];
                for (int i = 0; i < cols.Count; i++)
                    row[i] = nulls != null && (nulls[i / 8] >> (i % 8) & 1) != 0 ? null : Conv.Normal(r.Value(cols[i], true));
                rows.Add(row);
            }
            else break; // DONE
        }
        Respond(false, () => session.BulkInsert(rows));
    }

    void Transaction(byte[] d)
    {
        var r = new Reader(d, SkipHeaders(d));
        ushort kind = r.U16();
        Respond(false, () =>
        {
            switch (kind)
            {
                case 5: session.Begin(); break;
                case 7: session.Commit(); break;
                case 8: if (session.TranCount > 0) session.Rollback(); break;
                // A save point request is accepted and ignored, and the rollback request's save
                // point name is never read, whereas SQL Server sets a named save point that a
                // later rollback can stop at.
                case 9: break; // save point
                default: throw new TsqlError(50000, $"Transaction manager request {kind} is not supported.");
            }
        });
    }

    /// <summary>Runs a request and writes what it produced; an error ends it with an ERROR token.</summary>
    void Respond(bool rpc, Action run, bool last = true)
    {
        session.Outputs.Clear();
        TsqlError error = null;
        try { run(); }
        catch (TsqlError e) { error = e; }
        catch (Exception e) when (e is not IOException) { error = new TsqlError(50000, e.Message); Console.Error.WriteLine(e); }
        var w = new Tokens();
        var outs = session.Outputs;
        int lastDone = error == null && !rpc ? outs.FindLastIndex(o => o is Done) : -1;
        if (lastDone >= 0 && outs.Skip(lastDone + 1).Any(o => o is ResultSet or Done)) lastDone = -1;
        bool returned = false;
        for (int i = 0; i < outs.Count; i++)
        {
            switch (outs[i])
            {
                case ResultSet rs: w.Result(rs); break;
                case Done dn:
                    ushort st = (ushort)((i == lastDone ? 0 : 1) | (dn.HasCount ? 0x10 : 0) | (session.TranCount > 0 ? 4 : 0));
                    if (rpc) w.DoneInProc(st, dn.CurCmd, dn.Count); else w.Done(st, dn.CurCmd, dn.Count);
                    break;
                case TranChange tc:
                    var desc = BitConverter.GetBytes(tc.Descriptor);
                    w.U8(0xE3); w.U16((ushort)(1 + 1 + 8 + 1));
                    w.U8(tc.Type);
                    if (tc.Type == 8) { w.U8(8); w.Bytes(desc); w.U8(0); } else { w.U8(0); w.U8(8); w.Bytes(desc); }
                    break;
                case DbChange db: w.EnvChange(1, db.Name, "SELRAZO"); break;
                case Message m: w.Info(m.Text); break;
                case ReturnStatus rs: w.U8(0x79); w.I32(rs.Value); returned = true; break;
                case ReturnValue rv: w.ReturnValue(rv); break;
            }
        }
        if (error != null) w.Error(error.Number, (byte)error.Severity, error.Message, error.Data["line"] is int l ? l : 1);
        if (rpc)
        {
            if (!returned) { w.U8(0x79); w.I32(error == null ? 0 : -6); }
            w.DoneProc((ushort)((error != null ? 2 : 0) | (last ? 0 : 1)), 0, 0);
        }
        else if (lastDone < 0) w.Done((ushort)(error != null ? 2 : 0), 0, 0);
        Send(w);
    }

    // ---------------------------------------------------------------- reading values

    sealed class Reader(byte[] d, int pos)
    {
        public int Pos = pos;
        public byte U8() => d[Pos++];
        public ushort U16() { var v = BinaryPrimitives.ReadUInt16LittleEndian(d.AsSpan(Pos)); Pos += 2; return v; }
        public int I32() { var v = BinaryPrimitives.ReadInt32LittleEndian(d.AsSpan(Pos)); Pos += 4; return v; }
        public byte[] Take(int n) { var b = d.AsSpan(Pos, n).ToArray(); Pos += n; return b; }
        public string Str(int chars) => Encoding.Unicode.GetString(Take(chars * 2));

        byte[] Plp()
        {
            ulong total = BinaryPrimitives.ReadUInt64LittleEndian(d.AsSpan(Pos)); Pos += 8;
            if (total == ulong.MaxValue) return null;
            var ms = new MemoryStream();
            for (int n; (n = I32()) != 0;) ms.Write(Take(n));
            return ms.ToArray();
        }

        static DateTime Days(int days, long timeUnits, int scale) =>
            new DateTime(1, 1, 1).AddDays(days).AddTicks(timeUnits * (long)Math.Pow(10, 7 - scale));

        static long LE(byte[] b) { long v = 0; for (int i = b.Length - 1; i >= 0; i--) v = v << 8 | b[i]; return v; }

        /// <summary>A parameter's TYPE_INFO and value.</summary>
        public (SqlT, object) TypedValue()
        {
            var ti = Type(false);
            return (ti.T, Value(ti, false));
        }

        /// <summary>A TYPE_INFO: the TDS type, its length, precision and scale, and the T-SQL type.</summary>
        public sealed record TypeInfo(byte Code, int Max, int Scale, SqlT T);

        public TypeInfo Type(bool column)
        {
            byte c = U8();
            TypeInfo F(int max, SqlT t) => new(c, max, 0, t);
            switch (c)
            {
                case 0x30: return F(1, new SqlT("tinyint"));
                case 0x34: return F(2, new SqlT("smallint"));
                case 0x38: return F(4, SqlT.Int);
                case 0x7F: return F(8, SqlT.BigInt);
                case 0x32: return F(1, SqlT.Bit);
                case 0x3E: return F(8, SqlT.Float);
                case 0x3B: return F(4, new SqlT("real"));
                case 0x3C: return F(8, SqlT.Money);
                case 0x7A: return F(4, SqlT.Money);
                case 0x3D: return F(8, SqlT.DateTime);
                case 0x3A: return F(4, SqlT.DateTime);
                case 0x1F: return F(0, null);
                case 0x26: { int n = U8(); return F(n, n switch { 1 => new SqlT("tinyint"), 2 => new SqlT("smallint"), 8 => SqlT.BigInt, _ => SqlT.Int }); }
                case 0x68: U8(); return F(1, SqlT.Bit);
                case 0x6D: { int n = U8(); return F(n, n == 4 ? new SqlT("real") : SqlT.Float); }
                case 0x6E: return F(U8(), SqlT.Money);
                case 0x6F: return F(U8(), SqlT.DateTime);
                case 0x24: return F(U8(), SqlT.Guid);
                case 0x6A or 0x6C: { int n = U8(), p = U8(), sc = U8(); return new(c, n, sc, SqlT.Decimal(p, sc)); }
                case 0x28: return F(3, SqlT.Date);
                case 0x29: return new(c, 0, U8(), new SqlT("time"));
                case 0x2A or 0x2B: return new(c, 0, U8(), new SqlT("datetime2"));
                case 0xA7 or 0xAF or 0xE7 or 0xEF:
                {
                    int max = U16(); Take(5);
                    bool wide = c is 0xE7 or 0xEF;
                    return F(max, new SqlT(c switch { 0xA7 => "varchar", 0xAF => "char", 0xE7 => "nvarchar", _ => "nchar" }, max == 0xFFFF ? -1 : wide ? max / 2 : max));
                }
                case 0xA5 or 0xAD: { int max = U16(); return F(max, new SqlT("varbinary", max == 0xFFFF ? -1 : max)); }
                case 0x23 or 0x63 or 0x22:
                {
                    int max = I32();
                    if (c != 0x22) Take(5);
                    if (column) for (int parts = U8(), i = 0; i < parts; i++) Str(U16()); // table name
                    return F(max, c == 0x22 ? new SqlT("image", -1) : new SqlT(c == 0x63 ? "ntext" : "text", -1));
                }
                case 0xF1:
                    if (U8() != 0) { Str(U8()); Str(U8()); Str(U16()); }
                    return F(0xFFFF, new SqlT("xml", -1));
            }
            throw new TsqlError(8016, $"The SQL Server stand-in does not read values of TDS type 0x{c:X2}.");
        }

        /// <summary>A value of the given type, from an RPC parameter or a bulk load row.</summary>
        public object Value(TypeInfo ti, bool row)
        {
            byte c = ti.Code;
            int Len() => c is 0x30 or 0x34 or 0x38 or 0x7F or 0x32 or 0x3E or 0x3B or 0x3C or 0x7A or 0x3D or 0x3A ? ti.Max : c == 0x1F ? 0 : U8();
            switch (c)
            {
                case 0x30 or 0x34 or 0x38 or 0x7F or 0x26:
                {
                    int n = Len();
                    return n == 0 ? null : n switch { 1 => (object)(long)U8(), 2 => (long)(short)U16(), 4 => (long)I32(), _ => LE(Take(8)) };
                }
                case 0x32 or 0x68: { int n = Len(); return n == 0 ? null : U8() != 0; }
                case 0x6A or 0x6C:
                {
                    int n = U8();
                    if (n == 0) return null;
                    bool pos = U8() == 1;
                    var v = (decimal)new BigInteger(Take(n - 1), isUnsigned: true) / (decimal)BigInteger.Pow(10, ti.Scale);
                    return pos ? v : -v;
                }
                case 0x3E or 0x3B or 0x6D: { int n = Len(); return n == 0 ? null : n == 4 ? BitConverter.ToSingle(Take(4)) : BitConverter.ToDouble(Take(8)); }
                case 0x3C or 0x7A or 0x6E:
                {
                    int n = Len();
                    if (n == 0) return null;
                    long raw = n == 4 ? I32() : ((long)I32() << 32) | (uint)I32();
                    return raw / 10000m;
                }
                case 0x3D or 0x3A or 0x6F:
                {
                    int n = Len();
                    if (n == 0) return null;
                    if (n == 4) { int days = U16(), mins = U16(); return new DateTime(1900, 1, 1).AddDays(days).AddMinutes(mins); }
                    int dd = I32(); uint ticks = (uint)I32();
                    return new DateTime(1900, 1, 1).AddDays(dd).AddMilliseconds(Math.Round(ticks * 10 / 3.0));
                }
                case 0x28: { int n = U8(); return n == 0 ? null : Days((int)LE(Take(3)), 0, 7); }
                case 0x29: { int n = U8(); return n == 0 ? null : new DateTime(1900, 1, 1).AddTicks(LE(Take(n)) * (long)Math.Pow(10, 7 - ti.Scale)).ToString("HH:mm:ss.FFFFFFF"); }
                case 0x2A or 0x2B:
                {
                    int n = U8();
                    if (n == 0) return null;
                    long time = LE(Take(n - 3 - (c == 0x2B ? 2 : 0)));
                    var dt = Days((int)LE(Take(3)), time, ti.Scale);
                    if (c == 0x2B) U16();
                    return dt;
                }
                case 0x24: { int n = U8(); return n == 0 ? null : new Guid(Take(16)); }
                case 0xA7 or 0xAF or 0xE7 or 0xEF or 0xA5 or 0xAD or 0xF1:
                {
                    byte[] b;
                    if (ti.Max == 0xFFFF) b = Plp();
                    else { ushort n = U16(); b = n == 0xFFFF ? null : Take(n); }
                    if (b == null || c is 0xA5 or 0xAD) return b;
                    return c is 0xE7 or 0xEF or 0xF1 ? Encoding.Unicode.GetString(b) : Encoding.Latin1.GetString(b);
                }
                case 0x23 or 0x63 or 0x22:
                {
                    int n;
                    if (row) { int ptr = U8(); if (ptr == 0) return null; Take(ptr + 8); n = I32(); }
                    else n = I32();
                    if (n < 0) return null;
                    var b = Take(n);
                    return c == 0x22 ? b : c == 0x63 ? Encoding.Unicode.GetString(b) : Encoding.Latin1.GetString(b);
                }
                case 0x1F: return null;
            }
            throw new TsqlError(8016, $"The SQL Server stand-in does not read values of TDS type 0x{c:X2}.");
        }
    }
}

/// <summary>A TDS token stream being written.</summary>
sealed class Tokens
{
    readonly MemoryStream ms = new();
    public byte[] ToArray() => ms.ToArray();
    public void U8(byte b) => ms.WriteByte(b);
    public void Bytes(byte[] b) => ms.Write(b);
    public void U16(ushort v) { Span<byte> b = stackalloc byte[2]; BinaryPrimitives.WriteUInt16LittleEndian(b, v); ms.Write(b); }
    public void U16BE(ushort v) { Span<byte> b = stackalloc byte[2]; BinaryPrimitives.WriteUInt16BigEndian(b, v); ms.Write(b); }
    public void I32(int v) { Span<byte> b = stackalloc byte[4]; BinaryPrimitives.WriteInt32LittleEndian(b, v); ms.Write(b); }
    public void U64(ulong v) { Span<byte> b = stackalloc byte[8]; BinaryPrimitives.WriteUInt64LittleEndian(b, v); ms.Write(b); }
    void BVarChar(string s) { U8((byte)s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
    void UsVarChar(string s) { U16((ushort)s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }

    public void EnvChange(byte type, string now, string was)
    {
        U8(0xE3); U16((ushort)(1 + 1 + now.Length * 2 + 1 + was.Length * 2));
        U8(type); BVarChar(now); BVarChar(was);
    }

    public void Done(ushort status, ushort cmd, long count) { U8(0xFD); U16(status); U16(cmd); U64((ulong)count); }
    public void DoneInProc(ushort status, ushort cmd, long count) { U8(0xFF); U16(status); U16(cmd); U64((ulong)count); }
    public void DoneProc(ushort status, ushort cmd, long count) { U8(0xFE); U16(status); U16(cmd); U64((ulong)count); }

    void Message(byte token, int number, byte severity, string text, int line)
    {
        if (text.Length > 4000) text = text[..4000];
        U8(token);
        U16((ushort)(4 + 1 + 1 + 2 + text.Length * 2 + 1 + "SELRAZO".Length * 2 + 1 + 4));
        I32(number); U8(1); U8(severity); UsVarChar(text); BVarChar("SELRAZO"); BVarChar(""); I32(line);
    }

    public void Error(int number, byte severity, string text, int line = 1) => Message(0xAA, number, severity, text, line);
    public void Info(string text) => Message(0xAB, 0, 0, text, 1);

    // ---------------------------------------------------------------- result sets

    enum Wire { Int1, Int2, Int4, Int8, Bit, Decimal, Float, Real, DateTime, Time, NVarChar, NVarCharMax, VarBinary, VarBinaryMax, Guid }

    static (Wire, SqlT) WireOf(SqlT t, IEnumerable<object> values)
    {
        if (t.Name == "tinyint") return (Wire.Int1, t);
        if (t.Name == "smallint") return (Wire.Int2, t);
        if (t.Name == "int") return (Wire.Int4, t);
        if (t.Name == "bigint") return (Wire.Int8, t);
        if (t.Name == "bit") return (Wire.Bit, t);
        // Every decimal column is sent with precision 38, and any other type marked IsDecimal is
        // sent as decimal(38, 4), whereas SQL Server sends each column's declared type, precision
        // and scale.
        if (t.IsDecimal) return (Wire.Decimal, t.Name == "decimal" ? SqlT.Decimal(38, t.S) : SqlT.Decimal(38, 4));
        if (t.Name == "float") return (Wire.Float, t);
        if (t.Name == "real") return (Wire.Real, t);
        // Every type marked IsDate is sent as an 8-byte DATETIMN, so its time is rounded to
        // datetime's 1/300 second steps, and time is always sent at scale 7, whereas SQL Server
        // uses the date, datetime2 and datetimeoffset wire types.
        if (t.IsDate) return (Wire.DateTime, t);
        if (t.Name == "time") return (Wire.Time, t);
        if (t.Name == "uniqueidentifier") return (Wire.Guid, t);
        if (t.IsBinary) return (t.P < 0 || values.Any(v => v is byte[] b && b.Length > 8000) ? Wire.VarBinaryMax : Wire.VarBinary, t);
        // Every remaining type, including char and varchar, is sent as nvarchar(4000), or as
        // nvarchar(max) once a value passes 4000 characters, whereas SQL Server keeps each
        // column's own type and length.
        return (t.P < 0 || values.Any(v => v != null && Text(v).Length > 4000) ? Wire.NVarCharMax : Wire.NVarChar, t);
    }

    static string Text(object v) => v switch
    {
        double d => Conv.Dec(d).ToString(System.Globalization.CultureInfo.InvariantCulture),
        byte[] b => Encoding.UTF8.GetString(b),
        _ => Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture)
    };

    void TypeInfo(Wire w, SqlT t)
    {
        switch (w)
        {
            case Wire.Int1 or Wire.Int2 or Wire.Int4 or Wire.Int8: U8(0x26); U8(w switch { Wire.Int1 => 1, Wire.Int2 => 2, Wire.Int4 => 4, _ => 8 }); break;
            case Wire.Bit: U8(0x68); U8(1); break;
            case Wire.Decimal: U8(0x6A); U8(17); U8((byte)t.P); U8((byte)t.S); break;
            case Wire.Float: U8(0x6D); U8(8); break;
            case Wire.Real: U8(0x6D); U8(4); break;
            case Wire.DateTime: U8(0x6F); U8(8); break;
            case Wire.Time: U8(0x29); U8(7); break;
            case Wire.Guid: U8(0x24); U8(16); break;
            case Wire.NVarChar: U8(0xE7); U16(8000); Bytes(TdsConnection.Collation); break;
            case Wire.NVarCharMax: U8(0xE7); U16(0xFFFF); Bytes(TdsConnection.Collation); break;
            case Wire.VarBinary: U8(0xA5); U16(8000); break;
            case Wire.VarBinaryMax: U8(0xA5); U16(0xFFFF); break;
        }
    }

    void Value(Wire w, SqlT t, object v)
    {
        var inv = System.Globalization.CultureInfo.InvariantCulture;
        long Int() => v switch { long l => l, double d => (long)Math.Truncate(d), string s => (long)decimal.Parse(s, System.Globalization.NumberStyles.Float, inv), bool b => b ? 1 : 0, _ => Convert.ToInt64(v, inv) };
        switch (w)
        {
            case Wire.Int1 or Wire.Int2 or Wire.Int4 or Wire.Int8:
                if (v == null) { U8(0); break; }
                long n = Int();
                if (w == Wire.Int1) { U8(1); U8((byte)n); }
                else if (w == Wire.Int2) { U8(2); U16((ushort)(short)n); }
                else if (w == Wire.Int4) { U8(4); I32((int)n); }
                else { U8(8); U64((ulong)n); }
                break;
            case Wire.Bit:
                if (v == null) U8(0);
                else { U8(1); U8((byte)(v is string s ? (s.Equals("true", StringComparison.OrdinalIgnoreCase) || s.Trim() == "1" ? 1 : 0) : Int() != 0 ? 1 : 0)); }
                break;
            case Wire.Decimal:
            {
                if (v == null) { U8(0); break; }
                decimal m = v switch { long l => l, double d => Conv.Dec(d), string s => decimal.Parse(s, System.Globalization.NumberStyles.Float, inv), _ => Convert.ToDecimal(v, inv) };
                m = Math.Round(m, Math.Min(t.S, 28), MidpointRounding.AwayFromZero);
                var mag = BigInteger.Parse(Math.Abs(m).ToString("F" + t.S, inv).Replace(".", ""), inv);
                U8(17); U8((byte)(m < 0 ? 0 : 1));
                var bytes = new byte[16];
                mag.TryWriteBytes(bytes, out _, isUnsigned: true);
                Bytes(bytes);
                break;
            }
            case Wire.Float:
                if (v == null) U8(0); else { U8(8); Bytes(BitConverter.GetBytes(Convert.ToDouble(v is string s ? double.Parse(s, inv) : v, inv))); }
                break;
            case Wire.Real:
                if (v == null) U8(0); else { U8(4); Bytes(BitConverter.GetBytes((float)Convert.ToDouble(v is string s ? double.Parse(s, inv) : v, inv))); }
                break;
            case Wire.DateTime:
            {
                if (v == null) { U8(0); break; }
                var dt = Conv.AsDate(v, "ymd");
                var basis = new DateTime(1900, 1, 1);
                int days = (int)Math.Floor((dt.Date - basis).TotalDays);
                long ticks = (long)Math.Round(dt.TimeOfDay.Ticks / (TimeSpan.TicksPerSecond / 300.0));
                if (ticks >= 300L * 86400) { days++; ticks = 0; }
                U8(8); I32(days); I32((int)ticks);
                break;
            }
            case Wire.Time:
                // TIMEN of scale 7: the time of day in 100 ns units, in 5 bytes.
                if (v == null) U8(0);
                else { U8(5); Bytes(BitConverter.GetBytes(Conv.AsDate(v, "ymd").TimeOfDay.Ticks)[..5]); }
                break;
            case Wire.Guid:
                if (v == null) U8(0);
                else { U8(16); Bytes(v is byte[] gb ? gb : Guid.Parse(Text(v)).ToByteArray()); }
                break;
            case Wire.NVarChar:
                if (v == null) U16(0xFFFF);
                else { var b = Encoding.Unicode.GetBytes(Text(v)); U16((ushort)b.Length); Bytes(b); }
                break;
            case Wire.VarBinary:
                if (v == null) U16(0xFFFF);
                else { var b = v as byte[] ?? Encoding.UTF8.GetBytes(Text(v)); U16((ushort)b.Length); Bytes(b); }
                break;
            case Wire.NVarCharMax or Wire.VarBinaryMax:
            {
                if (v == null) { U64(ulong.MaxValue); break; }
                var b = w == Wire.VarBinaryMax ? v as byte[] ?? Encoding.UTF8.GetBytes(Text(v)) : Encoding.Unicode.GetBytes(Text(v));
                U64((ulong)b.Length);
                if (b.Length > 0) { I32(b.Length); Bytes(b); }
                I32(0);
                break;
            }
        }
    }

    public void Result(ResultSet rs)
    {
        var wires = rs.Cols.Select((c, i) => WireOf(c.T, rs.Rows.Select(r => r[i]))).ToList();
        U8(0x81); U16((ushort)rs.Cols.Count);
        for (int i = 0; i < rs.Cols.Count; i++)
        {
            // Every column is sent with user type 0 and flags 0x09, which marks it nullable
            // whatever its definition, whereas SQL Server reports each column's real nullability.
            I32(0); U16(0x09);
            TypeInfo(wires[i].Item1, wires[i].Item2);
            BVarChar(rs.Cols[i].Name.Length > 128 ? rs.Cols[i].Name[..128] : rs.Cols[i].Name);
        }
        foreach (var row in rs.Rows)
        {
            U8(0xD1);
            for (int i = 0; i < row.Length; i++) Value(wires[i].Item1, wires[i].Item2, row[i]);
        }
    }

    public void ReturnValue(ReturnValue rv)
    {
        var t = rv.T ?? SqlT.NVarChar;
        var (w, wt) = WireOf(t, new[] { rv.Value });
        U8(0xAC); U16(0); BVarChar(rv.Name); U8(1); I32(0); U16(0x09);
        TypeInfo(w, wt);
        Value(w, wt, rv.Value);
    }
}
