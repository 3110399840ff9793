using System;
using System.Reflection;

using Alnolor.Componentes.Logger;
using LibVLCSharp.Shared;

namespace Alnolor.MIT.Comuns.Helpers
{
    /// <summary>
    /// Uma única instância da LibVLC (biblioteca libvlc do sistema) para as prévias de vídeo das telas.
    /// </summary>
    public static class MidiaLibHelper
    {
        public static LibVLC LibVlc { get; private set; }

        /// <summary>
        /// Carrega a libvlc e cria a instância, uma vez. Sem a biblioteca, registra o erro e
        /// LibVlc fica nula.
        /// </summary>
        public static void Instanciar()
        {
            if (LibVlc != null)
                return;
            try
            {
                Core.Initialize();
                LibVlc = new LibVLC();
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogTXT(MethodBase.GetCurrentMethod().Name, "Não foi possível carregar a libvlc: " + ex.Message, CategoriaLogAplicacao.Erro);
            }
        }
    }
}
