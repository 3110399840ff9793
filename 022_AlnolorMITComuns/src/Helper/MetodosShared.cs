using System;
using System.Reflection;

using Alnolor.Componentes.Logger;

namespace Alnolor.MIT.Comuns.Helper
{
    /// <summary>
    /// Métodos compartilhados pelos serviços do MIT. Cópia de propriedades e espera são os da
    /// MobileLib (Alnolor.MIT.MobileLib.Helper.MetodosShared); aqui ficam os de senha e de IP.
    /// </summary>
    public static partial class MetodosShared
    {
        public static bool CopiaPropriedades(object origem, object destino)
        {
            return Alnolor.MIT.MobileLib.Helper.MetodosShared.CopiaPropriedades(origem, destino);
        }

        public static void Wait(int timeout, ref bool desativar)
        {
            Alnolor.MIT.MobileLib.Helper.MetodosShared.Wait(timeout, ref desativar);
        }

        /// <summary>
        /// Maior senha com a quantidade de dígitos: 4 dá 9999.
        /// </summary>
        public static int ValorMaximoDaSenha(int qtdDigitos)
        {
            return (int)Math.Pow(10, qtdDigitos) - 1;
        }

        /// <summary>
        /// IP enviado pelo dispositivo com zeros à esquerda ("192.168.001.010") no formato normal.
        /// </summary>
        public static string TrataStringIPComZeros(string ip)
        {
            return FuncoesGerais.CorrigeIP(ip.Trim());
        }

        /// <summary>
        /// Separa a senha em prefixo (letras do começo) e número: "P0012" dá "P" e 12, "0012" dá ""
        /// e 12. Sem número válido, numSenha volta -1 e o erro vai para o log da loja.
        /// </summary>
        public static void SeparaSenhaString(string senha, int loja, string conexao, out string prefSenha, out int numSenha)
        {
            prefSenha = String.Empty;
            numSenha = -1;
            string texto = (senha ?? String.Empty).Trim();
            // "-1" é a marca de "nenhuma senha" e volta como número negativo.
            if (int.TryParse(texto, out numSenha))
                return;
            numSenha = -1;
            int inicioNumero = 0;
            while (inicioNumero < texto.Length && !Char.IsDigit(texto[inicioNumero]))
                inicioNumero++;
            prefSenha = texto.Substring(0, inicioNumero);
            int numero;
            if (inicioNumero < texto.Length && int.TryParse(texto.Substring(inicioNumero), out numero))
                numSenha = numero;
            else
                LoggerApp.GeraLogBD(conexao, loja, MethodBase.GetCurrentMethod().Name, String.Format("Senha sem número: '{0}'", senha), CategoriaLogAplicacao.atendimento);
        }
    }
}
