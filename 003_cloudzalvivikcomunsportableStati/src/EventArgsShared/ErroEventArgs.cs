using System;

namespace cloud.zalvivik.comuns.portable.EventArgsShared
{
    /// <summary>
    /// Mensagem ou exceção enviada por quem gera log.
    /// </summary>
    public class ErroEventArgs : EventArgs
    {
        public ErroEventArgs(string erroStr)
        {
            ErroStr = erroStr;
        }

        public ErroEventArgs(Exception erro)
        {
            Erro = erro;
            ErroStr = erro?.Message;
        }

        public string ErroStr { get; private set; }

        public Exception Erro { get; private set; }
    }
}
