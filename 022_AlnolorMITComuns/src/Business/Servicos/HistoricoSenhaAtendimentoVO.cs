using System;
using Alnolor.MIT.Comuns.Enumerates;

namespace Alnolor.MIT.Comuns.VO
{
    /// <summary>
    /// Senha da fila de atendimento no histórico (mesmos nomes de FilaAtendimentoMITDadosTO, para a cópia das propriedades).
    /// </summary>
    public class HistoricoSenhaAtendimentoVO : PadraoVO
    {
        public string Senha { get; set; }

        public string Hash { get; set; }

        public int PosFila { get; set; }

        public EnumFilaAtendimentoMITStatus Status { get; set; }

        public bool Atendimento { get; set; }

        public DateTime DataAtendimentoMinima { get; set; }
    }
}
