// Tokens and statements of a T-SQL batch for the SQL Server stand-in.
using System;
using System.Collections.Generic;
using System.Text;

namespace SqlServerStandIn
{
    public enum K { Pal, Id, Num, Str, Var, Op, AP, FP, Virg, PV, Ponto, Bin }

    public class Tok
    {
        public K K;
        public string T;
        public int Ini, Fim;
        public override string ToString() => T;
    }

    /// <summary>A statement: 'S' simple (tokens T), 'B' BEGIN..END block, 'I' IF (condition T).</summary>
    public class Instr
    {
        public char Tipo = 'S';
        public List<Tok> T;
        public List<Instr> Bloco;
        public Instr Corpo, Senao;
    }

    public class ItemSelect { public bool ComAlias, Simples, Identidade; }

    public static class Lexico
    {
        public static readonly HashSet<string> Inicio = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "SELECT", "INSERT", "UPDATE", "DELETE", "CREATE", "ALTER", "DROP", "IF", "BEGIN", "USE", "EXEC", "EXECUTE",
            "SET", "DECLARE", "PRINT", "RETURN", "TRUNCATE", "COMMIT", "ROLLBACK", "BACKUP", "RESTORE", "WHILE", "RAISERROR", "GO", "WITH"
        };

        public static List<Tok> Tokens(string s)
        {
            var l = new List<Tok>();
            int i = 0, n = s.Length;
            while (i < n)
            {
                char c = s[i];
                if (char.IsWhiteSpace(c)) { i++; continue; }
                if (c == '-' && i + 1 < n && s[i + 1] == '-') { while (i < n && s[i] != '\n') i++; continue; }
                if (c == '/' && i + 1 < n && s[i + 1] == '*')
                {
                    int f = s.IndexOf("*/", i + 2);
                    i = f < 0 ? n : f + 2; continue;
                }
                int ini = i;
                K k; string t;
                if ((c == 'N' || c == 'n') && i + 1 < n && s[i + 1] == '\'') { i++; t = Citado(s, ref i, '\'', '\''); k = K.Str; }
                else if (c == '\'') { t = Citado(s, ref i, '\'', '\''); k = K.Str; }
                else if (c == '[') { t = Citado(s, ref i, '[', ']'); k = K.Id; }
                else if (c == '"') { t = Citado(s, ref i, '"', '"'); k = K.Id; }
                else if (c == '0' && i + 1 < n && (s[i + 1] == 'x' || s[i + 1] == 'X'))
                {
                    i += 2; while (i < n && Uri.IsHexDigit(s[i])) i++;
                    t = s.Substring(ini + 2, i - ini - 2); k = K.Bin;
                }
                else if (char.IsDigit(c) || (c == '.' && i + 1 < n && char.IsDigit(s[i + 1])))
                {
                    while (i < n && (char.IsDigit(s[i]) || s[i] == '.')) i++;
                    if (i < n && (s[i] == 'e' || s[i] == 'E') && i + 1 < n && (char.IsDigit(s[i + 1]) || s[i + 1] == '-' || s[i + 1] == '+'))
                    { i += 2; while (i < n && char.IsDigit(s[i])) i++; }
                    t = s.Substring(ini, i - ini); k = K.Num;
                }
                else if (c == '@')
                {
                    i++; if (i < n && s[i] == '@') i++;
                    while (i < n && (char.IsLetterOrDigit(s[i]) || s[i] == '_' || s[i] == '#' || s[i] == '$' || s[i] == '@')) i++;
                    t = s.Substring(ini, i - ini).ToLowerInvariant(); k = K.Var;
                }
                else if (char.IsLetter(c) || c == '_' || c == '#')
                {
                    while (i < n && (char.IsLetterOrDigit(s[i]) || s[i] == '_' || s[i] == '#' || s[i] == '$' || s[i] == '@')) i++;
                    t = s.Substring(ini, i - ini); k = K.Pal;
                }
                else
                {
                    i++;
                    switch (c)
                    {
                        case '(': k = K.AP; break;
                        case ')': k = K.FP; break;
                        case ',': k = K.Virg; break;
                        case ';': k = K.PV; break;
                        case '.': k = K.Ponto; break;
                        default:
                            k = K.Op;
                            // Compound assignment operators such as += and -= come out as two Op
                            // tokens here, because the "&& false" term never lets that case match,
                            // while T-SQL reads each as one operator.
                            if (i < n && ((c == '<' && (s[i] == '=' || s[i] == '>')) || (c == '>' && s[i] == '=') || (c == '!' && (s[i] == '=' || s[i] == '<' || s[i] == '>'))
                                || ((c == '+' || c == '-' || c == '*' || c == '/') && s[i] == '=' && false))) i++;
                            break;
                    }
                    t = s.Substring(ini, i - ini);
                }
                l.Add(new Tok { K = k, T = t, Ini = ini, Fim = i });
            }
            return l;
        }

