/*
 * Shows a message as a dialog, or writes it to the Windows Application event log when the process
 * runs as a Windows service or IsWebService is set. Show checks for the service case on every call
 * with a WMI query for a Win32_Service whose ProcessId matches the current process. The log source
 * is NomeDoProduto, or the startup folder name from InfoProduto when that is null or empty.
 */
using System;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Runtime;
using System.Diagnostics;

using System.Management;
using Alnolor.Componentes;

namespace Alnolor.Componentes
{
    /// <summary>
    /// Classe representando uma caixa de diálogo de uso comum.
    /// </summary>
    public class MsgAlnolor
    {
        #region Dados Internos

        /// <summary>
        /// These fields are static, so IsWebService and NomeDoProduto apply to every caller in the
        /// process.
        /// </summary>
        private static bool _IsWebService;
        private static string _NomeDoProduto;

        #endregion

        #region Métodos

        private static bool IsService()
        {
            Process pro = Process.GetCurrentProcess();
            int proId = pro.Id;
            bool isService = false;

            string query = "SELECT ProcessId from Win32_Service where ProcessId =" + proId;
            ManagementObjectSearcher searcher = new ManagementObjectSearcher(query);
            try
            {
                ManagementObjectCollection coll = searcher.Get();
                if (coll.Count > 0)
                    isService = true;
            }
            finally
            {
                // The searcher is disposed even if Get throws, but that exception is not caught
                // here and propagates out of Show.
                if (searcher != null) searcher.Dispose();
            }

            return isService;
        }

        /// <summary>
        /// Exibe uma mensagem de forma padronizada.
        /// </summary>
        /// <param name="Msg">Mensagem a ser exibida.</param>
        public static DialogResult Show(string Msg)
        {
            

            if (IsService() || IsWebService)
            {
                try
                {
                    string nomeProduto;
                    if (!String.IsNullOrEmpty(NomeDoProduto))
                        nomeProduto = NomeDoProduto;
                    else
                        nomeProduto = InfoProduto.GetNomeProduto();

                    // Any failure in checking, creating or writing the source is swallowed by the
                    // empty catch below, so the message can be lost.
                    if (!EventLog.SourceExists(nomeProduto))
                        EventLog.CreateEventSource(nomeProduto, "Application");

                    EventLog.WriteEntry(nomeProduto, Msg);
                }
                catch
                {
                }
                    // Logged messages always return DialogResult.None, since no user answers them.
                    return DialogResult.None;
            }
            else
                return MessageBox.Show(Msg );
        }
        #endregion

        #region Propriedades

        /// <summary>
        /// Configura se o módulo que carrega esta DLL é um WebService
        /// </summary>
        public static bool IsWebService
        {
            get { return _IsWebService; }
            set { _IsWebService = value; }
        }
        public static string NomeDoProduto
        {
            get { return _NomeDoProduto; }
            set { _NomeDoProduto = value; }
        }

        #endregion
    }
}
