/*
 * Serves the licensing, IoT device, software-version download and firmware-monitoring operations
 * of ILMPService against a database reached through one connection string. Most instance methods
 * create a business object in a using block, set its StringConexao, then look up or fill its
 * Entidade and save it. They return the save result, a clone of the entity or a query result, so
 * nothing that changes is shared between calls. License data flows from the principal device row
 * through ValidaLicenca into the feature, registration and URL queries, while version records flow
 * from the database into numbered product folders on disk. Methods taking
 * verificaIntegridadeTabela first run their business object's schema or table commands, and static
 * helpers at the end check a signed JSON Web Token without needing an instance.
 */
using cloud.zalvivik.comuns.Enums;
using cloud.zalvivik.comuns.portable.EventArgsShared;
using cloud.zalvivik.comuns.portable.Static;
using cloud.zalvivik.comuns.TO;
using cloud.zalvivik.LMP.Shared.TO;
using cloud.zalvivik.MGV.Shared.Enum;
using cloud.zalvivik.MGV.Shared.TO;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Linq;
using priralix.iot.cloud.prix.core.Enums;
using priralix.iot.cloud.prix.core.TOs;
using talnevan.lmp.comuns.Enums;
using talnevan.lmp.comuns.Interfaces;
using talnevan.lmp.comuns.IoT;
using talnevan.lmp.comuns.Log;
using talnevan.lmp.comuns.Negocio;
using talnevan.lmp.comuns.TOs;

namespace talnevan.lmp.comuns.Services
{


    /// <summary>
    /// Keeps no per-call state: each operation opens and disposes its own business objects, so one
    /// instance can serve repeated calls in any order.
    /// </summary>
    public class LMPService : ILMPService, IDisposable
    {
        #region Protegidas
        /// <summary>
        /// Handed to every business object through its StringConexao property and to the cloud
        /// message connector; being readonly, it is fixed once by the constructor.
        /// </summary>
        public readonly string _stringConexao;
        private bool disposedValue;
        #endregion

        bool _cloudLocal = false;
        public LMPService(string stringConexao, bool cloudLocal = false)
        {
            _stringConexao = stringConexao;
            _cloudLocal = cloudLocal;
        }

        #region Dispose
        /// <summary>
        /// Only records that disposal happened and holds no resources of its own, because every
        /// business object is disposed inside the method that creates it; a second call finds the
        /// flag already set and does nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(disposing: true);
            // Standard dispose pattern step that tells the runtime not to run a finalizer for this
            // object after explicit disposal.
            GC.SuppressFinalize(this);
        }
        #endregion


        /// <summary>
        /// Reads the license from the device row whose Principal column is 1: its Dados text is
        /// unpacked by UnzipObjFromBase64 into a ContainerLicencasLMP and copied into the result.
        /// LicencaValida is true only when some license entry's Software equals the given name and
        /// Vigencia is later than the current local time. For example, a matching entry whose
        /// Vigencia was yesterday gives LicencaValida false while the lists and dates are still
        /// filled. ObtemFuncionalidades, ObtemCadastros and ConsultaUrlNovidades build on this
        /// result.
        /// </summary>
        public RetornoValidacaoLicenca ValidaLicenca(string software, string versao)
        {
            // Starts from a fully negative result with empty lists and DateTime.MinValue as
            // validity, so callers can read every property even when a lookup step fails and only
            // MsgErro explains why.
            RetornoValidacaoLicenca retorno = new RetornoValidacaoLicenca() { ComunicaoAtivaComCloudPrix = false, LicencaValida = false, UnidadesLicenciamento = new List<UnidadeLicenciamento>(), FuncionalidadesLicenciamento = new List<FuncionalidadeLicenciamento>(), CadastrosLicenciamento = new List<CadastroLicenciamento>(), VigenciaDaLicenca = DateTime.MinValue };
            // Integration options start empty and are replaced only when extended data is found.
            retorno.SetOpcoesIntegracao(string.Empty);
            retorno.MsgErro = string.Empty;

            using (var dispositivo = new DispositivoIoTNegocio()
            {
                StringConexao = _stringConexao
            })
            {
                // Each of the three failure paths (no principal device, empty Dados, no extended
                // data) leaves LicencaValida false and writes a message that starts with the
                // software name.
                if (dispositivo.Localiza("Principal", "1", false))
                {
                    if (!string.IsNullOrEmpty(dispositivo.Entidade.Dados))
                    {
                        var containerLicenca = dispositivo.Entidade.Dados.UnzipObjFromBase64<ContainerLicencasLMP>();

                        // Copied as soon as the data is unpacked, so the communication status is
                        // reported even when the extended data turns out to be missing.
                        retorno.ComunicaoAtivaComCloudPrix = dispositivo.Entidade.StatusComunicacao;
                        if (containerLicenca.DadosEstendidos != null)
                        {
                            // FirstOrDefault makes duplicate entries for the same software
                            // harmless: only whether some entry matches matters.
                            var licencaEncontrada = containerLicenca.DadosEstendidos.Licencas.FirstOrDefault(c => c.Software == software);
                            retorno.LicencaValida = licencaEncontrada != null && containerLicenca.DadosEstendidos.Vigencia > DateTime.Now;
                            retorno.SetOpcoesIntegracao(containerLicenca.DadosEstendidos.OpcoesIntegracao);
                            retorno.VigenciaDaLicenca = containerLicenca.DadosEstendidos.Vigencia;
                            // AddRange appends to the empty lists created above; a null list in
                            // the extended data makes AddRange throw ArgumentNullException.
                            retorno.UnidadesLicenciamento.AddRange(containerLicenca.DadosEstendidos.UnidadesLicenciamento);
                            retorno.FuncionalidadesLicenciamento.AddRange(containerLicenca.DadosEstendidos.FuncionalidadesLicenciamento);
                            retorno.CadastrosLicenciamento.AddRange(containerLicenca.DadosEstendidos.CadastrosLicenciamento);
                            retorno.Ambiente = containerLicenca.DadosEstendidos.Ambiente;
                            // StatusCobranca is cast straight to the enum, so a number with no
                            // matching member is kept as an unnamed enum value instead of being
                            // rejected.
                            retorno.SituacaoCobrancaAssinatura = (EnumSituacaoCobrancaAssinatura)(containerLicenca.DadosEstendidos.StatusCobranca);
                            retorno.VersaoLMP = containerLicenca.DadosEstendidos.VersaoLMP;
                            retorno.ComputadorResponsavelLMP = containerLicenca.ServidorReferencia;
                        }
                        else
                            retorno.MsgErro = software + ": Dados Estendidos estão vazios os dados da licença não foram atualizados na loja";
                    }
                    else
                        retorno.MsgErro = software + ": Os dados da licença estão vazios em relação ao dispositivo Principal informado";
                }
                else
                    retorno.MsgErro = software + ": Não há nenhum dispositivo na tabela DispositivoIoT do LMP com o código Principal informado";
            }

            return retorno;
        }

