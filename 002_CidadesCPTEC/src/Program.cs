/*
 * Entry point: reads the MIT_MANAGER connection string and runs one CPTEC code update over a
 * connection disposed when the using block ends.
 */
using System;
using System.Configuration;
using System.Data.SqlClient;

namespace CidadesCPTEC
{
    class Program
    {
        static void Main(string[] args)
        {
            String connectionString = ConfigurationManager.ConnectionStrings["MIT_MANAGER"].ConnectionString;

            using (SqlConnection cnn = new SqlConnection(connectionString))
            {
                CPTEC _cptec = new CPTEC(cnn);
                _cptec.InicializarBuscaCodigoCPTEC();
            }
        }
    }
}
