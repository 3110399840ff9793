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
        ExceptionExclusaoFk = 8,
        /// <summary>
        /// Erro, com as grafias usadas pelos aplicativos
        /// </summary>
        Erro = 9,
        ERRO = Erro,
        erro = Erro,
        Erros = Erro,
        Error = Erro,
        msgERRO = Erro,
        tlgErro = Erro,
        LogAplicacao_Erro = Erro,
        /// <summary>
        /// Exceção
        /// </summary>
        Excecao = 10,
        EXCECAO = Excecao,
        Excecoes = Excecao,
        /// <summary>
        /// Informação
        /// </summary>
        Informacao = 11,
        INFORMACAO = Informacao,
        Info = Informacao,
        INFO = Informacao,
        /// <summary>
        /// Depuração
        /// </summary>
        Debug = 12,
        debug = Debug,
        DEBUG = Debug,
        Depuracao = Debug,
        /// <summary>
        /// Aviso
        /// </summary>
        Aviso = 13,
        AVISO = Aviso,
        aviso = Aviso,
        /// <summary>
        /// Alerta
        /// </summary>
        ALERTA = 14,
        /// <summary>
        /// Erro do player
        /// </summary>
        ERROPLAYER = 15,
        /// <summary>
        /// Diagnóstico
        /// </summary>
        DIAGNOSTICO = 16,
        /// <summary>
        /// Administração
        /// </summary>
        admin = 17,
        /// <summary>
        /// Detalhado
        /// </summary>
        Verbose = 18,
        /// <summary>
        /// Funcionamento normal
        /// </summary>
        FUNCIONAMENTONORMAL = 19,
        /// <summary>
        /// Detalhe
        /// </summary>
        Detalhe = 20,
        /// <summary>
        /// Log
        /// </summary>
        Log = 21,
        /// <summary>
        /// Loja
        /// </summary>
        Loja = 22,
        /// <summary>
        /// Informações gerais
        /// </summary>
        InformacoesGerais = 23,
        /// <summary>
        /// Crítica
        /// </summary>
        Critica = 24,
        /// <summary>
        /// Console
        /// </summary>
        Console = 25,
        /// <summary>
        /// Envio de dados TCP
        /// </summary>
        enviodadostcp = 26,
        /// <summary>
        /// Serviço
        /// </summary>
        SERVICO = 27,
        /// <summary>
        /// Informações de desenvolvimento
        /// </summary>
        InformacoesDesenvolvimento = 28,
        /// <summary>
        /// Geral
        /// </summary>
        Geral = 29,
        /// <summary>
        /// Denúncia
        /// </summary>
        Denuncia = 30,
        /// <summary>
        /// Aplicativo
        /// </summary>
        App = 31,
        /// <summary>
        /// Negócio MIT
        /// </summary>
        Alnolor_MIT_Negocio = 32,
        /// <summary>
        /// Atendimento
        /// </summary>
        atendimento = 33,
        /// <summary>
        /// Sistema MIT
        /// </summary>
        SistemaMIT = 34,
        /// <summary>
        /// MIT Player
        /// </summary>
        MITPlayer = 35,
        /// <summary>
        /// Log de usuário
        /// </summary>
        LogUsuario = 36,
        /// <summary>
        /// Log do player
        /// </summary>
        LogPlayer = 37,
        /// <summary>
        /// Informações de interface
        /// </summary>
        InformacoesInterface = 38,
        /// <summary>
        /// Erro de espelhamento
        /// </summary>
        Espelhamento_Erro = 39,
        /// <summary>
        /// Espelhamento
        /// </summary>
        Espelhamento = 40,
        /// <summary>
        /// Erro fatal
        /// </summary>
        Erro_Fatal = 41,
        /// <summary>
        /// Erro de negócio no WCF
        /// </summary>
        ErroNegocioWCF = 42,
        /// <summary>
        /// Dados
        /// </summary>
        DADOS = 43,
        /// <summary>
        /// Complementar
        /// </summary>
        Complementar = 44,
        /// <summary>
        /// Catastrófico
        /// </summary>
        Catastrofico = 45,
        /// <summary>
        /// ASP.NET
        /// </summary>
        AspNET = 46
    }
}