        /// <summary>
        /// Returns the licensed features only when ValidaLicenca reports a valid license, otherwise
        /// an empty list; the items are copied into a new list, so the caller does not hold the
        /// result object's own list.
        /// </summary>
        public List<FuncionalidadeLicenciamento> ObtemFuncionalidades(string software, string versao)
        {
            List<FuncionalidadeLicenciamento> funcionalidades = new List<FuncionalidadeLicenciamento>();
            var result = ValidaLicenca(software, versao);
            if (result.LicencaValida)
            {
                funcionalidades.AddRange(result.FuncionalidadesLicenciamento);
            }

            return funcionalidades;
        }

        /// <summary>
        /// Same rule as ObtemFuncionalidades for registrations: an invalid or unreadable license
        /// yields an empty list, never null.
        /// </summary>
        public List<CadastroLicenciamento> ObtemCadastros(string software, string versao)
        {
            List<CadastroLicenciamento> cadastros = new List<CadastroLicenciamento>();
            var result = ValidaLicenca(software, versao);
            if (result.LicencaValida)
            {
                cadastros.AddRange(result.CadastrosLicenciamento);
            }

            return cadastros;
        }

        /// <summary>
        /// Returns a clone of the principal device entity, or null when no row has Principal 1; the
        /// clone is taken before the using block disposes the business object.
        /// </summary>
        public DispositivoIoT ConsultaDispositivoLicenciamentoAssinatura()
        {
            DispositivoIoT ret = null;
            using (var dispositivo = new DispositivoIoTNegocio())
            {
                dispositivo.StringConexao = _stringConexao;

                if (dispositivo.Localiza("Principal", "1", false))
                {
                    ret = (DispositivoIoT)dispositivo.Entidade.Clone();
                }
            }
            return ret;
        }

        /// <summary>
        /// Creates or updates a device by its Codigo. An unknown code gets a new row with empty
        /// DeviceId and Chave, Principal false and pending registration, while an existing row
        /// keeps those fields. In both cases the parent, product type and Estado true are set
        /// before saving, so calling it again for the same code reactivates the device and moves it
        /// to the new parent.
        /// </summary>
        public DispositivoIoT AssociaDispositivo(string codigo, int dispositivoPai, EnumProdutoTALNEVAN produto)
        {
            DispositivoIoT ret = null;
            using (var dispositivo = new DispositivoIoTNegocio())
            {
                dispositivo.StringConexao = _stringConexao;

                if (!dispositivo.Localiza("Codigo", codigo, false))
                {
                    dispositivo.Novo();

                    dispositivo.Entidade.Codigo = codigo;
                    dispositivo.Entidade.DeviceId = string.Empty;
                    dispositivo.Entidade.Chave = string.Empty;
                    dispositivo.Entidade.Principal = false;
                    dispositivo.Entidade.SituacaoCadastro = EnumSituacaoCadastroDispositivo.PendenteCadastramento;
                }

                dispositivo.Entidade.DispositivoPai = dispositivoPai;
                dispositivo.Entidade.TipoDispositivo = produto;
                dispositivo.Entidade.Estado = true;
                dispositivo.Salva();

                // The returned clone reflects the values assigned just before Salva.
                ret = (DispositivoIoT)dispositivo.Entidade.Clone();
            }
            return ret;
        }

        /// <summary>
        /// Looks a device up by its Seq column, passing the integer as text; returns a clone, or
        /// null when no row matches.
        /// </summary>
        public DispositivoIoT ConsultaDispositivo(int sequencial)
        {
            DispositivoIoT ret = null;
            using (var dispositivo = new DispositivoIoTNegocio())
            {
                dispositivo.StringConexao = _stringConexao;

                if (dispositivo.Localiza("Seq", sequencial.ToString(), false))
                {
                    ret = (DispositivoIoT)dispositivo.Entidade.Clone();
                }
            }
            return ret;
        }

        /// <summary>
        /// Deactivates rather than deletes: Estado is set to false and saved, so AssociaDispositivo
        /// with the same Codigo can later reactivate the row. Returns null when the sequence number
        /// is not found.
        /// </summary>
        public DispositivoIoT DesassociaDispositivo(int sequencial)
        {
            DispositivoIoT ret = null;
            using (var dispositivo = new DispositivoIoTNegocio())
            {
                dispositivo.StringConexao = _stringConexao;

                // Verifica se o dispositivo está cadastrado
                if (dispositivo.Localiza("Seq", sequencial.ToString(), false))
                {
                    dispositivo.Entidade.Estado = false;
                    dispositivo.Salva();

                    ret = (DispositivoIoT)dispositivo.Entidade.Clone();
                }
            }
            return ret;
        }

