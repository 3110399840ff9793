using System;
using System.Windows.Forms;
using Alnolor.MIT.MobileLib.Enumerates;

namespace Alnolor.MIT.Comuns
{
    /// <summary>
    /// Mostra um texto rolando na velocidade escolhida para a notícia
    /// </summary>
    public partial class frTesteVelocidadeTexto : Form
    {
        public frTesteVelocidadeTexto(VelocidadeNoticiaEnum velocidade)
        {
            InitializeComponent();
            txtRolagem.TextToScroll = "Teste de velocidade do texto da notícia - " + velocidade;
            // O valor da velocidade é o intervalo de cada passo da rolagem (maior é mais lento)
            txtRolagem.IntervaloRefresh = (int)velocidade;
        }

        private void frTesteVelocidadeTexto_Shown(object sender, EventArgs e)
        {
            txtRolagem.Inicializa();
        }

        private void frTesteVelocidadeTexto_FormClosing(object sender, FormClosingEventArgs e)
        {
            txtRolagem.Encerra();
        }
    }
}
