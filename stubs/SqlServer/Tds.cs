// Stand-in for SQL Server: speaks TDS to the site's SqlClient and runs the statements on PostgreSQL.
// This file: TDS packet framing, a little-endian reader, the token writer and RPC parameter decoding.
using System.Buffers.Binary;
using System.Numerics;
using System.Text;
using NpgsqlTypes;

namespace SqlServerStub;

/// <summary>Reads a TDS message payload (little-endian fields).</summary>
sealed class Rd(byte[] b, int p = 0)
{
    public readonly byte[] B = b;
    public int P = p;
    public bool More => P < B.Length;
    public byte U8() => B[P++];
    public ushort U16() { var v = BinaryPrimitives.ReadUInt16LittleEndian(B.AsSpan(P)); P += 2; return v; }
    public uint U32() { var v = BinaryPrimitives.ReadUInt32LittleEndian(B.AsSpan(P)); P += 4; return v; }
    public ulong U64() { var v = BinaryPrimitives.ReadUInt64LittleEndian(B.AsSpan(P)); P += 8; return v; }
    public byte[] Bytes(int n) { var r = B.AsSpan(P, n).ToArray(); P += n; return r; }
    public string Ucs2(int chars) { var s = Encoding.Unicode.GetString(B, P, chars * 2); P += chars * 2; return s; }
    public string BVarChar() => Ucs2(U8());
    /// <summary>Partially length-prefixed data: null for PLP_NULL.</summary>
    public byte[] Plp()
    {
        if (U64() == ulong.MaxValue) return null;
        var ms = new MemoryStream();
        for (uint n; (n = U32()) != 0; P += (int)n) ms.Write(B, P, (int)n);
        return ms.ToArray();
    }
}

/// <summary>One client socket: reads request messages, writes tabular-result (0x04) packets.</summary>
sealed class Tds(Stream s, ushort spid)
{
    public int PacketSize = 4096;
    readonly MemoryStream o = new();
    readonly byte[] hdr = new byte[8], inHdr = new byte[8];   // the socket is read and written by different threads
    byte packetId = 1;

    /// <summary>Reads one whole message (all packets up to EOM); null at end of stream.</summary>
    public byte[] Read(out byte type, out byte status)
    {
        type = status = 0;
        var msg = new MemoryStream();
        for (bool first = true; ; first = false)
        {
            if (!Fill(inHdr, 8)) return null;
            if (first) { type = inHdr[0]; status = inHdr[1]; }
            int len = BinaryPrimitives.ReadUInt16BigEndian(inHdr.AsSpan(2)) - 8;
            var body = new byte[len];
            if (!Fill(body, len)) return null;
            msg.Write(body);
            if ((inHdr[1] & 1) != 0) return msg.ToArray();
        }
    }

    bool Fill(byte[] buf, int n)
    {
        for (int got = 0, k; got < n; got += k)
            if ((k = s.Read(buf, got, n - got)) <= 0) return false;
        return true;
    }

    void Send(ReadOnlySpan<byte> data, bool eom)
    {
        hdr[0] = 4; hdr[1] = (byte)(eom ? 1 : 0);
        BinaryPrimitives.WriteUInt16BigEndian(hdr.AsSpan(2), (ushort)(data.Length + 8));
        BinaryPrimitives.WriteUInt16BigEndian(hdr.AsSpan(4), spid);
        hdr[6] = packetId++; hdr[7] = 0;
        s.Write(hdr); s.Write(data);
    }

    /// <summary>Sends all full packets buffered so far (keeps at least one byte for the final EOM packet).</summary>
    public void Flush()
    {
        int size = PacketSize - 8, len = (int)o.Length, at = 0;
        if (len <= size) return;
        var buf = o.GetBuffer();
        for (; len - at > size; at += size) Send(buf.AsSpan(at, size), false);
        Buffer.BlockCopy(buf, at, buf, 0, len - at);
        o.SetLength(len - at);
    }

    /// <summary>Ends the response message.</summary>
    public void End() { Flush(); Send(o.GetBuffer().AsSpan(0, (int)o.Length), true); o.SetLength(0); s.Flush(); }

    public long Mark => o.Length;
    public void Rewind(long mark) => o.SetLength(mark);

