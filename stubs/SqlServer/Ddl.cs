// CREATE/ALTER/DROP and stored procedures for the SQL Server stand-in.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SQLitePCL;

namespace SqlServerStandIn
{
    public partial class Motor
    {
        static readonly HashSet<string> Restricoes = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { "CONSTRAINT", "PRIMARY", "UNIQUE", "FOREIGN", "CHECK" };
        static readonly HashSet<string> TiposConvertidos = new HashSet<string> { "int", "bigint", "smallint", "tinyint", "bit", "decimal", "numeric", "money", "smallmoney",
            "float", "real", "datetime", "smalldatetime", "datetime2", "date", "uniqueidentifier" };
        static readonly HashSet<string> TiposTexto = new HashSet<string> { "char", "varchar", "nchar", "nvarchar", "text", "ntext", "sysname", "uniqueidentifier", "xml" };

        static ErroSql NaoSuportado(List<Tok> t) => new ErroSql(50000, "Instrução não suportada pelo stand-in: " + string.Join(" ", t.Select(x => x.T)));

        void Cria(List<Tok> t, string fonte)
        {
            string u = Lexico.Up(t, 1);
            switch (u)
            {
                case "DATABASE": CriaBanco(Lexico.Nome(t, 2), true); Feito(); return;
                case "TABLE": CriaTabela(t); return;
                // Clustered and nonclustered indexes are created alike as plain SQLite indexes;
                // the clustering choice is dropped.
                case "UNIQUE": case "CLUSTERED": case "NONCLUSTERED": case "INDEX": CriaIndice(t); return;
                case "VIEW":
                    {
                        int i = 2;
                        string nome = Lexico.Nome(t, ref i);
                        if (Lexico.Up(t, i) != "AS") throw NaoSuportado(t);
                        Executa("CREATE VIEW " + Q(nome) + " AS " + Traduz(t, i + 1, t.Count));
                        Feito(); return;
                    }
                case "PROC": case "PROCEDURE": GuardaProc(t, fonte, false); return;
            }
            throw NaoSuportado(t);
        }

        void CriaTabela(List<Tok> t)
        {
            int i = 2;
            string nome = Lexico.Nome(t, ref i);
            if (i >= t.Count || t[i].K != K.AP) throw NaoSuportado(t);
            int f = Lexico.Fecha(t, i);
            var defs = Lexico.Virgulas(t, i + 1, f);
            // Unlike SQL Server, the IDENTITY column becomes SQLite's INTEGER PRIMARY KEY
            // AUTOINCREMENT whatever its declared type. Any seed and increment given in
            // IDENTITY(...) are skipped, so numbering always starts at 1 and steps by 1. A primary
            // key declared on another column is turned into UNIQUE.
            string identidade = null;
            foreach (var (a, b) in defs)
                if (!Restricoes.Contains(Lexico.Up(t, a)) && Lexico.AchaNivel0(t, a, b, "IDENTITY") > 0) identidade = t[a].T;
            var saida = new List<string>();
            foreach (var (a, b) in defs)
            {
                var r = Restricoes.Contains(Lexico.Up(t, a)) ? RestricaoTabela(t, a, b, identidade) : DefColuna(t, a, b, identidade);
                if (r != null) saida.Add(r);
            }
            Executa("CREATE " + (nome.StartsWith("#") ? "TEMP " : "") + "TABLE " + Q(nome) + " (" + string.Join(", ", saida) + ")");
            Feito();
        }

        string Grupo(List<Tok> t, ref int i)
        {
            if (i >= t.Count || t[i].K != K.AP) throw new ErroSql(102, "Incorrect syntax near '" + (i < t.Count ? t[i].T : "") + "'.");
            int f = Lexico.Fecha(t, i);
            var cols = Lexico.Virgulas(t, i + 1, f).Select(x => Q(t[x.Item1].T));
            i = f + 1;
            return string.Join(", ", cols);
        }

