
namespace Alnolor.MIT.Comuns.VO
{
    /// <summary>
    /// Últimas senhas da fila compartilhada por todos os equipamentos.
    /// </summary>
    public class SenhasCompartilhadasVO : PadraoVO
    {
        public string UltimaSenhaNormal { get; set; }

        public string UltimaSenhaPreferencial { get; set; }

        public string UltimaSenhaPreferencialMais { get; set; }
    }
}
