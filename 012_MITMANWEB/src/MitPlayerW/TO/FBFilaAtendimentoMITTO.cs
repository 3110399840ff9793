/*
 * Data-only transfer object: string OpCode and Hash plus two boolean flags.
 */
namespace MitPlayerW.TO
{
    public class FBFilaAtendimentoMITTO
    {
        public string OpCode { get; set; }
        public bool Atrasar { get; set; }
        public bool Desistir { get; set; }
        public string Hash { get; set; }
    }
}