        string Acoes(List<Tok> t, ref int i, int b)
        {
            string r = "";
            while (i < b)
            {
                string u = Lexico.Up(t, i);
                if (u == "ON" && (Lexico.Up(t, i + 1) == "DELETE" || Lexico.Up(t, i + 1) == "UPDATE"))
                {
                    r += " ON " + Lexico.Up(t, i + 1); i += 2;
                    if (Lexico.Up(t, i) == "CASCADE") { r += " CASCADE"; i++; }
                    else if (Lexico.Up(t, i) == "NO" || Lexico.Up(t, i) == "SET") { r += " " + Lexico.Up(t, i) + " " + Lexico.Up(t, i + 1); i += 2; }
                }
                else if (u == "NOT" && Lexico.Up(t, i + 1) == "FOR") i += 3;
                else break;
            }
            return r;
        }

        string RestricaoTabela(List<Tok> t, int a, int b, string identidade)
        {
            int i = a;
            if (Lexico.Up(t, i) == "CONSTRAINT") i += 2;
            string u = Lexico.Up(t, i), r;
            switch (u)
            {
                case "PRIMARY": case "UNIQUE":
                    i += u == "PRIMARY" ? 2 : 1;
                    if (Lexico.Up(t, i) == "CLUSTERED" || Lexico.Up(t, i) == "NONCLUSTERED") i++;
                    {
                        string cols = Grupo(t, ref i);
                        if (u == "PRIMARY" && identidade != null && cols == Q(identidade)) return null;
                        r = (u == "PRIMARY" && identidade == null ? "PRIMARY KEY (" : "UNIQUE (") + cols + ")";
                    }
                    break;
                case "FOREIGN":
                    {
                        i += 2;
                        string cols = Grupo(t, ref i);
                        if (Lexico.Up(t, i) != "REFERENCES") throw NaoSuportado(t.GetRange(a, b - a));
                        i++;
                        string rt = Lexico.Nome(t, ref i);
                        string rc = i < b && t[i].K == K.AP ? "(" + Grupo(t, ref i) + ")" : "";
                        r = "FOREIGN KEY (" + cols + ") REFERENCES " + Q(rt) + rc + Acoes(t, ref i, b);
                        break;
                    }
                case "CHECK":
                    {
                        i++;
                        if (Lexico.Up(t, i) == "NOT" && Lexico.Up(t, i + 1) == "FOR") i += 3;
                        int f = Lexico.Fecha(t, i);
                        r = "CHECK (" + Traduz(t, i + 1, f) + ")";
                        i = f + 1;
                        break;
                    }
                default: throw NaoSuportado(t.GetRange(a, b - a));
            }
            while (i < b)
            {
                // WITH (...) index options, ON filegroup clauses and ASC/DESC after a table
                // constraint are read past and ignored, unlike SQL Server, which applies them.
                if (Lexico.Up(t, i) == "WITH" && i + 1 < b && t[i + 1].K == K.AP) i = Lexico.Fecha(t, i + 1) + 1;
                else if (Lexico.Up(t, i) == "ON") i += 2;
                else if (Lexico.Up(t, i) == "ASC" || Lexico.Up(t, i) == "DESC") i++;
                else throw NaoSuportado(t.GetRange(a, b - a));
            }
            return r;
        }

