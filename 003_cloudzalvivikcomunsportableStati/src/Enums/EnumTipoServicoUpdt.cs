namespace cloud.zalvivik.comuns.portable.Enums
{
    /// <summary>
    /// Serviço que pede updates à cloud.
    /// </summary>
    public enum EnumTipoServicoUpdt
    {
        ServicoLicenciamento
    }
}
