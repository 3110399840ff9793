/*
 * Registers the service installers built in InitializeComponent so installer tooling can install
 * this Windows service.
 */
using System.ComponentModel;
using System.Configuration.Install;

namespace MIT_MAN_SRV_WCF
{
    
    [RunInstaller(true)]
    public partial class ProjectInstaller : Installer
    {

        public ProjectInstaller()
        {
            InitializeComponent();
        }
    }
}
