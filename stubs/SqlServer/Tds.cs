// Stand-in for SQL Server, used because SQL Server can't be had here.
// TDS encoding: the type descriptors, a reader for request payloads and a writer for response tokens.
using System.Globalization;
using System.Numerics;
using System.Text;

namespace SqlServerStandIn;

/// <summary>A TDS type: id, length byte/ushort of TYPE_INFO, precision and scale. Len 0xFFFF on a variable type means MAX (PLP).</summary>
record TdsType(byte Id, int Len, byte Prec = 0, byte Scale = 0)
{
    public bool IsChars => Id is 0xE7 or 0xEF or 0xA7 or 0xAF;
    public bool IsVar => IsChars || Id is 0xA5 or 0xAD;
    public bool Plp => IsVar && Len == 0xFFFF;
    public bool Writable => IsVar || Id is 0x26 or 0x68 or 0x6D or 0x6F or 0x6A or 0x6C;
    public static readonly TdsType NVarChar = new(0xE7, 8000);
}

sealed class Reader(byte[] d, int pos)
{
    public int Pos = pos;
    public bool End => Pos >= d.Length;
    public byte Peek => d[Pos];
    public byte Byte() => d[Pos++];
    public int U16() { int v = d[Pos] | d[Pos + 1] << 8; Pos += 2; return v; }
    public int I32() { int v = BitConverter.ToInt32(d, Pos); Pos += 4; return v; }
    public long I64() { long v = BitConverter.ToInt64(d, Pos); Pos += 8; return v; }
    public byte[] Bytes(int n) { var b = d[Pos..(Pos + n)]; Pos += n; return b; }
    public string Chars(int n) => Encoding.Unicode.GetString(Bytes(n * 2));
    public string BVarChar() => Chars(Byte());
    long Le(int n) { long v = 0; for (int i = n - 1; i >= 0; i--) v = v << 8 | d[Pos + i]; Pos += n; return v; }

    public TdsType TypeInfo()
    {
        byte id = Byte();
        switch (id)
        {
            case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F: case 0x24: return new(id, Byte());
            case 0x6A: case 0x6C: return new(id, Byte(), Byte(), Byte());
            case 0x28: return new(id, 3);
            case 0x29: case 0x2A: case 0x2B: return new(id, 0, 0, Byte());
            case 0xA5: case 0xAD: return new(id, U16());
            case 0xE7: case 0xEF: case 0xA7: case 0xAF: { var t = new TdsType(id, U16()); Pos += 5; return t; }
            case 0x63: case 0x23: { var t = new TdsType(id, I32()); Pos += 5; return t; }
            case 0x22: return new(id, I32());
            default: throw new NotSupportedException($"TDS type 0x{id:X2} is not supported by the stand-in");
        }
    }

    public object? Value(TdsType t)
    {
        if (t.IsVar || t.Id is 0x63 or 0x23 or 0x22)
        {
            byte[]? b;
            if (t.Id is 0x63 or 0x23 or 0x22) { int n = I32(); b = n < 0 ? null : Bytes(n); }
            else if (t.Plp) b = Plp();
            else { int n = U16(); b = n == 0xFFFF ? null : Bytes(n); }
            if (b == null) return null;
            return t.Id is 0xA5 or 0xAD or 0x22 ? b : (t.Id is 0xE7 or 0xEF or 0x63 ? Encoding.Unicode : Encoding.Latin1).GetString(b);
        }
        int len = Byte();
        if (len == 0) return null;
        switch (t.Id)
        {
            case 0x26: return len switch { 1 => (int)Byte(), 2 => (int)(short)Le(2), 4 => I32(), _ => I64() };
            case 0x68: return Byte() != 0;
            case 0x6D: { double v = len == 4 ? BitConverter.ToSingle(d, Pos) : BitConverter.ToDouble(d, Pos); Pos += len; return v; }
            case 0x6E: return len == 4 ? I32() / 10000m : ((long)I32() << 32 | (uint)I32()) / 10000m;
            case 0x6F:
                if (len == 4) return Base1900.AddDays(U16()).AddMinutes(U16());
                return Base1900.AddDays(I32()).AddTicks(I32() * 100000L / 3);
            case 0x6A: case 0x6C:
                {
                    bool neg = Byte() == 0;
                    var m = Bytes(len - 1); Array.Resize(ref m, 16);
                    return new decimal(BitConverter.ToInt32(m, 0), BitConverter.ToInt32(m, 4), BitConverter.ToInt32(m, 8), neg, t.Scale);
                }
            case 0x24: return new Guid(Bytes(16));
            case 0x28: return DateTime.MinValue.AddDays(Le(3));
            default: // TIMEN, DATETIME2N, DATETIMEOFFSETN: time in 10^-scale seconds, then days since 0001-01-01, then offset
                {
                    int tl = t.Scale <= 2 ? 3 : t.Scale <= 4 ? 4 : 5;
                    var time = TimeSpan.FromTicks(Le(tl) * (long)Math.Pow(10, 7 - t.Scale));
                    if (t.Id == 0x29) return time;
                    var dt = DateTime.MinValue.AddDays(Le(3)).Add(time);
                    // The offset is skipped, so a datetimeoffset arrives as a DateTime holding its
                    // UTC date and time, where SQL Server keeps the offset with the value.
                    if (t.Id == 0x2B) Pos += 2;
                    return dt;
                }
        }
    }

