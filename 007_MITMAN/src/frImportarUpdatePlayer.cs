/*
 * Imports an update package for the MIT Player, MIT Player W or the MIT Cast variants. It reads
 * the version inside the package, checks it against a minimum version, copies the package into a
 * local folder, writes the new version into every registered store's database, then gives the copy
 * its final name. The browse handler accepts only four fixed file names and enables the import
 * button. The import handler dispatches on that name. The copy, database update and rename run in
 * that fixed order, so the final file name only appears after all store databases were saved.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Alnolor.Componentes;
using Alnolor.Componentes.Logger;
using Alnolor.MIT.Comuns;
using Alnolor.MIT.MobileLib;
using Alnolor.MIT.Comuns.Enumerates;
using Alnolor.MIT.MobileLib.Enumerates;
using Alnolor.MIT.Comuns.VO;

namespace MIT_MAN
{
    public partial class frImportarUpdatePlayer : Form
    {
        /// <summary>
        /// Name of the XML entry inside each package that holds the version; its first table's
        /// first row and column is taken as the version string.
        /// </summary>
        private const string NomeDoArquivoDeVersao = "InfoVersao.xml";

        /// <summary>
        /// Suffix the package carries while it is being imported; RenomearArquivo strips it only
        /// after the store databases are updated.
        /// </summary>
        private const string SufixoArquivoUpdateNome = ".NW";

        /// <summary>
        /// Exposes the MIT Player version shown on screen, refreshed by ObtemVersaoAtual after each
        /// successful import.
        /// </summary>
        public string VersaoAtual => lblVersao.Text;

        /// <summary>
        /// Destination for UPDT.MIT packages, a folder beside the executable.
        /// </summary>
        private static string PastaImportacaoUPDT => $@"{Application.StartupPath}\{"MITPLAYER_UPDT"}";

        /// <summary>
        /// Destination for UPDTW.MIT, UPDTCE.MIT and UPDTCP.MIT packages; the Cast variants share
        /// this folder with Player W.
        /// </summary>
        private static string PastaImportacaoUpdateW => $@"{Application.StartupPath}\{@"WEB_SITES\wwwroot\update"}";

        /// <summary>
        /// Scratch folder for unzipping W and Cast packages; it sits inside the update folder and
        /// is deleted again after the version is read.
        /// </summary>
        private static string PastaDescompactacaoTempUpdateW => $@"{Application.StartupPath}\{@"WEB_SITES\wwwroot\update\_Temp"}";

        public frImportarUpdatePlayer()
        {
            InitializeComponent();
            // The configuration is only used here, to decide whether the Cast version labels are
            // shown.
            ConfiguracaoVO configuracao = FuncoesGerais.ObtemConfiguracaoParaForm();
            progressBar.Value = 0;
            lblStatusImportacao.Text = string.Empty;
            btnImportar.Enabled = false;

            // When MIT Cast is inactive, both Cast Easy and Cast Pro labels and their captions are
            // hidden, though their text is still filled by ObtemVersaoAtual.
            lblVersaoCE.Visible = label5.Visible = configuracao.MitCastAtivo;
            lblVersaoCP.Visible = label6.Visible = configuracao.MitCastAtivo;

            // Fills the four version labels from the current version record as soon as the form
            // opens.
            ObtemVersaoAtual();
        }

        private void btnPesquisar_Click(object sender, EventArgs e)
        {
            // DefaultExt only supplies an extension for typed names; it does not filter the list,
            // so the name check below does the validation.
            using (OpenFileDialog dialog = new OpenFileDialog
            {
                DefaultExt = ".MIT"
            })
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    // The comparison is on the upper-cased file name only, so "updt.mit" in any
                    // folder passes, while any other name is rejected and the previous selection
                    // and button state are left as they were.
                    if (Path.GetFileName(dialog.FileName).ToUpper() != "UPDT.MIT" && 
                        Path.GetFileName(dialog.FileName).ToUpper() != "UPDTW.MIT" && 
                        Path.GetFileName(dialog.FileName).ToUpper() != "UPDTCE.MIT" && 
                        Path.GetFileName(dialog.FileName).ToUpper() != "UPDTCP.MIT")
                    {
                        MessageBox.Show("Arquivo inválido", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        txtArquivo.Focus();
                    }
                    else
                    {
                        // Disabling the text box keeps the validated path from being edited before
                        // import, since btnImportar_Click dispatches on this text.
                        txtArquivo.Text = dialog.FileName;
                        txtArquivo.Enabled = false;
                        btnImportar.Enabled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Runs one of the three import paths chosen from the selected file name.
        /// </summary>
        private void btnImportar_Click(object sender, EventArgs e)
        {
            try
            {
                // The name was already limited to four values by btnPesquisar_Click, so the
                // default branch in practice handles UPDTW.MIT.
                switch (Path.GetFileName(txtArquivo.Text).ToUpper())
                {
                    case "UPDT.MIT":
                        ImportaAtualizacaoMITPlayer();
                        break;
                    case "UPDTCE.MIT":
                        ImportaAtualizacaoMITCast(TipoMITPlayer.MitCastEasy);
                        break;
                    case "UPDTCP.MIT":
                        ImportaAtualizacaoMITCast(TipoMITPlayer.MitCastPro);
                        break;
                    default:
                        ImportaAtualizacaoMITPlayerW();
                        break;
                }
            }
            catch (Exception exception)
            {
                // Errors from any import path end here: they are written to the database log of
                // the logged-in store and no message is shown to the user, and the form stays
                // open.
                LoggerApp.GeraLogBD(InformacoesMIT.LojaLogadaConnectionString, InformacoesMIT.LojaLogada, MethodBase.GetCurrentMethod().Name, exception.Message, CategoriaLogAplicacao.Loja);
            }
        }

        /// <summary>
        /// Imports a Player W package into the web update folder and records its version in every
        /// store.
        /// </summary>
        private void ImportaAtualizacaoMITPlayerW()
        {
            string versaoArquivo = ObtemVersaoDoArquivoW(txtArquivo.Text);
            // Minimum package version this build accepts for Player W.
            const string versaoBase = "1.0.62";

            // The compatibility test runs before the empty-version check, so an empty version
            // string reaches Metodos.ComparaVersoesApp first.
            if (ArquivoEhCompativel(versaoArquivo, versaoBase))
            {
                progressBar.Maximum = 3;
                progressBar.Value = 0;
                progressBar.Step = 1;
                Refresh();

                lblStatusImportacao.Text = "Analisando versão do arquivo.";
                lblStatusImportacao.Refresh();

                // Reaching here with an empty version means InfoVersao.xml had no table; the user
                // is told and nothing is copied.
                if (!string.IsNullOrEmpty(versaoArquivo))
                {
                    if (MessageBox.Show($@"A importação da versão {versaoArquivo} , acontecerá para todas as lojas. Deseja Continuar?",
                            "Importação Updade MIT-PlayerW", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // Copy, database update and rename must stay in this order: if a store
                        // update throws, the package remains under its .NW name and the rename
                        // never runs.
                        CopiarArquivo(txtArquivo.Text, "UPDTW.MIT", PastaImportacaoUpdateW, SufixoArquivoUpdateNome);
                        AtualizaInformacaoBancoLojas(versaoArquivo, "UPDTW.MIT");
                        RenomearArquivo("UPDTW.MIT", PastaImportacaoUpdateW, SufixoArquivoUpdateNome);

                        lblStatusImportacao.Text = @"Arquivo importado com sucesso!";
                        lblStatusImportacao.Refresh();

                        ObtemVersaoAtual();

                        MessageBox.Show(@"Arquivo importado com sucesso!", @"Importação Update MIT-Player W", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }

                    // Setting DialogResult closes the modal form; it is set whether the user
                    // answered Yes or No.
                    DialogResult = DialogResult.OK;
                }
                else
                {
                    MessageBox.Show(@"Não foi possível obter versão do arquivo. Processo finalizado!", @"Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            else
            {
                progressBar.Value = 0;
                MessageBox.Show(@"A versão do arquivo de Update do MIT Player é incompatível com essa versão de MIT 7", @"Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Reads the version from a zipped package, used for both Player W and Cast packages.
        /// </summary>
        private string ObtemVersaoDoArquivoW(string path)
        {
            string versao = string.Empty;
            // Extracts the whole package into the temporary folder so InfoVersao.xml can be read
            // from disk.
            Alnolor.Componentes.ZipUtil.UnZipFiles(path, PastaDescompactacaoTempUpdateW, "SENHA_ZIP_PLACEHOLDER", false, true, false);

            using (DataSet ds = new DataSet())
            {
                // If the archive has no InfoVersao.xml, ReadXml throws, and the exception reaches
                // btnImportar_Click, skipping the folder cleanup below.
                ds.ReadXml(Path.Combine(PastaDescompactacaoTempUpdateW, NomeDoArquivoDeVersao));
                if (ds.Tables.Count > 0)
                {
                    versao = ds.Tables[0].Rows[0][0].ToString();
                }
            }

            // Failing to remove the temporary folder is only logged, so the version is still
            // returned.
            try
            {
                Directory.Delete(PastaDescompactacaoTempUpdateW, true);
            }
            catch (Exception exception)
            {
                LoggerApp.GeraLogBD(InformacoesMIT.LojaLogadaConnectionString, InformacoesMIT.LojaLogada, MethodBase.GetCurrentMethod().Name, exception.Message, CategoriaLogAplicacao.Loja);
            }

            return versao;
        }

        /// <summary>
        /// Processa a importação do arquivo de Update MIT CAST.
        /// </summary>
        /// <param name="tipoCast"></param>
        private void ImportaAtualizacaoMITCast(TipoMITPlayer tipoCast)
        {
            // Cast packages are zipped like Player W packages, so the same version reader is used.
            string versaoArquivo = ObtemVersaoDoArquivoW(txtArquivo.Text);

            // The minimum version, dialog title and target file name are all chosen from the Cast
            // type; every type other than MitCastEasy gets the Cast Pro values.
            string versaoBase = tipoCast == TipoMITPlayer.MitCastEasy ? "1.1.5" : "1.0.3";
            string tituloFormulario = tipoCast == TipoMITPlayer.MitCastEasy ? "Importação Updade MIT Cast Easy" : "Importação Updade MIT Cast Pro";
            string nomeArquivo = tipoCast == TipoMITPlayer.MitCastEasy ? "UPDTCE.MIT" : "UPDTCP.MIT";

            // Apart from these chosen values, the steps match ImportaAtualizacaoMITPlayerW,
            // including the shared web update folder.
            if (ArquivoEhCompativel(versaoArquivo, versaoBase))
            {
                progressBar.Maximum = 3;
                progressBar.Value = 0;
                progressBar.Step = 1;
                Refresh();

                lblStatusImportacao.Text = "Analisando versão do arquivo.";
                lblStatusImportacao.Refresh();

                if (!string.IsNullOrEmpty(versaoArquivo))
                {
                    if (MessageBox.Show($@"A importação da versão {versaoArquivo} , acontecerá para todas as lojas. Deseja Continuar?",
                            tituloFormulario, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        CopiarArquivo(txtArquivo.Text, nomeArquivo, PastaImportacaoUpdateW, SufixoArquivoUpdateNome);
                        AtualizaInformacaoBancoLojas(versaoArquivo, nomeArquivo);
                        RenomearArquivo(nomeArquivo, PastaImportacaoUpdateW, SufixoArquivoUpdateNome);

                        lblStatusImportacao.Text = @"Arquivo importado com sucesso!";
                        lblStatusImportacao.Refresh();

                        ObtemVersaoAtual();

                        MessageBox.Show(@"Arquivo importado com sucesso!", @"Importação Update MIT-Player W", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }

                    DialogResult = DialogResult.OK;
                }
                else
                {
                    MessageBox.Show(@"Não foi possível obter versão do arquivo. Processo finalizado!", @"Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            else
            {
                progressBar.Value = 0;
                MessageBox.Show(@"A versão do arquivo de Update do MIT Player é incompatível com essa versão de MIT 7", @"Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Processa a importação do arquivo de Update MIT Player.
        /// </summary>
        private void ImportaAtualizacaoMITPlayer()
        {
            // Player packages use a custom container instead of a zip, so they have their own
            // reader.
            string versaoArquivo = ObtemVersaoDoArquivo(txtArquivo.Text);
            const string versaoBase = "1.3.21";

            if (ArquivoEhCompativel(versaoArquivo, versaoBase))
            {
                progressBar.Maximum = 3;
                progressBar.Value = 0;
                progressBar.Step = 1;
                Refresh();

                lblStatusImportacao.Text = "Analisando versão do arquivo.";
                lblStatusImportacao.Refresh();

                if (!string.IsNullOrEmpty(versaoArquivo))
                {
                    if (MessageBox.Show($@"A importação da versão {versaoArquivo} , acontecerá para todas as lojas. Deseja Continuar?",
                            "Importação Updade MIT-Player", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        CopiarArquivo(txtArquivo.Text, "UPDT.MIT", PastaImportacaoUPDT, SufixoArquivoUpdateNome);
                        AtualizaInformacaoBancoLojas(versaoArquivo, "UPDT.MIT");
                        RenomearArquivo("UPDT.MIT", PastaImportacaoUPDT, SufixoArquivoUpdateNome);

                        lblStatusImportacao.Text = @"Arquivo importado com sucesso!";
                        lblStatusImportacao.Refresh();

                        ObtemVersaoAtual();

                        MessageBox.Show(@"Arquivo importado com sucesso!", @"Importação Update MIT-Player", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }

                    DialogResult = DialogResult.OK;
                }
                else
                {
                    MessageBox.Show(@"Não foi possível obter versão do arquivo. Processo finalizado!", @"Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            else
            {
                progressBar.Value = 0;
                MessageBox.Show(@"A versão do arquivo de Update do MIT Player é incompatível com essa versão de MIT 7", @"Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Returns true when Metodos.ComparaVersoesApp gives zero or more for the file version
        /// against the minimum, e.g. "1.3.21" against "1.3.21".
        /// </summary>
        private bool ArquivoEhCompativel(string versaoArquivo, string versaoBase)
        {
            bool arquivoCompativel = false;

            try
            {
                // Any exception from the comparison is passed on to the caller and ends the import
                // in btnImportar_Click.
                if (Metodos.ComparaVersoesApp(versaoArquivo, versaoBase) >= 0)
                {
                    arquivoCompativel = true;
                }
            }
            catch (Exception exception)
            {
                throw exception;
            }

            return arquivoCompativel;
        }

        /// <summary>
        /// Last step of an import: gives the copied package its final name so it can be picked up.
        /// </summary>
        private void RenomearArquivo(string nomeArquivo, string pastaDestino, string sufixoArquivo)
        {
            lblStatusImportacao.Text = @"Apagando arquivos temporários";
            lblStatusImportacao.Refresh();

            progressBar.Maximum = 3;
            progressBar.Value = 2;
            progressBar.Step = 1;
            Refresh();

            //nomeado o arquivo retirando o sufixo para forçar um update.
            string arquivoOrigem = string.Format(@"{0}\{1}{2}", pastaDestino, nomeArquivo, sufixoArquivo);

            // When the .NW copy is absent nothing is renamed, but the progress bar still advances.
            if (File.Exists(arquivoOrigem))
            {
                // Example: ...\MITPLAYER_UPDT\UPDT.MIT.NW is copied over
                // ...\MITPLAYER_UPDT\UPDT.MIT, overwriting an older package, and the .NW file is
                // then deleted.
                File.Copy(arquivoOrigem, arquivoOrigem.Replace(sufixoArquivo, ""), true);
                File.Delete(arquivoOrigem);
            }

            progressBar.PerformStep();
            Refresh();
        }

        /// <summary>
        /// Copia o arquivo de atualização indenpendente de qual for, para a pasta de importação.
        /// </summary>
        /// <param name="caminhoArquivo">Caminho de onde esta o arquivo para onde vai.</param>
        private void CopiarArquivo(string caminhoArquivo, string nomeArquivo, string pastaDestino, string sufixoArquivo)
        {
            lblStatusImportacao.Text = @"Importando arquivo de UPDATE";
            lblStatusImportacao.Refresh();

            // Creates the destination folder on first import.
            if (!Directory.Exists(pastaDestino))
                Directory.CreateDirectory(pastaDestino);

            // The copy is stored as name plus suffix, e.g. UPDTW.MIT.NW, so it does not yet
            // replace the live UPDTW.MIT.
            string arquivoDestino = string.Format(@"{0}\{1}{2}", pastaDestino, nomeArquivo, sufixoArquivo);

            File.Copy(caminhoArquivo, arquivoDestino, true);

            // First step of the three-step bar set up by the calling import method.
            progressBar.PerformStep();
        }

        /// <summary>
        /// Writes the package version into the version record of every store listed in the stores
        /// configuration file, choosing the column from the package name.
        /// </summary>
        private void AtualizaInformacaoBancoLojas(string VersaoArquivoUpdate, string tipoAtualizacao)
        {
            // Any failure stops the remaining stores, is logged and is thrown again, so the caller
            // does not rename the package or report success.
            try
            {
                //Acessar o arquivo de conexões.
                Lojas lojas = new Lojas();
                // Loads the list of registered stores; each entry carries the configuration from
                // which its connection string is built.
                lojas.CarregaArquivoCFGLojas();

                // The bar is rescaled to one step per store, e.g. 5 stores give 0..5;
                // RenomearArquivo later sets it back to 2 of 3.
                progressBar.Maximum = lojas.LojasCadastradas.Count;
                progressBar.Value = 0;
                progressBar.Step = 1;

                foreach (LojaVO item in lojas.LojasCadastradas)
                {
                    using (CheckBanco check = new CheckBanco())
                    {
                        //Carregando string de conexão.
                        string stringConexao = check.CarregaStringViaConfiguracaoViaStream(item.Configuracao);

                        //Acessar o banco de dados e modificar Versão Player
                        using (VersaoMitPlayerNegocio negocio = new VersaoMitPlayerNegocio())
                        {
                            // Each store is updated through its own connection string, so one
                            // record per store database is changed.
                            negocio.StringConexao = stringConexao;
                            negocio.Primeiro();
                            // The package name decides the column; any name other than the three
                            // listed updates the Player W version.
                            switch (tipoAtualizacao)
                            {
                                case "UPDT.MIT":
                                    negocio.Entidade.VersaoMitPlayer = VersaoArquivoUpdate;
                                    break; case "UPDTCE.MIT":
                                    negocio.Entidade.VersaoMitCastEasy = VersaoArquivoUpdate;
                                    break;
                                case "UPDTCP.MIT":
                                    negocio.Entidade.VersaoMitCastPro = VersaoArquivoUpdate;
                                    break;
                                default:
                                    negocio.Entidade.VersaoMitPlayerW = VersaoArquivoUpdate;
                                    break;
                            }
                            negocio.Salva();
                        }
                    }

                    // Shown after the store's save succeeded; the code is padded to four digits,
                    // e.g. store 7 appears as "0007".
                    lblStatusImportacao.Text = $@"Atualizando banco de dados loja {item.Codigo:0000}";
                    lblStatusImportacao.Refresh();

                    progressBar.PerformStep();
                    Refresh();
                }
            }
            catch (Exception exception)
            {
                LoggerApp.GeraLogBD(InformacoesMIT.LojaLogadaConnectionString, InformacoesMIT.LojaLogada, MethodBase.GetCurrentMethod().Name, exception.Message, CategoriaLogAplicacao.Loja);
                throw;
            }
        }

        /// <summary>
        /// Metotodo para leitura da versão do arquivo de Update do MIT_Player.
        /// </summary>
        /// <returns></returns>
        private string ObtemVersaoDoArquivo(string path)
        {
            string versao = string.Empty;
            string[] arrayArquivos;

            string diretorioRaiz = string.Format(@"{0}\", Application.StartupPath);
            string nome_do_arquivo = path;

            // For a path that no longer exists, the empty version is returned and only the
            // progress step runs.
            if (File.Exists(nome_do_arquivo))
            {
                FileInfo file = new FileInfo(nome_do_arquivo);
                byte[] bArquivo = new byte[file.Length];

                using (FileStream fs = new FileStream(nome_do_arquivo, FileMode.Open, FileAccess.Read))
                {
                    fs.Read(bArquivo, 0, (int)file.Length);
                    fs.Close();
                }

                // Container layout: 8 ASCII digits giving the header length, the header itself,
                // then the stored files' bytes.
                byte[] btam = new byte[8];
                int inicio = 0;

                Buffer.BlockCopy(bArquivo, inicio, btam, 0, 8);
                inicio += 8;

                char[] chAux = new char[btam.Length];
                for (int contador = 0; contador < btam.Length; contador++)
                    chAux[contador] = (char)btam[contador];

                // Convert.ToInt32 throws FormatException when the first 8 bytes are not a number;
                // this is not caught here and ends the import.
                int TAM = Convert.ToInt32(new string(chAux));
                byte[] btamFile = new byte[TAM];

                // Example: a prefix "00000042" means the next 42 bytes are the header, after which
                // inicio points at the first file's data.
                Buffer.BlockCopy(bArquivo, inicio, btamFile, 0, TAM);
                inicio += TAM;

                char[] conteudo = new char[btamFile.Length];
                for (int contador = 0; contador < btamFile.Length; contador++)
                    conteudo[contador] = (char)btamFile[contador];

                // Each header entry is separated by ';' and is written as an 8-digit size followed
                // by the file name, e.g. "00000120InfoVersao.xml".
                arrayArquivos = (new string(conteudo)).Split(';');

                // Only entries naming InfoVersao.xml are examined; entries for other files are
                // skipped.
                var folderConexoesFile = Array.FindAll(arrayArquivos, (s) => s.Contains(NomeDoArquivoDeVersao));

                foreach (var pasta in folderConexoesFile)
                {
                    if (pasta.Trim() != string.Empty)
                    {
                        try
                        {
                            // Parses the 8-digit size; a malformed entry throws and is logged by
                            // the catch below, leaving the version empty.
                            int tamArquivo = Convert.ToInt32(pasta.Substring(0, 8));
                            string nomeArquivo = pasta.Substring(8, (pasta.Length - 8));

                            if (nomeArquivo == NomeDoArquivoDeVersao)
                            {
                                // The bytes are taken from just after the header, and inicio
                                // advances only for this entry, so the version file's data must be
                                // the first in the body.
                                byte[] bFile = new byte[tamArquivo];
                                Buffer.BlockCopy(bArquivo, inicio, bFile, 0, tamArquivo);
                                inicio += tamArquivo;

                                string PathFileCategoria = diretorioRaiz;

                                if (nomeArquivo.IndexOf("\\") != -1)
                                {
                                    string pastaFile = nomeArquivo.Substring(0, nomeArquivo.IndexOf(@"\"));
                                    pastaFile = diretorioRaiz + pastaFile;

                                    if (!Directory.Exists(pastaFile))
                                        Directory.CreateDirectory(pastaFile);
                                }

                                // The version file is written beside the executable so
                                // DataSet.ReadXml can load it from disk.
                                using (FileStream fs = new FileStream(PathFileCategoria + nomeArquivo, FileMode.Create))
                                {
                                    fs.Write(bFile, 0, bFile.Length);
                                    fs.Close();
                                }

                                using (DataSet ds = new DataSet())
                                {
                                    // The version is the first column of the first row of the
                                    // first table in the XML.
                                    ds.ReadXml(PathFileCategoria + nomeArquivo);
                                    if (ds.Tables.Count > 0)
                                    {
                                        versao = ds.Tables[0].Rows[0][0].ToString();
                                    }
                                }

                                // The extracted file is removed and the loop stops after the first
                                // matching entry.
                                File.Delete(PathFileCategoria + nomeArquivo);

                                break;
                            }
                        }
                        catch (Exception exception)
                        {
                            // Errors while extracting or reading the entry are logged and
                            // swallowed, so the caller receives an empty version.
                            LoggerApp.GeraLogBD(InformacoesMIT.LojaLogadaConnectionString, InformacoesMIT.LojaLogada, MethodBase.GetCurrentMethod().Name, exception.Message, CategoriaLogAplicacao.Loja);
                        }
                    }
                }
            }

            // Advances the progress bar even when no version was found; the calling import method
            // resets the bar afterwards.
            progressBar.PerformStep();
            return versao;
        }

        /// <summary>
        /// Metotodo para exibima a versão atual do .Net MIT_Player na tela.
        /// </summary>
        private void ObtemVersaoAtual()
        {
            // Reads the first version record without setting StringConexao, unlike the per-store
            // loop, and shows all four version fields.
            using (VersaoMitPlayerNegocio negocio = new VersaoMitPlayerNegocio())
            {
                negocio.Primeiro();
                lblVersao.Text = negocio.Entidade.VersaoMitPlayer;

                lblVersaoW.Text = negocio.Entidade.VersaoMitPlayerW;
                lblVersaoCE.Text = negocio.Entidade.VersaoMitCastEasy;
                lblVersaoCP.Text = negocio.Entidade.VersaoMitCastPro;
            }
        }
    }
}
