using System.Linq;
using System.Windows.Forms;
using Alnolor.Componentes.Controls;
using Xunit;

namespace Alnolor.Componentes.Controls.Tests
{
    /// <summary>
    /// Regras dos controles de 017 num formulário aberto (precisa de display: xvfb-run -a)
    /// </summary>
    public class ControlesTests
    {
        /// <summary>
        /// Caixa que diz se um caractere digitado passa (KeyPress com Handled = false)
        /// </summary>
        private class Caixa : AlnolorTextBox
        {
            public bool Aceita(char caractere)
            {
                KeyPressEventArgs e = new KeyPressEventArgs(caractere);
                OnKeyPress(e);
                return !e.Handled;
            }
        }

        /// <summary>
        /// Combo que confirma a escolha de um item como quando o usuário o escolhe na lista
        /// </summary>
        private class Combo : AlnolorAutoCompleteComboBox
        {
            public void Escolhe(int indice)
            {
                SelectedIndex = indice;
                OnSelectionChangeCommitted(System.EventArgs.Empty);
            }
        }

        [Fact]
        public void ComboAvisaTextoDigitadoEItemEscolhido()
        {
            using (Form form = new Form())
            {
                Combo combo = new Combo { Digitar = true };
                combo.Items.AddRange(new object[] { "ACOUGUE", "PADARIA" });
                form.Controls.Add(combo);
                form.Show();
                int textos = 0, escolhas = 0;
                combo.TextChanged += (s, e) => textos++;
                combo.SelectionChangeCommitted += (s, e) => escolhas++;

                // sem completar, o texto digitado avisa quem acompanha o combo
                combo.Text = "PAD";
                Assert.Equal(1, textos);
                combo.Escolhe(0);
                Assert.Equal(1, escolhas);
            }
        }

        [Fact]
        public void CaixaOpcionalComTamanhoMinimoPodeFicarVazia()
        {
            using (Form form = new Form())
            using (ErrorProvider erros = new ErrorProvider())
            {
                AlnolorTextBox opcional = new AlnolorTextBox { MinLength = 5, ErrorProvider = erros };
                form.Controls.Add(opcional);
                form.Show();

                Assert.True(opcional.ValidaDados());
                opcional.Text = "42";
                Assert.False(opcional.ValidaDados());
            }
        }

        [Fact]
        public void CaixaNumericaObrigatoriaEComboQueCompletaNaLista()
        {
            using (Form form = new Form())
            using (ErrorProvider erros = new ErrorProvider())
            {
                Caixa texto = new Caixa(), numero = new Caixa { SomenteNumeros = true, MinLength = 5, Obrigatorio = true, ErrorProvider = erros };
                AlnolorAutoCompleteComboBox combo = new AlnolorAutoCompleteComboBox { Digitar = true, AutoCompletar = true };
                combo.Items.AddRange(new object[] { "ABCD", "XYZ" });
                form.Controls.AddRange(new Control[] { texto, numero, combo });
                form.Show();

                // texto livre recusa só as aspas; numérico aceita dígitos e teclas de controle
                Assert.Equal(new[] { true, false, false }, new[] { 'a', '\'', '"' }.Select(texto.Aceita));
                Assert.Equal(new[] { true, true, false, false, false }, new[] { '4', '\b', 'a', ',', '.' }.Select(numero.Aceita));

                // obrigatório vazio, depois completado com zeros até o tamanho mínimo; letras não passam
                Assert.False(numero.ValidaDados());
                Assert.Equal(numero.TextoErroPreenchimentoObrigatorio, erros.GetError(numero));
                numero.Text = " 42 ";
                numero.DeterminaQuantidadeCaracteres();
                Assert.Equal("00042", numero.Text);
                Assert.True(numero.ValidaDados());
                Assert.Equal("", erros.GetError(numero));
                numero.Text = "0004x";
                Assert.False(numero.ValidaDados());
                Assert.Equal(numero.TextoErroSomenteNumeros, erros.GetError(numero));

                // o combo completa o início digitado com o item da lista e seleciona o resto
                combo.Text = "AB";
                Assert.Equal("ABCD", combo.Text);
                Assert.Equal(0, combo.SelectedIndex);
                Assert.Equal(2, combo.SelectionStart);
                Assert.True(combo.SelecionouItemCadastradoNaLista);
                combo.Text = "Q";
                Assert.False(combo.SelecionouItemCadastradoNaLista);
            }
        }
    }
}
