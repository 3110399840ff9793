/*
 * Edits and saves the scheduled backup settings, runs a backup on demand, and restores a chosen
 * backup zip over the databases of every registered store. The backup tab reads and writes a
 * BackupVO through BackupNegocio, while the restore tab lists "Backup_*.ZIP" files from the folder
 * typed on the backup tab. A restore unzips into a TempRestore subfolder, checks the versions in
 * the backup's info file, stops services, and swaps in the backed-up LOJAS.LST with connection
 * strings repointed at the current server. It then restores the databases, updates each one, and
 * exits the application. The restore path depends on lblPastaConfigurada, which is only filled
 * when the restore tab is selected.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Windows.Forms;
using Alnolor.Componentes;
using Alnolor.Componentes.Enum;
using Alnolor.Componentes.Logger;
using Alnolor.MIT.Comuns;
using Alnolor.MIT.MobileLib;
using Alnolor.MIT.Comuns.Helpers;
using Alnolor.MIT.Comuns.Negocio;
using Alnolor.MIT.Comuns.VO;
using Alnolor.MIT.Comuns.Telas;
using System.Diagnostics;

namespace MIT_MAN
{
    public partial class frCfgBackupRestore : frPadrao
    {
        public frCfgBackupRestore()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Reports the outcome of SalvarDados. SalvarDados shows its own message for an invalid
        /// folder and then returns false, so the user sees two messages in that case.
        /// </summary>
        private void btnSalvar_Click(object sender, EventArgs e)
        {
            if (SalvarDados())
                Mensagem.Alerta(this, "Dados gravados com sucesso!");
            else
                Mensagem.Erro(this, "Erro ao salvar os dados. Tente novamente.");
        }

        /// <summary>
        /// Builds a BackupVO from the form and persists it through BackupNegocio.Salva. It returns
        /// false without saving when the folder is invalid.
        /// </summary>
        private bool SalvarDados()
        {
            BackupVO backupVO = new BackupVO();
            CompactacaoEnum enumCompactacao;

            string pastaBackup = txbPastaBackup.Text;
            // Only one trailing separator is removed. For example, "D:\Bkp\" becomes "D:\Bkp".
            // Empty text passes through unchanged and is rejected by the check below.
            if (pastaBackup.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
                backupVO.Pastabackup = txbPastaBackup.Text.Remove(txbPastaBackup.Text.Length - 1);
            else
                backupVO.Pastabackup = txbPastaBackup.Text;

            backupVO.Pastabackup = Metodos.GetUNCPath(backupVO.Pastabackup);

            // The folder must be non-empty, free of invalid path chars and the extra listed
            // punctuation (the system's own folder separator is no punctuation), and rooted.
            if (backupVO.Pastabackup.Trim().Length == 0 ||
                (backupVO.Pastabackup.IndexOfAny(Path.GetInvalidPathChars()) != -1) ||
                (backupVO.Pastabackup.Replace(Path.DirectorySeparatorChar, '\\').IndexOfAny(new Char[] { '/', '*', '"', '{', '}', '+', ',', ';', '^', '|' }) != -1 ||
                 (!Path.IsPathRooted(backupVO.Pastabackup))))
            {
                Mensagem.Erro(this, "Pasta de backup inválida!");
                return false;
            }

            // Maps the track bar position (0 to 3, the designer's range) onto the compression
            // enum. Any other value keeps Nennhum.
            enumCompactacao = CompactacaoEnum.Nennhum;
            if (tbCompactacao.Value == 1)
                enumCompactacao = CompactacaoEnum.Baixa;
            else if (tbCompactacao.Value == 2)
                enumCompactacao = CompactacaoEnum.Media;
            else if (tbCompactacao.Value == 3)
                enumCompactacao = CompactacaoEnum.Maxima;

            backupVO.Ativo = cbAtivaBkp.Checked;
            backupVO.HorarioBackup = txtHorario.Value;

            backupVO.NivelCompactacao = enumCompactacao;
            backupVO.ApagarBackups = ckApagar.Checked;
            backupVO.DiasParaApagarBackups = (int)nudDiasArmazenamento.Value;

            // The stored last-backup date is reloaded and carried over, so saving the settings
            // never changes it.
            BackupNegocio backupNegocio = new BackupNegocio();
            BackupVO backupAnterior = backupNegocio.Carrega();

            backupVO.DataUltimoBkp = backupAnterior.DataUltimoBkp;
            return backupNegocio.Salva(backupVO);
        }

        /// <summary>
        /// The chosen folder is stored in its UNC form, the same form SalvarDados applies before
        /// validating.
        /// </summary>
        private void btnSelecionaPastaBackup_Click(object sender, EventArgs e)
        {
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
                txbPastaBackup.Text = Metodos.GetUNCPath(folderBrowserDialog.SelectedPath);
        }

        /// <summary>
        /// Shows the label for the current track bar position. A value outside 0 to 3 leaves the
        /// previous text.
        /// </summary>
        private void AtualizaLabelCompactacao()
        {
            if (tbCompactacao.Value == 0)
                lblCompactacao.Text = "Nenhuma";
            else if (tbCompactacao.Value == 1)
                lblCompactacao.Text = "Baixa";
            else if (tbCompactacao.Value == 2)
                lblCompactacao.Text = "Média";
            else if (tbCompactacao.Value == 3)
                lblCompactacao.Text = "Alta";
        }

        private void tbCompactacao_ValueChanged(object sender, EventArgs e)
        {
            AtualizaLabelCompactacao();
        }

        /// <summary>
        /// Loads the stored backup settings into the controls. This is the inverse of SalvarDados,
        /// and it is also used to discard unsaved edits and to refresh the last-backup date after a
        /// run.
        /// </summary>
        private void PreencheCampos()
        {
            BackupNegocio backupNegocio = new BackupNegocio();
            BackupVO backupVO = backupNegocio.Carrega();

            cbAtivaBkp.Checked = backupVO.Ativo;
            txbPastaBackup.Text = backupVO.Pastabackup;
            txtHorario.Value = backupVO.HorarioBackup;
            dtpUltimoBackup.Value = backupVO.DataUltimoBkp;

            ckApagar.Checked = backupVO.ApagarBackups;
            nudDiasArmazenamento.Value = backupVO.DiasParaApagarBackups;

            // The reverse mapping treats every enum value other than Nennhum, Baixa and Media as
            // position 3.
            if (backupVO.NivelCompactacao == CompactacaoEnum.Nennhum)
                tbCompactacao.Value = 0;
            else if (backupVO.NivelCompactacao == CompactacaoEnum.Baixa)
                tbCompactacao.Value = 1;
            else if (backupVO.NivelCompactacao == CompactacaoEnum.Media)
                tbCompactacao.Value = 2;
            else
                tbCompactacao.Value = 3;

            AtualizaLabelCompactacao();
        }

        /// <summary>
        /// Starts on the backup tab and fills it from the stored settings.
        /// </summary>
        private void frCfgBackupRestore_Load(object sender, EventArgs e)
        {
            tcBackupRestore.SelectedTab = tpBackup;
            PreencheCampos();
        }

        /// <summary>
        /// On entering the restore tab, copies the folder currently typed on the backup tab, even
        /// if it is unsaved, into lblPastaConfigurada. It then lists the backup zips found there.
        /// </summary>
        private void tcBackupRestore_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tcBackupRestore.SelectedTab == tpRestore)
            {
                lblPastaConfigurada.Text = txbPastaBackup.Text;

                List<GenericVO> lstGenericVO = new List<GenericVO>();

                if (Directory.Exists(lblPastaConfigurada.Text))
                {
                    // Only the folder itself is searched, not its subfolders. Each entry keeps the
                    // full path as its value and a readable description as its display text.
                    string[] files = Directory.GetFiles(lblPastaConfigurada.Text, "Backup_*.ZIP", SearchOption.TopDirectoryOnly);
                    foreach (string file in files)
                    {
                        GenericVO gVO = new GenericVO();
                        gVO.DadosAdicionais = file;
                        gVO.Arquivo = file;

                        string nomeArquivoBkp = Path.GetFileName(file);
                        gVO.Descricao = nomeArquivoBkp;

                        try
                        {
                            // The name after the first underscore is read by fixed positions: day,
                            // month and two-digit year, one skipped character, then hour and
                            // minute. For example, "Backup_DDMMYY_HHMM.ZIP" becomes "Backup
                            // DD/MM/20YY  HH:MM". A name too short makes Substring throw, and the
                            // description then stays as the plain file name.
                            nomeArquivoBkp = nomeArquivoBkp.Substring(nomeArquivoBkp.IndexOf('_') + 1);
                            string dia = nomeArquivoBkp.Substring(0, 2);
                            string mes = nomeArquivoBkp.Substring(2, 2);
                            string ano = nomeArquivoBkp.Substring(4, 2);

                            string hora = nomeArquivoBkp.Substring(7, 2);
                            string minuto = nomeArquivoBkp.Substring(9, 2);

                            gVO.Descricao = "Backup " + dia + "/" + mes + "/20" + ano + "  " + hora + ":" + minuto;
                        }
                        catch
                        {
                            //não faz nada!!!
                        }

                        lstGenericVO.Add(gVO);
                    }

                    cbArquivosRestore.DisplayMember = "Descricao";
                    cbArquivosRestore.ValueMember = "Arquivo";
                    cbArquivosRestore.DataSource = lstGenericVO;
                    // Leaves nothing selected, so the restore button's empty-text check forces the
                    // user to choose a file.
                    cbArquivosRestore.SelectedIndex = -1;
                }
                else
                {
                    // The DataSource must be cleared first, because a bound ComboBox does not
                    // allow Items.Clear.
                    cbArquivosRestore.DataSource = null;
                    cbArquivosRestore.Items.Clear();
                }
            }

            // Save, cancel and run now apply only to the backup tab, so they are hidden on the
            // restore tab.
            btnSalvar.Visible = tcBackupRestore.SelectedTab == tpBackup;
            btnCancelar.Visible = tcBackupRestore.SelectedTab == tpBackup;
            btnExecutar.Visible = tcBackupRestore.SelectedTab == tpBackup;
        }

        private void btnSair_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Appends a line to the restore log, scrolls to the end, and repaints at once. Restore
        /// work runs on the UI thread, so without Refresh the log would not update until the work
        /// ends.
        /// </summary>
        private void LogaMsg(String msg)
        {
            txtLog.Text = txtLog.Text + Environment.NewLine + msg;
            txtLog.Select(txtLog.Text.Length, 0);
            txtLog.ScrollToCaret();
            txtLog.Refresh();
        }

        /// <summary>
        /// Runs a backup immediately. It saves the form first so the backup uses what is on screen,
        /// and nothing runs if saving fails. It then reloads the saved settings and the store list.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (Mensagem.Confirmacao(this,
                                     "Deseja efetuar agora o backup dos bancos de dados?") ==
                DialogResult.No)
                return;

            if (SalvarDados())
            {
                try
                {
                    this.Enabled = false;
                    Cursor.Current = Cursors.WaitCursor;

                    BackupNegocio backupNegocio = new BackupNegocio();
                    BackupVO backupVO = backupNegocio.Carrega();
                    Lojas lojas = new Lojas();
                    lojas.CarregaArquivoCFGLojas();

                    progressBarBkp.Value = 0;
                    // One progress step per store plus one. The callback assigns its current count
                    // directly to Value, so EfetuaBackup's counts must stay within 0 and this
                    // maximum, or ProgressBar throws.
                    progressBarBkp.Maximum = lojas.LojasCadastradas.Count + 1;

                    progressBarBkp.Visible = true;
                    lblMsg.Visible = true;

                    // The callback runs on the UI thread during the backup. DoEvents lets the
                    // label and bar repaint, while the disabled form blocks clicks in the
                    // meantime.
                    if (backupNegocio.EfetuaBackup(backupVO, false, lojas.LojasCadastradas,
                    (acao, atual, total) =>
                    {
                        progressBarBkp.Value = atual;
                        lblMsg.Text = acao;
                        lblMsg.Refresh();
                        Application.DoEvents();
                    }))
                    {
                        Mensagem.Alerta(this, "Backup dos bancos de dados efetuado com sucesso.");
                        // Reloads the fields so the new last-backup date appears, then opens the
                        // backup folder in Windows Explorer.
                        PreencheCampos();

                        Process.Start("Explorer", txbPastaBackup.Text);
                    }
                    else
                        Mensagem.Alerta(this, "Erro durante o processo.");
                }
                catch (Exception ex)
                {
                    Mensagem.Alerta(this, "Erro durante o processo. Erro: " + ex.Message);
                }
                finally
                {
                    Cursor.Current = Cursors.Default;
                    this.Enabled = true;
                    progressBarBkp.Visible = false;
                    lblMsg.Text = string.Empty;
                }
            }
        }

        /// <summary>
        /// The cancel button discards unsaved edits by reloading the stored settings.
        /// </summary>
        private void button1_Click_1(object sender, EventArgs e)
        {
            PreencheCampos();


        }

        private void btnIniciaRestauracao_Click(object sender, EventArgs e)
        {
            // With nothing selected the ComboBox text is empty, so SelectedValue below is only
            // read once a bound entry is chosen.
            if (cbArquivosRestore.Text.Trim().Length == 0)
            {
                Mensagem.Erro(this, "Selecione um arquivo de backup.");
                return;
            }

            String arq = cbArquivosRestore.SelectedValue.ToString();

            if (Mensagem.Confirmacao(this,
                                     "Atenção: A restauração irá sobrescrever o(s) banco(s) " +
                                     "de dados atual(is). Todas as informações serão revertidas " +
                                     "para o backup selecionado." + Environment.NewLine +
                                     "Confirma a restauração do backup selecionado?") ==
                DialogResult.Yes)
            {
                IniciaRestauracao(arq);
            }
        }

        /// <summary>
        /// Opens the file update dialog modally. The restore calls it after the databases are
        /// updated, and it blocks until the dialog is closed.
        /// </summary>
        public void SincronizacaoMidia()
        {
            Atualizacoes.frAtualizaArquivos fr = new Atualizacoes.frAtualizaArquivos();
            fr.ShowDialog();
        }

        /// <summary>
        /// Runs the whole restore in a fixed order: unzip, read versions, check versions, stop
        /// services, restore, update the databases, sync media, then exit the application. Every
        /// return or exception still passes through the finally block, which deletes the temporary
        /// folder and re-enables the form.
        /// </summary>
        private void IniciaRestauracao(String arquivo)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                this.Enabled = false;
                txtLog.Clear();

                DescompactaArquivoBackup(arquivo);
                String info = File.ReadAllText(BackupNegocio.GetArqInfoBackup(PastaRestore()));

                // The info file is split on '|', and for each part the text after the first ':' is
                // kept. For example, "A: 1.2|B: 3.4" yields "1.2" and "3.4". Text after a second
                // ':' in a part is dropped.
                String[] infos = info.Split('|');

                String versaoBkp = infos[0].Split(':')[1].Trim();
                String versaoSQLBkp = infos[1].Split(':')[1].Trim();

                // A backup whose app version is newer than VERSAO_BANCO is refused. The same version
                // is the target in AtualizaBases, so these must change together.
                if (Metodos.ComparaVersoesApp(versaoBkp, BackupNegocio.VERSAO_BANCO) > 0)
                {
                    Mensagem.Exclamacao(this, "Não será possível efetuar o restore pois a versão do backup [" + versaoBkp +
                                     "] é mais atual que a versão deste MIT 7 [" + "7.0.97" + "].");

                    LogaMsg(string.Format("Não será possível efetuar o restore pois a versão do backup [{0}] é mais atual que a versão deste MIT 7 [{1}].", versaoBkp, "7.0.97"));
                    return;
                }

                // The SQL Server version is read through the current store's connection. A backup
                // taken on a newer server version than this one is refused before anything is
                // stopped or overwritten.
                CheckBanco checkBanco = new CheckBanco();
                String strCon = checkBanco.CarregaStringViaConfiguracaoViaStream(Lojas.RetornaLojaAtual().Configuracao);

                String versaoSQLAtual = FuncoesGerais.ObtemVersaoSQLServer(strCon);

                if (Metodos.ComparaVersoesApp(versaoSQLBkp, versaoSQLAtual) > 0)
                {
                    Mensagem.Exclamacao(this, string.Format("Não será possível efetuar o restore pois o backup foi efetuado " +
                                                             "no Microsoft SQL Server versão {0} e a versão na qual se está tentando" +
                                                             " restaurar é {1}.", versaoSQLBkp, versaoSQLAtual));

                    LogaMsg(string.Format("Não será possível efetuar o restore pois o backup foi efetuado " +
                                                             "no Microsoft SQL Server versão {0} e a versão na qual se está tentando" +
                                                             " restaurar é {1}.", versaoSQLBkp, versaoSQLAtual));
                    return;
                }

                LogaMsg("Parando todos os serviços...");
                FuncoesGerais.ParaTodosServicosMIT();
                FuncoesGerais.ParaTodosServicosMIT();
                // The restore goes ahead only if the check reports that all services are stopped;
                // otherwise it returns with nothing overwritten.
                if (!FuncoesGerais.VerificaSeTodosServicosMGVEstaoParados())
                {
                    Mensagem.Erro(this, "Alguns serviços não puderam ser parados. Tente novamente mais tarde...");
                    LogaMsg("Alguns serviços não puderam ser parados.Tente novamente mais tarde...");
                    return;
                }

                // Ends the notification control, when one exists, before the databases are
                // replaced.
                if (Logger.ControleNotificacao != null)
                    Logger.ControleNotificacao.EncerraControleNotificao();

                if (!RealizaRestore())
                {
                    Mensagem.Erro(this, "Erro ao restaurar. Consulte o log para mais detalhes.");
                    return;
                }

                // Runs only after a successful restore, against the store list that RealizaRestore
                // rewrote.
                AtualizaBases();

                LogaMsg("Sincronizando Mídias...");
                SincronizacaoMidia();

                LogaMsg("Fim do processo. Banco(s) de dados restaurados com sucesso. O controle de acesso foi desativado em todas as lojas.");
                Mensagem.Alerta(this, "Fim do processo. Banco(s) de dados restaurados com sucesso. O controle de acesso foi desativado em todas as lojas.");
                // A successful restore closes the application. The finally block still runs first,
                // because Exit only posts the shutdown.
                Application.Exit();
            }
            catch (Exception ex)
            {
                LogaMsg(ex.Message);
                Mensagem.Erro(this, "Erro ao restaurar. Consulte o log para mais detalhes.");
            }
            finally
            {
                ApagaPastaRestore();
                this.Enabled = true;
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Walks every store in the restored list, logs its catalog and schema version, and
        /// upgrades any database whose version differs. It then applies the grade compatibility
        /// step and disables access control, which the final message reports. A failed upgrade is
        /// logged, and the loop moves on to the next store.
        /// </summary>
        private void AtualizaBases()
        {
            Lojas lojas = new Lojas();
            lojas.CarregaArquivoCFGLojas();

            CheckBanco checkBanco = new CheckBanco();

            foreach (LojaVO loja in lojas.LojasCadastradas)
            {
                string sCon = checkBanco.CarregaStringViaConfiguracaoViaStream(loja.Configuracao);
                SqlConnectionStringBuilder sqlStrCon = new SqlConnectionStringBuilder(sCon);

                LogaMsg(sqlStrCon.InitialCatalog + " Versão: " + FuncoesBanco.VersaoBanco(sCon));
                Application.DoEvents();

                using (SqlConnection conn = new SqlConnection(sCon))
                {
                    if (FuncoesBanco.VersaoBanco(sCon) != "7.0.97")
                    {
                        try
                        {
                            FuncoesInstalador.AtualizaBancoDeDados(InfoProduto.AreaSalvacaoDadosComum(),
                                                                    sCon, BackupNegocio.VERSAO_BANCO, true, loja.Codigo, true);
                        }
                        catch (Exception ex)
                        {
                            LogaMsg("Erro ao atualizar banco de dados da loja: " +
                                    loja.Codigo + " - " + loja.Nome +
                                    ". Erro: " + ex.Message);
                        }
                    }

                    using (MITPlayerLight mitPlayer = new MITPlayerLight())
                    {
                        mitPlayer.CompatibilizaGradesComSenha(sCon);
                    }

                    Configuracao.DesativaControleAcesso(sCon);
                }
            }
        }

        /// <summary>
        /// Replaces the store list with the one from the backup, repoints it at the current server,
        /// and restores all the store databases from the unzipped folder. It returns true only when
        /// the restore reports no exception. On any failure the previous LOJAS.LST is copied back
        /// from its .BAK copy, and false is returned.
        /// </summary>
        private bool RealizaRestore()
        {
            bool retorno = false;
            try
            {
                string strConexaoAtual;
                CheckBanco.TipoConexaoEnum tipoConexaoAtual;
                Lojas lojas = new Lojas();

                LojaVO loja = Lojas.RetornaLojaAtual();

                CheckBanco checkBanco = new CheckBanco();
                // The current store's connection decides the target server, both for the repointed
                // connection strings and for the restore itself.
                checkBanco.InfoConexao(loja.Configuracao, out tipoConexaoAtual, out strConexaoAtual);

                SqlConnectionStringBuilder stringBuilder = new SqlConnectionStringBuilder(strConexaoAtual);

                // The order matters. The live list is saved to .BAK before the restored list
                // overwrites it, so VoltaArquivoDeLojas can roll it back.
                FazBackpArquivoDeLojas();
                CopiaArquivoDeLojas();
                CorrigeStringconexao(strConexaoAtual, tipoConexaoAtual);

                String diretorioDeDadosDoSQLServer = FuncoesGerais.RetornaDiretorioDeDadosServidor(strConexaoAtual);

                BackupNegocio backupNegocio = new BackupNegocio();
                Exception exRetorno = null;
                // Errors come back through exRetorno rather than as a thrown exception, and
                // progress per database is written to the log by BackupRestauradoDelegate.
                backupNegocio.RealizaRestoreLojas(diretorioDeDadosDoSQLServer, strConexaoAtual, PastaRestore(), stringBuilder.DataSource, out exRetorno, BackupRestauradoDelegate);
                if (exRetorno != null)
                {
                    VoltaArquivoDeLojas();
                    LoggerApp.GeraLogTXT(System.Reflection.MethodInfo.GetCurrentMethod().Name, exRetorno.Message, CategoriaLogAplicacao.ERRO, "");
                    LogaMsg("Erro: " + exRetorno.Message);
                        
                    retorno = false;
                }
                else
                {
                    retorno = true;
                }
            }
            catch (Exception ex)
            {
                VoltaArquivoDeLojas();
                LogaMsg("Erro: " + ex.Message);
                LoggerApp.GeraLogTXT(System.Reflection.MethodInfo.GetCurrentMethod().Name, txtLog.Text, CategoriaLogAplicacao.ERRO, "");
            }
            return retorno;
        }

        /// <summary>
        /// Overwrites the live LOJAS.LST with the copy from the unzipped backup.
        /// </summary>
        private void CopiaArquivoDeLojas()
        {
            LogaMsg("Copiando o arquivo de lojas...");
            File.Copy(Metodos.CompositeFullPath(PastaRestore(), "LOJAS.LST"), Metodos.CompositeFullPath(InfoProduto.AreaSalvacaoDadosComum(), "LOJAS.LST"), true);
        }

        /// <summary>
        /// Removes any stale .BAK first, so a failed copy cannot leave an older list for the
        /// rollback to restore.
        /// </summary>
        private void FazBackpArquivoDeLojas()
        {
            ApagaBackpArquivoDeLojas();

            LogaMsg("Fazendo backup do arquivo de lojas...");
            File.Copy(Metodos.CompositeFullPath(InfoProduto.AreaSalvacaoDadosComum(), "LOJAS.LST"), Metodos.CompositeFullPath(InfoProduto.AreaSalvacaoDadosComum(), "LOJAS.LST") + ".BAK", true);
        }

        /// <summary>
        /// A failed delete is only logged. The copy that follows overwrites the file anyway.
        /// </summary>
        private void ApagaBackpArquivoDeLojas()
        {
            String arqBkp = Metodos.CompositeFullPath(InfoProduto.AreaSalvacaoDadosComum(), "LOJAS.LST") + ".BAK";
            try
            {
                if (File.Exists(arqBkp))
                    File.Delete(arqBkp);
            }
            catch (Exception ex)
            {
                LogaMsg("Erro ao apagar o arquivo: " + arqBkp + " Erro: " + ex.Message);
            }

        }

        /// <summary>
        /// Does nothing when no .BAK exists, for example when the backup copy itself failed.
        /// </summary>
        private void VoltaArquivoDeLojas()
        {
            String arqBkp = Metodos.CompositeFullPath(InfoProduto.AreaSalvacaoDadosComum(), "LOJAS.LST") + ".BAK";
            if (File.Exists(arqBkp))
                File.Copy(arqBkp, Metodos.CompositeFullPath(InfoProduto.AreaSalvacaoDadosComum(), "LOJAS.LST"), true);
        }

        /// <summary>
        /// Rewrites every store's stored configuration so it uses the current connection's server
        /// and settings with the store's own catalog from the restored list. For example, current
        /// "Data Source=S;Initial Catalog=X" and a store with catalog Y are saved as S with catalog
        /// Y. The same builder is reused across iterations, and only InitialCatalog changes per
        /// store.
        /// </summary>
        private void CorrigeStringconexao(String stringConexaoAtual, CheckBanco.TipoConexaoEnum tipoConexaoAtual)
        {
            SqlConnectionStringBuilder stringBuilderAtual = new SqlConnectionStringBuilder(stringConexaoAtual);

            Lojas lojas = new Lojas();
            lojas.CarregaArquivoCFGLojas();

            CheckBanco oBanco = new CheckBanco();

            foreach (LojaVO loja in lojas.LojasCadastradas)
            {
                String strConexaoLoja = loja.Configuracao;
                strConexaoLoja = oBanco.CarregaStringViaConfiguracaoViaStream(strConexaoLoja);

                SqlConnectionStringBuilder stringBuilderLojaAtual = new SqlConnectionStringBuilder(strConexaoLoja);
                stringBuilderAtual.InitialCatalog = stringBuilderLojaAtual.InitialCatalog;

                using (InfoBanco ibanco = new InfoBanco())
                {
                    ibanco.InicializaSemBdSql(stringBuilderAtual.ConnectionString);
                    String configuracao = ibanco.SalvaAsString(true);

                    loja.Configuracao = configuracao;

                }
            }

            // Persists the rewritten configurations for all stores at once, after the loop.
            lojas.Salva();
        }

        /// <summary>
        /// Progress callback for RealizaRestoreLojas. For example, (name, 2, 5) logs "Restaurando
        /// name - 2/5".
        /// </summary>
        private void BackupRestauradoDelegate(String banco, int bancoAtual, int totalBancos)
        {
            LogaMsg("Restaurando " + banco + " - " + bancoAtual.ToString() + "/" + totalBancos.ToString());
        }

        /// <summary>
        /// Extracts the selected zip into PastaRestore, where the info file, LOJAS.LST and the
        /// database backups are read from.
        /// </summary>
        private void DescompactaArquivoBackup(String arquivo)
        {
            LogaMsg("Descompactando...");
            ZipUtil.UnZipFiles(arquivo, PastaRestore(), null, false, true, false, null);
        }

        /// <summary>
        /// Builds the temporary folder from the label set on the restore tab. For example, "D:\Bkp"
        /// gives "D:\Bkp\TempRestore\".
        /// </summary>
        private String PastaRestore()
        {
            return lblPastaConfigurada.Text + "\\TempRestore\\";
        }

        /// <summary>
        /// Deletes the temporary folder recursively. Any failure is swallowed, so cleanup in the
        /// finally block never replaces the restore's own outcome or message.
        /// </summary>
        private void ApagaPastaRestore()
        {
            try
            {
                if (Directory.Exists(PastaRestore()))
                {
                    Directory.Delete(PastaRestore(), true);
                }
            }
            catch
            { }
        }
    }
}
