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

        /// <summary>
        /// Vazio (não null) no usuário novo: a tela de usuários mostra Login.ToString()
        /// </summary>
        public string Login { get; set; } = string.Empty;

        public string Nome { get; set; }

        public int QuantidadeAcessosInvalidos { get; set; }

        public string Senha { get; set; }
    }
}
