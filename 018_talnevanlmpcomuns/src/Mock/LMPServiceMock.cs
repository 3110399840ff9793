/*
 * Implements ILMPService with fixed in-memory answers and no disk or database work. Only the
 * software "BalancaComercialNovo" with version "1.0.0" gets a valid licence, two features, two
 * registrations and a URL. Any other pair gets a licence that is not valid, empty lists or an
 * empty string. The device, queue and firmware-request methods throw NotSupportedException, while
 * the download, lookup and cleanup methods return empty lists, default objects, null, false or
 * true without doing any work. Dispose only records that it ran.
 */
using cloud.zalvivik.comuns.Enums;
using cloud.zalvivik.comuns.portable.Implementation;
using cloud.zalvivik.comuns.portable.TO;
using cloud.zalvivik.LMP.Shared.TO;
using System;
using System.Collections.Generic;
using priralix.iot.cloud.prix.core.Enums;
using priralix.iot.cloud.prix.core.TOs;
using talnevan.lmp.comuns.Enums;
using talnevan.lmp.comuns.Interfaces;
using talnevan.lmp.comuns.TOs;

namespace talnevan.lmp.comuns.Mock
{
    public class LMPServiceMock : ILMPService, IDisposable
    {
        /// <summary>
        /// Set by Dispose. Nothing outside the Dispose methods reads it, and the class holds no
        /// resources to free.
        /// </summary>
        private bool disposed = false;

        public LMPServiceMock()
        { }

        /// <summary>
        /// Repeated calls are harmless: after the first call the flag is already set and nothing
        /// else happens.
        /// </summary>
        protected virtual void Dispose(Boolean disposing)
        {
            if (!this.disposed)
            {
                disposed = true;
            }
        }