    public void U8(int v) => o.WriteByte((byte)v);
    public void U16(int v) { Span<byte> b = stackalloc byte[2]; BinaryPrimitives.WriteUInt16LittleEndian(b, (ushort)v); o.Write(b); }
    public void U32(uint v) { Span<byte> b = stackalloc byte[4]; BinaryPrimitives.WriteUInt32LittleEndian(b, v); o.Write(b); }
    public void I32(int v) => U32((uint)v);
    public void U64(ulong v) { Span<byte> b = stackalloc byte[8]; BinaryPrimitives.WriteUInt64LittleEndian(b, v); o.Write(b); }
    public void Raw(ReadOnlySpan<byte> b) => o.Write(b);
    public void Ucs2(string v) => o.Write(Encoding.Unicode.GetBytes(v));
    public void BVarChar(string v) { v = v.Length > 255 ? v[..255] : v; U8(v.Length); Ucs2(v); }
    public void UsVarChar(string v) { v = v.Length > 32000 ? v[..32000] : v; U16(v.Length); Ucs2(v); }

    /// <summary>Writes a token whose body starts with a USHORT length: the body is built by <paramref name="body"/>.</summary>
    public void Sized(int token, Action body)
    {
        U8(token); long at = o.Length; U16(0); body();
        long end = o.Length; o.Position = at; U16((int)(end - at - 2)); o.Position = end;
    }

    public void EnvStr(int type, string nv, string old) => Sized(0xE3, () => { U8(type); BVarChar(nv); BVarChar(old); });
    public void EnvBytes(int type, byte[] nv, byte[] old) => Sized(0xE3, () => { U8(type); U8(nv.Length); Raw(nv); U8(old.Length); Raw(old); });

    /// <summary>DONE (0xFD), DONEPROC (0xFE) or DONEINPROC (0xFF).</summary>
    public void Done(int token, int status, int curCmd, long count) { U8(token); U16(status); U16(curCmd); U64((ulong)Math.Max(0, count)); }

    public void Error(int number, int cls, string msg) => Sized(0xAA, () =>
    {
        I32(number); U8(1); U8(cls); UsVarChar(msg); BVarChar("PGSTANDIN"); BVarChar(""); I32(1);
    });

    // ---- value encoders used by ROW tokens ----
    public static readonly DateTime Base1900 = new(1900, 1, 1), MinDt = new(1753, 1, 1), MaxDt = new(9999, 12, 31, 23, 59, 59, 997);

    public void DateTimeN(DateTime d)
    {
        d = d < MinDt ? MinDt : d > MaxDt ? MaxDt : d;
        int days = (d.Date - Base1900).Days;
        long t = (long)Math.Round(d.TimeOfDay.Ticks * 300.0 / TimeSpan.TicksPerSecond);
        if (t >= 300L * 86400) { days++; t = 0; }
        U8(8); I32(days); U32((uint)t);
    }

    public void DecimalN(decimal d, int scale)
    {
        d = Math.Round(d, Math.Min(scale, 28), MidpointRounding.AwayFromZero);
        int[] bits = decimal.GetBits(d);
        int sc = (bits[3] >> 16) & 0xFF;
        var m = (BigInteger)(uint)bits[0] | (BigInteger)(uint)bits[1] << 32 | (BigInteger)(uint)bits[2] << 64;
        if (sc < scale) m *= BigInteger.Pow(10, scale - sc); else if (sc > scale) m /= BigInteger.Pow(10, sc - scale);
        var mag = new byte[16];
        m.TryWriteBytes(mag, out _, isUnsigned: true);
        U8(17); U8(bits[3] < 0 && !m.IsZero ? 0 : 1); Raw(mag);   // length, sign (1 = positive), 128-bit magnitude
    }

    public void PlpBytes(byte[] b)
    {
        if (b == null) { U64(ulong.MaxValue); return; }
        U64((ulong)b.Length);
        if (b.Length > 0) { U32((uint)b.Length); Raw(b); }
        U32(0);
    }
}

/// <summary>An RPC parameter decoded from TDS, ready to be bound to Npgsql.</summary>
sealed class Param
{
    public string Name = "";
    public object Value;            // null = SQL NULL
    public NpgsqlDbType Type;

