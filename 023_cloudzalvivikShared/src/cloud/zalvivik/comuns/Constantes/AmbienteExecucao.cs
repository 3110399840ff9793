namespace cloud.zalvivik.comuns.Constantes
{
    /// <summary>
    /// Nomes dos ambientes da cloud, como gravados na configuração do LMP (AmbienteIoT).
    /// </summary>
    public static class AmbienteExecucao
    {
        public const string _DEV_ = "DEV";
        public const string _HOMOLOG_ = "HOMOLOG";
        public const string _OFICIAL_ = "OFICIAL";
    }
}
