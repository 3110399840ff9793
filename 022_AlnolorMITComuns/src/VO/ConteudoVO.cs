/*
 * Describes one content item, the element type of GradeVO.Conteudo, as a data contract whose
 * twelve properties are all serialized. ConteudoWeb, Midia, Noticia and TabelaPreco are object
 * references that stay null until they are set.
 */
using System;
using System.Runtime.Serialization;
using Alnolor.MIT.Comuns.Enumerates;

namespace Alnolor.MIT.Comuns.VO
{
    /// <summary>
    /// Classe de valor ConteudoVO.
    /// </summary>
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Alnolor.MIT.Comuns.VO")]
    public class ConteudoVO : PadraoVO
    {
        [DataMember]
        public ConteudoWebVO ConteudoWeb { get; set; }

        /// <summary>
        /// Both presentation dates are non-nullable and default to DateTime.MinValue, and nothing
        /// here checks that the start comes before the end.
        /// </summary>
        [DataMember]
        public DateTime DataFinalApresentacao { get; set; }

        [DataMember]
        public DateTime DataInicioApresentacao { get; set; }

        [DataMember]
        public int Grade { get; set; }

        [DataMember]
        public MidiaVO Midia { get; set; }

        [DataMember]
        public NoticiaVO Noticia { get; set; }

        [DataMember]
        public int Ordem { get; set; }

        [DataMember]
        public TabelaPrecoVO TabelaPreco { get; set; }

        [DataMember]
        public int TempoApresentacao { get; set; }

        [DataMember]
        public TipoConteudo Tipo { get; set; }

        [DataMember]
        public bool UtilizaControleExibicao { get; set; }

        [DataMember]
        public int Zona { get; set; }
    }
}
