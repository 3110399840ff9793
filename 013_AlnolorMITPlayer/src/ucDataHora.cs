/*
 * Shows the current date and time in a control split into a date panel on the left and a clock
 * panel on the right, with a thin line between them. Inicializar fills the labels once from the
 * system clock and the current culture. AjustaLayout rescales the panels and fonts from the 530 by
 * 180 design size to the control's current size.
 */
using System;
using System.Windows.Forms;
using System.Globalization;

using Alnolor.MIT.Player.VO;

namespace Alnolor.MIT.Player
{
    public partial class ucDataHora : UserControl
    {
        public ucDataHora()
        {
            InitializeComponent();
        }

        #region Funções Públicas

        public void Inicializar()
        {
            try
            {

                lbAno.Text = DateTime.Today.Year.ToString();
                // The month name comes from the current culture in upper case. The day is padded
                // to two digits, so 5 gives "05", and the hour uses the 24-hour HH:mm form.
                lbMes.Text = (CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(DateTime.Today.Month)).ToUpper();
                lbDia.Text = String.Format("{0:00}", Convert.ToInt32(DateTime.Today.Day.ToString()));
                lbHora.Text = DateTime.Now.ToString("HH:mm");
            }
            catch (Exception e)
            {
                // Failures are logged with the control name and stack trace, and the labels keep
                // their previous text.
                LoggerApp.GeraLogErro(System.Reflection.MethodBase.GetCurrentMethod().Name, String.Format("UC-{0}; Excetion Message: {1}, StackTrace {2}", this.Name, e.Message, e.StackTrace));
            }
        }

        #endregion
        #region Métodos e Funções Auxiliares

        public void AjustaLayout()
        {

            float tamFonte = 0.0f;

            // pnlData has to be sized first, because every date label is centered on its width.
            pnlData.Width = FuncoesGerais.ObtemMedidaProporcional(FuncoesGerais.ObtemRelacaoProporcional(206, 530), this.Width);
            pnlData.Height = FuncoesGerais.ObtemMedidaProporcional(FuncoesGerais.ObtemRelacaoProporcional(180, 180), this.Height);
            pnlData.Left = 0;
            pnlData.Top = 0;


            // Vertical start of the day, month and year stack, scaled from 25 of the 180 design
            // pixels.
            int posicao = FuncoesGerais.ObtemMedidaProporcional(FuncoesGerais.ObtemRelacaoProporcional(25, 180), this.Height);

            //Dia
            tamFonte = FuncoesGerais.CalcularTamanhoFonte(pnlData.Width, pnlData.Height, 206f, 180f, 37f);
            // The font is replaced before centering because lbDia is AutoSize and its width
            // follows the font. For example, a panel 206 wide and a label 83 wide give Left = (206
            // - 83) / 2 = 61.
            lbDia.Font = new System.Drawing.Font(lbDia.Font.Name, tamFonte, lbDia.Font.Style, System.Drawing.GraphicsUnit.Point);
            lbDia.Left = (pnlData.Width - lbDia.Width) / 2;
            lbDia.Top = posicao;
            lbDia.Refresh();

            //Mes
            tamFonte = FuncoesGerais.CalcularTamanhoFonte(pnlData.Width, pnlData.Height, 206f, 180f, 22f);
            lbMes.Font = new System.Drawing.Font(lbMes.Font.Name, tamFonte, lbMes.Font.Style, System.Drawing.GraphicsUnit.Point);
            lbMes.Left = (pnlData.Width - lbMes.Width) / 2;
            // Month and year stack directly under the labels above, so their tops depend on the
            // heights just set.
            lbMes.Top = posicao + lbDia.Height;
            lbMes.Refresh();

            //ano
            tamFonte = FuncoesGerais.CalcularTamanhoFonte(pnlData.Width, pnlData.Height, 206f, 180f, 26f);
            lbAno.Font = new System.Drawing.Font(lbAno.Font.Name, tamFonte, lbAno.Font.Style, System.Drawing.GraphicsUnit.Point);
            lbAno.Left = (pnlData.Width - lbAno.Width) / 2;
            lbAno.Top = posicao + lbDia.Height + lbMes.Height;
            lbAno.Refresh();

            //linha
            pnlLinha.Location = new System.Drawing.Point(pnlData.Width, 0);
            pnlLinha.Size = new System.Drawing.Size(FuncoesGerais.ObtemMedidaProporcional(FuncoesGerais.ObtemRelacaoProporcional(4, 530), this.Width), FuncoesGerais.ObtemMedidaProporcional(FuncoesGerais.ObtemRelacaoProporcional(180, 180), this.Height));

            //Panel Hora
            pnlHora.Size = new System.Drawing.Size(FuncoesGerais.ObtemMedidaProporcional(FuncoesGerais.ObtemRelacaoProporcional(324, 530), this.Width), FuncoesGerais.ObtemMedidaProporcional(FuncoesGerais.ObtemRelacaoProporcional(180, 180), this.Height));
            // Placed after both the date panel and the line, so those two must already be sized.
            pnlHora.Location = new System.Drawing.Point(this.pnlData.Width + this.pnlLinha.Width, 0);
            pnlHora.Refresh();

            //Hora
            tamFonte = FuncoesGerais.CalcularTamanhoFonte(pnlHora.Width, pnlHora.Height, 324f, 180f, 78f);
            lbHora.Font = new System.Drawing.Font(lbHora.Font.Name, tamFonte, lbHora.Font.Style, System.Drawing.GraphicsUnit.Point);
            // lbHora fills pnlHora by docking, so only its font needs rescaling.
            lbHora.Refresh();
        }

        #endregion
    }
}
