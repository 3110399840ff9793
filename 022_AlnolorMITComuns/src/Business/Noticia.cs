using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Alnolor.MIT.Comuns.VO;
using Alnolor.MIT.MobileLib.Enumerates;

namespace Alnolor.MIT.Comuns
{
    /// <summary>
    /// Cadastro de notícias e textos (tbNoticia)
    /// </summary>
    public partial class Noticia : CadastroBaseMIT<NoticiaVO>
    {
        private static readonly Dictionary<string, string> FCamposEspeciais = new Dictionary<string, string>
        {
            { "TipoNoticia", "NTC_TIPO" },
            { "ImagemFundo", "NTC_IMAGEM" },
        };

        public Noticia()
        {
            Tabela = "tbNoticia";
            Chave = "NTC_CODIGO";
            Ordem = "NTC_CODIGO";
        }

        protected override Dictionary<string, string> CamposEspeciais
        {
            get { return FCamposEspeciais; }
        }

        /// <summary>
        /// Notícias dos tipos informados, por título
        /// </summary>
        public DataTable SelecionaNoticiasPorTipo(params TipoNoticia[] tipos)
        {
            List<SqlParameter> parametros = new List<SqlParameter>();
            for (int i = 0; i < tipos.Length; i++)
                parametros.Add(new SqlParameter("@tipo" + i, (int)tipos[i]));
            return ConsultaSQL("select * from tbNoticia where NTC_TIPO in (" + string.Join(", ", parametros.Select(x => x.ParameterName).ToArray()) + ") order by NTC_TITULO",
                               parametros.ToArray());
        }

        /// <summary>
        /// Notícias usadas pela grade (exportação)
        /// </summary>
        public DataTable SelecionaNoticiasDaGrade(int sequencialGrade)
        {
            return ConsultaSQL("select * from tbNoticia where NTC_SEQUENCIAL in (select NTC_SEQUENCIAL from tbConteudoGrade where GRD_SEQUENCIAL = @grade)",
                               new SqlParameter("@grade", sequencialGrade));
        }
    }
}
