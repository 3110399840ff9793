/*
 * Groups shared string constants; as consts, their values are copied into each calling assembly at
 * build.
 */
namespace MIT_MAN_WEB.Controllers.TabelaDigital
{
    internal struct CONSTANTES
    {
        public const string STR_CHAVE_SESSAO_PAGINAS_TABELA = "paginasTabela";
        public const string IMAGEM_FUNDO = "ImagemFundo";
        public const string IMAGEM_TITULO = "ImagemTitulo"; 
    }
}