        /// <summary>
        /// Hands the message, the unit, this service's connection string and the validity in
        /// seconds to the shared ConectorCloudPrix.Objeto instance and returns its result
        /// unchanged.
        /// </summary>
        public bool FazAdicaoNaFilaMensagens(IoTMsg mensagem, int unidade, int segundosValidade)
        {
            bool ret = ConectorCloudPrix.Objeto.FazAdicaoNaFilaMensagens(mensagem, unidade, _stringConexao, segundosValidade);
            return ret;
        }

        /// <summary>
        /// Same delegation as FazAdicaoNaFilaMensagens, but it targets the connector's file queue.
        /// </summary>
        public bool FazAdicaoNaFilaArquivos(IoTMsg mensagem, int unidade, int segundosValidade)
        {
            bool ret = ConectorCloudPrix.Objeto.FazAdicaoNaFilaArquivos(mensagem, unidade, _stringConexao, segundosValidade);
            return ret;
        }

        public List<string> SalvaEmDiscoVersaoSoftware(List<InfoDownloadFirmwareTO> versoes, string pastaParaSalvarDownload, bool checaSeArquivoJaExiste)
        {
            VersaoSoftwareTO versaoEncontradaEmDisco;
            List<string> retDeErros = new List<string>();
            using (var negocio = new VersaoSoftwareNegocio())
            {
                negocio.StringConexao = _stringConexao;
                foreach (var consultaSoftware in versoes)
                {
                    //1- verificar se a versao e o produto indicado tem no banco de dados
                    versaoEncontradaEmDisco = negocio.ConsultaVersaoPorProduto(consultaSoftware.Produto, consultaSoftware.VersaoAtual);

                    //2- salvar a versao em disco.
                    if (versaoEncontradaEmDisco != null)
                    {
                        // The enum is cast to int so the folder name is the product's number
                        // rather than its member name.
                        var diretorioSalvarProdutoDisco = Path.Combine(pastaParaSalvarDownload, ((int)(consultaSoftware.Produto)).ToString());
                        // The first record comes without the file contents; the binary is loaded
                        // only when the target file is missing, so versions already on disk are
                        // not fetched again.
                        if (!ExisteDiretorioCRC(diretorioSalvarProdutoDisco, versaoEncontradaEmDisco))
                        {
                            //2.1-Procura a versao no banco com o arquivo para gravar em disco
                            versaoEncontradaEmDisco = negocio.SelecionaVersaoComArquivo(Convert.ToInt32(versaoEncontradaEmDisco.Codigo));
                            // The record is now the one carrying Arquivo, which SalvaEmDisco
                            // writes to disk.
                            SalvaEmDisco(versaoEncontradaEmDisco, diretorioSalvarProdutoDisco, consultaSoftware.CriaArquivoVersaoTXT, checaSeArquivoJaExiste);
                        }
                    }
                    else
                    {
                        retDeErros.Add("Não foi encontrada a tabela VersaoSoftware o produto:" + consultaSoftware.Produto.ToString() + " CRC da versao:" + consultaSoftware.VersaoAtual);
                    }
                }
            }
            return retDeErros;
        }

        /// <summary>
        /// Same flow as SalvaEmDiscoVersaoSoftware, except that the version is not taken from the
        /// request. The newest version of each product known to the database is chosen, and the
        /// error message names only the product.
        /// </summary>
        public List<string> SalvaEmDiscoUltimaVersaoSoftware(List<InfoDownloadFirmwareTO> versoes, string pastaParaSalvar, bool checaSeArquivoJaExiste)
        {
            VersaoSoftwareTO versao;
            List<string> retDeErros = new List<string>();
            using (var negocio = new VersaoSoftwareNegocio())
            {
                negocio.StringConexao = _stringConexao;
                foreach (var consultaSoftware in versoes)
                {
                    //1- verificar se o produto indicado tem no banco de dados
                    versao = negocio.EncontraVersaoMaisAtualSemArquivo(consultaSoftware.Produto);

                    //2- salvar a versao em disco.
                    if (versao != null)
                    {
                        var diretorioSalvarProdutoDisco = Path.Combine(pastaParaSalvar, ((int)(consultaSoftware.Produto)).ToString());
                        if (!ExisteDiretorioCRC(diretorioSalvarProdutoDisco, versao))
                        {
                            //2.1-Procura a versao no banco com o arquivo para gravar em disco
                            versao = negocio.SelecionaVersaoComArquivo(Convert.ToInt32(versao.Codigo));
                            SalvaEmDisco(versao, diretorioSalvarProdutoDisco, consultaSoftware.CriaArquivoVersaoTXT, checaSeArquivoJaExiste);
                        }
                    }
                    else
                    {
                        retDeErros.Add("Não foi encontrada a tabela VersaoSoftware o produto:" + consultaSoftware.Produto.ToString());
                    }
                }
            }
            return retDeErros;
        }


        private bool ExisteDiretorioCRC(string pastaBaseProduto, VersaoSoftwareTO versao)
        {
            //criando o caminho com a versao
            var caminho = Path.Combine(pastaBaseProduto, versao.Versao.Trim().ToString());
            var caminhoArquivoSalvoDisco = Path.Combine(caminho, versao.NomeArquivo);
            var encontrou = File.Exists(caminhoArquivoSalvoDisco);
            return encontrou;
        }


