/*
 * A small department registration form on frCadastroPadrao for the UI tests. The entity's events
 * copy its data into the two text boxes, and the navigation's AntesDeSalvar copies the boxes back
 * before a save. The code box is checked by ValidaChave when it validates. Navegacao and
 * ErrorProvider expose the base class's navigation and error provider to the tests.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Alnolor.Componentes;
using Alnolor.MIT.Comuns.Telas;

namespace Alnolor.MIT.Comuns.Telas.Tests
{
    /// <summary>
    /// Tela de cadastro de departamentos ligada como a do MIT Manager (frCadDepartamento): código controlado
    /// pela navegação e validado por ValidaChave, descrição gravada antes de salvar
    /// </summary>
    public class frCadDepartamentoTeste : frCadastroPadrao
    {
        public TextBox txtCodigo = new TextBox();
        public TextBox txtDescricao = new TextBox();
        public Departamento departamento = new Departamento();

        public frCadDepartamentoTeste()
        {
            txtCodigo.Location = new System.Drawing.Point(12, 25);
            // Starts disabled and is handed to the navigation below as its controlled edit.
            txtCodigo.Enabled = false;
            txtCodigo.Validating += txtCodigo_Validating;
            txtDescricao.Location = new System.Drawing.Point(12, 68);
            txtDescricao.Size = new System.Drawing.Size(380, 20);
            pPrincipal.Controls.Add(txtCodigo);
            pPrincipal.Controls.Add(txtDescricao);
            // Runs whenever the entity loads a record, so the boxes always show the current
            // record.
            departamento.OnDadoAtualizado += (s, e) => { txtCodigo.Text = departamento.Codigo; txtDescricao.Text = departamento.Entidade.Nome; };
            departamento.OnCadastroVazio += (s, e) => { txtCodigo.Text = ""; txtDescricao.Text = ""; };
            navegacao.Cadastro = departamento;
            navegacao.EditControlado = txtCodigo;
            // Without this copy the entity would save its old values instead of what was typed.
            navegacao.AntesDeSalvar += (s, e) => { departamento.Codigo = txtCodigo.Text; departamento.Entidade.Nome = txtDescricao.Text; };
            CamposPesquisaAvancada = "DPT_CODIGO [Código], DPT_NOME [Descrição]";
            Text = "Cadastro de Departamentos";
        }

        public Navegacao Navegacao
        {
            get { return navegacao; }
        }

        public ErrorProvider ErrorProvider
        {
            get { return errorProvider; }
        }

        private void txtCodigo_Validating(object sender, CancelEventArgs e)
        {
            // Setting Cancel to true makes ValidateChildren return false, which is how the tests
            // see an empty or repeated code being rejected.
            e.Cancel = ValidaChave(departamento, txtCodigo, errorProvider, true);
        }
    }
}
