// T-SQL expression/statement text → SQLite text for the SQL Server stand-in.
using System;
using System.Collections.Generic;
using System.Linq;

namespace SqlServerStandIn
{
    public partial class Motor
    {
        static readonly HashSet<string> Chaves = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "SELECT", "FROM", "WHERE", "AND", "OR", "NOT", "AS", "ON", "JOIN", "INNER", "LEFT", "RIGHT", "OUTER", "FULL", "CROSS",
            "ORDER", "BY", "GROUP", "HAVING", "SET", "VALUES", "INTO", "WHEN", "THEN", "ELSE", "END", "CASE", "IS", "IN", "LIKE",
            "BETWEEN", "EXISTS", "DESC", "ASC", "DISTINCT", "UNION", "ALL", "ANY", "SOME", "INSERT", "UPDATE", "DELETE", "ESCAPE",
            "TOP", "COLLATE", "DEFAULT", "WITH", "OVER", "PARTITION", "EXCEPT", "INTERSECT", "OUTPUT", "APPLY", "USING", "KEY",
            "REFERENCES", "CHECK", "PRIMARY", "UNIQUE", "FOREIGN", "CONSTRAINT", "TABLE", "INDEX", "VIEW"
        };
        static readonly HashSet<string> Dicas = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "NOLOCK", "ROWLOCK", "UPDLOCK", "READPAST", "HOLDLOCK", "TABLOCK", "TABLOCKX", "PAGLOCK", "READUNCOMMITTED",
            "READCOMMITTED", "XLOCK", "NOWAIT", "SERIALIZABLE", "REPEATABLEREAD", "NOEXPAND"
        };
        static readonly HashSet<string> CitarSempre = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "LIMIT", "OFFSET", "ISNULL", "NOTNULL", "GLOB", "REGEXP", "MATCH", "INDEXED", "RAISE", "RETURNING", "TEMP", "ROW", "ROWS", "ACTION"
        };

        class Peca { public string S, Num; public int T; }   // Num: a number (literal or numeric variable) as SQL
        static Peca O(string s) => new Peca { S = s, T = 1 };
        static Peca B(string s) => new Peca { S = s, T = 0 };
        public static string Lit(string s) => "'" + s.Replace("'", "''") + "'";
        public static string Q(string s) => "\"" + s.Replace("\"", "\"\"") + "\"";

        public string Traduz(List<Tok> t, int a, int b)
        {
            var p = new List<Peca>();
            string limite = null;
            int i = a;
            while (i < b)
            {
                var k = t[i];
                switch (k.K)
                {
                    case K.AP:
                        {
                            int f = Lexico.Fecha(t, i);
                            bool dica = f > i + 1;
                            for (int j = i + 1; j < f; j++) if (!(t[j].K == K.Virg || t[j].K == K.Pal && Dicas.Contains(t[j].T))) dica = false;
                            if (dica)
                            {
                                if (p.Count > 0 && p[p.Count - 1].S.Equals("WITH", StringComparison.OrdinalIgnoreCase)) p.RemoveAt(p.Count - 1);
                            }
                            else
                            {
                                var lista = O("(" + Traduz(t, i + 1, f) + ")");
                                if (p.Count > 0 && p[p.Count - 1].S.Equals("IN", StringComparison.OrdinalIgnoreCase))
                                    lista.Num = Lexico.Virgulas(t, i + 1, f).Select(x => Numero(t, x.Item1, x.Item2)).FirstOrDefault(x => x != null);
                                p.Add(lista);
                            }
                            i = f + 1; continue;
                        }
                    case K.FP: throw new ErroSql(102, "Incorrect syntax near ')'.");
                    case K.Virg: p.Add(B(",")); i++; continue;
                    case K.Num: p.Add(new Peca { S = k.T, T = 1, Num = k.T }); i++; continue;
                    case K.Str: p.Add(O(Lit(k.T))); i++; continue;
                    case K.Bin: p.Add(O("X'" + (k.T.Length % 2 == 1 ? "0" : "") + k.T + "'")); i++; continue;
                    case K.Var: p.Add(new Peca { S = Variavel(k.T), T = 1, Num = Numero(t, i, i + 1) }); i++; continue;
                    case K.PV: i++; continue;
                    case K.Ponto: p.Add(B(".")); i++; continue;
                    case K.Op:
                        switch (k.T)
                        {
                            case "+": p.Add(new Peca { S = "+", T = 2 }); break;
                            case "-": p.Add(new Peca { S = "-", T = 3 }); break;
                            case "*": case "/": case "%": p.Add(new Peca { S = k.T, T = 4 }); break;
                            case "!<": p.Add(B(">=")); break;
                            case "!>": p.Add(B("<=")); break;
                            default: p.Add(B(k.T)); break;
                        }
                        i++; continue;
                }
                string u = k.K == K.Pal ? k.T.ToUpperInvariant() : null;
                bool ponto = i + 1 < b && t[i + 1].K == K.Ponto;
                if (u != null && i + 1 < b && t[i + 1].K == K.AP && (!Chaves.Contains(u) || u == "LEFT" || u == "RIGHT"))
                {
                    int f = Lexico.Fecha(t, i + 1);
                    p.Add(O(Funcao(u, k.T, t, i + 2, f)));
                    i = f + 1; continue;
                }
                if (u != null && !ponto && Chaves.Contains(u))
                {
                    switch (u)
                    {
                        case "TOP":
                            i++;
                            if (i < b && t[i].K == K.AP) { int f = Lexico.Fecha(t, i); limite = Traduz(t, i + 1, f); i = f + 1; }
                            else if (i < b && (t[i].K == K.Num || t[i].K == K.Var)) { limite = t[i].K == K.Var ? Variavel(t[i].T) : t[i].T; i++; }
                            else throw new ErroSql(102, "Incorrect syntax near 'TOP'.");
                            if (Lexico.Up(t, i) == "PERCENT" || Lexico.Up(t, i) == "WITH" && Lexico.Up(t, i + 1) == "TIES")
                                throw new ErroSql(50000, "TOP ... PERCENT/WITH TIES não suportado pelo stand-in.");
                            continue;
                        case "INSERT": p.Add(B("INSERT")); if (Lexico.Up(t, i + 1) != "INTO") p.Add(B("INTO")); i++; continue;
                        case "DELETE": p.Add(B("DELETE")); if (Lexico.Up(t, i + 1) != "FROM") p.Add(B("FROM")); i++; continue;
                        case "COLLATE": p.Add(B("COLLATE NOCASE")); i += 2; continue;
                        case "OUTPUT": case "APPLY": case "OVER": case "PARTITION":
                            throw new ErroSql(50000, u + " não suportado pelo stand-in.");
                        default: p.Add(B(k.T)); i++; continue;
                    }
                }
                if (u == "CURRENT_TIMESTAMP") { p.Add(O("tsql_getdate()")); i++; continue; }
                if (u == "NULL") { p.Add(O("NULL")); i++; continue; }
                var partes = new List<Tok> { k };
                i++;
                while (i < b && t[i].K == K.Ponto)
                {
                    if (i + 1 < b && t[i + 1].K == K.Ponto) { partes.Add(null); i++; continue; }
                    if (i + 1 < b && (t[i + 1].K == K.Pal || t[i + 1].K == K.Id || t[i + 1].T == "*")) { partes.Add(t[i + 1]); i += 2; }
                    else break;
                }
                p.Add(O(NomeSql(partes)));
            }
            // unary + and -
            for (int j = 0; j < p.Count; j++)
                if ((p[j].T == 2 || p[j].T == 3) && (j == 0 || p[j - 1].T != 1) && j + 1 < p.Count && p[j + 1].T == 1)
                {
                    p[j + 1].S = (p[j].T == 3 ? "-" : "") + p[j + 1].S;
                    if (p[j + 1].Num != null) p[j + 1].Num = p[j + 1].S;
                    p.RemoveAt(j); j--;
                }
            // * / %
            for (int j = 0; j < p.Count; j++)
                if (p[j].T == 4)
                {
                    if (j > 0 && p[j - 1].T == 1 && j + 1 < p.Count && p[j + 1].T == 1)
                    {
                        p[j - 1].S += " " + p[j].S + " " + p[j + 1].S;
                        p[j - 1].Num = p[j - 1].Num != null && p[j + 1].Num != null ? p[j - 1].S : null;
                        p.RemoveRange(j, 2); j--;
                    }
                    else p[j].T = 1;
                }
            // binary + and -: T-SQL adds numbers, joins strings, moves dates
            for (int j = 0; j < p.Count; j++)
            {
                if (p[j].T != 1) continue;
                string e = p[j].S;
                int k = j;
                bool numeros = p[j].Num != null;
                while (k + 2 < p.Count && (p[k + 1].T == 2 || p[k + 1].T == 3) && p[k + 2].T == 1)
                {
                    e = (p[k + 1].T == 2 ? "tsql_add(" : "tsql_sub(") + e + ", " + p[k + 2].S + ")";
                    numeros &= p[k + 2].Num != null;
                    k += 2;
                }
                if (k > j) { p[j].S = e; p[j].Num = numeros ? e : null; p.RemoveRange(j + 1, k - j); }
            }
            // a value compared with a number (=, <>, <, >, ..., IN) is compared as a number, as T-SQL converts
            // varchar to int; the left side of an assignment (SET a = 1, b = 2) is no comparison
            for (int j = 1; j + 1 < p.Count; j++)
            {
                if (p[j].T != 0 || p[j + 1].T != 1) continue;
                string op = p[j].S.ToUpperInvariant();
                int esq = op == "IN" && p[j - 1].S.Equals("NOT", StringComparison.OrdinalIgnoreCase) ? j - 2 : j - 1;
                if (esq < 0 || p[esq].T != 1) continue;
                Peca outro = null, numero = null;
                if (op == "IN") { if (p[j + 1].Num != null) { outro = p[esq]; numero = p[j + 1]; } }
                else if (op == "=" || op == "<>" || op == "!=" || op == "<" || op == ">" || op == "<=" || op == ">=")
                {
                    if (p[esq].Num == null && p[j + 1].Num != null && !(esq > 0 && (p[esq - 1].S == "," || p[esq - 1].S.Equals("SET", StringComparison.OrdinalIgnoreCase))))
                    { outro = p[esq]; numero = p[j + 1]; }
                    else if (p[esq].Num != null && p[j + 1].Num == null) { outro = p[j + 1]; numero = p[esq]; }
                }
                if (outro != null && outro.Num == null) outro.S = "tsql_num(" + outro.S + ", " + numero.Num + ")";
            }
            if (p.Any(x => x.T == 2 || x.T == 3)) throw new ErroSql(102, "Incorrect syntax near '+' / '-'.");
            string r = string.Join(" ", p.Select(x => x.S));
            if (limite != null) r += " LIMIT " + limite;
            return r;
        }

        /// <summary>A numeric literal or a variable holding a number in [a,b), as SQL; else null.</summary>
        string Numero(List<Tok> t, int a, int b)
        {
            if (b - a == 2 && t[a].K == K.Op && (t[a].T == "-" || t[a].T == "+")) return t[a + 1].K == K.Num ? t[a].T + t[a + 1].T : null;
            if (b - a != 1) return null;
            if (t[a].K == K.Num) return t[a].T;
            return t[a].K == K.Var && vars.TryGetValue(t[a].T, out var v) && (v is long || v is double || v is int) ? t[a].T : null;
        }

        string Variavel(string v)
        {
            switch (v)
            {
                case "@@identity": return "tsql_identity()";
                case "@@rowcount": return linhasAfetadas.ToString();
                case "@@trancount": return nivelTran.ToString();
                case "@@error": return "0";
                case "@@spid": return "51";
                case "@@version": return Lit("Microsoft SQL Server stand-in (SQLite)");
                case "@@servername": return "'localhost'";
                case "@@language": return "'us_english'";
            }
            if (v.StartsWith("@@")) throw new ErroSql(50000, v + " não suportado pelo stand-in.");
            return v;
        }

        static string NomeSql(List<Tok> partes)
        {
            string Low(int i) => partes[i] == null ? "" : partes[i].T.ToLowerInvariant();
            int n = partes.Count;
            string ultimo = Low(n - 1), penultimo = n >= 2 ? Low(n - 2) : "";
            if (penultimo == "information_schema") return "INFORMATION_SCHEMA_" + ultimo.ToUpperInvariant();
            if (ultimo == "sysdatabases" || penultimo == "sys" && ultimo == "databases") return "__sysdatabases";
            if (penultimo == "sys" && ultimo == "columns") return "__syscolumns";
            if (ultimo == "sysobjects" || penultimo == "sys" && (ultimo == "objects" || ultimo == "tables" || ultimo == "all_objects")) return "__sysobjects";
            int ini = 0;
            for (int i = 0; i < n - 1; i++) if (partes[i] == null || Low(i) == "dbo") ini = i + 1;
            var r = new List<string>();
            for (int i = ini; i < n; i++)
            {
                var p = partes[i];
                r.Add(p.T == "*" && p.K == K.Op ? "*" : p.K == K.Id || CitarSempre.Contains(p.T) || p.T.IndexOfAny(new[] { '#', '$', '@' }) >= 0 ? Q(p.T) : p.T);
            }
            return string.Join(".", r);
        }

        string Funcao(string u, string original, List<Tok> t, int a, int f)
        {
            var args = Lexico.Virgulas(t, a, f);
            string A(int k) => k < args.Count ? Traduz(t, args[k].Item1, args[k].Item2) : "NULL";
            string Todos() => string.Join(", ", args.Select(x => Traduz(t, x.Item1, x.Item2)));
            switch (u)
            {
                case "ISNULL": return "ifnull(" + A(0) + ", " + A(1) + ")";
                case "GETDATE": case "SYSDATETIME": return "tsql_getdate()";
                case "GETUTCDATE": case "SYSUTCDATETIME": return "tsql_getutcdate()";
                case "NEWID": return "tsql_newid()";
                case "DATALENGTH": return "length(" + A(0) + ")";
                case "SUBSTRING": return "substr(" + Todos() + ")";
                case "COUNT_BIG": return "count(" + Traduz(t, a, f) + ")";
                case "CONVERT": case "TRY_CONVERT":
                    return "tsql_convert(" + Lit(TipoTexto(t, args[0].Item1, args[0].Item2)) + ", " + A(1) + ", " + A(2) + ")";
                case "CAST": case "TRY_CAST":
                    {
                        int c = Lexico.AchaNivel0(t, a, f, "AS");
                        if (c < 0) throw new ErroSql(102, "Incorrect syntax near 'CAST'.");
                        return "tsql_convert(" + Lit(TipoTexto(t, c + 1, f)) + ", " + Traduz(t, a, c) + ", NULL)";
                    }
                case "DATEADD": case "DATEDIFF": case "DATEPART":
                    return "tsql_" + u.ToLowerInvariant() + "(" + Lit(t[args[0].Item1].T.ToLowerInvariant()) + ", " +
                        string.Join(", ", args.Skip(1).Select(x => Traduz(t, x.Item1, x.Item2))) + ")";
                case "YEAR": case "MONTH": case "DAY": return "tsql_datepart('" + u.ToLowerInvariant() + "', " + A(0) + ")";
                case "SCOPE_IDENTITY": return "tsql_identity()";
                case "IDENT_CURRENT": return "tsql_identcurrent(" + A(0) + ")";
                case "DB_NAME": return "tsql_dbname()";
                case "USER_NAME": case "SUSER_SNAME": case "SUSER_NAME": return "'dbo'";
                case "LEN": return "length(rtrim(" + A(0) + "))";
                case "LEFT": return "substr(" + A(0) + ", 1, " + A(1) + ")";
                case "RIGHT": return "substr(" + A(0) + ", -(" + A(1) + "))";
                case "CHARINDEX": return "instr(" + A(1) + ", " + A(0) + ")";
                case "OBJECT_ID": return "tsql_object_id(" + A(0) + ")";
                case "SERVERPROPERTY": return "tsql_serverproperty(" + A(0) + ")";
            }
            return original + "(" + Traduz(t, a, f) + ")";
        }

        static string TipoTexto(List<Tok> t, int a, int b)
        {
            var sb = new System.Text.StringBuilder();
            for (int i = a; i < b; i++) sb.Append(t[i].T.ToLowerInvariant());
            return sb.ToString();
        }
    }
}
