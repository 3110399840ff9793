using System;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using Alnolor.Componentes;

namespace Alnolor.MIT.Comuns
{
    /// <summary>
    /// Tratamentos comuns dos campos das telas do MIT.
    /// </summary>
    public static class FuncoesFormularios
    {
        /// <summary>
        /// Campo de código: só aceita dígitos e as teclas de controle (apagar, colar...).
        /// </summary>
        public static void txtCodigo_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar))
                e.Handled = true;
        }

        /// <summary>
        /// Endereço com ou sem http(s)://, nome com pelo menos um ponto (ou localhost) e caminho opcional.
        /// </summary>
        public static bool VerificaEstruturaURL(string url)
        {
            return Regex.IsMatch(url.Trim(),
                @"^(https?://)?(localhost|[\w\-]+(\.[\w\-]+)+)(:\d{1,5})?(/[^\s]*)?$", RegexOptions.IgnoreCase);
        }

        public static string IncluiPrefixoHTTP(string url)
        {
            url = url.Trim();
            if (url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
                return url;
            return "http://" + url;
        }

        /// <summary>
        /// Abre a página da ajuda (Help\HTML_PAGES na área de dados).
        /// </summary>
        public static void AbrePaginaHelp(string pagina)
        {
            string caminho = Path.Combine(InfoProduto.AreaSalvacaoDadosComum(), "Help", "HTML_PAGES", pagina);
            Metodos.ExecutaPrograma(caminho, "", false, true, true, ProcessWindowStyle.Normal);
        }
    }
}
