// Stand-in for SQL Server: speaks TDS to the site's SqlClient and runs the statements on PostgreSQL.
// This file: PostgreSQL result columns -> COLMETADATA and ROW tokens.
using System.Collections;
using System.Globalization;
using System.Text;
using Npgsql;

namespace SqlServerStub;

sealed partial class Session
{
    enum K { Int, Long, Bit, Real, Float, Dec, DateTime, Guid, Str, Bin }

    sealed record Col(string Name, K Kind, int Len = 0, byte Prec = 0, byte Scale = 0);

    static Col Describe(NpgsqlDataReader rd, int i)
    {
        string name = rd.GetName(i) is "?column?" ? "" : rd.GetName(i);
        string type = rd.GetDataTypeName(i).ToLowerInvariant();   // with facets, e.g. "numeric(10,2)", "character varying(50)"
        string baseType = System.Text.RegularExpressions.Regex.Replace(type, @"\(.*?\)", "").Trim();
        int[] facets = type.Contains('(') && !type.EndsWith("[]")
            ? type[(type.IndexOf('(') + 1)..type.IndexOf(')')].Split(',').Select(f => int.TryParse(f, out int v) ? v : 0).ToArray() : [];
        switch (baseType)
        {
            case "smallint": case "integer": return new(name, K.Int);
            case "bigint": return new(name, K.Long);
            case "boolean": return new(name, K.Bit);
            case "real": return new(name, K.Real);
            case "double precision": return new(name, K.Float);
            case "money": return new(name, K.Dec, 0, 19, 4);
            // A numeric without precision, or with more than 38 digits, goes out as float here,
            // whereas SQL Server's decimal always carries a precision of at most 38.
            case "numeric":
                return facets.Length > 0 && facets[0] is > 0 and <= 38
                    ? new(name, K.Dec, 0, (byte)facets[0], (byte)(facets.Length > 1 ? Math.Clamp(facets[1], 0, facets[0]) : 0))
                    : new(name, K.Float);
            // Dates and both timestamp types all go out as datetime, unlike SQL Server, which
            // sends date columns as its own date type; UTC values are shifted to local time when
            // written.
            case "date": case "timestamp without time zone": case "timestamp with time zone": return new(name, K.DateTime);
            case "uuid": return new(name, K.Guid);
            case "bytea": return new(name, K.Bin);
            case "character varying": case "character":
                // Lengths over 2000 become nvarchar(max) here, though SQL Server's nvarchar(n)
                // allows up to 4000.
                return new(name, K.Str, facets.Length > 0 && facets[0] is > 0 and <= 2000 ? facets[0] : 0);
            default: return new(name, K.Str);   // text, unknown and anything else: nvarchar(max)
        }
    }

    /// <summary>Sends COLMETADATA and one ROW per record; returns the row count.</summary>
    long SendRows(NpgsqlDataReader rd)
    {
        var cols = Enumerable.Range(0, rd.FieldCount).Select(i => Describe(rd, i)).ToArray();
        t.U8(0x81); t.U16(cols.Length);
        foreach (var c in cols)
        {
            // Every column is flagged nullable here, whereas SQL Server reports each column's real
            // nullability.
            t.U32(0); t.U16(0x0009);   // user type; flags: nullable, updatability unknown
            switch (c.Kind)
            {
                case K.Int: t.U8(0x26); t.U8(4); break;
                case K.Long: t.U8(0x26); t.U8(8); break;
                case K.Bit: t.U8(0x68); t.U8(1); break;
                case K.Real: t.U8(0x6D); t.U8(4); break;
                case K.Float: t.U8(0x6D); t.U8(8); break;
                case K.Dec: t.U8(0x6A); t.U8(17); t.U8(c.Prec); t.U8(c.Scale); break;
                case K.DateTime: t.U8(0x6F); t.U8(8); break;
                case K.Guid: t.U8(0x24); t.U8(16); break;
                case K.Bin: t.U8(0xA5); t.U16(0xFFFF); break;
                case K.Str: t.U8(0xE7); t.U16(c.Len == 0 ? 0xFFFF : c.Len * 2); t.Raw(CollationBytes); break;
            }
            t.BVarChar(c.Name);
        }
        long n = 0;
        while (!attention && rd.Read())
        {
            long mark = t.Mark;
            try
            {
                t.U8(0xD1);
                for (int i = 0; i < cols.Length; i++) WriteValue(cols[i], rd.IsDBNull(i) ? null : Get(rd, i));
            }
            catch { t.Rewind(mark); throw; }
            n++;
            t.Flush();
        }
        return n;
    }

    static object Get(NpgsqlDataReader rd, int i)
    {
        try { return rd.GetValue(i); }
        catch (Exception e) when (e is InvalidCastException or NotSupportedException) { return rd.GetFieldValue<string>(i); }
    }

    void WriteValue(Col c, object v)
    {
        if (v == null)
        {
            switch (c.Kind)
            {
                case K.Str when c.Len > 0: t.U16(0xFFFF); break;
                case K.Str or K.Bin: t.U64(ulong.MaxValue); break;
                default: t.U8(0); break;
            }
            return;
        }
        switch (c.Kind)
        {
            case K.Int: t.U8(4); t.I32(Convert.ToInt32(v)); break;
            case K.Long: t.U8(8); t.U64((ulong)Convert.ToInt64(v)); break;
            case K.Bit: t.U8(1); t.U8(Convert.ToBoolean(v) ? 1 : 0); break;
            case K.Real: t.U8(4); t.Raw(BitConverter.GetBytes(Convert.ToSingle(v))); break;
            case K.Float: t.U8(8); t.Raw(BitConverter.GetBytes(Convert.ToDouble(v, CultureInfo.InvariantCulture))); break;
            case K.Dec: t.DecimalN(Convert.ToDecimal(v), c.Scale); break;
            case K.DateTime:
                t.DateTimeN(v switch
                {
                    DateTime { Kind: DateTimeKind.Utc } d => d.ToLocalTime(),
                    DateTime d => d,
                    DateOnly d => d.ToDateTime(TimeOnly.MinValue),
                    DateTimeOffset d => d.LocalDateTime,
                    _ => Convert.ToDateTime(v),
                });
                break;
            case K.Guid: t.U8(16); t.Raw(((Guid)v).ToByteArray()); break;
            case K.Bin: t.PlpBytes(v as byte[] ?? Encoding.UTF8.GetBytes(Text(v))); break;
            case K.Str:
                var b = Encoding.Unicode.GetBytes(Text(v));
                if (c.Len > 0) { t.U16(b.Length); t.Raw(b); } else t.PlpBytes(b);
                break;
        }
    }

    static string Text(object v) => v switch
    {
        string s => s,
        bool b => b ? "true" : "false",
        byte[] b => "\\x" + Convert.ToHexString(b).ToLowerInvariant(),
        DateTime d => d.ToString(d.TimeOfDay == TimeSpan.Zero ? "yyyy-MM-dd" : "yyyy-MM-dd HH:mm:ss.FFFFFFF"),
        TimeOnly d => d.ToString("HH:mm:ss.FFFFFFF"),
        DateOnly d => d.ToString("yyyy-MM-dd"),
        DateTimeOffset d => d.ToString("yyyy-MM-dd HH:mm:ss.FFFFFFFzzz"),
        IFormattable f => f.ToString(null, CultureInfo.InvariantCulture),
        IEnumerable e => "{" + string.Join(",", e.Cast<object>().Select(x => x == null ? "NULL" : Text(x))) + "}",
        _ => v.ToString(),
    };
}