    /// <summary>Parses ParamMetaData + value: B_VARCHAR name, status, TYPE_INFO, data.</summary>
    public static Param Read(Rd r)
    {
        var p = new Param { Name = r.BVarChar() };
        r.U8(); // status flags (by-ref/default) - output values are not sent back
        byte t = r.U8();
        switch (t)
        {
            case 0x1F: p.Set(null, NpgsqlDbType.Unknown); break;                                  // NULLTYPE
            case 0x30: case 0x32: case 0x34: case 0x38: case 0x7F: case 0x3B: case 0x3E:          // fixed-length
            case 0x3D: case 0x3A: case 0x3C: case 0x7A:
                int fl = t switch { 0x30 or 0x32 => 1, 0x34 => 2, 0x38 or 0x3B or 0x3A or 0x7A => 4, _ => 8 };
                p.Fixed(t, r.Bytes(fl)); break;
            case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F: case 0x24:                      // n-types
            {
                r.U8(); int n = r.U8();
                if (n == 0) p.Set(null, NullType(t)); else p.Fixed(t, r.Bytes(n));
                break;
            }
            case 0x6A: case 0x6C: case 0x37: case 0x3F:                                            // decimal/numeric
            {
                r.U8(); r.U8(); int scale = r.U8(); int n = r.U8();
                if (n == 0) { p.Set(null, NpgsqlDbType.Numeric); break; }
                bool pos = r.U8() == 1;
                var mag = r.Bytes(n - 1);
                var m = new BigInteger(mag, isUnsigned: true);
                // Magnitudes over 96 bits or scales over 28 go through double, which keeps only
                // about 15 significant digits, where SQL Server keeps all digits of a decimal up
                // to 38. A result beyond decimal's range makes the cast throw.
                decimal v = m.GetBitLength() <= 96 && scale <= 28
                    ? new decimal((int)(uint)(m & uint.MaxValue), (int)(uint)(m >> 32 & uint.MaxValue), (int)(uint)(m >> 64), false, (byte)scale)
                    : (decimal)((double)m / Math.Pow(10, scale));
                p.Set(pos ? v : -v, NpgsqlDbType.Numeric);
                break;
            }
            case 0x28: case 0x29: case 0x2A: case 0x2B:                                            // date, time, datetime2, datetimeoffset
            {
                int scale = t == 0x28 ? 0 : r.U8(); int n = r.U8();
                var type = t switch { 0x28 => NpgsqlDbType.Date, 0x29 => NpgsqlDbType.Time, 0x2A => NpgsqlDbType.Timestamp, _ => NpgsqlDbType.TimestampTz };
                if (n == 0) { p.Set(null, type); break; }
                var b = r.Bytes(n);
                int tl = t == 0x28 ? 0 : scale <= 2 ? 3 : scale <= 4 ? 4 : 5;
                long ticks = 0;
                for (int i = tl - 1; i >= 0; i--) ticks = ticks << 8 | b[i];
                var time = TimeSpan.FromTicks(ticks * (long)Math.Pow(10, 7 - scale));
                if (t == 0x29) { p.Set(time, type); break; }
                int days = b[tl] | b[tl + 1] << 8 | b[tl + 2] << 16;
                var dt = new DateTime(1, 1, 1).AddDays(days).Add(time);
                // For datetimeoffset the offset bytes after the date are not read, and the UTC
                // date and time become a zero-offset value. The instant survives, but not the
                // client's offset, which SQL Server keeps.
                if (t == 0x2B) p.Set(new DateTimeOffset(dt, TimeSpan.Zero), type); else p.Set(dt, type);
                break;
            }
            case 0xA7: case 0xAF: case 0xE7: case 0xEF: case 0xA5: case 0xAD:                      // (n)(var)char, (var)binary
            {
                int max = r.U16();
                bool bin = t is 0xA5 or 0xAD, uni = t is 0xE7 or 0xEF;
                var enc = bin ? null : Collation(r.Bytes(5), uni);
                byte[] b;
                if (max == 0xFFFF) b = r.Plp();
                else { int n = r.U16(); b = n == 0xFFFF ? null : r.Bytes(n); }
                if (bin) p.Set(b, NpgsqlDbType.Bytea); else p.Set(b == null ? null : enc.GetString(b), NpgsqlDbType.Unknown);
                break;
            }
            case 0x23: case 0x63: case 0x22:                                                       // text, ntext, image
            {
                r.U32();
                var enc = t == 0x22 ? null : Collation(r.Bytes(5), t == 0x63);
                uint n = r.U32();
                var b = n == uint.MaxValue ? null : r.Bytes((int)n);
                if (t == 0x22) p.Set(b, NpgsqlDbType.Bytea); else p.Set(b == null ? null : enc.GetString(b), NpgsqlDbType.Unknown);
                break;
            }
            default: throw new NotSupportedException($"parameter type 0x{t:X2} not supported");
        }
        return p;
    }

