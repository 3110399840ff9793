/*
 * Wraps the component cipher with the fixed key ConstantesMIT.STR_CHAVE_CRIPTO and carries its
 * byte output as text. Each byte becomes three decimal digits, so bytes 7 and 200 become 007200,
 * and Descriptografa parses the text back three characters at a time. Both methods throw when the
 * component reports failure.
 */
using Alnolor.Componentes;

namespace Alnolor.MIT.Player
{
    public class Criptografia
    {
        public static string Criptografa(string conteudoSemCriptografia)
        {
            Alnolor.Componentes.Criptografia cripto = new Alnolor.Componentes.Criptografia();
            cripto.Chave = ConstantesMIT.STR_CHAVE_CRIPTO;

            cripto.ConfiguraStringParaDadoOperacao(conteudoSemCriptografia);
            if (!cripto.Criptografa())
                throw new System.Exception("Impossível criptografar!");

            string Resultado = string.Empty;
            for (int i = 0; i < cripto.ResultadoOperacao.Length; i++)
                Resultado = Resultado + string.Format("{0:000}", cripto.ResultadoOperacao[i]);

            return Resultado;
        }

        public static string Descriptografa(string conteudoCriptografado)
        {
            Alnolor.Componentes.Criptografia cripto = new Alnolor.Componentes.Criptografia();
            cripto.Chave = ConstantesMIT.STR_CHAVE_CRIPTO;

            string conteudo = conteudoCriptografado;
            // Characters after the last full group of three are ignored, and a group above 255
            // makes ToByte throw.
            byte[] dadosEncriptados = new byte[conteudo.Length / 3];

            int x = 0;
            for (int i = 0; i < dadosEncriptados.Length; i++)
            {
                dadosEncriptados[i] = System.Convert.ToByte(System.Convert.ToInt32(conteudo.Substring(x, 3)));
                x += 3;
            }

            cripto.DadoOperacao = dadosEncriptados;
            if (cripto.Descriptografa())
                return cripto.ResultadoOperacaoString;
            else
                throw new System.Exception("Impossível descriptografar");
        }
    }
}
