using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Alnolor.MIT.Core.Util;
using System.Diagnostics.CodeAnalysis;

namespace Alnolor.MIT.Player
{
    /// <summary>
    /// Form de PopUp de senha
    /// </summary>
    public partial class frPopUpSenha : Form
    {
        /// <summary>
        /// Construtor default
        /// </summary>
        public frPopUpSenha()
        {
            this.InitializeComponent();
            this.qtdVezesPiscou = 0;
            this.BackColor = Color.Black;
        }

        /// <summary>
        /// Gets or sets exibe EnderecoBalanca.
        /// </summary>
        public bool ExibeEnderecoBalanca { get; set; }

        /// <summary>
        /// Gets or sets quantidade de digitos usados para exibir a senha
        /// </summary>
        public int QtdDigitosSenha { get; set; }

        /// <summary>
        /// Gets or sets a Senha
        /// </summary>
        public int Senha { get; set; }

        /// <summary>
        /// Gets or sets endereço da balança
        /// </summary>
        public string EnderecoBalanca { get; set; }

        /// <summary>
        /// Gets or sets a balança
        /// </summary>
        public string Balanca { get; set; }

        /// <summary>
        /// Gets or sets a descricao do departamento
        /// </summary>
        public string DepartamentoDesc { get; set; }

        /// <summary>
        /// Evento de load do form
        /// </summary>
        /// <param name="sender">Objeto que disparou o evento</param>
        /// <param name="e">Parametros</param>
        private void FrPopUpSenha_Load(object sender, EventArgs e)
        {
            try
            {
                // Layout must run before the data is shown and before the timer starts, so the
                // fonts and positions are final when the first tick changes colors.
                this.AjustaLayout();
                this.ExibeDadosSenha();
                this.tmPisca.Enabled = true;
                WinApi.MakeTopMost(this);
            }
            catch (Exception ex)
            {
                // Any error during load is only logged; the form still opens, possibly without the
                // layout, the data or blinking.
                LoggerApp.GeraLogErro(MethodBase.GetCurrentMethod().Name, ex.Message);
            }
        }

        /// <summary>
        /// Exibe os dados da senha
        /// </summary>
        private void ExibeDadosSenha()
        {
            this.lbDepartamento.Text = this.DepartamentoDesc;
            this.lbSenha.Text = FormatarSenha(this.QtdDigitosSenha, this.Senha);
            this.lbTextoBalanca.Text = this.EnderecoBalanca;
            this.lbBalanca.Text = this.Balanca;
        }

        /// <summary>
        /// Formata a senha conforme a quantidade de digitos que deve aparecer
        /// </summary>
        /// <param name="QtdDigitosSenha">Quantidade de digitos</param>
        /// <param name="Senha">Senha</param>
        /// <returns>Senha com o tamanho corrigido</returns>
        private static string FormatarSenha(int QtdDigitosSenha, int Senha)
        {
            // Only 2 and 3 have their own formats; any other count, including 0 or 5, pads to four
            // digits. Values longer than the format are not cut, so 12345 with 2 digits still
            // shows "12345".
            string retorno = "0000";
            switch (QtdDigitosSenha)
            {
                case 2:
                    retorno = string.Format("{0:00}", Senha);
                    break;
                case 3:
                    retorno = string.Format("{0:000}", Senha);
                    break;
                default:
                    retorno = string.Format("{0:0000}", Senha);
                    break;
            }

            return retorno;
        }

