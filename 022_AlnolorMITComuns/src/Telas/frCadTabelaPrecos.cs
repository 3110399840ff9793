using System;
using System.ComponentModel;
using System.Windows.Forms;
using Alnolor.MIT.Comuns.Telas;

namespace Alnolor.MIT.Comuns
{
    /// <summary>
    /// Cadastro das tabelas de preço (tbTabelaPreco): código, descrição, título e linhas por página
    /// </summary>
    public partial class frCadTabelaPrecos : frCadastroPadrao
    {
        // Campos preenchidos pelo cadastro (registro lido ou vazio) não põem a tela em edição
        private bool FPreenchendo;

        public frCadTabelaPrecos()
        {
            InitializeComponent();
        }

        private void tabelaPreco_OnCadastroVazio(object sender, EventArgs e)
        {
            FPreenchendo = true;
            txtCodigo.Text = string.Empty;
            txtData.Text = string.Empty;
            txtDescricao.Text = string.Empty;
            ckAtivaTitulo.Checked = false;
            txtTitulo.Text = string.Empty;
            edNumeroLinhas.Value = edNumeroLinhas.Minimum;
            ckOcultarCodigo.Checked = false;
            ckExibePrecoPromocional.Checked = false;
            FPreenchendo = false;
        }

        private void tabelaPreco_OnDadoAtualizado(object sender, EventArgs e)
        {
            FPreenchendo = true;
            txtCodigo.Text = tabelaPreco.Codigo;
            txtData.Text = tabelaPreco.Entidade.Data.ToString("dd/MM/yyyy - HH:mm:ss");
            txtDescricao.Text = tabelaPreco.Entidade.Descricao;
            ckAtivaTitulo.Checked = tabelaPreco.Entidade.AtivaTitulo;
            txtTitulo.Text = tabelaPreco.Entidade.DescricaoTitulo;
            edNumeroLinhas.Value = Math.Min(Math.Max(tabelaPreco.Entidade.NumeroLinhas, (int)edNumeroLinhas.Minimum), (int)edNumeroLinhas.Maximum);
            ckOcultarCodigo.Checked = tabelaPreco.Entidade.OcultarCodigo;
            ckExibePrecoPromocional.Checked = tabelaPreco.Entidade.ExibePrecoPromocional;
            FPreenchendo = false;
        }

        private void tabelaPreco_OnErroConexao(object sender, EventArgs e)
        {
            ErroConexao();
        }

        private void navegacao_AntesDeSalvar(object sender, EventArgs e)
        {
            if (txtDescricao.Text.Trim().Length == 0)
            {
                errorProvider.SetError(txtDescricao, "Campo de preenchimento obrigatório.");
                navegacao.CancelaProximaAcao = true;
                return;
            }
            errorProvider.Clear();
            tabelaPreco.Codigo = txtCodigo.Text.Trim();
            tabelaPreco.Entidade.Codigo = tabelaPreco.Codigo;
            tabelaPreco.Entidade.Descricao = txtDescricao.Text.Trim();
            tabelaPreco.Entidade.AtivaTitulo = ckAtivaTitulo.Checked;
            tabelaPreco.Entidade.DescricaoTitulo = txtTitulo.Text.Trim();
            tabelaPreco.Entidade.NumeroLinhas = (int)edNumeroLinhas.Value;
            tabelaPreco.Entidade.OcultarCodigo = ckOcultarCodigo.Checked;
            tabelaPreco.Entidade.ExibePrecoPromocional = ckExibePrecoPromocional.Checked;
        }

        private void navegacao_AposSalvar(object sender, EventArgs e)
        {
            tabelaPreco_OnDadoAtualizado(sender, e);
        }

        private void navegacao_AposIgnorar(object sender, EventArgs e)
        {
            errorProvider.Clear();
        }

        private void btnProcurar_Click(object sender, EventArgs e)
        {
            PesquisaCodigo(txtPesquisa.Text.Trim());
        }

        private void txtCodigo_Validating(object sender, CancelEventArgs e)
        {
            e.Cancel = ValidaChave(tabelaPreco, txtCodigo, errorProvider, true);
        }

        private void txtCodigo_Validated(object sender, EventArgs e)
        {
            txtCodigo.Enabled = false;
        }

        private void Campo_Alterado(object sender, EventArgs e)
        {
            if (!FPreenchendo && navegacao.StatusNavegacao == Alnolor.Componentes.StatusNavegacao.snNavegacao)
                navegacao.EstadoInsercaoEdicao();
        }
    }
}
