/*
 * Lets the user edit the list of stores in the stores configuration file through a grid with four
 * columns: code, name, a configure button, and a hidden XML database configuration for each row.
 * Load reads the file through the field lojas and fills the grid. Add and remove change the rows,
 * and the codes of removed stores are kept in lojasExcluidas. The configure button runs the
 * database dialog and writes the resulting XML into the hidden column. The validation events keep
 * codes numeric and four digits long, and keep the configure button locked until the row has a
 * code. Saving checks the rows, builds a new Lojas from the grid, writes it, deletes the data
 * folders of removed stores and can then run media sync.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Reflection;

using Alnolor.Componentes;
using Alnolor.MIT.Comuns;
using Alnolor.MIT.MobileLib;
using Alnolor.MIT.Comuns.Telas;
using Alnolor.MIT.Comuns.VO;
using Alnolor.MIT.Comuns.Enumerates;
using Alnolor.MIT.MobileLib.Enumerates;
using Alnolor.MIT.Comuns.Helpers;
using Alnolor.Componentes.Logger;

namespace MIT_MAN
{
    /// <summary>
    /// Define o form que serve para configurar as lojas do MIT.
    /// </summary>
    public partial class frCfgLojas : frPadrao
    {
       /// <summary>
       /// Grid column indexes, in the order the columns are added to dgLojas. Some methods use the
       /// literals 0 to 3 for these same columns, so a change to the column order must update both.
       /// </summary>
       public struct CONSTANTES
       {
           public const int COL_CODIGO = 0;
           public const int COL_NOME = 1;
           public const int COL_BOTAO_CONFIGURA = 2;
           public const int COL_CONFIGURACAO = 3;
       }

       /// <summary>
       /// Loaded in Load. The configure button also uses it to read back the XML chosen in the
       /// database dialog. Saving builds its own separate instance.
       /// </summary>
       Lojas lojas = new Lojas();
       /// <summary>
       /// Codes of stores removed while a store is logged in. Their DATA_TX folders are deleted
       /// only after a successful save.
       /// </summary>
       readonly List<int> lojasExcluidas = new List<int>();

       /// <summary>
       /// Set only after an existing database was upgraded through the configure button. Saving
       /// then opens the media synchronization dialog.
       /// </summary>
       private bool SincronizaMidiasDasLojas = false;

       public frCfgLojas()
        {
            InitializeComponent();
        }

        private void frPrincipalCfg_Load(object sender, EventArgs e)
        {
            // Each stored code is shown with four digits, so code 7 appears as "0007". Code cells
            // of loaded stores are read-only and their configure buttons are enabled at once,
            // because they already have a code.
            lojas.CarregaArquivoCFGLojas();
            dgLojas.Rows.Clear();

            foreach (LojaVO lj in lojas.LojasCadastradas)
            {
                dgLojas.Rows.Add();
                dgLojas.Rows[dgLojas.Rows.Count - 1].Cells[0].Value = string.Format("{0:0000}", lj.Codigo);
                dgLojas.Rows[dgLojas.Rows.Count - 1].Cells[0].ReadOnly = true;
                dgLojas.Rows[dgLojas.Rows.Count - 1].Cells[1].Value = lj.Nome;
                dgLojas.Rows[dgLojas.Rows.Count - 1].Cells[2].Value = "Configurar...";
                dgLojas.Rows[dgLojas.Rows.Count - 1].Cells[2].ReadOnly = false;
                dgLojas.Rows[dgLojas.Rows.Count - 1].Cells[3].Value = lj.Configuracao;
            }
            // Only rows that came from the file are counted here. Every method that adds or
            // removes rows updates this label again.
            lbQtd.Text = dgLojas.Rows.Count.ToString();
            // A célula atual pode ter entrado em edição (EditOnEnter) antes de receber o código; o
            // editor relê o valor para não gravar o código vazio ao sair da célula
            dgLojas.RefreshEdit();

            // Removing the handler before adding it leaves a single subscription even if Load runs
            // more than once.
            dgLojas.EditingControlShowing -= new DataGridViewEditingControlShowingEventHandler(dgLojas_EditingControlShowing);
            dgLojas.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(dgLojas_EditingControlShowing);

            // Must run before the Restrict check below. In that mode the add and remove buttons
            // are hidden, so an empty list gets its first row automatically.
            VerificaVisibilidadeDaVersaoCorrente();

            if ((HKController.Instancia.ObtemDadosHK()).HardkeyInserida == EnumHardkey.Restrict && dgLojas.Rows.Count == 0)
                AdicionaLoja();

            if(HKController.Instancia.ObtemDadosHK().HKValidadoPeloWS)
                btnConfigMitMan.Enabled = false;
        }

        private void btnAdicionar_Click(object sender, EventArgs e)
        {
            AdicionaLoja();
        }

        /// <summary>
        /// Appends a row and puts the code cell into edit mode. The configure button stays
        /// read-only until dgLojas_CellValidated accepts a non-empty code, so a database cannot be
        /// configured for a row without a code. BeginEdit(true) selects the whole cell text.
        /// </summary>
        private void AdicionaLoja()
        {
            dgLojas.ClearSelection();
            dgLojas.Rows.Add();
            dgLojas.Rows[dgLojas.Rows.Count - 1].Cells[CONSTANTES.COL_BOTAO_CONFIGURA].Value = "Configurar...";
            dgLojas.Rows[dgLojas.Rows.Count - 1].Cells[CONSTANTES.COL_CODIGO].ReadOnly = false;
            dgLojas.Rows[dgLojas.Rows.Count - 1].Cells[CONSTANTES.COL_CODIGO].Selected = true;
            dgLojas.Rows[dgLojas.Rows.Count - 1].Cells[CONSTANTES.COL_BOTAO_CONFIGURA].ReadOnly = true;
            dgLojas.CurrentCell = dgLojas.Rows[dgLojas.Rows.Count - 1].Cells[CONSTANTES.COL_CODIGO];
            dgLojas.Focus();
            dgLojas.Refresh();
            dgLojas.BeginEdit(true);
            lbQtd.Text = dgLojas.Rows.Count.ToString();
        }

        /// <summary>
        /// With no store logged in (LojaLogada is 0), the row is only dropped from the grid and its
        /// code is not recorded, so saving deletes no data folder for it. Otherwise the logged-in
        /// store cannot be removed, and any other removed code is queued for folder deletion on
        /// save.
        /// </summary>
        private void btnRemover_Click(object sender, EventArgs e)
        {
            if (dgLojas.CurrentRow != null)
            {
                var loja = Convert.ToInt32(dgLojas.CurrentRow.Cells[CONSTANTES.COL_CODIGO].Value);
                if (InformacoesMIT.LojaLogada == 0)
                {
                    dgLojas.Rows.Remove(dgLojas.CurrentRow);
                    lbQtd.Text = dgLojas.Rows.Count.ToString();
                }
                else
                {
                    if (loja != InformacoesMIT.LojaLogada)
                    {
                        lojasExcluidas.Add(loja);
                        dgLojas.Rows.Remove(dgLojas.CurrentRow);
                        lbQtd.Text = dgLojas.Rows.Count.ToString();
                    }
                    else
                    {
                        MessageBox.Show("Não é possível excluir a loja corrente!");
                    }
                }
            }
        }

        /// <summary>
        /// Returns false when any other row has the same numeric code. The row being edited is
        /// skipped. "0012" and "12" both convert to 12 and so count as equal.
        /// </summary>
        bool CodigoLojaValido( int codigoLoja, DataGridViewCellEventArgs e )
        {
            int codigoLojaPesquisa = 0;
            bool codigoLojaValido = true;
            for (int linha = 0; linha < dgLojas.Rows.Count; linha++)
            {
                if (linha != e.RowIndex)
                {
                    codigoLojaPesquisa = 0;
                    codigoLojaPesquisa = Convert.ToInt32(dgLojas.Rows[linha].Cells[0].Value);
                    if (codigoLoja == codigoLojaPesquisa) codigoLojaValido = false;
                }
            }
            return codigoLojaValido;
        }

        private void dgProgramacao_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // 2 - botão configura
            if (e.ColumnIndex == 2 && e.RowIndex != -1)
            {
                // The button works only when its cell is not read-only and a code exists. For new
                // rows, this means the code has passed validation.
                if (dgLojas.Rows[e.RowIndex].Cells[CONSTANTES.COL_BOTAO_CONFIGURA].ReadOnly == false && dgLojas.Rows[e.RowIndex].Cells[CONSTANTES.COL_CODIGO].Value != null)
                {
                    int codigoLoja = Convert.ToInt32(dgLojas.Rows[e.RowIndex].Cells[CONSTANTES.COL_CODIGO].Value);
                    if (!CodigoLojaValido( codigoLoja, e ))
                    {
                        // The repeated code is cleared, so the user must type a new one before the
                        // dialog can open.
                        dgLojas.Rows[e.RowIndex].Cells[CONSTANTES.COL_CODIGO].Value = null;
                        MessageBox.Show("Codigo da loja não pode ser repetido!");
                        return;
                    }

                    // Integrated authentication is the default for a row not yet configured. For a
                    // configured row, the stored XML is handed to Lojas.SalvaBDXML, and the
                    // authentication type is read from the Autenticacao field of the first row of
                    // its first table.
                    CheckBanco.TipoConexaoEnum tipoAutenticacao = CheckBanco.TipoConexaoEnum.BancoIntegrado;
                    if (dgLojas.Rows[e.RowIndex].Cells[CONSTANTES.COL_CONFIGURACAO].Value != null)
                    {
                        Lojas.SalvaBDXML(dgLojas.Rows[e.RowIndex].Cells[CONSTANTES.COL_CONFIGURACAO].Value.ToString());

                        using (DataSet ds = new DataSet())
                        {
                            ds.ReadXml(Metodos.GenerateStreamFromString(dgLojas.Rows[e.RowIndex].Cells[CONSTANTES.COL_CONFIGURACAO].Value.ToString()));
                            tipoAutenticacao = (CheckBanco.TipoConexaoEnum)Convert.ToInt32(ds.Tables[0].Rows[0]["Autenticacao"]);
                        }
                    }

                    CheckBanco frBanco = new CheckBanco();
                    frBanco.ScriptCriacao = System.IO.Path.Combine(InfoProduto.AreaSalvacaoDadosComum(), "Scripts", "MITMANAGER.sql");
                    // The suggested database name carries the four-digit code, so store 12
                    // suggests MIT_7_0012. The server suggestion is this machine's SQL_MIT
                    // instance, or SQL_ALNOLOR_MIT when only the older database service is found.
                    frBanco.SugestaoBanco = string.Format("MIT_7_{0:0000}", Convert.ToInt32(dgLojas.Rows[e.RowIndex].Cells[CONSTANTES.COL_CODIGO].Value));
                    frBanco.SugestaoServidor = string.Format("{0}\\{1}", Environment.MachineName, "SQL_MIT");
                    if (!FuncoesGerais.VerificaSeServicoBDDefaultExiste() && FuncoesGerais.VerificaSeServicoBDAntigoExiste())
                        frBanco.SugestaoServidor = string.Format("{0}\\{1}", Environment.MachineName, "SQL_ALNOLOR_MIT");
                    frBanco.UtilizaSegundoBanco = false;
                    frBanco.PerguntaAntesDeSobrescreverBanco = true;
                    frBanco.Reconfigura(tipoAutenticacao);
                    string configuracaoEscolhida = frBanco.ConfiguracaoAtual();

                    // Verifica se o botão OK foi clicado
                    if (configuracaoEscolhida != string.Empty)
                    {
                        // The hidden column is filled from the field lojas after the dialog
                        // closes. This is the value that saving later checks and writes to the
                        // file.
                        dgLojas.Rows[e.RowIndex].Cells[CONSTANTES.COL_CONFIGURACAO].Value = lojas.ObtemBDXML();
                        // Verificando se a versão é válida (Atualizando banco se necessário)
                        if (!String.IsNullOrEmpty(configuracaoEscolhida))
                        {
                            // A newly created database is passed to AtualizaBancoDeDados with
                            // false as its fourth argument. An existing database whose version
                            // check fails gets true and also marks media sync for the save step. A
                            // failure in that upgrade only shows a message, and the new
                            // configuration stays in the row.
                            if (CheckBanco.BancoNovoFoiCriado)
                            {
                                FuncoesInstalador.AtualizaBancoDeDados(InfoProduto.AreaSalvacaoDadosComum(), configuracaoEscolhida, Alnolor.MIT.Comuns.Negocio.BackupNegocio.VERSAO_BANCO, false, codigoLoja, true);
                            }
                            else if (FuncoesGerais.VersaoBancoValida() == false)
                            {
                                try
                                {
                                    FuncoesInstalador.AtualizaBancoDeDados(InfoProduto.AreaSalvacaoDadosComum(), configuracaoEscolhida, Alnolor.MIT.Comuns.Negocio.BackupNegocio.VERSAO_BANCO, true, codigoLoja, true);
                                    SincronizaMidiasDasLojas = true;
                                }
                                catch
                                {
                                    MessageBox.Show(String.Format("{0}{1}", "Ocorreu um erro durante o processo:\n\n Erro: {0}", "Atualização de Banco de Dados"));
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Opens the file update dialog modally. Saving calls it before closing the form.
        /// </summary>
        public void SincronizacaoMidia()
        {
            MIT_MAN.Atualizacoes.frAtualizaArquivos p = new MIT_MAN.Atualizacoes.frAtualizaArquivos();
            p.ShowDialog();
        }

        private void btnSair_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Este método é chamado pelo botão salvar e valida e salva as informações fornecidas.
        /// </summary>
        private void btnSalvar_Click(object sender, EventArgs e)
        {
            // The order matters. The first loop guarantees column 3 is non-null, so the duplicate
            // check below can call ToString on it. Data folders are deleted only after Salva
            // succeeds, so if saving throws, the folders are kept and the form stays open.
            try
            {
                // Verifica se foram configuradas as informações do banco de dados
                for (int linha = 0; linha < dgLojas.Rows.Count; linha++)
                {
                    // Runs before the duplicate checks so that they can call ToString on column 3
                    // of every row.
                    if (dgLojas.Rows[linha].Cells[CONSTANTES.COL_CONFIGURACAO].Value == null)
                    {
                        MessageBox.Show(string.Format("Configuração com o Banco de Dados da loja {0} não efetuada.", dgLojas.Rows[linha].Cells[CONSTANTES.COL_CODIGO].Value), "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }

                // Verifica duplicidades de codigos
                for (int linhaBase = 0; linhaBase < dgLojas.Rows.Count; linhaBase++)
                {
                    // Each row is compared only with the rows after it, so each pair is checked
                    // once. Codes are compared as integers, so "0005" and "5" are the same code.
                    int linhaAAVerificar = linhaBase;
                    int linha = linhaBase;
                    while (linha < dgLojas.Rows.Count)
                    {
                        if (linha != linhaAAVerificar)
                        {
                            if (Convert.ToInt32(dgLojas.Rows[linha].Cells[0].Value) == Convert.ToInt32(dgLojas.Rows[linhaAAVerificar].Cells[0].Value))
                            {
                                MessageBox.Show("Não pode haver código de loja repetido.", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }
                            else
                            {
                                if (linha != linhaAAVerificar)
                                {
                                    // The text between the tags is taken by plain string search.
                                    // The offsets 10 and 7 are the lengths of "<Servidor>" and
                                    // "<Banco>". For "<Servidor>PC\SQL_MIT</Servidor>", servidor1
                                    // becomes "PC\SQL_MIT". If a tag is missing, Substring throws,
                                    // and the catch at the end of this method reports that saving
                                    // failed.
                                    string servidor1 = dgLojas.Rows[linha].Cells[3].Value.ToString().Substring(dgLojas.Rows[linha].Cells[3].Value.ToString().IndexOf("<Servidor>") + 10);
                                    servidor1 = servidor1.Substring(0, servidor1.IndexOf("</Servidor>"));
                                    string servidor2 = dgLojas.Rows[linhaAAVerificar].Cells[3].Value.ToString().Substring(dgLojas.Rows[linhaAAVerificar].Cells[3].Value.ToString().IndexOf("<Servidor>") + 10);
                                    servidor2 = servidor2.Substring(0, servidor2.IndexOf("</Servidor>"));

                                    string banco1 = dgLojas.Rows[linha].Cells[3].Value.ToString().Substring(dgLojas.Rows[linha].Cells[3].Value.ToString().IndexOf("<Banco>") + 7);
                                    banco1 = banco1.Substring(0, banco1.IndexOf("</Banco>"));
                                    string banco2 = dgLojas.Rows[linhaAAVerificar].Cells[3].Value.ToString().Substring(dgLojas.Rows[linhaAAVerificar].Cells[3].Value.ToString().IndexOf("<Banco>") + 7);
                                    banco2 = banco2.Substring(0, banco2.IndexOf("</Banco>"));

                                    // Server and database names are compared without regard to
                                    // case, so two stores cannot point at the same database on the
                                    // same server.
                                    if ((banco1.ToUpper().Equals(banco2.ToUpper())) && (servidor1.ToUpper().Equals(servidor2.ToUpper())))
                                    {
                                        MessageBox.Show(String.Format("As lojas {0} e {1} estão configuradas para acessar o mesmo servidor/banco de dados. Isso não é permitido..", dgLojas.Rows[linha].Cells[0].Value, dgLojas.Rows[linhaAAVerificar].Cells[0].Value), "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        return;
                                    }
                                }
                            }
                        }
                        linha++;
                    }
                }

                // Criando arquivo de lojas
                Lojas lojas = new Lojas();
                LojaVO loja;
                
                lojas.LojasCadastradas.Clear();
                for (int linha = 0; linha < dgLojas.Rows.Count; linha++)
                {
                    loja = new LojaVO();
                    loja.Codigo = Convert.ToInt32(dgLojas.Rows[linha].Cells[0].Value);
                    // Code cells are locked as the rows are saved, like the rows loaded from the
                    // file.
                    dgLojas.Rows[linha].Cells[0].ReadOnly = true;
                    loja.Nome = Convert.ToString(dgLojas.Rows[linha].Cells[1].Value);
                    loja.Configuracao = dgLojas.Rows[linha].Cells[3].Value.ToString();
                    lojas.LojasCadastradas.Add(loja);
                }

                // The central entry uses code -1 and is not a grid row. Its configuration is built
                // from the list of stores just filled.
                loja = new LojaVO();
                loja.Codigo = -1;
                loja.Nome = "MIT7_CENTRAL";
                loja.Configuracao = FuncoesBanco.ObtemConnectionStringGlobalXML(lojas);
                lojas.LojaGlobal = loja;

                lojas.Salva();

                // Remove as lojas que estão no array lojasExcluidas
                foreach (int lojaExcluida in lojasExcluidas)
                {
                    // Each removed code maps to a folder named with four digits under DATA_TX, for
                    // example DATA_TX\0012. The folder is deleted recursively and only if it
                    // exists.
                    string destino = string.Format("{0}\\DATA_TX\\", InfoProduto.AreaSalvacaoDadosComum());

                    if (System.IO.Directory.Exists(string.Format("{0}{1:0000}", destino, lojaExcluida)))
                        System.IO.Directory.Delete(string.Format("{0}{1:0000}", destino, lojaExcluida), true);
                }

                // Sincronizando Mídias das Lojas
                if (SincronizaMidiasDasLojas)
                    SincronizacaoMidia();

                this.Close();
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, ex.Message, CategoriaLogAplicacao.msgERRO, "");
                MessageBox.Show("Não foi possível salvar as lojas configuradas!!! Verifique possíveis erros e tente salvar novamente!!!", "Erro");
            }
        }

        /// <summary>
        /// Faz verificões de se colunas estão vazias.
        /// </summary>
        private void dgLojas_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            //Campos Código
            if (e.ColumnIndex == 0)
            {
                try
                {
                    // The configure button is locked while a code is being validated.
                    // dgLojas_CellValidated unlocks it only when the code is not empty.
                    dgLojas.Rows[e.RowIndex].Cells[2].ReadOnly = true;

                    string valor = e.FormattedValue.ToString().Trim();

                    // An empty code passes. A code that is not a number makes Convert throw, and
                    // the catch cancels validation so focus stays in the cell. The column accepts
                    // at most four characters, so any numeric input fits in an int.
                    if (valor != string.Empty)
                        Convert.ToInt32(e.FormattedValue.ToString());

                    e.Cancel = false;
                }
                catch (Exception ex)
                {
                    LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, ex.Message, CategoriaLogAplicacao.msgERRO, "");
                    MessageBox.Show("Favor preencher o campo em foco antes de salvar!!!", "Erro");
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Formata os zeros dos códigos.
        /// </summary>
        private void dgLojas_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            //Campos Código
            if (e.ColumnIndex == 0)
            {
                // Runs only after validation succeeded. A code such as "12" is stored as "0012".
                // An empty code leaves the value as it is and the button locked.
                if (dgLojas.Rows[e.RowIndex].Cells[e.ColumnIndex].EditedFormattedValue != null)
                {
                    string valor = dgLojas.Rows[e.RowIndex].Cells[e.ColumnIndex].EditedFormattedValue.ToString().Trim();

                    if (valor != string.Empty)
                    {
                        dgLojas.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = String.Format("{0:0000}", Convert.ToInt32(valor));
                        dgLojas.Rows[e.RowIndex].Cells[2].ReadOnly = false;
                    }
                }
            }
        }
        /// <summary>
        /// Abre o formulário que configura as informações do para configurar o 
        /// banco de dados.
        /// </summary>
        private void btnConfigMitMan_Click(object sender, EventArgs e)
        {
            // The using block disposes the dialog after it closes.
            using (frCfgMitManager cm = new frCfgMitManager())
                cm.ShowDialog();
        }

        public void dgLojas_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // The grid can reuse the same TextBox editor for different text columns. The digit
            // filter is therefore added for the code column and removed from the editor when it
            // opens on any other column, such as the name.
            if (dgLojas.CurrentCell.ColumnIndex == CONSTANTES.COL_CODIGO)
            {
                TextBox tController = e.Control as TextBox;
                tController.KeyPress -= new KeyPressEventHandler(txtCodigo_KeyPress);
                tController.KeyPress += new KeyPressEventHandler(txtCodigo_KeyPress);
            }
            else
            {
                if (e.Control is TextBox)
                {
                    TextBox tController = e.Control as TextBox;
                    tController.KeyPress -= new KeyPressEventHandler(txtCodigo_KeyPress);
                }
            }
        }

        /// <summary>
        /// Administra as teclas pressionadas no textbox
        /// </summary>
        protected void txtCodigo_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digit keys and character code 8 (backspace) reach the code cell. Every other
            // key is marked handled and dropped.
            if ((!char.IsNumber(e.KeyChar)) && (e.KeyChar != (char)8))
            {
                e.Handled = true;
            }
        }



        private void VerificaVisibilidadeDaVersaoCorrente()
        {
            // With a Restrict hardkey the store list cannot be changed by hand, so the add and
            // remove buttons are hidden. Load then creates the first row when the list is empty.
            bool versaoRestrict = (HKController.Instancia.ObtemDadosHK().HardkeyInserida == EnumHardkey.Restrict);
            btnAdicionar.Visible = !versaoRestrict;
            btnRemover.Visible = !versaoRestrict;
        }
    }
}
