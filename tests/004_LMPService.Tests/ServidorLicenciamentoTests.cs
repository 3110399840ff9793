using System;
using System.Collections.Concurrent;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using Alnolor.Componentes;
using cloud.zalvivik.comuns.portable.Enums;
using cloud.zalvivik.comuns.portable.Static;
using cloud.zalvivik.LMP.Shared.TO;
using LMPService.Controllers;
using Newtonsoft.Json;
using talnevan.lmp.comuns;
using talnevan.lmp.comuns.Factories;
using talnevan.lmp.comuns.TOs;
using Xunit;

namespace LMPService.Tests
{
  public class ServidorLicenciamentoTests
  {
    static int Ocorrencias(string texto)
    {
      string saida = Ambiente.Saida();
      int n = 0;
      for (int i = saida.IndexOf(texto); i >= 0; i = saida.IndexOf(texto, i + 1))
        n++;
      return n;
    }

    /// <summary>
    /// Envia um pedido PTOL pelo cliente do ClientHardKey (opcodes sem método próprio) e devolve a resposta.
    /// </summary>
    static byte[] Pede(ClientHardKey cliente, string opCode, string opCodeResposta, byte controle)
    {
      byte[] resposta = null;
      var chegou = new ManualResetEventSlim();
      DadosProntosPTOLEventHandler trata = (s, e) =>
      {
        if (e.Opcode == opCodeResposta)
        {
          resposta = e.DadoPronto.Take(e.QtdBytes).ToArray();
          chegou.Set();
        }
      };
      var pedido = new byte[50];
      Encoding.Default.GetBytes("127.0.0.1").CopyTo(pedido, 8);
      pedido[49] = controle;
      cliente.client.OnDadosValidos += trata;
      try
      {
        cliente.client.PTOL.OpCode = opCode;
        cliente.client.Envia(pedido, pedido.Length);
        chegou.Wait(5000);
      }
      finally
      {
        cliente.client.OnDadosValidos -= trata;
      }
      return resposta;
    }

    [Fact]
    public void ServidorRespondeAoClientHardKeySemLicencasComACloudRecusando()
    {
      Ambiente.GravaRegistro(true);
      var servico = new ServidorLicenciamento();
      Assert.True(servico.IniciaServico(true), Ambiente.Saida());
      try
      {
        // O laço de licenças consulta a cloud, que recusa; sem licença salva válida, o servidor fica sem licenças.
        Assert.True(Ambiente.Espera(() => Ocorrencias("ObtemChavesDeLicencaViaCloud => Forbidden") > 0, 30), Ambiente.Saida());

        using (var cliente = new ClientHardKey())
        {
          cliente.client.IP = "127.0.0.1";
          cliente.client.Porta = Ambiente.Porta;
          Assert.True(cliente.client.Abre());

          Assert.True(cliente.PedeLicencasV2());
          Assert.All(cliente.RetornoLicencasServerHKV2.Licencas, l => Assert.Equal(0, l.NumLicencas));

          byte[] v1 = Pede(cliente, "60", "60", 0x41);
          Assert.True(v1.Take(780).All(b => b == 0));
          Assert.Equal(new byte[] { 0x31, 0x31, 0x41 }, v1.Skip(780).Take(3).ToArray());

          Assert.True(cliente.PedeListaSistemas());
          Assert.Equal(string.Empty, Encoding.Default.GetString(Assert.Single(cliente.ListaSistemas)).Trim());
          Assert.True(cliente.PedeListaBalancas());
          Assert.Equal(string.Empty, Encoding.Default.GetString(Assert.Single(cliente.ListaBalancas)).Trim());

          // Sem licença: o terminal não é liberado; a liberação de um terminal que não estava em uso responde OK.
          Assert.Equal(0, cliente.ValidaSistema(1, "EASY", "01"));
          Assert.Equal(1, cliente.LiberaSistema(1));

          // Balança: o IP não tem licença ELWB, a resposta 91 traz a falha; a liberação (94) não tem resposta.
          byte[] balanca = Pede(cliente, "90", "91", 0x42);
          Assert.Equal((byte)'-', balanca[0]);
          Assert.Equal((byte)Constantes.RespostaRetorno.FalhaVerificarIP, balanca[4]);
          Assert.Null(Pede(cliente, "94", "94", 0x43));

          byte[] versao = Pede(cliente, "89", "89", 0x44);
          Assert.Equal(new byte[] { 0x31, 0x31, 0x44 }, versao.Skip(4).Take(3).ToArray());

          byte[] funcionalidades = Pede(cliente, "47", "47", 0x45);
          Assert.Equal((byte)Constantes.PedidoResultado.RESULTADO_NOK, funcionalidades[4]);
          Assert.Equal(0x45, funcionalidades[6]);

          // Estado da cloud: falha, usando a licença salva, da assinatura configurada.
          Assert.True(cliente.PedeConectividade());
          Assert.StartsWith((int)talnevan.lmp.comuns.Enums.EnumEstadoConexaoCloud.FalhaCloudUsandoLicencaSalva + "|", cliente.EstadoConectividade);
          Assert.Contains("Ambiente PROD - " + Ambiente.IdDispositivo, cliente.EstadoConectividade);

          // Forçar a consulta faz o laço perguntar à cloud de novo, sem esperar a hora.
          int recusas = Ocorrencias("ObtemChavesDeLicencaViaCloud => Forbidden");
          Assert.True(cliente.SolicitaForcarConsulta());
          Assert.True(Ambiente.Espera(() => Ocorrencias("ObtemChavesDeLicencaViaCloud => Forbidden") > recusas, 30));

          cliente.client.Fecha();
        }
      }
      finally
      {
        servico.EncerraServico();
      }
    }

