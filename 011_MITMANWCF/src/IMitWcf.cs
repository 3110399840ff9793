using System.Collections.Generic;
using System.ServiceModel;
using Alnolor.MIT.Comuns.Enumerates;
using Alnolor.MIT.MobileLib.Enumerates;
using Alnolor.MIT.Comuns.GradeLight;
using Alnolor.MIT.MobileLib.GradeLight;
using Alnolor.MIT.Comuns.TO;
using Alnolor.MIT.Comuns.VO;
using Alnolor.MIT.MobileLib.Integracao;

namespace MIT_MAN_WCF
{
    /// <summary>
    /// Operation names come from the method names, so renaming a method or changing its parameters
    /// breaks deployed players and kiosks; new behaviour is added as a new suffixed method (V1, V2)
    /// and the older one is left in place.
    /// </summary>
    [ServiceContract]
    public interface IMitWcf
    {
        #region Novos

        [OperationContract]
        TabelaPrecoVO ObtemTabelaPreco(int sequencial, string sessao);

        [OperationContract]
        MitPlayerLightVO ObtemConfiguracao(string sessao, string ultimoIP, string versao);

        [OperationContract]
        int ObtemQtdLinhasTabela(int sequencialTabela, string sessao);

        [OperationContract]
        List<ControleSenhasVO> ObtemSenhasDisponiveis(string sessao, string ultimoIP, string versao, int tipoAtendimento);

        /// <summary>
        /// Obtem senha via Totem por Tipo (FlagSistema nas Lojas) se em branco traz todos normais e preferenciais
        /// </summary>
        [OperationContract]
        RetornaSenhaTotemTO SolicitaSenhaParaTotemV2(string palavraChave, int codigoAssociado, string nomeLoja, EnumTipoAtendimento tipoAtendimento);

        [OperationContract]
        FilaAtendimentoMITDadosTO ObtemSenhaNaFilaLocal(string hash);

        [OperationContract]
        FilaAtendimentoMITDadosTO ObtemSenhaNoHistorico(string hash);

        [OperationContract]
        int ObtemIntervaloNoticia(int sequencialNoticia, string sessao, TipoMITPlayer tipoMITPlayer);

        [OperationContract]
        string ObtemNoticia(int sequencialNoticia, string sessao, TipoMITPlayer tipoMITPlayer);

        [OperationContract]
        ModeloMITLightVO ObtemModeloDeGradeConfigurado(string sessao);

        [OperationContract]
        string ObtemCaminhoMidia(int idConteudo, string sessao);

        [OperationContract]
        bool VerificaServicoWCF();

        /// <summary>
        /// The out flag travels back in the reply message alongside the returned list, so the
        /// client learns whether this MAC address is already registered in the same call.
        /// </summary>
        [OperationContract]
        List<string> ObtemListaLojas(string macAddress, out bool JaCadastrado);

        #endregion

        #region Antigos

        /// <summary>
        /// The default of tipo is applied only by callers compiled against this interface; clients
        /// built from the service metadata may not get the default, so the server should accept a
        /// missing value as 0.
        /// </summary>
        [OperationContract]
        bool PreCadastraMITPlayerLight(string sessao, string IP, string Versao, string Loja, out int QtdLicencasRestantes, out string nomeMit, int tipo = 0);

        [OperationContract]
        void LimpaSenhasAntigas(string sessao);

        [OperationContract]
        string InformacoesHardKey();

        /// <summary>
        /// Several parameters and a string result on one call; each call is a separate request, so
        /// any "only if absent" check runs against the current stored state each time.
        /// </summary>
        [OperationContract]
        string SalvaArquivoImagemTabelaPrecoCasoNaoExista(string sessao, string tipoImagem, string caminhoImagem, int sequencialTabela, int idArquivo);

