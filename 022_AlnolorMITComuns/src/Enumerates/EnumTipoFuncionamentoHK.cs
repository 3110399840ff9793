namespace Alnolor.MIT.Comuns.Enumerates
{
    /// <summary>
    /// Forma de funcionamento da hardkey.
    /// </summary>
    public enum EnumTipoFuncionamentoHK
    {
        FAIXA_LOCK = 0,
        LMP = 1
    }
}
