/*
 * A data contract for one region of a grid model, with its draw order, two rectangles for its
 * area, the screen size, and the content data attached to it.
 */
using System.Drawing;
using System.Runtime.Serialization;
using Alnolor.MIT.MobileLib.Implementation;

namespace Alnolor.MIT.MobileLib.Integracao
{
    /// <summary>
    /// Região de um modelo de grade enviada ao MIT Player W.
    /// </summary>
    [DataContract]
    public class RegiaoModeloMITLightVO
    {
        [DataMember]
        public string Descricao { get; set; }

        [DataMember]
        public int OrdemDesenho { get; set; }

        /// <summary>
        /// RectangleF and Size are System.Drawing structs serialized as part of this contract, so
        /// receivers must be able to read those types.
        /// </summary>
        [DataMember]
        public RectangleF AreaPercentual { get; set; }

        [DataMember]
        public RectangleF AreaFisicaTela { get; set; }

        [DataMember]
        public Size DimensaoTela { get; set; }

        [DataMember]
        public DadosAssociadosRegiao DadosConteudoAssociado { get; set; }
    }
}
