namespace MIT_MAN_WEB.ClientWCF {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MitVO", Namespace="http://schemas.datacontract.org/2004/07/Alnolor.MIT.Comuns.VO")]
    public class MitVO : PadraoVO {
        
        private bool CfgAtualizadaField;
        
        private string CodigoField;
        
        private System.Nullable<int> CodigoDepartamentoField;
        
        private int CodigoDispositivoField;
        
        private int CodigoLojaField;
        
        private bool DesconsideraDatasProgramacaoField;
        
        private string DescricaoField;
        
        private string EnderecoIPField;
        
        private string EnderecoMacField;
        
        private int[] ListaBalancasAssociadasField;
        
        private MITListaDeMusicaVO[] ListaDeMusicasAssociadasField;
        
        private string NomeDeptoMitPlayerField;
        
        private bool PausaListaMusicaField;
        
        private PosicaoDisplayEnum PosicaoDisplayField;
        
        private ProgramacaoVO[] ProgramacaoField;
        
        private bool ReiniciarProgramacaoPosTerminoField;
        
        private TipoMITPlayer TipoField;
        
        private int UltimaSenhaField;
        
        private bool UsoPopupSenhaField;
        
        private bool UtilizaTecladoField;
        
        private string ValidacaoDeSegurancaField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool CfgAtualizada {
            get {
                return this.CfgAtualizadaField;
            }
            set {
                this.CfgAtualizadaField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Codigo {
            get {
                return this.CodigoField;
            }
            set {
                this.CodigoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> CodigoDepartamento {
            get {
                return this.CodigoDepartamentoField;
            }
            set {
                this.CodigoDepartamentoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int CodigoDispositivo {
            get {
                return this.CodigoDispositivoField;
            }
            set {
                this.CodigoDispositivoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int CodigoLoja {
            get {
                return this.CodigoLojaField;
            }
            set {
                this.CodigoLojaField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool DesconsideraDatasProgramacao {
            get {
                return this.DesconsideraDatasProgramacaoField;
            }
            set {
                this.DesconsideraDatasProgramacaoField = value;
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
        public string EnderecoIP {
            get {
                return this.EnderecoIPField;
            }
            set {
                this.EnderecoIPField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EnderecoMac {
            get {
                return this.EnderecoMacField;
            }
            set {
                this.EnderecoMacField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int[] ListaBalancasAssociadas {
            get {
                return this.ListaBalancasAssociadasField;
            }
            set {
                this.ListaBalancasAssociadasField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public MITListaDeMusicaVO[] ListaDeMusicasAssociadas {
            get {
                return this.ListaDeMusicasAssociadasField;
            }
            set {
                this.ListaDeMusicasAssociadasField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NomeDeptoMitPlayer {
            get {
                return this.NomeDeptoMitPlayerField;
            }
            set {
                this.NomeDeptoMitPlayerField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool PausaListaMusica {
            get {
                return this.PausaListaMusicaField;
            }
            set {
                this.PausaListaMusicaField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public PosicaoDisplayEnum PosicaoDisplay {
            get {
                return this.PosicaoDisplayField;
            }
            set {
                this.PosicaoDisplayField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ProgramacaoVO[] Programacao {
            get {
                return this.ProgramacaoField;
            }
            set {
                this.ProgramacaoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ReiniciarProgramacaoPosTermino {
            get {
                return this.ReiniciarProgramacaoPosTerminoField;
            }
            set {
                this.ReiniciarProgramacaoPosTerminoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TipoMITPlayer Tipo {
            get {
                return this.TipoField;
            }
            set {
                this.TipoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int UltimaSenha {
            get {
                return this.UltimaSenhaField;
            }
            set {
                this.UltimaSenhaField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool UsoPopupSenha {
            get {
                return this.UsoPopupSenhaField;
            }
            set {
                this.UsoPopupSenhaField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool UtilizaTeclado {
            get {
                return this.UtilizaTecladoField;
            }
            set {
                this.UtilizaTecladoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ValidacaoDeSeguranca {
            get {
                return this.ValidacaoDeSegurancaField;
            }
            set {
                this.ValidacaoDeSegurancaField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MITListaDeMusicaVO", Namespace="http://schemas.datacontract.org/2004/07/Alnolor.MIT.Comuns.VO")]
    public class MITListaDeMusicaVO : PadraoVO {
        
        private int CodigoListaField;
        
        private int CodigoMITPlayerField;
        
        private string DescricaoField;
        
        private int DuracaoField;
        
        private int OrdemField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int CodigoLista {
            get {
                return this.CodigoListaField;
            }
            set {
                this.CodigoListaField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int CodigoMITPlayer {
            get {
                return this.CodigoMITPlayerField;
            }
            set {
                this.CodigoMITPlayerField = value;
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
        public int Duracao {
            get {
                return this.DuracaoField;
            }
            set {
                this.DuracaoField = value;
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
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ProgramacaoVO", Namespace="http://schemas.datacontract.org/2004/07/Alnolor.MIT.Comuns.VO")]
    public class ProgramacaoVO : PadraoVO {
        
        private System.Nullable<int> CodigoDepartamentoField;
        
        private int CodigoDispositivoMITField;
        
        private System.DateTime DataFimField;
        
        private System.DateTime DataInicioField;
        
        private string DiasSemanaField;
        
        private GradeVO GradeField;
        
        private int MITField;
        
        private string MensagemField;
        
        private bool PossuiDataFimField;
        
        private int SequenciaField;
        
        private int TempoExibicaoSenhaField;
        
        private VelocidadeNoticiaEnum VelocidadeNoticiaField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> CodigoDepartamento {
            get {
                return this.CodigoDepartamentoField;
            }
            set {
                this.CodigoDepartamentoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int CodigoDispositivoMIT {
            get {
                return this.CodigoDispositivoMITField;
            }
            set {
                this.CodigoDispositivoMITField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime DataFim {
            get {
                return this.DataFimField;
            }
            set {
                this.DataFimField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime DataInicio {
            get {
                return this.DataInicioField;
            }
            set {
                this.DataInicioField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DiasSemana {
            get {
                return this.DiasSemanaField;
            }
            set {
                this.DiasSemanaField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public GradeVO Grade {
            get {
                return this.GradeField;
            }
            set {
                this.GradeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int MIT {
            get {
                return this.MITField;
            }
            set {
                this.MITField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Mensagem {
            get {
                return this.MensagemField;
            }
            set {
                this.MensagemField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool PossuiDataFim {
            get {
                return this.PossuiDataFimField;
            }
            set {
                this.PossuiDataFimField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Sequencia {
            get {
                return this.SequenciaField;
            }
            set {
                this.SequenciaField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int TempoExibicaoSenha {
            get {
                return this.TempoExibicaoSenhaField;
            }
            set {
                this.TempoExibicaoSenhaField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public VelocidadeNoticiaEnum VelocidadeNoticia {
            get {
                return this.VelocidadeNoticiaField;
            }
            set {
                this.VelocidadeNoticiaField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GradeVO", Namespace="http://schemas.datacontract.org/2004/07/Alnolor.MIT.Comuns.VO")]
    public class GradeVO : PadraoVO {
        
        private ConteudoVO[] ConteudoField;
        
        private string DescricaoField;
        
        private ModeloGrade ModeloField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ConteudoVO[] Conteudo {
            get {
                return this.ConteudoField;
            }
            set {
                this.ConteudoField = value;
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
        public ModeloGrade Modelo {
            get {
                return this.ModeloField;
            }
            set {
                this.ModeloField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ConteudoVO", Namespace="http://schemas.datacontract.org/2004/07/Alnolor.MIT.Comuns.VO")]
    public class ConteudoVO : PadraoVO {
        
        private ConteudoWebVO ConteudoWebField;
        
        private System.DateTime DataFinalApresentacaoField;
        
        private System.DateTime DataInicioApresentacaoField;
        
        private int GradeField;
        
        private MidiaVO MidiaField;
        
        private NoticiaVO NoticiaField;
        
        private int OrdemField;
        
        private TabelaPrecoVO TabelaPrecoField;
        
        private int TempoApresentacaoField;
        
        private TipoConteudo TipoField;
        
        private bool UtilizaControleExibicaoField;
        
        private int ZonaField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ConteudoWebVO ConteudoWeb {
            get {
                return this.ConteudoWebField;
            }
            set {
                this.ConteudoWebField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime DataFinalApresentacao {
            get {
                return this.DataFinalApresentacaoField;
            }
            set {
                this.DataFinalApresentacaoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime DataInicioApresentacao {
            get {
                return this.DataInicioApresentacaoField;
            }
            set {
                this.DataInicioApresentacaoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Grade {
            get {
                return this.GradeField;
            }
            set {
                this.GradeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public MidiaVO Midia {
            get {
                return this.MidiaField;
            }
            set {
                this.MidiaField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public NoticiaVO Noticia {
            get {
                return this.NoticiaField;
            }
            set {
                this.NoticiaField = value;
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
        public TabelaPrecoVO TabelaPreco {
            get {
                return this.TabelaPrecoField;
            }
            set {
                this.TabelaPrecoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int TempoApresentacao {
            get {
                return this.TempoApresentacaoField;
            }
            set {
                this.TempoApresentacaoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TipoConteudo Tipo {
            get {
                return this.TipoField;
            }
            set {
                this.TipoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool UtilizaControleExibicao {
            get {
                return this.UtilizaControleExibicaoField;
            }
            set {
                this.UtilizaControleExibicaoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Zona {
            get {
                return this.ZonaField;
            }
            set {
                this.ZonaField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ConteudoWebVO", Namespace="http://schemas.datacontract.org/2004/07/Alnolor.MIT.Comuns.VO")]
    public class ConteudoWebVO : PadraoVO {
        
        private string ArquivoPrincipalField;
        
        private string CodigoField;
        
        private string DescricaoField;
        
        private int IdArquivoField;
        
        private string LinkField;
        
        private string LocalField;
        
        private TipoConteudoWebEnum TipoField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ArquivoPrincipal {
            get {
                return this.ArquivoPrincipalField;
            }
            set {
                this.ArquivoPrincipalField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Codigo {
            get {
                return this.CodigoField;
            }
            set {
                this.CodigoField = value;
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
        public int IdArquivo {
            get {
                return this.IdArquivoField;
            }
            set {
                this.IdArquivoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Link {
            get {
                return this.LinkField;
            }
            set {
                this.LinkField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Local {
            get {
                return this.LocalField;
            }
            set {
                this.LocalField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TipoConteudoWebEnum Tipo {
            get {
                return this.TipoField;
            }
            set {
                this.TipoField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MidiaVO", Namespace="http://schemas.datacontract.org/2004/07/Alnolor.MIT.Comuns.VO")]
    public class MidiaVO : PadraoVO {
        
        private byte[] ArquivoParaMitMobileField;
        
        private string DescricaoField;
        
        private int DuracaoField;
        
        private int IdArquivoField;
        
        private string LocalField;
        
        private int OrdemField;
        
        private TipoMidia TipoField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] ArquivoParaMitMobile {
            get {
                return this.ArquivoParaMitMobileField;
            }
            set {
                this.ArquivoParaMitMobileField = value;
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
        public int Duracao {
            get {
                return this.DuracaoField;
            }
            set {
                this.DuracaoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int IdArquivo {
            get {
                return this.IdArquivoField;
            }
            set {
                this.IdArquivoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Local {
            get {
                return this.LocalField;
            }
            set {
                this.LocalField = value;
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
        public TipoMidia Tipo {
            get {
                return this.TipoField;
            }
            set {
                this.TipoField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="NoticiaVO", Namespace="http://schemas.datacontract.org/2004/07/Alnolor.MIT.Comuns.VO")]
    public class NoticiaVO : PadraoVO {
        
        private string EnderecoRSSField;
        
        private string FiltroField;
        
        private System.Nullable<int> IdArquivoField;
        
        private string ImagemFundoField;
        
        private int IntervaloAtualizacaoRSSField;
        
        private string PaginaCodigoField;
        
        private string TextoField;
        
        private TipoNoticia TipoNoticiaField;
        
        private string TituloField;
        
        private VelocidadeNoticiaEnum VelocidadeField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EnderecoRSS {
            get {
                return this.EnderecoRSSField;
            }
            set {
                this.EnderecoRSSField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Filtro {
            get {
                return this.FiltroField;
            }
            set {
                this.FiltroField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> IdArquivo {
            get {
                return this.IdArquivoField;
            }
            set {
                this.IdArquivoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ImagemFundo {
            get {
                return this.ImagemFundoField;
            }
            set {
                this.ImagemFundoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int IntervaloAtualizacaoRSS {
            get {
                return this.IntervaloAtualizacaoRSSField;
            }
            set {
                this.IntervaloAtualizacaoRSSField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PaginaCodigo {
            get {
                return this.PaginaCodigoField;
            }
            set {
                this.PaginaCodigoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Texto {
            get {
                return this.TextoField;
            }
            set {
                this.TextoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TipoNoticia TipoNoticia {
            get {
                return this.TipoNoticiaField;
            }
            set {
                this.TipoNoticiaField = value;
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
        public VelocidadeNoticiaEnum Velocidade {
            get {
                return this.VelocidadeField;
            }
            set {
                this.VelocidadeField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Regiao.DadosAssociadosRegiao", Namespace="http://schemas.datacontract.org/2004/07/Alnolor.MIT.Comuns.GradeLight")]
    public class RegiaoDadosAssociadosRegiao : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private RegiaoConteudoCustomizado[] ConteudoCustomizadoField;
        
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
        public RegiaoConteudoCustomizado[] ConteudoCustomizado {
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TipoConteudo", Namespace="http://schemas.datacontract.org/2004/07/Alnolor.MIT.Comuns.Enumerates")]
    public enum TipoConteudo : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MidiaImagem = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MidiaVideo = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TabelaPreco = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoticiaLocalTelaCheia = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoticiaLocalRodape = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoticiaRSSTelaCheia = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoticiaRSSRodape = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ConteudoWEBLink = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ConteudoWEBLocal = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoticiaPrevisaoTempo = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MidiaListaMusica = 11,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Selecionado = 12,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TipoConteudoWebEnum", Namespace="http://schemas.datacontract.org/2004/07/Alnolor.MIT.Comuns.Enumerates")]
    public enum TipoConteudoWebEnum : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Local = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Link = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TipoMidia", Namespace="http://schemas.datacontract.org/2004/07/Alnolor.MIT.Comuns.Enumerates")]
    public enum TipoMidia : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Imagem = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Video = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Musica = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ListaDeMusica = 3,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TipoNoticia", Namespace="http://schemas.datacontract.org/2004/07/Alnolor.MIT.Comuns.Enumerates")]
    public enum TipoNoticia : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LocalTelaCheia = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LocalRodape = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RSSTelaCheia = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RSSRodape = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RSSPrevisaoDoTempo = 4,
    }
}
