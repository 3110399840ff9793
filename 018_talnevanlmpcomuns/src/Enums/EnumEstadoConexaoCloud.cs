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
        // Names used by LMPService (004) and LMPStatus (005) for the same three states.
        EncontrandoCloud = EstabelecendoConexaoCloud,
        SemConexao = EstabelecendoConexaoCloud,
        ConectadoCloud = SucessoConexaoCloud,
        Conectado = SucessoConexaoCloud,
        FalhaCloudUsandoLicencaSalva = FalhaConexaoCloud,
        FalhaAoComunicarCloud = FalhaConexaoCloud,
    }
}