        string DefColuna(List<Tok> t, int a, int b, string identidade)
        {
            string nome = t[a].T;
            int i = a + 1;
            // Computed columns (name AS expression), which SQL Server supports, are rejected here.
            if (i >= b || Lexico.Up(t, i) == "AS") throw new ErroSql(50000, "Coluna calculada não suportada pelo stand-in: " + nome);
            string tipo = t[i++].T.ToLowerInvariant();
            if (tipo == "double" && Lexico.Up(t, i) == "PRECISION") i++;
            if (i < b && t[i].K == K.AP)
            {
                int f = Lexico.Fecha(t, i);
                var args = Lexico.Virgulas(t, i + 1, f).Select(x => t[x.Item1].T.ToLowerInvariant() == "max" ? "-1" : t[x.Item1].T);
                tipo += "(" + string.Join(",", args) + ")";
                i = f + 1;
            }
            bool ehId = false, naoNulo = false, pk = false;
            string padrao = "", extra = "";
            while (i < b)
            {
                string u = Lexico.Up(t, i);
                switch (u)
                {
                    case "IDENTITY": ehId = true; i++; if (i < b && t[i].K == K.AP) i = Lexico.Fecha(t, i) + 1; continue;
                    case "NOT":
                        if (Lexico.Up(t, i + 1) == "NULL") { naoNulo = true; i += 2; }
                        else if (Lexico.Up(t, i + 1) == "FOR") i += 3;
                        else break;
                        continue;
                    case "NULL": case "CLUSTERED": case "NONCLUSTERED": case "ASC": case "DESC": case "ROWGUIDCOL": case "SPARSE": case "FILESTREAM":
                        i++; continue;
                    case "CONSTRAINT": i += 2; continue;
                    // COLLATE is skipped. Char, varchar, nchar, nvarchar, text and the other types
                    // in TiposTexto always get COLLATE NOCASE below, so a column declared with a
                    // case-sensitive collation still compares case-insensitively here, unlike SQL
                    // Server.
                    case "COLLATE": i += 2; continue;
                    case "ON": i += 2; continue;
                    case "WITH": i++; if (i < b && t[i].K == K.AP) i = Lexico.Fecha(t, i) + 1; continue;
                    case "PRIMARY": pk = true; i += 2; continue;
                    case "UNIQUE": extra += " UNIQUE"; i++; continue;
                    case "FOREIGN": i += 2; continue;
                    case "DEFAULT":
                        {
                            i++;
                            int ini = i;
                            if (t[i].K == K.AP) i = Lexico.Fecha(t, i) + 1;
                            else if (t[i].K == K.Op && (t[i].T == "-" || t[i].T == "+")) i += 2;
                            else if (t[i].K == K.Pal && i + 1 < b && t[i + 1].K == K.AP) i = Lexico.Fecha(t, i + 1) + 1;
                            else i++;
                            padrao = " DEFAULT (" + Traduz(t, ini, i) + ")";
                            continue;
                        }
                    case "REFERENCES":
                        {
                            i++;
                            string rt = Lexico.Nome(t, ref i);
                            string rc = i < b && t[i].K == K.AP ? "(" + Grupo(t, ref i) + ")" : "";
                            extra += " REFERENCES " + Q(rt) + rc + Acoes(t, ref i, b);
                            continue;
                        }
                    case "CHECK":
                        {
                            int f = Lexico.Fecha(t, i + 1);
                            extra += " CHECK (" + Traduz(t, i + 2, f) + ")";
                            i = f + 1;
                            continue;
                        }
                }
                throw new ErroSql(50000, "Definição de coluna não suportada pelo stand-in: " + string.Join(" ", t.GetRange(a, b - a).Select(x => x.T)));
            }
            if (ehId) return Q(nome) + " INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL" + extra;
            string basico = Coluna.Decl(tipo).Item1;
            return Q(nome) + " " + tipo + (TiposTexto.Contains(basico) ? " COLLATE NOCASE" : "") + (naoNulo ? " NOT NULL" : "") + padrao
                + (pk ? (identidade == null ? " PRIMARY KEY" : " UNIQUE") : "") + extra
                + (TiposConvertidos.Contains(basico) ? " CHECK (tsql_tipo(" + Lit(tipo) + ", " + Q(nome) + "))" : "");
        }

