using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Alnolor.Componentes;
using Alnolor.MIT.Comuns;
using Xunit;

namespace UpdateDB.Tests
{
    /// <summary>
    /// Atualização dos bancos pelo UpdateDB.exe (frMainUpdate), numa cópia do programa com o seu próprio arquivo
    /// de lojas, no SQL Server indicado por MIT_SQL_SERVER (padrão 127.0.0.1,1433). Os bancos são criados pelos
    /// scripts de criação e ficam numa versão anterior à dos scripts de atualização.
    /// </summary>
    public class frMainUpdateTests
    {
        private const string VERSAO_ANTIGA = "7.0.90";
        private const string VERSAO_SCRIPT = "7.0.97";

        private static string Servidor
        {
            get
            {
                string servidor = Environment.GetEnvironmentVariable("MIT_SQL_SERVER");
                return string.IsNullOrEmpty(servidor) ? "127.0.0.1,1433" : servidor;
            }
        }

        private static readonly string PastaTeste = Path.GetDirectoryName(new Uri(typeof(frMainUpdateTests).Assembly.CodeBase).LocalPath);

        private static readonly string PastaScripts = Path.Combine(PastaTeste, "Scripts");

        private static string Conexao(string banco)
        {
            return string.Format("Data Source={0};Initial Catalog={1};User ID=sa;Password=mit", Servidor, banco);
        }

        /// <summary>
        /// Cria o banco pelo script de criação, deixa-o na versão informada e devolve a configuração (BD.XML)
        /// </summary>
        private static string CriaBanco(string script, string banco, string versao)
        {
            using (ScriptExec criacao = new ScriptExec())
            {
                criacao.ArquivoScript = Path.Combine(PastaScripts, script);
                criacao.StrConexao = Conexao("master");
                criacao.Banco = banco;
                Assert.True(criacao.Run(), criacao.LastException?.Message);
            }
            using (SqlConnection cnx = new SqlConnection(Conexao(banco)))
            using (SqlCommand cmd = new SqlCommand("UPDATE tbUpdConfigura SET CFU_VERSAO = @versao WHERE CFU_TIPO = 'BD'", cnx))
            {
                cmd.Parameters.AddWithValue("@versao", versao);
                cnx.Open();
                cmd.ExecuteNonQuery();
            }
            InfoBanco info = new InfoBanco();
            info.InicializaSemBdSql(Conexao(banco));
            return info.SalvaAsString(true);
        }

        /// <summary>
        /// Versão e sequencial da linha de versão (o script apaga e insere a linha: o sequencial muda a cada execução)
        /// </summary>
        private static string Versao(string banco)
        {
            using (SqlConnection cnx = new SqlConnection(Conexao(banco)))
            using (SqlCommand cmd = new SqlCommand("SELECT TOP 1 CFU_VERSAO + '#' + CAST(CFU_SEQUENCIAL AS varchar(20)) FROM tbUpdConfigura WHERE CFU_TIPO = 'BD' ORDER BY CFU_SEQUENCIAL DESC", cnx))
            {
                cnx.Open();
                return Convert.ToString(cmd.ExecuteScalar());
            }
        }

        /// <summary>
        /// Pasta do sistema: cópia do UpdateDB.exe com as suas bibliotecas e scripts (o de loja pode vir trocado),
        /// a pasta LOG e o arquivo de lojas com as lojas (código -> banco) e o banco global
        /// </summary>
        private static string CriaPastaSistema(string prefixo, string scriptLoja, params int[] codigos)
        {
            return CriaPastaSistema(prefixo, scriptLoja, codigos.ToDictionary(c => c, c => CriaBanco("MITMANAGER.sql", prefixo + "_" + c, VERSAO_ANTIGA)));
        }

