namespace MIT_MAN_WEB.ClientWCF {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Size", Namespace="http://schemas.datacontract.org/2004/07/System.Drawing")]
    public struct Size : System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private int heightField;
        
        private int widthField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int height {
            get {
                return this.heightField;
            }
            set {
                this.heightField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int width {
            get {
                return this.widthField;
            }
            set {
                this.widthField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RetornaConfiguracaoTotemTO", Namespace="http://schemas.datacontract.org/2004/07/Alnolor.MIT.Comuns.TO")]
    public class RetornaConfiguracaoTotemTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private EnumTipoUrlCloud AmbienteField;
        
        private TipoEnvioSenhaEnum TipoEnvioSenhaField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public EnumTipoUrlCloud Ambiente {
            get {
                return this.AmbienteField;
            }
            set {
                this.AmbienteField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TipoEnvioSenhaEnum TipoEnvioSenha {
            get {
                return this.TipoEnvioSenhaField;
            }
            set {
                this.TipoEnvioSenhaField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ObtemListaLojas", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class ObtemListaLojasRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string macAddress;
        
        public ObtemListaLojasRequest() {
        }
        
        public ObtemListaLojasRequest(string macAddress) {
            this.macAddress = macAddress;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LicencasExcedidas", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class LicencasExcedidasRequest {
        
        public LicencasExcedidasRequest() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ConfiguracoesGeraisMIT", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class ConfiguracoesGeraisMITRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public System.DateTime ultimaDataRecebida;
        
        public ConfiguracoesGeraisMITRequest() {
        }
        
        public ConfiguracoesGeraisMITRequest(System.DateTime ultimaDataRecebida) {
            this.ultimaDataRecebida = ultimaDataRecebida;
        }
    }
}
