/*
 * Shows a small progress window while alert-position feedback for AlertaMITTO is sent. On load it
 * reads the store configuration, builds a database connection string from the global store's
 * settings, and starts the send with three callbacks. One callback advances the bar per attempt,
 * and the other two hide and close the form, with an error box on failure or an unsuccessful
 * reply.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Alnolor.Componentes;
using Alnolor.Componentes.Logger;
using Alnolor.MIT.Comuns;
using Alnolor.MIT.MobileLib;
using Alnolor.MIT.MobileLib.Implementation;
using Alnolor.MIT.Comuns.TO;

namespace MIT_MAN
{
    public partial class frEnvioFeedback : Form
    {
        /// <summary>
        /// Must be set before the form is shown, because Load passes it straight to the send call.
        /// </summary>
        public AlertaMITTO AlertaMITTO { get; set; }
        public frEnvioFeedback()
        {
            InitializeComponent();
        }

        private void frEnvioFeedback_Load(object sender, EventArgs e)
        {
            try
            {
                string stringConexaoBanco = string.Empty;
                Lojas lojasParaEnvio = new Lojas();
                lojasParaEnvio.CarregaArquivoCFGLojas();

                using (CheckBanco _checkBanco = new CheckBanco())
                {
                    // The CheckBanco instance is disposed as soon as the connection string is
                    // read, before the send begins.
                    stringConexaoBanco = _checkBanco.CarregaStringViaConfiguracaoViaStream(lojasParaEnvio.LojaGlobal.Configuracao);
                }

                FuncoesGerais.EnviaFeedbackAlertaPosicoes(AlertaMITTO, InformacoesMIT.LojaLogada, stringConexaoBanco, AlteraProgressoDeSolicitacaoFeedback, RealizaTratamentoChegadaFeedback, SinalizaFalhaRecuperacaoFeedback);
            }
            catch (Exception ex)
            {
                // A failure while loading configuration or starting the send is reported and
                // logged here, but the form stays open.
                MessageBox.Show("Houve um erro no envio de informações para a Cloud Prix. Por favor tente novamente.","Erro");
                LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, ex.Message, CategoriaLogAplicacao.SistemaMIT, "");
            }
        }

        private void RealizaTratamentoChegadaFeedback(FBAlertaPosicoesMITTO feedbackTokenTO)
        {
            Hide();

            tmVerificacaoMensagem.Stop();
            this.Close();
            // verifica se a operacao retornou sucesso

            if (!feedbackTokenTO.Sucesso)
            {
                MessageBox.Show("Houve um erro no envio de informações para a Cloud Prix. Por favor tente novamente.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }
        private void SinalizaFalhaRecuperacaoFeedback(MotivoFalhaFeedback motivoFalha)
        {
            prgSolicitando.Value = 0;
            prgSolicitando.Visible = false;
            Size = new Size(406, 175);

            // Only deserialization failures are logged; other reasons just show the message below.
            if (motivoFalha.Motivo == MotivoFalhaFeedbackEnum.FalhaAoRealizarDeserializacao)
                LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, "Ocorreu uma exceção ao tratar o feedback. Exceção: " + motivoFalha.Excecao?.ToString(), CategoriaLogAplicacao.Erro, "");

            Hide();

            tmVerificacaoMensagem.Stop();
            this.Close();

            MessageBox.Show("Houve um erro no envio de informações para a Cloud Prix. Por favor tente novamente.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        private void AlteraProgressoDeSolicitacaoFeedback(int tentativaAtual)
        {
            // The attempt number is used as-is; the bar keeps its default 0–100 range, so a value
            // outside it throws ArgumentOutOfRangeException.
            prgSolicitando.Value = tentativaAtual;
        }
    }
}
