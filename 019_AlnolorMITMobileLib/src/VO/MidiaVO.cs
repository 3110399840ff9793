using Alnolor.MIT.MobileLib.Enumerates;
using Alnolor.MIT.MobileLib;

namespace Alnolor.MIT.MobileLib.VO
{
    /// <summary>
    /// Classe de referencia a tabela MIDIA DO BD.
    /// </summary>
    public class MidiaVO : PadraoVO
    {
        private string _Descricao;
        private TipoMidia _Tipo;
        private string _Local;
        /// <summary>
        /// Stays 0 for any media that is not a video, as the summary says.
        /// </summary>
        private int _Duracao;
        private int? _Largura;
        private int? _Altura;


        /// <summary>
        /// Descrição do arquivo IMAGEM, VIDEO, FLASH
        /// </summary>
        public string Descricao
        {
            get { return _Descricao; }
            set { _Descricao = value; }
        }

        /// <summary>
        /// Tipo de mídia
        /// </summary>
        public TipoMidia Tipo
        {
            get { return _Tipo; }
            set { _Tipo = value; }
        }

        /// <summary>
        /// Path do arquivo.
        /// </summary>
        public string Local
        {
            get { return _Local; }
            set { _Local = value; }
        }

        /// <summary>
        /// Duração do arquivo, em segundos, caso não for VIDEO, esse campo será sempre 0
        /// </summary>
        public int Duracao
        {
            get { return _Duracao; }
            set { _Duracao = value; }
        }

        public int Ordem { get; set; }

        public int IdArquivo { get; set; }

        /// <summary>
        /// Raw file bytes sent to the mobile client; this property may be null when no file is
        /// attached.
        /// </summary>
        public byte[] ArquivoParaMitMobile { get; set; }

        /// <summary>
        /// Null means the size is unknown, which is different from a size of 0.
        /// </summary>
        public int? Largura { get { return _Largura; } set { _Largura = value; } }
        public int? Altura { get { return _Altura; } set { _Altura = value; } }

    }
}
