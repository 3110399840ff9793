/*
 * Lets the user choose, among the stores saved in the mirroring configuration, which ones get a
 * sync request from the main store. On load the form makes sure a configuration record exists in
 * tbCfgEspelhoLoja, then shows the main store's name and fills the checked list from codes stored
 * as JSON in that record. Both steps look codes up in the store file read by Lojas, so codes
 * missing from it are not shown. The update button passes the checked stores to the sync-request
 * controller, then reports and logs the outcome.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Newtonsoft.Json;
using Alnolor.Componentes;
using Logger = Alnolor.Componentes.Logger;
using Alnolor.MIT.Comuns;
using Alnolor.MIT.MobileLib;
using Alnolor.MIT.Comuns.Controller;
using Alnolor.MIT.Comuns.Enumerates;
using Alnolor.MIT.MobileLib.Enumerates;
using Alnolor.MIT.Comuns.Helpers;
using Alnolor.MIT.Comuns.Telas;
using Alnolor.MIT.Comuns.VO;

namespace MIT_MAN
{
    public partial class frSincronizacaoLojaPrincipal : frPadrao
    {
        public struct CONSTANTES
        {
            public const string CODIGO = "Codigo";
            public const string LOJA = "Nome";
            public const string MENSAGEM_PEDIDO_CRIADO = "Pedido de sincronização criado com sucesso.";
            public const string MENSAGEM_ERRO_PEDIDO = "Erro ao criar pedido de sincronização.";
        }

        /// <summary>
        /// Not assigned in this class, so every request is sent with this enum's default value.
        /// </summary>
        private readonly EnumTipoDeSincronizacao _TipoDeSincronizacao;
        private CfgEspelhoLoja configuracao;

        public frSincronizacaoLojaPrincipal()
        {
            InitializeComponent();

            // The connection string must be set here, before Load, because the record lookups in
            // frConfiguracao_Load go through this object.
            configuracao.StringConexao = FuncoesBanco.ObtemConnectionStringGlobal();
        }

        private void frConfiguracao_Load(object sender, EventArgs e)
        {
            #region Carrega a configuração atual.

            // On first use a blank record is created and saved, so the later reads of Entidade
            // always have a record to work on.
            if (!configuracao.ExisteRegistro())
            {
                configuracao.Novo();
                configuracao.Salva();
            }
            else
            {
                configuracao.NovoRegistro = false;
                configuracao.Entidade = configuracao.ObtemRegistro();
            }

            // Positions the object on its first record before Entidade is read by the two fill
            // methods.
            configuracao.Primeiro();

            #endregion

            PreencheLojaPrincipal();
            PreencherLojasDoGlobal();
        }

        private void PreencheLojaPrincipal()
        {
            var codLoja = configuracao.Entidade.LojaPrincipal;
            var lojas = new Lojas();
            lojas.CarregaArquivoCFGLojas();
            // If the configured code is not in the store file, the name is null and the text box
            // is left empty.
            var nomeLoja = lojas.LojasCadastradas.Find(x => x.Codigo == codLoja)?.Nome;

            txtLojaPrincipal.Text = nomeLoja;
        }

        private void PreencherLojasDoGlobal()
        {
            // The field holds a JSON array of codes as strings; a JSON null gives a null list,
            // which leaves the box empty.
            var lojasGlobalMarcadas = DesserializarItensMarcados(configuracao.Entidade.LojasGlobalSelecionadas);

            var lojas = new Lojas();
            lojas.CarregaArquivoCFGLojas();

            // The list is cleared first, so a later call does not add the stores twice.
            cbLojasPrincipal.Items.Clear();
            cbLojasPrincipal.ValueMember = "Codigo";
            cbLojasPrincipal.DisplayMember = "Nome";

            List<LojaVO> lojasCadastradas = lojas.LojasCadastradas;

            if (lojasGlobalMarcadas != null)
            {
                foreach (var item in lojasGlobalMarcadas)
                {
                    // Each code must parse as an int or int.Parse throws; for ["3","7"] with only
                    // store 3 in the file, one item is added, unchecked, and list order follows
                    // the JSON array.
                    var loja = lojasCadastradas.Find(x => x.Codigo == int.Parse(item));
                    if (loja != null)
                    {
                        cbLojasPrincipal.Items.Add(loja, false);
                    }
                }
            }
        }

        private void ChkMarcarTodos_CheckedChanged(object sender, EventArgs e)
        {
            if (chkMarcarTodos.Checked)
            {
                // Clearing the other box fires its handler, which does nothing because it is now
                // unchecked.
                chkDesmarcarTodos.Checked = false;
                // Only checking the box acts; unchecking it leaves the items as they are.
                SelecionarTodosItens(true);
            }
        }

        private void ChkDesmarcarTodos_CheckedChanged(object sender, EventArgs e)
        {
            if (chkDesmarcarTodos.Checked)
            {
                chkMarcarTodos.Checked = false;
                SelecionarTodosItens(false);
            }
        }

        private void SelecionarTodosItens(bool selecionar)
        {
            for (int i = 0; i < cbLojasPrincipal.Items.Count; i++)
            {
                cbLojasPrincipal.SetItemChecked(i, selecionar);
            }
        }

        private void btnSair_Click(object sender, EventArgs e)
        {
            Close();
        }

        private List<string> DesserializarItensMarcados(string itensMarcadosJson)
        {
            return JsonConvert.DeserializeObject<List<string>>(itensMarcadosJson);
        }

        private void btnAtualizar_Click(object sender, EventArgs e)
        {
            CriarPedidoDeAtualizacaoDeDados();
        }

        private void CriarPedidoDeAtualizacaoDeDados()
        {
            List<LojaVO> lojas = new List<LojaVO>();

            // An empty selection is still passed on to the controller as an empty list.
            for (int i = 0; i < cbLojasPrincipal.CheckedItems.Count; i++)
            {
                lojas.Add(cbLojasPrincipal.CheckedItems[i] as LojaVO);
            }

            var controller = PedidoDeSincronizacaoController.Instancia;

            string mensagem = string.Empty;
            // On failure the controller's out message is appended to the error text shown to the
            // user.
            bool retorno = controller.FazPedidoDeSincronizacao(lojas, _TipoDeSincronizacao,
                out mensagem, TipoDePedidoEnum.LojaPrincipal);

            if (retorno)
            {
                MessageBox.Show(CONSTANTES.MENSAGEM_PEDIDO_CRIADO,
                    "Sucesso", MessageBoxButtons.OK, MessageBoxIcon.Information);

                LoggerApp.GeraLogBD(
                   InformacoesMIT.LojaLogadaConnectionString, InformacoesMIT.LojaLogada,
                   MethodBase.GetCurrentMethod().Name,
                   CONSTANTES.MENSAGEM_PEDIDO_CRIADO, Logger.CategoriaLogAplicacao.Espelhamento);
            }
            else
            {
                MessageBox.Show(
                    CONSTANTES.MENSAGEM_ERRO_PEDIDO + mensagem,
                    "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);

                // The database log gets only the fixed error text, without the controller's
                // message.
                LoggerApp.GeraLogBD(
                    InformacoesMIT.LojaLogadaConnectionString, InformacoesMIT.LojaLogada,
                    MethodBase.GetCurrentMethod().Name,
                    CONSTANTES.MENSAGEM_ERRO_PEDIDO, Logger.CategoriaLogAplicacao.Espelhamento_Erro);
            }
        }
    }
}
