/*
 * Describes one region of a GradeLight layout: its drawing, row and column order, which content
 * types it accepts, the content attached to it and its animation state. It is built either from a
 * GradeLight.Modelo, by copying same-named simple properties through
 * MetodosShared.CopiaPropriedades, or from explicit values. EditavelPeloUsuario is worked out
 * again from ConteudosPermitidos on each read.
 */
using System.Linq;
using Alnolor.MIT.MobileLib.Helper;
using Alnolor.MIT.MobileLib.Interfaces;

namespace Alnolor.MIT.MobileLib.Implementation
{
    public class RegiaoImplementation : IRegiao<DadosAssociadosRegiao, ConteudoCustomizado>
    {
        /// <summary>
        /// These initializers run before either constructor body, so with the Modelo constructor
        /// they survive only where the model has no same-named property to copy over them.
        /// </summary>
        public bool PreenchimentoObrigatorio { get; set; } = true;
        public int OrdemLinha { get; set; } = 0;
        public int OrdemColuna { get; set; } = 0;

        public RegiaoImplementation(GradeLight.Modelo parent)
        {
            // The copy result is not checked, so a property that fails to copy keeps its default.
            // ConteudosPermitidos and DadosConteudoAssociado remain null here, since only value
            // types and strings are copied.
            MetodosShared.CopiaPropriedades(parent, this);
        }

        public RegiaoImplementation(string descricao, int ordemDesenho, int ordemLinha, int ordemColuna, GradeLight.TipoConteudoLight[] tipoConteudos, bool preenchimentoObrigatorio = true)
        {
            Descricao = descricao;
            OrdemDesenho = ordemDesenho;
            OrdemLinha = ordemLinha;
            OrdemColuna = ordemColuna;
            ConteudosPermitidos = tipoConteudos;
            PreenchimentoObrigatorio = preenchimentoObrigatorio;
        }

        public string Descricao { get; set; }

        public GradeLight.TipoConteudoLight[] ConteudosPermitidos { get; set; }

        public int OrdemDesenho { get; set; }

        public DadosAssociadosRegiao DadosConteudoAssociado { get; set; }

        public float FatorDeAnimacao { get; set; }

        public bool EmAnimacao { get; set; }

        public bool EditavelPeloUsuario => TipoDeConteudoPodeSerEditado();

        public bool Espelhada { get; set; }

        /// <summary>
        /// An empty or null list gives false and more than one allowed type gives true. A single
        /// type gives true unless it is DataHora, Departamento or Cabecalho, e.g. [Departamento]
        /// gives false while [Departamento, DataHora] gives true.
        /// </summary>
        private bool TipoDeConteudoPodeSerEditado()
        {
            if (ConteudosPermitidos == null || ConteudosPermitidos.Length == 0)
                return false;

            if (ConteudosPermitidos.Length > 1)
                return true;

            var tipoPermitidos = new GradeLight.TipoConteudoLight[]
            {
                GradeLight.TipoConteudoLight.DataHora,
                GradeLight.TipoConteudoLight.Departamento,
                GradeLight.TipoConteudoLight.Cabecalho
            };

            return !tipoPermitidos.Contains(ConteudosPermitidos[0]);
        }
    }
}
