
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

        public int Estado { get; set; }
    }
}
