/*
 * Names the models by number: 0 without HK, 1 to 22 for the numbered models, then 255 and 256. A
 * second set of upper-case names aliases those same values.
 */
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
        /// Ints from 23 to 254 cast to this enum give unnamed values, and Enum.IsDefined returns
        /// false for them.
        /// </summary>
        ModeloSemDados = 255,
        ModelosSemCompatibilidade = 256,
        // Names used by 014's frPrincipal for the same models.
        MODELO_SEM_HK = ModeloSemHK, MODELO_PADRAO = ModeloSemDados, MODELO_VERSAO_INCOMPATIVEL = ModelosSemCompatibilidade,
        /// <summary>
        /// An alias equals its counterpart under ==, and ToString on that value may return either
        /// name.
        /// </summary>
        MODELO01 = Modelo1, MODELO02 = Modelo2, MODELO03 = Modelo3, MODELO04 = Modelo4, MODELO05 = Modelo5, MODELO06 = Modelo6,
        MODELO07 = Modelo7, MODELO08 = Modelo8, MODELO09 = Modelo9, MODELO10 = Modelo10, MODELO11 = Modelo11, MODELO12 = Modelo12,
        MODELO13 = Modelo13, MODELO14 = Modelo14, MODELO15 = Modelo15, MODELO16 = Modelo16, MODELO17 = Modelo17, MODELO18 = Modelo18,
        MODELO19 = Modelo19, MODELO20 = Modelo20, MODELO21 = Modelo21, MODELO22 = Modelo22,
    }
}
