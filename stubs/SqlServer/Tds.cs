// Wire format of the SQL Server stand-in: TDS 7.4 (MS-TDS) data types, and the reader and writer
// of packet payloads. Program.cs holds the server itself.
using System.Globalization;
using System.Numerics;
using System.Text;

namespace SqlServerStub;

/// <summary>A TDS TYPE_INFO: the type of a parameter, a result column or a return value.</summary>
sealed class TdsType
{
    public const byte IntN = 0x26, BitN = 0x68, FltN = 0x6D, MoneyN = 0x6E, DecimalN = 0x6A, NumericN = 0x6C,
        DateTimeN = 0x6F, DateN = 0x28, TimeN = 0x29, DateTime2N = 0x2A, DateTimeOffsetN = 0x2B, Guid = 0x24,
        VarBinary = 0xA5, Binary = 0xAD, VarChar = 0xA7, Char = 0xAF, NVarChar = 0xE7, NChar = 0xEF, Tvp = 0xF3;
    public const int Max = 0xFFFF;                         // max length of the (MAX) types, sent as PLP
    public static readonly byte[] DefaultCollation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };  // en-US, CP1252

    public byte Id;
    public int MaxLen;                                     // bytes; 0xFFFF = MAX
    public byte Prec, Scale;
    public byte[]? Collation;
    public bool Fixed;                                     // a fixed-length type (INT4, FLT8...) read as its N form

    public bool UShortLen => Id is VarBinary or Binary or VarChar or Char or NVarChar or NChar;
    public bool IsChar => Id is VarChar or Char or NVarChar or NChar;
    public bool IsUnicode => Id is NVarChar or NChar;
    public bool IsPlp => UShortLen && MaxLen == Max;

    public static TdsType Of(byte id, int maxLen, byte prec = 0, byte scale = 0) => new()
    {
        Id = id, MaxLen = maxLen, Prec = prec, Scale = scale,
        Collation = id is VarChar or Char or NVarChar or NChar ? DefaultCollation : null,
    };

    public static readonly Encoding Ansi = CodePage1252();
    static Encoding CodePage1252() { Encoding.RegisterProvider(CodePagesEncodingProvider.Instance); return Encoding.GetEncoding(1252); }

    static int TimeBytes(byte scale) => scale <= 2 ? 3 : scale <= 4 ? 4 : 5;
    public static int DecimalBytes(byte prec) => prec <= 9 ? 5 : prec <= 19 ? 9 : prec <= 28 ? 13 : 17;
    static readonly DateTime Epoch1900 = new(1900, 1, 1);

    // ---- reading (RPC parameters and TVP columns) ----

    public static TdsType Read(Rd r)
    {
        byte id = r.U8();
        switch (id)
        {   // fixed-length types: no length on the wire; read as their nullable form
            case 0x30: return new() { Id = IntN, MaxLen = 1, Fixed = true };
            case 0x34: return new() { Id = IntN, MaxLen = 2, Fixed = true };
            case 0x38: return new() { Id = IntN, MaxLen = 4, Fixed = true };
            case 0x7F: return new() { Id = IntN, MaxLen = 8, Fixed = true };
            case 0x32: return new() { Id = BitN, MaxLen = 1, Fixed = true };
            case 0x3B: return new() { Id = FltN, MaxLen = 4, Fixed = true };
            case 0x3E: return new() { Id = FltN, MaxLen = 8, Fixed = true };
            case 0x7A: return new() { Id = MoneyN, MaxLen = 4, Fixed = true };
            case 0x3C: return new() { Id = MoneyN, MaxLen = 8, Fixed = true };
            case 0x3A: return new() { Id = DateTimeN, MaxLen = 4, Fixed = true };
            case 0x3D: return new() { Id = DateTimeN, MaxLen = 8, Fixed = true };
            case IntN or BitN or FltN or MoneyN or DateTimeN or Guid: return new() { Id = id, MaxLen = r.U8() };
            case DecimalN or NumericN: return new() { Id = id, MaxLen = r.U8(), Prec = r.U8(), Scale = r.U8() };
            case DateN: return new() { Id = id, MaxLen = 3 };
            case TimeN or DateTime2N or DateTimeOffsetN: return new() { Id = id, Scale = r.U8() };
            case VarBinary or Binary: return new() { Id = id, MaxLen = r.U16() };
            case VarChar or Char or NVarChar or NChar: return new() { Id = id, MaxLen = r.U16(), Collation = r.Bytes(5) };
            case Tvp:
                // The table type is known only by name here: the column list is never checked
                // against a declared type, whereas SQL Server resolves the type and rejects a
                // table whose columns do not match it.
                r.BStr(); r.BStr(); r.BStr();              // database, schema and name of the table type
                return new() { Id = Tvp };
            // Any type not listed, such as xml, text, ntext, image, sql_variant or a CLR type,
            // throws here, though SQL Server accepts all of these as RPC parameters.
            default: throw new NotSupportedException($"TDS type 0x{id:X2} is not supported by the stand-in");
        }
    }

    /// <summary>Reads one value of this type; DBNull for NULL. A TVP's columns and rows are read here too.</summary>
    public object ReadValue(Rd r)
    {
        if (Id == Tvp) return ReadTvp(r);
        if (UShortLen)
        {
            byte[]? data;
            if (IsPlp) data = r.Plp();
            else { int n = r.U16(); data = n == 0xFFFF ? null : r.Bytes(n); }
            if (data == null) return DBNull.Value;
            return IsUnicode ? Encoding.Unicode.GetString(data) : IsChar ? Ansi.GetString(data) : data;
        }
        int len = Fixed ? MaxLen : r.U8();
        if (len == 0) return DBNull.Value;
        var b = r.Bytes(len);
        switch (Id)
        {
            case IntN: return len switch { 1 => (object)(int)b[0], 2 => (int)BitConverter.ToInt16(b), 4 => BitConverter.ToInt32(b), _ => BitConverter.ToInt64(b) };
            case BitN: return b[0] != 0;
            case FltN: return len == 4 ? (double)BitConverter.ToSingle(b) : BitConverter.ToDouble(b);
            case MoneyN: return (len == 4 ? BitConverter.ToInt32(b) : ((long)BitConverter.ToInt32(b) << 32) | BitConverter.ToUInt32(b, 4)) / 10000m;
            case DateTimeN:
                if (len == 4) return Epoch1900.AddDays(BitConverter.ToUInt16(b)).AddMinutes(BitConverter.ToUInt16(b, 2));
                return Epoch1900.AddDays(BitConverter.ToInt32(b)).AddTicks(((long)BitConverter.ToUInt32(b, 4) * 100000 + 1) / 3);
            case DecimalN or NumericN:
            {
                var mag = new BigInteger(b.AsSpan(1), isUnsigned: true);
                int scale = Scale;
                // Decimals past the 28th are cut off by integer division, not rounded, so a value
                // with a scale of 29 to 38 loses digits that SQL Server, which keeps up to 38,
                // would store.
                for (; scale > 28; scale--) mag /= 10;     // System.Decimal holds at most 28 decimals
                var bits = new byte[16]; mag.TryWriteBytes(bits, out _, isUnsigned: true);
                return new decimal(BitConverter.ToInt32(bits), BitConverter.ToInt32(bits, 4), BitConverter.ToInt32(bits, 8), b[0] == 0, (byte)scale);
            }
            case Guid: return new System.Guid(b);
            case DateN: return ReadDate(b, 0);
            case TimeN: return ReadTime(b, Scale);
            case DateTime2N: return ReadDate(b, TimeBytes(Scale)) + ReadTime(b, Scale);
            case DateTimeOffsetN:
            {
                int t = TimeBytes(Scale); var utc = ReadDate(b, t) + ReadTime(b, Scale);
                return new DateTimeOffset(utc, TimeSpan.Zero).ToOffset(TimeSpan.FromMinutes(BitConverter.ToInt16(b, t + 3)));
            }
        }
        throw new NotSupportedException($"TDS type 0x{Id:X2}");
    }

    static DateTime ReadDate(byte[] b, int at) => DateTime.MinValue.AddDays(b[at] | b[at + 1] << 8 | b[at + 2] << 16);
    static TimeSpan ReadTime(byte[] b, byte scale)
    {
        long v = 0;
        for (int i = TimeBytes(scale) - 1; i >= 0; i--) v = v << 8 | b[i];
        for (int s = scale; s < 7; s++) v *= 10;
        return TimeSpan.FromTicks(v);
    }

    // A table-valued parameter arrives as column metadata and rows; SqlClient sends no column names. MariaDB
    // has no table types, so the procedure gets it as text: a JSON array with one array per row, the values in
    // column order, e.g. [[1,"a",1.5],[2,null,2.0]] (an empty table gives []). A procedure reads it with
    // JSON_TABLE(p, '$[*]' COLUMNS (code INT PATH '$[0]', name VARCHAR(50) PATH '$[1]', amt DECIMAL(18,2) PATH '$[2]')).
    static object ReadTvp(Rd r)
    {
        var cols = new List<(TdsType Type, bool Default)>();
        int count = r.U16();
        if (count != 0xFFFF)                               // 0xFFFF: a NULL table
            for (int i = 0; i < count; i++)
            {
                r.U32(); int flags = r.U16(); var t = Read(r); r.BStr();
                cols.Add((t, (flags & 0x200) != 0));       // a column marked default has no values in the rows
            }
        for (byte tok; (tok = r.U8()) != 0;)              // optional ORDER_UNIQUE / COLUMN_ORDERING, then TVP_END
            r.Bytes(r.U16() * (tok == 0x10 ? 3 : 2));
        var rows = new List<List<object?>>();
        while (r.U8() == 0x01)                             // TVP_ROW ... TVP_END
            rows.Add(cols.Where(c => !c.Default).Select(c => c.Type.ReadValue(r) is var v && v is DBNull ? null : v).ToList());
        if (count == 0xFFFF) return DBNull.Value;
        return System.Text.Json.JsonSerializer.Serialize(rows, JsonOptions);
    }
    static readonly System.Text.Json.JsonSerializerOptions JsonOptions =
        new() { Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

    // ---- writing (COLMETADATA, ROW and RETURNVALUE) ----

    public void WriteInfo(Wr w)
    {
        w.U8(Id);
        switch (Id)
        {
            case DecimalN or NumericN: w.U8((byte)MaxLen); w.U8(Prec); w.U8(Scale); break;
            case DateN: break;
            case TimeN or DateTime2N or DateTimeOffsetN: w.U8(Scale); break;
            case VarBinary or Binary or VarChar or Char or NVarChar or NChar:
                w.U16(MaxLen);
                if (IsChar) w.Bytes(Collation ?? DefaultCollation);
                break;
            default: w.U8((byte)MaxLen); break;
        }
    }

    /// <summary>Writes a value (null or DBNull = NULL) converted to this type.</summary>
    public void WriteValue(Wr w, object? v)
    {
        bool isNull = v is null or DBNull;
        if (UShortLen)
        {
            byte[]? data = isNull ? null
                : IsUnicode ? Encoding.Unicode.GetBytes(Conv.Str(v!)) : IsChar ? Ansi.GetBytes(Conv.Str(v!)) : Conv.Bytes(v!);
            if (IsPlp)
            {
                if (data == null) { w.U64(ulong.MaxValue); return; }
                w.U64((ulong)data.Length);
                if (data.Length > 0) { w.U32((uint)data.Length); w.Bytes(data); }
                w.U32(0);
                return;
            }
            if (data == null) { w.U16(0xFFFF); return; }
            int n = Math.Min(data.Length, MaxLen & (IsUnicode ? ~1 : ~0));  // a declared size truncates, as SQL Server does
            w.U16(n); w.Bytes(data.AsSpan(0, n));
            return;
        }
        if (isNull) { w.U8(0); return; }
        switch (Id)
        {
            case IntN:
            {
                long x = Conv.Long(v!);
                w.U8((byte)MaxLen);
                for (int i = 0; i < MaxLen; i++) w.U8((byte)(x >> (8 * i)));
                return;
            }
            case BitN: w.U8(1); w.U8(Conv.Bool(v!) ? (byte)1 : (byte)0); return;
            case FltN:
                if (MaxLen == 4) { w.U8(4); w.Bytes(BitConverter.GetBytes((float)Conv.Dbl(v!))); }
                else { w.U8(8); w.Bytes(BitConverter.GetBytes(Conv.Dbl(v!))); }
                return;
            case MoneyN:
            {
                long x = (long)decimal.Round(Conv.Dec(v!) * 10000m);
                if (MaxLen == 4) { w.U8(4); w.Bytes(BitConverter.GetBytes((int)x)); }
                else { w.U8(8); w.Bytes(BitConverter.GetBytes((int)(x >> 32))); w.Bytes(BitConverter.GetBytes((uint)x)); }
                return;
            }
            case DateTimeN:
            {
                var d = Conv.Date(v!);
                int days = (d.Date - Epoch1900).Days;
                if (MaxLen == 4)
                {
                    int min = (int)Math.Round(d.TimeOfDay.TotalMinutes);
                    w.U8(4); w.U16(days + min / 1440); w.U16(min % 1440);
                    return;
                }
                long t = (long)Math.Round(d.TimeOfDay.Ticks * 300.0 / TimeSpan.TicksPerSecond);
                if (t >= 300L * 86400) { days++; t = 0; }
                w.U8(8); w.I32(days); w.U32((uint)t);
                return;
            }
            case DecimalN or NumericN:
            {
                var d = Conv.Dec(v!);
                if (Scale <= 28) d = decimal.Round(d, Scale, MidpointRounding.AwayFromZero);
                int[] bits = decimal.GetBits(d);
                var mag = new BigInteger(Mantissa(bits), isUnsigned: true);
                for (int s = (bits[3] >> 16) & 0xFF; s < Scale; s++) mag *= 10;
                var bytes = mag.ToByteArray(isUnsigned: true);
                int len = Math.Max(DecimalBytes(Prec), bytes.Length <= 4 ? 5 : bytes.Length <= 8 ? 9 : bytes.Length <= 12 ? 13 : 17);
                w.U8((byte)len); w.U8(d < 0 ? (byte)0 : (byte)1);
                w.Bytes(bytes.AsSpan(0, Math.Min(bytes.Length, len - 1)));
                for (int i = bytes.Length; i < len - 1; i++) w.U8(0);
                return;
            }
            case Guid: w.U8(16); w.Bytes(Conv.Guid(v!).ToByteArray()); return;
            case DateN: w.U8(3); WriteDate(w, Conv.Date(v!)); return;
            case TimeN: w.U8((byte)TimeBytes(Scale)); WriteTime(w, Conv.Time(v!)); return;
            case DateTime2N:
            {
                var d = Conv.Date(v!);
                w.U8((byte)(TimeBytes(Scale) + 3)); WriteTime(w, d.TimeOfDay); WriteDate(w, d);
                return;
            }
            case DateTimeOffsetN:
            {
                var o = v is DateTimeOffset x ? x : new DateTimeOffset(Conv.Date(v!), TimeSpan.Zero);
                var utc = o.UtcDateTime;
                w.U8((byte)(TimeBytes(Scale) + 5)); WriteTime(w, utc.TimeOfDay); WriteDate(w, utc); w.U16((int)o.Offset.TotalMinutes);
                return;
            }
        }
        throw new NotSupportedException($"TDS type 0x{Id:X2}");
    }

    static byte[] Mantissa(int[] bits)
    {
        var b = new byte[12];
        for (int i = 0; i < 3; i++) BitConverter.TryWriteBytes(b.AsSpan(i * 4), bits[i]);
        return b;
    }
    static void WriteDate(Wr w, DateTime d) { int days = (d.Date - DateTime.MinValue).Days; w.U8((byte)days); w.U8((byte)(days >> 8)); w.U8((byte)(days >> 16)); }
    void WriteTime(Wr w, TimeSpan t)
    {
        long v = t.Ticks;
        for (int s = Scale; s < 7; s++) v /= 10;
        for (int i = 0; i < TimeBytes(Scale); i++) w.U8((byte)(v >> (8 * i)));
    }
}

