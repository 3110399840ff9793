/*
 * Represents one region of a grid model, stored as a rectangle in percent of a surface and turned
 * into pixel rectangles for the preview and the screen. The sizes and fonts can be pushed in by
 * the parent Modelo's setters. The nested classes only pass construction on to the like-named
 * Implementation types.
 */
using Newtonsoft.Json;
using System.ComponentModel;
using System.Drawing;
using Alnolor.MIT.MobileLib.Implementation;

namespace Alnolor.MIT.MobileLib.GradeLight
{
    public class Regiao : RegiaoImplementation
    {
        public Regiao(Modelo parent) : base(parent)
        {
        }
        ~Regiao()
        {

        }
        /// <summary>
        /// ExpandableObjectConverter lets a property grid expand the rectangle into its X, Y, Width
        /// and Height.
        /// </summary>
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public RectangleF AreaPercentual { get; set; }

        public RectangleF AreaFisicaPreview
        {
            get
            {

                // Scales each percentage by the preview size: AreaPercentual (10, 20, 50, 25) on
                // 800 by 600 gives (80, 120, 400, 150). With an unset size the result is an empty
                // rectangle at the origin.
                return new RectangleF(
                    (this.AreaPercentual.X * this.DimensaoPreview.Width) / 100,
                    (this.AreaPercentual.Y * this.DimensaoPreview.Height) / 100,
                    (this.AreaPercentual.Width * this.DimensaoPreview.Width) / 100,
                    (this.AreaPercentual.Height * this.DimensaoPreview.Height) / 100);
            }
        }

        public RectangleF AreaFisicaTela
        {
            get
            {

                return new RectangleF(
                    (this.AreaPercentual.X * this.DimensaoTela.Width) / 100,
                    (this.AreaPercentual.Y * this.DimensaoTela.Height) / 100,
                    (this.AreaPercentual.Width * this.DimensaoTela.Width) / 100,
                    (this.AreaPercentual.Height * this.DimensaoTela.Height) / 100);
            }
        }

        public Color Cor { get; set; }

        public Size DimensaoPreview { get; set; }
        public Size DimensaoTela { get; set; }

        public Font Fonte { get; set; }
        public Font FonteConteudoAssociado { get; set; }

        public class DadosAssociadosRegiao : Implementation.DadosAssociadosRegiao
        {
            public DadosAssociadosRegiao() : base()
            {
            }
        }
        public class ConteudoCustomizado : Implementation.ConteudoCustomizado
        {
            public ConteudoCustomizado() : base()
            {
            }
        }
    }
}
