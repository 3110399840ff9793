namespace MIT_MAN_WEB.ClientWCF
{

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ConfiguracoesGeraisMITResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class ConfiguracoesGeraisMITResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string[] ConfiguracoesGeraisMITResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public bool mudouData;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public System.DateTime ultimaDataModificacao;
        
        public ConfiguracoesGeraisMITResponse() {
        }
        
        public ConfiguracoesGeraisMITResponse(string[] ConfiguracoesGeraisMITResult, bool mudouData, System.DateTime ultimaDataModificacao) {
            this.ConfiguracoesGeraisMITResult = ConfiguracoesGeraisMITResult;
            this.mudouData = mudouData;
            this.ultimaDataModificacao = ultimaDataModificacao;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="PreCadastraMITPlayerCast", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class PreCadastraMITPlayerCastRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string sessao;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string IP;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string Versao;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public string Loja;
        
        public PreCadastraMITPlayerCastRequest() {
        }
        
        public PreCadastraMITPlayerCastRequest(string sessao, string IP, string Versao, string Loja) {
            this.sessao = sessao;
            this.IP = IP;
            this.Versao = Versao;
            this.Loja = Loja;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="PreCadastraMITPlayerCastResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class PreCadastraMITPlayerCastResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public bool PreCadastraMITPlayerCastResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int QtdLicencasRestantes;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int idMit;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public string nomeMit;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
        public int codigoMit;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=5)]
        public int codigoLoja;
        
        public PreCadastraMITPlayerCastResponse() {
        }
        
        public PreCadastraMITPlayerCastResponse(bool PreCadastraMITPlayerCastResult, int QtdLicencasRestantes, int idMit, string nomeMit, int codigoMit, int codigoLoja) {
            this.PreCadastraMITPlayerCastResult = PreCadastraMITPlayerCastResult;
            this.QtdLicencasRestantes = QtdLicencasRestantes;
            this.idMit = idMit;
            this.nomeMit = nomeMit;
            this.codigoMit = codigoMit;
            this.codigoLoja = codigoLoja;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="PreCadastraTotemSenha", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class PreCadastraTotemSenhaRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string guid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public EnumSistemaOperacional sistemaOperacional;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string Versao;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public string Loja;
        
        public PreCadastraTotemSenhaRequest() {
        }
        
        public PreCadastraTotemSenhaRequest(string guid, EnumSistemaOperacional sistemaOperacional, string Versao, string Loja) {
            this.guid = guid;
            this.sistemaOperacional = sistemaOperacional;
            this.Versao = Versao;
            this.Loja = Loja;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="PreCadastraTotemSenhaResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class PreCadastraTotemSenhaResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public bool PreCadastraTotemSenhaResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int idTotem;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string nomeTotem;
        
        public PreCadastraTotemSenhaResponse() {
        }
        
        public PreCadastraTotemSenhaResponse(bool PreCadastraTotemSenhaResult, int idTotem, string nomeTotem) {
            this.PreCadastraTotemSenhaResult = PreCadastraTotemSenhaResult;
            this.idTotem = idTotem;
            this.nomeTotem = nomeTotem;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ObtemListaLojasTotem", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class ObtemListaLojasTotemRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string guid;
        
        public ObtemListaLojasTotemRequest() {
        }
        
        public ObtemListaLojasTotemRequest(string guid) {
            this.guid = guid;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ObtemListaLojasTotemResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class ObtemListaLojasTotemResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string[] ObtemListaLojasTotemResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public bool JaCadastrado;
        
        public ObtemListaLojasTotemResponse() {
        }
        
        public ObtemListaLojasTotemResponse(string[] ObtemListaLojasTotemResult, bool JaCadastrado) {
            this.ObtemListaLojasTotemResult = ObtemListaLojasTotemResult;
            this.JaCadastrado = JaCadastrado;
        }
    }
}
