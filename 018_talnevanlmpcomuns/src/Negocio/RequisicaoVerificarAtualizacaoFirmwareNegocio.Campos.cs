/*
 * Column names of tbRequisicaoVerificarAtualizacaoFirmware as constants, so queries and parameters
 * use one spelling for each column instead of repeating literals.
 */
namespace talnevan.lmp.comuns.Negocio
{
    /// <summary>
    /// Colunas de tbRequisicaoVerificarAtualizacaoFirmware.
    /// </summary>
    public partial class RequisicaoVerificarAtualizacaoFirmwareNegocio
    {
        public const string FIELD_CODIGO = "Codigo";
        public const string FIELD_DATA = "Data";
        public const string FIELD_SOLICITACAO_ATENDIDADA = "SolicitacaoAtendidada";
        public const string FIELD_LOJA = "Loja";
    }
}