/// <summary>Conversions of MariaDB values to what a TDS type needs (e.g. OUT parameters read back from user variables).</summary>
static class Conv
{
    static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
    public static string Str(object v) => v switch
    {
        string s => s,
        byte[] b => Encoding.UTF8.GetString(b),
        bool x => x ? "1" : "0",
        DateTime d => d.ToString(d.TimeOfDay == TimeSpan.Zero ? "yyyy-MM-dd" : "yyyy-MM-dd HH:mm:ss.FFFFFFF", Inv),
        _ => Convert.ToString(v, Inv) ?? "",
    };
    public static byte[] Bytes(object v) => v as byte[] ?? (v is System.Guid g ? g.ToByteArray() : Encoding.UTF8.GetBytes(Str(v)));
    public static long Long(object v) => v switch
    {
        bool x => x ? 1 : 0,
        string or byte[] => long.Parse(Str(v).Trim(), NumberStyles.Float, Inv),
        _ => Convert.ToInt64(v, Inv),
    };
    public static bool Bool(object v) => v switch
    {
        bool x => x,
        string or byte[] => Str(v).Trim() is var s && s != "" && s != "0" && !s.Equals("false", StringComparison.OrdinalIgnoreCase),
        _ => Convert.ToDecimal(v, Inv) != 0,
    };
    public static double Dbl(object v) => v is string or byte[] ? double.Parse(Str(v), Inv) : Convert.ToDouble(v, Inv);
    public static decimal Dec(object v) => v switch
    {
        string or byte[] => decimal.Parse(Str(v), NumberStyles.Float, Inv),
        bool x => x ? 1 : 0,
        _ => Convert.ToDecimal(v, Inv),
    };
    public static DateTime Date(object v) => v switch
    {
        DateTime d => d,
        DateTimeOffset o => o.DateTime,
        DateOnly d => d.ToDateTime(TimeOnly.MinValue),
        _ => DateTime.Parse(Str(v), Inv),
    };
    public static TimeSpan Time(object v) => v switch
    {
        TimeSpan t => t,
        DateTime d => d.TimeOfDay,
        _ => TimeSpan.Parse(Str(v), Inv),
    };
    public static Guid Guid(object v) => v switch
    {
        System.Guid g => g,
        byte[] { Length: 16 } b => new System.Guid(b),
        _ => System.Guid.Parse(Str(v)),
    };
}

