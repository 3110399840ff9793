namespace MIT_MAN_WEB.ClientWCF
{
    using System.Runtime.Serialization;

    #region Namespace: http://schemas.datacontract.org/2004/07/Alnolor.MIT.Comuns.Enumerates

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ModeloGrade", Namespace="http://schemas.datacontract.org/2004/07/Alnolor.MIT.Comuns.Enumerates")]
    public enum ModeloGrade
    {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Nenhum = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Modelo1 = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Modelo2 = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Modelo3 = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Modelo4 = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Modelo5 = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Modelo6 = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Modelo7 = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Modelo8 = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Modelo9 = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Modelo10 = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Modelo11 = 11,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Modelo12 = 12,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Modelo13 = 13,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Modelo14 = 14,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Modelo15 = 15,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Modelo16 = 16,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Modelo17 = 17,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Modelo18 = 18,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Modelo19 = 19,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Modelo20 = 20,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Modelo21 = 21,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Modelo22 = 22,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Modelo23 = 23,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Modelo24 = 24,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Modelo25 = 25,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Modelo26 = 26,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Modelo27 = 27,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Modelo28 = 28,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Modelo29 = 29,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Modelo30 = 30,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Modelo31 = 31,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Modelo32 = 32,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Modelo33 = 33,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Modelo34 = 34,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Modelo35 = 35,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Modelo36 = 36,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Modelo37 = 37,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Modelo38 = 38,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Modelo39 = 39,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ModeloT1 = 1001,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ModeloT2 = 1002,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ModeloT3 = 1003,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ModeloT4 = 1004,
    }

    #endregion


    #region Namespace: http://schemas.datacontract.org/2004/07/Alnolor.MIT.Comuns.Enumerates

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Ordenacao", Namespace="http://schemas.datacontract.org/2004/07/Alnolor.MIT.Comuns.Enumerates")]
    public enum Ordenacao
    {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Codigo = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Descricao = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Preco = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Livre = 3,
    }

    #endregion


    #region Namespace: http://schemas.datacontract.org/2004/07/Alnolor.MIT.Comuns.Enumerates

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PosicaoDisplayEnum", Namespace="http://schemas.datacontract.org/2004/07/Alnolor.MIT.Comuns.Enumerates")]
    public enum PosicaoDisplayEnum
    {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Posicao1 = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Posicao2 = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Posicao3 = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Posicao4 = 4,
    }

    #endregion


    #region Namespace: http://schemas.datacontract.org/2004/07/Alnolor.MIT.Comuns.GradeLight

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TipoConteudoLight", Namespace="http://schemas.datacontract.org/2004/07/Alnolor.MIT.Comuns.GradeLight")]
    public enum TipoConteudoLight
    {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Nenhum = -1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Imagem = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Noticia = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Video = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Tabela = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoticiaRodape = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Senha = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Departamento = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DataHora = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PrevisaoDoTempo = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Cabecalho = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CartazOferta = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ConteudoWEB = 11,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Customizado = 12,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DepartamentosTotem = 13,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ImagemNativa = 14,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ImagemURL = 15,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        VideoURL = 16,
    }

    #endregion


    #region Namespace: http://schemas.datacontract.org/2004/07/Alnolor.MIT.Comuns.Enumerates

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TipoEnvioSenhaEnum", Namespace="http://schemas.datacontract.org/2004/07/Alnolor.MIT.Comuns.Enumerates")]
    public enum TipoEnvioSenhaEnum
    {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PorDepto = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PorMitPlayer = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Compartilhado = 2,
    }

    #endregion


    #region Namespace: http://schemas.datacontract.org/2004/07/Alnolor.MIT.Comuns.Enumerates

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TipoMITPlayer", Namespace="http://schemas.datacontract.org/2004/07/Alnolor.MIT.Comuns.Enumerates")]
    public enum TipoMITPlayer
    {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MitPlayer_TabelaDigital = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MitPlayerLight = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MitCastPro = 2,
    }

    #endregion


    #region Namespace: http://schemas.datacontract.org/2004/07/Alnolor.MIT.Comuns.Enumerates

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="VelocidadeNoticiaEnum", Namespace="http://schemas.datacontract.org/2004/07/Alnolor.MIT.Comuns.Enumerates")]
    public enum VelocidadeNoticiaEnum
    {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Lento = 300,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Normal = 200,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Rapido = 100,
    }

    #endregion
}
