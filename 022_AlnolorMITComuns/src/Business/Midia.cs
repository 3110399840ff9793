using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using Alnolor.MIT.Comuns.VO;
using Alnolor.MIT.MobileLib.Enumerates;

namespace Alnolor.MIT.Comuns
{
    /// <summary>
    /// Cadastro de mídias (tbMidia); o arquivo vai para tbArquivoMidia e a lista de músicas para tbListaMusica
    /// </summary>
    public partial class Midia : CadastroBaseMIT<MidiaVO>
    {
        private static readonly Dictionary<string, string> FCamposEspeciais = new Dictionary<string, string>
        {
            { "IdArquivo", "ARQ_SEQUENCIAL" },
        };

        public Midia()
        {
            Tabela = "tbMidia";
            Chave = "MID_CODIGO";
            Ordem = "MID_CODIGO";
        }

        protected override Dictionary<string, string> CamposEspeciais
        {
            get { return FCamposEspeciais; }
        }

        /// <summary>
        /// Arquivo escolhido na tela; gravado no banco no próximo Salva
        /// </summary>
        public string CaminhoDeOrigemArquivoMidia { get; set; }

        /// <summary>
        /// Músicas da mídia do tipo lista de música; null mantém a lista gravada
        /// </summary>
        public List<ItemListaMusicaVO> ListaDeMusica { get; set; }

        /// <summary>
        /// Arquivo gravado neste Salva; a cópia dele na pasta de mídias é criada quando o sequencial já existe
        /// </summary>
        private string arquivoGravado;

        protected override void AntesDeGravar(SqlTransaction transacao)
        {
            arquivoGravado = null;
            if (!string.IsNullOrEmpty(CaminhoDeOrigemArquivoMidia) && File.Exists(CaminhoDeOrigemArquivoMidia))
            {
                Entidade.IdArquivo = ArquivoMidia.GravaArquivo(transacao, Entidade.IdArquivo, CaminhoDeOrigemArquivoMidia);
                arquivoGravado = CaminhoDeOrigemArquivoMidia;
                CaminhoDeOrigemArquivoMidia = null;
            }
        }

        /// <summary>
        /// Cache da mídia: o arquivo fica na pasta de mídias como &lt;BANCO&gt;_&lt;MID_SEQUENCIAL&gt;&lt;extensão&gt; (o nome que
        /// a exclusão da tela e as pastas dos players usam), MID_LOCAL guarda esse caminho completo (lido pelo
        /// MitPlayerW e pela extração de mídias) e ARQ_NOME_ARQUIVO o nome (com que a extração grava o arquivo)
        /// </summary>
        private void CriaCacheArquivo(SqlTransaction transacao)
        {
            SqlConnection cnx = transacao != null ? transacao.Connection : Conexao;
            string nome = string.Format("{0}_{1}{2}", cnx.Database.Trim().ToUpper(), Entidade.Sequencial, Path.GetExtension(arquivoGravado));
            string caminho = Path.Combine(FuncoesGerais.CaminhoPastaMidias, nome);
            if (!string.Equals(Path.GetFullPath(arquivoGravado), Path.GetFullPath(caminho), StringComparison.OrdinalIgnoreCase))
            {
                Directory.CreateDirectory(FuncoesGerais.CaminhoPastaMidias);
                File.Copy(arquivoGravado, caminho, true);
            }
            Entidade.Local = caminho;
            ExecutaSQL("update tbMidia set MID_LOCAL = @local where MID_SEQUENCIAL = @midia", transacao,
                       new SqlParameter("@local", caminho), new SqlParameter("@midia", Entidade.Sequencial));
            ExecutaSQL("update tbArquivoMidia set ARQ_NOME_ARQUIVO = @nome where ARQ_SEQUENCIAL = @arquivo", transacao,
                       new SqlParameter("@nome", nome), new SqlParameter("@arquivo", Entidade.IdArquivo));
            arquivoGravado = null;
        }