        void CriaIndice(List<Tok> t)
        {
            int i = 1;
            bool unico = false;
            while (Lexico.Up(t, i) == "UNIQUE" || Lexico.Up(t, i) == "CLUSTERED" || Lexico.Up(t, i) == "NONCLUSTERED") { unico |= Lexico.Up(t, i) == "UNIQUE"; i++; }
            if (Lexico.Up(t, i) != "INDEX") throw NaoSuportado(t);
            string nome = t[i + 1].T;
            i += 2;
            if (Lexico.Up(t, i) != "ON") throw NaoSuportado(t);
            i++;
            string tab = Lexico.Nome(t, ref i);
            string cols = Grupo(t, ref i);
            // SQL Server scopes index names to their table, while SQLite scopes them to the whole
            // database, so the index is stored as table__name. DROP INDEX and DROP CONSTRAINT
            // rebuild that same name to find it.
            Executa("CREATE " + (unico ? "UNIQUE " : "") + "INDEX " + Q(tab + "__" + nome) + " ON " + Q(tab) + " (" + cols + ")");
            Feito();
        }

        void Remove(List<Tok> t)
        {
            string u = Lexico.Up(t, 1);
            int i = 2;
            bool seExiste = false;
            if (Lexico.Up(t, 2) == "IF" && Lexico.Up(t, 3) == "EXISTS") { seExiste = true; i = 4; }
            foreach (var (a, b) in Lexico.Virgulas(t, i, t.Count))
            {
                int k = a;
                string nome = Lexico.Nome(t, ref k);
                switch (u)
                {
                    case "TABLE": case "VIEW":
                        if (Consulta1("SELECT name FROM sqlite_master WHERE type = '" + u.ToLowerInvariant() + "' AND name = ?1 COLLATE NOCASE", nome) == null
                            && Consulta1("SELECT name FROM sqlite_temp_master WHERE name = ?1 COLLATE NOCASE", nome) == null)
                        {
                            if (seExiste) continue;
                            throw new ErroSql(3701, "Cannot drop the " + u.ToLowerInvariant() + " '" + nome + "', because it does not exist or you do not have permission.");
                        }
                        Executa("DROP " + u + " " + Q(nome));
                        break;
                    case "INDEX":
                        {
                            string tab;
                            if (Lexico.Up(t, k) == "ON") { k++; tab = Lexico.Nome(t, ref k); }
                            else { var p = Lexico.Tokens(string.Join("", t.GetRange(a, b - a).Select(x => x.K == K.Id ? "[" + x.T + "]" : x.T))); tab = p.Count >= 3 ? p[p.Count - 3].T : ""; }
                            Executa("DROP INDEX " + (seExiste ? "IF EXISTS " : "") + Q(tab + "__" + nome));
                            break;
                        }
                    case "PROC": case "PROCEDURE":
                        if (ExisteProc(nome) == null) { if (seExiste) continue; throw new ErroSql(3701, "Cannot drop the procedure '" + nome + "', because it does not exist or you do not have permission."); }
                        ExecParam("DELETE FROM __procs WHERE nome = ?1 COLLATE NOCASE", nome);
                        break;
                    case "DATABASE":
                        {
                            string n = NomeExistente(nome);
                            if (n == null) { if (seExiste) continue; throw new ErroSql(3701, "Cannot drop the database '" + nome + "', because it does not exist or you do not have permission."); }
                            if (n.Equals("master", StringComparison.OrdinalIgnoreCase)) throw new ErroSql(3708, "Cannot drop the database 'master' because it is a system database.");
                            if (n.Equals(Banco, StringComparison.OrdinalIgnoreCase)) throw new ErroSql(3702, "Cannot drop database \"" + n + "\" because it is currently in use.");
                            File.Delete(Arquivo(n));
                            File.Delete(Arquivo(n) + "-journal");
                            break;
                        }
                    default: throw NaoSuportado(t);
                }
            }
            Feito();
        }

