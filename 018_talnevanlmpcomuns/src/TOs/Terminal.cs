/*
 * Pairs a list of terminal data with a count. Nothing keeps Quantidade equal to the list's size.
 */
using System.Collections.Generic;

namespace talnevan.lmp.comuns.TOs
{
    public class Terminal
    {
        private List<DadosTerminal> _dadosTerminal;
        private int _quantidade;

        public List<DadosTerminal> DadosTerminal { get => _dadosTerminal; set => _dadosTerminal = value; }
        public int Quantidade { get => _quantidade; set => _quantidade = value; }
    }
}
