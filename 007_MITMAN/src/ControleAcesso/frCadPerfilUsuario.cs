/*
 * A Windows Forms editing screen for user profiles, showing a code, a name, a read-only change
 * timestamp and a checklist of allowed access types. It inherits navigation, search and error
 * display from frCadastroPadrao and binds its navigation control to a PerfilUsuarioNegocio
 * component. That component's data-updated and empty-record events call PreencheCampos, which
 * copies the current entity and its accesses into the controls. Editing the name or toggling an
 * access switches navigation to insert/edit state. Before a save, navegacao_AntesDeSalvar
 * validates the fields, writes them back into the entity and hands the checked accesses to the
 * business object.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Alnolor.MIT.Comuns;
using Alnolor.MIT.MobileLib;
using Alnolor.MIT.Comuns.Telas;
using Alnolor.MIT.Comuns.VO;
using Alnolor.Componentes;
using System.Collections.Generic;
using Alnolor.MGV6.Formularios.Controles;

namespace MIT_MAN.ControleAcesso
{
    public class frCadPerfilUsuario : frCadastroPadrao
    {
        private Alnolor.MGV6.Formularios.Controles.ValidacaoTextBox txtNomePerfil;
        private Alnolor.MGV6.Formularios.Controles.ValidacaoTextBox txtDataAlteracao;
        private Alnolor.MGV6.Formularios.Controles.ValidacaoTextBox txtCodigoPerfil;
        private System.Windows.Forms.Label lbData;
        private System.Windows.Forms.Label lbNome;
        private System.Windows.Forms.Label lbCodigo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckedListBox ckAcessos;
        private MIT_MAN.Controles.ucMarcaDesmarcaTodos ucMarcaDesmarcaTodos1;
        /// <summary>
        /// Set as navegacao.Cadastro in InitializeComponent; its Entidade is the record on screen,
        /// and its events drive refreshes and error messages.
        /// </summary>
        private PerfilUsuarioNegocio FperfilUsuarioNegocio;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public frCadPerfilUsuario()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        #region Metodos

        /// <summary>
        /// Loads the access list for the profile Codigo, converted by Metodos.TryConvert with 0 as
        /// the given default, and marks each item from its Acesso flag.
        /// </summary>
        private void PreencheCampos()
        {
            try
            {
                PerfilUsuarioVO vo = FperfilUsuarioNegocio.Entidade;
                // The handler is detached while Text is set, so loading a record does not push
                // navigation into edit state.
                txtNomePerfil.TextChanged -= txtNomePerfil_TextChanged;
                txtNomePerfil.Text = vo.Descricao;
                txtNomePerfil.TextChanged += txtNomePerfil_TextChanged;
                txtCodigoPerfil.Text = vo.CodigoPerfil;
                // Gives day/month/year followed by 24-hour time with seconds.
                txtDataAlteracao.Text = vo.Data.ToString("dd/MM/yyyy - HH:mm:ss");
                using (AcessosPerfilNegocio acessosPerfilNegocio = new AcessosPerfilNegocio())
                {
                    List<GenericVO> acessos = acessosPerfilNegocio.SelecionaTipoAcessoPorPerfil(Metodos.TryConvert(FperfilUsuarioNegocio.Codigo, 0));

                    // Items show Descricao and carry Sequencial as value; PreencheCampos and the
                    // save step both cast items back to GenericVO.
                    ckAcessos.DataSource = acessos;
                    ckAcessos.DisplayMember = "Descricao";
                    ckAcessos.ValueMember = "Sequencial";
                }
                GenericVO gVO;
                // Detached for the same reason as the name handler; finally restores it even when
                // an item is not a GenericVO and the Acesso read throws into the outer catch.
                ckAcessos.ItemCheck -= ckAcessos_ItemCheck;
                try
                {
                    for (int i = 0; i < ckAcessos.Items.Count; i++)
                    {
                        gVO = ckAcessos.Items[i] as GenericVO;
                        if (gVO.Acesso)
                            ckAcessos.SetItemChecked(i, true);
                        else
                            ckAcessos.SetItemChecked(i, false);

                    }
                }
                finally
                {
                    ckAcessos.ItemCheck += ckAcessos_ItemCheck;
                }

                // The comparison is case-sensitive, and the code box forces upper-case input.
                // ADM01 gets a fresh button state with delete disabled, applied through
                // EstadoNavegacao; other codes get the default state and leave read-only mode.
                if (txtCodigoPerfil.Text.Equals("ADM01"))
                {
                    EstadoBotoesNavegacao botoes = new EstadoBotoesNavegacao();
                    navegacao.ConfigBotoesNavegacao = botoes;
                    navegacao.ConfigBotoesNavegacao.botaoExcluir = false;
                    navegacao.EstadoNavegacao();
                }
                else
                {
                    EstadoBotoesNavegacao botoes = new EstadoBotoesNavegacao();
                    navegacao.ConfigBotoesNavegacao = botoes;
                    navegacao.ModoReadOnly = false;
                }

                // For ADM01 the code, the accesses, the name and the check-all control are locked, so
                // the profile cannot be edited here.
                txtCodigoPerfil.Enabled = !txtCodigoPerfil.Text.Equals("ADM01");
                ckAcessos.Enabled = !txtCodigoPerfil.Text.Equals("ADM01");
                txtNomePerfil.Enabled = !txtCodigoPerfil.Text.Equals("ADM01");
                ucMarcaDesmarcaTodos1.Enabled = !txtCodigoPerfil.Text.Equals("ADM01");
            }
            catch (Exception ex)
            {
                // The failure is logged with the method name and message, and the user sees only a
                // generic message; controls may be left partly filled.
                LoggerApp.GeraLogBD(
                    InformacoesMIT.LojaLogadaConnectionString,
                    InformacoesMIT.LojaLogada,
                    System.Reflection.MethodInfo.GetCurrentMethod().Name,
                    ex.Message,
                    Alnolor.Componentes.Logger.CategoriaLogAplicacao.AspNET);

                MessageBox.Show("Ocorreu um erro. Consulte o log para maiores detalhes.", "Erro");
            }
        }


        #endregion

        #region Eventos FperfilUsuarioNegocio

        private void FperfilUsuarioNegocio_OnDadoAtualizado(object sender, System.EventArgs e)
        {
            PreencheCampos();
        }

        #endregion

        #region Eventos Controles

        /// <summary>
        /// Only marks the form as being edited; the new check state is not read here.
        /// </summary>
        private void ckAcessos_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
        {
            navegacao.EstadoInsercaoEdicao();
        }

        private void txtNomePerfil_TextChanged(object sender, System.EventArgs e)
        {
            navegacao.EstadoInsercaoEdicao();
        }

        /// <summary>
        /// Both fields are checked before deciding, so every error mark shows at once; setting
        /// CancelaProximaAcao stops the save. A name of only spaces counts as empty.
        /// </summary>
        private void navegacao_AntesDeSalvar(object sender, System.EventArgs e)
        {
            bool retorno = false;

            errorProvider.Clear();

            if (txtNomePerfil.Text.Trim().Length == 0)
            {
                errorProvider.SetError(txtNomePerfil, "Por favor, informe a descrição.");
                retorno = true;
            }
            // Trimming the box itself keeps the shown code equal to the code saved.
            txtCodigoPerfil.Text = txtCodigoPerfil.Text.Trim();
            if (txtCodigoPerfil.Text.Trim().Length == 0)
            {
                errorProvider.SetError(txtCodigoPerfil, "Por favor, informe  código.");
                retorno = true;
            }

            if (retorno == true)
            {
                FuncoesGerais.MensagemErro("Por favor, verifique os campos marcados.");
                navegacao.CancelaProximaAcao = true;
            }
            else
            {
                // The entity is changed in place. For example, checked items with Sequencial 3 and
                // 7 give two AcessosPerfilVO with SequenciaTipoAcesso 3 and 7, both carrying the
                // entity's Sequencial.
                PerfilUsuarioVO vo = FperfilUsuarioNegocio.Entidade;
                vo.CodigoPerfil = txtCodigoPerfil.Text.Trim();
                vo.Descricao = txtNomePerfil.Text.Trim();
                List<AcessosPerfilVO> listaVO = new List<AcessosPerfilVO>();
                AcessosPerfilVO accVO;
                foreach (GenericVO gVO in ckAcessos.CheckedItems)
                {
                    accVO = new AcessosPerfilVO();
                    accVO.SequenciaPerfil = vo.Sequencial;
                    accVO.SequenciaTipoAcesso = gVO.Sequencial;
                    listaVO.Add(accVO);
                }
                FperfilUsuarioNegocio.FListaAcessosPerfilTO = listaVO;
            }
        }
        private void FperfilUsuarioNegocio_OnErroConexao(object sender, System.EventArgs e)
        {
            ErroConexao();
        }
        /// <summary>
        /// SQL Server error 547 is a constraint conflict and is reported as related records
        /// blocking the delete. Other SqlExceptions show their message, and a missing or non-SQL
        /// exception goes to ErroConexao.
        /// </summary>
        private void FperfilUsuarioNegocio_OnErroCadastro(object sender, System.EventArgs e)
        {
            Cadastro cadastro = (Cadastro)navegacao.Cadastro;

            if (cadastro.UltimaExcecao != null && cadastro.UltimaExcecao is SqlException && (cadastro.UltimaExcecao as SqlException).Errors.Count > 0)
            {

                int erroNumero = (cadastro.UltimaExcecao as SqlException).Errors[0].Number;

                if (erroNumero == 547)
                    System.Windows.Forms.MessageBox.Show("Não é possível excluir pois existem registros relacionados.", "Erro");
                else
                    System.Windows.Forms.MessageBox.Show("Ocorreu um erro durante o processo:\n\n Erro: {0}\n\nErro: " + cadastro.UltimaExcecao.Message, "Erro");
            }
            else
            {
                ErroConexao();
            }
        }


        #endregion

        #region Metodos Herandaos
        /// <summary>
        /// Procura pelo codigo digitado
        /// </summary>
        /// <param name="Codigo">Código para a Pesquisa</param>
        public override void PesquisaCodigo(string Codigo)
        {
            // If the search fails, the previous code is located again so the form stays on the
            // record it showed before the message.
            string CODIGOANTERIOR = this.txtCodigoPerfil.Text.Trim();

            if (!(navegacao.Cadastro.Localiza("PRF_CODIGO", Codigo, null)))
            {
                navegacao.Cadastro.Localiza("PRF_CODIGO", CODIGOANTERIOR, null);
                MessageBox.Show("Código não encontrado!!!", "Erro");
            }
        }
        #endregion

        #region Navegacao
        private void navegacao_AposIncluir(object sender, System.EventArgs e)
        {
            txtCodigoPerfil.Select();
        }
        #endregion


        #region
        private void btnProcurar_Click(object sender, System.EventArgs e)
        {
            try
            {
                // An empty search text is thrown on purpose so it reaches the same invalid-code
                // message as any exception from PesquisaCodigo.
                if (txtPesquisa.Text.Trim().Length == 0)
                    throw new Exception();
                PesquisaCodigo(txtPesquisa.Text.Trim());
            }
            catch
            {
                MessageBox.Show("Código inválido!!!", "Erro");
            }

        }
        #endregion

        /// <summary>
        /// Refreshes the controls from whatever entity the business object holds when no record is
        /// available.
        /// </summary>
        private void FperfilUsuarioNegocio_OnCadastroVazio(object sender, EventArgs e)
        {
            PreencheCampos();
        }

        #region Código gerado pelo Windows Form Designer

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only disposes the designer container when called from Dispose, not from a finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Binds navigation to the business object for table tbPerfilUsuario, keyed and ordered by
        /// PRF_SEQUENCIAL, and links the check-all control to ckAcessos. The TextChanged and
        /// ItemCheck subscriptions made here are the ones PreencheCampos detaches and restores.
        /// </summary>
        private void InitializeComponent()
        {
            Alnolor.MIT.Comuns.VO.PerfilUsuarioVO perfilUsuarioVO1 = new Alnolor.MIT.Comuns.VO.PerfilUsuarioVO();
            this.lbData = new System.Windows.Forms.Label();
            this.lbNome = new System.Windows.Forms.Label();
            this.lbCodigo = new System.Windows.Forms.Label();
            this.ckAcessos = new System.Windows.Forms.CheckedListBox();
            this.label1 = new System.Windows.Forms.Label();
            this.FperfilUsuarioNegocio = new Alnolor.MIT.Comuns.PerfilUsuarioNegocio();
            this.ucMarcaDesmarcaTodos1 = new MIT_MAN.Controles.ucMarcaDesmarcaTodos();
            this.txtNomePerfil = new Alnolor.MGV6.Formularios.Controles.ValidacaoTextBox();
            this.txtDataAlteracao = new Alnolor.MGV6.Formularios.Controles.ValidacaoTextBox();
            this.txtCodigoPerfil = new Alnolor.MGV6.Formularios.Controles.ValidacaoTextBox();
            this.pPrincipal.SuspendLayout();
            this.pPesquisa.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // navegacao
            // 
            this.navegacao.Cadastro = this.FperfilUsuarioNegocio;
            this.navegacao.Location = new System.Drawing.Point(632, 50);
            this.navegacao.Size = new System.Drawing.Size(91, 437);
            this.navegacao.AntesDeSalvar += new System.EventHandler(this.navegacao_AntesDeSalvar);
            this.navegacao.AposIncluir += new System.EventHandler(this.navegacao_AposIncluir);
            // 
            // pPrincipal
            // 
            this.pPrincipal.Controls.Add(this.ucMarcaDesmarcaTodos1);
            this.pPrincipal.Controls.Add(this.label1);
            this.pPrincipal.Controls.Add(this.ckAcessos);
            this.pPrincipal.Controls.Add(this.txtNomePerfil);
            this.pPrincipal.Controls.Add(this.txtDataAlteracao);
            this.pPrincipal.Controls.Add(this.txtCodigoPerfil);
            this.pPrincipal.Controls.Add(this.lbData);
            this.pPrincipal.Controls.Add(this.lbNome);
            this.pPrincipal.Controls.Add(this.lbCodigo);
            this.pPrincipal.Size = new System.Drawing.Size(632, 437);
            // 
            // pPesquisa
            // 
            this.pPesquisa.Size = new System.Drawing.Size(723, 50);
            // 
            // btnProcurar
            // 
            this.btnProcurar.Click += new System.EventHandler(this.btnProcurar_Click);
            // 
            // lbData
            // 
            this.lbData.AutoSize = true;
            this.lbData.Location = new System.Drawing.Point(396, 10);
            this.lbData.Name = "lbData";
            this.lbData.Size = new System.Drawing.Size(58, 13);
            this.lbData.TabIndex = 10108;
            this.lbData.Tag = "8005";
            this.lbData.Text = "Data/Hora";
            // 
            // lbNome
            // 
            this.lbNome.AutoSize = true;
            this.lbNome.Location = new System.Drawing.Point(9, 52);
            this.lbNome.Name = "lbNome";
            this.lbNome.Size = new System.Drawing.Size(76, 13);
            this.lbNome.TabIndex = 10107;
            this.lbNome.Tag = "115202";
            this.lbNome.Text = "Nome do Perfil";
            // 
            // lbCodigo
            // 
            this.lbCodigo.AutoSize = true;
            this.lbCodigo.Location = new System.Drawing.Point(9, 10);
            this.lbCodigo.Name = "lbCodigo";
            this.lbCodigo.Size = new System.Drawing.Size(81, 13);
            this.lbCodigo.TabIndex = 10106;
            this.lbCodigo.Tag = "115201";
            this.lbCodigo.Text = "Código do Perfil";
            // 
            // ckAcessos
            // 
            this.ckAcessos.FormattingEnabled = true;
            this.ckAcessos.Location = new System.Drawing.Point(12, 118);
            this.ckAcessos.Name = "ckAcessos";
            this.ckAcessos.Size = new System.Drawing.Size(596, 289);
            this.ckAcessos.TabIndex = 10110;
            this.ckAcessos.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.ckAcessos_ItemCheck);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 102);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(98, 13);
            this.label1.TabIndex = 10111;
            this.label1.Text = "Acessos Permitidos";
            // 
            // FperfilUsuarioNegocio
            // 
            this.FperfilUsuarioNegocio.CamposCadastro = "*";
            this.FperfilUsuarioNegocio.CamposListaRegistro = "*";
            this.FperfilUsuarioNegocio.Chave = "PRF_SEQUENCIAL";
            this.FperfilUsuarioNegocio.Codigo = null;
            this.FperfilUsuarioNegocio.Conexao = null;
            this.FperfilUsuarioNegocio.ControleTransacionalViaSQLTransaction = true;
            perfilUsuarioVO1.AcessoCalculado = false;
            perfilUsuarioVO1.CodigoPerfil = null;
            perfilUsuarioVO1.Data = new System.DateTime(((long)(0)));
            perfilUsuarioVO1.Descricao = null;
            perfilUsuarioVO1.Estado = 0;
            perfilUsuarioVO1.Sequencial = 0;
            this.FperfilUsuarioNegocio.Entidade = perfilUsuarioVO1;
            this.FperfilUsuarioNegocio.Filtro = null;
            this.FperfilUsuarioNegocio.IndiceAtual = "";
            this.FperfilUsuarioNegocio.MensagemErroCadastro = null;
            this.FperfilUsuarioNegocio.NomeCampoSequencial = null;
            this.FperfilUsuarioNegocio.NovoRegistro = false;
            this.FperfilUsuarioNegocio.NumeroUnidadeNegocio = 0;
            this.FperfilUsuarioNegocio.Ordem = "PRF_SEQUENCIAL";
            this.FperfilUsuarioNegocio.RealizaAuditoria = false;
            this.FperfilUsuarioNegocio.StringConexao = null;
            this.FperfilUsuarioNegocio.Tabela = "tbPerfilUsuario";
            this.FperfilUsuarioNegocio.TrabalharDesconectado = true;
            this.FperfilUsuarioNegocio.UltimaExcecao = null;
            this.FperfilUsuarioNegocio.UtilizaConexaoMatriz = false;
            this.FperfilUsuarioNegocio.UtilizaSP = false;
            this.FperfilUsuarioNegocio.ValorCampoSequencial = 0;
            this.FperfilUsuarioNegocio.OnCadastroVazio += new System.EventHandler(this.FperfilUsuarioNegocio_OnCadastroVazio);
            this.FperfilUsuarioNegocio.OnDadoAtualizado += new System.EventHandler(this.FperfilUsuarioNegocio_OnDadoAtualizado);
            this.FperfilUsuarioNegocio.OnErroCadastro += new System.EventHandler(this.FperfilUsuarioNegocio_OnErroCadastro);
            this.FperfilUsuarioNegocio.OnErroConexao += new System.EventHandler(this.FperfilUsuarioNegocio_OnErroConexao);
            // 
            // ucMarcaDesmarcaTodos1
            // 
            this.ucMarcaDesmarcaTodos1.CheckedListBoxParam = this.ckAcessos;
            this.ucMarcaDesmarcaTodos1.ListViewParam = null;
            this.ucMarcaDesmarcaTodos1.Location = new System.Drawing.Point(13, 410);
            this.ucMarcaDesmarcaTodos1.Name = "ucMarcaDesmarcaTodos1";
            this.ucMarcaDesmarcaTodos1.Size = new System.Drawing.Size(270, 22);
            this.ucMarcaDesmarcaTodos1.TabIndex = 10112;
            // 
            // txtNomePerfil
            // 
            this.txtNomePerfil.Location = new System.Drawing.Point(12, 68);
            this.txtNomePerfil.MaxLength = 255;
            this.txtNomePerfil.Name = "txtNomePerfil";
            this.txtNomePerfil.Size = new System.Drawing.Size(596, 20);
            this.txtNomePerfil.TabIndex = 10105;
            this.txtNomePerfil.TextChanged += new System.EventHandler(this.txtNomePerfil_TextChanged);
            // 
            // txtDataAlteracao
            // 
            this.txtDataAlteracao.CausesValidation = false;
            this.txtDataAlteracao.Enabled = false;
            this.txtDataAlteracao.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtDataAlteracao.Location = new System.Drawing.Point(399, 26);
            this.txtDataAlteracao.MaxLength = 0;
            this.txtDataAlteracao.Name = "txtDataAlteracao";
            this.txtDataAlteracao.ReadOnly = true;
            this.txtDataAlteracao.Size = new System.Drawing.Size(209, 20);
            this.txtDataAlteracao.TabIndex = 10109;
            this.txtDataAlteracao.TabStop = false;
            this.txtDataAlteracao.Text = "27/03/2008 - 15:45";
            // 
            // txtCodigoPerfil
            // 
            this.txtCodigoPerfil.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtCodigoPerfil.Location = new System.Drawing.Point(12, 26);
            this.txtCodigoPerfil.MaxLength = 20;
            this.txtCodigoPerfil.Name = "txtCodigoPerfil";
            this.txtCodigoPerfil.Size = new System.Drawing.Size(369, 20);
            this.txtCodigoPerfil.TabIndex = 10104;
            // 
            // frCadPerfilUsuario
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CamposPesquisaAvancada = "PRF_CODIGO [Código], PRF_DESCRICAO [Descrição]";
            this.ClientSize = new System.Drawing.Size(723, 509);
            this.Name = "frCadPerfilUsuario";
            this.Text = "Perfis de Usuário";
            this.pPrincipal.ResumeLayout(false);
            this.pPrincipal.PerformLayout();
            this.pPesquisa.ResumeLayout(false);
            this.pPesquisa.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion


    }
}