    [Fact]
    public void SemLicencaCloudOLacoProcuraHardkeyERegistraQueNaoHaNenhuma()
    {
      Ambiente.GravaRegistro(false);
      var servico = new ServidorLicenciamento();
      Assert.True(servico.IniciaServico(true), Ambiente.Saida());
      try
      {
        Assert.True(Ambiente.Espera(() => Ocorrencias("Nenhuma Hardkey conectada.") > 0, 30), Ambiente.Saida());
      }
      finally
      {
        servico.EncerraServico();
      }
    }

    [Fact]
    public void VerificacaoDeUpdateGravaLIFEBaixaEDescompactaOPacoteDaCloud()
    {
      Ambiente.GravaRegistro(true);
      string lif = Path.Combine(InfoProduto.AreaSalvacaoDadosComumInterop(), @".\LIF.txt");
      File.Delete(lif);
      string pastaPrograma = Path.GetDirectoryName(typeof(UpdateServiceController).Assembly.Location);
      string atualizador = Path.Combine(pastaPrograma, "UPDATELMP", "UpdateLmpService.exe");
      File.Delete(atualizador);

      // O pacote da cloud: updatelmp.zip com atualizador.zip, que traz o atualizador.
      string pastaUpdate = Path.Combine(Ambiente.PastaCloud, "update");
      string pacote = Path.Combine(pastaUpdate, "updatelmp.zip");
      using (var interno = new MemoryStream())
      {
        using (var zip = new ZipArchive(interno, ZipArchiveMode.Create, true))
        using (var escrita = new StreamWriter(zip.CreateEntry("UpdateLmpService.exe").Open()))
          escrita.Write("atualizador");
        using (var zip = ZipFile.Open(pacote, ZipArchiveMode.Create))
        using (var entrada = zip.CreateEntry("atualizador.zip").Open())
          entrada.Write(interno.ToArray(), 0, (int)interno.Length);
      }
      File.WriteAllText(Path.Combine(pastaUpdate, "versao.txt"), "1.1.129");

      var controle = new UpdateServiceController();
      var inicioUpdate = new ManualResetEventSlim();
      controle.OnInicioUpdate += (s, e) => inicioUpdate.Set();
      try
      {
        Assert.True(controle.Inicializa(EnumTipoServicoUpdt.ServicoLicenciamento, priralix.iot.cloud.prix.core.Constantes.Canais.CanalAdministrativo("PROD")));
        Assert.True(inicioUpdate.Wait(60000), Ambiente.Saida());

        Assert.StartsWith("[INFO_BLOQUEIO]", Encoding.UTF8.GetString(Convert.FromBase64String(File.ReadAllText(lif))));
        Assert.Equal("atualizador", File.ReadAllText(atualizador));
      }
      finally
      {
        controle.Encerra();
        StaticLMP.ProntoParaAplicarUpdate = false;
        File.Delete(pacote);
      }
    }

