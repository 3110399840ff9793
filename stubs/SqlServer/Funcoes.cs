// T-SQL built-in functions and operators that SQLite lacks, registered on each SQLite connection.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using SQLitePCL;

namespace SqlServerStandIn
{
    public partial class Motor
    {
        static readonly Regex DataRx = new Regex(@"^\d{4}-\d\d-\d\d \d\d:\d\d:\d\d\.\d{3}$");
        static object N(object o) => o is DBNull ? null : o;
        static Exception Falha(int n, string m) => new Exception("[[" + n + "]] " + m);

        public static string TextoData(DateTime d) => d.ToString("yyyy-MM-dd HH:mm:ss.fff", Inv);

        void RegistraFuncoes()
        {
            db.CreateFunction<object, object, object>("tsql_add", (a, b) => Soma(N(a), N(b), 1), true);
            db.CreateFunction<object, object, object>("tsql_sub", (a, b) => Soma(N(a), N(b), -1), true);
            db.CreateFunction<string, object, object, object>("tsql_convert", (t, v, e) => Converte(t, N(v), N(e) == null ? (int?)null : Convert.ToInt32(e)), true);
            db.CreateFunction("tsql_getdate", () => TextoData(DateTime.Now));
            db.CreateFunction("tsql_getutcdate", () => TextoData(DateTime.UtcNow));
            db.CreateFunction("tsql_newid", () => Guid.NewGuid().ToString().ToUpperInvariant());
            db.CreateFunction("tsql_dbname", () => Banco);
            db.CreateFunction("tsql_identity", () => (object)ultimaIdentidade);
            db.CreateFunction<object, object>("tsql_identcurrent", n => Consulta1("SELECT seq FROM sqlite_sequence WHERE name = ?1 COLLATE NOCASE", SemDbo(N(n))));
            // OBJECT_ID here gives a number made from a hash of the lowercased name, and null when
            // no table or view has that name. SQL Server instead reads the object's id from its
            // catalog.
            db.CreateFunction<object, object>("tsql_object_id", n =>
            {
                string nome = SemDbo(N(n));
                return Consulta1("SELECT name FROM sqlite_master WHERE name = ?1 COLLATE NOCASE", nome) == null ? null : (object)(long)(nome.ToLowerInvariant().GetHashCode() & 0x7FFFFFFF);
            });
            db.CreateFunction<object, object, object>("tsql_num", (v, n) => v is string s && DataRx.IsMatch(s) ? v : ComoNumero(N(v), N(n)), true);
            // CHECK of a typed column (Ddl.DefColuna): what SQL Server can't convert to the column's type is its conversion error
            db.CreateFunction<string, object, object>("tsql_tipo", (t, v) => N(v) == null || v is byte[] ? 1L : Converte(t, v, null) == null ? 0L : 1L, true);
            // ProductVersion is a fixed string here, while SQL Server reports the build of the
            // running instance. Any property other than the two listed gives null. The default
            // data path comes from Program.PastaDados.
            db.CreateFunction<object, object>("tsql_serverproperty", p => Convert.ToString(N(p), Inv)?.ToLowerInvariant() switch
            {
                "productversion" => "15.0.2000.5",
                "instancedefaultdatapath" => Program.PastaDados + Path.DirectorySeparatorChar,
                _ => null
            });
            db.CreateFunction<string, object, object, object>("tsql_dateadd", (p, n, d) => N(n) == null || N(d) == null ? null : TextoData(DateAdd(p, Convert.ToDouble(n), Data(d))), true);
            db.CreateFunction<string, object, object, object>("tsql_datediff", (p, a, b) => N(a) == null || N(b) == null ? null : (object)DateDiff(p, Data(a), Data(b)), true);
            db.CreateFunction<string, object, object>("tsql_datepart", (p, d) => N(d) == null ? null : (object)DatePart(p, Data(d)), true);
            db.CreateFunction<string, object>("tsql_basetype", d => d == null ? null : Coluna.Decl(d).Item1 == "integer" ? "int" : Coluna.Decl(d).Item1, true);
            db.CreateFunction<string, object>("tsql_typelen", d =>
            {
                if (d == null) return null;
                var (b, x, _) = Coluna.Decl(d);
                if (!b.Contains("char") && !b.Contains("binary") && b != "text" && b != "ntext") return null;
                return (object)(long)(x == -1 || b.EndsWith("text") ? -1 : x < 0 ? 1 : x);
            }, true);
        }

