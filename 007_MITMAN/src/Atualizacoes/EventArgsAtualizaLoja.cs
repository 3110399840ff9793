/*
 * Carries progress for one store update: the total store count is fixed at construction, the store
 * can be replaced, and the online status and error text are set later.
 */
using Alnolor.MIT.Comuns.VO;

namespace MIT_MAN.Atualizacoes
{
    public class EventArgsAtualizaLoja : System.EventArgs
    {
        public EventArgsAtualizaLoja(int TotalDeLojas, LojaVO loja)
        {
            this.TotalDeLojas = TotalDeLojas;
            Loja = loja;
        }

        public int TotalDeLojas { get; private set; }

        public LojaVO Loja { get; set; }
        public bool Online { get; set; }
        public string Erro { get; set; }
    }
}
