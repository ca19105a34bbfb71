// Stand-in for SQL Server: the T-SQL data types, the conversions between them and the T-SQL
// functions that SQLite lacks (registered on each SQLite connection).
using System.Globalization;
using System.Text;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn;

/// <summary>A T-SQL type: name, precision (or length, -1 for max) and scale.</summary>
sealed record SqlT(string Name, int P = 0, int S = 0)
{
    public static readonly SqlT Int = new("int"), BigInt = new("bigint"), Bit = new("bit"), Float = new("float"),
        DateTime = new("datetime"), Date = new("date"), NVarChar = new("nvarchar", 4000), VarChar = new("varchar", 8000),
        Guid = new("uniqueidentifier"), VarBinary = new("varbinary", 8000), Money = new("money", 19, 4);

    public bool IsString => Name is "nvarchar" or "varchar" or "nchar" or "char" or "text" or "ntext" or "xml" or "time";
    public bool IsInt => Name is "int" or "bigint" or "smallint" or "tinyint";
    public bool IsDecimal => Name is "decimal" or "money" or "smallmoney";
    public bool IsFloat => Name is "float" or "real";
    public bool IsNumeric => IsInt || IsDecimal || IsFloat || Name == "bit";
    public bool IsDate => Name is "datetime" or "date" or "smalldatetime" or "datetime2" or "datetimeoffset";
    public bool IsBinary => Name is "varbinary" or "binary" or "image" or "timestamp";

    /// <summary>T-SQL data type precedence: the higher one wins in an expression.</summary>
    public int Rank => Name switch
    {
        "datetimeoffset" => 30, "datetime2" => 29, "datetime" => 28, "smalldatetime" => 27, "date" => 26, "time" => 25,
        "float" => 24, "real" => 23, "decimal" => 22, "money" => 21, "smallmoney" => 20, "bigint" => 19, "int" => 18,
        "smallint" => 17, "tinyint" => 16, "bit" => 15, "ntext" => 14, "text" => 13, "image" => 12, "uniqueidentifier" => 11,
        "nvarchar" => 10, "nchar" => 9, "varchar" => 8, "char" => 7, "varbinary" => 6, "binary" => 5, _ => 0
    };

    /// <summary>The type as a decimal(p,s), for the precision and scale rules of arithmetic.</summary>
    public (int P, int S) Dec => Name switch
    {
        "decimal" => (P, S), "money" => (19, 4), "smallmoney" => (10, 4), "bigint" => (19, 0), "int" => (10, 0),
        "smallint" => (5, 0), "tinyint" => (3, 0), "bit" => (1, 0), _ => (38, 6)
    };

    public static SqlT Decimal(int p, int s)
    {
        if (p > 38) { s = Math.Max(38 - (p - s), Math.Min(s, 6)); p = 38; }
        return new SqlT("decimal", p, Math.Max(0, s));
    }

    public static SqlT Higher(SqlT a, SqlT b) => a == null ? b : b == null ? a : b.Rank > a.Rank ? b : a;

    /// <summary>Reads a declared type such as "numeric(14,2)", "nvarchar(max)" or "INTEGER".</summary>
    public static SqlT Parse(string decl)
    {
        if (string.IsNullOrWhiteSpace(decl)) return null;
        decl = decl.Trim().ToLowerInvariant();
        string name = decl, args = "";
        int i = decl.IndexOf('(');
        if (i >= 0) { name = decl[..i].Trim(); args = decl[(i + 1)..].TrimEnd(')', ' '); }
        var parts = args.Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
        // A type read with no length gets length 1 from the defaults here, even when it reaches
        // tsql_convert from CAST or CONVERT, where SQL Server uses 30: so CAST('abcdef' AS
        // varchar) gives 'a' in this stub and 'abcdef' in SQL Server.
        int Arg(int k, int d) => parts.Length > k ? (parts[k] == "max" ? -1 : int.TryParse(parts[k], out var v) ? v : d) : d;
        return name switch
        {
            "integer" or "int" => Int,
            "numeric" or "decimal" or "dec" => new SqlT("decimal", Arg(0, 18), Arg(1, 0)),
            "money" => Money, "smallmoney" => new SqlT("smallmoney", 10, 4),
            "double" or "double precision" or "float" => Float, "real" => new SqlT("real"),
            "text" or "ntext" or "xml" => new SqlT(name, -1),
            "nvarchar" or "nchar" => new SqlT(name, Arg(0, 1)), "varchar" or "char" => new SqlT(name, Arg(0, 1)),
            "sysname" => new SqlT("nvarchar", 128),
            "varbinary" or "binary" => new SqlT(name, Arg(0, 1)), "image" => new SqlT("image", -1),
            "bigint" or "smallint" or "tinyint" or "bit" or "datetime" or "date" or "smalldatetime" or "datetime2"
                or "datetimeoffset" or "time" or "uniqueidentifier" or "timestamp" => new SqlT(name),
            _ => null
        };
    }

