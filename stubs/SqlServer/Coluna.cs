// Result column types (from the declared SQL Server type, else from the values) and their TDS encoding.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Numerics;
using System.Text;
using System.Text.RegularExpressions;

namespace SqlServerStandIn
{
    public class Coluna
    {
        public string Nome;
        public char Tipo;      // i int, b bit, f float, d decimal, t datetime, s nvarchar, x varbinary, g guid
        public int Tam = 4, P = 18, S;
        public bool Max;
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        static readonly Regex DataRx = new Regex(@"^\d{4}-\d\d-\d\d \d\d:\d\d:\d\d\.\d{3}$");

        public static (string, int, int) Decl(string decl)
        {
            decl = decl.Trim().ToLowerInvariant();
            int p = decl.IndexOf('(');
            string b = (p < 0 ? decl : decl.Substring(0, p)).Trim();
            int x = -2, y = -2;
            if (p >= 0)
            {
                var a = decl.Substring(p + 1).TrimEnd(')', ' ').Split(',');
                x = a[0].Trim() == "max" ? -1 : int.TryParse(a[0].Trim(), out var v) ? v : -2;
                if (a.Length > 1 && int.TryParse(a[1].Trim(), out var w)) y = w;
            }
            return (b, x, y);
        }

        public static Coluna DeDecl(string nome, string decl)
        {
            if (string.IsNullOrEmpty(decl)) return null;
            var (b, x, y) = Decl(decl);
            var c = new Coluna { Nome = nome };
            switch (b)
            {
                case "int": case "integer": c.Tipo = 'i'; c.Tam = 4; break;
                case "bigint": c.Tipo = 'i'; c.Tam = 8; break;
                case "smallint": c.Tipo = 'i'; c.Tam = 2; break;
                case "tinyint": c.Tipo = 'i'; c.Tam = 1; break;
                case "bit": c.Tipo = 'b'; break;
                case "float": case "double": c.Tipo = 'f'; c.Tam = 8; break;
                case "real": c.Tipo = 'f'; c.Tam = 4; break;
                case "decimal": case "numeric": c.Tipo = 'd'; c.P = x > 0 ? x : 18; c.S = y >= 0 ? y : 0; break;
                // Money and smallmoney columns are described to the client as decimal(19,4) and
                // decimal(10,4), where SQL Server sends its own money types.
                case "money": c.Tipo = 'd'; c.P = 19; c.S = 4; break;
                case "smallmoney": c.Tipo = 'd'; c.P = 10; c.S = 4; break;
                // Date, datetime2 and smalldatetime all go out as the 8-byte datetime type, so
                // here their values are rounded to 1/300 second. SQL Server sends each of these as
                // its own type.
                case "datetime": case "smalldatetime": case "datetime2": case "date": c.Tipo = 't'; break;
                // Time and xml are sent as nvarchar text here, not as SQL Server's own time and
                // xml types.
                case "char": case "varchar": case "nchar": case "nvarchar": case "sysname": case "time": case "xml":
                    c.Tipo = 's'; c.Max = x == -1; break;
                case "text": case "ntext": c.Tipo = 's'; c.Max = true; break;
                case "binary": case "varbinary": c.Tipo = 'x'; c.Max = x == -1; break;
                case "image": case "blob": c.Tipo = 'x'; c.Max = true; break;
                case "uniqueidentifier": c.Tipo = 'g'; break;
                default: return null;
            }
            return c;
        }

        public static Coluna Infere(string nome, List<object[]> linhas, int i)
        {
            bool txt = false, data = true, bin = false, real = false, grande = false, algum = false;
            foreach (var l in linhas)
            {
                var v = l[i];
                if (v == null) continue;
                algum = true;
                switch (v)
                {
                    case string s: txt = true; if (!DataRx.IsMatch(s)) data = false; break;
                    case byte[] _: bin = true; break;
                    case double _: real = true; break;
                    case long n: if (n > int.MaxValue || n < int.MinValue) grande = true; break;
                }
            }
            var c = new Coluna { Nome = nome };
            if (!algum) { c.Tipo = 'i'; c.Tam = 4; }
            else if (bin) { c.Tipo = 'x'; }
            else if (txt) c.Tipo = data && !real ? 't' : 's';
            else if (real) { c.Tipo = 'f'; c.Tam = 8; }
            else { c.Tipo = 'i'; c.Tam = grande ? 8 : 4; }
            return c;
        }

        public void AjustaMax(List<object[]> linhas, int i)
        {
            if (Max || (Tipo != 's' && Tipo != 'x')) return;
            foreach (var l in linhas)
                if (l[i] is string s && s.Length > 4000 || l[i] is byte[] b && b.Length > 8000) { Max = true; return; }
        }

        // ------------------------------------------------------------------ TDS
        static int BytesDecimal(int p) => p <= 9 ? 5 : p <= 19 ? 9 : p <= 28 ? 13 : 17;

        public void Meta(Conexao cx, bool comNome)
        {
            cx.Int(0);
            cx.UShort(0x0001 | 0x0008);
            switch (Tipo)
            {
                case 'i': cx.Byte(0x26); cx.Byte((byte)Tam); break;
                case 'b': cx.Byte(0x68); cx.Byte(1); break;
                case 'f': cx.Byte(0x6D); cx.Byte((byte)Tam); break;
                case 'd': cx.Byte(0x6A); cx.Byte((byte)BytesDecimal(P)); cx.Byte((byte)P); cx.Byte((byte)S); break;
                case 't': cx.Byte(0x6F); cx.Byte(8); break;
                // Every text column, char and varchar included, is described as nvarchar with
                // UTF-16 data, where SQL Server sends varchar in the collation's single-byte code
                // page.
                case 's': cx.Byte(0xE7); cx.UShort(Max ? 0xFFFF : 8000); cx.Bytes(Conexao.Collation); break;
                case 'x': cx.Byte(0xA5); cx.UShort(Max ? 0xFFFF : 8000); break;
                case 'g': cx.Byte(0x24); cx.Byte(16); break;
            }
            if (comNome) cx.BVarChar(Nome ?? "");
        }

