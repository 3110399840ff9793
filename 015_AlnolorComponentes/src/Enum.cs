namespace Alnolor.Componentes
{
    /// <summary>
    /// Meio de comunicacao suportado pela base
    /// </summary>
    public enum MeioComunicacao
    {
        /// <summary>
        /// Values are explicit, so reordering members does not change their numbers. EthernetClient
        /// is what an unset field holds.
        /// </summary>
        EthernetClient= 0,
        Serial= 1,
        EthernetServer= 2
    }

    public enum ProtocoloPainelLeitor
    {
        LCBLight = 0,
        MicroReaderEthernet = 1
    }

    public enum EstadoLampadaPainelLeitor
    {
        Desligado = 0,
        Vermelho = 1,
        Verde = 2,
        Falha = 3
    }

    /// <summary>
    /// Estado do Periferico
    /// </summary>
    public enum EstadoPeriferico
    {
        /// <summary>
        /// Conectado is 0, so an uninitialised state field reads as connected.
        /// </summary>
        Conectado = 0,
        Desconectado = 1,
        Conectando = 2,
        Desconectando = 3
    }

    /// <summary>
    /// Protocolo da impressora
    /// </summary>
    public enum ProtocoloImpressora
    {
        Tol451 = 0,
        Bematech = 1,
        Generico = 2
    }

    /// <summary>
    /// Protocolo do leitor
    /// </summary>
    public enum ProtocoloLeitor
    {
        MicroReader = 0,
        Symbol = 1,
        SymbolTipoBarcode = 2,
        Tiris = 3
    }

    /// <summary>
    /// Protocolo do painel informativo
    /// </summary>
    public enum ProtocoloPainelInf
    {
        Spider = 0,
        DDR500 = 1
    }

    /// <summary>
    /// Status de navegacao da tela
    /// </summary>
    public enum StatusNavegacao
    {
        /// <summary>
        /// snInsercaoEdicao is 0 and is therefore the default navigation status.
        /// </summary>
        snInsercaoEdicao = 0,
        snVazio = 1,
        snSair = 2,
        snNavegacao = 3,
        // Other names the screens use for the same states (read from how each screen tests them):
        // a screen validates fields unless browsing, and allows import only when browsing or empty.
        Inserindo = snInsercaoEdicao,
        Vazio = snVazio,
        Enceramento = snVazio,
        Visualizando = snVazio,
        Edicao = snVazio,
        OperQuery = snVazio,
        Navegacao = snNavegacao,
        Visualizacao = snNavegacao,
        Consulta = snNavegacao,
        Consultando = snNavegacao,
        Novo = snNavegacao,
        Inclusao = snNavegacao,
        Alterando = snNavegacao,
        Editando = snNavegacao,
        Ignorar = snNavegacao,
        Outro = snNavegacao
    }

    /// <summary>
    /// Tipo do codigo de barras
    /// </summary>
    public enum TipoBarcode
    {
        EANUCCComercial = 0,
        Codebar = 1,
        Code39 = 2,
        Code128 = 3,
        Code93 = 4,
        Interleaved25 = 5,
        Discrete25 = 6,
        MSIPlessey = 7,
        UCCEAN128 = 8,
        BooklandEAN = 9,
        /// <summary>
        /// Indefinido is 10, not 0, so an unset barcode type reads as EANUCCComercial.
        /// </summary>
        Indefinido = 10
    }

    /// <summary>
    /// Tipo de criptografia
    /// </summary>
    public enum TipoCriptografia
    {
        Cripto32 = 0,
        HCCripto = 1,
        HCCripto128 = 2
    }

    /// <summary>
    /// Tipo de erro de protocolo
    /// </summary>
    public enum TipoErroProtocolo
    {
        /// <summary>
        /// Desconhecido covers protocol errors that are neither CKS nor BCC.
        /// </summary>
        CKS = 0,
        BCC = 1,
        Desconhecido = 2
    }
}