    public override string ToString() => Name switch
    {
        "decimal" => $"decimal({P},{S})",
        "nvarchar" or "varchar" or "nchar" or "char" or "varbinary" or "binary" => P < 0 ? $"{Name}(max)" : $"{Name}({P})",
        _ => Name
    };
}

/// <summary>Conversions between T-SQL types of values as SQLite keeps them: long, double, string
/// (dates as 'yyyy-MM-dd HH:mm:ss.fff'), byte[] or null.</summary>
static class Conv
{
    public const string IsoFormat = "yyyy-MM-dd HH:mm:ss.fff";
    static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

    public static string Iso(DateTime d) => d.ToString(IsoFormat, Inv);

    /// <summary>Converts a value to a T-SQL type, as CAST/CONVERT and assignments do.</summary>
    public static object To(object v, SqlT t, int style = -1, SqlT src = null, string dateFormat = "mdy")
    {
        if (v == null || v is DBNull) return null;
        if (t == null) return Normal(v);
        if (t.IsString)
        {
            string s;
            if (v is DateTime dt0) s = FormatDate(dt0, style, src);
            else if (src != null && src.IsDate && v is string ds && TryDate(ds, "ymd", -1, out var dt)) s = FormatDate(dt, style, src);
            else if (v is double d) s = src != null && src.IsDecimal ? d.ToString("F" + src.S, Inv) : src?.IsFloat == true ? d.ToString("G6", Inv) : Dec(d).ToString(Inv);
            else if (v is long l && src != null && src.Name == "decimal" && src.S > 0) s = ((decimal)l).ToString("F" + src.S, Inv);
            else if (v is byte[] b) s = Encoding.UTF8.GetString(b);
            else if (v is decimal m) s = m.ToString(Inv);
            else if (v is bool bo) s = bo ? "1" : "0";
            else s = Convert.ToString(v, Inv);
            if (t.P > 0 && s.Length > t.P) s = s[..t.P];
            if (t.Name is "char" or "nchar" && t.P > 0) s = s.PadRight(t.P);
            return s;
        }
        if (t.IsInt || t.Name == "bit")
        {
            long n;
            switch (v)
            {
                case long l: n = l; break;
                case double d: n = (long)Math.Truncate(d); break;
                case decimal m: n = (long)Math.Truncate(m); break;
                case bool b: n = b ? 1 : 0; break;
                case string s:
                    s = s.Trim();
                    if (t.Name == "bit" && s.Equals("true", StringComparison.OrdinalIgnoreCase)) n = 1;
                    else if (t.Name == "bit" && s.Equals("false", StringComparison.OrdinalIgnoreCase)) n = 0;
                    else if (s == "") n = 0;
                    else if (long.TryParse(s, NumberStyles.Integer, Inv, out var p)) n = p;
                    else if (t.Name == "bit" && decimal.TryParse(s, NumberStyles.Float, Inv, out var pd)) n = pd != 0 ? 1 : 0;
                    else throw new TsqlError(245, $"Conversion failed when converting the varchar value '{s}' to data type {t.Name}.");
                    break;
                default: n = Convert.ToInt64(Normal(v), Inv); break;
            }
            // Nothing checks the range of the integer type: any long comes back whole, so CAST(300
            // AS tinyint) gives 300 here, where SQL Server raises an arithmetic overflow error.
            return t.Name == "bit" ? (n != 0 ? 1L : 0L) : n;
        }
        if (t.IsDecimal || t.IsFloat)
        {
            double d;
            switch (v)
            {
                case long l: return t.IsFloat ? (double)l : l;
                case double x: d = x; break;
                case decimal m: d = (double)m; break;
                case bool b: return b ? 1L : 0L;
                case string s:
                    s = s.Trim();
                    if (s == "" && t.IsFloat) return 0.0;
                    if (!double.TryParse(s, NumberStyles.Float, Inv, out d))
                        throw new TsqlError(8114, $"Error converting data type varchar to {t.Name}.");
                    break;
                case byte[]: throw new TsqlError(529, $"Explicit conversion from data type varbinary to {t.Name} is not allowed.");
                default: d = Convert.ToDouble(Normal(v), Inv); break;
            }
            if (t.IsFloat) return d;
            // Only the scale is applied and the precision is never checked, so CAST(1000 AS
            // decimal(3,0)) gives 1000 here where SQL Server raises an overflow; a whole result
            // then comes back as a long, so CAST(2 AS decimal(5,2)) gives 2, not 2.00 as in SQL
            // Server.
            var r = Math.Round(Dec(d), t.Name == "decimal" ? t.S : 4, MidpointRounding.AwayFromZero);
            return r == Math.Truncate(r) && Math.Abs(r) < long.MaxValue ? (object)(long)r : (double)r;
        }
        if (t.IsDate || t.Name == "time")
        {
            DateTime dt;
            if (v is DateTime x) dt = x;
            else if (v is long l) dt = new DateTime(1900, 1, 1).AddDays(l);
            else if (v is double d) dt = new DateTime(1900, 1, 1).AddDays(d);
            else if (!TryDate(Convert.ToString(v, Inv), dateFormat, style, out dt))
                throw new TsqlError(241, "Conversion failed when converting date and/or time from character string.");
            if (t.Name == "date") dt = dt.Date;
            if (t.Name == "time") return dt.ToString("HH:mm:ss", Inv);
            return Iso(dt);
        }
        if (t.Name == "uniqueidentifier")
            return v is Guid g ? g.ToString().ToUpperInvariant() : Convert.ToString(v, Inv);
        if (t.IsBinary)
            return v is byte[] ? v : v is string s ? Encoding.UTF8.GetBytes(s) : BitConverter.GetBytes(Convert.ToInt64(v));
        return Normal(v);
    }