        /// <summary>
        /// Creates the product and version folders when missing, then writes Arquivo to the path
        /// ExisteDiretorioCRC checks. When checaSeArquivoJaExiste is true an existing file is left
        /// untouched; when it is false, File.WriteAllBytes replaces it. The read-only attribute is
        /// removed and the version text file is created only when a file was actually written.
        /// </summary>
        private void SalvaEmDisco(VersaoSoftwareTO versao, string caminhoBaseVersoes, bool criaArquivoVersaoTXT, bool checaSeArquivoJaExiste)
        {
            if (!Directory.Exists(caminhoBaseVersoes))
            {
                Directory.CreateDirectory(caminhoBaseVersoes);
            }

            //criando o caminho com a versao
            var caminho = Path.Combine(caminhoBaseVersoes, versao.Versao.Trim().ToString());
            if (!Directory.Exists(caminho))
            {
                Directory.CreateDirectory(caminho);
            }
            var caminhoArquivoSalvoDisco = Path.Combine(caminho, versao.NomeArquivo);
            bool gravaArquivo = true;
            if (checaSeArquivoJaExiste)
            {
                gravaArquivo = !File.Exists(caminhoArquivoSalvoDisco);
            }
            if (gravaArquivo)
            {
                File.WriteAllBytes(caminhoArquivoSalvoDisco, versao.Arquivo);
                HelperLMP.TiraReadOnlyArquivo(caminhoArquivoSalvoDisco);

                if (criaArquivoVersaoTXT)
                {
                    HelperLMP.CriaArquivoVersaoTxt(caminho, versao.Versao);
                }
            }
        }

        /// <summary>
        /// Keeps only the monitored products whose last downloaded version passes the comparison
        /// against the version the caller reports.
        /// </summary>
        public List<InfoDownloadFirmwareTO> DescobreSeHaVersaoSoftwareAtualizada(List<InfoDownloadFirmwareTO> versoes)
        {
            return this.ValidaDownloadNaNovaDmp(versoes, true);
        }

        /// <summary>
        /// Returns the last downloaded version of every monitored product in the request, without
        /// comparing it with the caller's version.
        /// </summary>
        public List<InfoDownloadFirmwareTO> ObtemUltimaVersaoVersao(List<InfoDownloadFirmwareTO> versoes)
        {
            return this.ValidaDownloadNaNovaDmp(versoes, false);
        }

        /// <summary>
        /// Shared loop for both public wrappers. For each requested product it loads the monitoring
        /// row by Produto and, when UltimaVersaoDownload is filled, adds an entry that carries that
        /// stored version as VersaoAtual. Products with no monitoring row or an empty stored
        /// version are left out. With the flag set, the entry is added only when ComparaVersoesApp,
        /// called on the stored version with the requested one, returns a value greater than zero.
        /// </summary>
        private List<InfoDownloadFirmwareTO> ValidaDownloadNaNovaDmp(List<InfoDownloadFirmwareTO> versoes, bool validaSuperiorConsiderandoDataAtualizacao)
        {
            List<InfoDownloadFirmwareTO> produtosQuePrecisamAtualizarVersaoEmDisco = new List<InfoDownloadFirmwareTO>();

            foreach (var versaoBuscada in versoes)
            {
                //1- Valida se é necessário um download com email com a versao mais atual
                using (var negocioMonitoraVersao = new MonitoramentoVersaoSoftwareNegocio(_stringConexao))
                {
                    // A new business object is opened for each product and disposed at the end of
                    // that iteration.
                    negocioMonitoraVersao.StringConexao = _stringConexao;
                    if (negocioMonitoraVersao.Localiza("Produto", ((int)versaoBuscada.Produto).ToString(), true))
                    {
                        //2- Verifica se tem alguma versao no campo de controle e se a dmp informada é superior
                        if (!string.IsNullOrEmpty(negocioMonitoraVersao.Entidade.UltimaVersaoDownload))
                        {
                            bool atualizaFirmware = true;
                            if (validaSuperiorConsiderandoDataAtualizacao)
                            {
                                atualizaFirmware = (negocioMonitoraVersao.Entidade.UltimaVersaoDownload.ComparaVersoesApp(versaoBuscada.VersaoAtual) > 0);
                            }
                            if (atualizaFirmware)
                            {
                                produtosQuePrecisamAtualizarVersaoEmDisco.Add(new InfoDownloadFirmwareTO() { Produto = versaoBuscada.Produto, VersaoAtual = negocioMonitoraVersao.Entidade.UltimaVersaoDownload });
                            }
                        }
                    }
                }
            }
            return produtosQuePrecisamAtualizarVersaoEmDisco;
        }

