namespace MIT_MAN_WEB.ClientWCF {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class MitWcfClient : System.ServiceModel.ClientBase<MIT_MAN_WEB.ClientWCF.IMitWcf>, MIT_MAN_WEB.ClientWCF.IMitWcf {
        
        public MitWcfClient() {
        }
        
        public MitWcfClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public MitWcfClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public MitWcfClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public MitWcfClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        /// <summary>
        /// Chamada WCF
        /// </summary>
        public TabelaPrecoVO ObtemTabelaPreco(int sequencial, string sessao) {
            return base.Channel.ObtemTabelaPreco(sequencial, sessao);
        }
        
        /// <summary>
        /// Chamada WCF
        /// </summary>
        public System.Threading.Tasks.Task<TabelaPrecoVO> ObtemTabelaPrecoAsync(int sequencial, string sessao) {
            return base.Channel.ObtemTabelaPrecoAsync(sequencial, sessao);
        }
        
        /// <summary>
        /// Chamada WCF
        /// </summary>
        public MitPlayerLightVO ObtemConfiguracao(string sessao, string ultimoIP, string versao) {
            return base.Channel.ObtemConfiguracao(sessao, ultimoIP, versao);
        }
        
        /// <summary>
        /// Chamada WCF
        /// </summary>
        public System.Threading.Tasks.Task<MitPlayerLightVO> ObtemConfiguracaoAsync(string sessao, string ultimoIP, string versao) {
            return base.Channel.ObtemConfiguracaoAsync(sessao, ultimoIP, versao);
        }
        
        /// <summary>
        /// Chamada WCF
        /// </summary>
        public int ObtemQtdLinhasTabela(int sequencialTabela, string sessao) {
            return base.Channel.ObtemQtdLinhasTabela(sequencialTabela, sessao);
        }
        
        /// <summary>
        /// Chamada WCF
        /// </summary>
        public System.Threading.Tasks.Task<int> ObtemQtdLinhasTabelaAsync(int sequencialTabela, string sessao) {
            return base.Channel.ObtemQtdLinhasTabelaAsync(sequencialTabela, sessao);
        }
        
        /// <summary>
        /// Método que retorna as senhas já pré-escolhidas pela emissão do último total.
        /// Não confudir com a senha que será recebida posteriormente pelo MIT Handler, esta
        /// é a senha disponível para ser impressa pelo MIT Player (normal ou cast).
        /// </summary>
        public ControleSenhasVO[] ObtemSenhasDisponiveis(string sessao, string ultimoIP, string versao, int tipoAtendimento) {
            return base.Channel.ObtemSenhasDisponiveis(sessao, ultimoIP, versao, tipoAtendimento);
        }
        
        /// <summary>
        /// Método que retorna as senhas já pré-escolhidas pela emissão do último total.
        /// Não confudir com a senha que será recebida posteriormente pelo MIT Handler, esta
        /// é a senha disponível para ser impressa pelo MIT Player (normal ou cast).
        /// </summary>
        public System.Threading.Tasks.Task<ControleSenhasVO[]> ObtemSenhasDisponiveisAsync(string sessao, string ultimoIP, string versao, int tipoAtendimento) {
            return base.Channel.ObtemSenhasDisponiveisAsync(sessao, ultimoIP, versao, tipoAtendimento);
        }
        
        /// <summary>
        /// Método para solicitar uma senha para o totem
        /// </summary>
        public RetornaSenhaTotemTO SolicitaSenhaParaTotemV2(string palavraChave, int codigoAssociado, string nomeLoja, MIT_MAN_WEB.ClientWCF.EnumTipoAtendimento tipoAtendimento) {
            return base.Channel.SolicitaSenhaParaTotemV2(palavraChave, codigoAssociado, nomeLoja, tipoAtendimento);
        }
        
        /// <summary>
        /// Método para solicitar uma senha para o totem
        /// </summary>
        public System.Threading.Tasks.Task<RetornaSenhaTotemTO> SolicitaSenhaParaTotemV2Async(string palavraChave, int codigoAssociado, string nomeLoja, MIT_MAN_WEB.ClientWCF.EnumTipoAtendimento tipoAtendimento) {
            return base.Channel.SolicitaSenhaParaTotemV2Async(palavraChave, codigoAssociado, nomeLoja, tipoAtendimento);
        }
        
        /// <summary>
        /// Método para pegar senha na fila
        /// </summary>
        public MIT_MAN_WEB.ClientWCF.FilaAtendimentoMITDadosTO ObtemSenhaNaFilaLocal(string hash) {
            return base.Channel.ObtemSenhaNaFilaLocal(hash);
        }
        
        /// <summary>
        /// Método para pegar senha na fila
        /// </summary>
        public System.Threading.Tasks.Task<MIT_MAN_WEB.ClientWCF.FilaAtendimentoMITDadosTO> ObtemSenhaNaFilaLocalAsync(string hash) {
            return base.Channel.ObtemSenhaNaFilaLocalAsync(hash);
        }
        
        /// <summary>
        /// Método WCF
        /// </summary>
        public MIT_MAN_WEB.ClientWCF.FilaAtendimentoMITDadosTO ObtemSenhaNoHistorico(string hash) {
            return base.Channel.ObtemSenhaNoHistorico(hash);
        }
        
        /// <summary>
        /// Método WCF
        /// </summary>
        public System.Threading.Tasks.Task<MIT_MAN_WEB.ClientWCF.FilaAtendimentoMITDadosTO> ObtemSenhaNoHistoricoAsync(string hash) {
            return base.Channel.ObtemSenhaNoHistoricoAsync(hash);
        }
        
        /// <summary>
        /// Chamada WCF
        /// </summary>
        public int ObtemIntervaloNoticia(int sequencialNoticia, string sessao, MIT_MAN_WEB.ClientWCF.TipoMITPlayer tipoMITPlayer) {
            return base.Channel.ObtemIntervaloNoticia(sequencialNoticia, sessao, tipoMITPlayer);
        }
        
