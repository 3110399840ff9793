/*
 * Enumerations for a weighing and access station: scale, gate, traffic light, display, printer and
 * reader models and states, serial line settings, and event, operation, side and message-origin
 * codes. Most device enums give zero to off, no action or not identified. A zero-initialised field
 * of those types therefore reads as the idle state.
 */
namespace Alnolor.Componentes.MCA
{
    public enum AcaoCancela
    {
        NaoAtuar = 0,
        Abrir = 1,
        Fechar = 2
    }

    public enum AcaoDisplay
    {
        NaoAlteraMensagem = 0,
        PesoColetado = 1,
        Mensagem = 2
    }

    public enum AcaoPosMensagem
    {
        ApagarDisplay = 0,
        ManterMensagem = 1,
        RetornaBackground = 2
    }

    public enum AcaoSemaforo
    {
        NaoAtuar = 0,
        Vermelho = 1,
        Verde = 2
    }
    
    /// <summary>
    /// Each value equals its bit rate, so a cast gives the number directly: (int)BaudRate.B9600 is
    /// 9600.
    /// </summary>
    public enum BaudRate
    {
        B2400 = 2400,
        B4800 = 4800,
        B9600 = 9600,
        B19200 = 19200,
        B38400 = 38400
    }

    public enum ConfiguracaoEquipamento
    {
        Desligado = 0,
        Ligado = 1
    }

    public enum EstadoBalanca
    {
        Desligado = 0,
        Estavel = 1,
        Instavel = 2,
        Sobrecarga = 3,
        PowerUp = 4,
        FalhaCKS = 5,
        Desconetada = 6
    }

    public enum EstadoCancela
    {
        Desligada = 0,
        Aberta = 1,
        Fechada=2,
        Abrindo=3,
        Fechando=4,
        Falha=5
    }

    public enum EstadoImpressor
    {
        Desligado = 0,
        Ligado = 1,
        Falha = 2
    }

    public enum EstadoSemaforo
    {
        Desligado = 0,
        Vermelho = 1,
        Verde = 2
    }

    public enum EstadoSensorPosicionamento
    {
        Desligado = 0,
        Livre = 1,
        Obstruido = 2
    }

    public enum EstadoVeiculoIdentificado
    {
        NaoIdentificado = 0,
        IdentificadoLadoA = 1,
        IdentificadoLadoB = 2
    }

    /// <summary>
    /// Values are not contiguous (nothing from 19 to 28, nor 31) and none is zero. Stepping through
    /// the range by increment, or leaving a field at its default, yields values with no name.
    /// </summary>
    public enum Eventos
    {
        PedidoIdentificacaoLadoA=1,
        PedidoIdentificacaoLadoB=2,
        VeiculoIdentificadoLadoA=3,
        VeiculoIdentificadoLadoB=4,
        PontoAcessoLiberadoIdentificacao=5,
        PesagemSolicitada=6,
        PlataformaVazia=7,
        EntradaVeiculo=8,
        VeiculoPosicionado=9,
        RegistroPesagemLadoA=10,
        RegistroPesagemLadoB=11,
        ConfirmacaoPesagemLadoA=12,
        ConfirmacaoPesagemLadoB=13,
        SaidaVeiculo=14,
        ErroIdentificacaoLadoA=15,
        ErroIdentificacaoLadoB=16,
        ErroConfirmacaoPesagemLadoA=17,
        ErroConfirmacaoPesagemLadoB=18,
        ErroToleranciaConfirmacaoPesagemLadoA=29,
        ErroToleranciaConfirmacaoPesagemLadoB=30,
        CancelamentoIdentificacaoLadoA=32,
        CancelamentoIdentificacaoLadoB=33,
        PassagemVeiculoPontoAcesso = 34,
        RegistroAcesso = 35
    }

    /// <summary>
    /// Neither member is zero, so a field of this type left at its default holds no named member.
    /// </summary>
    public enum GeradorMensagem
    {
        Guardian=71,
        MCA=77
    }

    /// <summary>
    /// LadoRetorno likewise has no zero member; Nenhum is the explicit no-side value, at 78 rather
    /// than 0.
    /// </summary>
    public enum LadoRetorno
    {
        LadoA=65,
        LadoB=66,
        Nenhum=78
    }

    public enum MensagemBackground
    {
        Apagado = 0,
        PesoOnline = 1,
        MensagemPadrao = 2
    }

    /// <summary>
    /// A nonzero value picks a scale protocol; Desligado, zero, means no scale is configured.
    /// </summary>
    public enum ModeloBalanca
    {
        Desligado = 0,
        ProtocoloP03 = 1,
        ProtocoloCouguar = 2,
        ProtocoloJaguar = 3
    }

    public enum ModeloDisplayRemoto
    {
        Desligado = 0,
        Spider = 1,
        DR_500 = 2
    }

    public enum ModeloImpressor
    {
        Desligado=0,
        Bematech=1,
        Imp451=2        
    }

    public enum ModeloLeitorEthernet
    {
        Desligado = 0,
        Tiris = 1,
        MicroReader = 2,
        LCBLight = 3
    }

    /// <summary>
    /// Codes are declared out of numeric order and none is zero, so declaration order says nothing
    /// about their values.
    /// </summary>
    public enum OperacaoRetorno
    {
        IdentificacaoVeiculo=73,
        GravacaoConfiguracao=67,
        GravacaoPesagem=71,
        DesbloqueioTimeoutSensores=83,
        AutenticacaoSocket=65,
        Tolerancia=84,
        GravacaoAcesso=81,
        DesarmeIdentificacao=68
    }

    /// <summary>
    /// Values are indices, not bit counts: (int)TipoBitsDado.BD7 is 0, unlike BaudRate, where the
    /// cast gives the rate itself.
    /// </summary>
    public enum TipoBitsDado
    {
        BD7=0,
        BD8=1
    }

    public enum TipoParidade
    {
        Nenhuma=0,
        Par=1,
        Impar=2
    }
}
