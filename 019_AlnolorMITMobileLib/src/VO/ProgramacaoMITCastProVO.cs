using System;
using Alnolor.MIT.MobileLib.Enumerates;

namespace Alnolor.MIT.MobileLib.VO
{
    /// <summary>
    /// Programação de um MIT Cast Pro enviada ao equipamento (cópia sem referências de volta, para
    /// o JSON).
    /// </summary>
    public class ProgramacaoMITCastProVO : PadraoVO
    {
        public int? CodigoDepartamento { get; set; }

        public int CodigoDispositivoMIT { get; set; }

        public DateTime DataInicio { get; set; }

        public DateTime DataFim { get; set; }

        public bool PossuiDataFim { get; set; }

        public string DiasSemana { get; set; }

        public GradeCastProVO Grade { get; set; }

        public int MITCastPro { get; set; }

        public string Mensagem { get; set; }

        public int Sequencia { get; set; }

        public int TempoExibicaoSenha { get; set; }

        public VelocidadeNoticiaEnum VelocidadeNoticia { get; set; }
    }
}
