/*
 * Enumerates the grid layouts and attaches each layout's features to its member as attributes:
 * zone count, rotation and a set of Boolean feature flags. Values 1 to 39 are light models, each
 * tagged with all ten attribute types including ModeloDoMITLight(true). Values 1001 to 1004 are
 * totem models tagged with only three, and Nenhum and 40 to 48 carry none. Some models also have a
 * MODELOLIGHT_ alias that shares their value. The feature data exists only for reflection on each
 * member's field, so whether an attribute is found depends on which member, and which name, is
 * looked up.
 */
using System.Linq.Expressions;

namespace Alnolor.MIT.MobileLib.Enumerates
{
    /// <summary>
    /// Attributes sit on the field of the member that declares them, so reading them means fetching
    /// that member's FieldInfo by name. An alias such as MODELOLIGHT_17 is its own field with no
    /// attributes. Enum.ToString or GetName may return either name for a shared value, so a lookup
    /// that goes through the name can land on the alias and find nothing.
    /// </summary>
    public enum ModeloGrade
    {
        /// <summary>
        /// Default value of the type, with no attributes, so any attribute lookup on it returns
        /// null; Modelo1 below is the first real layout.
        /// </summary>
        Nenhum = 0,
        //modelos do mit light
        [GradeRotacionada(false), Zonas(1), GradeComSenha(false),
         GradeComDataHora(false), GradeComPrevisaoTempo(false),
         GradeComRodape(false), GradeComDataHoraCabecalho(false),
         ModeloDoMITLight(true), MultiplasSenha(false), VideoWall(false)]
        Modelo1 = 1,
        /// <summary>
        /// The order of attributes inside a bracket does not matter. Zonas comes first here and
        /// GradeRotacionada first on Modelo1, with the same effect.
        /// </summary>
        [Zonas(2), GradeRotacionada(false), GradeComSenha(false),
         GradeComDataHora(false), GradeComPrevisaoTempo(false),
         GradeComRodape(true), GradeComDataHoraCabecalho(false),
         ModeloDoMITLight(true), MultiplasSenha(false), VideoWall(false)]
        Modelo2 = 2,
        [Zonas(2), GradeRotacionada(false), GradeComSenha(false),
         GradeComDataHora(false), GradeComPrevisaoTempo(false),
         GradeComRodape(false), GradeComDataHoraCabecalho(false),
         ModeloDoMITLight(true), MultiplasSenha(false), VideoWall(false)]
        Modelo3 = 3,
        [Zonas(3), GradeRotacionada(false), GradeComSenha(false),
         GradeComDataHora(false), GradeComPrevisaoTempo(false),
         GradeComRodape(true), GradeComDataHoraCabecalho(false),
         ModeloDoMITLight(true), MultiplasSenha(false), VideoWall(false)]
        Modelo4 = 4,
        /// <summary>
        /// Modelo5, Modelo9 and Modelo11 carry identical attributes (three zones, every flag
        /// false), so only the enum value tells them apart. Modelo3 and Modelo25 are likewise
        /// identical, with two zones.
        /// </summary>
        [Zonas(3), GradeRotacionada(false), GradeComSenha(false),
         GradeComDataHora(false), GradeComPrevisaoTempo(false),
         GradeComRodape(false), GradeComDataHoraCabecalho(false),
         ModeloDoMITLight(true), MultiplasSenha(false), VideoWall(false)]
        Modelo5 = 5,
        /// <summary>
        /// Modelo6, Modelo10 and Modelo12 are identical: four zones with only GradeComRodape true.
        /// </summary>
        [Zonas(4), GradeRotacionada(false), GradeComSenha(false),
         GradeComDataHora(false), GradeComPrevisaoTempo(false),
         GradeComRodape(true), GradeComDataHoraCabecalho(false),
         ModeloDoMITLight(true), MultiplasSenha(false), VideoWall(false)]
        Modelo6 = 6,
        /// <summary>
        /// Modelo7 and Modelo8 are identical: three zones with GradeComSenha and GradeComRodape
        /// true.
        /// </summary>
        [Zonas(3), GradeRotacionada(false), GradeComSenha(true),
         GradeComDataHora(false), GradeComPrevisaoTempo(false),
         GradeComRodape(true), GradeComDataHoraCabecalho(false),
         ModeloDoMITLight(true), MultiplasSenha(false), VideoWall(false)]
        Modelo7 = 7,
        [Zonas(3), GradeRotacionada(false), GradeComSenha(true),
         GradeComDataHora(false), GradeComPrevisaoTempo(false),
         GradeComRodape(true), GradeComDataHoraCabecalho(false),
         ModeloDoMITLight(true), MultiplasSenha(false), VideoWall(false)]
        Modelo8 = 8,
        [Zonas(3), GradeRotacionada(false), GradeComSenha(false),
         GradeComDataHora(false), GradeComPrevisaoTempo(false),
         GradeComRodape(false), GradeComDataHoraCabecalho(false),
         ModeloDoMITLight(true), MultiplasSenha(false), VideoWall(false)]
        Modelo9 = 9,
        [Zonas(4), GradeRotacionada(false), GradeComSenha(false),
         GradeComDataHora(false), GradeComPrevisaoTempo(false),
         GradeComRodape(true), GradeComDataHoraCabecalho(false),
         ModeloDoMITLight(true), MultiplasSenha(false), VideoWall(false)]
        Modelo10 = 10,
        [Zonas(3), GradeRotacionada(false), GradeComSenha(false),
         GradeComDataHora(false), GradeComPrevisaoTempo(false),
         GradeComRodape(false), GradeComDataHoraCabecalho(false),
         ModeloDoMITLight(true), MultiplasSenha(false), VideoWall(false)]
        Modelo11 = 11,
        [Zonas(4), GradeRotacionada(false), GradeComSenha(false),
         GradeComDataHora(false), GradeComPrevisaoTempo(false),
         GradeComRodape(true), GradeComDataHoraCabecalho(false),
         ModeloDoMITLight(true), MultiplasSenha(false), VideoWall(false)]
        Modelo12 = 12,
        /// <summary>
        /// GradeRotacionada is true on Modelo13 to Modelo18 and on Modelo29, Modelo31 and Modelo34,
        /// and every one of these also has GradeComRodape true. Modelo14 and Modelo15 carry the
        /// same attributes.
        /// </summary>
        [Zonas(2), GradeRotacionada(true), GradeComSenha(false),
         GradeComDataHora(false), GradeComPrevisaoTempo(false),
         GradeComRodape(true), GradeComDataHoraCabecalho(false),
         ModeloDoMITLight(true), MultiplasSenha(false), VideoWall(false)]
        Modelo13 = 13,
        [Zonas(3), GradeRotacionada(true), GradeComSenha(false),
         GradeComDataHora(false), GradeComPrevisaoTempo(false),
         GradeComRodape(true), GradeComDataHoraCabecalho(false),
         ModeloDoMITLight(true), MultiplasSenha(false), VideoWall(false)]
        Modelo14 = 14,
        [Zonas(3), GradeRotacionada(true), GradeComSenha(false),
         GradeComDataHora(false), GradeComPrevisaoTempo(false),
         GradeComRodape(true), GradeComDataHoraCabecalho(false),
         ModeloDoMITLight(true), MultiplasSenha(false), VideoWall(false)]
        Modelo15 = 15,
        [Zonas(4), GradeRotacionada(true), GradeComSenha(false),
         GradeComDataHora(false), GradeComPrevisaoTempo(false),
         GradeComRodape(true), GradeComDataHoraCabecalho(false),
         ModeloDoMITLight(true), MultiplasSenha(false), VideoWall(false)]
        Modelo16 = 16,
        [Zonas(3), GradeRotacionada(true), GradeComSenha(true),
         GradeComDataHora(false), GradeComPrevisaoTempo(false),
         GradeComRodape(true), GradeComDataHoraCabecalho(false),
         ModeloDoMITLight(true), MultiplasSenha(false), VideoWall(false)]
        Modelo17 = 17,
        /// <summary>
        /// Second name for 17, declared without attributes. Writing MODELOLIGHT_17 in code gives
        /// the same value as Modelo17, but its own field reports no Zonas or other flags.
        /// </summary>
        MODELOLIGHT_17 = Modelo17,
        [Zonas(2), GradeRotacionada(true), GradeComSenha(true),
         GradeComDataHora(false), GradeComPrevisaoTempo(false),
         GradeComRodape(true), GradeComDataHoraCabecalho(false),
         ModeloDoMITLight(true), MultiplasSenha(false), VideoWall(false)]
        Modelo18 = 18,
        MODELOLIGHT_18 = Modelo18,
        /// <summary>
        /// Modelo19, Modelo20 and Modelo21 are identical. They are the only members with
        /// GradeComDataHora and GradeComPrevisaoTempo true, each with two zones, GradeComSenha and
        /// GradeComRodape.
        /// </summary>
        [Zonas(2), GradeRotacionada(false), GradeComSenha(true),
         GradeComDataHora(true), GradeComPrevisaoTempo(true),
         GradeComRodape(true), GradeComDataHoraCabecalho(false),
         ModeloDoMITLight(true), MultiplasSenha(false), VideoWall(false)]
        Modelo19 = 19,
        [Zonas(2), GradeRotacionada(false), GradeComSenha(true),
         GradeComDataHora(true), GradeComPrevisaoTempo(true),
         GradeComRodape(true), GradeComDataHoraCabecalho(false),
         ModeloDoMITLight(true), MultiplasSenha(false), VideoWall(false)]
        Modelo20 = 20,
        MODELOLIGHT_20 = Modelo20,
        [Zonas(2), GradeRotacionada(false), GradeComSenha(true),
         GradeComDataHora(true), GradeComPrevisaoTempo(true),
         GradeComRodape(true), GradeComDataHoraCabecalho(false),
         ModeloDoMITLight(true), MultiplasSenha(false), VideoWall(false)]
        Modelo21 = 21,
        MODELOLIGHT_21 = Modelo21,
        /// <summary>
        /// GradeComDataHoraCabecalho is true only on Modelo22, Modelo26 and Modelo27, all one-zone
        /// layouts; Modelo22 and Modelo26 carry the same attributes.
        /// </summary>
        [Zonas(1), GradeRotacionada(false), GradeComSenha(false),
         GradeComDataHora(false), GradeComPrevisaoTempo(false),
         GradeComRodape(false), GradeComDataHoraCabecalho(true),
         ModeloDoMITLight(true), MultiplasSenha(false), VideoWall(false)]
        Modelo22 = 22,
        /// <summary>
        /// MultiplasSenha is true only on Modelo23, Modelo24 and Modelo36, and each of them also
        /// has GradeComSenha true. Modelo23 and Modelo36 carry the same attributes.
        /// </summary>
        [Zonas(4), GradeRotacionada(false), GradeComSenha(true),
         GradeComDataHora(false), GradeComPrevisaoTempo(false),
         GradeComRodape(false), GradeComDataHoraCabecalho(false),
         ModeloDoMITLight(true), MultiplasSenha(true), VideoWall(false)]
        Modelo23 = 23,
        MODELOLIGHT_23 = Modelo23,
        /// <summary>
        /// Seven zones, the highest count in the enum; every other light model has between one and
        /// five.
        /// </summary>
        [Zonas(7), GradeRotacionada(false), GradeComSenha(true),
         GradeComDataHora(false), GradeComPrevisaoTempo(false),
         GradeComRodape(false), GradeComDataHoraCabecalho(false),
         ModeloDoMITLight(true), MultiplasSenha(true), VideoWall(false)]
        Modelo24 = 24,
        MODELOLIGHT_24 = Modelo24,
        [Zonas(2), GradeRotacionada(false), GradeComSenha(false),
         GradeComDataHora(false), GradeComPrevisaoTempo(false),
         GradeComRodape(false), GradeComDataHoraCabecalho(false),
         ModeloDoMITLight(true), MultiplasSenha(false), VideoWall(false)]
        Modelo25 = 25,
        [Zonas(1), GradeRotacionada(false), GradeComSenha(false),
         GradeComDataHora(false), GradeComPrevisaoTempo(false),
         GradeComRodape(false), GradeComDataHoraCabecalho(true),
         ModeloDoMITLight(true), MultiplasSenha(false), VideoWall(false)]
        Modelo26 = 26,
        [Zonas(1), GradeRotacionada(false), GradeComSenha(true),
         GradeComDataHora(false), GradeComPrevisaoTempo(false),
         GradeComRodape(true), GradeComDataHoraCabecalho(true),
         ModeloDoMITLight(true), MultiplasSenha(false), VideoWall(false)]
        Modelo27 = 27,
        /// <summary>
        /// VideoWall is true from Modelo28 to Modelo35 and from Modelo37 to Modelo39, skipping
        /// Modelo36. Modelo28 and Modelo30 carry the same attributes.
        /// </summary>
        [GradeRotacionada(false), Zonas(4), GradeComSenha(false),
         GradeComDataHora(false), GradeComPrevisaoTempo(false),
         GradeComRodape(false), GradeComDataHoraCabecalho(false),
         ModeloDoMITLight(true), MultiplasSenha(false), VideoWall(true)]
        Modelo28 = 28,
        [GradeRotacionada(true), Zonas(4), GradeComSenha(false),
         GradeComDataHora(false), GradeComPrevisaoTempo(false),
         GradeComRodape(true), GradeComDataHoraCabecalho(false),
         ModeloDoMITLight(true), MultiplasSenha(false), VideoWall(true)]
        Modelo29 = 29,
        [GradeRotacionada(false), Zonas(4), GradeComSenha(false),
         GradeComDataHora(false), GradeComPrevisaoTempo(false),
         GradeComRodape(false), GradeComDataHoraCabecalho(false),
         ModeloDoMITLight(true), MultiplasSenha(false), VideoWall(true)]
        Modelo30 = 30,
        /// <summary>
        /// Rotated five-zone layout with VideoWall and GradeComRodape; Modelo34 is the same plus
        /// GradeComSenha.
        /// </summary>
        [GradeRotacionada(true), Zonas(5), GradeComSenha(false),
         GradeComDataHora(false), GradeComPrevisaoTempo(false),
         GradeComRodape(true), GradeComDataHoraCabecalho(false),
         ModeloDoMITLight(true), MultiplasSenha(false), VideoWall(true)]
        Modelo31 = 31,
        [GradeRotacionada(false), Zonas(3), GradeComSenha(false),
         GradeComDataHora(false), GradeComPrevisaoTempo(false),
         GradeComRodape(false), GradeComDataHoraCabecalho(false),
         ModeloDoMITLight(true), MultiplasSenha(false), VideoWall(true)]
        Modelo32 = 32,
        [GradeRotacionada(false), Zonas(4), GradeComSenha(true),
         GradeComDataHora(false), GradeComPrevisaoTempo(false),
         GradeComRodape(false), GradeComDataHoraCabecalho(false),
         ModeloDoMITLight(true), MultiplasSenha(false), VideoWall(true)]
        Modelo33 = 33,
        MODELOLIGHT_33 = Modelo33,
        [GradeRotacionada(true), Zonas(5), GradeComSenha(true),
         GradeComDataHora(false), GradeComPrevisaoTempo(false),
         GradeComRodape(true), GradeComDataHoraCabecalho(false),
         ModeloDoMITLight(true), MultiplasSenha(false), VideoWall(true)]
        Modelo34 = 34,
        MODELOLIGHT_34 = Modelo34,
        [GradeRotacionada(false), Zonas(5), GradeComSenha(true),
         GradeComDataHora(false), GradeComPrevisaoTempo(false),
         GradeComRodape(false), GradeComDataHoraCabecalho(false),
         ModeloDoMITLight(true), MultiplasSenha(false), VideoWall(true)]
        Modelo35 = 35,
        [Zonas(4), GradeRotacionada(false), GradeComSenha(true),
         GradeComDataHora(false), GradeComPrevisaoTempo(false),
         GradeComRodape(false), GradeComDataHoraCabecalho(false),
         ModeloDoMITLight(true), MultiplasSenha(true), VideoWall(false)]
        Modelo36 = 36,
        MODELOLIGHT_36 = Modelo36,
        /// <summary>
        /// Modelo32, Modelo37, Modelo38 and Modelo39 carry the same attributes: three zones,
        /// VideoWall true and no other feature flag.
        /// </summary>
        [GradeRotacionada(false), Zonas(3), GradeComSenha(false),
         GradeComDataHora(false), GradeComPrevisaoTempo(false),
         GradeComRodape(false), GradeComDataHoraCabecalho(false),
         ModeloDoMITLight(true), MultiplasSenha(false), VideoWall(true)]
        Modelo37 = 37,
        MODELOLIGHT_37 = Modelo37,
        [GradeRotacionada(false), Zonas(3), GradeComSenha(false),
         GradeComDataHora(false), GradeComPrevisaoTempo(false),
         GradeComRodape(false), GradeComDataHoraCabecalho(false),
         ModeloDoMITLight(true), MultiplasSenha(false), VideoWall(true)]
        Modelo38 = 38,
        MODELOLIGHT_38 = Modelo38,
        [GradeRotacionada(false), Zonas(3), GradeComSenha(false),
         GradeComDataHora(false), GradeComPrevisaoTempo(false),
         GradeComRodape(false), GradeComDataHoraCabecalho(false),
         ModeloDoMITLight(true), MultiplasSenha(false), VideoWall(true)]
        Modelo39 = 39,
        MODELOLIGHT_39 = Modelo39,
        //modelos do totem
        [GradeRotacionada(false), Zonas(2), ModeloDoTotem(true)]
        ModeloT1 = 1001,
        /// <summary>
        /// Totem models carry only GradeRotacionada, Zonas and ModeloDoTotem, so lookups of
        /// GradeComSenha, ModeloDoMITLight and the other light flags return null for them. ModeloT2
        /// is the only rotated totem; ModeloT1, ModeloT3 and ModeloT4 carry the same attributes.
        /// </summary>
        [GradeRotacionada(true), Zonas(2), ModeloDoTotem(true)]
        ModeloT2 = 1002,
        [GradeRotacionada(false), Zonas(2), ModeloDoTotem(true)]
        ModeloT3 = 1003,
        [GradeRotacionada(false), Zonas(2), ModeloDoTotem(true)]
        ModeloT4 = 1004,
        // Modelos citados pelas telas sem tabela de zonas nem atributos aqui: valores novos.
        Obsoleto_LIGHT_SENHA_P_PLUS_1 = 40,
        /// <summary>
        /// Values 40 to 48 follow straight after Modelo39, so a new light model numbered 40 would
        /// compile silently as a second name for Obsoleto_LIGHT_SENHA_P_PLUS_1 rather than as a new
        /// value. The totem block starts at 1001, which leaves 49 to 1000 unnamed.
        /// </summary>
        Obsoleto_LIGHT_SENHA_P_PLUS_2 = 41,
        Obsoleto_LIGHT_SENHA_P_PLUS_3 = 42,
        MITLIGHT_SENHA_P_PLUS_HIBRIDO = 43,
        LIGHT_SENHA_SUP_INF_1 = 44,
        LIGHT_SENHA_SUP_INF_2 = 45,
        TRES_ZONAS_QUADRADO_SIMU_IMAGEM = 46,
        MitBar_1080_43 = 47,
        /// <summary>
        /// Highest value below the totem block. The enum is int-based, so casting another integer
        /// such as 49 to ModeloGrade gives an unnamed value that Enum.IsDefined rejects.
        /// </summary>
        MitBar_768_169 = 48
    }
}