        static string Citado(string s, ref int i, char abre, char fecha)
        {
            var sb = new StringBuilder();
            i++;
            while (i < s.Length)
            {
                if (s[i] == fecha)
                {
                    if (i + 1 < s.Length && s[i + 1] == fecha) { sb.Append(fecha); i += 2; continue; }
                    i++;
                    return sb.ToString();
                }
                sb.Append(s[i++]);
            }
            throw new ErroSql(105, "Unclosed quotation mark after the character string '" + sb + "'.");
        }

        public static string Up(List<Tok> t, int i) => i < t.Count && t[i].K == K.Pal ? t[i].T.ToUpperInvariant() : "";

        public static int Fecha(List<Tok> t, int i)
        {
            int d = 0;
            for (int j = i; j < t.Count; j++)
            {
                if (t[j].K == K.AP) d++;
                else if (t[j].K == K.FP && --d == 0) return j;
            }
            throw new ErroSql(102, "Incorrect syntax near '('.");
        }

        /// <summary>Top-level comma-separated ranges of [a,b).</summary>
        public static List<(int, int)> Virgulas(List<Tok> t, int a, int b)
        {
            var r = new List<(int, int)>();
            int d = 0, ini = a;
            for (int j = a; j < b; j++)
            {
                if (t[j].K == K.AP) d++;
                else if (t[j].K == K.FP) d--;
                else if (t[j].K == K.Virg && d == 0) { r.Add((ini, j)); ini = j + 1; }
            }
            if (b > ini) r.Add((ini, b));
            return r;
        }

        public static int AchaNivel0(List<Tok> t, int a, int b, string palavra)
        {
            int d = 0;
            for (int j = a; j < b; j++)
            {
                if (t[j].K == K.AP) d++;
                else if (t[j].K == K.FP) d--;
                else if (d == 0 && t[j].K == K.Pal && t[j].T.Equals(palavra, StringComparison.OrdinalIgnoreCase)) return j;
            }
            return -1;
        }

        /// <summary>Object name at i ([db].[dbo].[x] → x).</summary>
        public static string Nome(List<Tok> t, int i) => Nome(t, ref i);

        public static string Nome(List<Tok> t, ref int i)
        {
            if (i >= t.Count) throw new ErroSql(102, "Incorrect syntax near the end of the statement.");
            string n = t[i++].T;
            while (i < t.Count && t[i].K == K.Ponto)
            {
                i++;
                if (i < t.Count && t[i].K == K.Ponto) continue;
                // Dropping the prefixes means a database part is ignored, so [other].dbo.x names x
                // in the current database, where SQL Server would look in database other.
                if (i < t.Count && (t[i].K == K.Pal || t[i].K == K.Id)) n = t[i++].T;
            }
            return n;
        }

        // ------------------------------------------------------------ statements
        public static List<Instr> Lote(List<Tok> t)
        {
            var l = new List<Instr>();
            int i = 0;
            while (i < t.Count)
            {
                if (t[i].K == K.PV) { i++; continue; }
                l.Add(Instrucao(t, ref i));
            }
            return l;
        }

