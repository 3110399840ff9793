namespace Alnolor.MIT.Comuns.Enumerates
{
    /// <summary>
    /// Campos dos itens que a sincronização pode ignorar; nenhum campo é citado pelas telas.
    /// </summary>
    public enum EnumCamposParaIgnorar
    {

    }
}
