using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Net;
using System.Xml;
using Alnolor.MIT.Comuns.VO;
using Alnolor.MIT.MobileLib.Enumerates;
using Alnolor.MIT.MobileLib.GradeLight;

namespace Alnolor.MIT.Comuns
{
    public partial class Conteudo
    {
        /// <summary>
        /// O conteúdo (0/2 mídia, 1/4 notícia, 3 tabela de preço, 11 conteúdo web) está em alguma grade do MIT Player
        /// </summary>
        public bool ConteudoAssociado(int tipoConteudo, int sequencialConteudo)
        {
            string campo;
            switch (tipoConteudo)
            {
                case 0:
                case 2:
                    campo = "MID_SEQUENCIAL";
                    break;
                case 1:
                case 4:
                    campo = "NTC_SEQUENCIAL";
                    break;
                case 3:
                    campo = "TPR_SEQUENCIAL";
                    break;
                case 11:
                    campo = "WEB_SEQUENCIAL";
                    break;
                default:
                    return false;
            }
            DataTable tabela = ConsultaSQL("select count(*) from tbConteudoGrade where " + campo + " = @sequencial", new SqlParameter("@sequencial", sequencialConteudo));
            return Convert.ToInt32(tabela.Rows[0][0]) > 0;
        }
    }

    public partial class Noticia
    {
        /// <summary>
        /// Legenda das condições de tempo do CPTEC (código do elemento "tempo" da previsão)
        /// </summary>
        private static readonly Dictionary<string, string> FCondicoesCPTEC = new Dictionary<string, string>
        {
            { "ec", "Encoberto com Chuvas Isoladas" }, { "ci", "Chuvas Isoladas" }, { "c", "Chuva" }, { "in", "Instável" },
            { "pp", "Possibilidade de Pancadas de Chuva" }, { "cm", "Chuva pela Manhã" }, { "cn", "Chuva à Noite" },
            { "pt", "Pancadas de Chuva à Tarde" }, { "pm", "Pancadas de Chuva pela Manhã" }, { "np", "Nublado e Pancadas de Chuva" },
            { "pc", "Pancadas de Chuva" }, { "pn", "Parcialmente Nublado" }, { "cv", "Chuvisco" }, { "ch", "Chuvoso" },
            { "t", "Tempestade" }, { "ps", "Predomínio de Sol" }, { "e", "Encoberto" }, { "n", "Nublado" }, { "cl", "Céu Claro" },
            { "nv", "Nevoeiro" }, { "g", "Geada" }, { "ne", "Neve" }, { "nd", "Não Definido" }, { "pnt", "Pancadas de Chuva à Noite" },
            { "psc", "Possibilidade de Chuva" }, { "pcm", "Possibilidade de Chuva pela Manhã" }, { "pct", "Possibilidade de Chuva à Tarde" },
            { "pcn", "Possibilidade de Chuva à Noite" }, { "npt", "Nublado com Pancadas à Tarde" }, { "npn", "Nublado com Pancadas à Noite" },
            { "ncn", "Nublado com Possibilidade de Chuva à Noite" }, { "nct", "Nublado com Possibilidade de Chuva à Tarde" },
            { "ncm", "Nublado com Possibilidade de Chuva pela Manhã" }, { "npm", "Nublado com Pancadas pela Manhã" },
            { "npp", "Nublado com Possibilidade de Chuva" }, { "vn", "Variação de Nebulosidade" }, { "ct", "Chuva à Tarde" },
            { "ppn", "Possibilidade de Pancadas de Chuva à Noite" }, { "ppt", "Possibilidade de Pancadas de Chuva à Tarde" },
            { "ppm", "Possibilidade de Pancadas de Chuva pela Manhã" },
        };

        private static bool NoticiaRSS(NoticiaVO noticia)
        {
            return noticia.TipoNoticia == TipoNoticia.RSSTelaCheia || noticia.TipoNoticia == TipoNoticia.RSSRodape || noticia.TipoNoticia == TipoNoticia.RSSPrevisaoDoTempo;
        }

