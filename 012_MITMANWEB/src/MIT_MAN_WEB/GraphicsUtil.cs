/*
 * Switches a Graphics object to high-quality smoothing, anti-aliased grid-fitted text, compositing
 * and bilinear interpolation; the settings affect only drawing done after the call.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;

namespace MIT_MAN_WEB
{
    public class GraphicsUtil
    {
        public static void ConfiguraQualidadeMaxima(Graphics graphics)
        {
            graphics.SmoothingMode = SmoothingMode.HighQuality;
            graphics.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;

            graphics.CompositingQuality = CompositingQuality.HighQuality;
            graphics.InterpolationMode = InterpolationMode.HighQualityBilinear;
        }
    }
}