    [Fact]
    public void ConectorIoTEnviaParaACloudAsLinhasDaFilaDeMensagens()
    {
      Ambiente.GravaRegistro(true);
      string dispositivo = "dispositivo004-" + Guid.NewGuid().ToString("N");
      using (var lmp = LMPFactory.FabricaLMPService(Ambiente.Conexao))
        Assert.True(lmp.FazAdicaoNaFilaMensagens(new IoTMsg { DeviceId = dispositivo, SharedKey = "k", MensagemJson = "{\"teste\":4}" }, 1, 600));

      var servico = new ServidorLicenciamento();
      Assert.True(servico.IniciaServico(true), Ambiente.Saida());
      try
      {
        Assert.True(Ambiente.Espera(() => Convert.ToInt32(Ambiente.Consulta("SELECT COUNT(*) FROM tbFilaMsgIoT")) == 0, 60), Ambiente.Saida());
        using (var web = new WebClient())
          Assert.Contains(dispositivo, web.DownloadString(Ambiente.UrlCloud + "/recebidos/iot"));
      }
      finally
      {
        servico.EncerraServico();
      }
    }

    [Fact]
    public void BackupDiarioRodaBackupDatabaseZipaEEnviaParaACloud()
    {
      // Atrás da verificação de licença: a assinatura tem a configuração de backup vinda da cloud.
      string pastaTemporaria = Path.Combine(Path.GetTempPath(), "lmp004-bkp-" + Guid.NewGuid().ToString("N"));
      Directory.CreateDirectory(pastaTemporaria);
      // A configuração como a cloud a manda: envio em pacotes de 512 KB, execução a partir da meia-noite.
      string configBackup = JsonConvert.SerializeObject(new { ConfigBackups = new { Id = new Random().Next(1000, 1000000), IdAssinatura = 4, LocalTemporario = pastaTemporaria, pastas = new string[0], HoraExecucao = "00:00:00", LimiteUploadPacote = 512 } });
      Ambiente.GravaRegistro(true, MetodosShared.ByteToBase64(MetodosShared.Zip(configBackup)));

      var servico = new ServidorLicenciamento();
      var tipo = typeof(ServidorLicenciamento);
      const BindingFlags privado = BindingFlags.NonPublic | BindingFlags.Instance;
      Assert.True(servico.IniciaServico(true), Ambiente.Saida());
      try
      {
        // O que a thread de backup faz a cada minuto (a primeira vez dois minutos depois do início): vê que
        // o backup de hoje não foi feito e o executa.
        tipo.GetMethod("VerificaExistBackup", privado).Invoke(servico, null);
        tipo.GetMethod("TrataFilaBackup", privado).Invoke(servico, null);

        var filaEnvio = (ConcurrentQueue<ContainerEnvioBackup>)tipo.GetField("filaEnvioBackup", privado).GetValue(servico);
        ContainerEnvioBackup arquivo = Assert.Single(filaEnvio);
        Assert.True(File.Exists(arquivo.ArquivoFinalBackup));
        using (var zip = ZipFile.OpenRead(arquivo.ArquivoFinalBackup))
          Assert.Contains(zip.Entries, e => e.Name.EndsWith(".bkp"));

        // As threads de envio e de consulta (depois de um minuto de espera inicial) mandam o arquivo e
        // perguntam até a cloud dizer que foi salvo.
        var salvos = (ConcurrentQueue<ContainerEnvioBackup>)tipo.GetField("filaPedidosBackupRealizados", privado).GetValue(servico);
        string marca = Path.Combine(Ambiente.PastaCloud, "recebidos", "backups", "4", "salvo.txt");
        string nomeArquivo = Path.GetFileName(arquivo.ArquivoFinalBackup);
        Assert.True(Ambiente.Espera(() => File.Exists(marca) && File.ReadAllText(marca) == nomeArquivo && filaEnvio.IsEmpty && salvos.IsEmpty, 120), Ambiente.Saida());
      }
      finally
      {
        servico.EncerraServico();
        Directory.Delete(pastaTemporaria, true);
      }
    }
  }
}
