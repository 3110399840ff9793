namespace Alnolor.MIT.Comuns.Enumerates
{
    /// <summary>
    /// Situação devolvida ao equipamento (um dígito na resposta) após um pedido de senha.
    /// </summary>
    public enum EnumRetornoMitNovo
    {
        Sucesso = 0,
        ProblemaParse = 1,
        FalhaNoBalcao = 2,
        FalhaDeIncremento = 3
    }
}
