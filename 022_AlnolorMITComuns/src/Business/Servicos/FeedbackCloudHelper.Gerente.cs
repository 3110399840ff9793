namespace Alnolor.MIT.Comuns.Helpers
{
    /// <summary>
    /// Retorno (feedback) para a cloud dos registros do tipo T. O serviço da cloud não está disponível aqui:
    /// esta classe só guarda a configuração da fila (loja, tipo, intervalo em segundos, tamanho do lote,
    /// conexão) e não envia nada.
    /// </summary>
    public class FeedbackCloudHelper<T> where T : class
    {
        private readonly int FCodigoLoja;
        private readonly int FTipo;
        private readonly int FIntervaloSegundos;
        private readonly int FTamanhoLote;
        private readonly bool FAtivo;
        private string FStringConexao;

        public FeedbackCloudHelper(int codigoLoja, int tipo, int intervaloSegundos, int tamanhoLote, string stringConexao, bool ativo)
        {
            FCodigoLoja = codigoLoja;
            FTipo = tipo;
            FIntervaloSegundos = intervaloSegundos;
            FTamanhoLote = tamanhoLote;
            FStringConexao = stringConexao;
            FAtivo = ativo;
        }

        /// <summary>
        /// Na inicialização a fila passa a usar a conexão informada; sem a cloud, nada fica pendente de envio
        /// </summary>
        public void AjustaFeedbackInicializacao(string stringConexao)
        {
            FStringConexao = stringConexao;
        }
    }
}
