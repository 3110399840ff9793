namespace MIT_MAN_WEB.ClientWCF {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="MIT_MAN_WEB.ClientWCF.IMitWcf")]
    public interface IMitWcf {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/ObtemTabelaPreco", ReplyAction="http://tempuri.org/IMitWcf/ObtemTabelaPrecoResponse")]
        TabelaPrecoVO ObtemTabelaPreco(int sequencial, string sessao);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/ObtemTabelaPreco", ReplyAction="http://tempuri.org/IMitWcf/ObtemTabelaPrecoResponse")]
        System.Threading.Tasks.Task<TabelaPrecoVO> ObtemTabelaPrecoAsync(int sequencial, string sessao);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/ObtemConfiguracao", ReplyAction="http://tempuri.org/IMitWcf/ObtemConfiguracaoResponse")]
        MitPlayerLightVO ObtemConfiguracao(string sessao, string ultimoIP, string versao);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/ObtemConfiguracao", ReplyAction="http://tempuri.org/IMitWcf/ObtemConfiguracaoResponse")]
        System.Threading.Tasks.Task<MitPlayerLightVO> ObtemConfiguracaoAsync(string sessao, string ultimoIP, string versao);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/ObtemQtdLinhasTabela", ReplyAction="http://tempuri.org/IMitWcf/ObtemQtdLinhasTabelaResponse")]
        int ObtemQtdLinhasTabela(int sequencialTabela, string sessao);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/ObtemQtdLinhasTabela", ReplyAction="http://tempuri.org/IMitWcf/ObtemQtdLinhasTabelaResponse")]
        System.Threading.Tasks.Task<int> ObtemQtdLinhasTabelaAsync(int sequencialTabela, string sessao);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/ObtemSenhasDisponiveis", ReplyAction="http://tempuri.org/IMitWcf/ObtemSenhasDisponiveisResponse")]
        ControleSenhasVO[] ObtemSenhasDisponiveis(string sessao, string ultimoIP, string versao, int tipoAtendimento);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/ObtemSenhasDisponiveis", ReplyAction="http://tempuri.org/IMitWcf/ObtemSenhasDisponiveisResponse")]
        System.Threading.Tasks.Task<ControleSenhasVO[]> ObtemSenhasDisponiveisAsync(string sessao, string ultimoIP, string versao, int tipoAtendimento);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/SolicitaSenhaParaTotemV2", ReplyAction="http://tempuri.org/IMitWcf/SolicitaSenhaParaTotemV2Response")]
        RetornaSenhaTotemTO SolicitaSenhaParaTotemV2(string palavraChave, int codigoAssociado, string nomeLoja, EnumTipoAtendimento tipoAtendimento);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/SolicitaSenhaParaTotemV2", ReplyAction="http://tempuri.org/IMitWcf/SolicitaSenhaParaTotemV2Response")]
        System.Threading.Tasks.Task<RetornaSenhaTotemTO> SolicitaSenhaParaTotemV2Async(string palavraChave, int codigoAssociado, string nomeLoja, EnumTipoAtendimento tipoAtendimento);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/ObtemSenhaNaFilaLocal", ReplyAction="http://tempuri.org/IMitWcf/ObtemSenhaNaFilaLocalResponse")]
        FilaAtendimentoMITDadosTO ObtemSenhaNaFilaLocal(string hash);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/ObtemSenhaNaFilaLocal", ReplyAction="http://tempuri.org/IMitWcf/ObtemSenhaNaFilaLocalResponse")]
        System.Threading.Tasks.Task<FilaAtendimentoMITDadosTO> ObtemSenhaNaFilaLocalAsync(string hash);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/ObtemSenhaNoHistorico", ReplyAction="http://tempuri.org/IMitWcf/ObtemSenhaNoHistoricoResponse")]
        FilaAtendimentoMITDadosTO ObtemSenhaNoHistorico(string hash);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/ObtemSenhaNoHistorico", ReplyAction="http://tempuri.org/IMitWcf/ObtemSenhaNoHistoricoResponse")]
        System.Threading.Tasks.Task<FilaAtendimentoMITDadosTO> ObtemSenhaNoHistoricoAsync(string hash);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/ObtemIntervaloNoticia", ReplyAction="http://tempuri.org/IMitWcf/ObtemIntervaloNoticiaResponse")]
        int ObtemIntervaloNoticia(int sequencialNoticia, string sessao, TipoMITPlayer tipoMITPlayer);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/ObtemIntervaloNoticia", ReplyAction="http://tempuri.org/IMitWcf/ObtemIntervaloNoticiaResponse")]
        System.Threading.Tasks.Task<int> ObtemIntervaloNoticiaAsync(int sequencialNoticia, string sessao, TipoMITPlayer tipoMITPlayer);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/ObtemNoticia", ReplyAction="http://tempuri.org/IMitWcf/ObtemNoticiaResponse")]
        string ObtemNoticia(int sequencialNoticia, string sessao, TipoMITPlayer tipoMITPlayer);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/ObtemNoticia", ReplyAction="http://tempuri.org/IMitWcf/ObtemNoticiaResponse")]
        System.Threading.Tasks.Task<string> ObtemNoticiaAsync(int sequencialNoticia, string sessao, TipoMITPlayer tipoMITPlayer);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/ObtemModeloDeGradeConfigurado", ReplyAction="http://tempuri.org/IMitWcf/ObtemModeloDeGradeConfiguradoResponse")]
        ModeloMITLightVO ObtemModeloDeGradeConfigurado(string sessao);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/ObtemModeloDeGradeConfigurado", ReplyAction="http://tempuri.org/IMitWcf/ObtemModeloDeGradeConfiguradoResponse")]
        System.Threading.Tasks.Task<ModeloMITLightVO> ObtemModeloDeGradeConfiguradoAsync(string sessao);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/ObtemCaminhoMidia", ReplyAction="http://tempuri.org/IMitWcf/ObtemCaminhoMidiaResponse")]
        string ObtemCaminhoMidia(int idConteudo, string sessao);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/ObtemCaminhoMidia", ReplyAction="http://tempuri.org/IMitWcf/ObtemCaminhoMidiaResponse")]
        System.Threading.Tasks.Task<string> ObtemCaminhoMidiaAsync(int idConteudo, string sessao);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/VerificaServicoWCF", ReplyAction="http://tempuri.org/IMitWcf/VerificaServicoWCFResponse")]
        bool VerificaServicoWCF();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/VerificaServicoWCF", ReplyAction="http://tempuri.org/IMitWcf/VerificaServicoWCFResponse")]
        System.Threading.Tasks.Task<bool> VerificaServicoWCFAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/ObtemListaLojas", ReplyAction="http://tempuri.org/IMitWcf/ObtemListaLojasResponse")]
        ObtemListaLojasResponse ObtemListaLojas(ObtemListaLojasRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/ObtemListaLojas", ReplyAction="http://tempuri.org/IMitWcf/ObtemListaLojasResponse")]
        System.Threading.Tasks.Task<ObtemListaLojasResponse> ObtemListaLojasAsync(ObtemListaLojasRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/PreCadastraMITPlayerLight", ReplyAction="http://tempuri.org/IMitWcf/PreCadastraMITPlayerLightResponse")]
        PreCadastraMITPlayerLightResponse PreCadastraMITPlayerLight(PreCadastraMITPlayerLightRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/PreCadastraMITPlayerLight", ReplyAction="http://tempuri.org/IMitWcf/PreCadastraMITPlayerLightResponse")]
        System.Threading.Tasks.Task<PreCadastraMITPlayerLightResponse> PreCadastraMITPlayerLightAsync(PreCadastraMITPlayerLightRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/LimpaSenhasAntigas", ReplyAction="http://tempuri.org/IMitWcf/LimpaSenhasAntigasResponse")]
        void LimpaSenhasAntigas(string sessao);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/LimpaSenhasAntigas", ReplyAction="http://tempuri.org/IMitWcf/LimpaSenhasAntigasResponse")]
        System.Threading.Tasks.Task LimpaSenhasAntigasAsync(string sessao);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/InformacoesHardKey", ReplyAction="http://tempuri.org/IMitWcf/InformacoesHardKeyResponse")]
        string InformacoesHardKey();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/InformacoesHardKey", ReplyAction="http://tempuri.org/IMitWcf/InformacoesHardKeyResponse")]
        System.Threading.Tasks.Task<string> InformacoesHardKeyAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/SalvaArquivoImagemTabelaPrecoCasoNaoExista", ReplyAction="http://tempuri.org/IMitWcf/SalvaArquivoImagemTabelaPrecoCasoNaoExistaResponse")]
        string SalvaArquivoImagemTabelaPrecoCasoNaoExista(string sessao, string tipoImagem, string caminhoImagem, int sequencialTabela, int idArquivo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/SalvaArquivoImagemTabelaPrecoCasoNaoExista", ReplyAction="http://tempuri.org/IMitWcf/SalvaArquivoImagemTabelaPrecoCasoNaoExistaResponse")]
        System.Threading.Tasks.Task<string> SalvaArquivoImagemTabelaPrecoCasoNaoExistaAsync(string sessao, string tipoImagem, string caminhoImagem, int sequencialTabela, int idArquivo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/RetornaUrlMidia", ReplyAction="http://tempuri.org/IMitWcf/RetornaUrlMidiaResponse")]
        RetornaUrlMidiaResponse RetornaUrlMidia(RetornaUrlMidiaRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/RetornaUrlMidia", ReplyAction="http://tempuri.org/IMitWcf/RetornaUrlMidiaResponse")]
        System.Threading.Tasks.Task<RetornaUrlMidiaResponse> RetornaUrlMidiaAsync(RetornaUrlMidiaRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/RetornaUrlMidiaCastProV1", ReplyAction="http://tempuri.org/IMitWcf/RetornaUrlMidiaCastProV1Response")]
        RetornaUrlMidiaCastProV1Response RetornaUrlMidiaCastProV1(RetornaUrlMidiaCastProV1Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/RetornaUrlMidiaCastProV1", ReplyAction="http://tempuri.org/IMitWcf/RetornaUrlMidiaCastProV1Response")]
        System.Threading.Tasks.Task<RetornaUrlMidiaCastProV1Response> RetornaUrlMidiaCastProV1Async(RetornaUrlMidiaCastProV1Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/ExisteAtualizacaoDisponivel", ReplyAction="http://tempuri.org/IMitWcf/ExisteAtualizacaoDisponivelResponse")]
        bool ExisteAtualizacaoDisponivel(string versaoAtual);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/ExisteAtualizacaoDisponivel", ReplyAction="http://tempuri.org/IMitWcf/ExisteAtualizacaoDisponivelResponse")]
        System.Threading.Tasks.Task<bool> ExisteAtualizacaoDisponivelAsync(string versaoAtual);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/ExisteAtualizacaoCastEasyDisponivel", ReplyAction="http://tempuri.org/IMitWcf/ExisteAtualizacaoCastEasyDisponivelResponse")]
        bool ExisteAtualizacaoCastEasyDisponivel(string versaoAtual);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/ExisteAtualizacaoCastEasyDisponivel", ReplyAction="http://tempuri.org/IMitWcf/ExisteAtualizacaoCastEasyDisponivelResponse")]
        System.Threading.Tasks.Task<bool> ExisteAtualizacaoCastEasyDisponivelAsync(string versaoAtual);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/LicencasExcedidas", ReplyAction="http://tempuri.org/IMitWcf/LicencasExcedidasResponse")]
        LicencasExcedidasResponse LicencasExcedidas(LicencasExcedidasRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/LicencasExcedidas", ReplyAction="http://tempuri.org/IMitWcf/LicencasExcedidasResponse")]
        System.Threading.Tasks.Task<LicencasExcedidasResponse> LicencasExcedidasAsync(LicencasExcedidasRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/MitPossuiLicenca", ReplyAction="http://tempuri.org/IMitWcf/MitPossuiLicencaResponse")]
        bool MitPossuiLicenca(string macAddress);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/MitPossuiLicenca", ReplyAction="http://tempuri.org/IMitWcf/MitPossuiLicencaResponse")]
        System.Threading.Tasks.Task<bool> MitPossuiLicencaAsync(string macAddress);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/SolicitaIncrementoDeSenha", ReplyAction="http://tempuri.org/IMitWcf/SolicitaIncrementoDeSenhaResponse")]
        void SolicitaIncrementoDeSenha(string sessao);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/SolicitaIncrementoDeSenha", ReplyAction="http://tempuri.org/IMitWcf/SolicitaIncrementoDeSenhaResponse")]
        System.Threading.Tasks.Task SolicitaIncrementoDeSenhaAsync(string sessao);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/SolicitaSenhaEspefica", ReplyAction="http://tempuri.org/IMitWcf/SolicitaSenhaEspeficaResponse")]
        void SolicitaSenhaEspefica(string sessao, string senhaDigitada);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/SolicitaSenhaEspefica", ReplyAction="http://tempuri.org/IMitWcf/SolicitaSenhaEspeficaResponse")]
        System.Threading.Tasks.Task SolicitaSenhaEspeficaAsync(string sessao, string senhaDigitada);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/SolicitaRepetirUltimaSenha", ReplyAction="http://tempuri.org/IMitWcf/SolicitaRepetirUltimaSenhaResponse")]
        void SolicitaRepetirUltimaSenha(string sessao);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/SolicitaRepetirUltimaSenha", ReplyAction="http://tempuri.org/IMitWcf/SolicitaRepetirUltimaSenhaResponse")]
        System.Threading.Tasks.Task SolicitaRepetirUltimaSenhaAsync(string sessao);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/RegistrarLogPlayer", ReplyAction="http://tempuri.org/IMitWcf/RegistrarLogPlayerResponse")]
        void RegistrarLogPlayer(string sessao, string versaoJS, string[] logs);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/RegistrarLogPlayer", ReplyAction="http://tempuri.org/IMitWcf/RegistrarLogPlayerResponse")]
        System.Threading.Tasks.Task RegistrarLogPlayerAsync(string sessao, string versaoJS, string[] logs);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/ConfiguracoesGeraisMIT", ReplyAction="http://tempuri.org/IMitWcf/ConfiguracoesGeraisMITResponse")]
        ConfiguracoesGeraisMITResponse ConfiguracoesGeraisMIT(ConfiguracoesGeraisMITRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/ConfiguracoesGeraisMIT", ReplyAction="http://tempuri.org/IMitWcf/ConfiguracoesGeraisMITResponse")]
        System.Threading.Tasks.Task<ConfiguracoesGeraisMITResponse> ConfiguracoesGeraisMITAsync(ConfiguracoesGeraisMITRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/ObtemDeptos", ReplyAction="http://tempuri.org/IMitWcf/ObtemDeptosResponse")]
        System.Collections.Generic.Dictionary<int, string> ObtemDeptos(string sessao, int[] listaDeptos);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/ObtemDeptos", ReplyAction="http://tempuri.org/IMitWcf/ObtemDeptosResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.Dictionary<int, string>> ObtemDeptosAsync(string sessao, int[] listaDeptos);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/TrataTerminoConteudo", ReplyAction="http://tempuri.org/IMitWcf/TrataTerminoConteudoResponse")]
        void TrataTerminoConteudo(string dadosSessao, int zona, int ordem);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/TrataTerminoConteudo", ReplyAction="http://tempuri.org/IMitWcf/TrataTerminoConteudoResponse")]
        System.Threading.Tasks.Task TrataTerminoConteudoAsync(string dadosSessao, int zona, int ordem);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/BuscaMitCast", ReplyAction="http://tempuri.org/IMitWcf/BuscaMitCastResponse")]
        MitCastProVO BuscaMitCast(string sessao);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/BuscaMitCast", ReplyAction="http://tempuri.org/IMitWcf/BuscaMitCastResponse")]
        System.Threading.Tasks.Task<MitCastProVO> BuscaMitCastAsync(string sessao);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/ObtemHashGradeMITCast", ReplyAction="http://tempuri.org/IMitWcf/ObtemHashGradeMITCastResponse")]
        string ObtemHashGradeMITCast(int id, string dadosSessao);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/ObtemHashGradeMITCast", ReplyAction="http://tempuri.org/IMitWcf/ObtemHashGradeMITCastResponse")]
        System.Threading.Tasks.Task<string> ObtemHashGradeMITCastAsync(int id, string dadosSessao);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/ObtemObjetoMitCompleto", ReplyAction="http://tempuri.org/IMitWcf/ObtemObjetoMitCompletoResponse")]
        string ObtemObjetoMitCompleto(string dadosSessao, int id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/ObtemObjetoMitCompleto", ReplyAction="http://tempuri.org/IMitWcf/ObtemObjetoMitCompletoResponse")]
        System.Threading.Tasks.Task<string> ObtemObjetoMitCompletoAsync(string dadosSessao, int id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/BuscaProgramacaoPorMit", ReplyAction="http://tempuri.org/IMitWcf/BuscaProgramacaoPorMitResponse")]
        ProgramacaoMITCastProVO[] BuscaProgramacaoPorMit(string sessao, int idMit);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/BuscaProgramacaoPorMit", ReplyAction="http://tempuri.org/IMitWcf/BuscaProgramacaoPorMitResponse")]
        System.Threading.Tasks.Task<ProgramacaoMITCastProVO[]> BuscaProgramacaoPorMitAsync(string sessao, int idMit);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/BuscaArquivoMidia", ReplyAction="http://tempuri.org/IMitWcf/BuscaArquivoMidiaResponse")]
        string BuscaArquivoMidia(int arquivo, string sessao);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/BuscaArquivoMidia", ReplyAction="http://tempuri.org/IMitWcf/BuscaArquivoMidiaResponse")]
        System.Threading.Tasks.Task<string> BuscaArquivoMidiaAsync(int arquivo, string sessao);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/ObtemConfiguracaoEnvioSenhaV1", ReplyAction="http://tempuri.org/IMitWcf/ObtemConfiguracaoEnvioSenhaV1Response")]
        RetornaConfiguracaoTotemTO ObtemConfiguracaoEnvioSenhaV1(string palavraChave);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/ObtemConfiguracaoEnvioSenhaV1", ReplyAction="http://tempuri.org/IMitWcf/ObtemConfiguracaoEnvioSenhaV1Response")]
        System.Threading.Tasks.Task<RetornaConfiguracaoTotemTO> ObtemConfiguracaoEnvioSenhaV1Async(string palavraChave);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/ObtemConfiguracaoEnvioSenhaV2", ReplyAction="http://tempuri.org/IMitWcf/ObtemConfiguracaoEnvioSenhaV2Response")]
        RetornaConfiguracaoTotemTO ObtemConfiguracaoEnvioSenhaV2(string palavraChave, string nomeLoja);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/ObtemConfiguracaoEnvioSenhaV2", ReplyAction="http://tempuri.org/IMitWcf/ObtemConfiguracaoEnvioSenhaV2Response")]
        System.Threading.Tasks.Task<RetornaConfiguracaoTotemTO> ObtemConfiguracaoEnvioSenhaV2Async(string palavraChave, string nomeLoja);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/BuscaArquivosMidiasV2", ReplyAction="http://tempuri.org/IMitWcf/BuscaArquivosMidiasV2Response")]
        string BuscaArquivosMidiasV2(string listaConteudosSerializada, string sessao);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/BuscaArquivosMidiasV2", ReplyAction="http://tempuri.org/IMitWcf/BuscaArquivosMidiasV2Response")]
        System.Threading.Tasks.Task<string> BuscaArquivosMidiasV2Async(string listaConteudosSerializada, string sessao);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/ObtemInformacoesTabela", ReplyAction="http://tempuri.org/IMitWcf/ObtemInformacoesTabelaResponse")]
        string ObtemInformacoesTabela(string listaConteudosSerializada, string dadosSessao);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/ObtemInformacoesTabela", ReplyAction="http://tempuri.org/IMitWcf/ObtemInformacoesTabelaResponse")]
        System.Threading.Tasks.Task<string> ObtemInformacoesTabelaAsync(string listaConteudosSerializada, string dadosSessao);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/AtrasaSenhaFilaLocal", ReplyAction="http://tempuri.org/IMitWcf/AtrasaSenhaFilaLocalResponse")]
        FilaAtendimentoMITDadosTO AtrasaSenhaFilaLocal(string hash);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/AtrasaSenhaFilaLocal", ReplyAction="http://tempuri.org/IMitWcf/AtrasaSenhaFilaLocalResponse")]
        System.Threading.Tasks.Task<FilaAtendimentoMITDadosTO> AtrasaSenhaFilaLocalAsync(string hash);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/DesisteSenhaFilaLocal", ReplyAction="http://tempuri.org/IMitWcf/DesisteSenhaFilaLocalResponse")]
        void DesisteSenhaFilaLocal(string hash);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/DesisteSenhaFilaLocal", ReplyAction="http://tempuri.org/IMitWcf/DesisteSenhaFilaLocalResponse")]
        System.Threading.Tasks.Task DesisteSenhaFilaLocalAsync(string hash);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/BuscaArquivosTabela", ReplyAction="http://tempuri.org/IMitWcf/BuscaArquivosTabelaResponse")]
        string BuscaArquivosTabela(string listaConteudosSerializada, string sessao, float largura, float altura);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/BuscaArquivosTabela", ReplyAction="http://tempuri.org/IMitWcf/BuscaArquivosTabelaResponse")]
        System.Threading.Tasks.Task<string> BuscaArquivosTabelaAsync(string listaConteudosSerializada, string sessao, float largura, float altura);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/ObtemSenhasMitCastPro", ReplyAction="http://tempuri.org/IMitWcf/ObtemSenhasMitCastProResponse")]
        ControleSenhasVO[] ObtemSenhasMitCastPro(string dadosSessao, string ultimoIP, string versao);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/ObtemSenhasMitCastPro", ReplyAction="http://tempuri.org/IMitWcf/ObtemSenhasMitCastProResponse")]
        System.Threading.Tasks.Task<ControleSenhasVO[]> ObtemSenhasMitCastProAsync(string dadosSessao, string ultimoIP, string versao);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/PreCadastraMITPlayerCast", ReplyAction="http://tempuri.org/IMitWcf/PreCadastraMITPlayerCastResponse")]
        PreCadastraMITPlayerCastResponse PreCadastraMITPlayerCast(PreCadastraMITPlayerCastRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/PreCadastraMITPlayerCast", ReplyAction="http://tempuri.org/IMitWcf/PreCadastraMITPlayerCastResponse")]
        System.Threading.Tasks.Task<PreCadastraMITPlayerCastResponse> PreCadastraMITPlayerCastAsync(PreCadastraMITPlayerCastRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/ObtemNoticiasV1", ReplyAction="http://tempuri.org/IMitWcf/ObtemNoticiasV1Response")]
        string ObtemNoticiasV1(string listaConteudosSerializada, string dadosSessao);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/ObtemNoticiasV1", ReplyAction="http://tempuri.org/IMitWcf/ObtemNoticiasV1Response")]
        System.Threading.Tasks.Task<string> ObtemNoticiasV1Async(string listaConteudosSerializada, string dadosSessao);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/ObtemConteudoWebProV1", ReplyAction="http://tempuri.org/IMitWcf/ObtemConteudoWebProV1Response")]
        string ObtemConteudoWebProV1(string listaConteudosSerializada, string dadosSessao);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/ObtemConteudoWebProV1", ReplyAction="http://tempuri.org/IMitWcf/ObtemConteudoWebProV1Response")]
        System.Threading.Tasks.Task<string> ObtemConteudoWebProV1Async(string listaConteudosSerializada, string dadosSessao);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/ObtemCartazV1", ReplyAction="http://tempuri.org/IMitWcf/ObtemCartazV1Response")]
        string ObtemCartazV1(string listaConteudosSerializada, string dadosSessao);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/ObtemCartazV1", ReplyAction="http://tempuri.org/IMitWcf/ObtemCartazV1Response")]
        System.Threading.Tasks.Task<string> ObtemCartazV1Async(string listaConteudosSerializada, string dadosSessao);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/ObtemInformacoesCartazV1", ReplyAction="http://tempuri.org/IMitWcf/ObtemInformacoesCartazV1Response")]
        string ObtemInformacoesCartazV1(int idCartaz, string dadosSessao);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/ObtemInformacoesCartazV1", ReplyAction="http://tempuri.org/IMitWcf/ObtemInformacoesCartazV1Response")]
        System.Threading.Tasks.Task<string> ObtemInformacoesCartazV1Async(int idCartaz, string dadosSessao);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/PreCadastraTotemSenha", ReplyAction="http://tempuri.org/IMitWcf/PreCadastraTotemSenhaResponse")]
        PreCadastraTotemSenhaResponse PreCadastraTotemSenha(PreCadastraTotemSenhaRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/PreCadastraTotemSenha", ReplyAction="http://tempuri.org/IMitWcf/PreCadastraTotemSenhaResponse")]
        System.Threading.Tasks.Task<PreCadastraTotemSenhaResponse> PreCadastraTotemSenhaAsync(PreCadastraTotemSenhaRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/ConfiguraTotem", ReplyAction="http://tempuri.org/IMitWcf/ConfiguraTotemResponse")]
        string ConfiguraTotem(string guid, string Loja, string ipTotem, System.DateTime ultimaAlteracao, string configuracoesTotem);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/ConfiguraTotem", ReplyAction="http://tempuri.org/IMitWcf/ConfiguraTotemResponse")]
        System.Threading.Tasks.Task<string> ConfiguraTotemAsync(string guid, string Loja, string ipTotem, System.DateTime ultimaAlteracao, string configuracoesTotem);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/RecebeLogTotem", ReplyAction="http://tempuri.org/IMitWcf/RecebeLogTotemResponse")]
        void RecebeLogTotem(string guid, string nomeLoja, string logs);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/RecebeLogTotem", ReplyAction="http://tempuri.org/IMitWcf/RecebeLogTotemResponse")]
        System.Threading.Tasks.Task RecebeLogTotemAsync(string guid, string nomeLoja, string logs);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/ObtemDadosGradeTotemV1", ReplyAction="http://tempuri.org/IMitWcf/ObtemDadosGradeTotemV1Response")]
        TotemSenhaVO ObtemDadosGradeTotemV1(string guid, string nomeLoja);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/ObtemDadosGradeTotemV1", ReplyAction="http://tempuri.org/IMitWcf/ObtemDadosGradeTotemV1Response")]
        System.Threading.Tasks.Task<TotemSenhaVO> ObtemDadosGradeTotemV1Async(string guid, string nomeLoja);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/BuscaArquivosMidiasTotemV1", ReplyAction="http://tempuri.org/IMitWcf/BuscaArquivosMidiasTotemV1Response")]
        string BuscaArquivosMidiasTotemV1(string guid, int idArquivo, string nomeLoja);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/BuscaArquivosMidiasTotemV1", ReplyAction="http://tempuri.org/IMitWcf/BuscaArquivosMidiasTotemV1Response")]
        System.Threading.Tasks.Task<string> BuscaArquivosMidiasTotemV1Async(string guid, int idArquivo, string nomeLoja);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/ObtemDeptosTotemV1", ReplyAction="http://tempuri.org/IMitWcf/ObtemDeptosTotemV1Response")]
        System.Collections.Generic.Dictionary<int, string> ObtemDeptosTotemV1(string guid, string[] listaDeptos, string nomeLoja);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/ObtemDeptosTotemV1", ReplyAction="http://tempuri.org/IMitWcf/ObtemDeptosTotemV1Response")]
        System.Threading.Tasks.Task<System.Collections.Generic.Dictionary<int, string>> ObtemDeptosTotemV1Async(string guid, string[] listaDeptos, string nomeLoja);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/ObtemUltimaAtualizacaoTotemV1", ReplyAction="http://tempuri.org/IMitWcf/ObtemUltimaAtualizacaoTotemV1Response")]
        System.DateTime ObtemUltimaAtualizacaoTotemV1(string guid, string nomeLoja);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/ObtemUltimaAtualizacaoTotemV1", ReplyAction="http://tempuri.org/IMitWcf/ObtemUltimaAtualizacaoTotemV1Response")]
        System.Threading.Tasks.Task<System.DateTime> ObtemUltimaAtualizacaoTotemV1Async(string guid, string nomeLoja);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/ExisteAtualizacaoCastProV1", ReplyAction="http://tempuri.org/IMitWcf/ExisteAtualizacaoCastProV1Response")]
        bool ExisteAtualizacaoCastProV1(string versaoAtual, string dadosSessao);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/ExisteAtualizacaoCastProV1", ReplyAction="http://tempuri.org/IMitWcf/ExisteAtualizacaoCastProV1Response")]
        System.Threading.Tasks.Task<bool> ExisteAtualizacaoCastProV1Async(string versaoAtual, string dadosSessao);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/AtualizaConfiguracaoCastV1", ReplyAction="http://tempuri.org/IMitWcf/AtualizaConfiguracaoCastV1Response")]
        void AtualizaConfiguracaoCastV1(string dadosSessao, string ultimoIP, string versaoAtual);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/AtualizaConfiguracaoCastV1", ReplyAction="http://tempuri.org/IMitWcf/AtualizaConfiguracaoCastV1Response")]
        System.Threading.Tasks.Task AtualizaConfiguracaoCastV1Async(string dadosSessao, string ultimoIP, string versaoAtual);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/RegistrarInfoVideo", ReplyAction="http://tempuri.org/IMitWcf/RegistrarInfoVideoResponse")]
        void RegistrarInfoVideo(string sessao, string versaoJS, string[] informacoesVideo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/RegistrarInfoVideo", ReplyAction="http://tempuri.org/IMitWcf/RegistrarInfoVideoResponse")]
        System.Threading.Tasks.Task RegistrarInfoVideoAsync(string sessao, string versaoJS, string[] informacoesVideo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/BuscaArquivosMidiasNativasV1", ReplyAction="http://tempuri.org/IMitWcf/BuscaArquivosMidiasNativasV1Response")]
        string BuscaArquivosMidiasNativasV1(string listaConteudosSerializada, string dadosSessao);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/BuscaArquivosMidiasNativasV1", ReplyAction="http://tempuri.org/IMitWcf/BuscaArquivosMidiasNativasV1Response")]
        System.Threading.Tasks.Task<string> BuscaArquivosMidiasNativasV1Async(string listaConteudosSerializada, string dadosSessao);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/BuscaArquivosMidiasNativasTotemV1", ReplyAction="http://tempuri.org/IMitWcf/BuscaArquivosMidiasNativasTotemV1Response")]
        string BuscaArquivosMidiasNativasTotemV1(string guid, string nomeMidia);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/BuscaArquivosMidiasNativasTotemV1", ReplyAction="http://tempuri.org/IMitWcf/BuscaArquivosMidiasNativasTotemV1Response")]
        System.Threading.Tasks.Task<string> BuscaArquivosMidiasNativasTotemV1Async(string guid, string nomeMidia);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/ObtemListaLojasTotem", ReplyAction="http://tempuri.org/IMitWcf/ObtemListaLojasTotemResponse")]
        ObtemListaLojasTotemResponse ObtemListaLojasTotem(ObtemListaLojasTotemRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/ObtemListaLojasTotem", ReplyAction="http://tempuri.org/IMitWcf/ObtemListaLojasTotemResponse")]
        System.Threading.Tasks.Task<ObtemListaLojasTotemResponse> ObtemListaLojasTotemAsync(ObtemListaLojasTotemRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/BuscaURLMidiasV1", ReplyAction="http://tempuri.org/IMitWcf/BuscaURLMidiasV1Response")]
        string BuscaURLMidiasV1(string listaConteudosSerializada, string sessao);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMitWcf/BuscaURLMidiasV1", ReplyAction="http://tempuri.org/IMitWcf/BuscaURLMidiasV1Response")]
        System.Threading.Tasks.Task<string> BuscaURLMidiasV1Async(string listaConteudosSerializada, string sessao);
    }
}