    /// <summary>A .NET value (from an RPC parameter) in the form SQLite keeps.</summary>
    public static object Normal(object v) => v switch
    {
        null or DBNull => null,
        int or short or byte or long => Convert.ToInt64(v),
        bool b => b ? 1L : 0L,
        decimal m => m == Math.Truncate(m) && Math.Abs(m) < long.MaxValue ? (object)(long)m : (double)m,
        float f => (double)f,
        DateTime d => Iso(d),
        Guid g => g.ToString().ToUpperInvariant(),
        _ => v
    };

    public static decimal Dec(double d) => d is > 7.9e28 or < -7.9e28 ? (d > 0 ? decimal.MaxValue : decimal.MinValue) : (decimal)d;

    static readonly string[] Times = { "", " HH:mm", " HH:mm:ss", " HH:mm:ss.FFFFFFF", " H:mm", " H:mm:ss", " H:mm:ss.FFFFFFF",
        " h:mm tt", " h:mm:ss tt", " hh:mm:ss tt", " h:mmtt", "THH:mm:ss", "THH:mm:ss.FFFFFFF", "THH:mm" };

    /// <summary>Reads a date the way SQL Server reads a character string: ISO forms always, and
    /// d/m/y or m/d/y forms after the style or the session's DATEFORMAT.</summary>
    public static bool TryDate(string s, string dateFormat, int style, out DateTime dt)
    {
        s = (s ?? "").Trim();
        dt = default;
        if (s == "") { dt = new DateTime(1900, 1, 1); return true; }
        if (s.Length == 23 && DateTime.TryParseExact(s, IsoFormat, Inv, DateTimeStyles.None, out dt)) return true;
        bool dmy = style is 3 or 103 or 4 or 104 or 5 or 105 or 13 or 113 || (style < 0 || style == 0) && dateFormat == "dmy";
        bool ymdFirst = style is 11 or 111 or 12 or 112 or 20 or 120 or 21 or 121 or 23 or 126 or 127 || style < 0 || style == 0;
        var norm = System.Text.RegularExpressions.Regex.Replace(s, @"\s+", " ");
        if (DateTime.TryParseExact(norm, Formats(dmy, ymdFirst), Inv, DateTimeStyles.AllowWhiteSpaces | DateTimeStyles.NoCurrentDateDefault, out dt))
        {
            if (dt.Year == 1 && dt.Month == 1 && dt.Day == 1) dt = new DateTime(1900, 1, 1) + dt.TimeOfDay;
            return true;
        }
        return DateTime.TryParse(norm, Inv, DateTimeStyles.AllowWhiteSpaces, out dt);
    }

