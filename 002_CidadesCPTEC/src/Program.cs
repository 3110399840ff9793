using System;
using System.Data.SqlClient;

namespace CidadesCPTEC
{
    class Program
    {
        static void Main(string[] args)
        {
            String connectionString = @"Data Source=dbserver.example\sql2005;Initial Catalog=MIT_MANAGER_700;Integrated Security=False; user id=sa;Password=<password>";

            using (SqlConnection cnn = new SqlConnection(connectionString))
            {
                // CPTEC reads only this connection's string, so the connection itself is never
                // opened here.
                CPTEC _cptec = new CPTEC(cnn);
                _cptec.InicializarBuscaCodigoCPTEC();
            }
        }
    }
}