        /// <summary>
        /// Lê o endereço da notícia RSS para o título e o texto: os títulos dos itens do feed (com o filtro da notícia) ou, na
        /// previsão do tempo (XML do CPTEC), o primeiro dia como "cidade;UF;AAAAMMDD;imagem;condição;máxima;mínima;provedor"
        /// </summary>
        private static void LeFeed(NoticiaVO noticia)
        {
            XmlDocument feed = new XmlDocument();
            using (WebClient cliente = new WebClient())
                feed.Load(new System.IO.MemoryStream(cliente.DownloadData(noticia.EnderecoRSS)));
            if (noticia.TipoNoticia == TipoNoticia.RSSPrevisaoDoTempo)
            {
                XmlNode cidade = feed.SelectSingleNode("/cidade"), dia = feed.SelectSingleNode("/cidade/previsao");
                string tempo = dia["tempo"].InnerText.Trim();
                noticia.Titulo = string.Join(";", cidade["nome"].InnerText, cidade["uf"].InnerText, dia["dia"].InnerText.Replace("-", ""), tempo + ".jpg",
                                             FCondicoesCPTEC.ContainsKey(tempo) ? FCondicoesCPTEC[tempo] : tempo, dia["maxima"].InnerText, dia["minima"].InnerText, "CPTEC/INPE");
            }
            else
            {
                List<string> titulos = new List<string>();
                foreach (XmlNode titulo in feed.SelectNodes("//item/title"))
                    if (string.IsNullOrEmpty(noticia.Filtro) || titulo.InnerText.IndexOf(noticia.Filtro, StringComparison.OrdinalIgnoreCase) >= 0)
                        titulos.Add(titulo.InnerText.Trim());
                noticia.Titulo = string.Join(" | ", titulos);
            }
            noticia.Texto = noticia.Titulo;
        }

        /// <summary>
        /// A notícia RSS gravada (a atualização periódica do MitService7 regrava cada uma) leva o conteúdo atual do
        /// endereço; sem feed, fica o texto gravado por último
        /// </summary>
        protected override void AntesDeGravar(SqlTransaction transacao)
        {
            if (NoticiaRSS(Entidade) && !string.IsNullOrEmpty(Entidade.EnderecoRSS))
            {
                try
                {
                    LeFeed(Entidade);
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Notícias a exibir da notícia posicionada: a local vai como está; a RSS lê o feed (LeFeed) e grava o texto lido.
        /// Sem feed, fica o texto gravado por último e o erro vai para a lista.
        /// </summary>
        public void GeraNoticias(SqlTransaction transacao, int loja, List<NoticiaVO> noticias, List<string> erros)
        {
            NoticiaVO noticia = Entidade;
            bool rss = NoticiaRSS(noticia);
            if (rss && !string.IsNullOrEmpty(noticia.EnderecoRSS))
            {
                try
                {
                    LeFeed(noticia);
                    ExecutaSQL("update tbNoticia set NTC_TITULO = @titulo, NTC_TEXTO = @texto, NTC_DATA = @data where NTC_SEQUENCIAL = @sequencial", transacao,
                               new SqlParameter("@titulo", noticia.Titulo), new SqlParameter("@texto", noticia.Texto),
                               new SqlParameter("@data", DateTime.Now), new SqlParameter("@sequencial", noticia.Sequencial));
                }
                catch (Exception ex)
                {
                    erros.Add(string.Format("Notícia {0}: {1}", noticia.Sequencial, ex.Message));
                }
            }
            if (!string.IsNullOrEmpty(rss ? noticia.Titulo : noticia.Texto))
                noticias.Add(noticia);
        }
    }

    public partial class MITPlayerEspelhamento
    {
        /// <summary>
        /// Configuração do modelo do player base com as áreas editáveis do player que o espelha no lugar das
        /// áreas de mesmo identificador
        /// </summary>
        public static string FazMergeDadosConfiguracao(int sequencialPlayerBase, string conteudoEditavel, string stringConexao)
        {
            string dadosBase;
            using (MITPlayerLight player = new MITPlayerLight() { StringConexao = stringConexao })
            {
                MitPlayerLightVO playerBase = player.SelecionaPlayerPorSequencial(sequencialPlayerBase);
                dadosBase = playerBase != null ? playerBase.DadosConfiguracaoModelo : null;
            }
            if (string.IsNullOrEmpty(dadosBase) || string.IsNullOrEmpty(conteudoEditavel))
                return dadosBase;
            List<Regiao.DadosAssociadosRegiao> regioes = FuncoesGerais.DeserializaDeJSON(dadosBase, typeof(List<Regiao.DadosAssociadosRegiao>)) as List<Regiao.DadosAssociadosRegiao>;
            List<Regiao.DadosAssociadosRegiao> editaveis = FuncoesGerais.DeserializaDeJSON(conteudoEditavel, typeof(List<Regiao.DadosAssociadosRegiao>)) as List<Regiao.DadosAssociadosRegiao>;
            if (regioes == null || editaveis == null)
                return dadosBase;
            foreach (Regiao.DadosAssociadosRegiao editavel in editaveis)
            {
                int indice = regioes.FindIndex(r => r.IdentificadorArea == editavel.IdentificadorArea);
                if (indice >= 0)
                    regioes[indice] = editavel;
            }
            return FuncoesGerais.SerializaEmJSON(regioes);
        }
    }
}