    static readonly Dictionary<(bool, bool), string[]> formats = new();

    /// <summary>The date forms tried, in order: year first, then day/month or month/day as the
    /// DATEFORMAT or style says, then month names; each with the time forms.</summary>
    static string[] Formats(bool dmy, bool ymdFirst)
    {
        lock (formats)
        {
            if (formats.TryGetValue((dmy, ymdFirst), out var f)) return f;
            var dates = new List<string> { "yyyy-MM-dd", "yyyyMMdd", "yyyy/MM/dd", "yyyy.MM.dd", "yyyy-M-d", "yyyy/M/d" };
            var dm = new[] { "dd/MM/yyyy", "d/M/yyyy", "dd-MM-yyyy", "d-M-yyyy", "dd.MM.yyyy", "d.M.yyyy", "dd/MM/yy" };
            var md = new[] { "MM/dd/yyyy", "M/d/yyyy", "MM-dd-yyyy", "M-d-yyyy", "MM.dd.yyyy", "M.d.yyyy", "MM/dd/yy" };
            if (dmy) { dates.AddRange(dm); dates.AddRange(md); } else { dates.AddRange(md); dates.AddRange(dm); }
            if (!ymdFirst) dates.Reverse();
            dates.AddRange(new[] { "MMM d yyyy", "MMM dd yyyy", "d MMM yyyy", "dd MMM yyyy", "MMMM d, yyyy", "MMM d, yyyy" });
            return formats[(dmy, ymdFirst)] = dates.SelectMany(d => Times.Select(t => d + t)).Concat(new[] { "HH:mm:ss", "HH:mm", "HH:mm:ss.FFFFFFF" }).ToArray();
        }
    }

    /// <summary>CONVERT(varchar, date, style) with the styles SQL Server documents.</summary>
    public static string FormatDate(DateTime d, int style, SqlT src)
    {
        string f = style switch
        {
            1 => "MM/dd/yy", 101 => "MM/dd/yyyy", 2 => "yy.MM.dd", 102 => "yyyy.MM.dd", 3 => "dd/MM/yy", 103 => "dd/MM/yyyy",
            4 => "dd.MM.yy", 104 => "dd.MM.yyyy", 5 => "dd-MM-yy", 105 => "dd-MM-yyyy", 6 => "dd MMM yy", 106 => "dd MMM yyyy",
            7 => "MMM dd, yy", 107 => "MMM dd, yyyy", 8 or 108 or 24 => "HH:mm:ss", 10 => "MM-dd-yy", 110 => "MM-dd-yyyy",
            11 => "yy/MM/dd", 111 => "yyyy/MM/dd", 12 => "yyMMdd", 112 => "yyyyMMdd", 13 or 113 => "dd MMM yyyy HH:mm:ss:fff",
            14 or 114 => "HH:mm:ss:fff", 20 or 120 => "yyyy-MM-dd HH:mm:ss", 21 or 121 => "yyyy-MM-dd HH:mm:ss.fff",
            23 => "yyyy-MM-dd", 126 or 127 => d.Millisecond == 0 ? "yyyy-MM-ddTHH:mm:ss" : "yyyy-MM-ddTHH:mm:ss.fff",
            9 or 109 => "MMM dd yyyy h:mm:ss:ffftt",
            _ => src?.Name == "date" ? "yyyy-MM-dd" : null
        };
        if (f == null) // style 0/100: "Mon dd yyyy hh:miAM"
            return d.ToString("MMM", Inv) + " " + d.Day.ToString(Inv).PadLeft(2) + " " + d.ToString("yyyy", Inv) + " "
                + d.ToString("h:mm", Inv).PadLeft(5) + d.ToString("tt", Inv);
        return d.ToString(f, Inv);
    }

    public static DateTime AsDate(object v, string dateFormat = "mdy") =>
        v is string s ? (TryDate(s, dateFormat, -1, out var d) ? d : throw new TsqlError(241, "Conversion failed when converting date and/or time from character string."))
        : v is long l ? new DateTime(1900, 1, 1).AddDays(l) : v is double x ? new DateTime(1900, 1, 1).AddDays(x) : (DateTime)v;

