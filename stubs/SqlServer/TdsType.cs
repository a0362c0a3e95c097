// Stand-in for SQL Server: the TDS data types (TYPE_INFO and values) that the stand-in reads from
// SqlClient's RPC parameters and writes in COLMETADATA, ROW and RETURNVALUE.
using System.Globalization;
using System.Numerics;
using System.Text;

namespace SqlServerStandIn;

sealed class TdsType
{
    public byte Code;        // TDS type byte
    public int Length;       // fixed or maximum length in bytes (0xFFFF: PLP, a (max) type)
    public byte Precision, Scale;
    public byte[] Collation;
    public string TypeName;          // a table-valued parameter (0xF3): its table type and columns
    public List<TdsType> Columns;

    /// <summary>
    /// All character columns are sent with this one collation, unlike SQL Server, which sends each
    /// column's own collation.
    /// </summary>
    public static readonly byte[] DefaultCollation = { 0x09, 0x04, 0xD0, 0x00, 0x34 }; // SQL_Latin1_General_CP1_CI_AS
    static readonly DateTime Base1900 = new DateTime(1900, 1, 1);

    bool IsChar => Code is 0xA7 or 0xAF or 0xE7 or 0xEF or 0x23 or 0x63;
    bool IsUnicode => Code is 0xE7 or 0xEF or 0x63;
    bool IsBinary => Code is 0xA5 or 0xAD or 0x22;
    bool IsLong => Code is 0x22 or 0x23 or 0x63;       // image, text, ntext: 4-byte lengths
    bool IsPlp => (IsChar || IsBinary) && !IsLong && Length == 0xFFFF || Code == 0xF1;
    static int FixedLength(byte code) => code switch
    {
        0x30 or 0x32 => 1, 0x34 => 2, 0x38 or 0x3B or 0x3A or 0x7A => 4,
        0x3D or 0x3C or 0x3E or 0x7F => 8, 0x1F => 0, _ => -1
    };

    // The type that a result column of the given (T-SQL) type name is sent as.
    public static TdsType ForColumn(string sqlType, bool longText)
    {
        string name = sqlType.ToLowerInvariant();
        int paren = name.IndexOf('(');
        string basis = (paren >= 0 ? name[..paren] : name).Trim();
        switch (basis)
        {
            case "tinyint": return new TdsType { Code = 0x26, Length = 1 };
            case "smallint": return new TdsType { Code = 0x26, Length = 2 };
            case "int": case "integer": return new TdsType { Code = 0x26, Length = 4 };
            case "bigint": return new TdsType { Code = 0x26, Length = 8 };
            case "bit": case "boolean": return new TdsType { Code = 0x68, Length = 1 };
            case "float": case "double": return new TdsType { Code = 0x6D, Length = 8 };
            case "real": return new TdsType { Code = 0x6D, Length = 4 };
            // Money columns go out as decimal(19,4) rather than SQL Server's money type, so the
            // client receives a decimal.
            case "money": case "smallmoney": return new TdsType { Code = 0x6A, Length = 17, Precision = 19, Scale = 4 };
            case "decimal": case "numeric":
                // A bare decimal gets scale 2 here and precision is always 38. SQL Server takes
                // decimal with no arguments as decimal(18,0).
                byte scale = 2;
                if (paren >= 0)
                {
                    string[] parts = name[(paren + 1)..].TrimEnd(')').Split(',');
                    scale = parts.Length > 1 ? byte.Parse(parts[1].Trim()) : (byte)0;
                }
                return new TdsType { Code = 0x6A, Length = 17, Precision = 38, Scale = scale };
            case "date": return new TdsType { Code = 0x28 };
            // datetime2 and timestamp are sent as plain 8-byte datetime, unlike SQL Server, which
            // sends datetime2 with its scale and treats timestamp as an 8-byte row version.
            case "datetime": case "datetime2": case "timestamp": return new TdsType { Code = 0x6F, Length = 8 };
            case "smalldatetime": return new TdsType { Code = 0x6F, Length = 4 };
            case "varbinary": case "binary": case "image": case "blob":
                return new TdsType { Code = 0xA5, Length = longText ? 0xFFFF : 8000 };
            // Any name not matched above, including char, varchar and text, is sent as nvarchar
            // (0xE7), unlike SQL Server, which sends the column's declared type.
            default: return new TdsType { Code = 0xE7, Length = longText ? 0xFFFF : 8000, Collation = DefaultCollation };
        }
    }