    byte[]? Plp()
    {
        if ((ulong)I64() == ulong.MaxValue) return null;
        var ms = new MemoryStream();
        for (int n; (n = I32()) != 0;) ms.Write(Bytes(n));
        return ms.ToArray();
    }

    public static readonly DateTime Base1900 = new(1900, 1, 1);
}

sealed class TdsWriter
{
    public readonly MemoryStream S = new();
    // SQL_Latin1_General_CP1_CI_AS: LCID 0x0409, case/accent flags, sort id 52 (code page 1252).
    public static readonly byte[] Collation = [0x09, 0x04, 0xD0, 0x00, 0x34];

    public void B(int b) => S.WriteByte((byte)b);
    public void U16(int v) { B(v); B(v >> 8); }
    public void I32(int v) => S.Write(BitConverter.GetBytes(v));
    public void I64(long v) => S.Write(BitConverter.GetBytes(v));
    public void Bytes(ReadOnlySpan<byte> b) => S.Write(b);
    public void BVarChar(string s) { if (s.Length > 255) s = s[..255]; B(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
    int BeginLen() { int p = (int)S.Position; U16(0); return p; }
    void EndLen(int p) { int n = (int)S.Position - p - 2; var b = S.GetBuffer(); b[p] = (byte)n; b[p + 1] = (byte)(n >> 8); }

    public void EnvChange(int type, string nv, string ov) { B(0xE3); int p = BeginLen(); B(type); BVarChar(nv); BVarChar(ov); EndLen(p); }
    public void EnvChange(int type, byte[] nv, byte[] ov) { B(0xE3); int p = BeginLen(); B(type); B(nv.Length); Bytes(nv); B(ov.Length); Bytes(ov); EndLen(p); }

    public void LoginAck()
    {
        B(0xAD); int p = BeginLen();
        // The ack always reports one fixed TDS version, interface, program name and program
        // version, whatever the client asked for in its login. SQL Server answers with the version
        // it agrees to and its own build.
        B(1); Bytes([0x74, 0x00, 0x00, 0x04]); BVarChar("SQL Server stand-in"); Bytes([15, 0, 0x07, 0xD0]);
        EndLen(p);
    }

    /// <summary>DONE (0xFD), DONEPROC (0xFE) or DONEINPROC (0xFF). Status: 1 more, 2 error, 0x10 count valid, 0x20 attention.</summary>
    public void Done(int token, int status, int curCmd, long rows) { B(token); U16(status); U16(curCmd); I64(rows); }

    public void Error(int number, string msg, int cls = 16)
    {
        if (msg.Length > 4000) msg = msg[..4000];
        B(0xAA); int p = BeginLen();
        I32(number); B(1); B(cls); U16(msg.Length); Bytes(Encoding.Unicode.GetBytes(msg)); BVarChar("127.0.0.1"); BVarChar(""); I32(1);
        EndLen(p);
    }

    public void TypeInfo(TdsType t)
    {
        B(t.Id);
        // Every char type gets the one fixed collation, where SQL Server sends each column's or
        // parameter's own.
        if (t.IsVar) { U16(t.Len); if (t.IsChars) Bytes(Collation); }
        else { B(t.Len); if (t.Id is 0x6A or 0x6C) { B(t.Prec); B(t.Scale); } }
    }

    public void ColMetadata(IList<string> names, TdsType[] types)
    {
        B(0x81); U16(names.Count);
        // Each column goes out with user type 0 and the same fixed flags, which mark it nullable,
        // where SQL Server sends each column's own nullability and flags.
        for (int i = 0; i < names.Count; i++) { I32(0); U16(0x09); TypeInfo(types[i]); BVarChar(names[i]); }
    }

    public void Row(TdsType[] types, object?[] values) { B(0xD1); for (int i = 0; i < types.Length; i++) Value(types[i], values[i]); }

    public void ReturnValue(int ordinal, string name, TdsType t, object? v)
    {
        B(0xAC); U16(ordinal); BVarChar(name); B(1); I32(0); U16(0x01); TypeInfo(t); Value(t, v);
    }

    public void Value(TdsType t, object? v)
    {
        var inv = CultureInfo.InvariantCulture;
        if (v is null or DBNull)
        {
            if (t.Plp) I64(-1); else if (t.IsVar) U16(0xFFFF); else B(0);
            return;
        }
        switch (t.Id)
        {
            case 0x26:
                { B(t.Len); long x = Convert.ToInt64(v, inv); for (int i = 0; i < t.Len; i++) B((int)(x >> 8 * i)); return; }
            case 0x68: B(1); B(Convert.ToBoolean(v, inv) ? 1 : 0); return;
            case 0x6D:
                B(t.Len);
                if (t.Len == 4) Bytes(BitConverter.GetBytes(Convert.ToSingle(v, inv))); else Bytes(BitConverter.GetBytes(Convert.ToDouble(v, inv)));
                return;
            case 0x6F:
                {
                    var dt = v is DateOnly od ? od.ToDateTime(TimeOnly.MinValue) : Convert.ToDateTime(v, inv);
                    int days = (dt.Date - Reader.Base1900).Days;
                    long ticks = (dt.TimeOfDay.Ticks * 3 + 50000) / 100000;
                    if (ticks >= 300L * 86400) { days++; ticks = 0; }
                    B(8); I32(days); I32((int)ticks);
                    return;
                }
            case 0x6A: case 0x6C:
                {
                    decimal x = Math.Round(Convert.ToDecimal(v, inv), Math.Min((int)t.Scale, 28));
                    var bits = decimal.GetBits(x);
                    var m = (uint)bits[0] + ((BigInteger)(uint)bits[1] << 32) + ((BigInteger)(uint)bits[2] << 64);
                    m *= BigInteger.Pow(10, t.Scale - ((bits[3] >> 16) & 0xFF));
                    var mb = new byte[16]; m.ToByteArray(true).CopyTo(mb, 0);
                    B(17); B(x < 0 ? 0 : 1); Bytes(mb);
                    return;
                }
        }
        byte[] b = t.IsChars ? (t.Id is 0xE7 or 0xEF ? Encoding.Unicode : Encoding.Latin1).GetBytes(Text(v)) : v as byte[] ?? Encoding.UTF8.GetBytes(Text(v));
        if (t.Plp)
        {
            I64(b.Length);
            if (b.Length > 0) { I32(b.Length); Bytes(b); }
            I32(0);
        }
        else
        {
            int n = Math.Min(b.Length, t.Len);
            if (t.Id is 0xE7 or 0xEF) n &= ~1;
            U16(n); Bytes(b.AsSpan(0, n));
        }
    }

    /// <summary>A MariaDB value as the text SQL Server would give for it.</summary>
    public static string Text(object v) => v switch
    {
        string s => s,
        byte[] b => Encoding.UTF8.GetString(b),
        DateTime dt => dt.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture),
        bool x => x ? "1" : "0",
        _ => Convert.ToString(v, CultureInfo.InvariantCulture) ?? "",
    };
}
