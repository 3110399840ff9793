using System;

namespace Alnolor.MIT.Comuns.VO
{
    /// <summary>
    /// Situação de comunicação de um equipamento.
    /// </summary>
    public class MITStatusVO : PadraoVO
    {
        public string Atualizado { get; set; }

        public DateTime DataUltimaComunicacao { get; set; }

        public string Descricao { get; set; }

        public string Versao { get; set; }
    }
}
