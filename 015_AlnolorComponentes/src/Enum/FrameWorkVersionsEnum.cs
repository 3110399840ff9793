/*
 * Lists .NET Framework versions, each tagged through StringValue with the registry key path
 * holding that version's setup data. Several members share one path: both 3.5 entries, the three
 * 3.0 entries and the three 2.0 entries. The path alone therefore does not tell these service-pack
 * levels apart.
 */
using System;

namespace Alnolor.Componentes.Enum
{
    /// <summary>
    /// Tem como objetivo de enumerar as opcoes do Framework versoes.
    /// </summary>
    public enum FrameWorkVersionsEnum
    {
        [StringValue("SOFTWARE\\Microsoft\\NET Framework Setup\\NDP\\v4\\Client")]
        FW_4_Client,
        [StringValue("SOFTWARE\\Microsoft\\NET Framework Setup\\NDP\\v4\\Full")]
        FW_4_Full,
        [StringValue("SOFTWARE\\Microsoft\\NET Framework Setup\\NDP\\v3.5")]
        FW_3p5,
        [StringValue("SOFTWARE\\Microsoft\\NET Framework Setup\\NDP\\v3.5")]
        FW_3p5_SP1,
        [StringValue("SOFTWARE\\Microsoft\\NET Framework Setup\\NDP\\v3.0\\Setup")]
        FW_3,
        [StringValue("SOFTWARE\\Microsoft\\NET Framework Setup\\NDP\\v3.0\\Setup")]
        FW_3_SP1,
        [StringValue("SOFTWARE\\Microsoft\\NET Framework Setup\\NDP\\v3.0\\Setup")]
        FW_3_SP2,
        /// <summary>
        /// These paths begin with Software rather than SOFTWARE; registry key names are
        /// case-insensitive, so both spellings open the same key.
        /// </summary>
        [StringValue("Software\\Microsoft\\NET Framework Setup\\NDP\\v2.0.50727")]
        FW_2,
        [StringValue("Software\\Microsoft\\NET Framework Setup\\NDP\\v2.0.50727")]
        FW_2_SP1,
        [StringValue("Software\\Microsoft\\NET Framework Setup\\NDP\\v2.0.50727")]
        FW_2_SP2   
    }

}
