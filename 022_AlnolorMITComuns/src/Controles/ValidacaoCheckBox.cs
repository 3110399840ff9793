using System.Windows.Forms;

namespace Alnolor.MGV6.Formularios.Controles
{
    /// <summary>
    /// Caixa de marcação das telas de cadastro (validada pela tela no Validating)
    /// </summary>
    public class ValidacaoCheckBox : CheckBox
    {
    }
}