        /// <summary>
        /// Retorna URL das regras de negocio dos MITS UI
        /// Regras:
        /// 1. URL
        /// 2. ESPECIFICADOR + URL
        /// 3. PASTA + URL
        /// 4. CÓDIGO DO TIPO + "_" + CÓDIGO DA LOJA + "_" + CÓDIGO DA POLITICA + EXTENSAO(URL)
        /// 5. CÓDIGO DO TIPO + CÓDIGO DA LOJA + EXTENSAO(URL)
        /// 6. CÓDIGO DO TIPO + "_" + CÓDIGO DA POLITICA + EXTENSAO(URL)
        /// 7. CÓDIGO DO TIPO + CÓDIGO DA POLITICA + EXTENSAO(URL)
        /// </summary>
        /// <param name="sessao">Token</param>
        /// <param name="sequencialConteudo">GRCONTEUDO.NRSEQCONTEUDO - Código primário na tabela destino</param>
        /// <param name="tipoConteudo">GRCONTEUDO.TIPOCONTEUDO - Código do tipo de conteúdo</param>
        /// <param name="idArquivo">GrDados.IDARQUIVO - Código da combinação de URL + ESPECIFICADOR + PASTA Captura em dupla. Ex: FRIO_078039.jpg => possui 2 registros na tabela GrDados. Neste caso tem que garantir que na tabela GrConteudo deve haver 2 registros</param>
        /// <returns>string com a URL montada.</returns>
        [OperationContract]
        string RetornaUrlMidia(string sessao, int sequencialConteudo, TipoConteudoLight tipoConteudo, out int idArquivo);

        /// <summary>
        /// Same parameters and out value as RetornaUrlMidia, but kept as its own operation, since
        /// WCF cannot expose two methods with the same name without an explicit operation Name.
        /// </summary>
        [OperationContract]
        string RetornaUrlMidiaCastProV1(string sessao, int sequencialConteudo, TipoConteudoLight tipoConteudo, out int idArquivo);

        [OperationContract]
        bool ExisteAtualizacaoDisponivel(string versaoAtual);

        [OperationContract]
        bool ExisteAtualizacaoCastEasyDisponivel(string versaoAtual);

        /// <summary>
        /// Returns two counts through out parameters as well as the boolean, so a caller can show
        /// both numbers without another round trip.
        /// </summary>
        [OperationContract]
        bool LicencasExcedidas(out int licencasAtivas, out int licencasDisponiveis);

        [OperationContract]
        bool MitPossuiLicenca(string macAddress);

        [OperationContract]
        void SolicitaIncrementoDeSenha(string sessao);

        [OperationContract]
        void SolicitaSenhaEspefica(string sessao, string senhaDigitada);

        [OperationContract]
        void SolicitaRepetirUltimaSenha(string sessao);

        [OperationContract]
        void RegistrarLogPlayer(string sessao, string versaoJS, string[] logs);

        //configura mudouData com True se houve alteração na data e o out com a data da última alteração
        [OperationContract]
        List<string> ConfiguracoesGeraisMIT(System.DateTime ultimaDataRecebida, out bool mudouData, out System.DateTime ultimaDataModificacao);

        /// <summary>
        /// The dictionary is keyed by the department numbers sent in listaDeptos.
        /// </summary>
        [OperationContract]
        Dictionary<int, string> ObtemDeptos(string sessao, int[] listaDeptos);

        [OperationContract]
        void TrataTerminoConteudo(string dadosSessao, int zona, int ordem);

        [OperationContract]
        MitCastProVO BuscaMitCast(string sessao);

        [OperationContract]
        string ObtemHashGradeMITCast(int id, string dadosSessao);

        [OperationContract]
        string ObtemObjetoMitCompleto(string dadosSessao, int id);

        [OperationContract]
        List<ProgramacaoMITCastProVO> BuscaProgramacaoPorMit(string sessao, int idMit);

        [OperationContract]
        string BuscaArquivoMidia(int arquivo, string sessao);

        /// <summary>
        /// Obtem as configurações de envio de senha via Totem, por enquanto TotemSenha e Juke
        /// </summary>
        [OperationContract]
        RetornaConfiguracaoTotemTO ObtemConfiguracaoEnvioSenhaV1(string palavraChave);

        /// <summary>
        /// Obtem as configurações de envio de senha via Totem, por enquanto TotemSenha e Juke, agora com filtro por loja (utilizar este metodo pois o anterior não funciona para TotemSenha)
        /// </summary>
        [OperationContract]
        RetornaConfiguracaoTotemTO ObtemConfiguracaoEnvioSenhaV2(string palavraChave, string nomeLoja);

        /// <summary>
        /// Lists of contents are passed as one serialized string rather than as typed items, so the
        /// client and service must agree on the text format; the contract itself does not check it.
        /// </summary>
        [OperationContract]
        string BuscaArquivosMidiasV2(string listaConteudosSerializada, string sessao);

        [OperationContract]
        string ObtemInformacoesTabela(string listaConteudosSerializada, string dadosSessao);

        [OperationContract]
        FilaAtendimentoMITDadosTO AtrasaSenhaFilaLocal(string hash);

        [OperationContract]
        void DesisteSenhaFilaLocal(string hash);

