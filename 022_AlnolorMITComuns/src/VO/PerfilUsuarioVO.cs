
namespace Alnolor.MIT.Comuns.VO
{
    /// <summary>
    /// Perfil de usuário.
    /// </summary>
    public class PerfilUsuarioVO : PadraoVO
    {
        public string CodigoPerfil { get; set; }

        public string Descricao { get; set; }

        public bool AcessoCalculado { get; set; }

        /// <summary>
        /// 1 = ativo (oferecido aos usuários); a tela de perfis não o altera, então o perfil novo nasce ativo
        /// </summary>
        public int Estado { get; set; } = 1;
    }
}