        object Consulta1(string sql, string arg)
        {
            raw.sqlite3_prepare_v2(h, sql, out sqlite3_stmt st);
            using (st)
            {
                raw.sqlite3_bind_text(st, 1, arg);
                if (raw.sqlite3_step(st) != raw.SQLITE_ROW) return null;
                return raw.sqlite3_column_type(st, 0) == raw.SQLITE_INTEGER ? raw.sqlite3_column_int64(st, 0) : (object)raw.sqlite3_column_text(st, 0).utf8_to_string();
            }
        }

        static string SemDbo(object n)
        {
            var t = Lexico.Tokens(Convert.ToString(n, Inv) ?? "");
            return t.Count == 0 ? "" : Lexico.Nome(t, 0);
        }

        static string Texto(object v) => v is double d ? d.ToString("R", Inv) : v is byte[] b ? Encoding.UTF8.GetString(b) : Convert.ToString(v, Inv);

        static object Soma(object a, object b, int sinal)
        {
            if (a == null || b == null) return null;
            if (a is byte[] ba && b is byte[] bb && sinal > 0) { var r = new byte[ba.Length + bb.Length]; ba.CopyTo(r, 0); bb.CopyTo(r, ba.Length); return r; }
            bool da = a is string sa && DataRx.IsMatch(sa), dbb = b is string sb && DataRx.IsMatch(sb);
            if (da && !(b is string)) return TextoData(LeData(a, null).Value.AddDays(sinal * Convert.ToDouble(b, Inv)));
            if (dbb && !(a is string) && sinal > 0) return TextoData(LeData(b, null).Value.AddDays(Convert.ToDouble(a, Inv)));
            // Subtracting one date text from another returns the difference as a fractional count
            // of days. For example, noon minus midnight of the same day gives 0.5. In SQL Server,
            // datetime minus datetime gives a datetime value.
            if (da && dbb && sinal < 0) return (LeData(a, null).Value - LeData(b, null).Value).TotalDays;
            if (a is string && b is string)
            {
                if (sinal > 0) return (string)a + (string)b;
                throw Falha(8117, "Operand data type varchar is invalid for subtract operator.");
            }
            a = ComoNumero(a, b); b = ComoNumero(b, a);
            if (a is long x && b is long y) return sinal > 0 ? x + y : x - y;
            return Convert.ToDouble(a, Inv) + sinal * Convert.ToDouble(b, Inv);
        }

        static object ComoNumero(object v, object outro)
        {
            if (!(v is string s)) return v;
            if (s.Trim() == "") return 0L;
            if (long.TryParse(s.Trim(), NumberStyles.Integer, Inv, out var l)) return l;
            if (outro is double && double.TryParse(s.Trim(), NumberStyles.Float, Inv, out var d)) return d;
            throw Falha(245, "Conversion failed when converting the varchar value '" + s + "' to data type int.");
        }

        // ------------------------------------------------------------------ dates
        static readonly Dictionary<int, string[]> Estilos = new Dictionary<int, string[]>
        {
            { 1, new[] { "MM/dd/yy" } }, { 101, new[] { "MM/dd/yyyy", "M/d/yyyy" } }, { 2, new[] { "yy.MM.dd" } }, { 102, new[] { "yyyy.MM.dd", "yyyy.M.d" } },
            { 3, new[] { "dd/MM/yy" } }, { 103, new[] { "dd/MM/yyyy", "d/M/yyyy", "dd/MM/yyyy HH:mm:ss", "dd/MM/yyyy HH:mm", "d/M/yyyy H:mm:ss" } },
            { 4, new[] { "dd.MM.yy" } }, { 104, new[] { "dd.MM.yyyy" } }, { 5, new[] { "dd-MM-yy" } }, { 105, new[] { "dd-MM-yyyy" } },
            { 8, new[] { "HH:mm:ss" } }, { 108, new[] { "HH:mm:ss" } }, { 10, new[] { "MM-dd-yy" } }, { 110, new[] { "MM-dd-yyyy" } },
            { 11, new[] { "yy/MM/dd" } }, { 111, new[] { "yyyy/MM/dd" } }, { 12, new[] { "yyMMdd" } }, { 112, new[] { "yyyyMMdd" } },
            { 14, new[] { "HH:mm:ss:fff" } }, { 114, new[] { "HH:mm:ss:fff" } }, { 20, new[] { "yyyy-MM-dd HH:mm:ss" } }, { 120, new[] { "yyyy-MM-dd HH:mm:ss" } },
            { 21, new[] { "yyyy-MM-dd HH:mm:ss.fff" } }, { 121, new[] { "yyyy-MM-dd HH:mm:ss.fff" } }, { 23, new[] { "yyyy-MM-dd" } },
            { 126, new[] { "yyyy-MM-ddTHH:mm:ss.fff" } }, { 127, new[] { "yyyy-MM-ddTHH:mm:ss.fff" } },
        };
        static readonly string[] Iso =
        {
            "yyyy-MM-dd HH:mm:ss.fff", "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd HH:mm", "yyyy-MM-dd", "yyyy-M-d", "yyyy-M-d H:m:s", "yyyy-M-d H:m",
            "yyyy-MM-ddTHH:mm:ss", "yyyy-MM-ddTHH:mm:ss.fff", "yyyy-MM-ddTHH:mm:ss.FFFFFFF", "yyyy-MM-dd HH:mm:ss.FFFFFFF", "yyyyMMdd", "yyyyMMdd HH:mm:ss",
            "yyyyMMdd HH:mm", "MM/dd/yyyy", "M/d/yyyy", "MM/dd/yyyy HH:mm:ss", "M/d/yyyy H:mm:ss", "M/d/yyyy h:mm:ss tt", "yyyy/MM/dd", "yyyy.MM.dd"
        };

