/*
 * Checks static helpers without a database: reading the version mark at the top of a script,
 * removing accents, normalizing IPs, splitting queue numbers, reading grid model attributes and
 * writing log files. Temporary files are deleted in finally blocks, so a failed assertion still
 * removes them.
 */
using System.IO;
using Alnolor.MIT.Comuns;
using Alnolor.MIT.Comuns.Enumerates;
using Alnolor.MIT.MobileLib.Enumerates;
using Xunit;

namespace Alnolor.MIT.Comuns.Tests
{
    public class FuncoesGeraisTests
    {
        [Fact]
        public void EncontraVersaoNoScriptLeAMarcaDaPrimeiraLinhaEVazioSemEla()
        {
            // GetTempFileName creates an empty file on disk, which is why both files are deleted
            // later.
            string comVersao = Path.GetTempFileName();
            string semVersao = Path.GetTempFileName();
            try
            {
                File.WriteAllLines(comVersao, new[] { "--VERSAO=7.0.97", "-- ATUALIZAR.SQL", "GO" });
                // The same mark on the second line does not count.
                File.WriteAllLines(semVersao, new[] { "CREATE TABLE X (A INT)", "--VERSAO=7.0.97" });

                Assert.Equal("7.0.97", FuncoesGerais.EncontraVersaoNoScript(comVersao));
                // 020 deixa de pular os bancos já atualizados quando a versão vem vazia.
                Assert.Equal(string.Empty, FuncoesGerais.EncontraVersaoNoScript(semVersao));
                // A missing file gives an empty string rather than an exception.
                Assert.Equal(string.Empty, FuncoesGerais.EncontraVersaoNoScript(comVersao + ".naoexiste"));
            }
            finally
            {
                File.Delete(comVersao);
                File.Delete(semVersao);
            }
        }

        [Fact]
        public void RetiraAcentosStringDeixaONomeDaCidadeComparavelComACPTEC()
        {
            // 002 compara o nome sem acentos e em maiúsculas com o da lista da CPTEC.
            Assert.Equal("SAO JOAO DA ALIANCA", FuncoesGerais.RetiraAcentosString("São João da Aliança").ToUpper());
            // Only the accents go, and the letter case is kept.
            Assert.Equal("Conceicao do Araguaia", FuncoesGerais.RetiraAcentosString("Conceição do Araguaia"));
        }

        [Fact]
        public void CorrigeIPTiraOsZerosAEsquerdaDeCadaParte()
        {
            // 008 compara o IP do player com o IP cadastrado depois de corrigir os dois.
            Assert.Equal(FuncoesGerais.CorrigeIP("192.168.1.10"), FuncoesGerais.CorrigeIP("192.168.001.010"));
            // Text that is not an IP comes back unchanged.
            Assert.Equal("nome-host", FuncoesGerais.CorrigeIP("nome-host"));
        }

        [Fact]
        public void SeparaSenhaStringSeparaPrefixoENumeroEMantemAMarcaDeNenhumaSenha()
        {
            // 008 só envia a senha quando o número separado é >= 0; "-1" é "nenhuma senha".
            Helper.MetodosShared.SeparaSenhaString("P0012", 1, "", out string prefixo, out int numero);
            Assert.Equal("P", prefixo);
            Assert.Equal(12, numero);
            Helper.MetodosShared.SeparaSenhaString("-1", 1, "", out prefixo, out numero);
            Assert.Equal(-1, numero);
            // With 4 digits, 10000 goes past 9999 and comes back as 1, while 9999 stays as it is.
            Assert.Equal(1, FuncoesGerais.FormataSenha(10000, 4));
            Assert.Equal(9999, FuncoesGerais.FormataSenha(9999, 4));
        }

        [Fact]
        public void EnumeradorLeOsAtributosDoModeloDeGrade()
        {
            // FrCadGrades oferece as zonas 1..RecuperaZonas do modelo escolhido.
            Assert.Equal(3, Enumerador.RecuperaZonas(ModeloGrade.Modelo4));
            Assert.Equal(0, Enumerador.RecuperaZonas(ModeloGrade.Nenhum));
            Assert.True(Enumerador.RecuperaGradeComSenha(ModeloGrade.Modelo7));
            Assert.False(Enumerador.RecuperaGradeComSenha(ModeloGrade.Modelo4));
            Assert.True(System.Convert.ToBoolean(Enumerador.RecuperaGradeRodape(ModeloGrade.Modelo2)));
            Assert.Equal(".mp4", Enumerador.RecuperaNomeExtensaoVideo(TipoExtensaoVideoEnum.MP4));
        }

        [Fact]
        public void GeraLogTXTGravaAMensagemNoArquivoDaPastaLog()
        {
            // Deleted first so the check below sees only what this test writes.
            string arquivo = Path.Combine(FuncoesGerais.CaminhoPastaLog, "LOG_TESTE_022.TXT");
            if (File.Exists(arquivo))
                File.Delete(arquivo);

            LoggerApp.GeraLogTXT("Teste", "mensagem de teste 022", Alnolor.Componentes.Logger.CategoriaLogAplicacao.Erro, "LOG_TESTE_022.TXT");

            try
            {
                // Each entry contains "Método: " plus the method, then " - Msg: " plus the
                // message.
                Assert.Contains("Método: Teste - Msg: mensagem de teste 022", File.ReadAllText(arquivo));
            }
            finally
            {
                File.Delete(arquivo);
            }
        }
    }
}
