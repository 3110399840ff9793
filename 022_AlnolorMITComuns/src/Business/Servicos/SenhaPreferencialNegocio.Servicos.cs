using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Alnolor.MIT.Comuns.Enumerates;
using Alnolor.MIT.Comuns.TO;
using Alnolor.MIT.Comuns.VO;

namespace Alnolor.MIT.Comuns.Negocio
{
    /// <summary>
    /// Fila de atendimento das senhas emitidas pelos totens e pela cloud (tbHistoricoSenhaAtendimento).
    /// A fila é ordenada por HSA_POSICAO_FILA: uma senha nova entra atrás das que esperam com prioridade
    /// igual ou maior (preferencial+ antes de preferencial, preferencial antes de normal); a próxima
    /// chamada é a primeira cuja data mínima de atendimento já passou.
    /// </summary>
    public partial class SenhaPreferencialNegocio
    {
        private const string CAMPOS_FILA = "HSA_SEQUENCIAL, HSA_SENHA, HSA_HASH, HSA_TIPO, HSA_DESISTIR, HSA_ATENDIMENTO, HSA_STATUS, " +
                                           "HSA_POSICAO_FILA, HSA_DATA_ATENDIMENTO_MINIMA, MPL_SEQUENCIAL, DPT_SEQUENCIAL";

        private const string FILTRO_AGUARDANDO = "isnull(HSA_ATENDIMENTO, 0) = 0 and isnull(HSA_DESISTIR, 0) = 0";

        public SenhaPreferencialNegocio(string conexao, ref bool threadAtiva)
            : this()
        {
            StringConexao = conexao;
        }

        /// <summary>
        /// Prioridade do tipo de atendimento (o preferencial do mobile vale como preferencial+)
        /// </summary>
        private static int Prioridade(object tipo)
        {
            int valor = tipo == DBNull.Value ? 0 : Convert.ToInt32(tipo);
            return valor >= (int)EnumTipoAtendimento.Preferencial_Mais ? (int)EnumTipoAtendimento.Preferencial_Mais : Math.Max(valor, 0);
        }

        private DataTable ObtemFilaAguardando()
        {
            return ConsultaSQL("select " + CAMPOS_FILA + " from tbHistoricoSenhaAtendimento where " + FILTRO_AGUARDANDO +
                               " order by HSA_POSICAO_FILA, HSA_SEQUENCIAL");
        }

        /// <summary>
        /// Regrava as posições (1..n) da fila na ordem informada
        /// </summary>
        private void RenumeraFila(List<DataRow> fila)
        {
            for (int i = 0; i < fila.Count; i++)
            {
                object posicao = fila[i]["HSA_POSICAO_FILA"];
                if (posicao == DBNull.Value || Convert.ToInt32(posicao) != i + 1)
                    ExecutaSQL("update tbHistoricoSenhaAtendimento set HSA_POSICAO_FILA = @posicao, HSA_STATUS = @status where HSA_SEQUENCIAL = @sequencial", null,
                               new SqlParameter("@posicao", i + 1),
                               new SqlParameter("@status", (int)EnumFilaAtendimentoMITStatus.AtualizacaoPosFila),
                               new SqlParameter("@sequencial", fila[i]["HSA_SEQUENCIAL"]));
            }
        }

        private static List<DataRow> Linhas(DataTable tabela)
        {
            List<DataRow> linhas = new List<DataRow>();
            foreach (DataRow linha in tabela.Rows)
                linhas.Add(linha);
            return linhas;
        }