        public static DateTime? LeData(object v, int? estilo)
        {
            switch (v)
            {
                case null: return null;
                case long l: return new DateTime(1900, 1, 1).AddDays(l);
                case double d: return new DateTime(1900, 1, 1).AddDays(d);
                case string s:
                    s = s.Trim();
                    if (s == "") return new DateTime(1900, 1, 1);
                    var st = DateTimeStyles.AllowWhiteSpaces;
                    if (estilo.HasValue && Estilos.TryGetValue(estilo.Value, out var f) && DateTime.TryParseExact(s, f, Inv, st, out var r)) return r;
                    if (DateTime.TryParseExact(s, Iso, Inv, st, out r)) return r;
                    if (estilo.HasValue && Estilos.TryGetValue(estilo.Value % 100 + 100, out f) && DateTime.TryParseExact(s, f, Inv, st, out r)) return r;
                    if (DateTime.TryParse(s, Inv, st, out r)) return r;
                    return null;
            }
            return null;
        }

        static DateTime Data(object v) => LeData(N(v), null) ?? throw Falha(241, "Conversion failed when converting date and/or time from character string.");

        static string FormataData(DateTime d, int? estilo)
        {
            if (!estilo.HasValue || estilo == 0 || estilo == 100)
                return d.ToString("MMM", Inv) + " " + d.Day.ToString().PadLeft(2) + " " + d.ToString("yyyy h:mmtt", Inv);
            if (Estilos.TryGetValue(estilo.Value, out var f)) return d.ToString(f[0], Inv);
            throw Falha(281, estilo + " is not a valid style number when converting from datetime to a character string.");
        }

        static object Converte(string tipo, object v, int? estilo)
        {
            if (v == null) return null;
            var (b, x, y) = Coluna.Decl(tipo);
            switch (b)
            {
                case "datetime": case "smalldatetime": case "datetime2": case "date": case "datetimeoffset":
                    {
                        var d = LeData(v is byte[] ? null : v, estilo) ?? throw Falha(241, "Conversion failed when converting date and/or time from character string.");
                        return TextoData(b == "date" ? d.Date : d);
                    }
                case "char": case "varchar": case "nchar": case "nvarchar": case "text": case "ntext": case "sysname":
                    {
                        // A date value converted to a character type without a style keeps its
                        // stored yyyy-MM-dd HH:mm:ss.fff text here. SQL Server's default style 0
                        // for datetime gives the "mon dd yyyy hh:miAM" form instead.
                        string s = v is string sv && DataRx.IsMatch(sv) && estilo.HasValue ? FormataData(LeData(sv, null).Value, estilo) : Texto(v);
                        int n = x == -2 ? 30 : x;
                        return n > 0 && s.Length > n ? s.Substring(0, n) : s;
                    }
                // The result is never range-checked for the target type, so 300 converted to
                // tinyint comes back as 300. SQL Server raises an arithmetic overflow error there.
                // The decimal branch likewise ignores the declared precision.
                case "int": case "bigint": case "smallint": case "tinyint":
                    if (v is long) return v;
                    if (v is double dv) return (long)Math.Truncate(dv);
                    if (Texto(v).Trim() == "") return 0L;
                    if (long.TryParse(Texto(v).Trim(), NumberStyles.Integer, Inv, out var l)) return l;
                    throw Falha(245, "Conversion failed when converting the varchar value '" + Texto(v) + "' to data type " + b + ".");
                case "bit":
                    {
                        string s = Texto(v).Trim();
                        if (v is long lv) return lv != 0 ? 1L : 0L;
                        if (v is double d) return d != 0 ? 1L : 0L;
                        if (s.Equals("true", StringComparison.OrdinalIgnoreCase) || s == "1") return 1L;
                        if (s.Equals("false", StringComparison.OrdinalIgnoreCase) || s == "0" || s == "") return 0L;
                        throw Falha(245, "Conversion failed when converting the varchar value '" + s + "' to data type bit.");
                    }
                case "decimal": case "numeric": case "money": case "smallmoney": case "float": case "real":
                    {
                        double d = v is long lv ? lv : v is double dd ? dd : (b == "float" || b == "real") && Texto(v).Trim() == "" ? 0 : double.TryParse(Texto(v).Trim(), NumberStyles.Float, Inv, out var p) ? p
                            : throw Falha(8114, "Error converting data type varchar to " + b + ".");
                        if (b == "float" || b == "real") return d;
                        int escala = y >= 0 ? y : b.EndsWith("money") ? 4 : 0;
                        d = Math.Round(d, escala, MidpointRounding.AwayFromZero);
                        return escala == 0 ? (object)(long)d : d;
                    }
                case "uniqueidentifier":
                    return Guid.TryParse(Texto(v), out var g) ? g.ToString().ToUpperInvariant() : throw Falha(8169, "Conversion failed when converting from a character string to uniqueidentifier.");
                case "varbinary": case "binary": case "image":
                    return v is byte[] ? v : Encoding.GetEncoding(1252).GetBytes(Texto(v));
            }
            throw Falha(243, "Type " + tipo + " is not a defined system type.");
        }

