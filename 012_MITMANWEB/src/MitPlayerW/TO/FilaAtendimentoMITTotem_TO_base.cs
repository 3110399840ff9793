/*
 * Base transfer object whose single CheckSum string FilaAtendimentoMITTotem_TO inherits.
 */
namespace MitPlayerW.TO
{
    public class FilaAtendimentoMITTotem_TO_base
    {
        public string CheckSum { get; set; }
    }
}