/// <summary>Reads a little-endian TDS payload.</summary>
sealed class Rd(byte[] b, int pos = 0)
{
    public int Pos = pos;
    public bool End => Pos >= b.Length;
    public byte Peek => b[Pos];
    public byte U8() => b[Pos++];
    public ushort U16() { var v = BitConverter.ToUInt16(b, Pos); Pos += 2; return v; }
    public uint U32() { var v = BitConverter.ToUInt32(b, Pos); Pos += 4; return v; }
    public ulong U64() { var v = BitConverter.ToUInt64(b, Pos); Pos += 8; return v; }
    public byte[] Bytes(int n) { var v = b.AsSpan(Pos, n).ToArray(); Pos += n; return v; }
    public string UStr(int chars) { var s = Encoding.Unicode.GetString(b, Pos, chars * 2); Pos += chars * 2; return s; }
    public string BStr() => UStr(U8());

    /// <summary>A PLP value: total length, then chunks up to a zero terminator; null for PLP NULL.</summary>
    public byte[]? Plp()
    {
        if (U64() == ulong.MaxValue) return null;
        var ms = new MemoryStream();
        for (uint n; (n = U32()) != 0;) ms.Write(Bytes((int)n));
        return ms.ToArray();
    }

    /// <summary>Skips the ALL_HEADERS block that starts every batch and RPC.</summary>
    public void SkipAllHeaders()
    {
        uint total = BitConverter.ToUInt32(b, Pos);
        if (total >= 4 && total <= b.Length - Pos) Pos += (int)total;
    }
}