        void Altera(List<Tok> t, string fonte)
        {
            string u = Lexico.Up(t, 1);
            if (u == "PROC" || u == "PROCEDURE") { GuardaProc(t, fonte, true); return; }
            // ALTER DATABASE ... SET options are accepted and have no effect.
            if (u == "DATABASE" && Lexico.AchaNivel0(t, 2, t.Count, "SET") > 0) { Feito(); return; }
            if (u != "TABLE") throw NaoSuportado(t);
            int i = 2;
            string tab = Lexico.Nome(t, ref i);
            if (Lexico.Up(t, i) == "WITH" && (Lexico.Up(t, i + 1) == "CHECK" || Lexico.Up(t, i + 1) == "NOCHECK")) i += 2;
            string acao = Lexico.Up(t, i);
            // CHECK CONSTRAINT and NOCHECK CONSTRAINT do not enable or disable anything here,
            // whereas SQL Server switches the constraint on or off for later writes. A preceding
            // WITH CHECK or WITH NOCHECK is likewise read past and ignored.
            if ((acao == "CHECK" || acao == "NOCHECK") && Lexico.Up(t, i + 1) == "CONSTRAINT") { Feito(); return; }
            if (acao == "ADD")
            {
                foreach (var (a, b) in Lexico.Virgulas(t, i + 1, t.Count))
                {
                    int k = a;
                    if (Lexico.Up(t, k) == "CONSTRAINT") k += 2;
                    string w = Lexico.Up(t, k);
                    if (w == "DEFAULT")
                    {
                        int f = Lexico.AchaNivel0(t, k, b, "FOR");
                        if (f < 0) throw NaoSuportado(t);
                        string col = t[f + 1].T, expr = Traduz(t, k + 1, f);
                        Reconstroi(tab, defs => defs.Select(d => NomeDef(d).Equals(col, StringComparison.OrdinalIgnoreCase) ? SemDefault(d) + " DEFAULT (" + expr + ")" : d).ToList());
                    }
                    else if ((w == "PRIMARY" || w == "UNIQUE") && Lexico.Up(t, a) == "CONSTRAINT")
                    {
                        k += w == "PRIMARY" ? 2 : 1;
                        if (Lexico.Up(t, k) == "CLUSTERED" || Lexico.Up(t, k) == "NONCLUSTERED") k++;
                        // A named PRIMARY KEY or UNIQUE constraint added later becomes only a
                        // unique index. Unlike SQL Server, a primary key added this way does not
                        // make its columns NOT NULL, and SQLite's unique index admits several
                        // NULLs where SQL Server allows one.
                        Executa("CREATE UNIQUE INDEX " + Q(tab + "__" + t[a + 1].T) + " ON " + Q(tab) + " (" + Grupo(t, ref k) + ")");
                    }
                    else if (Restricoes.Contains(w))
                    {
                        string r = RestricaoTabela(t, a, b, null);
                        Reconstroi(tab, defs => defs.Concat(new[] { r }).ToList());
                    }
                    else
                    {
                        string def = DefColuna(t, a, b, null);
                        if (raw.sqlite3_exec(h, "ALTER TABLE " + Q(tab) + " ADD COLUMN " + def) != 0)
                        {
                            string msg = raw.sqlite3_errmsg(h).utf8_to_string();
                            if (msg.StartsWith("no such table")) throw Mapeia(msg, tab);
                            Reconstroi(tab, defs => defs.Concat(new[] { def }).ToList());
                        }
                    }
                }
                Feito(); return;
            }
            if (acao == "ALTER" && Lexico.Up(t, i + 1) == "COLUMN")
            {
                string col = t[i + 2].T;
                string def = DefColuna(t, i + 2, t.Count, null);
                Reconstroi(tab, defs => defs.Select(d => NomeDef(d).Equals(col, StringComparison.OrdinalIgnoreCase) ? def : d).ToList());
                Feito(); return;
            }
            if (acao == "DROP")
            {
                if (Lexico.Up(t, i + 1) == "COLUMN")
                {
                    foreach (var (a, b) in Lexico.Virgulas(t, i + 2, t.Count)) Executa("ALTER TABLE " + Q(tab) + " DROP COLUMN " + Q(t[a].T));
                    Feito(); return;
                }
                if (Lexico.Up(t, i + 1) == "CONSTRAINT")
                {
                    string n = t[i + 2].T;
                    if (Consulta1("SELECT name FROM sqlite_master WHERE type = 'index' AND name = ?1 COLLATE NOCASE", tab + "__" + n) == null)
                        throw new ErroSql(3728, "'" + n + "' is not a constraint. (o stand-in só remove restrições criadas como índice)");
                    Executa("DROP INDEX " + Q(tab + "__" + n));
                    Feito(); return;
                }
            }
            throw NaoSuportado(t);
        }

