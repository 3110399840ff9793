/*
 * Windows service wrapper around ControleServico. Start and continue call Inicia, which creates
 * and initializes one controller. Stop and pause call Encerra, which stops, disposes and drops the
 * controller, so the next start builds a fresh one.
 */
using System;
using System.ServiceProcess;

namespace MIT_MAN_SRV_WEB_HOSTER
{
    public class srvServiceHoster : ServiceBase
    {
        #region variáveis
        private ControleServico controleServico;
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region construtor
        public srvServiceHoster()
        {
            InitializeComponent();
        }
        #endregion

        #region Métodos Internos
        public void Inicia()
        {
            LogLocal.Log("iniciando serviço...");

            // The null check keeps a repeated start from launching a second controller and monitor
            // thread.
            if (this.controleServico == null)
            {
                this.controleServico = new ControleServico();
                this.controleServico.Inicializa();
            }
        }

        void Encerra()
        {
            LogLocal.Log("solicitando parada do serviço...");

            // Errors while stopping are logged, not rethrown, so the stop request still completes.
            try
            {
                if (this.controleServico != null)
                {
                    this.controleServico.Encerra();
                    this.controleServico.Dispose();
                    // Clearing the field lets a later Inicia create a new controller.
                    this.controleServico = null;
                }
            }
            catch (Exception TEx)
            {
                LogLocal.Log(TEx.Message);
                LogLocal.Log(TEx.ToString());
            }
        }

        protected override void OnStart(string[] args)
        {
            Inicia();
        }
        protected override void OnStop()
        {
            Encerra();
        }
        protected override void OnPause()
        {
            Encerra();
        }
        protected override void OnContinue()
        {
            Inicia();
        }
        #endregion

        #region Métodos de Inicialização
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Must equal the ServiceName given in ProjectInstaller, or the installed service and this
        /// class would not match.
        /// </summary>
        private void InitializeComponent()
        {
            this.ServiceName = "MitServiceWebHoster";
        }
        #endregion
    }
}
