/*
 * Tests a console program by loading its assembly and calling its private Main through reflection,
 * with console output captured. In the first test, an uninstall entry in HKLM points at a
 * temporary unins000.exe. The program must then patch the name in both that exe and its .res copy,
 * keep the untouched bytes in files ending in ORIGINAL, and print SUCCESS. In the second test,
 * with no such entry, the program must print its warning instead of throwing.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;
using Microsoft.Win32;
using Xunit;

namespace AtualizaDesinstalador.Tests
{
  public class AtualizaDesinstaladorTests
  {
    const string ChaveDesinstalacao = @"SOFTWARE\WOW6432Node\Microsoft\Windows\CurrentVersion\Uninstall\MIT - Manager";

    /// <summary>
    /// Main is private and static and takes an args array, so it is invoked with an empty array.
    /// Console.Out is restored in finally even when Main throws.
    /// </summary>
    static string RodaPrograma()
    {
      var main = Assembly.LoadFrom("AtualizaDesinstalador.exe").GetType("AtualizaDesinstalador.Program")
        .GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
      var saida = new StringWriter();
      var original = Console.Out;
      Console.SetOut(saida);
      try { main.Invoke(null, new object[] { new string[0] }); }
      finally { Console.SetOut(original); }
      return saida.ToString();
    }

    [Fact]
    public void SubstituiMitServiceNoExeENoResEGuardaOriginais()
    {
      string pasta = Path.Combine(Path.GetTempPath(), "mitman_" + Guid.NewGuid().ToString("N"));
      Directory.CreateDirectory(pasta);
      byte[] conteudo = Encoding.ASCII.GetBytes("xxMitService\rzz MitService\r fim");
      File.WriteAllBytes(Path.Combine(pasta, "unins000.exe"), conteudo);
      File.WriteAllBytes(Path.Combine(pasta, "unins000.res"), conteudo);
      using (var chave = Registry.LocalMachine.CreateSubKey(ChaveDesinstalacao))
        chave.SetValue("UninstallString", "\"" + Path.Combine(pasta, "unins000.exe") + "\"");
      try
      {
        string saida = RodaPrograma();

        Assert.Contains("SUCESSO", saida);
        foreach (var ext in new[] { ".exe", ".res" })
        {
          string arquivo = Path.Combine(pasta, "unins000" + ext);
          // Each of the two occurrences gains a 7 and the bytes around them stay as they were, so
          // each file grows by exactly two bytes.
          Assert.Equal("xxMitService7\rzz MitService7\r fim", Encoding.ASCII.GetString(File.ReadAllBytes(arquivo)));
          Assert.Equal(conteudo, File.ReadAllBytes(arquivo + "ORIGINAL"));
        }
      }
      finally
      {
        // The registry entry and the temporary folder are removed even when an assertion fails, so
        // later runs start without them.
        Registry.LocalMachine.DeleteSubKeyTree(ChaveDesinstalacao, false);
        Directory.Delete(pasta, true);
      }
    }

    [Fact]
    public void SemChaveNoRegistroInformaEFalhaSemExcecao()
    {
      // Passing false means no error is raised when the key is already absent.
      Registry.LocalMachine.DeleteSubKeyTree(ChaveDesinstalacao, false);

      string saida = RodaPrograma();

      Assert.Contains("ANTIGO INSTALADOR NÃO SERÁ ATUALIZADO", saida);
    }
  }
}