        static string NomeDef(string d)
        {
            var k = Lexico.Tokens(d);
            return k.Count == 0 || Restricoes.Contains(Lexico.Up(k, 0)) ? "" : k[0].T;
        }

        static string SemDefault(string d)
        {
            int p = d.IndexOf(" DEFAULT (", StringComparison.Ordinal);
            if (p < 0) return d;
            var k = Lexico.Tokens(d.Substring(p + 9));
            int f = Lexico.Fecha(k, 0);
            return d.Substring(0, p) + d.Substring(p + 9 + k[f].Fim);
        }

        void Reconstroi(string tab, Func<List<string>, List<string>> muda)
        {
            string sql = (string)Consulta1("SELECT sql FROM sqlite_master WHERE type = 'table' AND name = ?1 COLLATE NOCASE", tab)
                ?? throw new ErroSql(4902, "Cannot find the object \"" + tab + "\" because it does not exist or you do not have permissions.");
            string nome = (string)Consulta1("SELECT name FROM sqlite_master WHERE type = 'table' AND name = ?1 COLLATE NOCASE", tab);
            var k = Lexico.Tokens(sql);
            int a = k.FindIndex(x => x.K == K.AP), f = Lexico.Fecha(k, a);
            var defs = Lexico.Virgulas(k, a + 1, f).Select(x => sql.Substring(k[x.Item1].Ini, k[x.Item2 - 1].Fim - k[x.Item1].Ini)).ToList();
            var novos = muda(defs);
            var comuns = defs.Select(NomeDef).Where(n => n != "" && novos.Any(d => NomeDef(d).Equals(n, StringComparison.OrdinalIgnoreCase))).Select(Q).ToList();
            var indices = new List<string>();
            raw.sqlite3_prepare_v2(h, "SELECT sql FROM sqlite_master WHERE type = 'index' AND sql IS NOT NULL AND tbl_name = ?1", out sqlite3_stmt st);
            using (st)
            {
                raw.sqlite3_bind_text(st, 1, nome);
                while (raw.sqlite3_step(st) == raw.SQLITE_ROW) indices.Add(raw.sqlite3_column_text(st, 0).utf8_to_string());
            }
            bool fora = nivelTran == 0;
            if (fora) { Executa("PRAGMA foreign_keys = OFF"); Executa("BEGIN"); }
            try
            {
                Executa("CREATE TABLE \"__novo\" (" + string.Join(", ", novos) + ")");
                string cols = string.Join(", ", comuns);
                Executa("INSERT INTO \"__novo\" (" + cols + ") SELECT " + cols + " FROM " + Q(nome));
                Executa("DROP TABLE " + Q(nome));
                Executa("ALTER TABLE \"__novo\" RENAME TO " + Q(nome));
                foreach (var i in indices) Executa(i);
                if (fora) Executa("COMMIT");
            }
            catch (ErroSql e)
            {
                if (fora) raw.sqlite3_exec(h, "ROLLBACK");
                throw new ErroSql(e.Numero, e.Message.Replace("__novo", nome));
            }
            finally { if (fora) Executa("PRAGMA foreign_keys = ON"); }
        }

