/*
 * Builds Modelo definitions through DetalhesModeloLight.ObtemDefinicoesIniciaisDoModelo and checks
 * them alongside the attributes on the ModeloGrade and TipoConteudoLight enum members. For Modelo2
 * it checks the zone table and the footer rectangle scaled to the screen size. For Modelo21 it
 * checks which zones the user may edit, and ModeloT1 has no zone table, so it throws
 * NotImplementedException. The last test groups enum fields by numeric value so that aliases of
 * one value must agree on PermiteMultiSelecao.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using Alnolor.MIT.MobileLib.Enumerates;
using Alnolor.MIT.MobileLib.GradeLight;
using Xunit;

namespace Alnolor.MIT.MobileLib.Tests
{
  public class DetalhesModeloLightTests
  {
    [Fact]
    public void ObtemTabelaDeZonasDoModeloEEscalaParaATela()
    {
      Modelo modelo = DetalhesModeloLight.ObtemDefinicoesIniciaisDoModelo(ModeloGrade.Modelo2);
      // DimensaoTela is set after the model is built, and AreaFisicaTela below must reflect it. At
      // 1080 pixels high, the height 75.6 is 0.07 of 1080, and 1004.4 + 75.6 = 1080, so the footer
      // sits flush with the bottom edge.
      modelo.DimensaoTela = new Size(1920, 1080);

      Assert.Equal("MODELO2", modelo.Descricao);
      Assert.Equal(ModeloGrade.Modelo2, modelo.EnumModelo);
      // The order of the region descriptions matters, because Regioes[1] is taken as the footer on
      // the next line.
      Assert.Equal(new[] { "ZONA 1", "ZONA 2 - Rodapé" }, modelo.Regioes.Select(r => r.Descricao).ToArray());
      Regiao rodape = modelo.Regioes[1];
      Assert.Equal(new[] { TipoConteudoLight.NoticiaRodape }, rodape.ConteudosPermitidos);
      Assert.Equal(new RectangleF(0, 1004.4f, 1920, 75.6f), rodape.AreaFisicaTela);

      // Os atributos do enum descrevem o modelo para quem chama.
      FieldInfo campo = typeof(ModeloGrade).GetField(nameof(ModeloGrade.Modelo2));
      // The Zonas value of 2 matches the two regions listed above. The attributes are read through
      // FieldInfo because they sit on the enum member, not on the type.
      Assert.Equal(2, campo.GetCustomAttribute<ZonasAttribute>().Zonas);
      Assert.True(campo.GetCustomAttribute<GradeComRodapeAttribute>().GradeComRodape);

      // Modelo sem tabela de zonas.
      Assert.Throws<NotImplementedException>(() => DetalhesModeloLight.ObtemDefinicoesIniciaisDoModelo(ModeloGrade.ModeloT1));
    }

    [Fact]
    public void ZonaDeTipoUnicoAutomaticoNaoEhEditavel()
    {
      Modelo modelo = DetalhesModeloLight.ObtemDefinicoesIniciaisDoModelo(ModeloGrade.Modelo21);

      // Single also fails if a description is missing or repeated, so these lines also pin down
      // the exact set of region names in Modelo21.
      Assert.False(modelo.Regioes.Single(r => r.Descricao == "DATA E HORA").EditavelPeloUsuario);
      Assert.False(modelo.Regioes.Single(r => r.Descricao == "DEPARTAMENTO").EditavelPeloUsuario);
      Assert.False(modelo.Regioes.Single(r => r.Descricao == "CABEÇALHO").EditavelPeloUsuario);
      Assert.True(modelo.Regioes.Single(r => r.Descricao == "SENHA").EditavelPeloUsuario);
      Assert.True(modelo.Regioes.Single(r => r.Descricao == "ZONA 1").EditavelPeloUsuario);
    }

    [Fact]
    public void ApelidosDoTipoDeConteudoConcordamNaMultiSelecao()
    {
      // A tela lê o atributo pelo nome que ToString devolve, que pode ser qualquer apelido do valor.
      var porValor = typeof(TipoConteudoLight).GetFields(BindingFlags.Public | BindingFlags.Static)
        .GroupBy(f => (int)f.GetValue(null));
      // Each group must give exactly one distinct Permite value, and a missing attribute counts as
      // false. An alias without the attribute next to one that sets it true would fail here.
      foreach (var grupo in porValor)
        Assert.Single(grupo.Select(f => f.GetCustomAttribute<PermiteMultiSelecaoAttribute>()?.Permite ?? false).Distinct());
    }
  }
}