        /// <summary>
        /// Applies add and remove requests from the interface. Remover deletes the product's
        /// monitoring through ApagaProdutoMonitorado, and Adicionar inserts a row only when none
        /// exists for that product, so adding twice keeps a single row. Other actions are ignored,
        /// and a failed save is logged rather than thrown, so the remaining items are still
        /// processed.
        /// </summary>
        public void SolicitaMonitoramentoVersaoSoftware(IList<MonitoramentoVersaoSoftwareTO> produtos)
        {
            using (var negocio = new MonitoramentoVersaoSoftwareNegocio(_stringConexao))
            {
                negocio.StringConexao = _stringConexao;
                foreach (var monitorar in produtos)
                {
                    if (monitorar.Acao == EnumAcao.Remover)
                    {
                        negocio.ApagaProdutoMonitorado(monitorar.Produto);
                    }
                    else if (monitorar.Acao == EnumAcao.Adicionar)
                    {
                        // The null is cast to SqlTransaction so the compiler picks the Localiza
                        // overload that takes a transaction rather than the one taking a bool.
                        if (!negocio.Localiza("Produto", ((int)monitorar.Produto).ToString(), (SqlTransaction)null))
                        {
                            negocio.Novo();

                            negocio.Entidade.Produto = monitorar.Produto;
                            negocio.Entidade.Codigo = "Solicitação Monitoramento UI"; //usado pelo usuário na tela de monitoramento
                            negocio.Entidade.UltimaVersaoDownload = string.Empty;
                            negocio.Entidade.DataUltimaVefificacao = new DateTime(2000, 1, 1);
                            negocio.Entidade.DataSolicitacaoMonitoramento = DateTime.Now;
                            negocio.Entidade.Loja = 0;
                            negocio.Entidade.TipoMonitoramento = 1; //indica que é uma solicitação de monitoramento por interface
                            negocio.Entidade.EnderecoBalancaLoja = 0;
                            negocio.Entidade.Assinatura = 0;
                            negocio.Entidade.DadosDMP = string.Empty;
                            negocio.Entidade.StatusMonitoramento = 1;
                            negocio.Entidade.VersaoVerificadaPelaCloud = string.Empty;

                            //salva
                            if (!negocio.Salva())
                            {
                                // The log line joins the save error message, passed through
                                // NullAsString, with the last exception; when UltimaExcecao is
                                // null the conditional access yields null, which string
                                // concatenation adds as nothing.
                                LoggerLMP.GeraMonitoramentoDownload(negocio.MensagemErroCadastro.NullAsString() + " UltimaExcecao:" + negocio?.UltimaExcecao?.ToString(), Alnolor.Componentes.Logger.CategoriaLogAplicacao.Erro);
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Returns an empty string unless the license is valid; otherwise it maps the license's
        /// Ambiente text to a dashboard address.
        /// </summary>
        public string ConsultaUrlNovidades(string software, string versao)
        {
            string url = string.Empty;

            var result = ValidaLicenca(software, versao);

            if (result.LicencaValida)
            {
                string ambiente = result.Ambiente;

                // Matching is exact and case-sensitive: "Producao" and "Staging" select their own
                // addresses, and any other value, including null or "producao", falls to the
                // homologation address.
                switch (ambiente)
                {
                    case "Producao":
                        url = "https://dashboard.prixcloud.com.br";
                        break;

                    case "Staging":
                        url = "https://dashboard-staging.prixcloud.com.br";
                        break;

                    default:
                        url = "https://dashboard-homolog.prixcloud.com.br";
                        break;
                }
            }

            return url;
        }


        #region MonitoramentoIoTProdutos
        /// <summary>
        /// Event handler that writes each LogEventArgs, formatted by MontaLog, to the
        /// download-monitoring log at information level.
        /// </summary>
        private void C_LogEvent(object sender, LogEventArgs e)
        {
            LoggerLMP.GeraMonitoramentoDownload(e.MontaLog(), Alnolor.Componentes.Logger.CategoriaLogAplicacao.Informacao);
        }


        /// <summary>
        /// Records a firmware-check request for a store, subscription and scale address. If a row
        /// for that combination is still in one of the statuses listed below, it is reused and
        /// overwritten, so repeated requests do not pile up; otherwise a new row is created. The
        /// row gets type 2, StatusCloud Recebido, the request's DMP and cleared version fields, and
        /// Salva's result is returned.
        /// </summary>
        public bool RegistraPedidoSolicitacaoVerificacaoFirmware(RequisicaoAttAutomaticaFirmwareTO pedido, EnumProdutoTALNEVAN produto, bool verificaIntegridadeTabela = false)
        {
            using (var negocio = new MonitoramentoVersaoSoftwareNegocio(_stringConexao))
            {
                negocio.StringConexao = _stringConexao;
                // Statuses that count as an open request; a row in any status outside this list is
                // not reused, and a new row is inserted instead.
                List<EnumStatusMonitoramentoDonwloadSoftware> statusPendentes = new List<EnumStatusMonitoramentoDonwloadSoftware>()
                    {
                        EnumStatusMonitoramentoDonwloadSoftware.Solicitado,
                        EnumStatusMonitoramentoDonwloadSoftware.EmAndamento,
                        EnumStatusMonitoramentoDonwloadSoftware.SoftwareNoBancoOK,
                        EnumStatusMonitoramentoDonwloadSoftware.VersaoVerificada,
                        EnumStatusMonitoramentoDonwloadSoftware.Baixando,
                        EnumStatusMonitoramentoDonwloadSoftware.SoftwareEmDiscoOK
                    };

                var perfilManter = negocio.ProcuraSoftwaresMonitoradosVersaoEspecifica(pedido.NumeroLoja, pedido.Assinatura, pedido.EnderecoBalanca, statusPendentes, verificaIntegridadeTabela);
                if (perfilManter != null)
                {
                    negocio.Entidade = perfilManter;
                }
                else
                {
                    negocio.Novo();
                }

                negocio.Entidade.Loja = pedido.NumeroLoja;
                negocio.Entidade.Produto = produto;
                negocio.Entidade.Assinatura = pedido.Assinatura;
                negocio.Entidade.DadosDMP = pedido.DMP_Atual;
                negocio.Entidade.StatusMonitoramento = 1;
                negocio.Entidade.DataUltimaVefificacao = DateTime.Now;
                negocio.Entidade.UltimaVersaoDownload = string.Empty;
                negocio.Entidade.TipoMonitoramento = 2;
                negocio.Entidade.DataSolicitacaoMonitoramento = DateTime.Now;
                negocio.Entidade.VersaoVerificadaPelaCloud = string.Empty;
                negocio.Entidade.EnderecoBalancaLoja = pedido.EnderecoBalanca;
                negocio.Entidade.RequisicaoMsg = string.Empty;
                negocio.Entidade.StatusCloud = (int)EnumStatusCloudAtualizarFirmware.Recebido;
                negocio.Entidade.DMPrelevante = string.Empty;

                var salvou = negocio.Salva();

                return salvou;
            }
        }

        /// <summary>
        /// Inserts a new request row for the store, dated now, with SolicitacaoAtendidada false.
        /// ExecuteRequisicaoCommand runs first only when verificaIntegridadeTabela is set. No
        /// pending row is looked up, so calling it twice inserts two rows.
        /// </summary>
        public bool ExecutaPedidosSolicitacaoVerificacaoFirmware(int loja, bool verificaIntegridadeTabela = false)
        {
            bool dadosSalvos = false;
            using (var negocio = new RequisicaoVerificarAtualizacaoFirmwareNegocio())
            {
                negocio.StringConexao = _stringConexao;
                if (verificaIntegridadeTabela)
                {
                    negocio.ExecuteRequisicaoCommand();
                }

                negocio.Novo();

                negocio.Entidade.Data = DateTime.Now;
                negocio.Entidade.SolicitacaoAtendidada = false;
                negocio.Entidade.Loja = loja;

                dadosSalvos = negocio.Salva();
            }
            return dadosSalvos;
        }

        /// <summary>
        /// Returns the store's monitoring rows in status SoftwareNoBancoOK; with
        /// verificaIntegridadeTabela set, CreateSchema and CreateStoredProcedures run before the
        /// query.
        /// </summary>
        public List<MonitoramentoDownloadTO> GetAllSoftwareBancoOK(int loja, bool verificaIntegridadeTabela = false)
        {
            using (var negocio = new MonitoramentoVersaoSoftwareNegocio(_stringConexao))
            {
                negocio.StringConexao = _stringConexao;

                if (verificaIntegridadeTabela)
                {
                    negocio.CreateSchema();
                    negocio.CreateStoredProcedures();
                }
                return negocio.EncontraSoftwaresMonitoradosVersaoEspecifica(EnumStatusMonitoramentoDonwloadSoftware.SoftwareNoBancoOK, loja);
            }
        }

        /// <summary>
        /// Loads one version by ID and includes its file bytes only when obtemArquivo is true, so
        /// callers that need only metadata avoid pulling the binary. ExecuteVersaoCommand and
        /// ExecutaUpdateTabela run first when verificaIntegridadeTabela is set.
        /// </summary>
        public VersaoSoftwareTO VerificaSoftwareNoBanco(int versaoSoftwareID, bool obtemArquivo, bool verificaIntegridadeTabela = false)
        {
            using (var negocio = new VersaoSoftwareNegocio())
            {
                negocio.StringConexao = _stringConexao;
                if (verificaIntegridadeTabela)
                {
                    negocio.ExecuteVersaoCommand();
                    negocio.ExecutaUpdateTabela();
                }
                if (obtemArquivo)
                {
                    return negocio.SelecionaVersaoComArquivoPeloID(versaoSoftwareID);
                }
                else
                {
                    return negocio.SelecionaVersaoSemArquivoPeloID(versaoSoftwareID);
                }
            }
        }

        /// <summary>
        /// Sets a monitoring row's status and check date, then saves. Returns false without
        /// touching the database when monitoramento is null, and also returns false when no row has
        /// the given Codigo.
        /// </summary>
        public bool AtualizaStatusSolicitacaoVerificacaoFirmware(MonitoramentoDownloadTO monitoramento, EnumStatusMonitoramentoDonwloadSoftware status, bool verificaIntegridadeTabela = false)
        {
            bool atualizaBanco = false;
            if (monitoramento != null)
            {
                using (var negocio = new MonitoramentoVersaoSoftwareNegocio(_stringConexao))
                {
                    negocio.StringConexao = _stringConexao;
                    if (verificaIntegridadeTabela)
                    {
                        negocio.CreateSchema();
                        negocio.CreateStoredProcedures();
                    }
                    if (negocio.Localiza("Codigo", monitoramento.Codigo, true))
                    {
                        // The check date is stored as DateTime.UtcNow here.
                        negocio.Entidade.DataUltimaVefificacao = DateTime.UtcNow;
                        negocio.Entidade.StatusMonitoramento = (int)status;
                        atualizaBanco = negocio.Salva();
                    }
                }
            }
            return atualizaBanco;
        }

        /// <summary>
        /// Reads the subscription id from the same packed license data as ValidaLicenca and returns
        /// true only when the id is greater than zero. The out value still carries what was read,
        /// so a zero id gives false with assinatura 0, while a missing device, empty data or
        /// missing extended data leave it null.
        /// </summary>
        public bool GetAssinatura(out int? assinatura)
        {
            bool retorno = false;
            assinatura = null;

            using (var dispositivo = new DispositivoIoTNegocio())
            {
                dispositivo.StringConexao = _stringConexao;

                if (dispositivo.Localiza("Principal", "1", false))
                {
                    if (!string.IsNullOrEmpty(dispositivo.Entidade.Dados))
                    {
                        var containerLicenca = dispositivo.Entidade.Dados.UnzipObjFromBase64<ContainerLicencasLMP>();

                        assinatura = containerLicenca.DadosEstendidos?.AssinaturaId;
                        // Lifted comparison on int?: a null id compares as false, so no separate
                        // null check is needed.
                        if (assinatura > 0)
                            retorno = true;
                    }
                }
            }

            return retorno;
        }

        /// <summary>
        /// Explicit interface implementation, reachable only through an ILMPService reference;
        /// after the optional schema creation it returns the single monitoring row matched by
        /// subscription, store, scale address and status.
        /// </summary>
        MonitoramentoDownloadTO ILMPService.GetMonitoramentoPorAssinaturaLojaEndereco(int assinatura, int loja, int enderecoBalanca, EnumStatusMonitoramentoDonwloadSoftware status, bool verificaIntegridadeTabela)
        {
            MonitoramentoDownloadTO ret = null;
            using (var negocio = new MonitoramentoVersaoSoftwareNegocio(_stringConexao))
            {
                negocio.StringConexao = _stringConexao;
                if (verificaIntegridadeTabela)
                {
                    negocio.CreateSchema();
                    negocio.CreateStoredProcedures();
                }

                ret = negocio.EncontraSoftwaresMonitorados(assinatura, loja, enderecoBalanca, status);

            }
            return ret;
        }

        /// <summary>
        /// Passes the reference date and day count to DeletarRegistrosAntigos, which removes
        /// monitoring rows; the optional flag first creates the schema and stored procedures.
        /// </summary>
        public void DeletarRegistrosAntigosRequisicoesAtt(DateTime dataAtual, int quantidadeDias, bool verificaIntegridadeTabela = false)
        {
            using (var negocio = new MonitoramentoVersaoSoftwareNegocio(_stringConexao))
            {
                negocio.StringConexao = _stringConexao;
                if (verificaIntegridadeTabela)
                {
                    negocio.CreateSchema();
                    negocio.CreateStoredProcedures();
                }

                negocio.DeletarRegistrosAntigos(dataAtual, quantidadeDias);
            }
        }

        /// <summary>
        /// Explicit interface member that returns the versions SelecionaVersoesAntigas picks from
        /// the reference date and day count. When atualizaTabela is set, ExecuteVersaoCommand and
        /// ExecutaUpdateTabela run first.
        /// </summary>
        List<VersaoSoftwareTO> ILMPService.ObtemVersoesSoftwareAntigas(DateTime dataAtual, int quantidadeDias, bool atualizaTabela)
        {
            List<VersaoSoftwareTO> renorno = null;
            using (var negocio = new VersaoSoftwareNegocio())
            {
                negocio.StringConexao = _stringConexao;
                if (atualizaTabela)
                {
                    negocio.ExecuteVersaoCommand();
                    negocio.ExecutaUpdateTabela();
                }

                renorno = negocio.SelecionaVersoesAntigas(dataAtual, quantidadeDias);
            }
            return renorno;
        }

        /// <summary>
        /// Inserts a new monitoring row each time without looking up an existing one, unlike
        /// RegistraPedidoSolicitacaoVerificacaoFirmware. The row gets status
        /// VersaoEncontradaNaCloud and the Salva result is returned.
        /// </summary>
        public bool InserirPedidoDownloadFirmwareCloud(int versaoSoftware, string CRC, int numeroLoja, EnumProdutoTALNEVAN produto, int assinatura, int enderecoBalanca)
        {
            bool dadosSalvos = true;
            using (var negocio = new MonitoramentoVersaoSoftwareNegocio(_stringConexao))
            {
                negocio.StringConexao = _stringConexao;

                var monitoramentoFirmware = new InfoVersaoSoftwareTO();
                monitoramentoFirmware.Produto = produto;
                monitoramentoFirmware.VersaoSoftwareId = versaoSoftware;
                monitoramentoFirmware.CRC_Software = CRC;

                // The product, version id and CRC are serialized to JSON and kept in
                // VersaoVerificadaPelaCloud, so whoever reads the row can recover which version
                // and CRC were chosen.
                var infoMonitoramento = JsonConvert.SerializeObject(monitoramentoFirmware);

                negocio.Novo();

                negocio.Entidade.Loja = numeroLoja;
                negocio.Entidade.Produto = produto;
                negocio.Entidade.Assinatura = assinatura;
                negocio.Entidade.DadosDMP = string.Empty;
                negocio.Entidade.StatusMonitoramento = (int)EnumStatusMonitoramentoDonwloadSoftware.VersaoEncontradaNaCloud;
                negocio.Entidade.DataUltimaVefificacao = DateTime.Now;
                negocio.Entidade.UltimaVersaoDownload = string.Empty;
                negocio.Entidade.TipoMonitoramento = 2;
                negocio.Entidade.DataSolicitacaoMonitoramento = DateTime.Now;
                negocio.Entidade.VersaoVerificadaPelaCloud = infoMonitoramento; //mensagem de controle tipo JSON do produto e CRC usado
                negocio.Entidade.EnderecoBalancaLoja = enderecoBalanca;
                negocio.Entidade.RequisicaoMsg = string.Empty;
                negocio.Entidade.StatusCloud = (int)EnumStatusCloudAtualizarFirmware.Recebido;
                negocio.Entidade.DMPrelevante = string.Empty;

                dadosSalvos = negocio.Salva();
            }
            return dadosSalvos;
        }

        /// <summary>
        /// Returns the store's pending verification request as given by the business object, after
        /// optionally running ExecuteRequisicaoCommand.
        /// </summary>
        public RequisicaoVerificacaoSoftwareTO ConsultaSolicitacaoPendenteLoja(int loja, bool verificaIntegridadeTabela = false)
        {
            RequisicaoVerificacaoSoftwareTO retorno = null;
            using (var negocio = new RequisicaoVerificarAtualizacaoFirmwareNegocio())
            {
                negocio.StringConexao = _stringConexao;
                if (verificaIntegridadeTabela)
                {
                    negocio.ExecuteRequisicaoCommand();
                }

                retorno = negocio.ConsultaSolicitacaoPendenteLoja(loja);
            }

            return retorno;
        }

        /// <summary>
        /// Returns the monitoring rows for a subscription and store in one status; unlike
        /// GetMonitoramentoPorAssinaturaLojaEndereco, no scale address filters the result.
        /// </summary>
        public List<MonitoramentoDownloadTO> GetAllMonitoramentoDownloadEspecifico(int assinatura, int loja, EnumStatusMonitoramentoDonwloadSoftware status, bool verificaIntegridadeTabela = false)
        {
            using (var negocio = new MonitoramentoVersaoSoftwareNegocio(_stringConexao))
            {
                negocio.StringConexao = _stringConexao;

                if (verificaIntegridadeTabela)
                {
                    negocio.CreateSchema();
                    negocio.CreateStoredProcedures();
                }

                return negocio.EncontraSoftwaresMonitoradosVersaoEspecifica(assinatura, loja, status);
            }
        }

        /// <summary>
        /// Explicit interface member that purges old global update requests from the request table,
        /// whereas DeletarRegistrosAntigosRequisicoesAtt works on monitoring rows.
        /// </summary>
        void ILMPService.DeletarRegistrosAntigosRequisicoesGlobaisAtt(DateTime dataAtual, int quantidadeDias, bool verificaIntegridadeTabela)
        {
            using (var negocio = new RequisicaoVerificarAtualizacaoFirmwareNegocio())
            {
                negocio.StringConexao = _stringConexao;

                if (verificaIntegridadeTabela)
                {
                    negocio.ExecuteRequisicaoCommand();
                }

                negocio.DeletarRegistrosAntigosRequisicoesGlobaisAtt(dataAtual, quantidadeDias);
            }
        }

        /// <summary>
        /// Valida o token JSON WEB TOKEN
        /// </summary>
        /// <param name="token"></param>
        /// <param name="assinaturasPreviamenteConfiguradas"></param>
        /// <returns></returns>
        public static bool ValidaToken(string token, List<string> assinaturasPreviamenteConfiguradas)
        {
            // The token must split into exactly three parts on '.'; two or four parts return false
            // here, and a null token throws NullReferenceException.
            var arrParts = token.Split('.');
            if (arrParts.Length != 3)
            {
                return false;
            }

            var header = arrParts[0];
            var payload = arrParts[1];
            var signature = arrParts[2];

            // The signed input is the header and payload exactly as received, still
            // Base64Url-encoded, joined by a dot.
            var checkSignature = header + "." + payload;
            byte[] byteSignature;
            // A 32-byte HMAC-SHA256 signature is 43 Base64Url characters, which Base64UrlDecode
            // pads with one '=' to 44, so the length test in TryFromBase64String passes.
            if (TryFromBase64String(Base64UrlDecode(signature), out byteSignature))
            {
                // The HMAC key is the UTF-8 bytes of the literal text itself, not bytes decoded
                // from it.
                var unhashsignature = new System.Security.Cryptography.HMACSHA256(System.Text.Encoding.UTF8.GetBytes(@"R9k52+RcpueiyLUhaFOcAXIctIPVfrwRF779cwx9vhOx3a20b5muB/aq0Rwpf8vIn9GaluqSdPnCGCmz0X0nan4I05gx8zHeJTKtH5UUwr358Jc8xtpEFwiAKncBxFnofoC9uBONL+VJcpjzI6CH6iuGyUTc7uZnzM4M+8fr2RU="));
                var hashedsignature = unhashsignature.ComputeHash(System.Text.Encoding.UTF8.GetBytes(checkSignature));

                // A signature that does not match skips all claim checks and falls through to
                // false.
                if (CompareByteArrays(hashedsignature, byteSignature))
                {
                    // The payload decode is not guarded like the signature's, so a payload that is
                    // not valid Base64 after padding throws FormatException instead of returning
                    // false.
                    var decodedPayload = System.Text.Encoding.UTF8.GetString(System.Convert.FromBase64String(Base64UrlDecode(payload)));

                    var payloadDictionary = JsonConvert.DeserializeObject<Dictionary<string, object>>(decodedPayload);
                    bool tokenValido = false;
                    bool assinaturaAutorizada = false;

                    if (payloadDictionary.ContainsKey("exp"))
                    {
                        // exp is read as Unix seconds through Convert.ToInt64; without an exp
                        // claim tokenValido stays false.
                        long unixTime = Convert.ToInt64(payloadDictionary["exp"]);
                        DateTime dataTokenUtc = System.DateTimeOffset.FromUnixTimeSeconds(unixTime).DateTime;
                        if ((DateTime.Now - dataTokenUtc).TotalDays <= 1)
                        {
                            tokenValido = true;
                        }
                    }

                    if (payloadDictionary.ContainsKey("CodigoAssinatura"))
                    {
                        //valida a assinatura
                        var assinaturaToken = payloadDictionary["CodigoAssinatura"].ToString();
                        if (assinaturasPreviamenteConfiguradas.Contains(assinaturaToken))
                        {
                            assinaturaAutorizada = true;
                        }
                    }

                    // Both flags start false and must both be set, so a payload missing either
                    // claim is rejected.
                    if (tokenValido && assinaturaAutorizada)
                    {
                        //o JWT está válido
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Returns false without trying Convert.FromBase64String when the text is null or empty,
        /// when its length is not a multiple of four, or when it holds a space, tab, CR or LF,
        /// whitespace that FromBase64String would otherwise skip. Any remaining FormatException
        /// also gives false with result null.
        /// </summary>
        public static bool TryFromBase64String(string s, out byte[] result)
        {
            if (string.IsNullOrEmpty(s) || s.Length % 4 != 0
                || s.Contains(" ") || s.Contains("\t") || s.Contains("\r") || s.Contains("\n"))
            {
                result = null;
                return false;
            }

            try
            {
                result = Convert.FromBase64String(s); // ok
                return true;
            }
            catch (FormatException)
            {
                result = null;
                return false; // fail
            }
        }

        /// <summary>
        /// True only when both arrays have the same length and the same bytes in order; a null
        /// argument throws NullReferenceException when Length is read.
        /// </summary>
        public static bool CompareByteArrays(byte[] array1, byte[] array2)
        {
            return (array1.Length == array2.Length) && array1.SequenceEqual(array2);
        }

        /// <summary>
        /// Turns Base64Url text into standard Base64 without decoding it. '-' becomes '+' and '_'
        /// becomes '/', then remainder 2 of the length modulo 4 gains "==" and remainder 3 gains
        /// "=". Remainders 0 and 1 are left alone, so a remainder-1 string is later rejected by
        /// TryFromBase64String. Example: "ab_c-E" has length 6 and becomes "ab/c+E==" with length
        /// 8.
        /// </summary>
        public static string Base64UrlDecode(string base64Url)
        {
            // Adiciona padding se necessário
            base64Url = base64Url.Replace('-', '+').Replace('_', '/');
            switch (base64Url.Length % 4)
            {
                case 2:
                    base64Url += "==";
                    break;
                case 3:
                    base64Url += "=";
                    break;
            }

            return base64Url;
        }

        public static void ResizePbIconImage(int newWidth, int newHeight, Image img)
        {
            Bitmap btmp = new Bitmap(img, newWidth, newHeight); // Size of the Icon
        }
        #endregion

    }
}
