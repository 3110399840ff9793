/*
 * Wraps one MitWcfClient proxy so page code can call the MIT WCF service without handling bindings
 * or channel lifetime. The constructor reads ConfiguracaoWebApp.WCFUri and builds the proxy with a
 * WSHttpBinding or a NetTcpBinding, chosen by the address scheme. Every public method passes its
 * arguments to the matching proxy operation and returns its result, including out values, without
 * changing them. The proxy is the only state and is shared by all calls on one instance. Dispose,
 * the finalizer and FechaConexaoWCF all go through the same close path, which checks the channel
 * state first.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;

using Alnolor.MIT.Comuns;
using Alnolor.MIT.Comuns.TO;
using System.ServiceModel.Channels;

namespace MIT_MAN_WEB.ClientWCF
{
    /// <summary>
    /// Esta classe serve com um Facade de conexão entre a pagina para a comunicação com o MitWcfService.
    /// ATENÇÃO: Os métodos desta classe estão documentados no proprio MitWcfSerive. Isto porque são espelhos
    /// método a método. Portanto, toda documentação fica na MitWcfService.
    /// </summary>
    public class WCFClientFacade : IDisposable
    {
        /// <summary>
        /// Set by AbreConexaoWCF and never replaced afterwards. It stays null when WCFUri is null
        /// or empty. In that case every forwarding method throws NullReferenceException when
        /// called, while FechaConexaoWCF simply skips the close.
        /// </summary>
        private MitWcfClient cliente;

        #region inicializa classe

        /// <summary>
        /// Construtor da classe.
        /// Neste construtor o webservice é inicializado com o endereço de conexão definido em
        /// ConfiguracaoWebApp.WCFUri.
        /// </summary>
        public WCFClientFacade()
        {
            // All connection setup happens in the constructor, so WCFUri must already be
            // configured when a facade is created. Building the proxy does not contact the
            // service; a WCF client opens its channel on the first operation call.
            AbreConexaoWCF();
        }
        #endregion

        private void AbreConexaoWCF()
        {
            // Int32.MaxValue (2147483647) is used for the message size and every reader quota
            // below. This lifts the WCF defaults, such as 65536 bytes for MaxReceivedMessageSize,
            // so large responses are not rejected by the client.
            int intBufferSizeP = System.Int32.MaxValue;
            String endpointAddressW;
            endpointAddressW = ConfiguracaoWebApp.WCFUri;

            // With an empty address no binding is built and cliente keeps its null value.
            if (!string.IsNullOrEmpty(endpointAddressW))
            {
                System.ServiceModel.EndpointAddress endpointAddress =
                    new EndpointAddress(endpointAddressW);

                if (endpointAddressW.ToLower().StartsWith("http://"))
                {
                    WSHttpBinding wsHttpBinding = new WSHttpBinding();
                    // On the client, SendTimeout bounds each whole request and reply, so a call
                    // that takes longer than 8 seconds fails with a TimeoutException instead of
                    // holding the page.
                    wsHttpBinding.SendTimeout = TimeSpan.FromSeconds(8);
                    wsHttpBinding.ReceiveTimeout = TimeSpan.FromSeconds(8);
                    // Messages are sent as text, and UTF-8 keeps accented Portuguese strings
                    // intact.
                    wsHttpBinding.TextEncoding = System.Text.Encoding.UTF8;
                    // Same mode as the service's HTTP endpoint (009).
                    wsHttpBinding.Security.Mode = SecurityMode.None;
                    // Limits the size of a whole incoming reply; the reader quotas below
                    // separately limit individual strings and arrays while the reply is being
                    // deserialized.
                    wsHttpBinding.MaxReceivedMessageSize = intBufferSizeP;

                    // Even with the large message size, the default reader quotas would still
                    // reject a long string or array inside a reply, so each one is raised to the
                    // same maximum.
                    wsHttpBinding.ReaderQuotas.MaxStringContentLength = intBufferSizeP;
                    wsHttpBinding.ReaderQuotas.MaxArrayLength = intBufferSizeP;
                    wsHttpBinding.ReaderQuotas.MaxBytesPerRead = intBufferSizeP;
                    wsHttpBinding.ReaderQuotas.MaxBytesPerRead = intBufferSizeP;
                    wsHttpBinding.ReaderQuotas.MaxNameTableCharCount = intBufferSizeP;

                    // The proxy takes its binding and address from this code rather than from the
                    // configuration file.
                    cliente = new MitWcfClient(wsHttpBinding, endpointAddress);
                }
                else
                {
                    // TCP path: it uses the same 8-second timeouts and maximum sizes as the HTTP
                    // branch, so both transports behave alike for callers.
                    NetTcpBinding netTcpBinding = new NetTcpBinding();
                    netTcpBinding.SendTimeout = TimeSpan.FromSeconds(8);
                    netTcpBinding.ReceiveTimeout = TimeSpan.FromSeconds(8);
                    netTcpBinding.MaxReceivedMessageSize = intBufferSizeP;

                    netTcpBinding.ReaderQuotas.MaxStringContentLength = intBufferSizeP;
                    netTcpBinding.ReaderQuotas.MaxArrayLength = intBufferSizeP;
                    netTcpBinding.ReaderQuotas.MaxBytesPerRead = intBufferSizeP;
                    netTcpBinding.ReaderQuotas.MaxBytesPerRead = intBufferSizeP;
                    netTcpBinding.ReaderQuotas.MaxNameTableCharCount = intBufferSizeP;
                    // A NetTcpBinding uses transport security by default. Replacing it with a new
                    // NetTcpSecurity set to None means the service endpoint must also use None, or
                    // the connection fails.
                    netTcpBinding.Security = new NetTcpSecurity();
                    netTcpBinding.Security.Mode = SecurityMode.None;

                    cliente = new MitWcfClient(netTcpBinding, endpointAddress);
                }
            }
        }

        /// <summary>
        /// Each method from here on is a direct pass-through. Exceptions from the proxy, such as
        /// CommunicationException or TimeoutException, reach the caller unchanged.
        /// </summary>
        public RetornaSenhaTotemTO SolicitaSenhaParaTotemV2(string palavraChave, int codigoDepartamento, string nomeLoja, EnumTipoAtendimento tipoAtendimento)
        {
            return this.cliente.SolicitaSenhaParaTotemV2(palavraChave, codigoDepartamento, nomeLoja, tipoAtendimento);
        }

        /// <summary>
        /// The facade name differs from the operation it calls: this one calls
        /// ObtemSenhaNaFilaLocal.
        /// </summary>
        public FilaAtendimentoMITDadosTO ObtemSenhaNaFila(string hash)
        {
            return this.cliente.ObtemSenhaNaFilaLocal(hash);
        }

        /// <summary>
        /// Uses the same hash as ObtemSenhaNaFila, but looks in the history instead of the current
        /// queue.
        /// </summary>
        public FilaAtendimentoMITDadosTO ObtemSenhaNoHistorico(string hash)
        {
            return this.cliente.ObtemSenhaNoHistorico(hash);
        }

        public ModeloMITLightVO ObtemModeloDeGradeConfigurado(String sessao)
        {
            return this.cliente.ObtemModeloDeGradeConfigurado(sessao);
        }

        public string ObtemCaminhoMidia(int sequencialMidia, String sessao)
        {
            return this.cliente.ObtemCaminhoMidia(sequencialMidia, sessao);
        }

        /// <summary>
        /// Exposed as ObtemTabelaDigital, but it calls the service operation ObtemTabelaPreco.
        /// </summary>
        public TabelaPrecoVO ObtemTabelaDigital(int sequencialTabela, String sessao)
        {
            return this.cliente.ObtemTabelaPreco(sequencialTabela, sessao);
        }

        public MitPlayerLightVO ObtemConfiguracao(string macAddress, string ultimoIP, string versao)
        {
            return this.cliente.ObtemConfiguracao(macAddress, ultimoIP, versao);
        }

        public string InformacoesHardKey()
        {
            return this.cliente.InformacoesHardKey();
        }

        public int ObtemQtdLinhasTabela(int sequencialTabela, String sessao)
        {
            return this.cliente.ObtemQtdLinhasTabela(sequencialTabela, sessao);
        }

        /// <summary>
        /// When tipoMit is left out it defaults to TipoMITPlayer.MitPlayerLight, so callers for
        /// other player types must pass their type explicitly.
        /// </summary>
        public string ObtemNoticia(int sequencialNoticia, String sessao, TipoMITPlayer tipoMit = TipoMITPlayer.MitPlayerLight)
        {
            return this.cliente.ObtemNoticia(sequencialNoticia, sessao, tipoMit);
        }

        /// <summary>
        /// Takes a serialized content list as a string and returns a string. The facade does not
        /// parse either one, so their format is set entirely by the service. The other V1/V2
        /// methods with listaConteudosSerializada work the same way.
        /// </summary>
        public string ObtemNoticiasV1(string listaConteudosSerializada, String sessao)
        {
            return this.cliente.ObtemNoticiasV1(listaConteudosSerializada, sessao);
        }

        public string ObtemConteudoWebProV1(string listaConteudosSerializada, String sessao)
        {
            return this.cliente.ObtemConteudoWebProV1(listaConteudosSerializada, sessao);
        }

        public int ObtemIntervaloNoticia(int sequencialNoticia, String sessao, TipoMITPlayer tipoMit)
        {
            return this.cliente.ObtemIntervaloNoticia(sequencialNoticia, sessao, tipoMit);
        }

        public ControleSenhasVO[] ObtemSenhasDisponiveis(String sessao, string ultimoIP, string versao, int tipoAtendimento)
        {
            return this.cliente.ObtemSenhasDisponiveis(sessao, ultimoIP, versao, tipoAtendimento);
        }

        public ControleSenhasVO[] ObtemSenhasMitCastPro(String sessao, string ultimoIP, string versao)
        {
            return this.cliente.ObtemSenhasMitCastPro(sessao, ultimoIP, versao);
        }

        public MitCastProVO BuscaMitCast(String sessao)
        {
            return this.cliente.BuscaMitCast(sessao);
        }

        public string BuscaURLMidiasV1(string listaConteudosSerializada, String sessao)
        {
            return this.cliente.BuscaURLMidiasV1(listaConteudosSerializada, sessao);
        }

        public string ObtemHashGradeMITCast(int id, String sessao)
        {
            return this.cliente.ObtemHashGradeMITCast(id, sessao);
        }

        public string ObtemObjetoMitCompleto(String dadosSessao, int sequencialMit)
        {
            return this.cliente.ObtemObjetoMitCompleto(dadosSessao, sequencialMit);
        }

        public ProgramacaoMITCastProVO[] BuscaProgramacaoPorMit(String sessao, int idMit)
        {
            return this.cliente.BuscaProgramacaoPorMit(sessao, idMit);
        }

        public string BuscaArquivoMidia(int arquivo, String sessao)
        {
            return this.cliente.BuscaArquivoMidia(arquivo, sessao);
        }

        public string BuscaArquivosMidiasV2(string listaConteudosSerializada, String sessao)
        {
            return this.cliente.BuscaArquivosMidiasV2(listaConteudosSerializada, sessao);
        }

        public string BuscaArquivosMidiasNativasV1(string listaConteudosSerializada, String sessao)
        {
            return this.cliente.BuscaArquivosMidiasNativasV1(listaConteudosSerializada, sessao);
        }

        public string ObtemInformacoesTabela(string listaConteudosSerializada, String sessao)
        {
            return this.cliente.ObtemInformacoesTabela(listaConteudosSerializada, sessao);
        }

        /// <summary>
        /// If the service cannot be reached, the proxy throws (for example
        /// EndpointNotFoundException or TimeoutException) instead of returning false. Callers using
        /// this as an availability check need to catch those exceptions.
        /// </summary>
        public bool VerificaServicoWCF()
        {
            return this.cliente.VerificaServicoWCF();
        }

        /// <summary>
        /// JaCadastrado is filled in by the service and passed back to the caller unchanged.
        /// </summary>
        public String[] ObtemListaLojas(String macAddress, out bool JaCadastrado)
        {
            return this.cliente.ObtemListaLojas(macAddress, out JaCadastrado);
        }

        public String[] ObtemListaLojasTotem(String guid, out bool JaCadastrado)
        {
            return this.cliente.ObtemListaLojasTotem(guid, out JaCadastrado);
        }

        /// <summary>
        /// The proxy operation takes tipo before the two out parameters, so the arguments are
        /// reordered here. When the caller leaves tipo out, 0 is sent.
        /// </summary>
        public bool PreCadastraMITPlayerLight(String sessao, String IP, String Versao, String Loja, out int QtdLicencasRestantes, out string nomeMit, int tipo = 0)
        {
            return this.cliente.PreCadastraMITPlayerLight(sessao, IP, Versao, Loja, tipo, out QtdLicencasRestantes, out nomeMit);
        }

        /// <summary>
        /// All five out values come from the service reply; this method sets none of them itself.
        /// </summary>
        public bool PreCadastraMITPlayerCast(String sessao, String IP, String Versao, String Loja, out int QtdLicencasRestantes, out int idMit, out string nomeMit, out int codigoMit, out int codigoLoja)
        {
            return this.cliente.PreCadastraMITPlayerCast(sessao, IP, Versao, Loja, out QtdLicencasRestantes, out idMit, out nomeMit, out codigoMit, out codigoLoja);
        }

        public bool PreCadastraTotemSenha(string guid, EnumSistemaOperacional sistemaOperacional, string Versao, string Loja, out int idTotem, out string nomeTotem)
        {
            return this.cliente.PreCadastraTotemSenha(guid, sistemaOperacional, Versao, Loja, out idTotem, out nomeTotem);
        }

        /// <summary>
        /// Nothing is returned, so the only sign of a failure is an exception thrown by the proxy.
        /// </summary>
        public void RecebeLogTotem(string guid, string nomeLoja, string logs)
        {
            this.cliente.RecebeLogTotem(guid, nomeLoja, logs);
        }

        public string ConfiguraTotem(string guid, string nomeLoja, string ipTotem, DateTime ultimaAlteracao, string configuracoesTotem)
        {
            return this.cliente.ConfiguraTotem(guid, nomeLoja, ipTotem, ultimaAlteracao, configuracoesTotem);
        }

        public TotemSenhaVO ObtemDadosGradeTotemV1(string guid, string nomeLoja)
        {
            return this.cliente.ObtemDadosGradeTotemV1(guid, nomeLoja);
        }

        public string BuscaArquivosMidiasTotemV1(string guid, int idArquivo, string nomeLoja)
        {
            return this.cliente.BuscaArquivosMidiasTotemV1(guid, idArquivo, nomeLoja);
        }

        public string BuscaArquivosMidiasNativasTotemV1(string guid, string nomeMidia)
        {
            return this.cliente.BuscaArquivosMidiasNativasTotemV1(guid, nomeMidia);
        }

        public DateTime ObtemUltimaAtualizacaoTotemV1(string guid, string nomeLoja)
        {
            return this.cliente.ObtemUltimaAtualizacaoTotemV1(guid, nomeLoja);
        }

        public void LimpaSenhasAntigas(String sessao)
        {
            this.cliente.LimpaSenhasAntigas(sessao);
        }

        /// <summary>
        /// idArquivo comes back from the service together with the URL; RetornaUrlMidiaCastProV1
        /// below works the same way.
        /// </summary>
        public string RetornaUrlMidia(String sessao, int sequencialConteudo, TipoConteudoLight tipoConteudo, out int idArquivo)
        {
            return this.cliente.RetornaUrlMidia(sessao, sequencialConteudo, tipoConteudo, out idArquivo);
        }

        /// <summary>
        /// Every argument, including idArquivo, is passed to the service exactly as given.
        /// </summary>
        public string SalvaArquivoImagemTabelaPrecoCasoNaoExista(String sessao, String tipoImagem, String caminhoImagem, int sequencialTabela, int idArquivo)
        {
            return this.cliente.SalvaArquivoImagemTabelaPrecoCasoNaoExista(sessao, tipoImagem, caminhoImagem, sequencialTabela, idArquivo);
        }

        public string RetornaUrlMidiaCastProV1(String sessao, int sequencialConteudo, TipoConteudoLight tipoConteudo, out int idArquivo)
        {
            return this.cliente.RetornaUrlMidiaCastProV1(sessao, sequencialConteudo, tipoConteudo, out idArquivo);
        }

        public string ObtemCartazV1(string listaConteudosSerializada, string sessao)
        {
            return this.cliente.ObtemCartazV1(listaConteudosSerializada, sessao);
        }

        public string ObtemInformacoesCartazV1(int idCartaz, string sessao)
        {
            return this.cliente.ObtemInformacoesCartazV1(idCartaz, sessao);
        }

        public bool ExisteAtualizacaoDisponivel(string versaoAtual)
        {
            return this.cliente.ExisteAtualizacaoDisponivel(versaoAtual);
        }

        public bool ExisteAtualizacaoCastEasyDisponivel(string versaoAtual)
        {
            return this.cliente.ExisteAtualizacaoCastEasyDisponivel(versaoAtual);
        }

        public bool ExisteAtualizacaoCastProV1(string versaoAtual, string dadosSessao)
        {
            return this.cliente.ExisteAtualizacaoCastProV1(versaoAtual, dadosSessao);
        }

        public void AtualizaConfiguracaoCastV1(String dadosSessao, string ultimoIP, string versao)
        {
            this.cliente.AtualizaConfiguracaoCastV1(dadosSessao, ultimoIP, versao);
        }

        /// <summary>
        /// Both license counts are out values filled in by the service alongside the boolean
        /// result.
        /// </summary>
        public bool LicencasExcedidas(out int licencasAtivas, out int licencasDisponiveis)
        {
            return cliente.LicencasExcedidas(out licencasAtivas, out licencasDisponiveis);
        }

        /// <summary>
        /// These three request methods pass only the session, plus the typed password for
        /// SolicitaSenhaEspefica, and wait for no result.
        /// </summary>
        public void SolicitaIncrementoDeSenha(string sessao)
        {
            cliente.SolicitaIncrementoDeSenha(sessao);
        }

        public void SolicitaSenhaEspefica(string sessao, string senhaDigitada)
        {
            cliente.SolicitaSenhaEspefica(sessao, senhaDigitada);
        }

        public void SolicitaRepetirUltimaSenha(string sessao)
        {
            cliente.SolicitaRepetirUltimaSenha(sessao);
        }

        public bool MitPossuiLicenca(string macAddress)
        {
            return this.cliente.MitPossuiLicenca(macAddress);
        }

        /// <summary>
        /// Método que envia os logs de erro do player para serem registrados no server
        /// </summary>
        /// <param name="sessao">SessaoDeAtendimento</param>
        /// <param name="versaoJS">Versão do player</param>
        /// <param name="logs">Array de string contendo os logs</param>
        public void RegistrarLogPlayer(String sessao, String versaoJS, String[] logs)
        {
            // The logs array is sent in a single call, however many entries it holds.
            this.cliente.RegistrarLogPlayer(sessao, versaoJS, logs);
        }

        public void RegistrarInfoVideo(String sessao, String versaoJS, String[] informacoesVideo)
        {
            this.cliente.RegistrarInfoVideo(sessao, versaoJS, informacoesVideo);
        }

        /// <summary>
        /// Takes the date the caller already has and returns the settings, plus whether the date
        /// changed and the latest modification date.
        /// </summary>
        public String[] ConfiguracoesGeraisMIT(DateTime dataRecebida, out bool mudouData, out DateTime ultimaDataModificacao)
        {
            return this.cliente.ConfiguracoesGeraisMIT(dataRecebida, out mudouData, out ultimaDataModificacao);
        }

        /// <summary>
        /// Exposed as ObtemDepartamentos, but it calls ObtemDeptos. This one takes int codes, while
        /// the totem variant below takes string codes and a store name.
        /// </summary>
        public Dictionary<int, string> ObtemDepartamentos(String dadosSessao, int[] listaDeptos)
        {
            return this.cliente.ObtemDeptos(dadosSessao, listaDeptos);
        }

        public Dictionary<int, string> ObtemDeptosTotemV1(string guid, string[] listaDeptos, string nomeLoja)
        {
            return this.cliente.ObtemDeptosTotemV1(guid, listaDeptos, nomeLoja);
        }

        /// <summary>
        /// Método para tratar o caso onde o conteúdo completou seu tempo ou não precisa mais ser exibido
        /// Necessário para incrementas a fila caso nessa zona exista senhas com "Vez na TV"
        /// </summary>
        /// <param name="dadosSessao">SessaoDeAtendimento</param>
        /// <param name="zona">Código da zona</param>
        /// <param name="ordem">Ordem do conteúdo na zona</param>
        public void TrataTerminoConteudo(String dadosSessao, int zona, int ordem)
        {
            // Forwards the zone and the content's order in it, so the service can advance the
            // queue for that zone.
            this.cliente.TrataTerminoConteudo(dadosSessao, zona, ordem);
        }

        /// <summary>
        /// Verifica se há alguma senha com a hash informada na fila local (senhasServidorLocal) e atrasa a senha para o inicio
        /// da fila caso a encontre
        /// </summary>
        /// <param name="hash">Hash a ser consultado na fila</param>
        public void SolicitaAtraso(String hash)
        {
            // Exposed as SolicitaAtraso, but it calls AtrasaSenhaFilaLocal on the service.
            this.cliente.AtrasaSenhaFilaLocal(hash);
        }

        /// <summary>
        /// Verifica se há alguma senha com a hash informada na fila local (senhasServidorLocal) e desiste da senha e a remove
        /// da fila local caso a encontre.
        /// </summary>
        /// <param name="hash">Hash a ser consultado na fila</param>
        public void SolicitaDesistir(String hash)
        {
            // Exposed as SolicitaDesistir, but it calls DesisteSenhaFilaLocal on the service.
            this.cliente.DesisteSenhaFilaLocal(hash);
        }

        /// <summary>
        /// Obtem configurações do Totem para envio de senha online.
        /// </summary>
        /// <param name="palavraChave">Rede e Lojas que deseja entregar as configurações.</param>
        /// <returns>Objeto de resposta para configuração do Totem.</returns>
        public RetornaConfiguracaoTotemTO ObtemConfiguracaoEnvioSenhaV1(string palavraChave)
        {
            return cliente.ObtemConfiguracaoEnvioSenhaV1(palavraChave);
        }

        /// <summary>
        /// Same as V1, but also passes nomeLoja so the service can narrow the configuration to one
        /// store.
        /// </summary>
        public RetornaConfiguracaoTotemTO ObtemConfiguracaoEnvioSenhaV2(string palavraChave, string nomeLoja)
        {
            return cliente.ObtemConfiguracaoEnvioSenhaV2(palavraChave, nomeLoja);
        }

        /// <summary>
        /// This is the single close path used by Dispose and the finalizer, so calling it more than
        /// once must do no harm.
        /// </summary>
        public void FechaConexaoWCF()
        {
            // Close is attempted only in the Created, Opening or Opened states. After a successful
            // Close the state is Closed, so any later call returns without doing anything.
            if (cliente != null)
                if (cliente.State != System.ServiceModel.CommunicationState.Faulted)
                    if (cliente.State != System.ServiceModel.CommunicationState.Closed)
                        if (cliente.State != System.ServiceModel.CommunicationState.Closing)
                        {
                            // Under Mono a channel that could not connect is not Faulted, and Close
                            // tries to connect again and throws (from the finalizer this ends the process).
                            try { cliente.Close(); }
                            catch (Exception) { cliente.ChannelFactory.Abort(); }
                        }
        }

        /// <summary>
        /// Dispose does not call GC.SuppressFinalize, so the finalizer still runs later. The state
        /// checks in FechaConexaoWCF make that second call skip a proxy that is already closed.
        /// </summary>
        public void Dispose()
        {
            FechaConexaoWCF();
        }

        /// <summary>
        /// Runs on the finalizer thread when an undisposed facade is collected, closing its channel
        /// through the same guarded path.
        /// </summary>
        ~WCFClientFacade()
        {
            FechaConexaoWCF();
        }
    }
}
