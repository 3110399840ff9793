/*
 * Plain value type for one weighing result, holding plates, collected weight and tare, Remetente
 * and ticket numbers; it has no logic. TicketPesagem and TicketAnterior are ints while
 * TicketRecebido is a string, and nothing here converts between them.
 */
namespace Alnolor.Componentes.MCA
{
    public struct InfoPesagemRealizada
    {
        private string _Remetente;
        private string _PlacaCarreta;
        private string _PlacaVeiculo;
        /// <summary>
        /// A default instance reports 0 for PesoColetado, TaraColetada and both int tickets and
        /// null for every string, so zero cannot be told apart from unset.
        /// </summary>
        private double _PesoColetado;
        private double _TaraColetada;
        private int _TicketPesagem;
        private int _TicketAnterior;
        private string _TicketRecebido;

        public string PlacaCarreta
        {
            get { return _PlacaCarreta; }
            set { _PlacaCarreta = value; }
        }

        public string PlacaVeiculo
        {
            get { return _PlacaVeiculo; }
            set { _PlacaVeiculo = value; }
        }

        public double PesoColetado
        {
            get { return _PesoColetado; }
            set { _PesoColetado = value; }
        }

        public double TaraColetada
        {
            get { return _TaraColetada; }
            set { _TaraColetada = value; }
        }

        public string Remetente
        {
            get { return _Remetente; }
            set { _Remetente = value; }
        }

        public int TicketPesagem
        {
            get { return _TicketPesagem; }
            set { _TicketPesagem = value; }
        }

        public int TicketAnterior
        {
            get { return _TicketAnterior; }
            set { _TicketAnterior = value; }
        }

        public string TicketRecebido
        {
            get { return _TicketRecebido; }
            set { _TicketRecebido = value; }
        }
    }
}
