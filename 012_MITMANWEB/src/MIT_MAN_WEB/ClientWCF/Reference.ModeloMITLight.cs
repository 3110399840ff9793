namespace MIT_MAN_WEB.ClientWCF {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ModeloMITLightVO", Namespace="http://schemas.datacontract.org/2004/07/Alnolor.MIT.Comuns.VO.Integracao")]
    public class ModeloMITLightVO : System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private DadosIniciaisModelos[] DadosIniciaisModelosField;
        
        private string DataSerialField;
        
        private string DescricaoField;
        
        private PosicaoDisplayEnum DisposicaoDisplayField;
        
        private ModeloGrade EnumModeloField;
        
        private string ImagemSemConexaoField;
        
        private string NomeBancoDaLojaEmUsoField;
        
        private RegiaoModeloMITLightVO[] RegioesField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public DadosIniciaisModelos[] DadosIniciaisModelos {
            get {
                return this.DadosIniciaisModelosField;
            }
            set {
                this.DadosIniciaisModelosField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DataSerial {
            get {
                return this.DataSerialField;
            }
            set {
                this.DataSerialField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Descricao {
            get {
                return this.DescricaoField;
            }
            set {
                this.DescricaoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public PosicaoDisplayEnum DisposicaoDisplay {
            get {
                return this.DisposicaoDisplayField;
            }
            set {
                this.DisposicaoDisplayField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ModeloGrade EnumModelo {
            get {
                return this.EnumModeloField;
            }
            set {
                this.EnumModeloField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ImagemSemConexao {
            get {
                return this.ImagemSemConexaoField;
            }
            set {
                this.ImagemSemConexaoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NomeBancoDaLojaEmUso {
            get {
                return this.NomeBancoDaLojaEmUsoField;
            }
            set {
                this.NomeBancoDaLojaEmUsoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public RegiaoModeloMITLightVO[] Regioes {
            get {
                return this.RegioesField;
            }
            set {
                this.RegioesField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DadosIniciaisModelos", Namespace="http://schemas.datacontract.org/2004/07/Alnolor.MIT.Comuns.VO.Integracao")]
    public class DadosIniciaisModelos : System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private int DepartamentoAssociadoField;
        
        private bool ExibeHistoricoSenhaField;
        
        private bool HabilitaTipoEspecificoSenhaField;
        
        private bool OcultarTituloField;
        
        private string PrefixoSenhaField;
        
        private string PrefixoTipoEspecificoSenhaField;
        
        private string TituloField;
        
        private string UltimaSenhaField;
        
        private string UltimoAtendimentoField;
        
        private bool UtilizaPopUpSenhaZonaUnicaField;
        
        private int ZonaUnicaSelecionadaField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int DepartamentoAssociado {
            get {
                return this.DepartamentoAssociadoField;
            }
            set {
                this.DepartamentoAssociadoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ExibeHistoricoSenha {
            get {
                return this.ExibeHistoricoSenhaField;
            }
            set {
                this.ExibeHistoricoSenhaField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool HabilitaTipoEspecificoSenha {
            get {
                return this.HabilitaTipoEspecificoSenhaField;
            }
            set {
                this.HabilitaTipoEspecificoSenhaField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool OcultarTitulo {
            get {
                return this.OcultarTituloField;
            }
            set {
                this.OcultarTituloField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PrefixoSenha {
            get {
                return this.PrefixoSenhaField;
            }
            set {
                this.PrefixoSenhaField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PrefixoTipoEspecificoSenha {
            get {
                return this.PrefixoTipoEspecificoSenhaField;
            }
            set {
                this.PrefixoTipoEspecificoSenhaField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Titulo {
            get {
                return this.TituloField;
            }
            set {
                this.TituloField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UltimaSenha {
            get {
                return this.UltimaSenhaField;
            }
            set {
                this.UltimaSenhaField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UltimoAtendimento {
            get {
                return this.UltimoAtendimentoField;
            }
            set {
                this.UltimoAtendimentoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool UtilizaPopUpSenhaZonaUnica {
            get {
                return this.UtilizaPopUpSenhaZonaUnicaField;
            }
            set {
                this.UtilizaPopUpSenhaZonaUnicaField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ZonaUnicaSelecionada {
            get {
                return this.ZonaUnicaSelecionadaField;
            }
            set {
                this.ZonaUnicaSelecionadaField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RegiaoModeloMITLightVO", Namespace="http://schemas.datacontract.org/2004/07/Alnolor.MIT.Comuns.VO.Integracao")]
    public class RegiaoModeloMITLightVO : System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private RectangleF AreaFisicaTelaField;
        
        private RectangleF AreaPercentualField;
        
        private DadosAssociadosRegiao DadosConteudoAssociadoField;
        
        private string DescricaoField;
        
        private Size DimensaoTelaField;
        
        private int OrdemDesenhoField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public RectangleF AreaFisicaTela {
            get {
                return this.AreaFisicaTelaField;
            }
            set {
                this.AreaFisicaTelaField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public RectangleF AreaPercentual {
            get {
                return this.AreaPercentualField;
            }
            set {
                this.AreaPercentualField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public DadosAssociadosRegiao DadosConteudoAssociado {
            get {
                return this.DadosConteudoAssociadoField;
            }
            set {
                this.DadosConteudoAssociadoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Descricao {
            get {
                return this.DescricaoField;
            }
            set {
                this.DescricaoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Size DimensaoTela {
            get {
                return this.DimensaoTelaField;
            }
            set {
                this.DimensaoTelaField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int OrdemDesenho {
            get {
                return this.OrdemDesenhoField;
            }
            set {
                this.OrdemDesenhoField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RectangleF", Namespace="http://schemas.datacontract.org/2004/07/System.Drawing")]
    public struct RectangleF : System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private float heightField;
        
        private float widthField;
        
        private float xField;
        
        private float yField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public float height {
            get {
                return this.heightField;
            }
            set {
                this.heightField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public float width {
            get {
                return this.widthField;
            }
            set {
                this.widthField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public float x {
            get {
                return this.xField;
            }
            set {
                this.xField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public float y {
            get {
                return this.yField;
            }
            set {
                this.yField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DadosAssociadosRegiao", Namespace="http://schemas.datacontract.org/2004/07/Alnolor.MIT.Comuns.Implementation")]
    public class DadosAssociadosRegiao : System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private ConteudoCustomizado[] ConteudoCustomizadoField;
        
        private string DescricaoConteudoField;
        
        private int IdentificadorAreaField;
        
        private int SequencialConteudoField;
        
        private int TipoConteudoField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ConteudoCustomizado[] ConteudoCustomizado {
            get {
                return this.ConteudoCustomizadoField;
            }
            set {
                this.ConteudoCustomizadoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DescricaoConteudo {
            get {
                return this.DescricaoConteudoField;
            }
            set {
                this.DescricaoConteudoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int IdentificadorArea {
            get {
                return this.IdentificadorAreaField;
            }
            set {
                this.IdentificadorAreaField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int SequencialConteudo {
            get {
                return this.SequencialConteudoField;
            }
            set {
                this.SequencialConteudoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int TipoConteudo {
            get {
                return this.TipoConteudoField;
            }
            set {
                this.TipoConteudoField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ConteudoCustomizado", Namespace="http://schemas.datacontract.org/2004/07/Alnolor.MIT.Comuns.Implementation")]
    public class ConteudoCustomizado : System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private int CorFundoField;
        
        private int CorFundoAlternadoField;
        
        private int DepartamentoAssociadoField;
        
        private string DescricaoConteudoField;
        
        private int[] DiasSemanaField;
        
        private bool ExibeHistoricoSenhaField;
        
        private bool ExibePopUpField;
        
        private bool ExibePopupZonaUnicaField;
        
        private bool HabilitaExibicaoTipoEspecificoDeSenhaField;
        
        private int NrColunasHistoricoField;
        
        private bool OcultarHorarioHistoricoField;
        
        private bool OcultarTituloField;
        
        private OpcoesAgendamento OpcoesAgendamentoField;
        
        private int OrdemField;
        
        private string PrefixoTipoEspecificoSenhaField;
        
        private int SequencialConteudoField;
        
        private int TempoField;
        
        private int TipoConteudoField;
        
        private int TipoDeSenhaParaSerExibidoField;
        
        private int ZonaUnicaSelecionadaField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int CorFundo {
            get {
                return this.CorFundoField;
            }
            set {
                this.CorFundoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int CorFundoAlternado {
            get {
                return this.CorFundoAlternadoField;
            }
            set {
                this.CorFundoAlternadoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int DepartamentoAssociado {
            get {
                return this.DepartamentoAssociadoField;
            }
            set {
                this.DepartamentoAssociadoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DescricaoConteudo {
            get {
                return this.DescricaoConteudoField;
            }
            set {
                this.DescricaoConteudoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int[] DiasSemana {
            get {
                return this.DiasSemanaField;
            }
            set {
                this.DiasSemanaField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ExibeHistoricoSenha {
            get {
                return this.ExibeHistoricoSenhaField;
            }
            set {
                this.ExibeHistoricoSenhaField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ExibePopUp {
            get {
                return this.ExibePopUpField;
            }
            set {
                this.ExibePopUpField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ExibePopupZonaUnica {
            get {
                return this.ExibePopupZonaUnicaField;
            }
            set {
                this.ExibePopupZonaUnicaField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool HabilitaExibicaoTipoEspecificoDeSenha {
            get {
                return this.HabilitaExibicaoTipoEspecificoDeSenhaField;
            }
            set {
                this.HabilitaExibicaoTipoEspecificoDeSenhaField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int NrColunasHistorico {
            get {
                return this.NrColunasHistoricoField;
            }
            set {
                this.NrColunasHistoricoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool OcultarHorarioHistorico {
            get {
                return this.OcultarHorarioHistoricoField;
            }
            set {
                this.OcultarHorarioHistoricoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool OcultarTitulo {
            get {
                return this.OcultarTituloField;
            }
            set {
                this.OcultarTituloField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public OpcoesAgendamento OpcoesAgendamento {
            get {
                return this.OpcoesAgendamentoField;
            }
            set {
                this.OpcoesAgendamentoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Ordem {
            get {
                return this.OrdemField;
            }
            set {
                this.OrdemField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PrefixoTipoEspecificoSenha {
            get {
                return this.PrefixoTipoEspecificoSenhaField;
            }
            set {
                this.PrefixoTipoEspecificoSenhaField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int SequencialConteudo {
            get {
                return this.SequencialConteudoField;
            }
            set {
                this.SequencialConteudoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Tempo {
            get {
                return this.TempoField;
            }
            set {
                this.TempoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int TipoConteudo {
            get {
                return this.TipoConteudoField;
            }
            set {
                this.TipoConteudoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int TipoDeSenhaParaSerExibido {
            get {
                return this.TipoDeSenhaParaSerExibidoField;
            }
            set {
                this.TipoDeSenhaParaSerExibidoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ZonaUnicaSelecionada {
            get {
                return this.ZonaUnicaSelecionadaField;
            }
            set {
                this.ZonaUnicaSelecionadaField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ObtemListaLojasResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class ObtemListaLojasResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string[] ObtemListaLojasResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public bool JaCadastrado;
        
        public ObtemListaLojasResponse() {
        }
        
        public ObtemListaLojasResponse(string[] ObtemListaLojasResult, bool JaCadastrado) {
            this.ObtemListaLojasResult = ObtemListaLojasResult;
            this.JaCadastrado = JaCadastrado;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="PreCadastraMITPlayerLight", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class PreCadastraMITPlayerLightRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string sessao;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string IP;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string Versao;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public string Loja;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
        public int tipo;
        
        public PreCadastraMITPlayerLightRequest() {
        }
        
        public PreCadastraMITPlayerLightRequest(string sessao, string IP, string Versao, string Loja, int tipo) {
            this.sessao = sessao;
            this.IP = IP;
            this.Versao = Versao;
            this.Loja = Loja;
            this.tipo = tipo;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="PreCadastraMITPlayerLightResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class PreCadastraMITPlayerLightResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public bool PreCadastraMITPlayerLightResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int QtdLicencasRestantes;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string nomeMit;
        
        public PreCadastraMITPlayerLightResponse() {
        }
        
        public PreCadastraMITPlayerLightResponse(bool PreCadastraMITPlayerLightResult, int QtdLicencasRestantes, string nomeMit) {
            this.PreCadastraMITPlayerLightResult = PreCadastraMITPlayerLightResult;
            this.QtdLicencasRestantes = QtdLicencasRestantes;
            this.nomeMit = nomeMit;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="RetornaUrlMidia", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class RetornaUrlMidiaRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string sessao;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int sequencialConteudo;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public TipoConteudoLight tipoConteudo;
        
        public RetornaUrlMidiaRequest() {
        }
        
        public RetornaUrlMidiaRequest(string sessao, int sequencialConteudo, TipoConteudoLight tipoConteudo) {
            this.sessao = sessao;
            this.sequencialConteudo = sequencialConteudo;
            this.tipoConteudo = tipoConteudo;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="RetornaUrlMidiaResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class RetornaUrlMidiaResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string RetornaUrlMidiaResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int idArquivo;
        
        public RetornaUrlMidiaResponse() {
        }
        
        public RetornaUrlMidiaResponse(string RetornaUrlMidiaResult, int idArquivo) {
            this.RetornaUrlMidiaResult = RetornaUrlMidiaResult;
            this.idArquivo = idArquivo;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="RetornaUrlMidiaCastProV1", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class RetornaUrlMidiaCastProV1Request {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string sessao;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int sequencialConteudo;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public TipoConteudoLight tipoConteudo;
        
        public RetornaUrlMidiaCastProV1Request() {
        }
        
        public RetornaUrlMidiaCastProV1Request(string sessao, int sequencialConteudo, TipoConteudoLight tipoConteudo) {
            this.sessao = sessao;
            this.sequencialConteudo = sequencialConteudo;
            this.tipoConteudo = tipoConteudo;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="RetornaUrlMidiaCastProV1Response", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class RetornaUrlMidiaCastProV1Response {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string RetornaUrlMidiaCastProV1Result;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int idArquivo;
        
        public RetornaUrlMidiaCastProV1Response() {
        }
        
        public RetornaUrlMidiaCastProV1Response(string RetornaUrlMidiaCastProV1Result, int idArquivo) {
            this.RetornaUrlMidiaCastProV1Result = RetornaUrlMidiaCastProV1Result;
            this.idArquivo = idArquivo;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LicencasExcedidasResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class LicencasExcedidasResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public bool LicencasExcedidasResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int licencasAtivas;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int licencasDisponiveis;
        
        public LicencasExcedidasResponse() {
        }
        
        public LicencasExcedidasResponse(bool LicencasExcedidasResult, int licencasAtivas, int licencasDisponiveis) {
            this.LicencasExcedidasResult = LicencasExcedidasResult;
            this.licencasAtivas = licencasAtivas;
            this.licencasDisponiveis = licencasDisponiveis;
        }
    }
}
