namespace Alnolor.MIT.Comuns.Enumerates
{
    /// <summary>
    /// Situação da hardkey encontrada.
    /// </summary>
    public enum EnumHardkey
    {
        Indefinida = -1,
        NenhumaConectada = 0,
        SemHardkey = NenhumaConectada,
        Restrict = 1,
        /// <summary>
        /// Licença concedida pelo servidor de licenças LMP.
        /// </summary>
        LMP = 2
    }
}
