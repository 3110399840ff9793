/*
 * Integration tests for the LMP common library. Database tests call CriaBanco for a throwaway
 * database on a live SQL Server, sometimes pre-creating queue or device tables that products'
 * scripts normally provide. They then drive the queue, configuration, monitoring and licence
 * classes against it and often check rows directly with SqlClient. Other tests persist
 * ConfiguracaoLMP in the local machine registry and delete the key afterwards, check LicencasHK's
 * in-process seat bookkeeping, and check that frTranslate replaces control texts by their Tag.
 * Created databases are not dropped, so each name is randomized.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;
using cloud.zalvivik.LMP.Shared.TO;
using talnevan.lmp.comuns;
using talnevan.lmp.comuns.Factories;
using talnevan.lmp.comuns.Negocio;
using talnevan.lmp.comuns.TOs;
using Xunit;

namespace talnevan.lmp.comuns.Tests
{
    public class LMPComunsTests
    {
        // SQL Server stand-in (stubs/SqlServer); LMP18_SQL_SERVIDOR points elsewhere when it is not on 1433.
        static readonly string Servidor = Environment.GetEnvironmentVariable("LMP18_SQL_SERVIDOR") ?? "127.0.0.1,1433";

        /// <summary>
        /// Connects to master to create the database, then runs each given statement inside the new
        /// one and returns its connection string. With no arguments it creates an empty database;
        /// the name is "LMP18_" plus eight hex digits of a GUID.
        /// </summary>
        internal static string CriaBanco(params string[] tabelas)
        {
            string nome = "LMP18_" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // Initial Catalog comes last with no value, so a database name can simply be appended.
            string baseConexao = "Data Source=" + Servidor + ";User ID=sa;Password=x;Connect Timeout=5;Initial Catalog=";
            Executa(baseConexao + "master", "CREATE DATABASE " + nome);
            foreach (string tabela in tabelas)
                Executa(baseConexao + nome, tabela);
            return baseConexao + nome;
        }

        /// <summary>
        /// Opens a fresh connection for every statement; any SQL error surfaces as a SqlException
        /// and fails the calling test.
        /// </summary>
        static void Executa(string conexao, string sql)
        {
            using (var cn = new SqlConnection(conexao))
            using (var cmd = new SqlCommand(sql, cn))
            {
                cn.Open();
                cmd.ExecuteNonQuery();
            }
        }

        // The queue and device tables are created by the products' database scripts, not by this library.
        const string TabelaFilaMsgIoT = "CREATE TABLE tbFilaMsgIoT (Codigo int IDENTITY(1,1) NOT NULL, DataAdd datetime, DataUltimaTentativa datetime, QtdeTentativasEnvio int, Enviada bit, Unidade int, SharedKey varchar(255), DeviceId varchar(255), MensagemJson varchar(max), SegundosValidade int)";
        const string TabelaFilaArquivos = "CREATE TABLE tbFilaArquivos (Codigo int IDENTITY(1,1) NOT NULL, DataAdd datetime, DataUltimaTentativa datetime, QtdeTentativasEnvio int, Enviada bit, Unidade int, CHAVE_NOME_CLOUD varchar(255), DEVICE_NOME_CLOUD varchar(255), MENSAGEM_JSON_NOME_CLOUD varchar(max), SegundosValidade int)";
        const string TabelaFilaFeedback = "CREATE TABLE tbFilaFeedbackCloud (Codigo int IDENTITY(1,1) NOT NULL, DataAdd datetime, DataChegada datetime, QtdeTentativasTratamento int, Recebido bit, Unidade int, CHAVE_NOME_CLOUD varchar(255), DEVICE_NOME_CLOUD varchar(255), MENSAGEM_JSON_NOME_CLOUD varchar(max))";
        /// <summary>
        /// The device table is created empty; only the licence validation tests use it.
        /// </summary>
        const string TabelaDispositivo = "CREATE TABLE tbDispositivo (Codigo int IDENTITY(1,1) NOT NULL, Nome varchar(255), DeviceId varchar(255), Chave varchar(255), DispositivoPai int, Principal int, SituacaoCadastro int, TipoDispositivo int, Estado bit, Frequencia int, Vigencia datetime, Ambiente varchar(50), StatusComunicacao bit, Dados varchar(max))";

        [Fact]
        public void ConfiguracaoLMPSalvaERecarregaDoRegistro()
        {
            var cfg = new ConfiguracaoLMP { LicencaCloud = true, AmbienteIoT = "HOMOLOG", GeraLogIoT = true };
            cfg.DadosLicencaLMP.Add(new DadoLicencaLMP { Id = "dev-1", Chave = "chave-1", LicencasAtuais = "", StringConexao = "Data Source=127.0.0.1,1433" });
            cfg.DadosLicencaLMP.Add(new DadoLicencaLMP { Id = "dev-2", Chave = "chave-2" });
            cfg.Salva(false);

            // A new instance is used for reading, so the values can only come back through the
            // registry and not from the saved object.
            var lida = new ConfiguracaoLMP();
            lida.Le();
            // The key is deleted before the assertions, so a failing assertion does not leave the
            // registry entry behind.
            ApagaChaveLMP();

            Assert.True(lida.LicencaCloud);
            Assert.Equal("HOMOLOG", lida.AmbienteIoT);
            // Versao is never set on the saved object, yet it reads back as 1, so Salva or Le
            // supplies it.
            Assert.Equal(1, lida.Versao);
            Assert.Equal(new[] { "dev-1", "dev-2" }, lida.DadosLicencaLMP.ConvertAll(d => d.Id));
            Assert.Equal("Data Source=127.0.0.1,1433", lida.DadosLicencaLMP[0].StringConexao);
        }

        static void ApagaChaveLMP()
        {
            // With throwOnMissingSubKey set to false, deleting a key that is already gone does not
            // throw.
            Microsoft.Win32.Registry.LocalMachine.DeleteSubKeyTree(@"Software\LMP", false);
        }

        static InfoLicenca Licenca(string codigo, string software, int terminais)
        {
            var licenca = new InfoLicenca();
            licenca.LicencaAlnolor.Codigo = codigo.ToCharArray();
            licenca.LicencaAlnolor.Software = software.ToCharArray();
            licenca.LicencaAlnolor.NumLicencas = new[] { (char)terminais };
            return licenca;
        }

        [Fact]
        public void LicencasHKReservaELiberaTerminalEBalanca()
        {
            // LicencasHK is a process-wide singleton, so the scale is removed again after it is
            // inserted.
            var hk = LicencasHK.Singleton();
            var balanca = Licenca(Constantes.BANTOL_INFBAN07_NUMERO_ESTOQUE, Constantes.BANTOL_INFBAN07_NOME_SOFTWARE, 0);
            var lista = new List<InfoLicenca> { Licenca(Constantes.CODIGO_EASYLINK, Constantes.SOFTWARE_EASYLINK, 1), balanca };

            // Inserting records one connection on the scale's licence in the list; removing it
            // with the same two IP arguments empties DadosConexao again.
            Assert.True(hk.InsereBalanca("192.168.0.50", "127.0.0.1", lista));
            Assert.Equal(1, balanca.Conexoes.Quantidade);
            hk.RemoveBalanca(balanca, "192.168.0.50", "127.0.0.1");
            Assert.Empty(balanca.Conexoes.DadosConexao);

            var terminal1 = new PedidoAcessoTerminal { InfoLicencas = lista, Terminal = 1, Codigo = Constantes.CODIGO_EASYLINK, Software = Constantes.SOFTWARE_EASYLINK, IpCliente = "127.0.0.2" };
            var terminal2 = new PedidoAcessoTerminal { InfoLicencas = lista, Terminal = 2, Codigo = Constantes.CODIGO_EASYLINK, Software = Constantes.SOFTWARE_EASYLINK, IpCliente = "127.0.0.3" };
            // The EasyLink licence was built with one seat, so the first terminal takes it and the
            // second gets NOK_Licencas until LiberaAcessoTerminal frees it.
            Assert.Equal(Constantes.PedidoRetorno.OK_Valida_Libera, hk.ValidaPedidoAcessoTerminal(terminal1));
            // One seat: the second terminal waits until the first releases it.
            Assert.Equal(Constantes.PedidoRetorno.NOK_Licencas, hk.ValidaPedidoAcessoTerminal(terminal2));
            Assert.Equal(Constantes.PedidoRetorno.OK_Valida_Libera, hk.LiberaAcessoTerminal(terminal1));
            Assert.Equal(Constantes.PedidoRetorno.OK_Valida_Libera, hk.ValidaPedidoAcessoTerminal(terminal2));
        }

        [Fact]
        public void FilasCriamTabelasEnfileiramLeemEApagam()
        {
            // The service is disposable and is released before the queues are read through their
            // own business classes.
            string conexao = CriaBanco(TabelaFilaMsgIoT, TabelaFilaArquivos, TabelaFilaFeedback);
            using (var lmp = LMPFactory.FabricaLMPService(conexao))
            {
                // The last argument comes back as SegundosValidade; the files queue row below
                // reads 60.
                Assert.True(lmp.FazAdicaoNaFilaMensagens(new IoTMsg { DeviceId = "dev", SharedKey = "k", MensagemJson = "{\"a\":1}" }, 3, 60));
                Assert.True(lmp.FazAdicaoNaFilaArquivos(new IoTMsg { DeviceId = "dev", SharedKey = "k", MensagemJson = "{\"arq\":1}" }, 3, 60));
            }

            using (var fila = new FilaMsgIoTNegocio { StringConexao = conexao })
            {
                Assert.True(fila.TabelaExiste());
                FilaMsgIoT msg = Assert.Single(fila.SelecionaMsgsNaoEnviadas());
                Assert.Equal("{\"a\":1}", msg.Msg.MensagemJson);
                // Codigo is held as a string, so it is parsed to long for ExcluiRegistro.
                fila.ExcluiRegistro(long.Parse(msg.Codigo));
                Assert.Empty(fila.SelecionaMsgsNaoEnviadas());
            }

            using (var arquivos = new FilaArquivoNegocio { StringConexao = conexao })
            {
                // The queue reload purges rows three days old first; a fresh row stays.
                arquivos.LimpaMensagensVelhas();
                FilaArquivo arq = Assert.Single(arquivos.SelecionaMsgsNaoEnviadas());
                Assert.Equal(60, arq.SegundosValidade);
                arquivos.ExcluiRegistro(long.Parse(arq.Codigo));
                Assert.Empty(arquivos.SelecionaMsgsNaoEnviadas());
            }

            using (var feedback = new FilaFeedbackCloudNegocio { StringConexao = conexao })
            {
                // Novo prepares a fresh Entidade; Salva returns false and leaves the reason in
                // MensagemErroCadastro, which the assertion shows.
                feedback.Novo();
                feedback.Entidade.DataChegada = DateTime.Now;
                feedback.Entidade.Msg = new IoTMsg { DeviceId = "dev", SharedKey = "k", MensagemJson = "{\"fb\":1}" };
                Assert.True(feedback.Salva(), feedback.MensagemErroCadastro);
                // The row has just arrived, so the purge must leave it in place.
                feedback.LimpaMensagensVelhas();
                Assert.Equal("{\"fb\":1}", Assert.Single(feedback.SelecionaMsgsNaoEnviadas()).Msg.MensagemJson);
                feedback.ApagaTodasMensagens();
                Assert.Empty(feedback.SelecionaMsgsNaoEnviadas());
            }
        }

        [Fact]
        public void MensagemReenfileiradaFicaNaFilaQuandoARegravacaoFalha()
        {
            // A queue table from before SegundosValidade: the requeue's new row cannot be saved, and the
            // pending message must still be in the table afterwards.
            string conexao = CriaBanco(TabelaFilaArquivos.Replace(", SegundosValidade int", ""),
                "INSERT INTO tbFilaArquivos (DataAdd, DataUltimaTentativa, QtdeTentativasEnvio, Enviada, Unidade, CHAVE_NOME_CLOUD, DEVICE_NOME_CLOUD, MENSAGEM_JSON_NOME_CLOUD) VALUES (GETDATE(), GETDATE(), 1, 0, 0, 'k', 'dev', '{\"arq\":1}')");
            var item = new FilaArquivo { Codigo = "1", Msg = new IoTMsg { DeviceId = "dev", SharedKey = "k", MensagemJson = "{\"arq\":1}" } };
            // FileQueueSender is a non-public type in the global namespace, so it is reached by
            // reflection; CreateInstance with true allows a non-public constructor, and
            // RequeueItem is a private instance method taking the item and the connection string.
            Type tipo = typeof(FilaArquivoNegocio).Assembly.GetType("FileQueueSender");
            tipo.GetMethod("RequeueItem", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(Activator.CreateInstance(tipo, true), new object[] { item, conexao });

            using (var cn = new SqlConnection(conexao))
            using (var cmd = new SqlCommand("SELECT COUNT(*) FROM tbFilaArquivos WHERE MENSAGEM_JSON_NOME_CLOUD = '{\"arq\":1}'", cn))
            {
                cn.Open();
                // Exactly one matching row means the original pending message was kept and no
                // second copy was written.
                Assert.Equal(1, Convert.ToInt32(cmd.ExecuteScalar()));
            }
        }

        [Fact]
        public void ConfiguracaoFeedbackEMonitoramentoCriamSuasTabelas()
        {
            // The database is empty, so CfgLmpNegocio must create its own table before the default
            // row can be written.
            string conexao = CriaBanco();
            using (var cfg = new CfgLmpNegocio { StringConexao = conexao })
            {
                Assert.False(cfg.TabelaExiste());
                cfg.CriaTabela();
                cfg.CriaRegistroDefault();
                cfg.DesativaFilaFeedBack();
                // Primeiro loads the first row into Entidade, so the flag checked next is the
                // stored value and not an in-memory one.
                cfg.Primeiro();
                Assert.False(cfg.Entidade.FilaFeedBackAtiva);
            }

            using (var lmp = LMPFactory.FabricaLMPService(conexao))
            {
                // verificaIntegridadeTabela = true creates tbMonitoramentoDownload on this database.
                Assert.Null(lmp.GetAllSoftwareBancoOK(5, true));
                // Store 5, signature 77 and scale address 2 are the values that Localiza("Loja",
                // "5") and Assinatura check below.
                Assert.True(lmp.InserirPedidoDownloadFirmwareCloud(12, "CRC1", 5, priralix.iot.cloud.prix.core.Enums.EnumProdutoTALNEVAN.DMF, 77, 2));
            }

            using (var monitoramento = new MonitoramentoVersaoSoftwareNegocio(conexao))
            {
                Assert.True(monitoramento.Localiza("Loja", "5", false));
                Assert.Equal(77, monitoramento.Entidade.Assinatura);
                // A cutoff two days ahead makes today's row count as old, so it is deleted and the
                // lookup afterwards fails.
                monitoramento.DeletarRegistrosAntigos(DateTime.Now.AddDays(2), 1);
                Assert.False(monitoramento.Localiza("Loja", "5", false));
            }
        }

        /// <summary>A database with the monitoring table and the firmware request of scale 2 of store 5 (signature 77).</summary>
        static string CriaBancoComPedidoDaBalanca()
        {
            // An empty database: the monitoring table comes only from GetAllSoftwareBancoOK with
            // integrity checking on.
            string conexao = CriaBanco();
            using (var lmp = LMPFactory.FabricaLMPService(conexao))
            {
                Assert.Null(lmp.GetAllSoftwareBancoOK(5, true));
                Assert.True(lmp.InserirPedidoDownloadFirmwareCloud(12, "CRC1", 5, priralix.iot.cloud.prix.core.Enums.EnumProdutoTALNEVAN.DMF, 77, 2));
            }
            return conexao;
        }

        [Fact]
        public void ProcuraEncontraOPedidoDeFirmwareDaBalanca()
        {
            string conexao = CriaBancoComPedidoDaBalanca();

            using (var monitoramento = new MonitoramentoVersaoSoftwareNegocio(conexao))
            {
                var status = talnevan.lmp.comuns.Enums.EnumStatusMonitoramentoDonwloadSoftware.VersaoEncontradaNaCloud;
                // Store, signature, scale address and status all match the single row created by
                // CriaBancoComPedidoDaBalanca.
                var achado = monitoramento.ProcuraSoftwaresMonitoradosVersaoEspecifica(5, 77, 2, status);
                Assert.NotNull(achado);
                Assert.Equal(2, achado.EnderecoBalancaLoja);
                // The list overloads may return null, and `?? new List` turns that into an empty
                // list, so Assert.Single fails with a count instead of a null.
                Assert.Single(monitoramento.EncontraSoftwaresMonitoradosVersaoEspecifica(status) ?? new List<MonitoramentoDownloadTO>());
                Assert.Single(monitoramento.EncontraSoftwaresMonitoradosVersaoEspecifica(status, 5) ?? new List<MonitoramentoDownloadTO>());
                Assert.Single(monitoramento.EncontraSoftwaresMonitoradosVersaoEspecifica(77, 5, status) ?? new List<MonitoramentoDownloadTO>());
            }
        }

        [Fact]
        public void MonitoramentoLeLinhaSemDataDaUltimaVerificacao()
        {
            string conexao = CriaBancoComPedidoDaBalanca();
            // The inserted row leaves the last-check date column NULL, so Localiza must read a row
            // that lacks it; UltimaExcecao is shown if it fails.
            Executa(conexao, "INSERT INTO tbMonitoramentoDownload (Produto, TipoMonitoramento, StatusMonitoramento, Loja) VALUES (5, 2, 3, 6)");

            using (var monitoramento = new MonitoramentoVersaoSoftwareNegocio(conexao))
            {
                Assert.True(monitoramento.Localiza("Loja", "6", false), "" + monitoramento.UltimaExcecao);
                Assert.True(monitoramento.Localiza("Loja", "5", false));
                // The row written by the library carries today's date as its last check.
                Assert.Equal(DateTime.Today, monitoramento.Entidade.DataUltimaVefificacao.Date);
            }
        }

        [Fact]
        public void PedidoDeFirmwareRepetidoAtualizaOPendenteDaBalanca()
        {
            string conexao = CriaBanco();
            // The same store, signature and scale are sent twice with different DMP_Atual; the
            // second call must update the pending row, leaving one row that reads "DMP2".
            var pedido = new cloud.zalvivik.comuns.TO.RequisicaoAttAutomaticaFirmwareTO { NumeroLoja = 5, Assinatura = 77, EnderecoBalanca = 2, DMP_Atual = "DMP1" };
            using (var lmp = LMPFactory.FabricaLMPService(conexao))
            {
                Assert.Null(lmp.GetAllSoftwareBancoOK(5, true));
                Assert.True(lmp.RegistraPedidoSolicitacaoVerificacaoFirmware(pedido, priralix.iot.cloud.prix.core.Enums.EnumProdutoTALNEVAN.DMF));
                pedido.DMP_Atual = "DMP2";
                Assert.True(lmp.RegistraPedidoSolicitacaoVerificacaoFirmware(pedido, priralix.iot.cloud.prix.core.Enums.EnumProdutoTALNEVAN.DMF));
            }

            using (var cn = new SqlConnection(conexao))
            using (var cmd = new SqlCommand("SELECT DadosMonitoramento FROM tbMonitoramentoDownload", cn))
            {
                cn.Open();
                using (var leitor = cmd.ExecuteReader())
                {
                    Assert.True(leitor.Read());
                    Assert.Equal("DMP2", leitor.GetString(0));
                    Assert.False(leitor.Read());
                }
            }
        }

        [Fact]
        public void ValidaLicencaRecusaQuandoOServidorNaoConcedeNada()
        {
            // With an empty device table and no licence data, ValidaLicenca must refuse with an
            // error message and list no functionalities.
            string conexao = CriaBanco(TabelaDispositivo);
            using (var lmp = LMPFactory.FabricaLMPService(conexao))
            {
                var retorno = lmp.ValidaLicenca("MGV7", "7.0.0");
                Assert.False(retorno.LicencaValida);
                Assert.NotEmpty(retorno.MsgErro);
                Assert.Empty(lmp.ObtemFuncionalidades("MGV7", "7.0.0"));
            }
        }

        [Fact]
        public void ValidaLicencaRecusaLicencaVencidaGravadaPeloServico()
        {
            string conexao = CriaBanco(TabelaDispositivo);
            var dado = new DadoLicencaLMP { Id = "dev-9", Chave = "k9", LicencasAtuais = "", StringConexao = conexao };
            var cfg = new ConfiguracaoLMP { AmbienteIoT = "DEV" };
            cfg.DadosLicencaLMP.Add(dado);
            // The registry key is removed right after saving; the expired container below is
            // registered through RegistraDadosEstendidos for the same dado, whose StringConexao
            // points at this database.
            cfg.Salva(true);
            ApagaChaveLMP();

            // The validity ends one day before now, on both the container and its extended data.
            DateTime vencida = DateTime.Now.AddDays(-1);
            var container = new ContainerLicencasLMP
            {
                ServidorReferencia = "SRV",
                Vigencia = vencida,
                DadosEstendidos = new InfoRegistroLMP
                {
                    Vigencia = vencida,
                    Licencas = new List<LicencaLMP> { new LicencaLMP { Software = "MGV7" } },
                    UnidadesLicenciamento = new List<UnidadeLicenciamento>(),
                    FuncionalidadesLicenciamento = new List<FuncionalidadeLicenciamento>(),
                    CadastrosLicenciamento = new List<CadastroLicenciamento>()
                }
            };
            // The third argument is the same container zipped and Base64-encoded with
            // ZipObjToBase64.
            cfg.RegistraDadosEstendidos(dado, container, cloud.zalvivik.comuns.portable.Static.MetodosShared.ZipObjToBase64(container));

            using (var lmp = LMPFactory.FabricaLMPService(conexao))
            {
                var retorno = lmp.ValidaLicenca("MGV7", "7.0.0");
                // Communication is reported as active and the reference server "SRV" comes back,
                // yet the licence is refused because its validity has passed.
                Assert.True(retorno.ComunicaoAtivaComCloudPrix, retorno.MsgErro);
                Assert.Equal("SRV", retorno.ComputadorResponsavelLMP);
                Assert.False(retorno.LicencaValida);
            }
        }

        class FormTeste : talnevan.lmp.comuns.Translate.frTranslate
        {
            /// <summary>
            /// Tags hold the keys looked up in the language files; the texts end in "XXX", so an
            /// unchanged text shows that no translation happened.
            /// </summary>
            public readonly Label Titulo = new Label { Tag = "70", Text = "Consulta de Mensagens IoTXXX" };
            public readonly Button Sair = new Button { Tag = "59", Text = "SairXXX" };

            public FormTeste()
            {
                // The button sits inside a nested Panel, so the translation has to walk into child
                // containers and not just the form's direct controls.
                var painel = new Panel();
                painel.Controls.Add(Sair);
                Controls.Add(Titulo);
                Controls.Add(painel);
            }
        }

        [Fact]
        public void TranslateTraduzAsTagsDoFormulario()
        {
            // The language files are read beside the library, whatever the working folder.
            Environment.CurrentDirectory = System.IO.Path.GetTempPath();
            using (var form = new FormTeste { ShowInTaskbar = false })
            {
                form.Show();
                Assert.Equal("Consulta de Mensagens IoT", form.Titulo.Text);
                Assert.Equal("Sair", form.Sair.Text);
                form.Close();
            }
        }
    }
}
