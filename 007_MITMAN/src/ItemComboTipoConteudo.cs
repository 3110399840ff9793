/*
 * Pairs a display text with a TipoConteudoLight value for selection lists.
 */
using System.Windows.Forms;
namespace MIT_MAN
{
    public class ItemComboTipoConteudo

    {
        public string Texto { get; set; }

        public Alnolor.MIT.MobileLib.GradeLight.TipoConteudoLight Valor { get; set; }

        /// <summary>
        /// Item displays that rely on ToString show only Texto, not Valor.
        /// </summary>
        public override string ToString() => Texto;
    }
}
