using System.Collections.Concurrent;
using System.Text;
using Alnolor.Componentes;
using Xunit;

namespace Alnolor.Componentes.Tests
{
    public class DosadorProtocoloTests
    {
        static BlockingCollection<DosadorEventArgs> Recebe(DosadorProtocolo dosador, string linhas)
        {
            // TryTake with a timeout lets the test wait for events raised during TrataDados or
            // after it.
            var mensagens = new BlockingCollection<DosadorEventArgs>();
            dosador.OnMensagemPronta += (s, e) => mensagens.Add(e);
            dosador.TrataDados(Encoding.ASCII.GetBytes(linhas));
            return mensagens;
        }

        [Fact]
        public void EnvioDeFormulaLeCodigoDeErroDepoisDaInterrogacao()
        {
            DosadorEventArgs resposta;
            // The digits after "?xE" are read as the error code: "E07" gives 7.
            Assert.True(Recebe(new DosadorProtocolo(), "LF?xE07\r\n").TryTake(out resposta, 5000));
            Assert.Equal(7, resposta.MensagemTemporaria);
        }

        [Fact]
        public void LinhaDeUmCaractereNaoParaARecepcao()
        {
            // A one-character line must still be delivered, and the "LFOK" line after it must
            // still be parsed.
            var mensagens = Recebe(new DosadorProtocolo(), "A\r\nLFOK\r\n");
            DosadorEventArgs resposta;
            Assert.True(mensagens.TryTake(out resposta, 5000));
            Assert.Equal("A", resposta.MensagemPronta);
            Assert.True(mensagens.TryTake(out resposta, 5000));
            Assert.Equal(3, resposta.Status);
        }
    }
}
