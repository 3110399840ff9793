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
        /// <summary>
        /// Endereço da previsão do tempo da cidade no serviço de previsão (o stand-in da nuvem nesta máquina);
        /// {0} = código CPTEC da cidade
        /// </summary>
        public static string LinkPrevisaoTempo = "http://127.0.0.1:8091/XML/cidade/{0}/previsao.xml";

        /// <summary>
        /// Fonte de previsão do tempo da nuvem (única fonte: índice 0 da lista de fontes)
        /// </summary>
        public const int FONTE_PREVISAO_TEMPO_CLOUD = 0;

        /// <summary>
        /// URL da previsão do tempo da cidade (CID_CODIGO) na loja logada
        /// </summary>
        public static string ObtemURLPrevisaoTempo(int fonte, int estado, int cidade)
        {
            return ObtemURLPrevisaoTempo(cidade, InformacoesMIT.LojaLogadaConnectionString);
        }

        private static string ObtemURLPrevisaoTempo(int cidade, string stringConexao)
        {
            using (CidadesNegocio cidades = new CidadesNegocio())
            {
                cidades.StringConexao = stringConexao;
                DataTable tabela = cidades.ConsultaSQL("select CID_COD_CPTEC from tbCidades where CID_CODIGO = @cidade", new SqlParameter("@cidade", cidade));
                object codigo = tabela.Rows.Count > 0 ? tabela.Rows[0][0] : null;
                return string.Format(LinkPrevisaoTempo, codigo == null || codigo == DBNull.Value ? cidade : codigo);
            }
        }

        /// <summary>
        /// Passa a notícia de previsão do tempo (NTC_SEQUENCIAL) para a fonte da nuvem (Filtro "fonte;estado;cidade"
        /// e endereço) e devolve o índice da fonte; stringConexao vazia usa a do cadastro
        /// </summary>
        public int ForcaPrevisaoTempoCloud(int sequencial, string stringConexao)
        {
            if (!string.IsNullOrEmpty(stringConexao))
                StringConexao = stringConexao;
            DataTable tabela = ConsultaSQL("select NTC_FILTRO from tbNoticia where NTC_SEQUENCIAL = @sequencial", new SqlParameter("@sequencial", sequencial));
            if (tabela.Rows.Count == 0)
                return FONTE_PREVISAO_TEMPO_CLOUD;
            string[] valores = tabela.Rows[0][0].ToString().Split(';');
            int cidade;
            if (valores.Length >= 3 && int.TryParse(valores[2], out cidade))
                ExecutaSQL("update tbNoticia set NTC_FILTRO = @filtro, NTC_ENDERECO_RSS = @endereco where NTC_SEQUENCIAL = @sequencial", null,
                           new SqlParameter("@filtro", string.Format("{0};{1};{2}", FONTE_PREVISAO_TEMPO_CLOUD, valores[1], valores[2])),
                           new SqlParameter("@endereco", ObtemURLPrevisaoTempo(cidade, string.IsNullOrEmpty(StringConexao) ? InformacoesMIT.LojaLogadaConnectionString : StringConexao)),
                           new SqlParameter("@sequencial", sequencial));
            return FONTE_PREVISAO_TEMPO_CLOUD;
        }

        /// <summary>
        /// Na inicialização: as notícias de previsão do tempo de todas as lojas passam para a fonte da nuvem
        /// </summary>
        public static void VerificaConfiguracaoPrevisaoTempo()
        {
            Lojas lojas = new Lojas();
            lojas.CarregaArquivoCFGLojas();
            foreach (LojaVO loja in lojas.LojasCadastradas)
            {
                try
                {
                    using (Noticia noticia = new Noticia())
                    {
                        noticia.StringConexao = Lojas.ConnectionString(loja.Configuracao);
                        DataTable previsoes = noticia.ConsultaSQL("select NTC_SEQUENCIAL from tbNoticia where NTC_TIPO = @tipo",
                                                                  new SqlParameter("@tipo", (int)TipoNoticia.NoticiaRSSPrevisaoDoTempo));
                        foreach (DataRow linha in previsoes.Rows)
                            noticia.ForcaPrevisaoTempoCloud(Convert.ToInt32(linha[0]), null);
                    }
                }
                catch (Exception)
                {
                    // Loja fora do ar: a verificação de versão dos bancos, logo depois, trata dela
                }
            }
        }
    }
}
