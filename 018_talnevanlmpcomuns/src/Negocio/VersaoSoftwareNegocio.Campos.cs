/*
 * Column names of tbVersaoSoftware as constants, one for each column, so code that builds queries
 * or parameters against this table refers to each column by a single spelling.
 */
namespace talnevan.lmp.comuns.Negocio
{
    /// <summary>
    /// Colunas de tbVersaoSoftware.
    /// </summary>
    public partial class VersaoSoftwareNegocio
    {
        public const string FIELD_SEQUENCIAL = "Sequencial";
        public const string FIELD_DATA = "Data";
        public const string FIELD_PRODUTO = "Produto";
        public const string FIELD_CRC = "CRC";
        public const string FIELD_ARQUIVO = "Arquivo";
        public const string FIELD_VERSAO = "Versao";
        /// <summary>
        /// The constant's words run in a different order from the column: FIELD_ID_VERSAO_SOFTWARE
        /// maps to "VersaoSoftwareId".
        /// </summary>
        public const string FIELD_ID_VERSAO_SOFTWARE = "VersaoSoftwareId";
        public const string FIELD_NOME_ARQUIVO = "NomeArquivo";
        public const string FIELD_DATA_IMPLANTACAO = "DataImplantacao";
        public const string FIELD_DEPENDENCIAS = "Dependencias";
        /// <summary>
        /// Dependencias and DependenciasJSON are two distinct columns, each with its own constant.
        /// </summary>
        public const string FIELD_DEPENDENCIAS_JSON = "DependenciasJSON";
        public const string FIELD_DISTRIBUIR = "Distribuir";
    }
}
