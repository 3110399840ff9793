namespace Alnolor.Componentes.Logger
{
    /// <summary>
    /// Numbering starts at 1, so default(CategoriaLogAplicacao), which is 0, is not a defined
    /// category.
    /// </summary>
    public enum CategoriaLogAplicacao
    {
        /// <summary>
        /// Log de Execução 
        /// </summary>
        ExecucaoAplicacao = 1,
        /// <summary>
        /// Log de Aplicacao Ex:Nao conecta no servidor, erro de comando, nao conecta no banco de dado
        /// </summary>
        ExceptionServico = 2,        
        /// <summary>
        /// Exceptions genericas
        /// </summary>
        ExceptionGenerico = 3,         
        /// <summary>
        /// Log para tolerancia
        /// </summary>
        ErroTolerancia = 4,       
         /// <summary>
        /// Erro de Web Service
        /// </summary>
        ErroWebService = 5, 
        /// <summary>
        /// Erro Perifericos nao conectado 
        /// </summary>
        ErroPeriferico = 6,
        /// <summary>
        /// Error de comunicacao
        /// </summary>
        ExceptionComunicacao = 7,
        /// <summary>
        /// Excessao generica para FK
        /// </summary>
        ExceptionExclusaoFk = 8
    }
}
