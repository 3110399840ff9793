/*
 * Four values, 0 to 3. The unmarked names are aliases: W, MITPlayerLight and MIT_PLAYER_LIGHT all
 * equal MitPlayerLight (1), and only MitCastEasy has no alias.
 */
using System.Runtime.Serialization;

namespace Alnolor.MIT.Comuns.Enumerates
{
    /// <summary>
    /// Tipo do equipamento MIT.
    /// </summary>
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Alnolor.MIT.Comuns.Enumerates")]
    public enum TipoMITPlayer
    {
        [EnumMember]
        MitPlayer_TabelaDigital = 0,
        TRANSPORTE = MitPlayer_TabelaDigital,
        [EnumMember]
        MitPlayerLight = 1,
        MITPlayerLight = MitPlayerLight,
        MIT_PLAYER_LIGHT = MitPlayerLight,
        W = MitPlayerLight,
        [EnumMember]
        MitCastPro = 2,
        MITCastPro = MitCastPro,
        CastPro = MitCastPro,
        CAST = MitCastPro,
        [EnumMember]
        MitCastEasy = 3
    }
}