        private static string CriaPastaSistema(string prefixo, string scriptLoja, Dictionary<int, string> lojas)
        {
            string pasta = Path.Combine(Path.GetTempPath(), "MitAtualiza_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(pasta, "Scripts"));
            Directory.CreateDirectory(Path.Combine(pasta, "LOG"));
            foreach (string arquivo in Directory.GetFiles(PastaTeste))
                File.Copy(arquivo, Path.Combine(pasta, Path.GetFileName(arquivo)));
            foreach (string arquivo in Directory.GetFiles(PastaScripts))
                File.Copy(arquivo, Path.Combine(pasta, "Scripts", Path.GetFileName(arquivo)));
            if (scriptLoja != null)
                File.WriteAllText(Path.Combine(pasta, "Scripts", "ATUALIZAR.SQL"), scriptLoja);

            // como o Lojas.Salva grava (o arquivo de lojas fica na pasta do programa)
            using (DataSet ds = new DataSet("Lojas"))
            {
                DataTable tabela = ds.Tables.Add("Loja");
                tabela.Columns.Add("Codigo", typeof(int));
                tabela.Columns.Add("Nome", typeof(string));
                tabela.Columns.Add("Configuracao", typeof(string));
                foreach (var loja in lojas)
                    tabela.Rows.Add(loja.Key, "Loja " + loja.Key, loja.Value);
                tabela.Rows.Add(Lojas.CODIGO_LOJA_GLOBAL, "MIT7_CENTRAL", CriaBanco("MITMANAGER_GLOBAL.SQL", prefixo + "_G", VERSAO_ANTIGA));
                ds.WriteXml(Path.Combine(pasta, Lojas.NOME_ARQUIVO_LOJAS), XmlWriteMode.WriteSchema);
            }
            return pasta;
        }

        /// <summary>
        /// Roda o UpdateDB.exe na pasta do sistema; devolve se ele terminou sozinho no tempo dado
        /// (com erro ele fica no aviso, que aqui ninguém fecha, e é encerrado)
        /// </summary>
        private static bool Executa(string pasta, int segundos)
        {
            ProcessStartInfo inicio = new ProcessStartInfo("mono", "UpdateDB.exe") { WorkingDirectory = pasta, UseShellExecute = false };
            using (Process processo = Process.Start(inicio))
            {
                if (processo.WaitForExit(segundos * 1000))
                    return true;
                processo.Kill();
                return false;
            }
        }

        [Fact]
        public void AtualizaLojasEGlobalEPulaOsJaAtualizados()
        {
            string prefixo = "MIT_UPD_" + DateTime.Now.ToString("HHmmssfff");
            string pasta = CriaPastaSistema(prefixo, null, 1, 2);
            string[] bancos = { prefixo + "_1", prefixo + "_2", prefixo + "_G" };

            Assert.True(Executa(pasta, 120));

            string[] versoes = bancos.Select(Versao).ToArray();
            Assert.All(versoes, v => Assert.StartsWith(VERSAO_SCRIPT + "#", v));
            Assert.Empty(Directory.GetFiles(Path.Combine(pasta, "LOG"), "LOG_ERRO_MAT_LOJA_*"));

            // segunda execução: as lojas já estão na versão do script e não rodam de novo
            Assert.True(Executa(pasta, 120));

            Assert.Equal(versoes[0], Versao(bancos[0]));
            Assert.Equal(versoes[1], Versao(bancos[1]));
            Directory.Delete(pasta, true);
        }

        [Fact]
        public void LojaQueNaoAbreGravaLogEBancoNovoVazioEhCriadoPeloScript()
        {
            string prefixo = "MIT_UPN_" + DateTime.Now.ToString("HHmmssfff");
            using (SqlConnection cnx = new SqlConnection(Conexao("master")))
            using (SqlCommand cmd = new SqlCommand("CREATE DATABASE " + prefixo + "_3", cnx))
            {
                cnx.Open();
                cmd.ExecuteNonQuery();
            }
            InfoBanco vazio = new InfoBanco(), inexistente = new InfoBanco();
            vazio.InicializaSemBdSql(Conexao(prefixo + "_3"));
            inexistente.InicializaSemBdSql(Conexao(prefixo + "_NAO_EXISTE"));
            string pasta = CriaPastaSistema(prefixo, null, new Dictionary<int, string> { { 3, vazio.SalvaAsString(true) }, { 4, inexistente.SalvaAsString(true) } });

            // o programa para no aviso de erro (MessageBox) em vez de fechar
            Assert.False(Executa(pasta, 60));

            Assert.StartsWith(VERSAO_SCRIPT + "#", Versao(prefixo + "_3"));
            Assert.False(File.Exists(Path.Combine(pasta, "LOG", "LOG_ERRO_MAT_LOJA_0003.TXT")));
            string log = File.ReadAllText(Path.Combine(pasta, "LOG", "LOG_ERRO_MAT_LOJA_0004.TXT"));
            Assert.Contains("ERRO:", log);
            Assert.Contains(prefixo + "_NAO_EXISTE", log);
            Directory.Delete(pasta, true);
        }

        [Fact]
        public void ScriptComErroGravaLogEAvisa()
        {
            string prefixo = "MIT_UPE_" + DateTime.Now.ToString("HHmmssfff");
            string pasta = CriaPastaSistema(prefixo, "--VERSAO=" + VERSAO_SCRIPT + Environment.NewLine + "SELECT * FROM tbTabelaQueNaoExiste" + Environment.NewLine + "GO" + Environment.NewLine, 7);

            // o programa para no aviso de erro (MessageBox) em vez de fechar
            Assert.False(Executa(pasta, 30));

            string log = File.ReadAllText(Path.Combine(pasta, "LOG", "LOG_ERRO_MAT_LOJA_0007.TXT"));
            Assert.Contains("tbTabelaQueNaoExiste", log);
            Assert.Contains("ERRO:", log);
            Assert.StartsWith(VERSAO_ANTIGA + "#", Versao(prefixo + "_7"));
            Assert.StartsWith(VERSAO_SCRIPT + "#", Versao(prefixo + "_G"));
            Directory.Delete(pasta, true);
        }
    }
}
