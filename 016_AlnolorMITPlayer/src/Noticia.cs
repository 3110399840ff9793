using System;
using System.Windows.Forms;
using System.Reflection;

namespace Alnolor.MIT.Player
{
    public partial class Noticia : UserControl
    {
        private int ultimoIntervaloLido;
        private string ultimaMensagemLida = String.Empty;

        public Noticia()
        {
            InitializeComponent();
        }

        public void Inicializa()
        {
            scrollingText.Inicializa();
            tmCheckNewFileNoticias.Enabled = true;
        }

        public void Encerra()
        {
            tmCheckNewFileNoticias.Enabled = false;
            scrollingText.Encerra();
        }

        private void tmCheckNewFileNoticias_Tick(object sender, EventArgs e)
        {
            try
            {
                // The timer is stopped while the tick runs and restarted in finally, so a slow
                // read cannot stack up ticks and a failure never leaves the check switched off.
                tmCheckNewFileNoticias.Stop();

                /* verifica se foi liberada nova notícia para ser exibida. Esse processo não foi implementando com evento
                 * porque a notícia chega através de um arquivo de atualização, o qual sempre será atualizado para manter o pacote
                 * de conteúdo atualizado. Nesse caso, não podemos utilizar o tipo de arquivo que utilizamos nas mídias que é via serviço.
                 * A solução é verificar periodicamente a situação da notícia, outro processo roda e atualiza o arquivo. */
                string notícia = MitController.Instancia.ObtemTextoScroll();
                // Line breaks become spaces so the ticker scrolls the message as one line; a CR-LF
                // pair leaves two spaces.
                notícia = notícia.Replace("\n", " ");
                notícia = notícia.Replace("\r", " ");
                // The text is compared after the newline replacement, so a file that changes only
                // in its line breaks is not pushed again or logged.
                if (notícia != ultimaMensagemLida)
                {
                    ultimaMensagemLida = notícia;
                    scrollingText.TextToScroll = ultimaMensagemLida;

                    SinoticoController.Instancia.AdicionaNaFila("Agora exibindo notícia : {0}.", notícia);
                }

                int intervaloRefresh = MitController.Instancia.ObtemVelocidadeTextoScroll();
                // ultimoIntervaloLido starts at 0, so the first tick always passes the configured
                // speed on to the scroller.
                if (ultimoIntervaloLido != intervaloRefresh)
                {
                    ultimoIntervaloLido = intervaloRefresh;
                    scrollingText.IntervaloRefresh = ultimoIntervaloLido;
                }
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogErro(MethodBase.GetCurrentMethod().Name, string.Format("UC-{0}; Excetion Message: {1}, StackTrace {2}",
                                                        this.Name, ex.Message, ex.StackTrace));
            }
            finally
            {
                tmCheckNewFileNoticias.Start();
            }
        }
    }
}
