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
        // Names used by 014's frPrincipal for the same positions.
        DISPLAY_NORMAL = Posicao1, DISPLAY_ROTACIONADO_90_GRAUS = Posicao2, DISPLAY_ROTACIONADO_180_GRAUS = Posicao3, DISPLAY_ROTACIONADO_270_GRAUS = Posicao4,
    }
}
