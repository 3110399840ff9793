namespace talnevan.lmp.comuns.Enums
{
    /// <summary>
    /// Zero is the connecting state, so a default value means connecting.
    /// </summary>
    public enum EnumEstadoConexaoCloud
    {
        EstabelecendoConexaoCloud = 0,
        SucessoConexaoCloud,
        FalhaConexaoCloud,
    }
}
