using System;
using System.Windows.Forms;

namespace Alnolor.Componentes
{
    public class InfoProduto
    {
        /// <summary>
        /// Returns the last folder name of the startup path. For example, C:\Apps\Balanca gives
        /// "Balanca".
        /// </summary>
        public static string GetNomeProduto()
        {
            string[] dadosProduto;

            dadosProduto = Application.StartupPath.Split('\\');
            return dadosProduto[dadosProduto.Length - 1];
        }

        public static string AreaSalvacaoDadosComum()
        {
            return AppDomain.CurrentDomain.BaseDirectory.TrimEnd(System.IO.Path.DirectorySeparatorChar);
        }

        /// <summary>
        /// Área comum de dados usada para trocar arquivos entre os programas (a mesma de
        /// AreaSalvacaoDadosComum).
        /// </summary>
        public static string AreaSalvacaoDadosComumInterop()
        {
            return AreaSalvacaoDadosComum();
        }
    }
}