        static Instr Instrucao(List<Tok> t, ref int i)
        {
            string u = Up(t, i);
            if (u == "BEGIN" && Up(t, i + 1) != "TRAN" && Up(t, i + 1) != "TRANSACTION" && Up(t, i + 1) != "DISTRIBUTED")
            {
                // BEGIN TRY fails the whole batch here, while SQL Server runs TRY...CATCH blocks.
                if (Up(t, i + 1) == "TRY") throw new ErroSql(50000, "BEGIN TRY não suportado pelo stand-in.");
                i++;
                var b = new Instr { Tipo = 'B', Bloco = new List<Instr>() };
                while (true)
                {
                    if (i >= t.Count) throw new ErroSql(102, "Incorrect syntax: BEGIN sem END.");
                    if (t[i].K == K.PV) { i++; continue; }
                    if (Up(t, i) == "END") { i++; break; }
                    b.Bloco.Add(Instrucao(t, ref i));
                }
                return b;
            }
            if (u == "IF")
            {
                int j = ++i, d = 0;
                for (; j < t.Count; j++)
                {
                    if (t[j].K == K.AP) d++;
                    else if (t[j].K == K.FP) d--;
                    else if (d == 0 && j > i && t[j].K == K.Pal && Inicio.Contains(t[j].T)) break;
                }
                var s = new Instr { Tipo = 'I', T = t.GetRange(i, j - i) };
                if (s.T.Count == 0) throw new ErroSql(102, "Incorrect syntax near 'IF'.");
                i = j;
                s.Corpo = Instrucao(t, ref i);
                int k = i;
                while (k < t.Count && t[k].K == K.PV) k++;
                if (Up(t, k) == "ELSE") { i = k + 1; s.Senao = Instrucao(t, ref i); }
                return s;
            }
            // WHILE loops fail the whole batch here, while SQL Server runs them.
            if (u == "WHILE") throw new ErroSql(50000, "WHILE não suportado pelo stand-in.");
            int ini = i, p = i + 1, dp = 0, caso = 0;
            string primeiro = u;
            bool temValues = false, temSelect = u == "SELECT", temSet = false;
            if ((u == "CREATE" || u == "ALTER") && (Up(t, i + 1) == "PROC" || Up(t, i + 1) == "PROCEDURE")) p = t.Count;
            for (; p < t.Count; p++)
            {
                var k = t[p];
                if (k.K == K.AP) { dp++; continue; }
                if (k.K == K.FP) { dp--; continue; }
                if (dp != 0) continue;
                if (k.K == K.PV) break;
                if (k.K != K.Pal) continue;
                string w = k.T.ToUpperInvariant();
                string ant = p > 0 ? Up(t, p - 1) : "";
                if (w == "CASE") { caso++; continue; }
                if (w == "END") { if (caso > 0) { caso--; continue; } break; }
                if (w == "ELSE") { if (caso > 0) continue; break; }
                if (w == "VALUES") temValues = true;
                if (!Inicio.Contains(w)) continue;
                if (primeiro == "WITH" && !temSelect && (w == "SELECT" || w == "INSERT" || w == "UPDATE" || w == "DELETE")) { temSelect = true; continue; }
                if (w == "SELECT" && (ant == "UNION" || ant == "ALL" || ant == "EXCEPT" || ant == "INTERSECT" || ant == "AS"
                    || (primeiro == "INSERT" && !temValues && !temSelect) || t[p - 1].K == K.AP)) { temSelect = true; continue; }
                if (w == "SET" && (primeiro == "UPDATE" && !temSet || primeiro == "ALTER")) { temSet = true; continue; }
                if ((w == "DELETE" || w == "UPDATE") && ant == "ON") continue;
                if ((w == "DROP" || w == "ALTER") && primeiro == "ALTER") continue;
                if (w == "WITH" && primeiro != "") continue;
                if (w == "IF" && primeiro == "DROP") continue;
                if (w == "EXEC" && primeiro == "INSERT") continue;
                break;
            }
            var r = new Instr { T = t.GetRange(ini, p - ini) };
            i = p;
            return r;
        }

        /// <summary>Items of the select list of a plain SELECT (null when it has *).</summary>
        public static List<ItemSelect> ItensSelect(List<Tok> t)
        {
            if (Up(t, 0) != "SELECT") return null;
            int a = 1;
            if (Up(t, a) == "DISTINCT" || Up(t, a) == "ALL") a++;
            if (Up(t, a) == "TOP") { a++; if (t[a].K == K.AP) a = Fecha(t, a) + 1; else a++; if (Up(t, a) == "PERCENT") a++; }
            int b = t.Count;
            foreach (var w in new[] { "FROM", "INTO", "WHERE", "UNION", "ORDER", "GROUP" })
            {
                int f = AchaNivel0(t, a, b, w);
                if (f >= 0) b = f;
            }
            var r = new List<ItemSelect>();
            foreach (var (x, y) in Virgulas(t, a, b))
            {
                if (y <= x) return null;
                if (t[y - 1].T == "*") return null;
                var it = new ItemSelect();
                int n = y - x;
                it.Simples = n == 1 && (t[x].K == K.Pal || t[x].K == K.Id) || n >= 3 && t[y - 2].K == K.Ponto && AllDotted(t, x, y);
                it.ComAlias = n >= 2 && (Up(t, y - 2) == "AS" || (t[y - 1].K == K.Id || t[y - 1].K == K.Str || t[y - 1].K == K.Pal) && !it.Simples
                    && (t[y - 2].K == K.FP || t[y - 2].K == K.Pal || t[y - 2].K == K.Id || t[y - 2].K == K.Num || t[y - 2].K == K.Var || t[y - 2].K == K.Str) && Up(t, y - 1) != "END")
                    || n >= 3 && t[x].K == K.Str && t[x + 1].T == "=";
                string core = (n >= 1 ? t[x].T : "");
                it.Identidade = core == "@@identity" || (Up(t, x) == "SCOPE_IDENTITY") || Up(t, x) == "IDENT_CURRENT";
                r.Add(it);
            }
            return r;
        }

        static bool AllDotted(List<Tok> t, int x, int y)
        {
            for (int j = x; j < y; j++)
                if ((j - x) % 2 == 0 ? !(t[j].K == K.Pal || t[j].K == K.Id) : t[j].K != K.Ponto) return false;
            return true;
        }
    }
}
