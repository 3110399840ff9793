using System;

namespace Alnolor.MIT.Comuns.Enumerates
{
    /// <summary>
    /// Extensão de arquivo de vídeo aceita pelo MIT Player.
    /// </summary>
    public class MitPlayerVideoAttribute : Attribute
    {
        public String Extensao { get; private set; }

        public MitPlayerVideoAttribute(String extensao)
        {
            this.Extensao = extensao;
        }
    }
}