        public void Dispose()
        {
            // Call our helper method.
            // Specifying "true" signifies that the object user triggered the cleanup.
            this.Dispose(true);
            // Tells the GC that no finalizer needs to run for this object.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Starts as not valid, and an exact, case-sensitive match on both strings is the only path
        /// to a valid licence. Example: "BalancaComercialNovo" with "1.0.1" returns LicencaValida
        /// false and leaves the other fields at their defaults. A valid answer expires five days
        /// after the local time of each call and has an empty unit list.
        /// </summary>
        public RetornoValidacaoLicenca ValidaLicenca(string software, string versao)
        {
            RetornoValidacaoLicenca retorno = new RetornoValidacaoLicenca();
            retorno.LicencaValida = false;
            if (software == "BalancaComercialNovo" && versao == "1.0.0")
            {
                retorno.LicencaValida = true;
                retorno.ComunicaoAtivaComCloudPrix = true;
                retorno.VigenciaDaLicenca = DateTime.Now.AddDays(5);
                retorno.UnidadesLicenciamento = new List<UnidadeLicenciamento>();
            }
            return retorno;
        }

        /// <summary>
        /// Returns two features for the known pair: IntegracaoSiteTolerancia active and
        /// IntegracaoSiteKit inactive, both free. Other input gives an empty list, never null.
        /// </summary>
        public List<FuncionalidadeLicenciamento> ObtemFuncionalidades(string software, string versao)
        {
            List<FuncionalidadeLicenciamento> listLicensedata = new List<FuncionalidadeLicenciamento>();
            if (software == "BalancaComercialNovo" && versao == "1.0.0")
            {
                listLicensedata.Add(new FuncionalidadeLicenciamento
                {
                    TipoFuncionalidade = EnumFuncionalidades.IntegracaoSiteTolerancia,
                    AtivaParaAssinatura = true,
                    DisponivelGratis = true
                });

                listLicensedata.Add(new FuncionalidadeLicenciamento
                {
                    TipoFuncionalidade = EnumFuncionalidades.IntegracaoSiteKit,
                    AtivaParaAssinatura = false,
                    DisponivelGratis = true
                });
            }

            return listLicensedata;
        }

        /// <summary>
        /// Callers that reach these device methods through this class get NotSupportedException, so
        /// they must not be used with it.
        /// </summary>
        public DispositivoIoT ConsultaDispositivoLicenciamentoAssinatura()
        {
            throw new NotSupportedException();
        }

        public DispositivoIoT AssociaDispositivo(string codigo, int dispositivoPai, EnumProdutoTALNEVAN produto)
        {
            throw new NotSupportedException();
        }

        public DispositivoIoT ConsultaDispositivo(int sequencial)
        {
            throw new NotSupportedException();
        }

        public DispositivoIoT DesassociaDispositivo(int sequencial)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The message and file queue methods throw as well, so nothing is queued.
        /// </summary>
        public bool FazAdicaoNaFilaMensagens(IoTMsg mensagem, int unidade, int segundosValidade)
        {
            throw new NotSupportedException();
        }

        public bool FazAdicaoNaFilaArquivos(IoTMsg mensagem, int unidade, int segundosValidade)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Returns a new empty list whatever the inputs: no file is written and the caller gets no
        /// saved paths.
        /// </summary>
        public List<string> SalvaEmDiscoVersaoSoftware(List<InfoDownloadFirmwareTO> versoes, string pastaParaSalvarDownload, bool checaSeArquivoJaExiste)
        {
            List<string> listaCaminhos = new List<string>();
            return listaCaminhos;
        }

        public void SolicitaMonitoramentoVersaoSoftware(IList<MonitoramentoVersaoSoftwareTO> produtos)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Returns an empty string, not null, for any other pair.
        /// </summary>
        public string ConsultaUrlNovidades(string software, string versao)
        {
            string url = String.Empty;

            if (software == "BalancaComercialNovo" && versao == "1.0.0")
            {
                url = "https://novidades.example/novidades";
            }

            return url;
        }

        /// <summary>
        /// Never reports an update: the result is a new empty list regardless of the local
        /// versions.
        /// </summary>
        public List<InfoDownloadFirmwareTO> DescobreSeHaVersaoSoftwareAtualizada(List<InfoDownloadFirmwareTO> versoesLocais)
        {
            List<InfoDownloadFirmwareTO> listaVersoesAtualizadas = new List<InfoDownloadFirmwareTO> { };
            return listaVersoesAtualizadas;
        }

        /// <summary>
        /// Always an empty list, so callers see nothing to download.
        /// </summary>
        public List<InfoDownloadFirmwareTO> ObtemUltimaVersaoVersao(List<InfoDownloadFirmwareTO> versoes)
        {
            List<InfoDownloadFirmwareTO> listaDeNecessidadeDeDownloadPorLocal = new List<InfoDownloadFirmwareTO> { };
            return listaDeNecessidadeDeDownloadPorLocal;
        }

        public List<string> SalvaEmDiscoUltimaVersaoSoftware(List<InfoDownloadFirmwareTO> versoes, string pastaParaSalvar, bool checaSeArquivoJaExiste)
        {
            List<string> retornoArquivosDownload = new List<string>();
            return retornoArquivosDownload;
        }

        /// <summary>
        /// Two registrations for the known pair, Produto active and Setor inactive. Otherwise the
        /// list is empty.
        /// </summary>
        public List<CadastroLicenciamento> ObtemCadastros(string software, string versao)
        {
            List<CadastroLicenciamento> listaCadastrosLicensedata = new List<CadastroLicenciamento>();
            if (software == "BalancaComercialNovo" && versao == "1.0.0")
            {
                listaCadastrosLicensedata.Add(new CadastroLicenciamento
                {
                    TipoCadastro = EnumCadastros.Produto,
                    AtivaParaAssinatura = true
                });

                listaCadastrosLicensedata.Add(new CadastroLicenciamento
                {
                    TipoCadastro = EnumCadastros.Setor,
                    AtivaParaAssinatura = false
                });
            }

            return listaCadastrosLicensedata;
        }

        /// <summary>
        /// Returns a default ResultCallApi with no fields set here.
        /// </summary>
        public ResultCallApi ObtemVersaoSoftwareMaisAtualizado(cloud.zalvivik.comuns.TO.RequisicaoAttAutomaticaFirmwareTO identificador)
        {
            ResultCallApi retorno = new ResultCallApi();

            return retorno;
        }

        /// <summary>
        /// Nothing is downloaded, and the result is a default object whatever the version, CRC or
        /// folder.
        /// </summary>
        public InfoDownloadSoftwareCloudTO FazDownloadVersaoSoftware(int versaoId, bool forcaProducao, EnumProdutoTALNEVAN produto, string conexao, string crcEsperado, string diretorio = "")
        {
            InfoDownloadSoftwareCloudTO retorno = new InfoDownloadSoftwareCloudTO();

            return retorno;
        }

        /// <summary>
        /// The firmware-request, lookup and status methods from here through
        /// AtualizaStatusSolicitacaoVerificacaoFirmware throw too.
        /// </summary>
        public bool RegistraPedidoSolicitacaoVerificacaoFirmware(cloud.zalvivik.comuns.TO.RequisicaoAttAutomaticaFirmwareTO pedido, EnumProdutoTALNEVAN produto, bool verificaIntegridadeTabela = false)
        {
            throw new NotSupportedException();
        }

        public bool ExecutaPedidosSolicitacaoVerificacaoFirmware(int loja, bool verificaIntegridadeTabela = false)
        {
            throw new NotSupportedException();
        }

        public List<MonitoramentoDownloadTO> GetAllSoftwareBancoOK(int loja, bool verificaIntegridadeTabela = false)
        {
            throw new NotSupportedException();
        }
        public VersaoSoftwareTO VerificaSoftwareNoBanco(int versaoSoftwareID, bool obtemArquivo, bool verificaIntegridadeTabela = false)
        {
            throw new NotSupportedException();
        }
        public bool AtualizaStatusSolicitacaoVerificacaoFirmware(MonitoramentoDownloadTO monitoramento, EnumStatusMonitoramentoDonwloadSoftware status, bool verificaIntegridadeTabela = false)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Reports no subscription: the out value is null and the call returns false.
        /// </summary>
        public bool GetAssinatura(out int? assinatura)
        {
            assinatura = null;
            return false;
        }

        /// <summary>
        /// Explicit implementation, so it is reachable only through an ILMPService reference. It
        /// returns null rather than an object.
        /// </summary>
        MonitoramentoDownloadTO ILMPService.GetMonitoramentoPorAssinaturaLojaEndereco(int assinatura, int loja, int endereco, EnumStatusMonitoramentoDonwloadSoftware status, bool verificaIntegridadeTabela)
        {
            return null;
        }

        /// <summary>
        /// Deletes nothing. The same holds for the global variant below.
        /// </summary>
        public void DeletarRegistrosAntigosRequisicoesAtt(DateTime dataAtual, int quantidadeDias, bool verificaIntegridadeTabela = false)
        {
        }

        /// <summary>
        /// Also explicit, and it returns null, not an empty list, so callers that iterate the
        /// result need a null check.
        /// </summary>
        List<VersaoSoftwareTO> ILMPService.ObtemVersoesSoftwareAntigas(DateTime dataAtual, int quantidadeHoras, bool verificaIntegridadeTabela)
        {
            return null;

        }

        /// <summary>
        /// Returns null for any store, meaning no pending request.
        /// </summary>
        public RequisicaoVerificacaoSoftwareTO ConsultaSolicitacaoPendenteLoja(int loja, bool verificaIntegridadeTabela = false)
        {
            return null;
        }

        /// <summary>
        /// Returns null rather than an empty list.
        /// </summary>
        public List<MonitoramentoDownloadTO> GetAllMonitoramentoDownloadEspecifico(int assinatura, int loja, EnumStatusMonitoramentoDonwloadSoftware status, bool verificaIntegridadeTabela = false)
        {
            return null;
        }

        public void DeletarRegistrosAntigosRequisicoesGlobaisAtt(DateTime dataAtual, int quantidadeHoras, bool verificaIntegridadeTabela = false)
        {
        }

        /// <summary>
        /// Reports success without storing the request.
        /// </summary>
        public bool InserirPedidoDownloadFirmwareCloud(int versaoSoftware, string CRC, int numeroLoja, EnumProdutoTALNEVAN produto, int assinatura, int enderecoBalanca)
        {
            return true;
        }
    }
}
