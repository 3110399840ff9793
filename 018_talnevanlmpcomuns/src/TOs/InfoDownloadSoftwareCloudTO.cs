using System;

namespace talnevan.lmp.comuns.TOs
{
    /// <summary>
    /// Results of an update download, with separate flags for each stage.
    /// </summary>
    public class InfoDownloadSoftwareCloudTO
    {
        /// <summary>
        /// Sucesso no download do arquivo e no retorno do arquivo da cloud com as informações.
        /// </summary>
        public bool Sucesso { get; set; }

        /// <summary>
        /// Com sucesso de chamada no método da cloud indicando as informações.
        /// </summary>
        public bool SucessoAPI { get; set; }

        /// <summary>
        /// Sucesso ao salvar os dados no banco de dados em FolhaArquivoUpdate 
        /// </summary>
        public bool SucessoSalvarBanco { get; set; }

        /// <summary>
        /// Indica que os dados do arquivo de update são válidos.
        /// </summary>
        public bool ArquivoOk { get; set; }
        /// <summary>
        /// Indica se o teste do CRC foi ok. Uma propriedade poderá ser dada como true caso essa seja verdade. 
        /// A verificação do CRC só é feita se anteriormente os outros campos estão com o valor adequado.
        /// A verificação do CRC é feita como último campo a ser verificado.
        /// </summary>
        public bool CRC_OK { get; set; }

        /// <summary>
        /// Tamanho do arquivo do pacote de software
        /// </summary>
        public double TamanhoArquivo { get; set; }

        /// <summary>
        /// Nome do arquivo utilizado no download (independente de estar no BD ou em arquivo)
        /// </summary>
        public string NomeArquivo { get; set; }

        /// <summary>
        /// String com o conteúdo retornado pela API da cloud que foi deserializada no objeto. 
        /// Caso no deserialize ocorra algum problema o valor será atualizado.
        /// </summary>
        public string RetornoStringAPI { get; set; }

        /// <summary>
        /// Mensagem de erro da rotina de updates
        /// </summary>
        public string MsgErro { get; set; }

        /// <summary>
        /// Classe indicando o ultimo erro.
        /// </summary>
        public Exception Erro { get; set; }

        /// <summary>
        /// Tempo em ms que o download e o processamento do arquivo demorou.
        /// </summary>
        public long TempoDownload { get; set; }
    }
}