/// <summary>Builds a response payload (tokens); Program.Send splits it into packets.</summary>
sealed class Wr
{
    readonly MemoryStream ms = new();
    public byte[] ToArray() => ms.ToArray();
    public void U8(byte v) => ms.WriteByte(v);
    public void U16(int v) { ms.WriteByte((byte)v); ms.WriteByte((byte)(v >> 8)); }
    public void I32(int v) => Bytes(BitConverter.GetBytes(v));
    public void U32(uint v) => Bytes(BitConverter.GetBytes(v));
    public void U64(ulong v) => Bytes(BitConverter.GetBytes(v));
    public void Bytes(ReadOnlySpan<byte> b) => ms.Write(b);
    public void BStr(string s) { s = s.Length > 255 ? s[..255] : s; U8((byte)s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
    public void UsStr(string s) { s = s.Length > 65535 ? s[..65535] : s; U16(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }

    /// <summary>A token whose body is preceded by its 2-byte length.</summary>
    public void Sized(byte token, Action<Wr> body)
    {
        var inner = new Wr(); body(inner);
        var b = inner.ToArray();
        U8(token); U16(b.Length); Bytes(b);
    }

    public void Done(byte token, int status, int cmd, long count) { U8(token); U16(status); U16(cmd); U64((ulong)count); }
    public const byte DONE = 0xFD, DONEPROC = 0xFE, DONEINPROC = 0xFF;

    public void Error(int number, string message, string proc, byte cls = 16) => Sized(0xAA, w =>
    {
        // The state is always 1, the server name is fixed and the line number is always 1, while
        // SQL Server sends its own instance name, a state that varies with the error and the line
        // of the batch or procedure that raised it.
        w.I32(number); w.U8(1); w.U8(cls); w.UsStr(message); w.BStr("SQLSTUB"); w.BStr(proc); w.I32(1);
    });

    public void EnvChange(byte type, string newValue, string oldValue) => Sized(0xE3, w => { w.U8(type); w.BStr(newValue); w.BStr(oldValue); });
    public void EnvChange(byte type, byte[] newValue, byte[] oldValue) => Sized(0xE3, w =>
    {
        w.U8(type); w.U8((byte)newValue.Length); w.Bytes(newValue); w.U8((byte)oldValue.Length); w.Bytes(oldValue);
    });
}