        // ------------------------------------------------------------------ procedures
        void ExecParam(string sql, params string[] args)
        {
            raw.sqlite3_prepare_v2(h, sql, out sqlite3_stmt st);
            using (st)
            {
                for (int i = 0; i < args.Length; i++) raw.sqlite3_bind_text(st, i + 1, args[i]);
                if (raw.sqlite3_step(st) != raw.SQLITE_DONE) throw Mapeia(raw.sqlite3_errmsg(h).utf8_to_string(), sql);
            }
        }

        string[] ExisteProc(string nome)
        {
            if (Consulta1("SELECT name FROM sqlite_master WHERE name = '__procs'", "") == null) return null;
            var p = Consulta1("SELECT parametros FROM __procs WHERE nome = ?1 COLLATE NOCASE", nome);
            if (p == null) return null;
            return new[] { (string)p, (string)Consulta1("SELECT corpo FROM __procs WHERE nome = ?1 COLLATE NOCASE", nome) };
        }

        void GuardaProc(List<Tok> t, string fonte, bool alterar)
        {
            int i = 2;
            string nome = Lexico.Nome(t, ref i);
            int asp = Lexico.AchaNivel0(t, i, t.Count, "AS");
            if (asp < 0 || asp + 1 >= t.Count) throw NaoSuportado(t);
            int fimPar = Lexico.AchaNivel0(t, i, asp, "WITH");
            if (fimPar < 0) fimPar = asp;
            string pars = fimPar > i ? fonte.Substring(t[i].Ini, t[fimPar - 1].Fim - t[i].Ini).Trim() : "";
            if (pars.StartsWith("(") && pars.EndsWith(")")) pars = pars.Substring(1, pars.Length - 2);
            string corpo = fonte.Substring(t[asp + 1].Ini, t[t.Count - 1].Fim - t[asp + 1].Ini);
            // Procedures are kept as source text in the table __procs and are run statement by
            // statement on each call. Unlike SQL Server, the body is not checked at CREATE beyond
            // finding AS, so its errors appear only when it is executed.
            Executa("CREATE TABLE IF NOT EXISTS __procs(nome TEXT PRIMARY KEY COLLATE NOCASE, parametros TEXT, corpo TEXT)");
            bool existe = ExisteProc(nome) != null;
            if (existe && !alterar) throw new ErroSql(2714, "There is already an object named '" + nome + "' in the database.");
            if (!existe && alterar) throw new ErroSql(208, "Invalid object name '" + nome + "'.");
            ExecParam("INSERT OR REPLACE INTO __procs VALUES (?1, ?2, ?3)", nome, pars, corpo);
            Feito();
        }

