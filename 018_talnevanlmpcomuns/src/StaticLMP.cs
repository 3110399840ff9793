using Alnolor.Componentes;

namespace talnevan.lmp.comuns
{
    /// <summary>
    /// Classe com dados estáticos, guardo informações ali usado no LMP2 e no Conectorv2.
    /// </summary>
    public static class StaticLMP
    {
        /// <summary>
        /// Shared static flags with no locking; both default to false until some caller sets them.
        /// </summary>
        public static bool ProntoParaUpdate { get; set; }
        public static bool ProntoParaAplicarUpdate { get; set; }
    }
}