        /// <summary>
        /// Metodo de layout do form
        /// </summary>
        private void AjustaLayout()
        {
            float tamanhoFonte = 0f;
            this.pnBackGround.Height = this.Height;
            this.pnBackGround.Width = this.Width;
            this.pnBackGround.Refresh();

            //Ajusta o painel de Departamento
            this.pnDepartamento.Top = 0;
            this.pnDepartamento.Width = this.Width;
            this.pnDepartamento.Left = 0;
            // Each section height is its share of the 630-pixel design height: 130/630 for the
            // department, 140/630 for the titles and 360/630 for the digits, which add up to the
            // full form height.
            this.pnDepartamento.Height = FuncoesGerais.ObtemMedidaProporcional(FuncoesGerais.ObtemRelacaoProporcional(130d, 630d), this.Height);
            this.pnDepartamento.Refresh();
            tamanhoFonte = FuncoesGerais.CalcularTamanhoFonte(
                this.pnDepartamento.Width,
                this.pnDepartamento.Height,
                1030f,
                130f,
                52f);
            this.lbDepartamento.Font = new Font(
                this.lbDepartamento.Font.Name,
                tamanhoFonte,
                this.lbDepartamento.Font.Style,
                GraphicsUnit.Point);
            this.lbDepartamento.Width = this.Width;

            this.pTitulo.Left = 0;
            this.pTitulo.Width = this.Width;
            this.pTitulo.Height = FuncoesGerais.ObtemMedidaProporcional(FuncoesGerais.ObtemRelacaoProporcional(140d, 630d), this.Height);
            // Sections are stacked in this order, so each Top depends on the heights already set
            // above.
            this.pTitulo.Top = this.pnDepartamento.Height;
            this.pTitulo.Refresh();

            tamanhoFonte = FuncoesGerais.CalcularTamanhoFonte(
                this.pTitulo.Width,
                this.pTitulo.Height,
                1030f,
                140f,
                54f);

            //Ajusta os textos da senha
            this.lbTextoSenha.Height = this.pTitulo.Height;
            this.lbTextoSenha.TextAlign = ContentAlignment.BottomCenter;
            // The 1030-pixel design width is split 615/415 between the ticket column and the
            // counter column. This matches the label sizes set in the designer.
            this.lbTextoSenha.Width = FuncoesGerais.ObtemMedidaProporcional(FuncoesGerais.ObtemRelacaoProporcional(615d, 1030d), this.pTitulo.Width);
            this.lbTextoSenha.Font = new Font(
                this.lbTextoSenha.Font.Name,
                tamanhoFonte,
                this.lbTextoSenha.Font.Style,
                GraphicsUnit.Point);

            this.lbTextoSenha.Top = 0;
            this.lbTextoSenha.Left = 0;
            this.lbTextoSenha.Refresh();

            //Ajusta os textos da balança
            this.lbTextoBalanca.Height = this.lbTextoSenha.Height;
            this.lbTextoBalanca.TextAlign = ContentAlignment.BottomCenter;
            this.lbTextoBalanca.Width = FuncoesGerais.ObtemMedidaProporcional(FuncoesGerais.ObtemRelacaoProporcional(415d, 1030d), this.pTitulo.Width);
            this.lbTextoBalanca.Font = new Font(
                this.lbTextoBalanca.Font.Name,
                tamanhoFonte,
                this.lbTextoBalanca.Font.Style,
                GraphicsUnit.Point);

            this.lbTextoBalanca.Left = this.lbTextoSenha.Width;
            this.lbTextoBalanca.Top = this.lbTextoSenha.Top;
            this.lbTextoBalanca.Refresh();

            //Ajusta o painel dos digitos
            this.pnDigitos.Left = 0;
            this.pnDigitos.Width = this.Width;
            this.pnDigitos.Height = FuncoesGerais.ObtemMedidaProporcional(FuncoesGerais.ObtemRelacaoProporcional(360d, 630d), this.Height);
            this.pnDigitos.Top = this.pnDepartamento.Height + this.pTitulo.Height;

            //Ajusta a fonte primeiro para usar o tamanho da informação
            this.lbSenha.Font = new Font(
                this.lbSenha.Font.FontFamily,
                tamanhoFonte,
                this.lbSenha.Font.Style,
                GraphicsUnit.Point);

            this.lbSenha.Height = FuncoesGerais.ObtemMedidaProporcional(FuncoesGerais.ObtemRelacaoProporcional(360d, 360d), this.pnDigitos.Height);
            this.lbSenha.Width = FuncoesGerais.ObtemMedidaProporcional(FuncoesGerais.ObtemRelacaoProporcional(615d, 1030d), this.pnDigitos.Width);
            this.lbSenha.Top = 0;
            this.lbSenha.Left = 0;
            // The font is scaled from the 615x360 design box at 165 pt, so the digits grow with
            // the actual label size.
            tamanhoFonte = FuncoesGerais.CalcularTamanhoFonte(
                this.lbSenha.Width,
                this.lbSenha.Height,
                615f,
                360f,
                165f);
            this.lbSenha.Font = new Font(
                this.lbSenha.Font.Name,
                tamanhoFonte,
                this.lbSenha.Font.Style,
                GraphicsUnit.Point);
            this.lbSenha.Refresh();

            //Ajusta o label da balança
            this.lbBalanca.Height = FuncoesGerais.ObtemMedidaProporcional(FuncoesGerais.ObtemRelacaoProporcional(360d, 360d), this.pnDigitos.Height);
            this.lbBalanca.Width = FuncoesGerais.ObtemMedidaProporcional(FuncoesGerais.ObtemRelacaoProporcional(415d, 1030d), this.pnDigitos.Width);
            this.lbBalanca.Font = new Font(
                this.lbBalanca.Font.FontFamily,
                tamanhoFonte,
                this.lbBalanca.Font.Style,
                GraphicsUnit.Point);
            this.lbBalanca.Top = 0;
            this.lbBalanca.Left = this.lbSenha.Width;
            // The counter label is scaled from its own 415x360 design box so its digits fit the
            // narrower column.
            tamanhoFonte = FuncoesGerais.CalcularTamanhoFonte(
                this.lbBalanca.Width,
                this.lbBalanca.Height,
                415f,
                360f,
                165f);
            this.lbBalanca.Font = new Font(
                this.lbBalanca.Font.Name,
                tamanhoFonte,
                this.lbBalanca.Font.Style,
                GraphicsUnit.Point);
            this.lbBalanca.Refresh();

            // The counter labels are filled in ExibeDadosSenha whether or not they are shown here;
            // this flag only controls visibility and placement.
            if (this.ExibeEnderecoBalanca)
            {
                //Caso seja para exibir os endereços de balança alinha a senha à esquerda
                this.lbSenha.Left = 0;
                this.lbTextoSenha.Left = 0;
            }
            else
            {
                //SENÃO desaparece os campos da balança
                this.lbTextoBalanca.Visible = false;
                this.lbBalanca.Visible = false;
                //E centraliza na tela os labels da senha
                this.lbSenha.Left = (this.pnDepartamento.Width - this.lbSenha.Width) / 2;
                this.lbTextoSenha.Left = this.lbSenha.Left;
            }
        }

