/*
 * Edits log categories through the navigation bar bound to FCategoriaLog. The record component
 * raises events that fill the controls or reset them when there are no records. Before a save,
 * only the retention days and the notification flag are copied back into
 * FCategoriaLog.FCategoriaLogVO, because code and description are disabled in the designer. Any
 * change to those two editable controls switches the navigation into its insert/edit state.
 */
using System;
using System.Windows.Forms;
using Alnolor.MIT.Comuns;
using Alnolor.MIT.MobileLib;
using Alnolor.MIT.Comuns.Telas;

namespace MIT_MAN
{
    public partial class frCategLog : frCadastroPadrao
    {
        public frCategLog()
        {
            InitializeComponent();

            Alnolor.Componentes.EstadoBotoesNavegacao Estado = new Alnolor.Componentes.EstadoBotoesNavegacao();
            navegacao.ConfigBotoesNavegacao = Estado;
            // The add and delete buttons are turned off before the navigation state is computed,
            // so those calls already see them disabled.
            navegacao.ConfigBotoesNavegacao.botaoInclusao = false;
            navegacao.ConfigBotoesNavegacao.botaoExcluir = false;

            navegacao.FazPrimeiro();
            navegacao.EstadoNavegacao();
        }

        private void FCategoriaLog_OnCadastroVazio(object sender, EventArgs e)
        {
            txtCodigo.Clear();
            txtDescricao.Clear();
            ckExibeNotif.Checked = true;
            // 30 lies inside the control's range of 1 to 65000, so it is a valid default when
            // there are no records.
            txtQtdeDias.Value = 30;
        }

        private void FCategoriaLog_OnDadoAtualizado(object sender, EventArgs e)
        {
            txtCodigo.Text = FCategoriaLog.FCategoriaLogVO.Sequencial.ToString();
            txtDescricao.Text = FCategoriaLog.FCategoriaLogVO.Descricao;

            ckExibeNotif.Checked = FCategoriaLog.FCategoriaLogVO.ExibeMsg;
            // The stored day count must lie between 1 and 65000, or setting NumericUpDown.Value
            // throws.
            txtQtdeDias.Value = (decimal)FCategoriaLog.FCategoriaLogVO.QtdeDiasAntesApagar;

            navegacao.EstadoNavegacao();
        }

        private void FCategoriaLog_OnErroCadastro(object sender, EventArgs e)
        {
            ErroConexao();
        }


        private void FCategoriaLog_OnErroConexao(object sender, EventArgs e)
        {
            ErroConexao();
        }

        private void navegacao_AntesDeSalvar(object sender, EventArgs e)
        {
            FCategoriaLog.FCategoriaLogVO.QtdeDiasAntesApagar = (int)txtQtdeDias.Value;
            FCategoriaLog.FCategoriaLogVO.ExibeMsg = ckExibeNotif.Checked;
        }

        private void ckExibeNotif_CheckedChanged(object sender, EventArgs e)
        {
            navegacao.EstadoInsercaoEdicao();
        }

        private void txtQtdeDias_ValueChanged(object sender, EventArgs e)
        {
            navegacao.EstadoInsercaoEdicao();
        }

        private void txtQtdeDias_Leave(object sender, EventArgs e)
        {
            // If the text is left blank, the value falls back to Minimum, which is 1.
            if ((sender as NumericUpDown).Text.Trim().Length == 0)
                (sender as NumericUpDown).Value = (sender as NumericUpDown).Minimum;
        }

        private void txtQtdeDias_KeyPress(object sender, KeyPressEventArgs e)
        {
            navegacao.EstadoInsercaoEdicao();
        }

        public override void PesquisaCodigo(String Codigo)
        {

            // The current code is kept so a failed lookup can go back to it. For example, at code
            // 5, searching for 99 with no match returns to record 5.
            int codigoAnterior = Convert.ToInt32(FCategoriaLog.Codigo);
            if (!FCategoriaLog.Localiza(Codigo))
            {
                FCategoriaLog.Localiza(codigoAnterior);
                MessageBox.Show("Código não encontrado!!!", "Erro");
            }
        }

        private void btnProcurar_Click(object sender, EventArgs e)
        {
            try
            {
                // Parsing and then formatting again turns " 007" into "7". Text that is not
                // numeric, or too large for an int, throws and is caught below.
                int codigo = Convert.ToInt32(txtPesquisa.Text);
                PesquisaCodigo(codigo.ToString());
            }
            catch
            {
                MessageBox.Show("Código inválido!!!", "Erro");
            }
        }

        private void frCategLog_Load(object sender, EventArgs e)
        {

        }
    }
}
