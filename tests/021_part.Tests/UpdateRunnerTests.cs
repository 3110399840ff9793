/*
 * Loads UpdateLmpService.exe by reflection and calls its non-public static UpdateRunner.Main,
 * capturing console output. Expected texts are fetched by key through StringTable.cg instead of
 * being written out. The test checks the output for no arguments, for "5.0" alone, and for a
 * fetched text followed by "v5". It also checks that none of these runs adds a subdirectory beside
 * the executable.
 */
using System;
using System.IO;
using System.Reflection;
using Xunit;

namespace UpdateLmpService.Tests
{
  public class UpdateRunnerTests
  {
    static readonly Assembly Programa = Assembly.LoadFrom("UpdateLmpService.exe");

    static string Texto(int chave)
    {
      return (string)Programa.GetType("StringTable").GetMethod("cg").Invoke(null, new object[] { chave });
    }

    static string RodaPrograma(params string[] args)
    {
      var main = Programa.GetType("UpdateRunner").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
      var saida = new StringWriter();
      var original = Console.Out;
      // Console.Out is restored in the finally block, so an exception from Main does not leave
      // later tests writing into this StringWriter.
      Console.SetOut(saida);
      try { main.Invoke(null, new object[] { args }); }
      finally { Console.SetOut(original); }
      return saida.ToString().Trim();
    }

    [Fact]
    public void SemChaveObrigatoriaOuComVersaoNaoNumericaSaiSemCriarLog()
    {
      string pasta = Path.GetDirectoryName(Programa.Location);
      int pastasAntes = Directory.GetDirectories(pasta).Length;

      Assert.Equal(Texto(691226984), RodaPrograma());
      Assert.Equal(Texto(691226984), RodaPrograma("5.0"));
      Assert.Equal(Texto(691226951), RodaPrograma(Texto(691227004), "v5"));

      // A log folder created next to the executable would raise this count.
      Assert.Equal(pastasAntes, Directory.GetDirectories(pasta).Length);
    }
  }
}
