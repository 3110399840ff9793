/*
 * Loads Cast Pro records together with the scales associated with them and, when asked, their
 * programming joined to each grid. The public readers (by MAC, by sequential, and Posiciona) fetch
 * the base record through the inherited lookups and then pass it to Completa. Completa fills
 * ListaBalancasAssociadas from tbBalancaAssociada and, when asked, Programacao through
 * SelecionaProgramacao. SelecionaProgramacao runs one join query and maps each row into a
 * programming item that holds its own grid. Completa changes and returns the object it receives,
 * and a null input stays null.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Alnolor.MIT.Comuns.VO;
using Alnolor.MIT.MobileLib.Enumerates;

namespace Alnolor.MIT.Comuns
{
    public partial class MITCastPro
    {
        /// <summary>
        /// Balanças associadas (tbBalancaAssociada) e, se pedida, a programação com as grades
        /// </summary>
        private MitCastProVO Completa(MitCastProVO mit, bool comProgramacao)
        {
            // A missing record passes straight through, so GetMit and GetMitComProgramacao return
            // null without running any query.
            if (mit == null)
                return null;
            // The list is replaced rather than appended to, so completing the same object twice
            // does not duplicate scale numbers.
            mit.ListaBalancasAssociadas = new List<int>();
            // This runs one query per record, so in SelecionaMitsPeloMac it runs once for each
            // Cast Pro that matches the MAC.
            foreach (DataRow linha in ConsultaSQL("select BAL_SEQUENCIAL from tbBalancaAssociada where MCP_SEQUENCIAL = @mit", new SqlParameter("@mit", mit.Sequencial)).Rows)
                mit.ListaBalancasAssociadas.Add(Convert.ToInt32(linha[0]));
            // When comProgramacao is false, Programacao is left exactly as it came in.
            if (comProgramacao)
                mit.Programacao = SelecionaProgramacao(mit.Sequencial);
            return mit;
        }

        /// <summary>
        /// The column is converted by ConverteValor into typeof(T) and then cast, so T must be the
        /// type that converter yields for that column.
        /// </summary>
        private static T Valor<T>(DataRow linha, string campo)
        {
            return (T)CadastroBaseMIT<MitCastProVO>.ConverteValor(linha[campo], typeof(T));
        }

        /// <summary>
        /// Programação do Cast Pro (tbProgramacaoMITCastPro) na ordem da sequência, cada uma com a sua grade
        /// </summary>
        private List<ProgramacaoMITCastProVO> SelecionaProgramacao(int sequencialMit)
        {
            List<ProgramacaoMITCastProVO> programacao = new List<ProgramacaoMITCastProVO>();
            // Because of the inner join, a programming row whose GCP_SEQUENCIAL has no grid is
            // left out. Ordering by PMC_SEQUENCIA makes the list order follow the sequence.
            DataTable tabela = ConsultaSQL("select P.*, G.GCP_DESCRICAO, G.GCP_MODELO, G.GCP_DADOS_CONFIGURACAO, G.GCP_DATA from tbProgramacaoMITCastPro P " +
                                           "inner join tbGradeCastPro G on G.GCP_SEQUENCIAL = P.GCP_SEQUENCIAL where P.MCP_SEQUENCIAL = @mit order by P.PMC_SEQUENCIA",
                                           new SqlParameter("@mit", sequencialMit));
            // Each row builds its own GradeCastProVO, so two entries that use the same grid get
            // separate grid objects.
            foreach (DataRow linha in tabela.Rows)
                programacao.Add(new ProgramacaoMITCastProVO
                {
                    Sequencial = Valor<int>(linha, "PMC_SEQUENCIAL"),
                    MITCastPro = sequencialMit,
                    CodigoDepartamento = Valor<int?>(linha, "DPT_SEQUENCIAL"),
                    CodigoDispositivoMIT = Valor<int>(linha, "PMC_CODIGO_DISPOSITIVO_MIT"),
                    DataInicio = Valor<DateTime>(linha, "PMC_INICIO"),
                    DataFim = Valor<DateTime>(linha, "PMC_FIM"),
                    PossuiDataFim = Valor<bool>(linha, "PMC_POSSUI_FIM"),
                    DiasSemana = Valor<string>(linha, "PMC_DIAS"),
                    Mensagem = Valor<string>(linha, "PMC_MSG"),
                    Sequencia = Valor<int>(linha, "PMC_SEQUENCIA"),
                    TempoExibicaoSenha = Valor<int>(linha, "PMC_TEMPO_EXIBICAO_SENHA"),
                    VelocidadeNoticia = Valor<VelocidadeNoticiaEnum>(linha, "PMC_VELOCIDADE_NOTICIA"),
                    Grade = new GradeCastProVO
                    {
                        Sequencial = Valor<int>(linha, "GCP_SEQUENCIAL"),
                        Descricao = Valor<string>(linha, "GCP_DESCRICAO"),
                        Modelo = Valor<ModeloGrade>(linha, "GCP_MODELO"),
                        DadosConfiguracao = Valor<string>(linha, "GCP_DADOS_CONFIGURACAO"),
                        Data = Valor<DateTime>(linha, "GCP_DATA")
                    }
                });
            return programacao;
        }

        /// <summary>
        /// Cast Pro do MAC, com as balanças associadas
        /// </summary>
        public List<MitCastProVO> SelecionaMitsPeloMac(string enderecoMac)
        {
            return ListaEntidades("MCP_ENDERECO_MAC = @mac", new SqlParameter("@mac", enderecoMac)).Select(m => Completa(m, false)).ToList();
        }

        /// <summary>
        /// Cast Pro pelo MCP_SEQUENCIAL (null quando não existe)
        /// </summary>
        public MitCastProVO GetMit(int sequencial)
        {
            return Completa(SelecionaCastProPorSequencial(sequencial), false);
        }

        /// <summary>
        /// Same as GetMit, but it also loads the programming with the grids.
        /// </summary>
        public MitCastProVO GetMitComProgramacao(int sequencial)
        {
            return Completa(SelecionaCastProPorSequencial(sequencial), true);
        }

        /// <summary>
        /// Posiciona o cadastro no Cast Pro (MCP_SEQUENCIAL), com a programação na Entidade
        /// </summary>
        public void Posiciona(int sequencial)
        {
            // Entidade is completed only when Localiza finds the sequential; otherwise it is left
            // untouched.
            if (Localiza("MCP_SEQUENCIAL", sequencial.ToString()))
                Entidade = Completa(Entidade, true);
        }

        /// <summary>
        /// Dados de configuração (JSON das regiões) das grades programadas no Cast Pro
        /// </summary>
        public List<string> SelecionaDadosGradesPorMitSequencial(int sequencial)
        {
            // Blank or null configurations are skipped. A grid programmed twice yields its data
            // twice, once per entry.
            return SelecionaProgramacao(sequencial).Where(p => !string.IsNullOrEmpty(p.Grade.DadosConfiguracao)).Select(p => p.Grade.DadosConfiguracao).ToList();
        }
    }
}
