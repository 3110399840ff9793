
namespace Alnolor.MIT.Comuns.VO
{
    /// <summary>
    /// Senha anterior de um usuário.
    /// </summary>
    public class HistoricoSenhasUsuarioVO : PadraoVO
    {
        public string SenhaAnterior { get; set; }
    }
}
