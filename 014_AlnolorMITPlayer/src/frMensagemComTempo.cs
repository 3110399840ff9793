using System;
using System.Windows.Forms;

namespace Alnolor.MIT.Player
{
    /// <summary>
    /// Mensagem que se fecha sozinha ao fim do tempo, com um botão alternativo opcional
    /// (por exemplo "Adiar") que o usuário pode pressionar antes disso.
    /// </summary>
    public partial class frMensagemComTempo : Form
    {
        private int segundosRestantes;

        /// <summary>
        /// Indica se o botão alternativo foi pressionado antes do fim do tempo
        /// </summary>
        public bool BotaoAlternativoPressionado { get; private set; }

        /// <param name="segundos">Tempo em segundos até a mensagem se fechar</param>
        /// <param name="mensagem">Texto da mensagem</param>
        /// <param name="titulo">Título da janela</param>
        /// <param name="exibeBotaoOk">Exibe o botão OK, que fecha a mensagem na hora</param>
        /// <param name="exibeBotaoAlternativo">Exibe o botão alternativo</param>
        /// <param name="textoBotaoAlternativo">Texto do botão alternativo</param>
        public frMensagemComTempo(int segundos, string mensagem, string titulo, bool exibeBotaoOk, bool exibeBotaoAlternativo, string textoBotaoAlternativo)
        {
            InitializeComponent();
            this.segundosRestantes = segundos;
            this.Text = titulo;
            this.lbMensagem.Text = mensagem;
            this.btOk.Visible = exibeBotaoOk;
            this.btAlternativo.Visible = exibeBotaoAlternativo;
            this.btAlternativo.Text = textoBotaoAlternativo;
            AtualizaTempo();
        }

        private void AtualizaTempo()
        {
            this.lbTempo.Text = String.Format("{0} s", this.segundosRestantes);
        }

        private void tmTempo_Tick(object sender, EventArgs e)
        {
            this.segundosRestantes--;
            AtualizaTempo();
            if (this.segundosRestantes <= 0)
            {
                this.tmTempo.Stop();
                this.Close();
            }
        }

        private void btOk_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btAlternativo_Click(object sender, EventArgs e)
        {
            this.BotaoAlternativoPressionado = true;
            this.Close();
        }
    }
}
