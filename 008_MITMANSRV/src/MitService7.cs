using MIT_MAN_SRV.Controller;
using System.ServiceProcess;

namespace MIT_MAN_SRV
{
    /// <summary>
    /// Serviço "MitService7": a partida e a parada rodam o MitController, como o ramo com
    /// depurador do Program.Main.
    /// </summary>
    public class MitService7 : ServiceBase
    {
        public MitService7()
        {
            this.ServiceName = "MitService7";
        }

        protected override void OnStart(string[] args)
        {
            MitController.Instancia.Inicializa();
        }

        protected override void OnStop()
        {
            MitController.Instancia.Encerra();
        }
    }
}