        /// <summary>
        /// Metodo disparado ao termino do timer de piscar a label da senha
        /// </summary>
        /// <param name="sender">Objeto que disparou o evento</param>
        /// <param name="e">Parametros</param>
        private void TmPisca_Tick(object sender, EventArgs e)
        {
            // The display time is read before the try so the finally block can still use it when a
            // toggle throws.
            int TempoExibicaoEmTela = MitController.Instancia.TempoExibirSenha;
            try
            {
                if (MitController.Instancia.PiscaSenha)
                {
                    // Red is the lit color and black matches the background, so black reads as
                    // off. The dark phase lasts 400 ms and the lit phase 800 ms.
                    if (this.lbSenha.ForeColor == Color.Red)
                    {
                        this.tmPisca.Interval = 400;
                        this.lbSenha.ForeColor = Color.Black;
                        this.lbBalanca.ForeColor = Color.Black;
                    }
                    else
                    {
                        this.tmPisca.Interval = 800;
                        this.lbSenha.ForeColor = Color.Red;
                        this.lbBalanca.ForeColor = Color.Red;
                    }
                }

                // When both options are on, this block sets the interval last, so it decides the
                // next tick's length. Both blocks use the same 400/800 values, so the rhythm stays
                // the same.
                if (MitController.Instancia.PiscaDepartamento)
                {
                    if (this.lbDepartamento.ForeColor == Color.Yellow)
                    {
                        this.tmPisca.Interval = 400;
                        this.lbDepartamento.ForeColor = Color.Black;
                    }
                    else
                    {
                        this.tmPisca.Interval = 800;
                        this.lbDepartamento.ForeColor = Color.Yellow;
                    }
                }

                // The count goes up on every tick, even when neither blink option is on. With both
                // off, the timer still runs until the count is reached, and only the final colors
                // change.
                this.qtdVezesPiscou++;
            }
            finally
            {
                // The first tick fires after the designer interval of 800 ms and every tick after
                // a lit phase is 400 ms, so the display time is counted in 400 ms steps. For
                // example, 5000 ms gives 12 ticks, raised to 13 below.
                int qtdVezesPiscarForm = TempoExibicaoEmTela / 400; //400 porque primeira vez deu 800 assim tem que ser em multiplos de 400 o tempo
                // An even count would end on a dark phase; forcing it odd makes the last toggle
                // land on the lit colors. An odd count is kept as it is, so the final lit colors
                // below are what guarantees the figures end up visible.
                if (qtdVezesPiscarForm % 2 == 0)
                {
                    qtdVezesPiscarForm++;
                }

                // The timer stops for good once the count is reached; qtdVezesPiscou is never
                // reset, so the popup blinks only once per instance.
                this.tmPisca.Enabled = this.qtdVezesPiscou < qtdVezesPiscarForm;

                if (!this.tmPisca.Enabled)
                {
                    // When blinking ends, the lit colors are forced whatever phase the toggles
                    // last left, and even when neither blink option is on.
                    this.lbSenha.ForeColor = Color.Red;
                    this.lbBalanca.ForeColor = Color.Red;
                    this.lbDepartamento.ForeColor = Color.Yellow;
                }
            }
        }

        /// <summary>
        /// Encerra o form
        /// </summary>
        public void Encerra()
        {
            // The timer is stopped before closing so no tick touches the labels while the form is
            // being disposed.
            this.tmPisca.Enabled = false;
            this.Close();
        }
    }
}
