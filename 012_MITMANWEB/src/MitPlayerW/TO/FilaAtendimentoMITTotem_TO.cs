/*
 * Adds string hash and assinatura to the inherited CheckSum property.
 */
namespace MitPlayerW.TO
{
    public class FilaAtendimentoMITTotem_TO : FilaAtendimentoMITTotem_TO_base
    {
        public string hash { get; set; }
        public string assinatura { get; set; }
    }
}
