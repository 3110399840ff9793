namespace Alnolor.MIT.Comuns.Enumerates
{
    /// <summary>
    /// Quem gera as senhas da fila: o próprio MIT ou a API da cloud.
    /// </summary>
    public enum EnumProvedorSenha
    {
        Local = 0,
        APISEAT = 1
    }
}
