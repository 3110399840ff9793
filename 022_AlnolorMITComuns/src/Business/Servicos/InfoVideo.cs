using System;
using System.Data.SqlClient;
using Alnolor.MIT.Comuns.VO;

namespace Alnolor.MIT.Comuns
{
    /// <summary>
    /// Exibições de vídeo informadas pelos MIT Player W (tbInfoVideo): mídia, MIT, quando e por quanto tempo
    /// </summary>
    public partial class InfoVideo : CadastroBaseMIT<PadraoVO>
    {
        public InfoVideo()
        {
            Tabela = "tbInfoVideo";
            Chave = "INV_SEQUENCIAL";
            Ordem = "INV_SEQUENCIAL";
        }

        public void SalvarInfoVideoQuery(int sequencialMidia, int codigoMIT, DateTime data, int milissegundosDecorridos)
        {
            ExecutaSQL("insert into tbInfoVideo (MID_SEQUENCIAL, INV_CODIGO_MIT, INV_DATA, INV_MS_DECORRIDOS) values (@midia, @mit, @data, @ms)", null,
                       new SqlParameter("@midia", sequencialMidia), new SqlParameter("@mit", codigoMIT),
                       new SqlParameter("@data", data), new SqlParameter("@ms", milissegundosDecorridos));
        }
    }
}
