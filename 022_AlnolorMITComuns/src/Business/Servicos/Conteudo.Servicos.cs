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
        /// Notícias a exibir da notícia posicionada: a local vai como está; a RSS lê o feed (títulos dos itens, com o
        /// filtro da notícia) e grava o texto lido. Sem feed, fica o texto gravado por último e o erro vai para a lista.
        /// </summary>
        public void GeraNoticias(SqlTransaction transacao, int loja, List<NoticiaVO> noticias, List<string> erros)
        {
            NoticiaVO noticia = Entidade;
            bool rss = noticia.TipoNoticia == TipoNoticia.RSSTelaCheia || noticia.TipoNoticia == TipoNoticia.RSSRodape || noticia.TipoNoticia == TipoNoticia.RSSPrevisaoDoTempo;
            if (rss && !string.IsNullOrEmpty(noticia.EnderecoRSS))
            {
                try
                {
                    XmlDocument feed = new XmlDocument();
                    using (WebClient cliente = new WebClient())
                        feed.LoadXml(cliente.DownloadString(noticia.EnderecoRSS));
                    List<string> titulos = new List<string>();
                    foreach (XmlNode titulo in feed.SelectNodes("//item/title"))
                        if (string.IsNullOrEmpty(noticia.Filtro) || titulo.InnerText.IndexOf(noticia.Filtro, StringComparison.OrdinalIgnoreCase) >= 0)
                            titulos.Add(titulo.InnerText.Trim());
                    noticia.Titulo = string.Join(" | ", titulos);
                    noticia.Texto = noticia.Titulo;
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
