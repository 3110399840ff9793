/*
 * Carries the details of one completed access as a value type: sender, trailer plate, vehicle
 * plate and received ticket, each a string property over a private field.
 */
namespace Alnolor.Componentes.MCA
{
    /// <summary>
    /// Because this is a struct, each copy is independent, and a default instance has all four
    /// strings null.
    /// </summary>
    public struct InfoAcessoRealizado
    {
        private string _Remetente;
        private string _PlacaCarreta;
        private string _PlacaVeiculo;
        private string _TicketRecebido;

        public string PlacaCarreta
        {
            get
            {
                return _PlacaCarreta;
            }
            set
            {
                _PlacaCarreta = value;
            }
        }
        public string PlacaVeiculo
        {
            get
            {
                return _PlacaVeiculo;
            }
            set
            {
                _PlacaVeiculo = value;
            }
        }
        public string Remetente
        {
            get
            {
                return _Remetente;
            }
            set
            {
                _Remetente = value;
            }
        }
        public string TicketRecebido
        {
            get
            {
                return _TicketRecebido;
            }
            set
            {
                _TicketRecebido = value;
            }
        }
    }
}
