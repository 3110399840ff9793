/*
 * Pairs a field name with its original and changed values.
 */
namespace cloud.zalvivik.comuns.portable.TO
{
    public class DiferencasTO
    {
        public string NomeCampo { get; set; }
        public object ValorOriginal { get; set; }
        public object ValorAlterado { get; set; }
    }
}