    void Set(object v, NpgsqlDbType type) { Value = v; Type = type; }

    static NpgsqlDbType NullType(byte t) => t switch
    {
        0x26 => NpgsqlDbType.Integer, 0x68 => NpgsqlDbType.Boolean, 0x6D => NpgsqlDbType.Double,
        0x6E => NpgsqlDbType.Numeric, 0x6F => NpgsqlDbType.Timestamp, 0x24 => NpgsqlDbType.Uuid, _ => NpgsqlDbType.Unknown,
    };

    void Fixed(byte t, byte[] b)
    {
        var r = new Rd(b);
        switch (t, b.Length)
        {
            case (0x30, _) or (0x26, 1): Set((short)b[0], NpgsqlDbType.Smallint); break;
            case (0x34, _) or (0x26, 2): Set((short)r.U16(), NpgsqlDbType.Smallint); break;
            case (0x38, _) or (0x26, 4): Set((int)r.U32(), NpgsqlDbType.Integer); break;
            case (0x7F, _) or (0x26, 8): Set((long)r.U64(), NpgsqlDbType.Bigint); break;
            case (0x32, _) or (0x68, _): Set(b[0] != 0, NpgsqlDbType.Boolean); break;
            case (0x3B, _) or (0x6D, 4): Set(BitConverter.ToSingle(b), NpgsqlDbType.Real); break;
            case (0x3E, _) or (0x6D, 8): Set(BitConverter.ToDouble(b), NpgsqlDbType.Double); break;
            case (0x3D, _) or (0x6F, 8):
                Set(Tds.Base1900.AddDays((int)r.U32()).AddTicks((long)Math.Round(r.U32() * (TimeSpan.TicksPerSecond / 300.0))), NpgsqlDbType.Timestamp); break;
            case (0x3A, _) or (0x6F, 4): Set(Tds.Base1900.AddDays(r.U16()).AddMinutes(r.U16()), NpgsqlDbType.Timestamp); break;
            case (0x3C, _) or (0x6E, 8): { long hi = (int)r.U32(); Set((hi << 32 | r.U32()) / 10000m, NpgsqlDbType.Numeric); break; }
            case (0x7A, _) or (0x6E, 4): Set((int)r.U32() / 10000m, NpgsqlDbType.Numeric); break;
            case (0x24, 16): Set(new Guid(b), NpgsqlDbType.Uuid); break;
            default: throw new NotSupportedException($"parameter type 0x{t:X2} length {b.Length} not supported");
        }
    }

    /// <summary>The encoding of non-Unicode data from a 5-byte collation (LCID or SQL sort id).</summary>
    public static Encoding Collation(byte[] c, bool unicode)
    {
        if (unicode) return Encoding.Unicode;
        int lcid = c[0] | c[1] << 8 | (c[2] & 0x0F) << 16, lang = lcid & 0x3FF;
        // Any SQL sort id gives code page 1252 here, whereas SQL Server uses the code page of that
        // sort order, and some of those are not 1252. Languages outside this short list also fall
        // back to 1252.
        int cp = c[4] != 0 ? 1252 : lang switch
        {
            0x04 => lcid is 0x0804 or 0x1004 ? 936 : 950, 0x11 => 932, 0x12 => 949, 0x19 => 1251, 0x08 => 1253, 0x1F => 1254, _ => 1252,
        };
        return Encoding.GetEncoding(cp);
    }
}