        protected override void SalvaDependentes(SqlTransaction transacao)
        {
            if (arquivoGravado != null)
                CriaCacheArquivo(transacao);
            if (ListaDeMusica == null)
                return;
            ExecutaSQL("delete from tbListaMusica where MID_SEQUENCIAL = @midia", transacao, new SqlParameter("@midia", Entidade.Sequencial));
            int ordem = 1;
            foreach (ItemListaMusicaVO musica in ListaDeMusica)
                ExecutaSQL("insert into tbListaMusica (MID_SEQUENCIAL, LMU_MIDIA_MUSICA, LMU_ORDEM, LMU_DATA) values (@midia, @musica, @ordem, @data)", transacao,
                           new SqlParameter("@midia", Entidade.Sequencial), new SqlParameter("@musica", musica.CodigoMusica),
                           new SqlParameter("@ordem", ordem++), new SqlParameter("@data", DateTime.Now));
        }

        /// <summary>
        /// Músicas gravadas na lista (mídia atual), na ordem
        /// </summary>
        public List<ItemListaMusicaVO> CarregaListaMusica()
        {
            List<ItemListaMusicaVO> lista = new List<ItemListaMusicaVO>();
            DataTable tabela = ConsultaSQL("select l.LMU_SEQUENCIAL, m.MID_SEQUENCIAL, m.MID_DESCRICAO, m.MID_DURACAO, l.LMU_ORDEM, l.LMU_DATA " +
                                           "from tbListaMusica l inner join tbMidia m on m.MID_SEQUENCIAL = l.LMU_MIDIA_MUSICA " +
                                           "where l.MID_SEQUENCIAL = @midia order by l.LMU_ORDEM", new SqlParameter("@midia", Entidade.Sequencial));
            foreach (DataRow linha in tabela.Rows)
            {
                ItemListaMusicaVO musica = new ItemListaMusicaVO();
                musica.Sequencial = Convert.ToInt32(linha["LMU_SEQUENCIAL"]);
                musica.CodigoMusica = Convert.ToInt32(linha["MID_SEQUENCIAL"]);
                musica.Descricao = linha["MID_DESCRICAO"].ToString();
                musica.Duracao = linha["MID_DURACAO"] == DBNull.Value ? 0 : Convert.ToInt32(linha["MID_DURACAO"]);
                musica.Ordem = linha["LMU_ORDEM"] == DBNull.Value ? 0 : Convert.ToInt32(linha["LMU_ORDEM"]);
                musica.Data = linha["LMU_DATA"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(linha["LMU_DATA"]);
                lista.Add(musica);
            }
            return lista;
        }

        /// <summary>
        /// Mídias do tipo (todas sem tipo), opcionalmente só as de extensão informada
        /// </summary>
        public DataSet SelecionaMidiaPorTipo(TipoMidia? tipo = null, string extensao = null)
        {
            List<string> filtros = new List<string>();
            List<SqlParameter> parametros = new List<SqlParameter>();
            if (tipo.HasValue)
            {
                filtros.Add("MID_TIPO = @tipo");
                parametros.Add(new SqlParameter("@tipo", (int)tipo.Value));
            }
            if (!string.IsNullOrEmpty(extensao))
            {
                filtros.Add("MID_LOCAL like @extensao");
                parametros.Add(new SqlParameter("@extensao", "%" + extensao));
            }
            DataSet ds = new DataSet();
            ds.Tables.Add(ConsultaSQL("select * from tbMidia" + (filtros.Count > 0 ? " where " + string.Join(" and ", filtros.ToArray()) : "") +
                                      " order by MID_DESCRICAO", parametros.ToArray()));
            return ds;
        }
        /// <summary>
        /// Mídias usadas pela grade (exportação)
        /// </summary>
        public DataTable SelecionaMidiasDaGrade(int sequencialGrade)
        {
            return ConsultaSQL("select * from tbMidia where MID_SEQUENCIAL in (select MID_SEQUENCIAL from tbConteudoGrade where GRD_SEQUENCIAL = @grade) " +
                               "or MID_SEQUENCIAL in (select l.LMU_MIDIA_MUSICA from tbListaMusica l inner join tbConteudoGrade c on c.MID_SEQUENCIAL = l.MID_SEQUENCIAL where c.GRD_SEQUENCIAL = @grade)",
                               new SqlParameter("@grade", sequencialGrade));
        }

        /// <summary>
        /// Músicas das listas de música usadas pela grade (exportação)
        /// </summary>
        public DataTable SelecionaListaDeMusicasDaGrade(int sequencialGrade)
        {
            return ConsultaSQL("select * from tbListaMusica where MID_SEQUENCIAL in (select MID_SEQUENCIAL from tbConteudoGrade where GRD_SEQUENCIAL = @grade)",
                               new SqlParameter("@grade", sequencialGrade));
        }
    }
}
