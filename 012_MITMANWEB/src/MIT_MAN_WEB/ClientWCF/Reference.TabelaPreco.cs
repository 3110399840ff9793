namespace MIT_MAN_WEB.ClientWCF {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="TabelaPrecoVO", Namespace="http://schemas.datacontract.org/2004/07/Alnolor.MIT.Comuns.VO")]
    public class TabelaPrecoVO : PadraoVO {
        
        private int _AlinhamentoTextoField;
        
        private MIT_MAN_WEB.ClientWCF.EnumAlinhamentoTabela _AlinhamentoTituloField;
        
        private bool _AtivaColuna01Field;
        
        private bool _AtivaColuna02Field;
        
        private bool _AtivaColuna03Field;
        
        private bool _AtivaColuna04Field;
        
        private bool _AtivaDegradeTituloField;
        
        private bool _AtivaEfeitoDegradeField;
        
        private bool _AtivaEfeitoFadeInField;
        
        private bool _AtivaImagemFundoField;
        
        private bool _AtivaImagemTituloField;
        
        private bool _AtivaTituloField;
        
        private string _CodigoField;
        
        private MIT_MAN_WEB.ClientWCF.Color _CorCabecalhoField;
        
        private MIT_MAN_WEB.ClientWCF.Color _CorDestaqueField;
        
        private MIT_MAN_WEB.ClientWCF.Color _CorFundoCabecalhoField;
        
        private MIT_MAN_WEB.ClientWCF.Color _CorFundoLinhaAlternadaField;
        
        private MIT_MAN_WEB.ClientWCF.Color _CorFundoTituloField;
        
        private MIT_MAN_WEB.ClientWCF.Color _CorLinhaDegradeField;
        
        private MIT_MAN_WEB.ClientWCF.Color _CorPadraoField;
        
        private MIT_MAN_WEB.ClientWCF.Color _CorTextoAlternadoField;
        
        private MIT_MAN_WEB.ClientWCF.Color _CorTextoLinhaPrecoField;
        
        private MIT_MAN_WEB.ClientWCF.Color _CorTextoTituloField;
        
        private string _DescricaoField;
        
        private string _DescricaoColuna01Field;
        
        private string _DescricaoColuna02Field;
        
        private string _DescricaoColuna03Field;
        
        private string _DescricaoColuna04Field;
        
        private string _DescricaoCompostoField;
        
        private string _DescricaoTituloField;
        
        private bool _DestacaPromocaoField;
        
        private MIT_MAN_WEB.ClientWCF.FontStyle _EstiloFonteCabecalhoField;
        
        private MIT_MAN_WEB.ClientWCF.FontStyle _EstiloFontePrincipalField;
        
        private MIT_MAN_WEB.ClientWCF.FontStyle _EstiloFontePromocaoField;
        
        private MIT_MAN_WEB.ClientWCF.FontStyle _EstiloFonteTituloField;
        
        private bool _ExibePrecoPromocionalField;
        
        private string _FonteCabecalhoField;
        
        private string _FontePrincipalField;
        
        private string _FontePromocaoField;
        
        private string _FonteTituloField;
        
        private bool _HabilitaCabecalhoField;
        
        private int _IdArquivoField;
        
        private int _IdArquivoMITPWField;
        
        private int _IdArquivoTituloField;
        
        private string _ImagemFundoField;
        
        private string _ImagemFundoMITPWField;
        
        private string _ImagemTituloField;
        
        private MIT_MAN_WEB.ClientWCF.ItemVO[] _ItensTabelaField;
        
        private string _LegendaCodigoField;
        
        private string _LegendaDeField;
        
        private string _LegendaDescricaoField;

        private string _LegendaPorField;
        
        private string _LegendaPrecoField;
        
        private bool _ModoLegadoField;
        
        private int _NumeroColunasField;
        
        private int _NumeroLinhasField;
        
        private bool _OcultarCodigoField;
        
        private MIT_MAN_WEB.ClientWCF.Ordenacao _OrdenacaoField;
        
        private int _QtdeLinhasWField;
        
        private float _TamanhoFonteCabecalhoField;
        
        private float _TamanhoFontePrincipalField;
        
        private float _TamanhoFontePromocaoField;
        
        private float _TamanhoFonteTituloField;
        
        private int _TipoTabelaField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int _AlinhamentoTexto {
            get {
                return this._AlinhamentoTextoField;
            }
            set {
                this._AlinhamentoTextoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public MIT_MAN_WEB.ClientWCF.EnumAlinhamentoTabela _AlinhamentoTitulo {
            get {
                return this._AlinhamentoTituloField;
            }
            set {
                this._AlinhamentoTituloField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool _AtivaColuna01 {
            get {
                return this._AtivaColuna01Field;
            }
            set {
                this._AtivaColuna01Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool _AtivaColuna02 {
            get {
                return this._AtivaColuna02Field;
            }
            set {
                this._AtivaColuna02Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool _AtivaColuna03 {
            get {
                return this._AtivaColuna03Field;
            }
            set {
                this._AtivaColuna03Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool _AtivaColuna04 {
            get {
                return this._AtivaColuna04Field;
            }
            set {
                this._AtivaColuna04Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool _AtivaDegradeTitulo {
            get {
                return this._AtivaDegradeTituloField;
            }
            set {
                this._AtivaDegradeTituloField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool _AtivaEfeitoDegrade {
            get {
                return this._AtivaEfeitoDegradeField;
            }
            set {
                this._AtivaEfeitoDegradeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool _AtivaEfeitoFadeIn {
            get {
                return this._AtivaEfeitoFadeInField;
            }
            set {
                this._AtivaEfeitoFadeInField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool _AtivaImagemFundo {
            get {
                return this._AtivaImagemFundoField;
            }
            set {
                this._AtivaImagemFundoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool _AtivaImagemTitulo {
            get {
                return this._AtivaImagemTituloField;
            }
            set {
                this._AtivaImagemTituloField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool _AtivaTitulo {
            get {
                return this._AtivaTituloField;
            }
            set {
                this._AtivaTituloField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string _Codigo {
            get {
                return this._CodigoField;
            }
            set {
                this._CodigoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public MIT_MAN_WEB.ClientWCF.Color _CorCabecalho {
            get {
                return this._CorCabecalhoField;
            }
            set {
                this._CorCabecalhoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public MIT_MAN_WEB.ClientWCF.Color _CorDestaque {
            get {
                return this._CorDestaqueField;
            }
            set {
                this._CorDestaqueField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public MIT_MAN_WEB.ClientWCF.Color _CorFundoCabecalho {
            get {
                return this._CorFundoCabecalhoField;
            }
            set {
                this._CorFundoCabecalhoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public MIT_MAN_WEB.ClientWCF.Color _CorFundoLinhaAlternada {
            get {
                return this._CorFundoLinhaAlternadaField;
            }
            set {
                this._CorFundoLinhaAlternadaField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public MIT_MAN_WEB.ClientWCF.Color _CorFundoTitulo {
            get {
                return this._CorFundoTituloField;
            }
            set {
                this._CorFundoTituloField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public MIT_MAN_WEB.ClientWCF.Color _CorLinhaDegrade {
            get {
                return this._CorLinhaDegradeField;
            }
            set {
                this._CorLinhaDegradeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public MIT_MAN_WEB.ClientWCF.Color _CorPadrao {
            get {
                return this._CorPadraoField;
            }
            set {
                this._CorPadraoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public MIT_MAN_WEB.ClientWCF.Color _CorTextoAlternado {
            get {
                return this._CorTextoAlternadoField;
            }
            set {
                this._CorTextoAlternadoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public MIT_MAN_WEB.ClientWCF.Color _CorTextoLinhaPreco {
            get {
                return this._CorTextoLinhaPrecoField;
            }
            set {
                this._CorTextoLinhaPrecoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public MIT_MAN_WEB.ClientWCF.Color _CorTextoTitulo {
            get {
                return this._CorTextoTituloField;
            }
            set {
                this._CorTextoTituloField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string _Descricao {
            get {
                return this._DescricaoField;
            }
            set {
                this._DescricaoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string _DescricaoColuna01 {
            get {
                return this._DescricaoColuna01Field;
            }
            set {
                this._DescricaoColuna01Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string _DescricaoColuna02 {
            get {
                return this._DescricaoColuna02Field;
            }
            set {
                this._DescricaoColuna02Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string _DescricaoColuna03 {
            get {
                return this._DescricaoColuna03Field;
            }
            set {
                this._DescricaoColuna03Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string _DescricaoColuna04 {
            get {
                return this._DescricaoColuna04Field;
            }
            set {
                this._DescricaoColuna04Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string _DescricaoComposto {
            get {
                return this._DescricaoCompostoField;
            }
            set {
                this._DescricaoCompostoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string _DescricaoTitulo {
            get {
                return this._DescricaoTituloField;
            }
            set {
                this._DescricaoTituloField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool _DestacaPromocao {
            get {
                return this._DestacaPromocaoField;
            }
            set {
                this._DestacaPromocaoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public MIT_MAN_WEB.ClientWCF.FontStyle _EstiloFonteCabecalho {
            get {
                return this._EstiloFonteCabecalhoField;
            }
            set {
                this._EstiloFonteCabecalhoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public MIT_MAN_WEB.ClientWCF.FontStyle _EstiloFontePrincipal {
            get {
                return this._EstiloFontePrincipalField;
            }
            set {
                this._EstiloFontePrincipalField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public MIT_MAN_WEB.ClientWCF.FontStyle _EstiloFontePromocao {
            get {
                return this._EstiloFontePromocaoField;
            }
            set {
                this._EstiloFontePromocaoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public MIT_MAN_WEB.ClientWCF.FontStyle _EstiloFonteTitulo {
            get {
                return this._EstiloFonteTituloField;
            }
            set {
                this._EstiloFonteTituloField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool _ExibePrecoPromocional {
            get {
                return this._ExibePrecoPromocionalField;
            }
            set {
                this._ExibePrecoPromocionalField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string _FonteCabecalho {
            get {
                return this._FonteCabecalhoField;
            }
            set {
                this._FonteCabecalhoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string _FontePrincipal {
            get {
                return this._FontePrincipalField;
            }
            set {
                this._FontePrincipalField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string _FontePromocao {
            get {
                return this._FontePromocaoField;
            }
            set {
                this._FontePromocaoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string _FonteTitulo {
            get {
                return this._FonteTituloField;
            }
            set {
                this._FonteTituloField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool _HabilitaCabecalho {
            get {
                return this._HabilitaCabecalhoField;
            }
            set {
                this._HabilitaCabecalhoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int _IdArquivo {
            get {
                return this._IdArquivoField;
            }
            set {
                this._IdArquivoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int _IdArquivoMITPW {
            get {
                return this._IdArquivoMITPWField;
            }
            set {
                this._IdArquivoMITPWField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int _IdArquivoTitulo {
            get {
                return this._IdArquivoTituloField;
            }
            set {
                this._IdArquivoTituloField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string _ImagemFundo {
            get {
                return this._ImagemFundoField;
            }
            set {
                this._ImagemFundoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string _ImagemFundoMITPW {
            get {
                return this._ImagemFundoMITPWField;
            }
            set {
                this._ImagemFundoMITPWField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string _ImagemTitulo {
            get {
                return this._ImagemTituloField;
            }
            set {
                this._ImagemTituloField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public MIT_MAN_WEB.ClientWCF.ItemVO[] _ItensTabela {
            get {
                return this._ItensTabelaField;
            }
            set {
                this._ItensTabelaField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string _LegendaCodigo {
            get {
                return this._LegendaCodigoField;
            }
            set {
                this._LegendaCodigoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string _LegendaDe {
            get {
                return this._LegendaDeField;
            }
            set {
                this._LegendaDeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string _LegendaDescricao {
            get {
                return this._LegendaDescricaoField;
            }
            set {
                this._LegendaDescricaoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string _LegendaPor {
            get {
                return this._LegendaPorField;
            }
            set {
                this._LegendaPorField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string _LegendaPreco {
            get {
                return this._LegendaPrecoField;
            }
            set {
                this._LegendaPrecoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool _ModoLegado {
            get {
                return this._ModoLegadoField;
            }
            set {
                this._ModoLegadoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int _NumeroColunas {
            get {
                return this._NumeroColunasField;
            }
            set {
                this._NumeroColunasField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int _NumeroLinhas {
            get {
                return this._NumeroLinhasField;
            }
            set {
                this._NumeroLinhasField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool _OcultarCodigo {
            get {
                return this._OcultarCodigoField;
            }
            set {
                this._OcultarCodigoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public MIT_MAN_WEB.ClientWCF.Ordenacao _Ordenacao {
            get {
                return this._OrdenacaoField;
            }
            set {
                this._OrdenacaoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int _QtdeLinhasW {
            get {
                return this._QtdeLinhasWField;
            }
            set {
                this._QtdeLinhasWField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public float _TamanhoFonteCabecalho {
            get {
                return this._TamanhoFonteCabecalhoField;
            }
            set {
                this._TamanhoFonteCabecalhoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public float _TamanhoFontePrincipal {
            get {
                return this._TamanhoFontePrincipalField;
            }
            set {
                this._TamanhoFontePrincipalField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public float _TamanhoFontePromocao {
            get {
                return this._TamanhoFontePromocaoField;
            }
            set {
                this._TamanhoFontePromocaoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public float _TamanhoFonteTitulo {
            get {
                return this._TamanhoFonteTituloField;
            }
            set {
                this._TamanhoFonteTituloField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int _TipoTabela {
            get {
                return this._TipoTabelaField;
            }
            set {
                this._TipoTabelaField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="Color", Namespace="http://schemas.datacontract.org/2004/07/System.Drawing")]
    public struct Color : System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private short knownColorField;
        
        private string nameField;
        
        private short stateField;
        
        private long valueField;

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public short knownColor {
            get {
                return this.knownColorField;
            }
            set {
                this.knownColorField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public short state {
            get {
                return this.stateField;
            }
            set {
                this.stateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public long value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }

        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="Regiao.ConteudoCustomizado", Namespace="http://schemas.datacontract.org/2004/07/Alnolor.MIT.Comuns.GradeLight")]
    public class RegiaoConteudoCustomizado : object, System.Runtime.Serialization.IExtensibleDataObject {
        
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

        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="OpcoesAgendamento", Namespace="http://schemas.datacontract.org/2004/07/Alnolor.MIT.Comuns")]
    public class OpcoesAgendamento : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private long DataHoraInicioField;
        
        private long DataHoraTerminoField;
        
        private bool DesassociaConteudoField;
        
        private bool ExcluirConteudoField;
        
        private bool PossuiInicioDeterminadoField;
        
        private bool PossuiTerminoDeterminadoField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long DataHoraInicio {
            get {
                return this.DataHoraInicioField;
            }
            set {
                this.DataHoraInicioField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long DataHoraTermino {
            get {
                return this.DataHoraTerminoField;
            }
            set {
                this.DataHoraTerminoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool DesassociaConteudo {
            get {
                return this.DesassociaConteudoField;
            }
            set {
                this.DesassociaConteudoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ExcluirConteudo {
            get {
                return this.ExcluirConteudoField;
            }
            set {
                this.ExcluirConteudoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool PossuiInicioDeterminado {
            get {
                return this.PossuiInicioDeterminadoField;
            }
            set {
                this.PossuiInicioDeterminadoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool PossuiTerminoDeterminado {
            get {
                return this.PossuiTerminoDeterminadoField;
            }
            set {
                this.PossuiTerminoDeterminadoField = value;
            }
        }

        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="FilaAtendimentoMITDadosTO", Namespace="http://schemas.datacontract.org/2004/07/Alnolor.MIT.Comuns.TO")]
    public class FilaAtendimentoMITDadosTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private bool AtendimentoField;
        
        private System.DateTime DataAtendimentoMinimaField;
        
        private string HashField;
        
        private int PosFilaField;
        
        private string SenhaField;
        
        private EnumFilaAtendimentoMITStatus StatusField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Atendimento {
            get {
                return this.AtendimentoField;
            }
            set {
                this.AtendimentoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime DataAtendimentoMinima {
            get {
                return this.DataAtendimentoMinimaField;
            }
            set {
                this.DataAtendimentoMinimaField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Hash {
            get {
                return this.HashField;
            }
            set {
                this.HashField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PosFila {
            get {
                return this.PosFilaField;
            }
            set {
                this.PosFilaField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Senha {
            get {
                return this.SenhaField;
            }
            set {
                this.SenhaField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public EnumFilaAtendimentoMITStatus Status {
            get {
                return this.StatusField;
            }
            set {
                this.StatusField = value;
            }
        }

        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
    }
}
