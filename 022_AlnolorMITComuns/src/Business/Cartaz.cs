using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Alnolor.MIT.Comuns.VO;

namespace Alnolor.MIT.Comuns
{
    /// <summary>
    /// Cadastro de cartazes (tbCartaz); o modelo (zip) fica em tbArquivoMidia
    /// </summary>
    public partial class Cartaz : CadastroBaseMIT<CartazVO>
    {
        public Cartaz()
        {
            Tabela = "tbCartaz";
            Chave = "CAR_CODIGO";
            Ordem = "CAR_CODIGO";
        }

        /// <summary>
        /// Pasta onde o cartaz atual foi descompactado pela última vez
        /// </summary>
        public string UltimaPastaTemporariaCriada { get; set; }
    }
}
