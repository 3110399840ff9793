/*
 * Each public method fetches one attribute from an enum value through RecuperaAtributo and maps a
 * missing attribute to false, 0, an empty string or the value's name. Reflection runs on every
 * call and nothing is cached.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

using Alnolor.MIT.Comuns.Enumerates;
using Alnolor.MIT.MobileLib.Enumerates;
using Alnolor.MIT.MobileLib.GradeLight;

namespace Alnolor.MIT.Comuns
{
    /// <summary>
    /// Lê as características gravadas como atributos nos valores dos enums (modelos de grade,
    /// extensões de vídeo, tipos de conteúdo). Valor sem o atributo: falso, zero ou vazio.
    /// </summary>
    public static class Enumerador
    {
        /// <summary>
        /// Atributo do valor, procurado em todos os nomes que têm esse valor (apelidos).
        /// </summary>
        private static T RecuperaAtributo<T>(Enum valor) where T : Attribute
        {
            // The public static fields of an enum type are its named values, aliases included.
            foreach (FieldInfo campo in valor.GetType().GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                // Compares values rather than names, so an alias finds the attribute on the name
                // that shares its value. In TipoConteudo, Imagem = MidiaImagem = 0, so Imagem gets
                // "Imagem" from MidiaImagem's Description.
                if (!campo.GetValue(null).Equals(valor))
                    continue;
                // Only attributes declared on the field itself are read; the first one of type T
                // wins.
                T atributo = campo.GetCustomAttributes(typeof(T), false).Cast<T>().FirstOrDefault();
                if (atributo != null)
                    return atributo;
            }
            // Reached when the value has no named field or none of its names carries T.
            return null;
        }

        public static int RecuperaZonas(ModeloGrade modelo)
        {
            ZonasAttribute atributo = RecuperaAtributo<ZonasAttribute>(modelo);
            // A model without ZonasAttribute reports 0 zones.
            return atributo == null ? 0 : atributo.Zonas;
        }

        public static bool RecuperaRotacao(ModeloGrade modelo)
        {
            GradeRotacionadaAttribute atributo = RecuperaAtributo<GradeRotacionadaAttribute>(modelo);
            // True only when the attribute is present and its flag is true.
            return atributo != null && atributo.Rotacionado;
        }

        public static bool RecuperaGradeComSenha(ModeloGrade modelo)
        {
            GradeComSenhaAttribute atributo = RecuperaAtributo<GradeComSenhaAttribute>(modelo);
            return atributo != null && atributo.GradeComSenha;
        }

        public static bool RecuperaVideoWall(ModeloGrade modelo)
        {
            VideoWallAttribute atributo = RecuperaAtributo<VideoWallAttribute>(modelo);
            return atributo != null && atributo.VideoWall;
        }

        public static bool RecuperaSeModeloEhDoMITLight(ModeloGrade modelo)
        {
            ModeloDoMITLightAttribute atributo = RecuperaAtributo<ModeloDoMITLightAttribute>(modelo);
            return atributo != null && atributo.ModeloMITLight;
        }

        public static bool RecuperaSeModeloEhDeMultiplasSenhas(ModeloGrade modelo)
        {
            MultiplasSenhaAttribute atributo = RecuperaAtributo<MultiplasSenhaAttribute>(modelo);
            return atributo != null && atributo.MultiplasSenhas;
        }

        /// <summary>
        /// The bool is returned boxed as object, so callers receive true or false as object.
        /// </summary>
        public static object RecuperaGradePrevisaoTempo(ModeloGrade modelo)
        {
            GradeComPrevisaoTempoAttribute atributo = RecuperaAtributo<GradeComPrevisaoTempoAttribute>(modelo);
            return atributo != null && atributo.GradeComPrevisaoTempo;
        }

        public static object RecuperaGradeRodape(ModeloGrade modelo)
        {
            GradeComRodapeAttribute atributo = RecuperaAtributo<GradeComRodapeAttribute>(modelo);
            return atributo != null && atributo.GradeComRodape;
        }

        public static string RecuperaNomeExtensaoVideo(TipoExtensaoVideoEnum tipo)
        {
            MitPlayerVideoAttribute atributo = RecuperaAtributo<MitPlayerVideoAttribute>(tipo);
            // MP4 gives ".mp4"; a value without the attribute gives an empty string.
            return atributo == null ? String.Empty : atributo.Extensao;
        }

        /// <summary>
        /// Texto do DescriptionAttribute; sem ele, o nome do valor.
        /// </summary>
        public static string RecuperaDescricao(TipoConteudoLight tipo)
        {
            // Falls back to ToString. For a value with several names, .NET does not define which
            // of those names ToString returns.
            DescriptionAttribute atributo = RecuperaAtributo<DescriptionAttribute>(tipo);
            return atributo == null ? tipo.ToString() : atributo.Description;
        }
    }
}
