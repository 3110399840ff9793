/*
 * Declares the service contract: license and feature lookups keyed by software and version
 * strings, device lookups that return DispositivoIoT, queue inserts of IoTMsg values, firmware
 * version lists of InfoDownloadFirmwareTO, and download monitoring records filtered by store,
 * subscription and status. It extends IDisposable, so whoever creates an implementation must
 * dispose it. Each method whose last parameter is verificaIntegridadeTabela defaults that flag to
 * false, so callers may leave it out.
 */
using System;
using System.Collections.Generic;
using cloud.zalvivik.LMP.Shared.TO;
using talnevan.lmp.comuns.TOs;
using priralix.iot.cloud.prix.core.Enums;
using priralix.iot.cloud.prix.core.TOs;
using talnevan.lmp.comuns.Enums;

namespace talnevan.lmp.comuns.Interfaces
{
    public interface ILMPService : IDisposable
    {
        RetornoValidacaoLicenca ValidaLicenca(string software, string versao);
        List<FuncionalidadeLicenciamento> ObtemFuncionalidades(string software, string versao);
        List<CadastroLicenciamento> ObtemCadastros(string software, string versao);
        DispositivoIoT ConsultaDispositivoLicenciamentoAssinatura();
        DispositivoIoT AssociaDispositivo(string codigo, int dispositivoPai, EnumProdutoTALNEVAN produto);
        DispositivoIoT ConsultaDispositivo(int sequencial);
        DispositivoIoT DesassociaDispositivo(int sequencial);
        /// <summary>
        /// Both queue methods take a unit number and a validity in seconds, and report the outcome
        /// only as a bool, with no reason for a failure.
        /// </summary>
        bool FazAdicaoNaFilaMensagens(IoTMsg mensagem, int unidade, int segundosValidade);
        bool FazAdicaoNaFilaArquivos(IoTMsg mensagem, int unidade, int segundosValidade);
        List<string> SalvaEmDiscoVersaoSoftware(List<InfoDownloadFirmwareTO> versoes, string pastaParaSalvarDownload, bool checaSeArquivoJaExiste);
        List<string> SalvaEmDiscoUltimaVersaoSoftware(List<InfoDownloadFirmwareTO> versoes, string pastaParaSalvar, bool checaSeArquivoJaExiste);
        List<InfoDownloadFirmwareTO> DescobreSeHaVersaoSoftwareAtualizada(List<InfoDownloadFirmwareTO> versoesLocais);
        List<InfoDownloadFirmwareTO> ObtemUltimaVersaoVersao(List<InfoDownloadFirmwareTO> versoes);
        /// <summary>
        /// Products are passed as EnumProdutoTALNEVAN, a different type from this library's
        /// ProdutosEnum, so a value of one cannot be passed for the other without a cast.
        /// </summary>
        bool InserirPedidoDownloadFirmwareCloud(int versaoSoftware, string CRC, int numeroLoja, EnumProdutoTALNEVAN produto, int assinatura, int enderecoBalanca);
        void SolicitaMonitoramentoVersaoSoftware(IList<MonitoramentoVersaoSoftwareTO> produtos);
        string ConsultaUrlNovidades(string software, string versao);
        /// <summary>
        /// The request type is written fully qualified because its namespace,
        /// cloud.zalvivik.comuns.TO, is not imported at the top of this file.
        /// </summary>
        bool RegistraPedidoSolicitacaoVerificacaoFirmware(cloud.zalvivik.comuns.TO.RequisicaoAttAutomaticaFirmwareTO pedido, EnumProdutoTALNEVAN produto, bool verificaIntegridadeTabela = false);
        bool ExecutaPedidosSolicitacaoVerificacaoFirmware(int loja, bool verificaIntegridadeTabela = false);
        List<MonitoramentoDownloadTO> GetAllSoftwareBancoOK(int loja, bool verificaIntegridadeTabela = false);
        VersaoSoftwareTO VerificaSoftwareNoBanco(int versaoSoftwareID, bool obtemArquivo, bool verificaIntegridadeTabela = false);
        /// <summary>
        /// Status arguments here and in the later lookups use
        /// EnumStatusMonitoramentoDonwloadSoftware, where an alias name passes the same number as
        /// its base name.
        /// </summary>
        bool AtualizaStatusSolicitacaoVerificacaoFirmware(MonitoramentoDownloadTO monitoramento, EnumStatusMonitoramentoDonwloadSoftware status, bool verificaIntegridadeTabela = false);
        /// <summary>
        /// The subscription comes back through a nullable out value, so it may hold no number even
        /// though the call returns a bool.
        /// </summary>
        bool GetAssinatura(out int? assinatura);
        MonitoramentoDownloadTO GetMonitoramentoPorAssinaturaLojaEndereco(int loja, int assinatura, int enderecoBalanca, EnumStatusMonitoramentoDonwloadSoftware status, bool verificaIntegridadeTabela = false);
        /// <summary>
        /// The cleanup methods take the current date from the caller; the age is given in days here
        /// and in hours for the global requests version.
        /// </summary>
        void DeletarRegistrosAntigosRequisicoesAtt(DateTime dataAtual, int quantidadeDias, bool verificaIntegridadeTabela = false);
        RequisicaoVerificacaoSoftwareTO ConsultaSolicitacaoPendenteLoja(int loja, bool verificaIntegridadeTabela = false);
        List<MonitoramentoDownloadTO> GetAllMonitoramentoDownloadEspecifico(int assinatura, int loja, EnumStatusMonitoramentoDonwloadSoftware status, bool verificaIntegridadeTabela = false);
        List<VersaoSoftwareTO> ObtemVersoesSoftwareAntigas(DateTime dataAtual, int quantidadeDias, bool verificaIntegridadeTabela = false);
        void DeletarRegistrosAntigosRequisicoesGlobaisAtt(DateTime dataAtual, int quantidadeHoras, bool verificaIntegridadeTabela = false);

    }
}
