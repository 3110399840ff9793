namespace MIT_MAN_WEB.ClientWCF {
    using System.Diagnostics;
    using System.Runtime.Serialization;
    using System;
    using System.Collections.Generic;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="PadraoVO", Namespace="http://schemas.datacontract.org/2004/07/Alnolor.MIT.Comuns.VO")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ItemVO))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DepartamentoVO))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MitPlayerLightVO))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ControleSenhasVO))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ListaSenhaVO))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(RetornaSenhaTotemTO))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MitCastProVO))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ProgramacaoMITCastProVO))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(GradeCastProVO))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TotemSenhaVO))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(GridTotemVO))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ConteudoTotemVO))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TabelaPrecoVO))]
    public class PadraoVO : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        private System.DateTime _DataField;

        private int _SequencialField;

        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.DateTime _Data {
            get {
                return this._DataField;
            }
            set {
                this._DataField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int _Sequencial {
            get {
                return this._SequencialField;
            }
            set {
                this._SequencialField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ItemVO", Namespace="http://schemas.datacontract.org/2004/07/Alnolor.MIT.Comuns.VO")]
    public class ItemVO : PadraoVO {
        
        private string CodigoField;
        
        private int ColunaExibicaoItemPrincipalField;
        
        private DepartamentoVO DepartamentoField;
        
        private string DescricaoField;
        
        private int ItemColuna01Field;
        
        private int ItemColuna02Field;
        
        private int ItemColuna03Field;
        
        private int ItemColuna04Field;
        
        private bool ItemCompostoField;
        
        private int OrdemField;
        
        private float PrecoField;
        
        private float PrecoPromocaoField;
        
        private bool PromocaoField;
        
        private bool ValorEmPromocaoInformadoNoItemField;
        
        private System.Collections.Generic.Dictionary<int, MIT_MAN_WEB.ClientWCF.ItemVO> itensFilhosCompostosField;
        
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
        public int ColunaExibicaoItemPrincipal {
            get {
                return this.ColunaExibicaoItemPrincipalField;
            }
            set {
                this.ColunaExibicaoItemPrincipalField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public DepartamentoVO Departamento {
            get {
                return this.DepartamentoField;
            }
            set {
                this.DepartamentoField = value;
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
        public int ItemColuna01 {
            get {
                return this.ItemColuna01Field;
            }
            set {
                this.ItemColuna01Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ItemColuna02 {
            get {
                return this.ItemColuna02Field;
            }
            set {
                this.ItemColuna02Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ItemColuna03 {
            get {
                return this.ItemColuna03Field;
            }
            set {
                this.ItemColuna03Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ItemColuna04 {
            get {
                return this.ItemColuna04Field;
            }
            set {
                this.ItemColuna04Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ItemComposto {
            get {
                return this.ItemCompostoField;
            }
            set {
                this.ItemCompostoField = value;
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
        public float Preco {
            get {
                return this.PrecoField;
            }
            set {
                this.PrecoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public float PrecoPromocao {
            get {
                return this.PrecoPromocaoField;
            }
            set {
                this.PrecoPromocaoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Promocao {
            get {
                return this.PromocaoField;
            }
            set {
                this.PromocaoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ValorEmPromocaoInformadoNoItem {
            get {
                return this.ValorEmPromocaoInformadoNoItemField;
            }
            set {
                this.ValorEmPromocaoInformadoNoItemField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.Dictionary<int, ItemVO> itensFilhosCompostos {
            get {
                return this.itensFilhosCompostosField;
            }
            set {
                this.itensFilhosCompostosField = value;
            }
        }
    }


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="DepartamentoVO", Namespace="http://schemas.datacontract.org/2004/07/Alnolor.MIT.Comuns.VO")]
    public class DepartamentoVO : PadraoVO {
        
        private string CodigoField;
        
        private bool ExibeEnderecoField;
        
        private bool ExibeSenhaDisplayConsumidorField;
        
        private string LegendaBalancaField;
        
        private string LegendaTecladoField;

        private System.Nullable<int> MidiaVinculadaField;
        
        private string NomeField;
        
        private bool PiscaDeptoField;
        
        private bool PiscaSenhaField;
        
        private int TempoExibirSenhaField;
        
        private System.Nullable<int> TempoMinimoPreferencialField;
        
        private string UltimaSenhaGeradaField;
        
        private string UltimaSenhaNormalField;
        
        private string UltimaSenhaPreferencialField;
        
        private string UltimaSenhaPreferencialMaisField;
        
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
        public bool ExibeEndereco {
            get {
                return this.ExibeEnderecoField;
            }
            set {
                this.ExibeEnderecoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ExibeSenhaDisplayConsumidor {
            get {
                return this.ExibeSenhaDisplayConsumidorField;
            }
            set {
                this.ExibeSenhaDisplayConsumidorField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LegendaBalanca {
            get {
                return this.LegendaBalancaField;
            }
            set {
                this.LegendaBalancaField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LegendaTeclado {
            get {
                return this.LegendaTecladoField;
            }
            set {
                this.LegendaTecladoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> MidiaVinculada {
            get {
                return this.MidiaVinculadaField;
            }
            set {
                this.MidiaVinculadaField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Nome {
            get {
                return this.NomeField;
            }
            set {
                this.NomeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool PiscaDepto {
            get {
                return this.PiscaDeptoField;
            }
            set {
                this.PiscaDeptoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool PiscaSenha {
            get {
                return this.PiscaSenhaField;
            }
            set {
                this.PiscaSenhaField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int TempoExibirSenha {
            get {
                return this.TempoExibirSenhaField;
            }
            set {
                this.TempoExibirSenhaField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> TempoMinimoPreferencial {
            get {
                return this.TempoMinimoPreferencialField;
            }
            set {
                this.TempoMinimoPreferencialField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UltimaSenhaGerada {
            get {
                return this.UltimaSenhaGeradaField;
            }
            set {
                this.UltimaSenhaGeradaField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UltimaSenhaNormal {
            get {
                return this.UltimaSenhaNormalField;
            }
            set {
                this.UltimaSenhaNormalField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UltimaSenhaPreferencial {
            get {
                return this.UltimaSenhaPreferencialField;
            }
            set {
                this.UltimaSenhaPreferencialField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UltimaSenhaPreferencialMais {
            get {
                return this.UltimaSenhaPreferencialMaisField;
            }
            set {
                this.UltimaSenhaPreferencialMaisField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="MitPlayerLightVO", Namespace="http://schemas.datacontract.org/2004/07/Alnolor.MIT.Comuns.VO")]
    public class MitPlayerLightVO : PadraoVO {
        
        private string CodigoField;

        private System.Nullable<int> CodigoDepartamentoField;
        
        private int CodigoDispositivoField;
        
        private int CodigoLojaField;
        
        private string ConteudoEditavelEspelhamentoField;
        
        private string DadosConfiguracaoModeloField;
        
        private RegiaoConteudoCustomizado[] DadosSenhaField;
        
        private string DescricaoField;
        
        private string EnderecoIPField;
        
        private string EnderecoMACField;
        
        private bool EspelhaMITPlayerField;
        
        private int EstadoField;

        private string HistoricoSenhaField;
        
        private string ImagemSemConexaoField;
        
        private int[] ListaBalancasAssociadasField;
        
        private bool MITFazUsoDeSenhaField;

        private System.Nullable<int> MITPlayerBaseField;
        
        private int ModeloField;
        
        private bool ModeloPossuiSenhaField;
        
        private string NomeDeptoMitPlayerField;
        
        private bool OcultarTituloTecladoBalancaField;
        
        private int PopUpSenhaZonaUnicaField;
        
        private PosicaoDisplayEnum PosicaoDisplayField;
        
        private EnumTipoMITLight TipoMITLightField;
        
        private System.DateTime UltimaRequisicaoField;
        
        private string UltimaSenhaNormalField;
        
        private string UltimaSenhaPreferencialField;
        
        private string UltimaSenhaPreferencialMaisField;
        
        private bool UtilizaPopUpSenhaField;
        
        private bool UtilizaPopUpSenhaZonaUnicaField;
        
        private bool UtilizaTecladoField;
        
        private string ValidacaoDeSegurancaField;
        
        private string VersaoField;
        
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
        public string ConteudoEditavelEspelhamento {
            get {
                return this.ConteudoEditavelEspelhamentoField;
            }
            set {
                this.ConteudoEditavelEspelhamentoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DadosConfiguracaoModelo {
            get {
                return this.DadosConfiguracaoModeloField;
            }
            set {
                this.DadosConfiguracaoModeloField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public RegiaoConteudoCustomizado[] DadosSenha {
            get {
                return this.DadosSenhaField;
            }
            set {
                this.DadosSenhaField = value;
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
        public string EnderecoMAC {
            get {
                return this.EnderecoMACField;
            }
            set {
                this.EnderecoMACField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool EspelhaMITPlayer {
            get {
                return this.EspelhaMITPlayerField;
            }
            set {
                this.EspelhaMITPlayerField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Estado {
            get {
                return this.EstadoField;
            }
            set {
                this.EstadoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string HistoricoSenha {
            get {
                return this.HistoricoSenhaField;
            }
            set {
                this.HistoricoSenhaField = value;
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
        public int[] ListaBalancasAssociadas {
            get {
                return this.ListaBalancasAssociadasField;
            }
            set {
                this.ListaBalancasAssociadasField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool MITFazUsoDeSenha {
            get {
                return this.MITFazUsoDeSenhaField;
            }
            set {
                this.MITFazUsoDeSenhaField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> MITPlayerBase {
            get {
                return this.MITPlayerBaseField;
            }
            set {
                this.MITPlayerBaseField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Modelo {
            get {
                return this.ModeloField;
            }
            set {
                this.ModeloField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ModeloPossuiSenha {
            get {
                return this.ModeloPossuiSenhaField;
            }
            set {
                this.ModeloPossuiSenhaField = value;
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
        public bool OcultarTituloTecladoBalanca {
            get {
                return this.OcultarTituloTecladoBalancaField;
            }
            set {
                this.OcultarTituloTecladoBalancaField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PopUpSenhaZonaUnica {
            get {
                return this.PopUpSenhaZonaUnicaField;
            }
            set {
                this.PopUpSenhaZonaUnicaField = value;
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
        public EnumTipoMITLight TipoMITLight {
            get {
                return this.TipoMITLightField;
            }
            set {
                this.TipoMITLightField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime UltimaRequisicao {
            get {
                return this.UltimaRequisicaoField;
            }
            set {
                this.UltimaRequisicaoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UltimaSenhaNormal {
            get {
                return this.UltimaSenhaNormalField;
            }
            set {
                this.UltimaSenhaNormalField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UltimaSenhaPreferencial {
            get {
                return this.UltimaSenhaPreferencialField;
            }
            set {
                this.UltimaSenhaPreferencialField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UltimaSenhaPreferencialMais {
            get {
                return this.UltimaSenhaPreferencialMaisField;
            }
            set {
                this.UltimaSenhaPreferencialMaisField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool UtilizaPopUpSenha {
            get {
                return this.UtilizaPopUpSenhaField;
            }
            set {
                this.UtilizaPopUpSenhaField = value;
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ControleSenhasVO", Namespace="http://schemas.datacontract.org/2004/07/Alnolor.MIT.Comuns.VO")]
    public class ControleSenhasVO : PadraoVO {
        
        private int CodigoMITField;
        
        private string MensagemField;
        
        private int SequencialBalancaField;
        
        private int SequencialDepartamentoField;
        
        private int TipoField;
        
        private int TipoAtendimentoField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int CodigoMIT {
            get {
                return this.CodigoMITField;
            }
            set {
                this.CodigoMITField = value;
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
        public int SequencialBalanca {
            get {
                return this.SequencialBalancaField;
            }
            set {
                this.SequencialBalancaField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int SequencialDepartamento {
            get {
                return this.SequencialDepartamentoField;
            }
            set {
                this.SequencialDepartamentoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Tipo {
            get {
                return this.TipoField;
            }
            set {
                this.TipoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int TipoAtendimento {
            get {
                return this.TipoAtendimentoField;
            }
            set {
                this.TipoAtendimentoField = value;
            }
        }
    }


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ListaSenhaVO", Namespace="http://schemas.datacontract.org/2004/07/Alnolor.MIT.Comuns.VO")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(RetornaSenhaTotemTO))]
    public class ListaSenhaVO : PadraoVO {
        
        private bool AtrasarField;
        
        private System.Nullable<int> CodigoDepartamentoField;
        
        private int CodigoLojaField;
        
        private System.Nullable<int> CodigoMitPlayerLightField;
        
        private System.Nullable<System.DateTime> DataAtendimentoMinimaField;
        
        private bool DesistirField;
        
        private string HashField;
        
        private int IdAssinaturaCloudField;
        
        private string SenhaField;
        
        private int TempoEsperaField;
        
        private EnumTipoAtendimento TipoAtendimentoField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Atrasar {
            get {
                return this.AtrasarField;
            }
            set {
                this.AtrasarField = value;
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
        public int CodigoLoja {
            get {
                return this.CodigoLojaField;
            }
            set {
                this.CodigoLojaField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> CodigoMitPlayerLight {
            get {
                return this.CodigoMitPlayerLightField;
            }
            set {
                this.CodigoMitPlayerLightField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> DataAtendimentoMinima {
            get {
                return this.DataAtendimentoMinimaField;
            }
            set {
                this.DataAtendimentoMinimaField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Desistir {
            get {
                return this.DesistirField;
            }
            set {
                this.DesistirField = value;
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
        public int IdAssinaturaCloud {
            get {
                return this.IdAssinaturaCloudField;
            }
            set {
                this.IdAssinaturaCloudField = value;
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
        public int TempoEspera {
            get {
                return this.TempoEsperaField;
            }
            set {
                this.TempoEsperaField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public EnumTipoAtendimento TipoAtendimento {
            get {
                return this.TipoAtendimentoField;
            }
            set {
                this.TipoAtendimentoField = value;
            }
        }
    }


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="RetornaSenhaTotemTO", Namespace="http://schemas.datacontract.org/2004/07/Alnolor.MIT.Comuns.TO")]
    public class RetornaSenhaTotemTO : ListaSenhaVO {
        
        private MIT_MAN_WEB.ClientWCF.EnumUrlGerada UrlGeradaField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public EnumUrlGerada UrlGerada {
            get {
                return this.UrlGeradaField;
            }
            set {
                this.UrlGeradaField = value;
            }
        }
    }
}