        static string Parte(string p)
        {
            switch (p)
            {
                case "yy": case "yyyy": return "year";
                case "qq": case "q": return "quarter";
                case "mm": case "m": return "month";
                case "dy": case "y": return "dayofyear";
                case "dd": case "d": return "day";
                case "wk": case "ww": return "week";
                case "dw": case "w": return "weekday";
                case "hh": return "hour";
                case "mi": case "n": return "minute";
                case "ss": case "s": return "second";
                case "ms": return "millisecond";
            }
            return p;
        }

        static DateTime DateAdd(string p, double n, DateTime d)
        {
            int i = (int)n;
            switch (Parte(p))
            {
                case "year": return d.AddYears(i);
                case "quarter": return d.AddMonths(3 * i);
                case "month": return d.AddMonths(i);
                case "dayofyear": case "day": case "weekday": return d.AddDays(i);
                case "week": return d.AddDays(7 * i);
                case "hour": return d.AddHours(i);
                case "minute": return d.AddMinutes(i);
                case "second": return d.AddSeconds(i);
                case "millisecond": return d.AddMilliseconds(i);
            }
            throw Falha(155, "'" + p + "' is not a recognized dateadd option.");
        }

        static long DateDiff(string p, DateTime a, DateTime b)
        {
            long Por(long t) => b.Ticks / t - a.Ticks / t;
            switch (Parte(p))
            {
                case "year": return b.Year - a.Year;
                case "quarter": return (b.Year - a.Year) * 4 + (b.Month - 1) / 3 - (a.Month - 1) / 3;
                case "month": return (b.Year - a.Year) * 12 + b.Month - a.Month;
                case "dayofyear": case "day": case "weekday": return (long)(b.Date - a.Date).TotalDays;
                case "week": return (long)(b.Date.AddDays(-(int)b.DayOfWeek) - a.Date.AddDays(-(int)a.DayOfWeek)).TotalDays / 7;
                case "hour": return Por(TimeSpan.TicksPerHour);
                case "minute": return Por(TimeSpan.TicksPerMinute);
                case "second": return Por(TimeSpan.TicksPerSecond);
                case "millisecond": return Por(TimeSpan.TicksPerMillisecond);
            }
            throw Falha(155, "'" + p + "' is not a recognized datediff option.");
        }

        static long DatePart(string p, DateTime d)
        {
            switch (Parte(p))
            {
                case "year": return d.Year;
                case "quarter": return (d.Month - 1) / 3 + 1;
                case "month": return d.Month;
                case "dayofyear": return d.DayOfYear;
                case "day": return d.Day;
                // Week and weekday are computed as if DATEFIRST were 7, with Sunday as day 1. SQL
                // Server follows the session's SET DATEFIRST for both parts.
                case "week": return (d.DayOfYear - 1 + (int)new DateTime(d.Year, 1, 1).DayOfWeek) / 7 + 1;
                case "weekday": return (int)d.DayOfWeek + 1;
                case "hour": return d.Hour;
                case "minute": return d.Minute;
                case "second": return d.Second;
                case "millisecond": return d.Millisecond;
            }
            throw Falha(155, "'" + p + "' is not a recognized datepart option.");
        }
    }
}
