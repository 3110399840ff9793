using System.Runtime.CompilerServices;

namespace Alnolor.Componentes.Properties
{
    internal sealed class Settings
    {
        public Settings()
        {
        }

        private void SettingChangingEventHandler(object sender, System.Configuration.SettingChangingEventArgs e)
        {
        }

        private void SettingsSavingEventHandler(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }
    }
}