    public static string DatePart(string p) => p.ToLowerInvariant() switch
    {
        "yy" or "yyyy" or "year" => "year", "qq" or "q" or "quarter" => "quarter", "mm" or "m" or "month" => "month",
        "dy" or "y" or "dayofyear" => "dayofyear", "dd" or "d" or "day" => "day", "wk" or "ww" or "week" => "week",
        "dw" or "w" or "weekday" => "weekday", "hh" or "hour" => "hour", "mi" or "n" or "minute" => "minute",
        "ss" or "s" or "second" => "second", "ms" or "millisecond" => "millisecond",
        var x => throw new TsqlError(155, $"'{x}' is not a recognized datepart option.")
    };

    static readonly string[] Meses = { "Enero", "Febrero", "Marzo", "Abril", "Mayo", "Junio", "Julio", "Agosto", "Septiembre", "Octubre", "Noviembre", "Diciembre" };
    static readonly string[] Dias = { "Domingo", "Lunes", "Martes", "Miércoles", "Jueves", "Viernes", "Sábado" };

    /// <summary>DATENAME of a month or weekday in the session's language.</summary>
    public static string Name(string part, DateTime d, bool spanish) => DatePart(part) switch
    {
        "month" => spanish ? Meses[d.Month - 1] : d.ToString("MMMM", CultureInfo.InvariantCulture),
        "weekday" => spanish ? Dias[(int)d.DayOfWeek] : d.DayOfWeek.ToString(),
        _ => Part(part, d).ToString(CultureInfo.InvariantCulture)
    };

    /// <summary>
    /// The week part always counts weeks from Sunday and ignores dateFirst, which only the weekday
    /// part uses; SQL Server's DATEPART(week) follows SET DATEFIRST.
    /// </summary>
    public static long Part(string part, DateTime d, int dateFirst = 7) => DatePart(part) switch
    {
        "year" => d.Year, "quarter" => (d.Month - 1) / 3 + 1, "month" => d.Month, "dayofyear" => d.DayOfYear, "day" => d.Day,
        "week" => (d.DayOfYear + (int)new DateTime(d.Year, 1, 1).DayOfWeek - 1) / 7 + 1, "weekday" => ((int)d.DayOfWeek - dateFirst + 7) % 7 + 1,
        "hour" => d.Hour, "minute" => d.Minute, "second" => d.Second, _ => d.Millisecond
    };

    public static DateTime Add(string part, long n, DateTime d) => DatePart(part) switch
    {
        "year" => d.AddYears((int)n), "quarter" => d.AddMonths((int)n * 3), "month" => d.AddMonths((int)n),
        "dayofyear" or "day" or "weekday" => d.AddDays(n), "week" => d.AddDays(7 * n), "hour" => d.AddHours(n),
        "minute" => d.AddMinutes(n), "second" => d.AddSeconds(n), _ => d.AddMilliseconds(n)
    };

    /// <summary>DATEDIFF counts the boundaries of the part crossed between a and b.</summary>
    public static long Diff(string part, DateTime a, DateTime b)
    {
        var sunday = new DateTime(1899, 12, 31);
        return DatePart(part) switch
        {
            "year" => b.Year - a.Year, "quarter" => (b.Year * 4 + (b.Month - 1) / 3) - (a.Year * 4 + (a.Month - 1) / 3),
            "month" => (b.Year * 12 + b.Month) - (a.Year * 12 + a.Month), "dayofyear" or "day" or "weekday" => (long)(b.Date - a.Date).TotalDays,
            "week" => (long)Math.Floor((b.Date - sunday).TotalDays / 7) - (long)Math.Floor((a.Date - sunday).TotalDays / 7),
            "hour" => (long)Math.Floor((b - DateTime.MinValue).TotalHours) - (long)Math.Floor((a - DateTime.MinValue).TotalHours),
            "minute" => (long)Math.Floor((b - DateTime.MinValue).TotalMinutes) - (long)Math.Floor((a - DateTime.MinValue).TotalMinutes),
            "second" => (long)Math.Floor((b - DateTime.MinValue).TotalSeconds) - (long)Math.Floor((a - DateTime.MinValue).TotalSeconds),
            _ => (long)(b - a).TotalMilliseconds
        };
    }
}

