/*
 * Reads and writes the backup settings as a one-row XML file and runs SQL Server BACKUP and
 * RESTORE for the stores. EfetuaBackup writes each store's database to a .bak in a fresh temporary
 * folder and adds the store list and an info text. It then zips the folder into the configured
 * backup folder, optionally deletes old zips, and saves the new last-backup time through Salva.
 * RealizaRestoreLojas restores each .bak of an unpacked folder under its file name. Both run their
 * SQL from master and report progress through an optional callback.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using Alnolor.Componentes;
using Alnolor.MIT.MobileLib;
using Alnolor.MIT.Comuns.VO;

namespace Alnolor.MIT.Comuns.Negocio
{
    /// <summary>
    /// Backup e restauração dos bancos das lojas. A configuração fica em CfgBackup.xml na área comum de
    /// dados. Um backup é um zip (Backup_ddMMyy_HHmm.ZIP na pasta configurada, o nome que a restauração lista) com o .bak de cada loja,
    /// o LOJAS.LST e o arquivo de informações ("Versao: x | SQL Server: y").
    /// </summary>
    public class BackupNegocio
    {
        public const string NOME_ARQUIVO_CONFIGURACAO = "CfgBackup.xml";
        public const string NOME_ARQUIVO_INFO = "InfoBackup.txt";
        public const string VERSAO_BANCO = "7.0.97";

        private static string CaminhoConfiguracao
        {
            get { return Path.Combine(InfoProduto.AreaSalvacaoDadosComum(), NOME_ARQUIVO_CONFIGURACAO); }
        }

        /// <summary>
        /// Configuração gravada; sem arquivo, a padrão (inativa, 30 dias, datas dentro da faixa das telas)
        /// </summary>
        public BackupVO Carrega()
        {
            // These defaults apply when the file is missing or has no rows; Ativo, ApagarBackups
            // and NivelCompactacao are left as a new BackupVO has them.
            BackupVO backup = new BackupVO();
            backup.DiasParaApagarBackups = 30;
            backup.DataUltimoBkp = new DateTime(1753, 1, 1);
            backup.HorarioBackup = DateTime.Today;
            backup.Pastabackup = "";
            if (!File.Exists(CaminhoConfiguracao))
                return backup;
            using (DataSet ds = new DataSet())
            {
                ds.ReadXml(CaminhoConfiguracao);
                if (ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0)
                    return backup;
                DataRow linha = ds.Tables[0].Rows[0];
                // Every column must be present and non-null: Convert.ToBoolean, ToDateTime and
                // ToInt32 throw on DBNull, and a missing column throws on lookup.
                backup.Ativo = Convert.ToBoolean(linha["Ativo"]);
                backup.Pastabackup = Metodos.DBNullAsString(linha["Pastabackup"]);
                backup.HorarioBackup = Convert.ToDateTime(linha["HorarioBackup"]);
                backup.DataUltimoBkp = Convert.ToDateTime(linha["DataUltimoBkp"]);
                backup.NivelCompactacao = (CompactacaoEnum)Convert.ToInt32(linha["NivelCompactacao"]);
                backup.ApagarBackups = Convert.ToBoolean(linha["ApagarBackups"]);
                backup.DiasParaApagarBackups = Convert.ToInt32(linha["DiasParaApagarBackups"]);
            }
            return backup;
        }

        public bool Salva(BackupVO backup)
        {
            using (DataSet ds = new DataSet("CfgBackup"))
            {
                DataTable tabela = ds.Tables.Add("Backup");
                tabela.Columns.Add("Ativo", typeof(bool));
                tabela.Columns.Add("Pastabackup", typeof(string));
                tabela.Columns.Add("HorarioBackup", typeof(DateTime));
                tabela.Columns.Add("DataUltimoBkp", typeof(DateTime));
                tabela.Columns.Add("NivelCompactacao", typeof(int));
                tabela.Columns.Add("ApagarBackups", typeof(bool));
                tabela.Columns.Add("DiasParaApagarBackups", typeof(int));
                tabela.Rows.Add(backup.Ativo, backup.Pastabackup, backup.HorarioBackup, backup.DataUltimoBkp, (int)backup.NivelCompactacao,
                                backup.ApagarBackups, backup.DiasParaApagarBackups);
                // Overwrites the file; write errors propagate, so true is the only value returned.
                ds.WriteXml(CaminhoConfiguracao, XmlWriteMode.WriteSchema);
            }
            return true;
        }

        /// <summary>
        /// Arquivo de informações de um backup descompactado na pasta
        /// </summary>
        public static string GetArqInfoBackup(string pasta)
        {
            return Metodos.CompositeFullPath(pasta, NOME_ARQUIVO_INFO);
        }

        /// <summary>
        /// Returns the same connection pointed at master and hands back the original Initial
        /// Catalog, because BACKUP and RESTORE name the database themselves and RESTORE cannot run
        /// while connected to the database being replaced.
        /// </summary>
        private static string ConnectionStringMaster(string connectionString, out string banco)
        {
            SqlConnectionStringBuilder sb = new SqlConnectionStringBuilder(connectionString);
            banco = sb.InitialCatalog;
            sb.InitialCatalog = "master";
            return sb.ConnectionString;
        }

        private static string NomeBanco(string banco)
        {
            // Brackets the name and doubles any closing bracket so it cannot end the identifier
            // early: a]b becomes [a]]b]. Unlike the disk path, the name cannot be passed as a
            // parameter.
            return "[" + banco.Replace("]", "]]") + "]";
        }

        /// <summary>
        /// Faz o backup dos bancos das lojas na pasta configurada; progresso(ação, atual, total) a cada banco
        /// </summary>
        public bool EfetuaBackup(BackupVO dados, bool automatico, List<LojaVO> lojas, Action<string, int, int> progresso)
        {
            // A unique folder for each run keeps the files of different backups apart; it is
            // removed in finally whether the backup succeeds or not.
            string pastaTemporaria = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            try
            {
                Directory.CreateDirectory(pastaTemporaria);
                string versaoSQL = "";
                for (int i = 0; i < lojas.Count; i++)
                {
                    string connectionString = Lojas.ConnectionString(lojas[i].Configuracao);
                    string banco;
                    string master = ConnectionStringMaster(connectionString, out banco);
                    // The progress total is the store count plus one for compression: with 3
                    // stores the calls go 0, 1, 2 of 4, then 3 of 4 while zipping and 4 of 4 at
                    // the end.
                    if (progresso != null)
                        progresso("Backup da loja " + lojas[i].Nome + "...", i, lojas.Count + 1);
                    // The .bak is named after the database, the name RealizaRestoreLojas later
                    // uses as the database to restore. WITH INIT overwrites any backup set already
                    // in that file, and a timeout of zero removes the command limit.
                    using (SqlConnection cnx = new SqlConnection(master))
                    using (SqlCommand cmd = new SqlCommand("BACKUP DATABASE " + NomeBanco(banco) + " TO DISK = @arquivo WITH INIT", cnx))
                    {
                        cmd.Parameters.AddWithValue("@arquivo", Path.Combine(pastaTemporaria, banco + ".bak"));
                        cmd.CommandTimeout = 0;
                        cnx.Open();
                        cmd.ExecuteNonQuery();
                    }
                    // Overwritten for each store, so the info file records the version reported by
                    // the last store's server; it stays empty when the list is empty.
                    versaoSQL = FuncoesGerais.ObtemVersaoSQLServer(connectionString);
                }
                if (progresso != null)
                    progresso("Compactando...", lojas.Count, lojas.Count + 1);
                if (File.Exists(Lojas.CaminhoArqLojas))
                    File.Copy(Lojas.CaminhoArqLojas, Path.Combine(pastaTemporaria, Lojas.NOME_ARQUIVO_LOJAS), true);
                File.WriteAllText(Path.Combine(pastaTemporaria, NOME_ARQUIVO_INFO), string.Format("Versao: {0} | SQL Server: {1}", VERSAO_BANCO, versaoSQL));
                Directory.CreateDirectory(dados.Pastabackup);
                DateTime agora = DateTime.Now;
                ZipUtil.ZipFiles(pastaTemporaria, Path.Combine(dados.Pastabackup, ConstantesMIT.PrefixoArquivoBackup + agora.ToString(ConstantesMIT.StringFormatacaoDataBackup) + ".ZIP"), null);

                // Only zips with the backup prefix in that folder are considered, and the zip just
                // written is newer than the cutoff, so it stays. With 30 days, a zip last written
                // 31 days before now is deleted.
                if (dados.ApagarBackups)
                    foreach (string arquivo in Directory.GetFiles(dados.Pastabackup, ConstantesMIT.PrefixoArquivoBackup + "*.ZIP"))
                        if (File.GetLastWriteTime(arquivo) < agora.AddDays(-dados.DiasParaApagarBackups))
                            File.Delete(arquivo);

                // The last-backup time is saved only after the zip and cleanup succeed; an
                // exception skips it, and the method logs the message and returns false.
                dados.DataUltimoBkp = agora;
                Salva(dados);
                if (progresso != null)
                    progresso("Backup concluído.", lojas.Count + 1, lojas.Count + 1);
                return true;
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogTXT(System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message, Alnolor.Componentes.Logger.CategoriaLogAplicacao.Erro);
                return false;
            }
            finally
            {
                try
                {
                    Directory.Delete(pastaTemporaria, true);
                }
                catch (Exception) { }
            }
        }

        /// <summary>
        /// Restaura no servidor da conexão cada .bak da pasta (o nome do arquivo é o nome do banco);
        /// o erro volta em exRetorno
        /// </summary>
        public void RealizaRestoreLojas(string diretorioDeDados, string stringConexao, string pastaRestore, string servidor,
                                        out Exception exRetorno, Action<string, int, int> progresso)
        {
            exRetorno = null;
            try
            {
                string banco;
                // Restores go through master on the server of the given connection, and each
                // database name comes from a .bak file name: LOJA01.bak restores database LOJA01.
                string master = ConnectionStringMaster(stringConexao, out banco);
                string[] arquivos = Directory.GetFiles(pastaRestore, "*.bak");
                for (int i = 0; i < arquivos.Length; i++)
                {
                    string nome = Path.GetFileNameWithoutExtension(arquivos[i]);
                    // Progress counts from 1: the second of five files reports 2 of 5 before its
                    // restore starts.
                    if (progresso != null)
                        progresso(nome, i + 1, arquivos.Length);
                    // WITH REPLACE overwrites an existing database of that name. The full path is
                    // passed because the SQL Server service, not this process, opens the file.
                    using (SqlConnection cnx = new SqlConnection(master))
                    using (SqlCommand cmd = new SqlCommand("RESTORE DATABASE " + NomeBanco(nome) + " FROM DISK = @arquivo WITH REPLACE", cnx))
                    {
                        cmd.Parameters.AddWithValue("@arquivo", Path.GetFullPath(arquivos[i]));
                        cmd.CommandTimeout = 0;
                        cnx.Open();
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                // The first failure stops the loop. Databases already restored stay restored, and
                // exRetorno is null only when every file succeeded.
                exRetorno = ex;
            }
        }
    }
}