        private static FilaAtendimentoMITDadosTO CriaDadosFila(DataRow linha)
        {
            return new FilaAtendimentoMITDadosTO
            {
                Senha = linha["HSA_SENHA"] as string,
                Hash = linha["HSA_HASH"] as string,
                PosFila = linha["HSA_POSICAO_FILA"] == DBNull.Value ? 0 : Convert.ToInt32(linha["HSA_POSICAO_FILA"]),
                Status = linha["HSA_STATUS"] == DBNull.Value ? EnumFilaAtendimentoMITStatus.Incerto : (EnumFilaAtendimentoMITStatus)Convert.ToInt32(linha["HSA_STATUS"]),
                Atendimento = linha["HSA_ATENDIMENTO"] != DBNull.Value && Convert.ToBoolean(linha["HSA_ATENDIMENTO"]),
                DataAtendimentoMinima = linha["HSA_DATA_ATENDIMENTO_MINIMA"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(linha["HSA_DATA_ATENDIMENTO_MINIMA"])
            };
        }

        /// <summary>
        /// Coloca na fila a senha emitida (totem/cloud). Uma senha cujo hash já está na fila não entra de novo.
        /// </summary>
        public bool TentaAdicionarSenha(ListaSenhaVO senha, int loja, string conexao)
        {
            StringConexao = conexao;
            DataTable existente = ConsultaSQL("select HSA_SEQUENCIAL from tbHistoricoSenhaAtendimento where HSA_HASH = @hash", new SqlParameter("@hash", senha.Hash));
            if (existente.Rows.Count > 0)
            {
                LoggerApp.GeraLogBD(conexao, loja, System.Reflection.MethodBase.GetCurrentMethod().Name,
                    "Senha [" + senha.Senha + "] já está na fila de atendimento.", Alnolor.Componentes.Logger.CategoriaLogAplicacao.atendimento);
                return false;
            }

            List<DataRow> fila = Linhas(ObtemFilaAguardando());
            int prioridade = Prioridade((int)senha.TipoAtendimento);
            int posicao = 0;
            while (posicao < fila.Count && Prioridade(fila[posicao]["HSA_TIPO"]) >= prioridade)
                posicao++;
            // Quem fica atrás da senha nova anda uma posição
            for (int i = fila.Count - 1; i >= posicao; i--)
                ExecutaSQL("update tbHistoricoSenhaAtendimento set HSA_POSICAO_FILA = @posicao, HSA_STATUS = @status where HSA_SEQUENCIAL = @sequencial", null,
                           new SqlParameter("@posicao", i + 2),
                           new SqlParameter("@status", (int)EnumFilaAtendimentoMITStatus.AtualizacaoPosFila),
                           new SqlParameter("@sequencial", fila[i]["HSA_SEQUENCIAL"]));

            ExecutaSQL("insert into tbHistoricoSenhaAtendimento (HSA_SENHA, HSA_HASH, HSA_TIPO, HSA_DESISTIR, HSA_ATENDIMENTO, HSA_STATUS, HSA_POSICAO_FILA, " +
                       "HSA_DATA_ATENDIMENTO_MINIMA, MPL_SEQUENCIAL, DPT_SEQUENCIAL, HSA_DATA) values (@senha, @hash, @tipo, 0, 0, @status, @posicao, @dataMinima, @mit, @depto, @data)", null,
                       new SqlParameter("@senha", (object)senha.Senha ?? DBNull.Value),
                       new SqlParameter("@hash", senha.Hash),
                       new SqlParameter("@tipo", (int)senha.TipoAtendimento),
                       new SqlParameter("@status", (int)EnumFilaAtendimentoMITStatus.CriacaoSenha),
                       new SqlParameter("@posicao", posicao + 1),
                       new SqlParameter("@dataMinima", (object)senha.DataAtendimentoMinima ?? DateTime.Now),
                       new SqlParameter("@mit", (object)senha.CodigoMitPlayerLight ?? DBNull.Value),
                       new SqlParameter("@depto", (object)senha.CodigoDepartamento ?? DBNull.Value),
                       new SqlParameter("@data", DateTime.Now));
            return true;
        }

        /// <summary>
        /// Chama a próxima senha da fila para o dispositivo (departamento, MIT ou todos, conforme o tipo de envio
        /// configurado): a primeira na ordem da fila cuja data mínima de atendimento já passou. Sem senha para
        /// chamar, volta vazio.
        /// </summary>
        public string ObtemProximaSenhaPreferencial(ConfiguracaoVO configuracao, int idDispositivo, string conexao)
        {
            StringConexao = conexao;
            List<DataRow> fila = Linhas(ObtemFilaAguardando());
            DateTime agora = DateTime.Now;
            DataRow chamada = null;
            foreach (DataRow linha in fila)
            {
                if (configuracao.TipoEnvioSenha == TipoEnvioSenhaEnum.Departamento && !linha["DPT_SEQUENCIAL"].Equals(idDispositivo))
                    continue;
                if (configuracao.TipoEnvioSenha == TipoEnvioSenhaEnum.UmaParaCadaMIT && !linha["MPL_SEQUENCIAL"].Equals(idDispositivo))
                    continue;
                if (linha["HSA_DATA_ATENDIMENTO_MINIMA"] != DBNull.Value && Convert.ToDateTime(linha["HSA_DATA_ATENDIMENTO_MINIMA"]) > agora)
                    continue;
                chamada = linha;
                break;
            }
            if (chamada == null)
                return string.Empty;

            ExecutaSQL("update tbHistoricoSenhaAtendimento set HSA_ATENDIMENTO = 1, HSA_POSICAO_FILA = 0, HSA_STATUS = @status, HSA_DATA = @data where HSA_SEQUENCIAL = @sequencial", null,
                       new SqlParameter("@status", (int)EnumFilaAtendimentoMITStatus.AtualizacaoPosFila),
                       new SqlParameter("@data", agora),
                       new SqlParameter("@sequencial", chamada["HSA_SEQUENCIAL"]));
            ExecutaSQL("delete from tbListaSenha where LIS_HASH = @hash", null, new SqlParameter("@hash", chamada["HSA_HASH"]));
            fila.Remove(chamada);
            RenumeraFila(fila);
            return chamada["HSA_SENHA"] as string ?? string.Empty;
        }

        /// <summary>
        /// Situação da senha (posição na fila, se já foi atendida) pelo hash; null quando não existe
        /// </summary>
        public FilaAtendimentoMITDadosTO ObtemSenhaPorHash(string hash)
        {
            DataTable tabela = ConsultaSQL("select " + CAMPOS_FILA + " from tbHistoricoSenhaAtendimento where HSA_HASH = @hash", new SqlParameter("@hash", hash));
            return tabela.Rows.Count == 0 ? null : CriaDadosFila(tabela.Rows[0]);
        }

        /// <summary>
        /// Atraso (a senha troca de lugar com a seguinte na fila) ou desistência (a senha sai da fila) pedidos
        /// para a senha do hash. Volta a situação da senha, ou null quando ela não está esperando na fila.
        /// </summary>
        public FilaAtendimentoMITDadosTO TrataAtrasoEDesistencia(bool atrasar, bool desistir, string hash, string conexao)
        {
            StringConexao = conexao;
            List<DataRow> fila = Linhas(ObtemFilaAguardando());
            int indice = fila.FindIndex(l => (l["HSA_HASH"] as string) == hash);
            if (indice < 0)
                return null;
            DataRow linha = fila[indice];

            if (desistir)
            {
                ExecutaSQL("update tbHistoricoSenhaAtendimento set HSA_DESISTIR = 1, HSA_POSICAO_FILA = 0, HSA_STATUS = @status where HSA_SEQUENCIAL = @sequencial", null,
                           new SqlParameter("@status", (int)EnumFilaAtendimentoMITStatus.Desistencia),
                           new SqlParameter("@sequencial", linha["HSA_SEQUENCIAL"]));
                ExecutaSQL("delete from tbListaSenha where LIS_HASH = @hash", null, new SqlParameter("@hash", hash));
                fila.RemoveAt(indice);
                RenumeraFila(fila);
            }
            else if (atrasar && indice + 1 < fila.Count)
            {
                fila.RemoveAt(indice);
                fila.Insert(indice + 1, linha);
                RenumeraFila(fila);
                ExecutaSQL("update tbHistoricoSenhaAtendimento set HSA_STATUS = @status where HSA_SEQUENCIAL = @sequencial", null,
                           new SqlParameter("@status", (int)EnumFilaAtendimentoMITStatus.Atraso),
                           new SqlParameter("@sequencial", linha["HSA_SEQUENCIAL"]));
            }
            return ObtemSenhaPorHash(hash);
        }

        /// <summary>
        /// Atrasos e desistências pedidos nas senhas da lista (FuncoesGerais.ObtemFeedbackAtrasosEDesistenciasMIT);
        /// o pedido atendido é apagado da lista.
        /// </summary>
        public void TrataAtrasoEDesistencia(List<ListaSenhaVO> pedidos, string conexao)
        {
            if (pedidos == null)
                return;
            foreach (ListaSenhaVO pedido in pedidos)
            {
                TrataAtrasoEDesistencia(pedido.Atrasar, pedido.Desistir, pedido.Hash, conexao);
                ExecutaSQL("update tbListaSenha set LIS_ATRASAR = 0, LIS_DESISTIR = 0 where LIS_HASH = @hash", null, new SqlParameter("@hash", pedido.Hash));
            }
        }

        /// <summary>
        /// Zera a fila: as senhas que esperam saem dela
        /// </summary>
        public void ApagaFilaPreferencial()
        {
            ExecutaSQL("delete from tbHistoricoSenhaAtendimento where " + FILTRO_AGUARDANDO, null);
        }
    }
}
