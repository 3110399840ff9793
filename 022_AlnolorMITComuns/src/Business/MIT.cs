/*
 * Persists MIT players in tbMIT with three dependent sets: associated scales, the music list in
 * tbMITListaMusica and the schedule in tbProgramacao. Loading reads each set by MIT_SEQUENCIAL and
 * turns NULLs into 0 or DateTime.MinValue, or into DateTime.MaxValue for a missing end date.
 * Saving writes scales through the shared GravaBalancasAssociadas helper and rewrites the music
 * list by delete and insert. The schedule goes as tuples to GravaProgramacao with the PRG column
 * prefix. The remaining methods are single queries or updates filtered by IP, scale, department or
 * sequence.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Alnolor.MIT.Comuns.VO;

namespace Alnolor.MIT.Comuns
{
    /// <summary>
    /// Cadastro dos MIT Players tradicionais (tbMIT)
    /// </summary>
    public partial class MIT : CadastroBaseMIT<MitVO>
    {
        public MIT()
        {
            Tabela = "tbMIT";
            Chave = "MIT_CODIGO";
            Ordem = "MIT_CODIGO";
        }

        /// <summary>
        /// A programação (tbProgramacao, na ordem de PRG_SEQUENCIA), as balanças e as listas de música (tbMITListaMusica,
        /// na ordem de MLM_ORDEM) associadas ao player
        /// </summary>
        protected override void CarregaDependentes()
        {
            // Scales come from the shared BalancasAssociadas helper, keyed by the MIT_SEQUENCIAL
            // column.
            Entidade.ListaBalancasAssociadas = BalancasAssociadas("MIT_SEQUENCIAL", Entidade.Sequencial);
            Entidade.ListaDeMusicasAssociadas = new List<MITListaDeMusicaVO>();
            // The inner join with tbMidia means a list row whose media no longer exists in tbMidia
            // is not loaded. CodigoLista holds the media's MID_SEQUENCIAL, which is the value
            // SalvaDependentes writes back.
            foreach (DataRow linha in ConsultaSQL("select l.MLM_SEQUENCIAL, l.MID_SEQUENCIAL, l.MLM_ORDEM, l.MLM_DATA, m.MID_DESCRICAO, m.MID_DURACAO " +
                                                  "from tbMITListaMusica l inner join tbMidia m on m.MID_SEQUENCIAL = l.MID_SEQUENCIAL " +
                                                  "where l.MIT_SEQUENCIAL = @mit order by l.MLM_ORDEM", new SqlParameter("@mit", Entidade.Sequencial)).Rows)
                Entidade.ListaDeMusicasAssociadas.Add(new MITListaDeMusicaVO
                {
                    Sequencial = Convert.ToInt32(linha["MLM_SEQUENCIAL"]),
                    CodigoLista = Convert.ToInt32(linha["MID_SEQUENCIAL"]),
                    CodigoMITPlayer = Entidade.Sequencial,
                    Descricao = Convert.ToString(linha["MID_DESCRICAO"]),
                    Duracao = linha["MID_DURACAO"] == DBNull.Value ? 0 : Convert.ToInt32(linha["MID_DURACAO"]),
                    Ordem = linha["MLM_ORDEM"] == DBNull.Value ? 0 : Convert.ToInt32(linha["MLM_ORDEM"]),
                    Data = linha["MLM_DATA"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(linha["MLM_DATA"])
                });
            // The schedule list is rebuilt from scratch in PRG_SEQUENCIA order, so an empty table
            // yields an empty list, not null.
            Entidade.Programacao = new List<ProgramacaoVO>();
            foreach (DataRow linha in ConsultaSQL("select * from tbProgramacao where MIT_SEQUENCIAL = @mit order by PRG_SEQUENCIA",
                                                  new SqlParameter("@mit", Entidade.Sequencial)).Rows)
            {
                // A NULL PRG_POSSUI_FIM counts as having no end. For example, a flag of 1 with a
                // NULL PRG_PRG_FIM still gives DataFim = DateTime.MaxValue, while PossuiDataFim
                // stays true.
                bool possuiFim = linha["PRG_POSSUI_FIM"] != DBNull.Value && Convert.ToBoolean(linha["PRG_POSSUI_FIM"]);
                Entidade.Programacao.Add(new ProgramacaoVO
                {
                    Sequencial = Convert.ToInt32(linha["PRG_SEQUENCIAL"]),
                    MIT = Entidade.Sequencial,
                    Grade = new GradeVO { Sequencial = Convert.ToInt32(linha["GRD_SEQUENCIAL"]) },
                    Sequencia = linha["PRG_SEQUENCIA"] == DBNull.Value ? 0 : Convert.ToInt32(linha["PRG_SEQUENCIA"]),
                    DataInicio = linha["PRG_INICIO"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(linha["PRG_INICIO"]),
                    PossuiDataFim = possuiFim,
                    // sem data de fim a tela usa DateTime.MaxValue
                    DataFim = possuiFim && linha["PRG_FIM"] != DBNull.Value ? Convert.ToDateTime(linha["PRG_FIM"]) : DateTime.MaxValue,
                    DiasSemana = Convert.ToString(linha["PRG_DIAS"]),
                    Mensagem = Convert.ToString(linha["PRG_MSG"])
                });
            }
        }

        /// <summary>
        /// A programação é regravada inteira a cada gravação (a tela a refaz da grade), com as balanças e as listas de
        /// música associadas
        /// </summary>
        protected override void SalvaDependentes(SqlTransaction transacao)
        {
            // Scales are written first, in the same transaction as the lists that follow.
            GravaBalancasAssociadas(transacao, "MIT_SEQUENCIAL", Entidade.Sequencial, Entidade.ListaBalancasAssociadas);
            // A null music list leaves tbMITListaMusica as it is. An empty list deletes all rows
            // of the player.
            if (Entidade.ListaDeMusicasAssociadas != null)
            {
                ExecutaSQL("delete from tbMITListaMusica where MIT_SEQUENCIAL = @mit", transacao, new SqlParameter("@mit", Entidade.Sequencial));
                // MLM_DATA is reset to now for every row on each save, so the stored date is that
                // of the last save, not of when the item was added.
                foreach (MITListaDeMusicaVO lista in Entidade.ListaDeMusicasAssociadas)
                    ExecutaSQL("insert into tbMITListaMusica (MIT_SEQUENCIAL, MID_SEQUENCIAL, MLM_ORDEM, MLM_DATA) values (@mit, @lista, @ordem, @data)", transacao,
                               new SqlParameter("@mit", Entidade.Sequencial), new SqlParameter("@lista", lista.CodigoLista),
                               new SqlParameter("@ordem", lista.Ordem), new SqlParameter("@data", DateTime.Now));
            }
            // A null schedule leaves tbProgramacao untouched. Returning here skips only the
            // schedule, because scales and music are already written.
            if (Entidade.Programacao == null)
                return;
            // Each schedule item becomes a tuple in the column order GravaProgramacao takes. The
            // table, key, grade column and PRG prefix select the MIT tables, while MITCastPro
            // feeds the same helper its own names. Every item needs a non-null Grade.
            GravaProgramacao(transacao, "tbProgramacao", "MIT_SEQUENCIAL", "GRD_SEQUENCIAL", "PRG", Entidade.Sequencial,
                             Entidade.Programacao.Select(p => (p.Grade.Sequencial, p.Sequencia, p.DataInicio, p.PossuiDataFim, p.DataFim, p.DiasSemana, p.Mensagem)));
        }

        /// <summary>
        /// Outro MIT (código diferente, texto de seis dígitos como a tela grava) já usa o IP
        /// </summary>
        public bool VerificaSeIpJaExiste(string enderecoIP, int codigo)
        {
            // The code is compared as six-digit text; for example, 42 becomes "000042". This
            // excludes the MIT itself only when MIT_CODIGO is stored padded the same way.
            DataTable tabela = ConsultaSQL("select count(*) from tbMIT where MIT_ENDERECO_IP = @ip and MIT_CODIGO <> @codigo",
                                           new SqlParameter("@ip", enderecoIP), new SqlParameter("@codigo", codigo.ToString("000000")));
            // Any other row with the same IP, however many there are, makes this true.
            return Convert.ToInt32(tabela.Rows[0][0]) > 0;
        }

        public List<MitVO> SelecionaMits()
        {
            return ListaEntidades(null);
        }

        public List<MitVO> ListaMitPlayersPorBalanca(int balanca)
        {
            // Filters through tbBalancaAssociada, so only players linked to the scale are listed.
            // An unknown scale gives an empty list.
            return ListaEntidades("MIT_SEQUENCIAL in (select MIT_SEQUENCIAL from tbBalancaAssociada where BAL_SEQUENCIAL = @balanca)", new SqlParameter("@balanca", balanca));
        }

        /// <summary>
        /// Grava a última senha do MIT (pelo MIT_SEQUENCIAL)
        /// </summary>
        public void GravaSenha(int sequencial, int senha)
        {
            // The ticket is stored as the text of senha.ToString(). An unknown sequence changes no
            // row and raises nothing here.
            ExecutaSQL("update tbMIT set MIT_ULTIMA_SENHA = @senha where MIT_SEQUENCIAL = @sequencial", null,
                       new SqlParameter("@senha", senha.ToString()), new SqlParameter("@sequencial", sequencial));
        }
        /// <summary>
        /// MITs do departamento (DPT_SEQUENCIAL)
        /// </summary>
        public List<MitVO> SelecionaMits(int departamento)
        {
            // Filters on the player's own DPT_SEQUENCIAL column. Players without a department
            // never match.
            return ListaEntidades("DPT_SEQUENCIAL = @departamento", new SqlParameter("@departamento", departamento));
        }
    }
}