    // TYPE_INFO as read from a request.
    public static TdsType Read(TdsReader r)
    {
        var t = new TdsType { Code = r.Byte() };
        int fixedLength = FixedLength(t.Code);
        if (fixedLength >= 0) { t.Length = fixedLength; return t; }
        switch (t.Code)
        {
            case 0x28: break;
            case 0x29: case 0x2A: case 0x2B: t.Scale = r.Byte(); break;
            case 0x6A: case 0x6C: t.Length = r.Byte(); t.Precision = r.Byte(); t.Scale = r.Byte(); break;
            case 0xF1: if (r.Byte() != 0) { r.BVarChar(); r.BVarChar(); r.UsVarChar(); } t.Length = 0xFFFF; break;
            case 0xF3:
                // TVP_TYPENAME (database, schema, type), TVP_COLMETADATA, then the optional ordering
                // tokens up to TVP_END_TOKEN.
                r.BVarChar(); r.BVarChar(); t.TypeName = r.BVarChar();
                t.Columns = new List<TdsType>();
                ushort count = r.UInt16();
                for (int i = 0; count != 0xFFFF && i < count; i++)
                {
                    r.Int32(); r.UInt16();
                    t.Columns.Add(Read(r));
                    r.BVarChar();
                }
                for (byte token = r.Byte(); token != 0; token = r.Byte())
                    for (int i = r.UInt16(); i > 0; i--) { r.UInt16(); if (token == 0x10) r.Byte(); }
                break;
            default:
                if (t.IsLong) t.Length = r.Int32();
                else if (t.IsChar || t.IsBinary) t.Length = r.UInt16();
                else t.Length = r.Byte();
                if (t.IsChar) t.Collation = r.Bytes(5);
                break;
        }
        return t;
    }

    public void WriteInfo(TdsWriter w)
    {
        w.Byte(Code);
        if (FixedLength(Code) >= 0) return;
        switch (Code)
        {
            case 0x28: break;
            case 0x29: case 0x2A: case 0x2B: w.Byte(Scale); break;
            case 0x6A: case 0x6C: w.Byte((byte)Length); w.Byte(Precision); w.Byte(Scale); break;
            case 0xF1: w.Byte(0); break;
            default:
                if (IsLong) w.Int32(Length);
                else if (IsChar || IsBinary) w.UInt16((ushort)Length);
                else w.Byte((byte)Length);
                if (IsChar) w.Bytes(Collation ?? DefaultCollation);
                break;
        }
    }

