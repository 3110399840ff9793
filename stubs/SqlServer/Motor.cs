// T-SQL on SQLite for the SQL Server stand-in: splits a batch into statements, runs IF/BEGIN..END,
// transactions, USE, CREATE/DROP DATABASE, BACKUP/RESTORE, procedures and variables itself, and
// translates the rest (names, TOP, ISNULL, GETDATE, CONVERT, + on strings, ...) to SQLite.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Microsoft.Data.Sqlite;
using SQLitePCL;

namespace SqlServerStandIn
{
    public partial class Motor
    {
        readonly Conexao cx;
        SqliteConnection db;
        sqlite3 h;
        public string Banco;
        readonly string bancoLogin;
        int nivelTran;
        long idTran;
        bool semContagem, soFormato, emProc, primeiraInstr;
        long linhasAfetadas;
        Dictionary<string, object> vars = new Dictionary<string, object>();
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        public Motor(Conexao c, string banco)
        {
            cx = c;
            bancoLogin = banco;
            Abre(banco);
        }

        static string Arquivo(string nome) => Path.Combine(Program.PastaDados, nome + ".db");

        public static string NomeExistente(string nome)
        {
            foreach (var f in Directory.GetFiles(Program.PastaDados, "*.db"))
            {
                var n = Path.GetFileNameWithoutExtension(f);
                if (string.Equals(n, nome, StringComparison.OrdinalIgnoreCase)) return n;
            }
            return null;
        }

        public static void CriaBanco(string nome, bool erroSeExiste)
        {
            if (NomeExistente(nome) != null)
            {
                if (erroSeExiste) throw new ErroSql(1801, "Database '" + nome + "' already exists. Choose a different database name.");
                return;
            }
            if (nome.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0) throw new ErroSql(102, "Nome de banco inválido: " + nome);
            using var c = new SqliteConnection("Data Source=" + Arquivo(nome) + ";Pooling=False");
            c.Open();
            using var k = c.CreateCommand();
            k.CommandText = "PRAGMA user_version = 1";
            k.ExecuteNonQuery();
        }