/// <summary>An error reported to the client as an ERROR token.</summary>
sealed class TsqlError(int number, string message, int severity = 16) : Exception(message)
{
    public int Number { get; } = number;
    public int Severity { get; } = severity;
}

/// <summary>The T-SQL functions that the translator calls, registered on a SQLite connection.</summary>
static class Functions
{
    static object N(object v) => v is DBNull ? null : v;
    static object Db(object v) => v ?? DBNull.Value;
    static bool AnyNull(object[] a) => a.Any(x => x == null || x is DBNull);

    public static void Register(SqliteConnection c, Session s)
    {
        void F(string name, Func<object[], object> f) => c.CreateFunction(name, (object[] a) => Db(f(a.Select(N).ToArray())), false);
        F("tsql_convert", a => Conv.To(a[0], SqlT.Parse((string)a[1]), a.Length > 2 && a[2] != null ? (int)(long)a[2] : -1,
            a.Length > 3 ? SqlT.Parse((string)a[3]) : null, s.DateFormat));
        F("tsql_getdate", _ => Conv.Iso(DateTime.Now));
        F("tsql_dateadd", a => AnyNull(a) ? null : Conv.Iso(Conv.Add((string)a[0], Convert.ToInt64(a[1]), Conv.AsDate(a[2], s.DateFormat))));
        F("tsql_datediff", a => AnyNull(a) ? null : Conv.Diff((string)a[0], Conv.AsDate(a[1], s.DateFormat), Conv.AsDate(a[2], s.DateFormat)));
        F("tsql_datepart", a => AnyNull(a) ? null : Conv.Part((string)a[0], Conv.AsDate(a[1], s.DateFormat), s.DateFirst));
        F("tsql_datename", a => AnyNull(a) ? null : Conv.Name((string)a[0], Conv.AsDate(a[1], s.DateFormat), s.Spanish));
        F("tsql_charindex", a =>
        {
            if (a[0] == null || a[1] == null) return null;
            string n = Convert.ToString(a[0], CultureInfo.InvariantCulture), h = Convert.ToString(a[1], CultureInfo.InvariantCulture);
            int start = a.Length > 2 && a[2] != null ? Math.Max(1, (int)Convert.ToInt64(a[2])) : 1;
            if (n == "" || start > h.Length) return 0L;
            return (long)(h.IndexOf(n, start - 1, StringComparison.OrdinalIgnoreCase) + 1);
        });
        // A negative length gives an empty string here, from both LEFT and RIGHT, where SQL Server
        // raises an invalid length error.
        F("tsql_left", a => AnyNull(a) ? null : Str(a[0]) is var t && Convert.ToInt64(a[1]) is var n && n >= t.Length ? t : t[..(int)Math.Max(0, n)]);
        F("tsql_right", a => AnyNull(a) ? null : Str(a[0]) is var t && Convert.ToInt64(a[1]) is var n && n >= t.Length ? t : t[(t.Length - (int)Math.Max(0, n))..]);
        // A negative count gives an empty string in this stub, where SQL Server's REPLICATE
        // returns NULL.
        F("tsql_replicate", a => AnyNull(a) ? null : string.Concat(Enumerable.Repeat(Str(a[0]), (int)Math.Max(0, Convert.ToInt64(a[1])))));
        F("tsql_reverse", a => a[0] == null ? null : new string(Str(a[0]).Reverse().ToArray()));
        F("tsql_len", a => a[0] == null ? null : (long)Str(a[0]).TrimEnd(' ').Length);
        F("tsql_concat", a => string.Concat(a.Select(x => x == null ? "" : Str(x))));
        F("tsql_round", a =>
        {
            if (a[0] == null || a[1] == null) return null;
            int n = (int)Convert.ToInt64(a[1]);
            bool trunc = a.Length > 2 && a[2] != null && Convert.ToInt64(a[2]) != 0;
            decimal d = a[0] is long l ? l : a[0] is double x ? Conv.Dec(x) : decimal.Parse(Str(a[0]), CultureInfo.InvariantCulture);
            decimal f = (decimal)Math.Pow(10, Math.Abs(n));
            decimal r = n >= 0
                ? (trunc ? Math.Truncate(d * f) / f : Math.Round(d, Math.Min(n, 28), MidpointRounding.AwayFromZero))
                : (trunc ? Math.Truncate(d / f) * f : Math.Round(d / f, MidpointRounding.AwayFromZero) * f);
            return a[0] is long ? (object)(long)r : (double)r;
        });
        F("tsql_floor", a => a[0] is long ? a[0] : a[0] == null ? null : Math.Floor(Convert.ToDouble(a[0], CultureInfo.InvariantCulture)));
        F("tsql_ceiling", a => a[0] is long ? a[0] : a[0] == null ? null : Math.Ceiling(Convert.ToDouble(a[0], CultureInfo.InvariantCulture)));
        // The result is always a double, so POWER(2, -1) gives 0.5 here, where SQL Server keeps
        // the type of the first argument and gives 0.
        F("tsql_power", a => AnyNull(a) ? null : Math.Pow(Convert.ToDouble(a[0]), Convert.ToDouble(a[1])));
        // A negative argument gives NaN here, where SQL Server raises an invalid floating point
        // operation error.
        F("tsql_sqrt", a => a[0] == null ? null : Math.Sqrt(Convert.ToDouble(a[0])));
        F("tsql_sign", a => a[0] == null ? null : (long)Math.Sign(Convert.ToDouble(a[0])));
        F("tsql_newid", _ => Guid.NewGuid().ToString().ToUpperInvariant());
        // Only what double.TryParse accepts in the invariant culture counts, so a currency sign
        // such as '$' gives 0 here but 1 from SQL Server's ISNUMERIC.
        F("tsql_isnumeric", a => a[0] is long or double ? 1L : double.TryParse(Str(a[0]), NumberStyles.Float, CultureInfo.InvariantCulture, out _) ? 1L : 0L);
        F("tsql_isdate", a => a[0] is string t && Conv.TryDate(t, s.DateFormat, -1, out _) ? 1L : 0L);
        F("tsql_eomonth", a => a[0] == null ? null : Conv.AsDate(a[0], s.DateFormat) is var d ? Conv.Iso(new DateTime(d.Year, d.Month, DateTime.DaysInMonth(d.Year, d.Month))) : null);
        F("tsql_datefromparts", a => AnyNull(a) ? null : Conv.Iso(new DateTime((int)(long)a[0], (int)(long)a[1], (int)(long)a[2])));
        // FORMAT takes .NET format strings (this server has no culture data: the invariant one).
        F("tsql_format", a =>
        {
            if (a[0] == null || a[1] == null) return null;
            if (Convert.ToInt64(a[3]) == 1) return Conv.AsDate(a[0], s.DateFormat).ToString((string)a[1], CultureInfo.InvariantCulture);
            return (a[0] is long l ? (decimal)l : a[0] is double x ? Conv.Dec(x) : decimal.Parse(Str(a[0]), CultureInfo.InvariantCulture)).ToString((string)a[1], CultureInfo.InvariantCulture);
        });
        // A number wider than the length is returned in full; SQL Server's STR fills the whole
        // length with asterisks instead, so STR(123456, 3) gives '***' there.
        F("tsql_str", a => a[0] == null ? null : Convert.ToDouble(a[0]).ToString("F" + (a.Length > 2 ? Convert.ToInt64(a[2]) : 0), CultureInfo.InvariantCulture).PadLeft(a.Length > 1 ? (int)Convert.ToInt64(a[1]) : 10));
        // The answers are fixed text, the same on every host, where SQL Server reports its own
        // edition, version and machine.
        F("tsql_serverproperty", a => Str(a[0]).ToLowerInvariant() switch
        {
            "edition" => "Express Edition (64-bit)", "engineedition" => 4L, "productversion" => "16.0.1000.6",
            "servername" or "machinename" => "SELRAZO", "productlevel" => "RTM", _ => null
        });
        F("tsql_object_id", a => s.ObjectId(Str(a[0])));
        // Strings are counted in UTF-8 bytes and every other non-binary value as 8, whereas SQL
        // Server counts two bytes per nvarchar character and the size of the type for numbers:
        // DATALENGTH(N'abc') gives 3 here and 6 there, and an int gives 8 here and 4 there.
        F("tsql_datalength", a => a[0] switch { null => null, byte[] b => (long)b.Length, string t => (long)Encoding.UTF8.GetByteCount(t), _ => 8L });
    }

    static string Str(object v) => v is double d ? Conv.Dec(d).ToString(CultureInfo.InvariantCulture) : Convert.ToString(v, CultureInfo.InvariantCulture);
}
