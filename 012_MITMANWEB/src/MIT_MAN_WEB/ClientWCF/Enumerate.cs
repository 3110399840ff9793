using System.CodeDom.Compiler;
using System.Runtime.Serialization;

namespace MIT_MAN_WEB.ClientWCF
{
    /// <summary>
    /// Enum com os diferentes tipos de urls gerados para o player
    /// </summary>
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "EnumUrlGerada", Namespace = "http://schemas.datacontract.org/2004/07/Alnolor.MIT.Comuns.Enumerates")]
    public enum EnumUrlGerada : int
    {
        [EnumMember()]
        Local = 0,
        [EnumMember()]
        CloudPrix = 1
    }

    /// <summary>
    /// Enum com os diferentes tipos de url's em cloud
    /// </summary>
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "EnumTipoUrlCloud", Namespace = "http://schemas.datacontract.org/2004/07/Alnolor.MIT.Comuns.Enumerates")]
    public enum EnumTipoUrlCloud : int
    {
        [EnumMember()]
        Desenvolvimento = 0,//desenvolvimento
        [EnumMember()]
        Homolog = 1,        //homologação
        [EnumMember()]
        Producao = 2        //produção
    }

    /// <summary>
    /// Enum com os tipos de atendimento
    /// </summary>
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "EnumTipoAtendimento", Namespace = "http://schemas.datacontract.org/2004/07/Alnolor.MIT.Comuns.Enumerates")]
    public enum EnumTipoAtendimento : int
    {
        [EnumMember()]
        Geral = -1,

        [EnumMember()]
        Normal = 0,

        [EnumMember()]
        Preferencial = 1,

        [EnumMember()]
        Preferencial_Mais = 2
    }

    /// <summary>
    /// Enum com os tipos de mit que pode existir.
    /// </summary>
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "EnumTipoMITLight", Namespace = "http://schemas.datacontract.org/2004/07/Alnolor.MIT.Comuns.Enumerates")]
    public enum EnumTipoMITLight : int
    {
        [EnumMember()]
        PlayerW = 0,
        [EnumMember()]
        CastEasy = 1
    }

    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "EnumFilaAtendimentoMITStatus", Namespace = "http://schemas.datacontract.org/2004/07/Alnolor.MIT.Comuns.Enumerates")]
    public enum EnumFilaAtendimentoMITStatus : int
    {
        [EnumMember()]
        CriacaoSenha = 0,
        [EnumMember()]
        AtualizacaoPosFila = 1,
        [EnumMember()]
        Incerto = 2,
        [EnumMember()]
        Desistencia = 3,
        [EnumMember()]
        Atraso = 4,
        [EnumMember()]
        Adiantado = 5
    }

    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "EnumAlinhamentoTabela", Namespace = "http://schemas.datacontract.org/2004/07/Alnolor.MIT.Comuns.Enumerates")]
    public enum EnumAlinhamentoTabela : int
    {
        [EnumMember()]
        Centralizado = 1,
        [EnumMember()]
        Esquerda = 2,
        [EnumMember()]
        Direita = 3
    }

    /// <summary>
    /// Sistema operacional utilizado pela pessoa que está no atendimento
    /// Desconhecido = 0,
    /// Android = 1,
    /// Windows = 2
    /// </summary>
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "EnumSistemaOperacional", Namespace = "http://schemas.datacontract.org/2004/07/Alnolor.MIT.Comuns.Enumerates")]
    public enum EnumSistemaOperacional : int
    {
        [EnumMember()]
        Desconhecido = 0,
        [EnumMember()]
        Android = 1,
        [EnumMember()]
        Windows = 2
    }
}