    // A value as read from a request: long, double, decimal, string, DateTime, byte[] or null.
    public object ReadValue(TdsReader r)
    {
        if (Code == 0xF3)
        {
            // TVP_ROW tokens (0x01), each with a value for every column, up to TVP_END_TOKEN.
            var table = new TableValue { TypeName = TypeName };
            while (r.Byte() == 0x01) table.Rows.Add(Columns.Select(c => c.ReadValue(r)).ToArray());
            return table;
        }
        int fixedLength = FixedLength(Code);
        if (IsPlp)
        {
            byte[] data = r.Plp();
            return data == null ? null : Code == 0xF1 || IsUnicode ? Encoding.Unicode.GetString(data) : IsChar ? Encoding.Latin1.GetString(data) : data;
        }
        int len = fixedLength >= 0 ? fixedLength : IsLong ? r.Int32() : IsChar || IsBinary ? r.UInt16() : r.Byte();
        if (IsLong && len == -1 || (IsChar || IsBinary) && !IsLong && len == 0xFFFF || len == 0 && !IsChar && !IsBinary) return null;
        byte[] b = r.Bytes(len);
        switch (Code)
        {
            case 0x26: case 0x30: case 0x34: case 0x38: case 0x7F:
                return len == 1 ? b[0] : len == 2 ? BitConverter.ToInt16(b) : len == 4 ? BitConverter.ToInt32(b) : BitConverter.ToInt64(b);
            case 0x68: case 0x32: return b[0] != 0 ? 1L : 0L;
            case 0x6D: case 0x3B: case 0x3E: return len == 4 ? BitConverter.ToSingle(b) : BitConverter.ToDouble(b);
            case 0x6E: case 0x3C: case 0x7A:
                long money = len == 4 ? BitConverter.ToInt32(b) : ((long)BitConverter.ToInt32(b, 0) << 32) | BitConverter.ToUInt32(b, 4);
                return money / 10000m;
            case 0x6A: case 0x6C:
                var magnitude = new BigInteger(b.AsSpan(1), isUnsigned: true);
                decimal d = (decimal)magnitude / (decimal)BigInteger.Pow(10, Scale);
                return b[0] == 1 ? d : -d;
            case 0x6F: case 0x3D: case 0x3A:
                if (len == 4) return Base1900.AddDays(BitConverter.ToUInt16(b, 0)).AddMinutes(BitConverter.ToUInt16(b, 2));
                return Base1900.AddDays(BitConverter.ToInt32(b, 0)).AddMilliseconds(Math.Round(BitConverter.ToUInt32(b, 4) * 10 / 3.0));
            // A date parameter arrives as a yyyy-MM-dd string rather than a DateTime, so SQLite
            // receives text.
            case 0x28: return DateTime.MinValue.AddDays(b[0] | b[1] << 8 | b[2] << 16).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
            case 0x29: case 0x2A: case 0x2B:
                int timeLen = Scale <= 2 ? 3 : Scale <= 4 ? 4 : 5;
                long units = 0;
                for (int i = timeLen - 1; i >= 0; i--) units = units << 8 | b[i];
                var time = TimeSpan.FromTicks(units * (long)Math.Pow(10, 7 - Scale));
                if (Code == 0x29) return time.ToString();
                return DateTime.MinValue.AddDays(b[timeLen] | b[timeLen + 1] << 8 | b[timeLen + 2] << 16) + time;
            case 0x24: return new Guid(b).ToString();
        }
        if (IsUnicode) return Encoding.Unicode.GetString(b);
        if (IsChar) return Encoding.Latin1.GetString(b);
        return b;
    }

