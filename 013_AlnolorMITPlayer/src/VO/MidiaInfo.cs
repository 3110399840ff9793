/*
 * Groups a media string with its display time, zone, programming and news numbers, and its content
 * kind.
 */
using Alnolor.MIT.Player.Enumerates;

namespace Alnolor.MIT.Player.VO
{
    public class MidiaInfo
    {
        public string Midia { get; set; }
        public int TempoApresentacao { get; set; }
        public bool MidiaEstatica { get; set; }
        public int Zona { get; set; }
        public int Programacao { get; set; }
        public TipoConteudo TipoConteudo { get; set; }

        /// <summary>
        /// Starts false on each new instance; the property only reads and writes it.
        /// </summary>
        private bool _MidiaUtilizada = false;
        public bool MidiaUtilizada
        {
            get { return _MidiaUtilizada; }
            set { _MidiaUtilizada = value; }
        }

        public int Noticia { get; set; }
    }
}
