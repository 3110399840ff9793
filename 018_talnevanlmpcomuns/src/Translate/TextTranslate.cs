/*
 * Holds one translated text row. It has the text with its number, reference and tag fields, and
 * two long codes.
 */
using System.Diagnostics;

namespace talnevan.lmp.comuns.Translate
{
    public class TextTranslate
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long _TID_CODIGO;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _TID_TEXTO;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _TID_NUM;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _TID_REF;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long _IDM_CODIGO;

        public long TID_CODIGO { get => _TID_CODIGO; set => _TID_CODIGO = value; }
        public string TID_TEXTO { get => _TID_TEXTO; set => _TID_TEXTO = value; }
        public int TID_NUM { get => _TID_NUM; set => _TID_NUM = value; }
        public int TID_REF { get => _TID_REF; set => _TID_REF = value; }
        public long IDM_CODIGO { get => _IDM_CODIGO; set => _IDM_CODIGO = value; }
        /// <summary>
        /// TID_TAG is an auto-property with no hidden backing field. Unlike the other members, it
        /// still appears in debugger views.
        /// </summary>
        public int TID_TAG { get; set; }
    }
}
