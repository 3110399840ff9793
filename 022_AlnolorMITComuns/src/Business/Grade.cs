/*
 * Persists a grade in tbGrade together with its ordered contents in tbConteudoGrade.
 * CarregaDependentes reads the content rows of the grade in CGR_ORDEM order and loads each one
 * through a Conteudo instance. It then attaches stub VOs that carry only the Sequencial of the
 * linked media, news item, price table or web content. SalvaDependentes deletes every content row
 * of the grade and reinserts the list inside the caller's transaction, so the list is the whole
 * stored state. Exclui deletes the grade through the base and only then deletes its contents.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Alnolor.MIT.Comuns.VO;

namespace Alnolor.MIT.Comuns
{
    /// <summary>
    /// Cadastro da tabela tbGrade; os conteúdos (na ordem de exibição) ficam em tbConteudoGrade
    /// </summary>
    public partial class Grade : CadastroBaseMIT<GradeVO>
    {
        public Grade()
        {
            Tabela = "tbGrade";
            Chave = "GRD_CODIGO";
            Ordem = "GRD_CODIGO";
        }

        /// <summary>
        /// Conteúdos da grade, com o sequencial da mídia, notícia, tabela de preço ou conteúdo web de cada um
        /// </summary>
        protected override void CarregaDependentes()
        {
            // The list is replaced rather than appended to, so loading the same grade twice does
            // not duplicate its contents.
            Entidade.Conteudo = new List<ConteudoVO>();
            using (Conteudo conteudo = new Conteudo())
                foreach (DataRow linha in ConsultaSQL("select * from tbConteudoGrade where GRD_SEQUENCIAL = @grade order by CGR_ORDEM",
                                                      new SqlParameter("@grade", Entidade.Sequencial)).Rows)
                {
                    // Only the four link columns below are filled by hand. Each linked VO gets
                    // just its Sequencial and keeps its other fields at their defaults. A NULL
                    // column leaves that property null.
                    ConteudoVO vo = conteudo.CarregaEntidade(linha);
                    if (linha["MID_SEQUENCIAL"] != DBNull.Value)
                        vo.Midia = new MidiaVO { Sequencial = Convert.ToInt32(linha["MID_SEQUENCIAL"]) };
                    if (linha["NTC_SEQUENCIAL"] != DBNull.Value)
                        vo.Noticia = new NoticiaVO { Sequencial = Convert.ToInt32(linha["NTC_SEQUENCIAL"]) };
                    if (linha["TPR_SEQUENCIAL"] != DBNull.Value)
                        vo.TabelaPreco = new TabelaPrecoVO { Sequencial = Convert.ToInt32(linha["TPR_SEQUENCIAL"]) };
                    if (linha["WEB_SEQUENCIAL"] != DBNull.Value)
                        vo.ConteudoWeb = new ConteudoWebVO { Sequencial = Convert.ToInt32(linha["WEB_SEQUENCIAL"]) };
                    Entidade.Conteudo.Add(vo);
                }
        }

        /// <summary>
        /// Regrava os conteúdos da grade na ordem da lista
        /// </summary>
        protected override void SalvaDependentes(SqlTransaction transacao)
        {
            // This is delete-then-insert, so an item removed from Entidade.Conteudo disappears and
            // CGR_ORDEM comes straight from each vo.Ordem. Entidade.Conteudo must not be null, or
            // the foreach below throws.
            ExecutaSQL("delete from tbConteudoGrade where GRD_SEQUENCIAL = @grade", transacao, new SqlParameter("@grade", Entidade.Sequencial));
            // DateTime.MinValue dates and null links are written as NULL, which mirrors the DBNull
            // checks in CarregaDependentes.
            foreach (ConteudoVO vo in Entidade.Conteudo)
                ExecutaSQL("insert into tbConteudoGrade (GRD_SEQUENCIAL, CGR_TIPO, CGR_ZONA, CGR_ORDEM, CGR_TEMPO_APRESENTACAO, CGR_UTILIZA_CONTROLE_EXIBICAO, " +
                           "CGR_DATA_INICIO_APRESENTACAO, CGR_DATA_FINAL_APRESENTACAO, MID_SEQUENCIAL, NTC_SEQUENCIAL, TPR_SEQUENCIAL, WEB_SEQUENCIAL) " +
                           "values (@grade, @tipo, @zona, @ordem, @tempo, @controle, @inicio, @final, @midia, @noticia, @tabela, @web)", transacao,
                           new SqlParameter("@grade", Entidade.Sequencial), new SqlParameter("@tipo", (int)vo.Tipo),
                           new SqlParameter("@zona", vo.Zona), new SqlParameter("@ordem", vo.Ordem),
                           new SqlParameter("@tempo", vo.TempoApresentacao), new SqlParameter("@controle", vo.UtilizaControleExibicao),
                           new SqlParameter("@inicio", vo.DataInicioApresentacao == DateTime.MinValue ? (object)DBNull.Value : vo.DataInicioApresentacao),
                           new SqlParameter("@final", vo.DataFinalApresentacao == DateTime.MinValue ? (object)DBNull.Value : vo.DataFinalApresentacao),
                           new SqlParameter("@midia", vo.Midia != null ? (object)vo.Midia.Sequencial : DBNull.Value),
                           new SqlParameter("@noticia", vo.Noticia != null ? (object)vo.Noticia.Sequencial : DBNull.Value),
                           new SqlParameter("@tabela", vo.TabelaPreco != null ? (object)vo.TabelaPreco.Sequencial : DBNull.Value),
                           new SqlParameter("@web", vo.ConteudoWeb != null ? (object)vo.ConteudoWeb.Sequencial : DBNull.Value));
        }

        /// <summary>
        /// Exclui a grade com os conteúdos dela
        /// </summary>
        public override bool Exclui(SqlTransaction transacao)
        {
            // The key is captured first, so the content delete below uses the grade's value from
            // before base.Exclui ran.
            int sequencial = Entidade.Sequencial;
            if (!base.Exclui(transacao))
                return false;
            // This runs only after the base delete reports success. When the base returns false,
            // tbConteudoGrade is left untouched and false is passed up to the caller.
            ExecutaSQL("delete from tbConteudoGrade where GRD_SEQUENCIAL = @grade", transacao, new SqlParameter("@grade", sequencial));
            return true;
        }
    }
}
