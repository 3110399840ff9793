/*
 * Holds the content assigned to one region area, found by IdentificadorArea, together with its
 * list of customized entries.
 */
using System.Collections.Generic;
using Alnolor.MIT.MobileLib.Interfaces;

namespace Alnolor.MIT.MobileLib.Implementation
{
    public class DadosAssociadosRegiao : IDadosAssociadosRegiao<ConteudoCustomizado>
    {
        public DadosAssociadosRegiao()
        {
            // Starting at -1 lets a new instance be told apart from one that was given content
            // type 0.
            TipoConteudo = -1;
        }

        public int IdentificadorArea { get; set; }

        public int TipoConteudo { get; set; }

        public int SequencialConteudo { get; set; }

        public string DescricaoConteudo { get; set; }

        /// <summary>
        /// Not created by the constructor, so it is null until set.
        /// </summary>
        public List<ConteudoCustomizado> ConteudoCustomizado { get; set; }

    }
}