        /// <summary>
        /// Width and height are float, so the client's display size reaches the service without
        /// rounding.
        /// </summary>
        [OperationContract]
        string BuscaArquivosTabela(string listaConteudosSerializada, string sessao, float largura, float altura);

        /// <summary>
        /// Same reply type as ObtemSenhasDisponiveis, without the tipoAtendimento filter.
        /// </summary>
        [OperationContract]
        List<ControleSenhasVO> ObtemSenhasMitCastPro(string dadosSessao, string ultimoIP, string versao);

        #endregion

        #region MIT CAST

        /// <summary>
        /// Esse método cria um registro no BD do MIT para que ele apareça na tela do administrador do web site e seja visto por ele,
        /// caso o cadastro já tenha sido feito em algum momento não permite que o cadastro seja feito novamente para o mesmo mac_address.
        /// </summary>
        /// <returns>TRUE - Cadastrou, FALSE - Já estava cadastrado</returns>
        [OperationContract]
        bool PreCadastraMITPlayerCast(string sessao, string IP, string Versao, string Loja, out int QtdLicencasRestantes, out int idMit, out string nomeMit, out int codigoMit, out int codigoLoja);

        [OperationContract]
        string ObtemNoticiasV1(string listaConteudosSerializada, string dadosSessao);

        [OperationContract]
        string ObtemConteudoWebProV1(string listaConteudosSerializada, string dadosSessao);

        [OperationContract]
        string ObtemCartazV1(string listaConteudosSerializada, string dadosSessao);

        [OperationContract]
        string ObtemInformacoesCartazV1(int idCartaz, string dadosSessao);

        #endregion

        #region TOTEM SENHA

        /// <summary>
        /// Esse método cria um registro no BD do MIT para que ele apareça na tela do administrador do web site e seja visto por ele e configurado as políticas, caso o cadastro já tenha sido feito em algum momento não permite que o cadastro seja feito novamente para o mesmo mac_address.
        /// </summary>
        /// <returns>TRUE - Cadastrou, FALSE - Já estava cadastrado</returns>
        [OperationContract]
        bool PreCadastraTotemSenha(string guid, EnumSistemaOperacional sistemaOperacional, string Versao, string Loja, out int idTotem, out string nomeTotem);

        /// <summary>
        /// The totem sends the date of its last change with its settings; the returned string
        /// carries the service's answer back in the same exchange.
        /// </summary>
        [OperationContract]
        string ConfiguraTotem(string guid, string Loja, string ipTotem, System.DateTime ultimaAlteracao, string configuracoesTotem);

        [OperationContract]
        void RecebeLogTotem(string guid, string nomeLoja, string logs);

        [OperationContract]
        TotemSenhaVO ObtemDadosGradeTotemV1(string guid, string nomeLoja);

        [OperationContract]
        string BuscaArquivosMidiasTotemV1(string guid, int idArquivo, string nomeLoja);

        /// <summary>
        /// The totem variant takes department codes as strings, unlike ObtemDeptos, which takes
        /// integers.
        /// </summary>
        [OperationContract]
        Dictionary<int, string> ObtemDeptosTotemV1(string guid, string[] listaDeptos, string nomeLoja);

        /// <summary>
        /// The totem can compare this date with its own before asking for the grid again through
        /// ObtemDadosGradeTotemV1.
        /// </summary>
        [OperationContract]
        System.DateTime ObtemUltimaAtualizacaoTotemV1(string guid, string nomeLoja);

        #endregion

        #region CAST PRO

        [OperationContract]
        bool ExisteAtualizacaoCastProV1(string versaoAtual, string dadosSessao);

        [OperationContract]
        void AtualizaConfiguracaoCastV1(string dadosSessao, string ultimoIP, string versaoAtual);

        [OperationContract]
        void RegistrarInfoVideo(string sessao, string versaoJS, string[] informacoesVideo);

        [OperationContract]
        string BuscaArquivosMidiasNativasV1(string listaConteudosSerializada, string dadosSessao);

        [OperationContract]
        string BuscaArquivosMidiasNativasTotemV1(string guid, string nomeMidia);

        /// <summary>
        /// Totems are identified by a guid here, where players use a MAC address in
        /// ObtemListaLojas.
        /// </summary>
        [OperationContract]
        List<string> ObtemListaLojasTotem(string guid, out bool JaCadastrado);

        #endregion

        #region Genéricos

        [OperationContract]
        string BuscaURLMidiasV1(string listaConteudosSerializada, string sessao);

        #endregion
    }
}