        /// <summary>
        /// Chamada WCF
        /// </summary>
        public System.Threading.Tasks.Task<int> ObtemIntervaloNoticiaAsync(int sequencialNoticia, string sessao, MIT_MAN_WEB.ClientWCF.TipoMITPlayer tipoMITPlayer) {
            return base.Channel.ObtemIntervaloNoticiaAsync(sequencialNoticia, sessao, tipoMITPlayer);
        }
        
        /// <summary>
        /// Chamada WCF
        /// </summary>
        public string ObtemNoticia(int sequencialNoticia, string sessao, MIT_MAN_WEB.ClientWCF.TipoMITPlayer tipoMITPlayer) {
            return base.Channel.ObtemNoticia(sequencialNoticia, sessao, tipoMITPlayer);
        }
        
        /// <summary>
        /// Chamada WCF
        /// </summary>
        public System.Threading.Tasks.Task<string> ObtemNoticiaAsync(int sequencialNoticia, string sessao, MIT_MAN_WEB.ClientWCF.TipoMITPlayer tipoMITPlayer) {
            return base.Channel.ObtemNoticiaAsync(sequencialNoticia, sessao, tipoMITPlayer);
        }
        
        /// <summary>
        /// Chamada WCF
        /// </summary>
        public ModeloMITLightVO ObtemModeloDeGradeConfigurado(string sessao) {
            return base.Channel.ObtemModeloDeGradeConfigurado(sessao);
        }
        
        /// <summary>
        /// Chamada WCF
        /// </summary>
        public System.Threading.Tasks.Task<ModeloMITLightVO> ObtemModeloDeGradeConfiguradoAsync(string sessao) {
            return base.Channel.ObtemModeloDeGradeConfiguradoAsync(sessao);
        }
        
        /// <summary>
        /// Chamada WCF
        /// </summary>
        public string ObtemCaminhoMidia(int idConteudo, string sessao) {
            return base.Channel.ObtemCaminhoMidia(idConteudo, sessao);
        }
        
        /// <summary>
        /// Chamada WCF
        /// </summary>
        public System.Threading.Tasks.Task<string> ObtemCaminhoMidiaAsync(int idConteudo, string sessao) {
            return base.Channel.ObtemCaminhoMidiaAsync(idConteudo, sessao);
        }
        
        /// <summary>
        /// Método para verificar o serviço WCF
        /// </summary>
        public bool VerificaServicoWCF() {
            return base.Channel.VerificaServicoWCF();
        }
        
