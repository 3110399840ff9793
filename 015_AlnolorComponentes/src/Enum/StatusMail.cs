using System;

namespace Alnolor.Componentes.Enum
{
    /// <summary>
    /// Status dos enviosde E-mail
    /// </summary>
    public enum StatusMail:int
    {
        /// <summary>
        /// Pendente is 0, so a default-initialised status reads as pending.
        /// </summary>
        Pendente = 0,
        /// <summary>
        /// Enviado com SUCESSO!
        /// </summary>
        Sucesso = 1,
        /// <summary>
        /// Enviado com Falha
        /// </summary>
        Falha = 2
    }
}
