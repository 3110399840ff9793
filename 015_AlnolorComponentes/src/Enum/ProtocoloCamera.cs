using System;
using System.ComponentModel;
namespace Alnolor.Componentes.Enum
{
    /// <summary>
    /// DefaultValue is metadata only. default(ProtocoloCamera) is still 0, which matches no member.
    /// </summary>
    [DefaultValue(ProtocoloCamera.FlexWatch3)]
    public enum ProtocoloCamera:int
    {
        /// <summary>
        /// Guarda o CompressionH do Flexwatch
        /// </summary>
        FlexWatch3 = 4119,
        /// <summary>
        /// Guarda o codigo de VideoHardwareh do Servidor
        /// G2 = 303388;
        /// </summary>
        ServidorGeoVision = 303388,
        /// <summary>
        /// Guarda o codigo do VideoHardware da Placa Geovision
        /// G4101 = 303462;
        /// </summary>
        PlacaGeoVision = 303462,

        /// <summary>
        /// Guarda o codigo G3 = 303390 = VIDEOHARDWARE_CAPTURE_G3;
        /// </summary>
        Bosch = 303390
    }
}