        void Abre(string banco)
        {
            var novo = new SqliteConnection("Data Source=" + Arquivo(banco) + ";Mode=ReadWrite;Pooling=False;Default Timeout=30");
            novo.Open();
            db?.Dispose();
            db = novo;
            h = db.Handle;
            Banco = banco;
            raw.sqlite3_busy_timeout(h, 10000);
            RegistraFuncoes();
            Executa("PRAGMA foreign_keys = ON");
            Executa(@"CREATE TEMP TABLE __sysdatabases(name TEXT COLLATE NOCASE, dbid INTEGER, database_id INTEGER, filename TEXT,
                crdate datetime, state INTEGER, state_desc TEXT, compatibility_level INTEGER, cmptlevel INTEGER)");
            Executa(@"CREATE TEMP VIEW INFORMATION_SCHEMA_TABLES AS SELECT tsql_dbname() AS TABLE_CATALOG, 'dbo' AS TABLE_SCHEMA,
                m.name COLLATE NOCASE AS TABLE_NAME, CASE m.type WHEN 'view' THEN 'VIEW' ELSE 'BASE TABLE' END AS TABLE_TYPE
                FROM main.sqlite_master m WHERE m.type IN ('table','view') AND substr(m.name,1,2) <> '__' AND m.name NOT LIKE 'sqlite%'");
            Executa(@"CREATE TEMP VIEW INFORMATION_SCHEMA_COLUMNS AS SELECT tsql_dbname() AS TABLE_CATALOG, 'dbo' AS TABLE_SCHEMA,
                m.name COLLATE NOCASE AS TABLE_NAME, p.name COLLATE NOCASE AS COLUMN_NAME, p.cid + 1 AS ORDINAL_POSITION,
                p.dflt_value AS COLUMN_DEFAULT, CASE WHEN p.""notnull"" OR p.pk THEN 'NO' ELSE 'YES' END AS IS_NULLABLE,
                tsql_basetype(p.type) AS DATA_TYPE, tsql_typelen(p.type) AS CHARACTER_MAXIMUM_LENGTH
                FROM main.sqlite_master m JOIN pragma_table_info(m.name, 'main') p
                WHERE m.type IN ('table','view') AND substr(m.name,1,2) <> '__' AND m.name NOT LIKE 'sqlite%'");
            Executa(@"CREATE TEMP VIEW __sysobjects AS SELECT m.name COLLATE NOCASE AS name, tsql_object_id(m.name) AS id, tsql_object_id(m.name) AS object_id,
                CASE m.type WHEN 'table' THEN 'U' WHEN 'view' THEN 'V' ELSE 'K' END AS xtype,
                CASE m.type WHEN 'table' THEN 'U' WHEN 'view' THEN 'V' ELSE 'K' END AS type, 1 AS schema_id, 1 AS uid
                FROM main.sqlite_master m WHERE substr(m.name,1,2) <> '__' AND m.name NOT LIKE 'sqlite%'");
            Executa(@"CREATE TEMP VIEW __syscolumns AS SELECT tsql_object_id(m.name) AS object_id, p.name COLLATE NOCASE AS name, p.cid + 1 AS column_id
                FROM main.sqlite_master m JOIN pragma_table_info(m.name, 'main') p
                WHERE m.type IN ('table','view') AND substr(m.name,1,2) <> '__' AND m.name NOT LIKE 'sqlite%'");
        }

        public void Interrompe() => raw.sqlite3_interrupt(h);

        public void Fecha() { db?.Dispose(); db = null; }

        public void Reinicia()
        {
            if (nivelTran > 0) { Executa("ROLLBACK"); nivelTran = 0; }
            if (!string.Equals(Banco, bancoLogin, StringComparison.OrdinalIgnoreCase) && NomeExistente(bancoLogin) != null) Abre(bancoLogin);
            vars.Clear(); semContagem = false; soFormato = false; identidadeLigada = null;
        }

        void Executa(string sql)
        {
            if (raw.sqlite3_exec(h, sql) != 0) throw Mapeia(raw.sqlite3_errmsg(h).utf8_to_string(), sql);
        }

        // ---------------------------------------------------------------- batches
        public void ExecutaLote(string sql, List<Parametro> pars, bool rpc, string decls = null, int ordinal0 = 0)
        {
            vars = new Dictionary<string, object>();
            if (pars != null) foreach (var p in pars) vars[Arroba(p.Nome)] = p.Valor;
            emProc = rpc;
            int retorno = 0;
            try
            {
                var toks = Lexico.Tokens(sql);
                var lista = Lexico.Lote(toks);
                primeiraInstr = true;
                try { foreach (var i in lista) { Exec(i, sql); primeiraInstr = false; } }
                catch (Retorno r) { retorno = r.Valor; }
                if (!rpc) { cx.Done(0xFD, 0, 0, 0); return; }
                cx.Byte(0x79); cx.Int(retorno);
                // output parameters of sp_executesql, typed by the @params declarations
                var tipos = new Dictionary<string, string>();
                var dt = Lexico.Tokens(decls ?? "");
                foreach (var (a, b) in Lexico.Virgulas(dt, 0, dt.Count))
                {
                    int f = b;
                    while (f > a + 1 && (Lexico.Up(dt, f - 1) == "OUTPUT" || Lexico.Up(dt, f - 1) == "OUT")) f--;
                    tipos[dt[a].T] = TipoTexto(dt, a + 1, f);
                }
                for (int k = 0; k < pars.Count; k++)
                    if (pars[k].Saida) EscreveRetorno(ordinal0 + k, pars[k].Original, vars[Arroba(pars[k].Nome)], tipos.TryGetValue(Arroba(pars[k].Nome), out var tp) ? tp : null);
                cx.Done(0xFE, 0, 0, 0);
            }
            catch (ErroSql e) { FalhaLote(e, rpc); }
            catch (Exception e) { FalhaLote(Mapeia(e.Message, null), rpc); }
        }

        void FalhaLote(ErroSql e, bool rpc)
        {
            cx.Erro(e.Numero, 16, e.Message);
            cx.Done(rpc ? (byte)0xFE : (byte)0xFD, 2, 0, 0);
        }

        public void ExecutaRpc(string proc, List<Parametro> pars)
        {
            if (proc.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase) && pars.Count > 0)
            {
                string sql = pars[0].Valor as string ?? "";
                int pula = pars.Count >= 2 && (pars[1].Nome == "" || pars[1].Nome == "@params") ? 2 : 1;
                ExecutaLote(sql, pars.Skip(pula).ToList(), true, pula == 2 ? pars[1].Valor as string : null, pula);
                return;
            }
            emProc = true;
            try
            {
                var saida = ChamaProc(proc, pars.Select(p => (p.Nome == "" ? "" : Arroba(p.Nome), (object)p.Valor, p.Saida)).ToList());
                int ord = 0;
                foreach (var p in pars)
                {
                    if (p.Saida) EscreveRetorno(ord, p.Original, saida.TryGetValue(Arroba(p.Nome), out var v) ? v : null, saida.TryGetValue(Arroba(p.Nome) + "#tipo", out var tp) ? (string)tp : null);
                    ord++;
                }
                cx.Byte(0x79); cx.Int(saida.TryGetValue("#retorno", out var rv) ? Convert.ToInt32(rv) : 0);
                cx.Done(0xFE, 0, 0, 0);
            }
            catch (ErroSql e) { FalhaLote(e, true); }
            catch (Exception e) { FalhaLote(Mapeia(e.Message, null), true); }
        }

        static string Arroba(string n) => n.StartsWith("@") ? n : "@" + n;

        void EscreveRetorno(int ord, string nome, object valor, string decl)
        {
            var col = Coluna.DeDecl(nome, decl) ?? Coluna.Infere(nome, new List<object[]> { new[] { valor } }, 0);
            long inicio = cx.Saida.Length;
            try
            {
                cx.Byte(0xAC); cx.UShort(ord); cx.BVarChar(nome.StartsWith("@") ? nome : "@" + nome); cx.Byte(1);
                col.Meta(cx, false);
                col.Valor(cx, valor);
            }
            catch (Exception) { cx.Saida.SetLength(inicio); throw; }
        }

        class Retorno : Exception { public int Valor; }

        // ---------------------------------------------------------------- statements
        void Exec(Instr s, string fonte)
        {
            switch (s.Tipo)
            {
                case 'B': foreach (var i in s.Bloco) Exec(i, fonte); break;
                case 'I':
                    if (Condicao(s.T)) Exec(s.Corpo, fonte);
                    else if (s.Senao != null) Exec(s.Senao, fonte);
                    break;
                default:
                    string texto = fonte.Substring(s.T[0].Ini, s.T[s.T.Count - 1].Fim - s.T[0].Ini);
                    try { Simples(s.T, texto, fonte); }
                    catch (ErroSql e) when (e.Numero >= 50000 || e.Numero == 102 || e.Numero == 208 || e.Numero == 207 || e.Numero == 2812 || e.Numero == 195 || e.Numero == 137)
                    {
                        if (e.Message.Contains("[statement:")) throw;
                        throw new ErroSql(e.Numero, e.Message + " [statement: " + texto.Trim() + "]");
                    }
                    break;
            }
        }

        bool Condicao(List<Tok> t)
        {
            var v = Escalar("SELECT CASE WHEN " + Traduz(t, 0, t.Count) + " THEN 1 ELSE 0 END");
            return Convert.ToInt64(v) == 1;
        }

        object Escalar(string sql)
        {
            var linhas = Roda(sql, out _, out _);
            return linhas.Count > 0 && linhas[0].Length > 0 ? linhas[0][0] : null;
        }

        void Simples(List<Tok> t, string texto, string fonte)
        {
            string u0 = Lexico.Up(t, 0), u1 = Lexico.Up(t, 1);
            switch (u0)
            {
                case "SELECT":
                    if (t.Count > 2 && t[1].K == K.Var && t[2].T == "=") { AtribuiSelect(t); return; }
                    Consulta(t); return;
                case "WITH": Consulta(t); return;
                case "INSERT":
                    Dml(Traduz(t, 0, t.Count), 0xC3, true, VerificaIdentidade(t, u1 == "INTO" ? 2 : 1)); return;
                case "UPDATE": case "DELETE":
                    Dml(Traduz(t, 0, t.Count), u0 == "UPDATE" ? 0xC5 : 0xC4); return;
                case "TRUNCATE":
                    Dml("DELETE FROM " + Traduz(t, 2, t.Count), 0xC4, false); return;
                case "CREATE": Cria(t, fonte); return;
                case "ALTER": Altera(t, fonte); return;
                case "DROP": Remove(t); return;
                case "USE": Usa(Lexico.Nome(t, 1)); return;
                case "EXEC": case "EXECUTE": ExecTexto(t, 1); return;
                case "BEGIN": if (u1 == "TRAN" || u1 == "TRANSACTION") { IniciaTransacao(); Feito(); return; } break;
                case "COMMIT": Finaliza(true); Feito(); return;
                case "ROLLBACK": Finaliza(false); Feito(); return;
                case "SET": Set(t); return;
                case "DECLARE": Declara(t); return;
                case "PRINT": return;
                case "GO": return;
                case "RETURN":
                    throw new Retorno { Valor = t.Count > 1 ? Convert.ToInt32(Escalar("SELECT " + Traduz(t, 1, t.Count))) : 0 };
                case "BACKUP": Backup(t); return;
                case "RESTORE": Restaura(t); return;
            }
            if (primeiraInstr && (t[0].K == K.Pal || t[0].K == K.Id) && !Lexico.Inicio.Contains(u0)) { ExecTexto(t, 0); return; }
            throw new ErroSql(50000, "Instrução não suportada pelo stand-in: " + texto.Trim());
        }

        // ---------------------------------------------------------------- results
        List<object[]> Roda(string sql, out string[] nomes, out string[] decls, bool porNome = false)
        {
            var st = Prepara(sql);
            try
            {
                int n = raw.sqlite3_column_count(st);
                nomes = new string[n]; decls = new string[n];
                for (int i = 0; i < n; i++)
                {
                    nomes[i] = raw.sqlite3_column_name(st, i).utf8_to_string();
                    decls[i] = raw.sqlite3_column_decltype(st, i).utf8_to_string();
                }
                var linhas = new List<object[]>();
                while (true)
                {
                    int rc = raw.sqlite3_step(st);
                    if (rc == raw.SQLITE_DONE) break;
                    if (rc != raw.SQLITE_ROW) throw Mapeia(raw.sqlite3_errmsg(h).utf8_to_string(), sql);
                    var l = new object[n];
                    for (int i = 0; i < n; i++)
                    {
                        switch (raw.sqlite3_column_type(st, i))
                        {
                            case raw.SQLITE_INTEGER: l[i] = raw.sqlite3_column_int64(st, i); break;
                            case raw.SQLITE_FLOAT: l[i] = raw.sqlite3_column_double(st, i); break;
                            case raw.SQLITE_TEXT: l[i] = raw.sqlite3_column_text(st, i).utf8_to_string(); break;
                            case raw.SQLITE_BLOB: l[i] = raw.sqlite3_column_blob(st, i).ToArray(); break;
                        }
                    }
                    linhas.Add(l);
                }
                return linhas;
            }
            finally { st.Dispose(); }
        }

        sqlite3_stmt Prepara(string sql)
        {
            if (sql.Contains("__sysdatabases")) AtualizaSysDatabases();
            if (raw.sqlite3_prepare_v2(h, sql, out sqlite3_stmt st, out string resto) != 0)
                throw Mapeia(raw.sqlite3_errmsg(h).utf8_to_string(), sql);
            if (st == null || st.IsInvalid) throw new ErroSql(50000, "Instrução vazia");
            if (!string.IsNullOrWhiteSpace(resto)) { st.Dispose(); throw new ErroSql(102, "Incorrect syntax: mais de uma instrução [SQLite: " + sql + "]"); }
            int np = raw.sqlite3_bind_parameter_count(st);
            for (int i = 1; i <= np; i++)
            {
                string nome = raw.sqlite3_bind_parameter_name(st, i).utf8_to_string();
                if (!vars.TryGetValue(nome.ToLowerInvariant(), out object v))
                {
                    st.Dispose();
                    throw new ErroSql(137, "Must declare the scalar variable \"" + nome + "\".");
                }
                switch (v)
                {
                    case null: case DBNull _: raw.sqlite3_bind_null(st, i); break;
                    case long l: raw.sqlite3_bind_int64(st, i, l); break;
                    case int n: raw.sqlite3_bind_int64(st, i, n); break;
                    case double d: raw.sqlite3_bind_double(st, i, d); break;
                    case byte[] b: raw.sqlite3_bind_blob(st, i, b); break;
                    default: raw.sqlite3_bind_text(st, i, Convert.ToString(v, Inv)); break;
                }
            }
            return st;
        }

        void AtualizaSysDatabases()
        {
            Executa("DELETE FROM temp.__sysdatabases");
            int id = 5; // 1 to 4 are the system databases; only master exists here
            foreach (var f in Directory.GetFiles(Program.PastaDados, "*.db").OrderBy(x => x))
            {
                var n = Path.GetFileNameWithoutExtension(f);
                int k = n.Equals("master", StringComparison.OrdinalIgnoreCase) ? 1 : id++;
                Executa(string.Format("INSERT INTO temp.__sysdatabases VALUES({0},{1},{1},{2},'{3}',0,'ONLINE',150,150)", Lit(n), k, Lit(f), TextoData(File.GetCreationTime(f))));
            }
        }

        void Consulta(List<Tok> t)
        {
            string sql = Traduz(t, 0, t.Count);
            var linhas = Roda(sql, out var nomes, out var decls);
            var itens = Lexico.ItensSelect(t);
            var cols = new Coluna[nomes.Length];
            for (int i = 0; i < nomes.Length; i++)
            {
                string nome = nomes[i];
                bool identidade = false;
                if (itens != null && itens.Count == nomes.Length)
                {
                    var it = itens[i];
                    if (!it.ComAlias && !it.Simples) nome = "";
                    identidade = it.Identidade;
                }
                cols[i] = identidade ? new Coluna { Nome = nome, Tipo = 'd', P = 38, S = 0 } : Coluna.DeDecl(nome, decls[i]) ?? Coluna.Infere(nome, linhas, i);
                cols[i].AjustaMax(linhas, i);
            }
            if (soFormato) linhas.Clear();
            EscreveResultado(cols, linhas);
        }

        void EscreveResultado(Coluna[] cols, List<object[]> linhas)
        {
            long inicio = cx.Saida.Length;
            try
            {
                cx.Byte(0x81); cx.UShort(cols.Length);
                foreach (var c in cols) c.Meta(cx, true);
                foreach (var l in linhas)
                {
                    cx.Byte(0xD1);
                    for (int i = 0; i < cols.Length; i++) cols[i].Valor(cx, l[i]);
                }
            }
            catch (Exception) { cx.Saida.SetLength(inicio); throw; }   // a value it can't encode is an error, never half a result
            linhasAfetadas = linhas.Count;
            cx.Done(emProc ? (byte)0xFF : (byte)0xFD, 0x01 | (semContagem ? 0 : 0x10), 0xC1, linhas.Count);
        }

        void Dml(string sql, int cmd, bool conta = true, string tabela = null)
        {
            var st = Prepara(sql);
            try
            {
                int rc;
                while ((rc = raw.sqlite3_step(st)) == raw.SQLITE_ROW) { }
                if (rc != raw.SQLITE_DONE) throw Mapeia(raw.sqlite3_errmsg(h).utf8_to_string(), sql);
            }
            finally { st.Dispose(); }
            linhasAfetadas = raw.sqlite3_changes(h);
            if (tabela != null && linhasAfetadas > 0
                && Consulta1("SELECT name FROM sqlite_master WHERE name = ?1 COLLATE NOCASE AND sql LIKE '%AUTOINCREMENT%'", tabela) != null)
                ultimaIdentidade = raw.sqlite3_last_insert_rowid(h);
            cx.Done(emProc ? (byte)0xFF : (byte)0xFD, 0x01 | (semContagem || !conta ? 0 : 0x10), cmd, linhasAfetadas);
        }

        long? ultimaIdentidade;

        void Feito() => cx.Done(emProc ? (byte)0xFF : (byte)0xFD, 0x01, 0, 0);

        // ---------------------------------------------------------------- variables, SET
        void Declara(List<Tok> t)
        {
            foreach (var (a, b) in Lexico.Virgulas(t, 1, t.Count))
            {
                string nome = t[a].T;
                int ig = -1;
                for (int j = a; j < b; j++) if (t[j].T == "=" ) { ig = j; break; }
                vars[nome] = ig < 0 ? null : Escalar("SELECT " + Traduz(t, ig + 1, b));
            }
        }

        void Set(List<Tok> t)
        {
            if (t.Count > 1 && t[1].K == K.Var)
            {
                if (t.Count < 4 || t[2].T != "=") throw new ErroSql(102, "Incorrect syntax near '" + t[1].T + "'.");
                vars[t[1].T] = Escalar("SELECT " + Traduz(t, 3, t.Count));
                return;
            }
            string op = Lexico.Up(t, 1), val = Lexico.Up(t, t.Count - 1);
            switch (op)
            {
                case "NOCOUNT": semContagem = val == "ON"; return;
                case "FMTONLY": soFormato = val == "ON"; return;
                case "IMPLICIT_TRANSACTIONS": if (val == "OFF") return; break;
                case "NO_BROWSETABLE": case "ANSI_NULLS": case "ANSI_PADDING": case "ANSI_WARNINGS": case "ANSI_NULL_DFLT_ON":
                case "QUOTED_IDENTIFIER": case "ARITHABORT": case "CONCAT_NULL_YIELDS_NULL": case "NUMERIC_ROUNDABORT":
                case "DATEFORMAT": case "LANGUAGE": case "TEXTSIZE": case "TRANSACTION": case "XACT_ABORT": case "DEADLOCK_PRIORITY":
                case "IDENTITY_INSERT": IdentityInsert(t, val == "ON"); return;
                case "LOCK_TIMEOUT": case "ROWCOUNT": case "DATEFIRST": case "CURSOR_CLOSE_ON_COMMIT":
                case "STATISTICS": case "SHOWPLAN_ALL": case "NOEXEC": case "PARSEONLY":
                    if ((op == "SHOWPLAN_ALL" || op == "NOEXEC" || op == "PARSEONLY") && val == "ON") break;
                    return;
            }
            throw new ErroSql(50000, "SET não suportado pelo stand-in: " + string.Join(" ", t.Select(x => x.T)));
        }

        void AtribuiSelect(List<Tok> t)
        {
            // SELECT @a = expr, @b = expr [FROM ...]
            int fim = t.Count;
            int from = Lexico.AchaNivel0(t, 1, t.Count, "FROM");
            var alvo = new List<string>();
            var exprs = new List<string>();
            foreach (var (a, b) in Lexico.Virgulas(t, 1, from < 0 ? fim : from))
            {
                if (t[a].K != K.Var || t[a + 1].T != "=") throw new ErroSql(141, "A SELECT statement that assigns a value to a variable must not be combined with data-retrieval operations.");
                alvo.Add(t[a].T); exprs.Add(Traduz(t, a + 2, b));
            }
            string sql = "SELECT " + string.Join(", ", exprs) + (from < 0 ? "" : " " + Traduz(t, from, fim));
            var linhas = Roda(sql, out _, out _);
            if (linhas.Count > 0) for (int i = 0; i < alvo.Count; i++) vars[alvo[i]] = linhas[linhas.Count - 1][i];
        }

        // ---------------------------------------------------------------- identity columns
        (string Banco, string Tabela)? identidadeLigada;   // SET IDENTITY_INSERT ... ON of this session

        /// <summary>Name of the identity column of a table (the stand-in makes it INTEGER PRIMARY KEY AUTOINCREMENT).</summary>
        string ColunaIdentidade(string tab) => (string)Consulta1(@"SELECT p.name FROM (SELECT name, sql FROM sqlite_master UNION ALL SELECT name, sql FROM sqlite_temp_master) m
            JOIN pragma_table_info(m.name) p WHERE m.name = ?1 COLLATE NOCASE AND m.sql LIKE '%AUTOINCREMENT%' AND p.pk = 1", tab);

        void IdentityInsert(List<Tok> t, bool liga)
        {
            string tab = Lexico.Nome(t, 2);
            string nome = (string)Consulta1("SELECT name FROM sqlite_master WHERE type = 'table' AND name = ?1 COLLATE NOCASE UNION ALL SELECT name FROM sqlite_temp_master WHERE name = ?1 COLLATE NOCASE", tab)
                ?? throw new ErroSql(208, "Invalid object name '" + tab + "'.");
            if (ColunaIdentidade(nome) == null) throw new ErroSql(8106, "Table '" + nome + "' does not have the identity property. Cannot perform SET operation.");
            bool esta = identidadeLigada is var (b, n) && b == Banco && n.Equals(nome, StringComparison.OrdinalIgnoreCase);
            if (liga && identidadeLigada != null && !esta)
                throw new ErroSql(8107, "IDENTITY_INSERT is already ON for table '" + identidadeLigada.Value.Banco + ".dbo." + identidadeLigada.Value.Tabela + "'. Cannot perform SET operation for table '" + nome + "'.");
            if (liga) identidadeLigada = (Banco, nome);
            else if (esta) identidadeLigada = null;
        }

        /// <summary>INSERT into a table with an identity column: an explicit value only with a column list and
        /// IDENTITY_INSERT ON (then it must be given), as SQL Server; returns the table name.</summary>
        string VerificaIdentidade(List<Tok> t, int i)
        {
            string tab = Lexico.Nome(t, ref i);
            string col = ColunaIdentidade(tab);
            if (col == null) return tab;
            bool ligada = identidadeLigada is var (b, n) && b == Banco && n.Equals(tab, StringComparison.OrdinalIgnoreCase);
            if (i < t.Count && t[i].K == K.AP)
            {
                bool explicita = Lexico.Virgulas(t, i + 1, Lexico.Fecha(t, i)).Any(x => t[x.Item1].T.Equals(col, StringComparison.OrdinalIgnoreCase));
                if (explicita && !ligada) throw new ErroSql(544, "Cannot insert explicit value for identity column in table '" + tab + "' when IDENTITY_INSERT is set to OFF.");
                if (!explicita && ligada) throw new ErroSql(545, "Explicit value must be specified for identity column in table '" + tab + "' either when IDENTITY_INSERT is set to ON or when a replication user is inserting into a NOT FOR REPLICATION identity column.");
            }
            else if (Lexico.Up(t, i) == "VALUES" && i + 1 < t.Count && t[i + 1].K == K.AP
                && Lexico.Virgulas(t, i + 2, Lexico.Fecha(t, i + 1)).Count == Convert.ToInt32(Consulta1("SELECT count(*) FROM pragma_table_info(?1)", tab)))
                throw new ErroSql(8101, "An explicit value for the identity column in table '" + tab + "' can only be specified when a column list is used and IDENTITY_INSERT is ON.");
            return tab;
        }

        // ---------------------------------------------------------------- transactions
        public void IniciaTransacao()
        {
            if (nivelTran == 0)
            {
                Executa("BEGIN IMMEDIATE");
                idTran++;
                cx.EnvTransacao(8, idTran);
            }
            nivelTran++;
        }

        public void Finaliza(bool confirma)
        {
            if (nivelTran == 0)
                throw confirma ? new ErroSql(3902, "The COMMIT TRANSACTION request has no corresponding BEGIN TRANSACTION.")
                               : new ErroSql(3903, "The ROLLBACK TRANSACTION request has no corresponding BEGIN TRANSACTION.");
            if (confirma && nivelTran > 1) { nivelTran--; return; }
            Executa(confirma ? "COMMIT" : "ROLLBACK");
            nivelTran = 0;
            cx.EnvTransacao(confirma ? 9 : 10, idTran);
        }

        // ---------------------------------------------------------------- databases
        void Usa(string nome)
        {
            string n = NomeExistente(nome) ?? throw new ErroSql(911, "Database '" + nome + "' does not exist. Make sure that the name is entered correctly.");
            if (nivelTran > 0) throw new ErroSql(50000, "USE dentro de uma transação não é suportado pelo stand-in.");
            string velho = Banco;
            Abre(n);
            cx.EnvBanco(n, velho);
        }

        void Backup(List<Tok> t)
        {
            // BACKUP DATABASE name TO DISK = 'file' [WITH ...]
            if (Lexico.Up(t, 1) != "DATABASE" || Lexico.Up(t, 3) != "TO" || Lexico.Up(t, 4) != "DISK")
                throw new ErroSql(50000, "BACKUP não suportado pelo stand-in: " + string.Join(" ", t.Select(x => x.T)));
            string nome = ValorTexto(t[2]);
            string arq = Caminho(ValorTexto(t[6]));
            string n = NomeExistente(nome) ?? throw new ErroSql(911, "Database '" + nome + "' does not exist. Make sure that the name is entered correctly.");
            using (var origem = new SqliteConnection("Data Source=" + Arquivo(n) + ";Mode=ReadOnly;Pooling=False"))
            using (var destino = new SqliteConnection("Data Source=" + arq + ";Pooling=False"))
            {
                origem.Open();
                try { destino.Open(); }
                catch (Exception e) { throw new ErroSql(3201, "Cannot open backup device '" + arq + "'. " + e.Message); }
                origem.BackupDatabase(destino);
            }
            Feito();
        }

        void Restaura(List<Tok> t)
        {
            // RESTORE VERIFYONLY FROM DISK = 'file' | RESTORE DATABASE name FROM DISK = 'file' [WITH ...]
            bool verifica = Lexico.Up(t, 1) == "VERIFYONLY";
            int d = verifica ? 2 : 3;
            if ((!verifica && Lexico.Up(t, 1) != "DATABASE") || Lexico.Up(t, d) != "FROM" || Lexico.Up(t, d + 1) != "DISK")
                throw new ErroSql(50000, "RESTORE não suportado pelo stand-in: " + string.Join(" ", t.Select(x => x.T)));
            string arq = Caminho(ValorTexto(t[d + 3]));
            bool valido = false;
            try
            {
                var cab = new byte[16];
                using (var f = File.OpenRead(arq)) valido = f.Read(cab, 0, 16) == 16 && Encoding.ASCII.GetString(cab, 0, 15) == "SQLite format 3";
            }
            catch (Exception e) { throw new ErroSql(3201, "Cannot open backup device '" + arq + "'. Operating system error: " + e.Message); }
            if (!valido) throw new ErroSql(3241, "The media family on device '" + arq + "' is incorrectly formed. SQL Server cannot process this media family.");
            if (!verifica)
            {
                string nome = ValorTexto(t[2]);
                if (string.Equals(nome, Banco, StringComparison.OrdinalIgnoreCase)) throw new ErroSql(3102, "RESTORE cannot process database '" + nome + "' because it is in use by this session.");
                using var origem = new SqliteConnection("Data Source=" + arq + ";Mode=ReadOnly;Pooling=False");
                using var destino = new SqliteConnection("Data Source=" + Arquivo(NomeExistente(nome) ?? nome) + ";Pooling=False");
                origem.Open(); destino.Open();
                origem.BackupDatabase(destino);
            }
            Feito();
        }

        static string Caminho(string p) => p.Replace('\\', '/');

        string ValorTexto(Tok k)
        {
            if (k.K == K.Var)
            {
                if (!vars.TryGetValue(k.T, out var v)) throw new ErroSql(137, "Must declare the scalar variable \"" + k.T + "\".");
                return Convert.ToString(v, Inv);
            }
            return k.T;
        }

        void SpHelpfile()
        {
            var sql = string.Format("SELECT '{0}' AS name, 1 AS fileid, '{1}' AS filename, 'PRIMARY' AS filegroup, '{2} KB' AS size, 'Unlimited' AS maxsize, '10%' AS growth, 'data only' AS usage",
                Banco.Replace("'", "''"), Arquivo(Banco).Replace("'", "''"), new FileInfo(Arquivo(Banco)).Length / 1024);
            var linhas = Roda(sql, out var nomes, out _);
            EscreveResultado(nomes.Select((n, i) => Coluna.Infere(n, linhas, i)).ToArray(), linhas);
        }

        // ---------------------------------------------------------------- errors
        ErroSql Mapeia(string msg, string sql)
        {
            var m = System.Text.RegularExpressions.Regex.Match(msg, @"^\[\[(\d+)\]\] ");
            if (m.Success) return new ErroSql(int.Parse(m.Groups[1].Value), msg.Substring(m.Length));
            string Depois(string p) => msg.Substring(msg.IndexOf(p) + p.Length).Trim();
            if (msg.StartsWith("no such table:")) return new ErroSql(208, "Invalid object name '" + Depois("no such table:").Replace("main.", "") + "'.");
            if (msg.StartsWith("no such column:")) return new ErroSql(207, "Invalid column name '" + Depois("no such column:") + "'.");
            if (msg.StartsWith("UNIQUE constraint failed")) return new ErroSql(2627, "Violation of PRIMARY KEY constraint. Cannot insert duplicate key (" + Depois("failed:") + ").");
            if (msg.StartsWith("NOT NULL constraint failed"))
            {
                var c = Depois("failed:").Split('.');
                return new ErroSql(515, "Cannot insert the value NULL into column '" + c.Last() + "', table '" + c[0] + "'; column does not allow nulls.");
            }
            if (msg.StartsWith("FOREIGN KEY constraint failed")) return new ErroSql(547, "The statement conflicted with a FOREIGN KEY constraint.");
            if (msg.StartsWith("CHECK constraint failed")) return new ErroSql(547, "The statement conflicted with the CHECK constraint (" + Depois("failed:") + ").");
            if (msg.Contains("already exists")) return new ErroSql(2714, "There is already an object named " + msg + " in the database.");
            if (msg.Contains("syntax error") || msg.Contains("incomplete input")) return new ErroSql(102, "Incorrect syntax: " + msg + " [SQLite: " + sql + "]");
            if (msg.StartsWith("no such function:")) return new ErroSql(195, "'" + Depois("no such function:") + "' is not a recognized built-in function name. [SQLite: " + sql + "]");
            if (msg.Contains("database is locked")) return new ErroSql(1222, "Lock request time out period exceeded.");
            return new ErroSql(50000, msg + (sql == null ? "" : " [SQLite: " + sql + "]"));
        }
    }
}
