namespace Alnolor.MIT.Player.Enumerates
{
    public enum PosicaoDisplayEnum
    {
        /// <summary>
        /// Numbering starts at 1, so default(PosicaoDisplayEnum), which is 0, matches no named
        /// position.
        /// </summary>
        Posicao1 = 1,
        Posicao2 = 2,
        Posicao3 = 3,
        Posicao4 = 4,
    }
}
