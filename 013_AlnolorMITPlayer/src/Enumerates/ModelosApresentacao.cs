namespace Alnolor.MIT.Player.Enumerates
{
    public enum ModelosApresentacao
    {
        ModeloSemHK = 0,
        Modelo1 = 1,
        Modelo2 = 2,
        Modelo3 = 3,
        Modelo4 = 4,
        Modelo5 = 5,
        Modelo6 = 6,
        Modelo7 = 7,
        Modelo8 = 8,
        Modelo9 = 9,
        Modelo10 = 10,
        Modelo11 = 11,
        Modelo12 = 12,
        Modelo13 = 13,
        Modelo14 = 14,
        Modelo15 = 15,
        Modelo16 = 16,
        Modelo17 = 17,
        Modelo18 = 18,
        Modelo19 = 19,
        Modelo20 = 20,
        Modelo21 = 21,
        Modelo22 = 22,
        /// <summary>
        /// 255 and 256 sit well apart from the numbered models, so new models can be added below
        /// them without clashing.
        /// </summary>
        ModeloSemDados = 255,
        ModelosSemCompatibilidade = 256,
    }
}
