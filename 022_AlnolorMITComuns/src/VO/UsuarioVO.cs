using System;
using Alnolor.MIT.Comuns.Enumerates;

namespace Alnolor.MIT.Comuns.VO
{
    /// <summary>
    /// Usuário do MIT Manager.
    /// </summary>
    public class UsuarioVO : PadraoVO
    {
        public int? CodigoPoliticaSeguranca { get; set; }

        public DateTime? DataUltimoAcesso { get; set; }

        public string Email { get; set; }

        public SimNaoEnum Estado { get; set; }

        public string Informacao { get; set; }

        public string Login { get; set; }

        public string Nome { get; set; }

        public int QuantidadeAcessosInvalidos { get; set; }

        public string Senha { get; set; }
    }
}
