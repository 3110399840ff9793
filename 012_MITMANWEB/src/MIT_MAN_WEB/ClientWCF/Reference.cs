namespace MIT_MAN_WEB.ClientWCF {
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MitCastProVO", Namespace="http://schemas.datacontract.org/2004/07/Alnolor.MIT.Comuns.VO")]
    public partial class MitCastProVO : PadraoVO {
        
        private string CodigoField;
        
        private System.Nullable<int> CodigoDepartamentoField;
        
        private int CodigoLojaField;
        
        private System.DateTime DataField;
        
        private System.DateTime DataUltimaAtualizacaoField;
        
        private System.Nullable<System.DateTime> DataUltimaRequisicaoField;
        
        private bool DesconsideraDatasProgramacaoField;
        
        private string DescricaoField;
        
        private string EnderecoIPField;
        
        private string EnderecoMACField;
        
        private string HistoricoSenhaField;
        
        private int[] ListaBalancasAssociadasField;
        
        private string NomeDepartamentoField;
        
        private bool PausaListaMusicaField;
        
        private PosicaoDisplayEnum PosicaoDisplayField;
        
        private ProgramacaoMITCastProVO[] ProgramacaoField;
        
        private bool ReiniciarProgramacaoPosTerminoField;
        
        private string UltimaSenhaNormalField;
        
        private string UltimaSenhaPreferencialField;
        
        private string UltimaSenhaPreferencialMaisField;
        
        private string UltimoHashSalvoField;
        
        private bool UsoPopupSenhaField;
        
        private bool UtilizaPopUpSenhaZonaUnicaField;
        
        private bool UtilizaTecladoField;
        
        private string VersaoField;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Codigo {
            get {
                return this.CodigoField;
            }
            set {
                this.CodigoField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> CodigoDepartamento {
            get {
                return this.CodigoDepartamentoField;
            }
            set {
                this.CodigoDepartamentoField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int CodigoLoja {
            get {
                return this.CodigoLojaField;
            }
            set {
                this.CodigoLojaField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime Data {
            get {
                return this.DataField;
            }
            set {
                this.DataField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime DataUltimaAtualizacao {
            get {
                return this.DataUltimaAtualizacaoField;
            }
            set {
                this.DataUltimaAtualizacaoField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> DataUltimaRequisicao {
            get {
                return this.DataUltimaRequisicaoField;
            }
            set {
                this.DataUltimaRequisicaoField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool DesconsideraDatasProgramacao {
            get {
                return this.DesconsideraDatasProgramacaoField;
            }
            set {
                this.DesconsideraDatasProgramacaoField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Descricao {
            get {
                return this.DescricaoField;
            }
            set {
                this.DescricaoField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EnderecoIP {
            get {
                return this.EnderecoIPField;
            }
            set {
                this.EnderecoIPField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EnderecoMAC {
            get {
                return this.EnderecoMACField;
            }
            set {
                this.EnderecoMACField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string HistoricoSenha {
            get {
                return this.HistoricoSenhaField;
            }
            set {
                this.HistoricoSenhaField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int[] ListaBalancasAssociadas {
            get {
                return this.ListaBalancasAssociadasField;
            }
            set {
                this.ListaBalancasAssociadasField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NomeDepartamento {
            get {
                return this.NomeDepartamentoField;
            }
            set {
                this.NomeDepartamentoField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool PausaListaMusica {
            get {
                return this.PausaListaMusicaField;
            }
            set {
                this.PausaListaMusicaField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public PosicaoDisplayEnum PosicaoDisplay {
            get {
                return this.PosicaoDisplayField;
            }
            set {
                this.PosicaoDisplayField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ProgramacaoMITCastProVO[] Programacao {
            get {
                return this.ProgramacaoField;
            }
            set {
                this.ProgramacaoField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ReiniciarProgramacaoPosTermino {
            get {
                return this.ReiniciarProgramacaoPosTerminoField;
            }
            set {
                this.ReiniciarProgramacaoPosTerminoField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UltimaSenhaNormal {
            get {
                return this.UltimaSenhaNormalField;
            }
            set {
                this.UltimaSenhaNormalField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UltimaSenhaPreferencial {
            get {
                return this.UltimaSenhaPreferencialField;
            }
            set {
                this.UltimaSenhaPreferencialField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UltimaSenhaPreferencialMais {
            get {
                return this.UltimaSenhaPreferencialMaisField;
            }
            set {
                this.UltimaSenhaPreferencialMaisField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UltimoHashSalvo {
            get {
                return this.UltimoHashSalvoField;
            }
            set {
                this.UltimoHashSalvoField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool UsoPopupSenha {
            get {
                return this.UsoPopupSenhaField;
            }
            set {
                this.UsoPopupSenhaField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool UtilizaPopUpSenhaZonaUnica {
            get {
                return this.UtilizaPopUpSenhaZonaUnicaField;
            }
            set {
                this.UtilizaPopUpSenhaZonaUnicaField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool UtilizaTeclado {
            get {
                return this.UtilizaTecladoField;
            }
            set {
                this.UtilizaTecladoField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Versao {
            get {
                return this.VersaoField;
            }
            set {
                this.VersaoField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ProgramacaoMITCastProVO", Namespace="http://schemas.datacontract.org/2004/07/Alnolor.MIT.Comuns.VO")]
    public partial class ProgramacaoMITCastProVO : PadraoVO {
        
        private System.Nullable<int> CodigoDepartamentoField;
        
        private int CodigoDispositivoMITField;
        
        private System.DateTime DataFimField;
        
        private System.DateTime DataInicioField;
        
        private string DiasSemanaField;
        
        private GradeCastProVO GradeField;
        
        private int MITCastProField;
        
        private string MensagemField;
        
        private bool PossuiDataFimField;
        
        private int SequenciaField;
        
        private int TempoExibicaoSenhaField;
        
        private VelocidadeNoticiaEnum VelocidadeNoticiaField;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> CodigoDepartamento {
            get {
                return this.CodigoDepartamentoField;
            }
            set {
                this.CodigoDepartamentoField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int CodigoDispositivoMIT {
            get {
                return this.CodigoDispositivoMITField;
            }
            set {
                this.CodigoDispositivoMITField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime DataFim {
            get {
                return this.DataFimField;
            }
            set {
                this.DataFimField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime DataInicio {
            get {
                return this.DataInicioField;
            }
            set {
                this.DataInicioField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DiasSemana {
            get {
                return this.DiasSemanaField;
            }
            set {
                this.DiasSemanaField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public GradeCastProVO Grade {
            get {
                return this.GradeField;
            }
            set {
                this.GradeField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int MITCastPro {
            get {
                return this.MITCastProField;
            }
            set {
                this.MITCastProField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Mensagem {
            get {
                return this.MensagemField;
            }
            set {
                this.MensagemField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool PossuiDataFim {
            get {
                return this.PossuiDataFimField;
            }
            set {
                this.PossuiDataFimField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Sequencia {
            get {
                return this.SequenciaField;
            }
            set {
                this.SequenciaField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int TempoExibicaoSenha {
            get {
                return this.TempoExibicaoSenhaField;
            }
            set {
                this.TempoExibicaoSenhaField = value;
            }
        }
        
        /// <remarks/>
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
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GradeCastProVO", Namespace="http://schemas.datacontract.org/2004/07/Alnolor.MIT.Comuns.VO")]
    public partial class GradeCastProVO : PadraoVO {
        
        private string DadosConfiguracaoField;
        
        private System.DateTime DataField;
        
        private string DescricaoField;
        
        private ModeloGrade ModeloField;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DadosConfiguracao {
            get {
                return this.DadosConfiguracaoField;
            }
            set {
                this.DadosConfiguracaoField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime Data {
            get {
                return this.DataField;
            }
            set {
                this.DataField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Descricao {
            get {
                return this.DescricaoField;
            }
            set {
                this.DescricaoField = value;
            }
        }
        
        /// <remarks/>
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
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TotemSenhaVO", Namespace="http://schemas.datacontract.org/2004/07/Alnolor.MIT.Comuns.VO")]
    public partial class TotemSenhaVO : PadraoVO {
        
        private string CodigoField;
        
        private string DescricaoField;
        
        private bool ExibeSetaField;
        
        private GridTotemVO GridTotemField;
        
        private string GuidField;
        
        private System.Nullable<int> IdGridField;
        
        private string IpField;
        
        private bool MultiDepartamentoField;
        
        private EnumSistemaOperacional SistemaOperacionalField;
        
        private string VersaoField;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Codigo {
            get {
                return this.CodigoField;
            }
            set {
                this.CodigoField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Descricao {
            get {
                return this.DescricaoField;
            }
            set {
                this.DescricaoField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ExibeSeta {
            get {
                return this.ExibeSetaField;
            }
            set {
                this.ExibeSetaField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public GridTotemVO GridTotem {
            get {
                return this.GridTotemField;
            }
            set {
                this.GridTotemField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Guid {
            get {
                return this.GuidField;
            }
            set {
                this.GuidField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> IdGrid {
            get {
                return this.IdGridField;
            }
            set {
                this.IdGridField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Ip {
            get {
                return this.IpField;
            }
            set {
                this.IpField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool MultiDepartamento {
            get {
                return this.MultiDepartamentoField;
            }
            set {
                this.MultiDepartamentoField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public EnumSistemaOperacional SistemaOperacional {
            get {
                return this.SistemaOperacionalField;
            }
            set {
                this.SistemaOperacionalField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Versao {
            get {
                return this.VersaoField;
            }
            set {
                this.VersaoField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GridTotemVO", Namespace="http://schemas.datacontract.org/2004/07/Alnolor.MIT.Comuns.VO")]
    public partial class GridTotemVO : PadraoVO {
        
        private ConteudoTotemVO[] ConteudosField;
        
        private ModeloGrade ModeloField;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ConteudoTotemVO[] Conteudos {
            get {
                return this.ConteudosField;
            }
            set {
                this.ConteudosField = value;
            }
        }
        
        /// <remarks/>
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
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ConteudoTotemVO", Namespace="http://schemas.datacontract.org/2004/07/Alnolor.MIT.Comuns.VO")]
    public partial class ConteudoTotemVO : PadraoVO {
        
        private string ConteudoCustomizadoField;
        
        private GridTotemVO GridTotemField;
        
        private int IdGridField;
        
        private System.Nullable<int> IdMidiaField;
        
        private int IdZonaField;
        
        private string NomeMidiaField;
        
        private int OrdemField;
        
        private int TempoApresentacaoField;
        
        private TipoConteudoLight TipoConteudoField;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ConteudoCustomizado {
            get {
                return this.ConteudoCustomizadoField;
            }
            set {
                this.ConteudoCustomizadoField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public GridTotemVO GridTotem {
            get {
                return this.GridTotemField;
            }
            set {
                this.GridTotemField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int IdGrid {
            get {
                return this.IdGridField;
            }
            set {
                this.IdGridField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> IdMidia {
            get {
                return this.IdMidiaField;
            }
            set {
                this.IdMidiaField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int IdZona {
            get {
                return this.IdZonaField;
            }
            set {
                this.IdZonaField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NomeMidia {
            get {
                return this.NomeMidiaField;
            }
            set {
                this.NomeMidiaField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Ordem {
            get {
                return this.OrdemField;
            }
            set {
                this.OrdemField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int TempoApresentacao {
            get {
                return this.TempoApresentacaoField;
            }
            set {
                this.TempoApresentacaoField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TipoConteudoLight TipoConteudo {
            get {
                return this.TipoConteudoField;
            }
            set {
                this.TipoConteudoField = value;
            }
        }
    }
}
