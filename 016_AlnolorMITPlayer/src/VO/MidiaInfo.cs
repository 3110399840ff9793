/*
 * Describes one media entry in a schedule: the media string, a presentation time, a zone and a
 * schedule number, the content kind and a news number. Every field is set and read through a
 * property without validation. The MidiaUtilizada flag starts false and has a public setter, so
 * any holder of the object can set or clear it.
 */
using Alnolor.MIT.Player.Enumerates;

namespace Alnolor.MIT.Player.VO
{
    public class MidiaInfo
    {
        string midia;
        int tempoApresentacao;
        bool midiaEstatica;
        int zona;
        int programacao;
        /// <summary>
        /// Starts false, and nothing in this class sets it, so it changes only when callers assign
        /// it.
        /// </summary>
        bool _MidiaUtilizada = false;
        /// <summary>
        /// Defaults to MidiaImagem (0) when never assigned.
        /// </summary>
        TipoConteudo tipoConteudo;
        int noticia;

        public string Midia
        {
            get { return midia; }
            set { midia = value; }
        }

        public int TempoApresentacao
        {
            get { return tempoApresentacao; }
            set { tempoApresentacao = value; }
        }

        public bool MidiaEstatica
        {
            get { return midiaEstatica; }
            set { midiaEstatica = value; }
        }

        public int Zona
        {
            get { return zona; }
            set { zona = value; }
        }

        public int Programacao
        {
            get { return programacao; }
            set { programacao = value; }
        }
        
        public TipoConteudo TipoConteudo
        {
            get { return tipoConteudo; }
            set { tipoConteudo = value; }
        }

        public bool MidiaUtilizada
        {
            get { return _MidiaUtilizada; }
            set { _MidiaUtilizada = value; }
        }

        public int Noticia
        {
            get { return noticia; }
            set { noticia = value; }
        }

    }
}
