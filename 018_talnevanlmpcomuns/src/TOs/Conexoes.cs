using System.Collections.Generic;

namespace talnevan.lmp.comuns.TOs
{
    /// <summary>
    /// Informações das conexões do Constel ao LMP.
    /// </summary>
    public class Conexoes
    {
        /// <summary>
        /// Leaves DadosConexao null, so callers must assign a list before adding to or iterating
        /// it.
        /// </summary>
        public Conexoes()
        { 
        }

        /// <summary>
        /// Lista de terminais que já acessaram o LMP a pelo menos 60 segundos.
        /// </summary>
        public List<DadosConexao> DadosConexao { get; set; }
        /// <summary>
        /// Quantidade de terminais/conexões acessando o LMP atualmente
        /// </summary>
        public int Quantidade { get; set; }
    }
}