        /// <summary>
        /// Método para verificar o serviço WCF
        /// </summary>
        public System.Threading.Tasks.Task<bool> VerificaServicoWCFAsync() {
            return base.Channel.VerificaServicoWCFAsync();
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        MIT_MAN_WEB.ClientWCF.ObtemListaLojasResponse MIT_MAN_WEB.ClientWCF.IMitWcf.ObtemListaLojas(MIT_MAN_WEB.ClientWCF.ObtemListaLojasRequest request) {
            return base.Channel.ObtemListaLojas(request);
        }
        
        public string[] ObtemListaLojas(string macAddress, out bool JaCadastrado) {
            MIT_MAN_WEB.ClientWCF.ObtemListaLojasRequest inValue = new MIT_MAN_WEB.ClientWCF.ObtemListaLojasRequest();
            inValue.macAddress = macAddress;
            MIT_MAN_WEB.ClientWCF.ObtemListaLojasResponse retVal = ((MIT_MAN_WEB.ClientWCF.IMitWcf)(this)).ObtemListaLojas(inValue);
            JaCadastrado = retVal.JaCadastrado;
            return retVal.ObtemListaLojasResult;
        }
        
        public System.Threading.Tasks.Task<MIT_MAN_WEB.ClientWCF.ObtemListaLojasResponse> ObtemListaLojasAsync(MIT_MAN_WEB.ClientWCF.ObtemListaLojasRequest request) {
            return base.Channel.ObtemListaLojasAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        MIT_MAN_WEB.ClientWCF.PreCadastraMITPlayerLightResponse MIT_MAN_WEB.ClientWCF.IMitWcf.PreCadastraMITPlayerLight(MIT_MAN_WEB.ClientWCF.PreCadastraMITPlayerLightRequest request) {
            return base.Channel.PreCadastraMITPlayerLight(request);
        }
        
        public bool PreCadastraMITPlayerLight(string sessao, string IP, string Versao, string Loja, int tipo, out int QtdLicencasRestantes, out string nomeMit) {
            MIT_MAN_WEB.ClientWCF.PreCadastraMITPlayerLightRequest inValue = new MIT_MAN_WEB.ClientWCF.PreCadastraMITPlayerLightRequest();
            inValue.sessao = sessao;
            inValue.IP = IP;
            inValue.Versao = Versao;
            inValue.Loja = Loja;
            inValue.tipo = tipo;
            MIT_MAN_WEB.ClientWCF.PreCadastraMITPlayerLightResponse retVal = ((MIT_MAN_WEB.ClientWCF.IMitWcf)(this)).PreCadastraMITPlayerLight(inValue);
            QtdLicencasRestantes = retVal.QtdLicencasRestantes;
            nomeMit = retVal.nomeMit;
            return retVal.PreCadastraMITPlayerLightResult;
        }
        
        public System.Threading.Tasks.Task<MIT_MAN_WEB.ClientWCF.PreCadastraMITPlayerLightResponse> PreCadastraMITPlayerLightAsync(MIT_MAN_WEB.ClientWCF.PreCadastraMITPlayerLightRequest request) {
            return base.Channel.PreCadastraMITPlayerLightAsync(request);
        }
        
        /// <summary>
        /// Método para limpar senhas antigas pendentes
        /// </summary>
        public void LimpaSenhasAntigas(string sessao) {
            base.Channel.LimpaSenhasAntigas(sessao);
        }
        
        /// <summary>
        /// Método para limpar senhas antigas pendentes
        /// </summary>
        public System.Threading.Tasks.Task LimpaSenhasAntigasAsync(string sessao) {
            return base.Channel.LimpaSenhasAntigasAsync(sessao);
        }
        
        public string InformacoesHardKey() {
            return base.Channel.InformacoesHardKey();
        }
        
        public System.Threading.Tasks.Task<string> InformacoesHardKeyAsync() {
            return base.Channel.InformacoesHardKeyAsync();
        }
        
        /// <summary>
        /// Método utilizado para salvar as imagens novas da Tabela de Preço
        /// </summary>
        public string SalvaArquivoImagemTabelaPrecoCasoNaoExista(string sessao, string tipoImagem, string caminhoImagem, int sequencialTabela, int idArquivo) {
            return base.Channel.SalvaArquivoImagemTabelaPrecoCasoNaoExista(sessao, tipoImagem, caminhoImagem, sequencialTabela, idArquivo);
        }
        
        /// <summary>
        /// Método utilizado para salvar as imagens novas da Tabela de Preço
        /// </summary>
        public System.Threading.Tasks.Task<string> SalvaArquivoImagemTabelaPrecoCasoNaoExistaAsync(string sessao, string tipoImagem, string caminhoImagem, int sequencialTabela, int idArquivo) {
            return base.Channel.SalvaArquivoImagemTabelaPrecoCasoNaoExistaAsync(sessao, tipoImagem, caminhoImagem, sequencialTabela, idArquivo);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        MIT_MAN_WEB.ClientWCF.RetornaUrlMidiaResponse MIT_MAN_WEB.ClientWCF.IMitWcf.RetornaUrlMidia(MIT_MAN_WEB.ClientWCF.RetornaUrlMidiaRequest request) {
            return base.Channel.RetornaUrlMidia(request);
        }
        
        public string RetornaUrlMidia(string sessao, int sequencialConteudo, MIT_MAN_WEB.ClientWCF.TipoConteudoLight tipoConteudo, out int idArquivo) {
            MIT_MAN_WEB.ClientWCF.RetornaUrlMidiaRequest inValue = new MIT_MAN_WEB.ClientWCF.RetornaUrlMidiaRequest();
            inValue.sessao = sessao;
            inValue.sequencialConteudo = sequencialConteudo;
            inValue.tipoConteudo = tipoConteudo;
            MIT_MAN_WEB.ClientWCF.RetornaUrlMidiaResponse retVal = ((MIT_MAN_WEB.ClientWCF.IMitWcf)(this)).RetornaUrlMidia(inValue);
            idArquivo = retVal.idArquivo;
            return retVal.RetornaUrlMidiaResult;
        }
        
        public System.Threading.Tasks.Task<MIT_MAN_WEB.ClientWCF.RetornaUrlMidiaResponse> RetornaUrlMidiaAsync(MIT_MAN_WEB.ClientWCF.RetornaUrlMidiaRequest request) {
            return base.Channel.RetornaUrlMidiaAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        MIT_MAN_WEB.ClientWCF.RetornaUrlMidiaCastProV1Response MIT_MAN_WEB.ClientWCF.IMitWcf.RetornaUrlMidiaCastProV1(MIT_MAN_WEB.ClientWCF.RetornaUrlMidiaCastProV1Request request) {
            return base.Channel.RetornaUrlMidiaCastProV1(request);
        }
        
        public string RetornaUrlMidiaCastProV1(string sessao, int sequencialConteudo, MIT_MAN_WEB.ClientWCF.TipoConteudoLight tipoConteudo, out int idArquivo) {
            MIT_MAN_WEB.ClientWCF.RetornaUrlMidiaCastProV1Request inValue = new MIT_MAN_WEB.ClientWCF.RetornaUrlMidiaCastProV1Request();
            inValue.sessao = sessao;
            inValue.sequencialConteudo = sequencialConteudo;
            inValue.tipoConteudo = tipoConteudo;
            MIT_MAN_WEB.ClientWCF.RetornaUrlMidiaCastProV1Response retVal = ((MIT_MAN_WEB.ClientWCF.IMitWcf)(this)).RetornaUrlMidiaCastProV1(inValue);
            idArquivo = retVal.idArquivo;
            return retVal.RetornaUrlMidiaCastProV1Result;
        }
        
        public System.Threading.Tasks.Task<MIT_MAN_WEB.ClientWCF.RetornaUrlMidiaCastProV1Response> RetornaUrlMidiaCastProV1Async(MIT_MAN_WEB.ClientWCF.RetornaUrlMidiaCastProV1Request request) {
            return base.Channel.RetornaUrlMidiaCastProV1Async(request);
        }
        
        /// <summary>
        /// Método para verificar se existe atualização do MIT Player comparando as versões
        /// </summary>
        public bool ExisteAtualizacaoDisponivel(string versaoAtual) {
            return base.Channel.ExisteAtualizacaoDisponivel(versaoAtual);
        }
        
        /// <summary>
        /// Método para verificar se existe atualização do MIT Player comparando as versões
        /// </summary>
        public System.Threading.Tasks.Task<bool> ExisteAtualizacaoDisponivelAsync(string versaoAtual) {
            return base.Channel.ExisteAtualizacaoDisponivelAsync(versaoAtual);
        }
        
        /// <summary>
        /// Método para verificar se existe atualização no CastEasy
        /// </summary>
        public bool ExisteAtualizacaoCastEasyDisponivel(string versaoAtual) {
            return base.Channel.ExisteAtualizacaoCastEasyDisponivel(versaoAtual);
        }
        
        /// <summary>
        /// Método para verificar se existe atualização no CastEasy
        /// </summary>
        public System.Threading.Tasks.Task<bool> ExisteAtualizacaoCastEasyDisponivelAsync(string versaoAtual) {
            return base.Channel.ExisteAtualizacaoCastEasyDisponivelAsync(versaoAtual);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        MIT_MAN_WEB.ClientWCF.LicencasExcedidasResponse MIT_MAN_WEB.ClientWCF.IMitWcf.LicencasExcedidas(MIT_MAN_WEB.ClientWCF.LicencasExcedidasRequest request) {
            return base.Channel.LicencasExcedidas(request);
        }
        
        public bool LicencasExcedidas(out int licencasAtivas, out int licencasDisponiveis) {
            MIT_MAN_WEB.ClientWCF.LicencasExcedidasRequest inValue = new MIT_MAN_WEB.ClientWCF.LicencasExcedidasRequest();
            MIT_MAN_WEB.ClientWCF.LicencasExcedidasResponse retVal = ((MIT_MAN_WEB.ClientWCF.IMitWcf)(this)).LicencasExcedidas(inValue);
            licencasAtivas = retVal.licencasAtivas;
            licencasDisponiveis = retVal.licencasDisponiveis;
            return retVal.LicencasExcedidasResult;
        }
        
        public System.Threading.Tasks.Task<MIT_MAN_WEB.ClientWCF.LicencasExcedidasResponse> LicencasExcedidasAsync(MIT_MAN_WEB.ClientWCF.LicencasExcedidasRequest request) {
            return base.Channel.LicencasExcedidasAsync(request);
        }
        
        /// <summary>
        /// Método para verificar se o MIT Player do cliente possui uma licença
        /// </summary>
        public bool MitPossuiLicenca(string macAddress) {
            return base.Channel.MitPossuiLicenca(macAddress);
        }
        
        /// <summary>
        /// Método para verificar se o MIT Player do cliente possui uma licença
        /// </summary>
        public System.Threading.Tasks.Task<bool> MitPossuiLicencaAsync(string macAddress) {
            return base.Channel.MitPossuiLicencaAsync(macAddress);
        }
        
        /// <summary>
        /// Método para comunicar ao MIT Handler que o Player já aceitou a última senha recebida.
        /// </summary>
        public void SolicitaIncrementoDeSenha(string sessao) {
            base.Channel.SolicitaIncrementoDeSenha(sessao);
        }
        
        /// <summary>
        /// Método para comunicar ao MIT Handler que o Player já aceitou a última senha recebida.
        /// </summary>
        public System.Threading.Tasks.Task SolicitaIncrementoDeSenhaAsync(string sessao) {
            return base.Channel.SolicitaIncrementoDeSenhaAsync(sessao);
        }
        
        /// <summary>
        /// Método para solicitar um número específico do FIFO de acordo com a senha recebida por parâmetro
        /// </summary>
        public void SolicitaSenhaEspefica(string sessao, string senhaDigitada) {
            base.Channel.SolicitaSenhaEspefica(sessao, senhaDigitada);
        }
        
        /// <summary>
        /// Método para solicitar um número específico do FIFO de acordo com a senha recebida por parâmetro
        /// </summary>
        public System.Threading.Tasks.Task SolicitaSenhaEspeficaAsync(string sessao, string senhaDigitada) {
            return base.Channel.SolicitaSenhaEspeficaAsync(sessao, senhaDigitada);
        }
        
        /// <summary>
        /// Método para mandar chamar novamente a última senha emitida
        /// </summary>
        public void SolicitaRepetirUltimaSenha(string sessao) {
            base.Channel.SolicitaRepetirUltimaSenha(sessao);
        }
        
        /// <summary>
        /// Método para mandar chamar novamente a última senha emitida
        /// </summary>
        public System.Threading.Tasks.Task SolicitaRepetirUltimaSenhaAsync(string sessao) {
            return base.Channel.SolicitaRepetirUltimaSenhaAsync(sessao);
        }
        
        /// <summary>
        /// Método para enviar logs do player
        /// </summary>
        public void RegistrarLogPlayer(string sessao, string versaoJS, string[] logs) {
            base.Channel.RegistrarLogPlayer(sessao, versaoJS, logs);
        }
        
        /// <summary>
        /// Método para enviar logs do player
        /// </summary>
        public System.Threading.Tasks.Task RegistrarLogPlayerAsync(string sessao, string versaoJS, string[] logs) {
            return base.Channel.RegistrarLogPlayerAsync(sessao, versaoJS, logs);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        MIT_MAN_WEB.ClientWCF.ConfiguracoesGeraisMITResponse MIT_MAN_WEB.ClientWCF.IMitWcf.ConfiguracoesGeraisMIT(MIT_MAN_WEB.ClientWCF.ConfiguracoesGeraisMITRequest request) {
            return base.Channel.ConfiguracoesGeraisMIT(request);
        }
        
        public string[] ConfiguracoesGeraisMIT(System.DateTime ultimaDataRecebida, out bool mudouData, out System.DateTime ultimaDataModificacao) {
            MIT_MAN_WEB.ClientWCF.ConfiguracoesGeraisMITRequest inValue = new MIT_MAN_WEB.ClientWCF.ConfiguracoesGeraisMITRequest();
            inValue.ultimaDataRecebida = ultimaDataRecebida;
            MIT_MAN_WEB.ClientWCF.ConfiguracoesGeraisMITResponse retVal = ((MIT_MAN_WEB.ClientWCF.IMitWcf)(this)).ConfiguracoesGeraisMIT(inValue);
            mudouData = retVal.mudouData;
            ultimaDataModificacao = retVal.ultimaDataModificacao;
            return retVal.ConfiguracoesGeraisMITResult;
        }
        
        public System.Threading.Tasks.Task<MIT_MAN_WEB.ClientWCF.ConfiguracoesGeraisMITResponse> ConfiguracoesGeraisMITAsync(MIT_MAN_WEB.ClientWCF.ConfiguracoesGeraisMITRequest request) {
            return base.Channel.ConfiguracoesGeraisMITAsync(request);
        }
        
        /// <summary>
        /// Método para obter um dictionary com código do depto e nome do depto 
        /// </summary>
        public System.Collections.Generic.Dictionary<int, string> ObtemDeptos(string sessao, int[] listaDeptos) {
            return base.Channel.ObtemDeptos(sessao, listaDeptos);
        }
        
        /// <summary>
        /// Método para obter um dictionary com código do depto e nome do depto 
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.Dictionary<int, string>> ObtemDeptosAsync(string sessao, int[] listaDeptos) {
            return base.Channel.ObtemDeptosAsync(sessao, listaDeptos);
        }
        
        /// <summary>
        /// Método responsável por ser chamado quando um conteúdo termina de ser exibido
        /// Serve para controlar a obtenção de senhas do dispositivo e logs de auditoria.
        /// </summary>
        public void TrataTerminoConteudo(string dadosSessao, int zona, int ordem) {
            base.Channel.TrataTerminoConteudo(dadosSessao, zona, ordem);
        }
        
        /// <summary>
        /// Método responsável por ser chamado quando um conteúdo termina de ser exibido
        /// Serve para controlar a obtenção de senhas do dispositivo e logs de auditoria.
        /// </summary>
        public System.Threading.Tasks.Task TrataTerminoConteudoAsync(string dadosSessao, int zona, int ordem) {
            return base.Channel.TrataTerminoConteudoAsync(dadosSessao, zona, ordem);
        }
        
        /// <summary>
        /// Método para montar um MitCastProVO a partir da sessão
        /// </summary>
        public MIT_MAN_WEB.ClientWCF.MitCastProVO BuscaMitCast(string sessao) {
            return base.Channel.BuscaMitCast(sessao);
        }
        
        /// <summary>
        /// Método para montar um MitCastProVO a partir da sessão
        /// </summary>
        public System.Threading.Tasks.Task<MIT_MAN_WEB.ClientWCF.MitCastProVO> BuscaMitCastAsync(string sessao) {
            return base.Channel.BuscaMitCastAsync(sessao);
        }
        
        /// <summary>
        /// Método para obter o hash da Grade do MIT Cast Pro
        /// </summary>
        public string ObtemHashGradeMITCast(int id, string dadosSessao) {
            return base.Channel.ObtemHashGradeMITCast(id, dadosSessao);
        }
        
        /// <summary>
        /// Método para obter o hash da Grade do MIT Cast Pro
        /// </summary>
        public System.Threading.Tasks.Task<string> ObtemHashGradeMITCastAsync(int id, string dadosSessao) {
            return base.Channel.ObtemHashGradeMITCastAsync(id, dadosSessao);
        }
        
        /// <summary>
        /// Método para obter o objeto MIT Cast Pro inteiro (configurações, programações, grades)
        /// </summary>
        public string ObtemObjetoMitCompleto(string dadosSessao, int id) {
            return base.Channel.ObtemObjetoMitCompleto(dadosSessao, id);
        }
        
        /// <summary>
        /// Método para obter o objeto MIT Cast Pro inteiro (configurações, programações, grades)
        /// </summary>
        public System.Threading.Tasks.Task<string> ObtemObjetoMitCompletoAsync(string dadosSessao, int id) {
            return base.Channel.ObtemObjetoMitCompletoAsync(dadosSessao, id);
        }
        
        /// <summary>
        /// Método para buscar a programação do MIT Cast Pro
        /// </summary>
        public MIT_MAN_WEB.ClientWCF.ProgramacaoMITCastProVO[] BuscaProgramacaoPorMit(string sessao, int idMit) {
            return base.Channel.BuscaProgramacaoPorMit(sessao, idMit);
        }
        
        /// <summary>
        /// Método para buscar a programação do MIT Cast Pro
        /// </summary>
        public System.Threading.Tasks.Task<MIT_MAN_WEB.ClientWCF.ProgramacaoMITCastProVO[]> BuscaProgramacaoPorMitAsync(string sessao, int idMit) {
            return base.Channel.BuscaProgramacaoPorMitAsync(sessao, idMit);
        }
        
        /// <summary>
        /// Método WCF para obter o caminho das mídias
        /// </summary>
        public string BuscaArquivoMidia(int arquivo, string sessao) {
            return base.Channel.BuscaArquivoMidia(arquivo, sessao);
        }
        
        /// <summary>
        /// Método WCF para obter o caminho das mídias
        /// </summary>
        public System.Threading.Tasks.Task<string> BuscaArquivoMidiaAsync(int arquivo, string sessao) {
            return base.Channel.BuscaArquivoMidiaAsync(arquivo, sessao);
        }
        
        /// <summary>
        /// Método que retorna as informações da configuração de envio de senha do totem (Versão 1)
        /// </summary>
        public MIT_MAN_WEB.ClientWCF.RetornaConfiguracaoTotemTO ObtemConfiguracaoEnvioSenhaV1(string palavraChave) {
            return base.Channel.ObtemConfiguracaoEnvioSenhaV1(palavraChave);
        }
        
        /// <summary>
        /// Método que retorna as informações da configuração de envio de senha do totem (Versão 1)
        /// </summary>
        public System.Threading.Tasks.Task<MIT_MAN_WEB.ClientWCF.RetornaConfiguracaoTotemTO> ObtemConfiguracaoEnvioSenhaV1Async(string palavraChave) {
            return base.Channel.ObtemConfiguracaoEnvioSenhaV1Async(palavraChave);
        }
        
        /// <summary>
        /// Método que retorna as informações da configuração de envio de senha do totem (Versão 2)
        /// </summary>
        public MIT_MAN_WEB.ClientWCF.RetornaConfiguracaoTotemTO ObtemConfiguracaoEnvioSenhaV2(string palavraChave, string nomeLoja) {
            return base.Channel.ObtemConfiguracaoEnvioSenhaV2(palavraChave, nomeLoja);
        }
        
        /// <summary>
        /// Método que retorna as informações da configuração de envio de senha do totem (Versão 2)
        /// </summary>
        public System.Threading.Tasks.Task<MIT_MAN_WEB.ClientWCF.RetornaConfiguracaoTotemTO> ObtemConfiguracaoEnvioSenhaV2Async(string palavraChave, string nomeLoja) {
            return base.Channel.ObtemConfiguracaoEnvioSenhaV2Async(palavraChave, nomeLoja);
        }
        
        /// <summary>
        /// Método WCF para obter o caminho das mídias V2
        /// </summary>
        public string BuscaArquivosMidiasV2(string listaConteudosSerializada, string sessao) {
            return base.Channel.BuscaArquivosMidiasV2(listaConteudosSerializada, sessao);
        }
        
        /// <summary>
        /// Método WCF para obter o caminho das mídias V2
        /// </summary>
        public System.Threading.Tasks.Task<string> BuscaArquivosMidiasV2Async(string listaConteudosSerializada, string sessao) {
            return base.Channel.BuscaArquivosMidiasV2Async(listaConteudosSerializada, sessao);
        }
        
        /// <summary>
        /// Método WCF para obter as colunas e linhas das tabela de preço
        /// </summary>
        public string ObtemInformacoesTabela(string listaConteudosSerializada, string dadosSessao) {
            return base.Channel.ObtemInformacoesTabela(listaConteudosSerializada, dadosSessao);
        }
        
        /// <summary>
        /// Método WCF para obter as colunas e linhas das tabela de preço
        /// </summary>
        public System.Threading.Tasks.Task<string> ObtemInformacoesTabelaAsync(string listaConteudosSerializada, string dadosSessao) {
            return base.Channel.ObtemInformacoesTabelaAsync(listaConteudosSerializada, dadosSessao);
        }
        
        /// <summary>
        /// Método para atrasar uma senha e voltar ao fim da fila
        /// </summary>
        public MIT_MAN_WEB.ClientWCF.FilaAtendimentoMITDadosTO AtrasaSenhaFilaLocal(string hash) {
            return base.Channel.AtrasaSenhaFilaLocal(hash);
        }
        
        /// <summary>
        /// Método para atrasar uma senha e voltar ao fim da fila
        /// </summary>
        public System.Threading.Tasks.Task<MIT_MAN_WEB.ClientWCF.FilaAtendimentoMITDadosTO> AtrasaSenhaFilaLocalAsync(string hash) {
            return base.Channel.AtrasaSenhaFilaLocalAsync(hash);
        }
        
        /// <summary>
        /// Método para desistir de uma senha já gerada e passada a mão na fila.
        /// </summary>
        public void DesisteSenhaFilaLocal(string hash) {
            base.Channel.DesisteSenhaFilaLocal(hash);
        }
        
        /// <summary>
        /// Método para desistir de uma senha já gerada e passada a mão na fila.
        /// </summary>
        public System.Threading.Tasks.Task DesisteSenhaFilaLocalAsync(string hash) {
            return base.Channel.DesisteSenhaFilaLocalAsync(hash);
        }
        
        /// <summary>
        /// Método WCF
        /// </summary>
        public string BuscaArquivosTabela(string listaConteudosSerializada, string sessao, float largura, float altura) {
            return base.Channel.BuscaArquivosTabela(listaConteudosSerializada, sessao, largura, altura);
        }
        
        /// <summary>
        /// Método WCF
        /// </summary>
        public System.Threading.Tasks.Task<string> BuscaArquivosTabelaAsync(string listaConteudosSerializada, string sessao, float largura, float altura) {
            return base.Channel.BuscaArquivosTabelaAsync(listaConteudosSerializada, sessao, largura, altura);
        }
        
        /// <summary>
        /// Método WCF para obter as senhas disponíveis para consumo do MIT Cast por hash de conteúdo
        /// </summary>
        public MIT_MAN_WEB.ClientWCF.ControleSenhasVO[] ObtemSenhasMitCastPro(string dadosSessao, string ultimoIP, string versao) {
            return base.Channel.ObtemSenhasMitCastPro(dadosSessao, ultimoIP, versao);
        }
        
        /// <summary>
        /// Método WCF para obter as senhas disponíveis para consumo do MIT Cast por hash de conteúdo
        /// </summary>
        public System.Threading.Tasks.Task<MIT_MAN_WEB.ClientWCF.ControleSenhasVO[]> ObtemSenhasMitCastProAsync(string dadosSessao, string ultimoIP, string versao) {
            return base.Channel.ObtemSenhasMitCastProAsync(dadosSessao, ultimoIP, versao);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        MIT_MAN_WEB.ClientWCF.PreCadastraMITPlayerCastResponse MIT_MAN_WEB.ClientWCF.IMitWcf.PreCadastraMITPlayerCast(MIT_MAN_WEB.ClientWCF.PreCadastraMITPlayerCastRequest request) {
            return base.Channel.PreCadastraMITPlayerCast(request);
        }
        
        public bool PreCadastraMITPlayerCast(string sessao, string IP, string Versao, string Loja, out int QtdLicencasRestantes, out int idMit, out string nomeMit, out int codigoMit, out int codigoLoja) {
            MIT_MAN_WEB.ClientWCF.PreCadastraMITPlayerCastRequest inValue = new MIT_MAN_WEB.ClientWCF.PreCadastraMITPlayerCastRequest();
            inValue.sessao = sessao;
            inValue.IP = IP;
            inValue.Versao = Versao;
            inValue.Loja = Loja;
            MIT_MAN_WEB.ClientWCF.PreCadastraMITPlayerCastResponse retVal = ((MIT_MAN_WEB.ClientWCF.IMitWcf)(this)).PreCadastraMITPlayerCast(inValue);
            QtdLicencasRestantes = retVal.QtdLicencasRestantes;
            idMit = retVal.idMit;
            nomeMit = retVal.nomeMit;
            codigoMit = retVal.codigoMit;
            codigoLoja = retVal.codigoLoja;
            return retVal.PreCadastraMITPlayerCastResult;
        }
        
        public System.Threading.Tasks.Task<MIT_MAN_WEB.ClientWCF.PreCadastraMITPlayerCastResponse> PreCadastraMITPlayerCastAsync(MIT_MAN_WEB.ClientWCF.PreCadastraMITPlayerCastRequest request) {
            return base.Channel.PreCadastraMITPlayerCastAsync(request);
        }
        
        /// <summary>
        /// Método WCF para obter as notícias
        /// </summary>
        public string ObtemNoticiasV1(string listaConteudosSerializada, string dadosSessao) {
            return base.Channel.ObtemNoticiasV1(listaConteudosSerializada, dadosSessao);
        }
        
        /// <summary>
        /// Método WCF para obter as notícias
        /// </summary>
        public System.Threading.Tasks.Task<string> ObtemNoticiasV1Async(string listaConteudosSerializada, string dadosSessao) {
            return base.Channel.ObtemNoticiasV1Async(listaConteudosSerializada, dadosSessao);
        }
        
        /// <summary>
        /// Método WCF para obter o objeto para o WebPro
        /// </summary>
        public string ObtemConteudoWebProV1(string listaConteudosSerializada, string dadosSessao) {
            return base.Channel.ObtemConteudoWebProV1(listaConteudosSerializada, dadosSessao);
        }
        
        /// <summary>
        /// Método WCF para obter o objeto para o WebPro
        /// </summary>
        public System.Threading.Tasks.Task<string> ObtemConteudoWebProV1Async(string listaConteudosSerializada, string dadosSessao) {
            return base.Channel.ObtemConteudoWebProV1Async(listaConteudosSerializada, dadosSessao);
        }
        
        /// <summary>
        /// Método WCF para obter o cartaz
        /// </summary>
        public string ObtemCartazV1(string listaConteudosSerializada, string dadosSessao) {
            return base.Channel.ObtemCartazV1(listaConteudosSerializada, dadosSessao);
        }
        
        /// <summary>
        /// Método WCF para obter o cartaz
        /// </summary>
        public System.Threading.Tasks.Task<string> ObtemCartazV1Async(string listaConteudosSerializada, string dadosSessao) {
            return base.Channel.ObtemCartazV1Async(listaConteudosSerializada, dadosSessao);
        }
        
        /// <summary>
        /// Método WCF para obter informações do cartaz
        /// </summary>
        public string ObtemInformacoesCartazV1(int idCartaz, string dadosSessao) {
            return base.Channel.ObtemInformacoesCartazV1(idCartaz, dadosSessao);
        }
        
        /// <summary>
        /// Método WCF para obter informações do cartaz
        /// </summary>
        public System.Threading.Tasks.Task<string> ObtemInformacoesCartazV1Async(int idCartaz, string dadosSessao) {
            return base.Channel.ObtemInformacoesCartazV1Async(idCartaz, dadosSessao);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        MIT_MAN_WEB.ClientWCF.PreCadastraTotemSenhaResponse MIT_MAN_WEB.ClientWCF.IMitWcf.PreCadastraTotemSenha(MIT_MAN_WEB.ClientWCF.PreCadastraTotemSenhaRequest request) {
            return base.Channel.PreCadastraTotemSenha(request);
        }
        
        public bool PreCadastraTotemSenha(string guid, MIT_MAN_WEB.ClientWCF.EnumSistemaOperacional sistemaOperacional, string Versao, string Loja, out int idTotem, out string nomeTotem) {
            MIT_MAN_WEB.ClientWCF.PreCadastraTotemSenhaRequest inValue = new MIT_MAN_WEB.ClientWCF.PreCadastraTotemSenhaRequest();
            inValue.guid = guid;
            inValue.sistemaOperacional = sistemaOperacional;
            inValue.Versao = Versao;
            inValue.Loja = Loja;
            MIT_MAN_WEB.ClientWCF.PreCadastraTotemSenhaResponse retVal = ((MIT_MAN_WEB.ClientWCF.IMitWcf)(this)).PreCadastraTotemSenha(inValue);
            idTotem = retVal.idTotem;
            nomeTotem = retVal.nomeTotem;
            return retVal.PreCadastraTotemSenhaResult;
        }
        
        public System.Threading.Tasks.Task<MIT_MAN_WEB.ClientWCF.PreCadastraTotemSenhaResponse> PreCadastraTotemSenhaAsync(MIT_MAN_WEB.ClientWCF.PreCadastraTotemSenhaRequest request) {
            return base.Channel.PreCadastraTotemSenhaAsync(request);
        }
        
        public string ConfiguraTotem(string guid, string Loja, string ipTotem, System.DateTime ultimaAlteracao, string configuracoesTotem) {
            return base.Channel.ConfiguraTotem(guid, Loja, ipTotem, ultimaAlteracao, configuracoesTotem);
        }
        
        public System.Threading.Tasks.Task<string> ConfiguraTotemAsync(string guid, string Loja, string ipTotem, System.DateTime ultimaAlteracao, string configuracoesTotem) {
            return base.Channel.ConfiguraTotemAsync(guid, Loja, ipTotem, ultimaAlteracao, configuracoesTotem);
        }
        
        /// <summary>
        /// Método para receber o log do totem
        /// </summary>
        public void RecebeLogTotem(string guid, string nomeLoja, string logs) {
            base.Channel.RecebeLogTotem(guid, nomeLoja, logs);
        }
        
        /// <summary>
        /// Método para receber o log do totem
        /// </summary>
        public System.Threading.Tasks.Task RecebeLogTotemAsync(string guid, string nomeLoja, string logs) {
            return base.Channel.RecebeLogTotemAsync(guid, nomeLoja, logs);
        }
        
        public MIT_MAN_WEB.ClientWCF.TotemSenhaVO ObtemDadosGradeTotemV1(string guid, string nomeLoja) {
            return base.Channel.ObtemDadosGradeTotemV1(guid, nomeLoja);
        }
        
        public System.Threading.Tasks.Task<MIT_MAN_WEB.ClientWCF.TotemSenhaVO> ObtemDadosGradeTotemV1Async(string guid, string nomeLoja) {
            return base.Channel.ObtemDadosGradeTotemV1Async(guid, nomeLoja);
        }
        
        /// <summary>
        /// Método WCF para obter caminhos das mídias do Totem
        /// </summary>
        public string BuscaArquivosMidiasTotemV1(string guid, int idArquivo, string nomeLoja) {
            return base.Channel.BuscaArquivosMidiasTotemV1(guid, idArquivo, nomeLoja);
        }
        
        /// <summary>
        /// Método WCF para obter caminhos das mídias do Totem
        /// </summary>
        public System.Threading.Tasks.Task<string> BuscaArquivosMidiasTotemV1Async(string guid, int idArquivo, string nomeLoja) {
            return base.Channel.BuscaArquivosMidiasTotemV1Async(guid, idArquivo, nomeLoja);
        }
        
        /// <summary>
        /// Método WCF para obter nome do departamento do Totem
        /// </summary>
        public System.Collections.Generic.Dictionary<int, string> ObtemDeptosTotemV1(string guid, string[] listaDeptos, string nomeLoja) {
            return base.Channel.ObtemDeptosTotemV1(guid, listaDeptos, nomeLoja);
        }
        
        /// <summary>
        /// Método WCF para obter nome do departamento do Totem
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.Dictionary<int, string>> ObtemDeptosTotemV1Async(string guid, string[] listaDeptos, string nomeLoja) {
            return base.Channel.ObtemDeptosTotemV1Async(guid, listaDeptos, nomeLoja);
        }
        
        /// <summary>
        /// Método WCF para obter data da última atualização do Totem
        /// </summary>
        public System.DateTime ObtemUltimaAtualizacaoTotemV1(string guid, string nomeLoja) {
            return base.Channel.ObtemUltimaAtualizacaoTotemV1(guid, nomeLoja);
        }
        
        /// <summary>
        /// Método WCF para obter data da última atualização do Totem
        /// </summary>
        public System.Threading.Tasks.Task<System.DateTime> ObtemUltimaAtualizacaoTotemV1Async(string guid, string nomeLoja) {
            return base.Channel.ObtemUltimaAtualizacaoTotemV1Async(guid, nomeLoja);
        }
        
        /// <summary>
        /// Método para verificar se existe atualização do MIT Cast Pro comparando as versões
        /// </summary>
        public bool ExisteAtualizacaoCastProV1(string versaoAtual, string dadosSessao) {
            return base.Channel.ExisteAtualizacaoCastProV1(versaoAtual, dadosSessao);
        }
        
        /// <summary>
        /// Método para verificar se existe atualização do MIT Cast Pro comparando as versões
        /// </summary>
        public System.Threading.Tasks.Task<bool> ExisteAtualizacaoCastProV1Async(string versaoAtual, string dadosSessao) {
            return base.Channel.ExisteAtualizacaoCastProV1Async(versaoAtual, dadosSessao);
        }
        
        public void AtualizaConfiguracaoCastV1(string dadosSessao, string ultimoIP, string versaoAtual) {
            base.Channel.AtualizaConfiguracaoCastV1(dadosSessao, ultimoIP, versaoAtual);
        }
        
        public System.Threading.Tasks.Task AtualizaConfiguracaoCastV1Async(string dadosSessao, string ultimoIP, string versaoAtual) {
            return base.Channel.AtualizaConfiguracaoCastV1Async(dadosSessao, ultimoIP, versaoAtual);
        }
        
        public void RegistrarInfoVideo(string sessao, string versaoJS, string[] informacoesVideo) {
            base.Channel.RegistrarInfoVideo(sessao, versaoJS, informacoesVideo);
        }
        
        public System.Threading.Tasks.Task RegistrarInfoVideoAsync(string sessao, string versaoJS, string[] informacoesVideo) {
            return base.Channel.RegistrarInfoVideoAsync(sessao, versaoJS, informacoesVideo);
        }
        
        /// <summary>
        /// Método WCF para obter o caminho das mídias nativas
        /// </summary>
        public string BuscaArquivosMidiasNativasV1(string listaConteudosSerializada, string dadosSessao) {
            return base.Channel.BuscaArquivosMidiasNativasV1(listaConteudosSerializada, dadosSessao);
        }
        
        /// <summary>
        /// Método WCF para obter o caminho das mídias nativas
        /// </summary>
        public System.Threading.Tasks.Task<string> BuscaArquivosMidiasNativasV1Async(string listaConteudosSerializada, string dadosSessao) {
            return base.Channel.BuscaArquivosMidiasNativasV1Async(listaConteudosSerializada, dadosSessao);
        }
        
        /// <summary>
        /// Método WCF para obter o caminho das mídias nativas para os totens.
        /// </summary>
        public string BuscaArquivosMidiasNativasTotemV1(string guid, string nomeMidia) {
            return base.Channel.BuscaArquivosMidiasNativasTotemV1(guid, nomeMidia);
        }
        
        /// <summary>
        /// Método WCF para obter o caminho das mídias nativas para os totens.
        /// </summary>
        public System.Threading.Tasks.Task<string> BuscaArquivosMidiasNativasTotemV1Async(string guid, string nomeMidia) {
            return base.Channel.BuscaArquivosMidiasNativasTotemV1Async(guid, nomeMidia);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        MIT_MAN_WEB.ClientWCF.ObtemListaLojasTotemResponse MIT_MAN_WEB.ClientWCF.IMitWcf.ObtemListaLojasTotem(MIT_MAN_WEB.ClientWCF.ObtemListaLojasTotemRequest request) {
            return base.Channel.ObtemListaLojasTotem(request);
        }
        
        public string[] ObtemListaLojasTotem(string guid, out bool JaCadastrado) {
            MIT_MAN_WEB.ClientWCF.ObtemListaLojasTotemRequest inValue = new MIT_MAN_WEB.ClientWCF.ObtemListaLojasTotemRequest();
            inValue.guid = guid;
            MIT_MAN_WEB.ClientWCF.ObtemListaLojasTotemResponse retVal = ((MIT_MAN_WEB.ClientWCF.IMitWcf)(this)).ObtemListaLojasTotem(inValue);
            JaCadastrado = retVal.JaCadastrado;
            return retVal.ObtemListaLojasTotemResult;
        }
        
        public System.Threading.Tasks.Task<MIT_MAN_WEB.ClientWCF.ObtemListaLojasTotemResponse> ObtemListaLojasTotemAsync(MIT_MAN_WEB.ClientWCF.ObtemListaLojasTotemRequest request) {
            return base.Channel.ObtemListaLojasTotemAsync(request);
        }
        
        public string BuscaURLMidiasV1(string listaConteudosSerializada, string sessao) {
            return base.Channel.BuscaURLMidiasV1(listaConteudosSerializada, sessao);
        }
        
        public System.Threading.Tasks.Task<string> BuscaURLMidiasV1Async(string listaConteudosSerializada, string sessao) {
            return base.Channel.BuscaURLMidiasV1Async(listaConteudosSerializada, sessao);
        }
    }
}
