/*
 * Tells the .NET installer tooling to register the service to run as LocalSystem and to start
 * automatically.
 */
using System.Collections.Generic;

using System.ComponentModel;
using System.Configuration.Install;
using System.ServiceProcess;


using Alnolor.MIT.Comuns;


namespace MIT_MAN_SRV_WEB_HOSTER
{
    [RunInstaller(true)]
    public class ProjectInstaller : System.Configuration.Install.Installer
    {
        #region variáveis
        private ServiceProcessInstaller serviceProcessInstaller;
        private ServiceInstaller serviceInstaller;
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region Construtor e Destrutor
        public ProjectInstaller()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Métodos de Inicialização
        /// <summary>
        /// ServiceName must match the one set in srvServiceHoster. LocalSystem needs no
        /// credentials, so the user name and password are null.
        /// </summary>
        private void InitializeComponent()
        {
            this.serviceProcessInstaller = new ServiceProcessInstaller();
            this.serviceInstaller = new ServiceInstaller();

            this.serviceProcessInstaller.Account = ServiceAccount.LocalSystem;
            this.serviceProcessInstaller.Password = null;
            this.serviceProcessInstaller.Username = null;
            this.serviceInstaller.Description = "Serviço que mantém servidor do site do MIT Player W";
            this.serviceInstaller.DisplayName = "Alnolor do Brasil - MIT Player W - Web Hoster";
            this.serviceInstaller.ServiceName = "MitServiceWebHoster";
            this.serviceInstaller.StartType = System.ServiceProcess.ServiceStartMode.Automatic;
            this.Installers.AddRange(new System.Configuration.Install.Installer[] {
            this.serviceProcessInstaller,
            this.serviceInstaller});

        }
        #endregion

    }
}