        static ErroSql Conv(object v, string tipo) =>
            new ErroSql(245, "Conversion failed when converting the value '" + Convert.ToString(v, Inv) + "' to data type " + tipo + ".");

        public void Valor(Conexao cx, object v)
        {
            if (v is DBNull) v = null;
            if (v is string branco && branco.Trim() == "" && (Tipo == 'i' || Tipo == 'b' || Tipo == 'f')) v = 0L;   // SQL Server stores '' as 0
            switch (Tipo)
            {
                case 'i':
                    {
                        if (v == null) { cx.Byte(0); return; }
                        long n = v switch
                        {
                            long l => l, double d => (long)d,
                            string s => long.TryParse(s.Trim(), NumberStyles.Integer, Inv, out var x) ? x : throw Conv(v, "int"),
                            _ => throw Conv(v, "int")
                        };
                        cx.Byte((byte)Tam);
                        var b = BitConverter.GetBytes(n);
                        cx.Saida.Write(b, 0, Tam);
                        return;
                    }
                case 'b':
                    {
                        if (v == null) { cx.Byte(0); return; }
                        bool r = v switch
                        {
                            long l => l != 0, double d => d != 0,
                            string s => s.Trim() == "1" || s.Trim().Equals("true", StringComparison.OrdinalIgnoreCase) ? true
                                : s.Trim() == "0" || s.Trim().Equals("false", StringComparison.OrdinalIgnoreCase) ? false : throw Conv(v, "bit"),
                            _ => throw Conv(v, "bit")
                        };
                        cx.Byte(1); cx.Byte((byte)(r ? 1 : 0));
                        return;
                    }
                case 'f':
                    {
                        if (v == null) { cx.Byte(0); return; }
                        double d = Numero(v, "float");
                        cx.Byte((byte)Tam);
                        cx.Bytes(Tam == 4 ? BitConverter.GetBytes((float)d) : BitConverter.GetBytes(d));
                        return;
                    }
                case 'd':
                    {
                        if (v == null) { cx.Byte(0); return; }
                        decimal m = v is long l ? l : v is string s && decimal.TryParse(s.Trim(), NumberStyles.Float, Inv, out var ds) ? ds : (decimal)Numero(v, "decimal");
                        m = Math.Round(m, S, MidpointRounding.AwayFromZero);
                        var inteiro = new BigInteger(m * (decimal)Math.Pow(10, S));
                        int nb = BytesDecimal(P) - 1;
                        var mag = BigInteger.Abs(inteiro).ToByteArray();
                        var buf = new byte[nb];
                        // A value whose scaled digits need more bytes than precision P allows
                        // keeps only its low-order bytes here, where SQL Server raises an
                        // arithmetic overflow error.
                        Array.Copy(mag, buf, Math.Min(mag.Length, nb));
                        cx.Byte((byte)(nb + 1)); cx.Byte((byte)(inteiro.Sign < 0 ? 0 : 1)); cx.Bytes(buf);
                        return;
                    }
                case 't':
                    {
                        if (v == null) { cx.Byte(0); return; }
                        var dt = Motor.LeData(v, null) ?? throw new ErroSql(241, "Conversion failed when converting date and/or time from character string '" + v + "'.");
                        var base1900 = new DateTime(1900, 1, 1);
                        int dias = (int)Math.Floor((dt - base1900).TotalDays);
                        long ticks = (long)Math.Round((dt - base1900.AddDays(dias)).TotalMilliseconds * 0.3);
                        if (ticks >= 25920000) { dias++; ticks = 0; }
                        cx.Byte(8); cx.Int(dias); cx.Bytes(BitConverter.GetBytes((uint)ticks));
                        return;
                    }
                case 'g':
                    {
                        if (v == null) { cx.Byte(0); return; }
                        Guid g = v is byte[] gb && gb.Length == 16 ? new Guid(gb) : Guid.TryParse(Convert.ToString(v, Inv), out var gg) ? gg : throw Conv(v, "uniqueidentifier");
                        cx.Byte(16); cx.Bytes(g.ToByteArray());
                        return;
                    }
                case 's': case 'x':
                    {
                        byte[] dados = v == null ? null : Tipo == 's'
                            ? Encoding.Unicode.GetBytes(v is double d ? d.ToString("R", Inv) : v is byte[] bb ? Encoding.UTF8.GetString(bb) : Convert.ToString(v, Inv))
                            : v is byte[] b ? b : Encoding.UTF8.GetBytes(Convert.ToString(v, Inv));
                        if (!Max)
                        {
                            if (dados == null) { cx.UShort(0xFFFF); return; }
                            cx.UShort(dados.Length); cx.Bytes(dados);
                            return;
                        }
                        if (dados == null) { cx.Bytes(BitConverter.GetBytes(ulong.MaxValue)); return; }
                        cx.Bytes(BitConverter.GetBytes((ulong)dados.Length));
                        if (dados.Length > 0) { cx.Int(dados.Length); cx.Bytes(dados); }
                        cx.Int(0);
                        return;
                    }
            }
        }

        static double Numero(object v, string tipo) => v switch
        {
            long l => l, double d => d,
            string s => double.TryParse(s.Trim(), NumberStyles.Float, Inv, out var x) ? x : throw Conv(v, tipo),
            _ => throw Conv(v, tipo)
        };
    }
}