        Dictionary<string, object> ChamaProc(string nome, List<(string Nome, object Valor, bool Saida)> args)
        {
            var r = new Dictionary<string, object>();
            nome = SemDbo(nome);
            // sp_helpfile is the only system procedure answered here; any other name must have
            // been stored in __procs.
            if (nome.Equals("sp_helpfile", StringComparison.OrdinalIgnoreCase)) { SpHelpfile(); return r; }
            var proc = ExisteProc(nome) ?? throw new ErroSql(2812, "Could not find stored procedure '" + nome + "'.");
            var pt = Lexico.Tokens(proc[0]);
            var decls = new List<(string Nome, string Tipo, int Padrao, int Fim)>();
            foreach (var (a, b) in Lexico.Virgulas(pt, 0, pt.Count))
            {
                int j = a + 1, fimTipo = b, ig = -1;
                for (int x = a + 1; x < b; x++)
                {
                    string w = Lexico.Up(pt, x);
                    if (pt[x].T == "=" && ig < 0) { ig = x; fimTipo = Math.Min(fimTipo, x); }
                    if (w == "OUTPUT" || w == "OUT" || w == "READONLY") { fimTipo = Math.Min(fimTipo, x); if (ig >= 0 && x > ig) { decls.Add((pt[a].T, TipoTexto(pt, a + 1, fimTipo), ig + 1, x)); goto proximo; } }
                }
                if (Lexico.Up(pt, a + 1) == "AS") j++;
                decls.Add((pt[a].T, TipoTexto(pt, j, fimTipo), ig < 0 ? -1 : ig + 1, b));
            proximo:;
            }
            var salvo = vars;
            bool procAnt = emProc, contagemAnt = semContagem;
            var novas = new Dictionary<string, object>();
            int pos = 0;
            foreach (var d in decls)
            {
                int idx = args.FindIndex(x => string.Equals(x.Nome, d.Nome, StringComparison.OrdinalIgnoreCase));
                if (idx < 0 && pos < args.Count && string.IsNullOrEmpty(args[pos].Nome)) idx = pos;
                pos++;
                object v;
                if (idx >= 0 && !(args[idx].Valor is Padrao)) v = args[idx].Valor == null ? null : Converte(d.Tipo, args[idx].Valor, null);
                else if (d.Padrao >= 0) v = Escalar("SELECT " + Traduz(pt, d.Padrao, d.Fim));
                else throw new ErroSql(201, "Procedure or function '" + nome + "' expects parameter '" + d.Nome + "', which was not supplied.");
                novas[d.Nome] = v;
            }
            vars = novas;
            emProc = true;
            int retorno = 0;
            try
            {
                foreach (var i in Lexico.Lote(Lexico.Tokens(proc[1]))) Exec(i, proc[1]);
            }
            catch (Retorno e) { retorno = e.Valor; }
            finally
            {
                foreach (var d in decls) { r[d.Nome] = vars.TryGetValue(d.Nome, out var v) ? v : null; r[d.Nome + "#tipo"] = d.Tipo; }
                vars = salvo;
                emProc = procAnt;
                semContagem = contagemAnt;
            }
            r["#retorno"] = retorno;
            return r;
        }

        class Padrao { }

        void ExecTexto(List<Tok> t, int i)
        {
            string varRet = null;
            if (i + 1 < t.Count && t[i].K == K.Var && t[i + 1].T == "=") { varRet = t[i].T; i += 2; }
            // EXEC of a string, a parenthesized batch or a procedure name held in a variable,
            // which SQL Server allows as dynamic SQL, is rejected here.
            if (i >= t.Count || t[i].K == K.Str || t[i].K == K.AP || t[i].K == K.Var) throw NaoSuportado(t);
            string nome = Lexico.Nome(t, ref i);
            if (!nome.Equals("sp_helpfile", StringComparison.OrdinalIgnoreCase) && ExisteProc(nome) == null)
                throw new ErroSql(2812, "Could not find stored procedure '" + nome + "'.");
            var args = new List<(string Nome, object Valor, bool Saida)>();
            var destinos = new List<(string Var, string Par, int Pos)>();
            foreach (var (a, b) in Lexico.Virgulas(t, i, t.Count))
            {
                int x = a, y = b;
                string pn = "";
                if (t[x].K == K.Var && x + 1 < y && t[x + 1].T == "=") { pn = t[x].T; x += 2; }
                bool saida = Lexico.Up(t, y - 1) == "OUTPUT" || Lexico.Up(t, y - 1) == "OUT";
                if (saida) { y--; if (t[x].K == K.Var) destinos.Add((t[x].T, pn, args.Count)); }
                object v = Lexico.Up(t, x) == "DEFAULT" ? new Padrao() : t[x].K == K.Var && y == x + 1 && saida ? (vars.TryGetValue(t[x].T, out var vv) ? vv : null)
                    : Escalar("SELECT " + Traduz(t, x, y));
                args.Add((pn, v, saida));
            }
            var r = ChamaProc(nome, args);
            foreach (var d in destinos)
            {
                string par = d.Par;
                if (par == "" && r.Keys.Where(k => !k.Contains('#')).ElementAtOrDefault(d.Pos) is string pk) par = pk;
                if (r.TryGetValue(par, out var v)) vars[d.Var] = v;
            }
            if (varRet != null) vars[varRet] = (long)(int)r["#retorno"];
        }
    }
}
