
namespace Alnolor.MIT.Comuns.VO
{
    /// <summary>
    /// Acesso liberado a um perfil.
    /// </summary>
    public class AcessosPerfilVO : PadraoVO
    {
        public int SequenciaPerfil { get; set; }

        public int SequenciaTipoAcesso { get; set; }
    }
}
