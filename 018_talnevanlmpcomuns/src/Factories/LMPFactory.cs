/*
 * Chooses the LMP service implementation. The mock is used only when a debugger is attached and
 * mock is requested; otherwise the real LMPService is built from the connection string and the
 * cloudLocal flag.
 */
using System.Data.SqlClient;
using talnevan.lmp.comuns.Interfaces;
using talnevan.lmp.comuns.Mock;
using talnevan.lmp.comuns.Services;

namespace talnevan.lmp.comuns.Factories
{
    public class LMPFactory 
    {
        public static ILMPService FabricaLMPService(string stringConexao, bool mock = false, bool cloudLocal = false)
        {
            ILMPService retorno;
            if (System.Diagnostics.Debugger.IsAttached && mock)
            {
                retorno = new LMPServiceMock();
            }
            else
            {
                retorno = new LMPService(stringConexao, cloudLocal);
            }

            return retorno;

        }

    }
}
