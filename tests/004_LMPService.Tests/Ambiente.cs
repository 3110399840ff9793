using System;
using System.Data.SqlClient;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Alnolor.Componentes;
using cloud.zalvivik.comuns.Constantes;
using Microsoft.Win32;
using Newtonsoft.Json;
using talnevan.lmp.comuns.TOs;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LMPService.Tests
{
  /// <summary>
  /// O que os testes do serviço de licenças usam: os stand-ins (SQL Server em MIT_SQL_SERVER, a cloud em
  /// MIT_CLOUD_URL com a pasta de dados em MIT_CLOUD_DADOS), o registro do Mono numa pasta própria, o
  /// S9091.INI com uma porta livre a cada início e um banco com as tabelas de fila.
  /// </summary>
  static class Ambiente
  {
    public static readonly string ServidorSql = Environment.GetEnvironmentVariable("MIT_SQL_SERVER") ?? "127.0.0.1,1433";
    public static readonly string UrlCloud = Environment.GetEnvironmentVariable("MIT_CLOUD_URL") ?? "http://127.0.0.1:8091";
    public static readonly string PastaCloud = Environment.GetEnvironmentVariable("MIT_CLOUD_DADOS") ?? Path.Combine(Raiz(), ".data", "cloud");
    public const string IdDispositivo = "LMP-00000004";
    public static int Porta { get; private set; }
    public static readonly string Conexao;
    static readonly StringWriter saida = new StringWriter();

    static Ambiente()
    {
      // O Mono guarda HKLM em arquivos; cada execução dos testes usa um registro vazio só seu.
      string registro = Path.Combine(Path.GetTempPath(), "lmp004-registro-" + Guid.NewGuid().ToString("N"));
      Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", registro);
      Portais.UrlBase = UrlCloud;

      Conexao = CriaBanco(
        "CREATE TABLE tbFilaMsgIoT (Codigo int IDENTITY(1,1) NOT NULL, DataAdd datetime, DataUltimaTentativa datetime, QtdeTentativasEnvio int, Enviada bit, Unidade int, SharedKey varchar(255), DeviceId varchar(255), MensagemJson varchar(max), SegundosValidade int)",
        "CREATE TABLE tbFilaArquivos (Codigo int IDENTITY(1,1) NOT NULL, DataAdd datetime, DataUltimaTentativa datetime, QtdeTentativasEnvio int, Enviada bit, Unidade int, CHAVE_NOME_CLOUD varchar(255), DEVICE_NOME_CLOUD varchar(255), MENSAGEM_JSON_NOME_CLOUD varchar(max), SegundosValidade int)",
        "CREATE TABLE tbFilaFeedbackCloud (Codigo int IDENTITY(1,1) NOT NULL, DataAdd datetime, DataChegada datetime, QtdeTentativasTratamento int, Recebido bit, Unidade int, CHAVE_NOME_CLOUD varchar(255), DEVICE_NOME_CLOUD varchar(255), MENSAGEM_JSON_NOME_CLOUD varchar(max))",
        "CREATE TABLE tbDispositivo (Codigo int IDENTITY(1,1) NOT NULL, Nome varchar(255), DeviceId varchar(255), Chave varchar(255), DispositivoPai int, Principal int, SituacaoCadastro int, TipoDispositivo int, Estado bit, Frequencia int, Vigencia datetime, Ambiente varchar(50), StatusComunicacao bit, Dados varchar(max))");

      // O serviço escreve suas mensagens no console (LoggerLMP); os testes as leem daqui.
      Console.SetOut(TextWriter.Synchronized(saida));
    }

    static string Raiz()
    {
      string pasta = AppDomain.CurrentDomain.BaseDirectory;
      while (pasta != null && !File.Exists(Path.Combine(pasta, "start.sh")))
        pasta = Path.GetDirectoryName(pasta);
      return pasta ?? ".";
    }

    public static string CriaBanco(params string[] tabelas)
    {
      string nome = "LMP004_" + Guid.NewGuid().ToString("N").Substring(0, 8);
      string baseConexao = "Data Source=" + ServidorSql + ";User ID=sa;Password=x;Connect Timeout=5;Initial Catalog=";
      Executa(baseConexao + "master", "CREATE DATABASE " + nome);
      foreach (string tabela in tabelas)
        Executa(baseConexao + nome, tabela);
      return baseConexao + nome;
    }

    public static object Consulta(string sql)
    {
      using (var cn = new SqlConnection(Conexao))
      using (var cmd = new SqlCommand(sql, cn))
      {
        cn.Open();
        return cmd.ExecuteScalar();
      }
    }

    static void Executa(string conexao, string sql)
    {
      using (var cn = new SqlConnection(conexao))
      using (var cmd = new SqlCommand(sql, cn))
      {
        cn.Open();
        cmd.ExecuteNonQuery();
      }
    }

    /// <summary>
    /// Cada início do serviço usa uma porta livre (S9091.INI): no Linux a porta de um servidor parado fica
    /// presa por um minuto enquanto suas conexões fecham.
    /// </summary>
    static void NovaPorta()
    {
      var escuta = new TcpListener(IPAddress.Loopback, 0);
      escuta.Start();
      Porta = ((IPEndPoint)escuta.LocalEndpoint).Port;
      escuta.Stop();
      File.WriteAllText(Metodos.CompositeFullPath(InfoProduto.AreaSalvacaoDadosComum(), "S9091.INI"), "[SETUP]\r\nPORT=" + Porta + "\r\nLIB=0\r\nTMP_LIB=60\r\n");
    }

    /// <summary>
    /// Grava em HKLM\Software\LMP a configuração que o assistente deixa: uma assinatura, com as licenças
    /// salvas (licencasAtuais, zipadas em Base64), o banco de testes e as opções de integração que a
    /// cloud entrega com a licença (IoT ligado).
    /// </summary>
    public static DadoLicencaLMP GravaRegistro(bool licencaCloud, string licencasAtuais = "H4sIAAAAAAACA6uuBQBDv6ajAgAAAA==", string conexao = null)
    {
      NovaPorta();
      var dado = new DadoLicencaLMP { Id = IdDispositivo, Chave = "chave", LicencasAtuais = licencasAtuais, StringConexao = conexao ?? Conexao, IdAssinatura = "4",
        ConfiguracaoIntegracao = "{\"id\":\"1\",\"idIntegracaoIot\":\"1\",\"AssinaturaId\":4,\"OpcoesIntegracao\":\"{\\\"OperacoesOnLine\\\":true,\\\"Manutencao\\\":true}\"}" };
      string serializado = Convert.ToBase64String(Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(dado))) + "|";
      using (RegistryKey chave = Registry.LocalMachine.CreateSubKey(@"Software\LMP"))
      {
        chave.SetValue("LicencaCloud", licencaCloud.ToString());
        chave.SetValue("Versao", 1);
        chave.SetValue("AmbienteIoT", "PROD");
        chave.SetValue("DadosLicencaLMP", serializado);
      }
      return dado;
    }

    public static string Saida()
    {
      return saida.ToString();
    }

    public static bool Espera(Func<bool> condicao, int segundos)
    {
      DateTime limite = DateTime.Now.AddSeconds(segundos);
      while (!condicao())
      {
        if (DateTime.Now > limite)
          return false;
        Thread.Sleep(200);
      }
      return true;
    }
  }
}