    // A value (from SQLite or a parameter) written as this type.
    public void WriteValue(TdsWriter w, object value)
    {
        if (value is DBNull) value = null;
        // Text that is no date goes as NULL (a date column that holds '' in the seed rows).
        if (value is string text && Code is 0x6F or 0x3D or 0x3A or 0x28 or 0x2A
            && !DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out _)) value = null;
        if (IsPlp)
        {
            byte[] data = value == null ? null : IsBinary ? (byte[])value : IsUnicode || Code == 0xF1 ? Encoding.Unicode.GetBytes(Text(value)) : Encoding.Latin1.GetBytes(Text(value));
            if (data == null) { w.Int64(-1); return; }
            w.Int64(data.Length);
            if (data.Length > 0) { w.Int32(data.Length); w.Bytes(data); }
            w.Int32(0);
            return;
        }
        if (IsChar || IsBinary)
        {
            byte[] data = value == null ? null : IsBinary ? value as byte[] ?? Encoding.UTF8.GetBytes(Text(value)) : IsUnicode ? Encoding.Unicode.GetBytes(Text(value)) : Encoding.Latin1.GetBytes(Text(value));
            // Text or bytes longer than the column's maximum are cut off without any error.
            if (data != null && data.Length > Length) data = data[..Length];
            if (IsLong) { w.Int32(data == null ? -1 : data.Length); }
            else w.UInt16(data == null ? (ushort)0xFFFF : (ushort)data.Length);
            if (data != null) w.Bytes(data);
            return;
        }
        bool isFixed = FixedLength(Code) >= 0;
        if (value == null)
        {
            if (isFixed) throw new InvalidOperationException("NULL for a NOT NULL type");
            w.Byte(0);
            return;
        }
        var inv = CultureInfo.InvariantCulture;
        switch (Code)
        {
            case 0x26: case 0x30: case 0x34: case 0x38: case 0x7F:
            {
                long n = Convert.ToInt64(Number(value), inv);
                if (!isFixed) w.Byte((byte)Length);
                if (Length == 1) w.Byte((byte)n); else if (Length == 2) w.UInt16((ushort)n); else if (Length == 4) w.Int32((int)n); else w.Int64(n);
                return;
            }
            case 0x68: case 0x32:
                if (!isFixed) w.Byte(1);
                w.Byte(Convert.ToDouble(Number(value), inv) != 0 ? (byte)1 : (byte)0);
                return;
            case 0x6D: case 0x3B: case 0x3E:
                if (!isFixed) w.Byte((byte)Length);
                if (Length == 4) w.Bytes(BitConverter.GetBytes(Convert.ToSingle(Number(value), inv)));
                else w.Bytes(BitConverter.GetBytes(Convert.ToDouble(Number(value), inv)));
                return;
            case 0x6E: case 0x3C: case 0x7A:
            {
                long money = (long)Math.Round(Convert.ToDecimal(Number(value), inv) * 10000m);
                if (!isFixed) w.Byte((byte)Length);
                if (Length == 4) w.Int32((int)money); else { w.Int32((int)(money >> 32)); w.Int32((int)money); }
                return;
            }
            case 0x6A: case 0x6C:
            {
                decimal d = Math.Round(Convert.ToDecimal(Number(value), inv), Scale, MidpointRounding.AwayFromZero);
                var magnitude = BigInteger.Parse(Math.Abs(d).ToString("F" + Scale, inv).Replace(".", ""), inv);
                byte[] bytes = new byte[16];
                magnitude.TryWriteBytes(bytes, out _, isUnsigned: true);
                w.Byte(17); w.Byte(d < 0 ? (byte)0 : (byte)1); w.Bytes(bytes);
                return;
            }
            case 0x6F: case 0x3D: case 0x3A:
            {
                DateTime t = Date(value);
                if (!isFixed) w.Byte((byte)Length);
                if (Length == 4) { w.UInt16((ushort)(t - Base1900).Days); w.UInt16((ushort)t.TimeOfDay.TotalMinutes); return; }
                w.Int32((t.Date - Base1900).Days);
                w.Int32((int)Math.Round(t.TimeOfDay.Ticks * 300.0 / TimeSpan.TicksPerSecond));
                return;
            }
            case 0x28:
            {
                int days = (Date(value).Date - DateTime.MinValue).Days;
                w.Byte(3); w.Byte((byte)days); w.Byte((byte)(days >> 8)); w.Byte((byte)(days >> 16));
                return;
            }
            case 0x2A:
            {
                DateTime t = Date(value);
                int timeLen = Scale <= 2 ? 3 : Scale <= 4 ? 4 : 5;
                long units = t.TimeOfDay.Ticks / (long)Math.Pow(10, 7 - Scale);
                w.Byte((byte)(timeLen + 3));
                for (int i = 0; i < timeLen; i++) w.Byte((byte)(units >> (8 * i)));
                int days = (t.Date - DateTime.MinValue).Days;
                w.Byte((byte)days); w.Byte((byte)(days >> 8)); w.Byte((byte)(days >> 16));
                return;
            }
            case 0x24:
                w.Byte(16); w.Bytes(Guid.Parse(Text(value)).ToByteArray());
                return;
        }
        // Types read elsewhere in this class but not handled here, such as time (0x29) and
        // datetimeoffset (0x2B), throw when written, unlike SQL Server, which sends them.
        throw new NotSupportedException($"TDS type 0x{Code:X2}");
    }

    static string Text(object value) => value switch
    {
        DateTime t => t.ToString("yyyy-MM-dd HH:mm:ss.FFF", CultureInfo.InvariantCulture).TrimEnd('.'),
        double d => d.ToString("R", CultureInfo.InvariantCulture),
        byte[] b => Encoding.UTF8.GetString(b),
        _ => Convert.ToString(value, CultureInfo.InvariantCulture)
    };

    static object Number(object value) => value is string s
        ? (decimal.TryParse(s.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out decimal d) ? d : s.Trim().ToLowerInvariant() == "true" ? 1 : 0)
        : value;

    public static DateTime Date(object value) => value switch
    {
        DateTime t => t,
        string s => DateTime.Parse(s, CultureInfo.InvariantCulture),
        _ => DateTime.FromOADate(Convert.ToDouble(value, CultureInfo.InvariantCulture))
    };
}

// The rows of a table-valued parameter; the procedure reads them from the table named like its type.
sealed class TableValue
{
    public string TypeName;
    public List<object[]> Rows = new();
}
