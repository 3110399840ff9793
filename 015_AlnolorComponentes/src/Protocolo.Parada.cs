namespace Alnolor.Componentes
{
    public partial class Protocolo
    {
        /// <summary>
        /// Para o tratamento: descartaFila joga fora os dados ainda não tratados; aguardaTermino
        /// espera (até 1 s) a thread de tratamento terminar.
        /// </summary>
        public void PararTratamento(bool aguardaTermino, bool descartaFila)
        {
            if (descartaFila)
                lock (dadosFila)
                    dadosFila.Clear();
            PararTratamento();
            if (aguardaTermino && ThreadProtocolo != null && ThreadProtocolo != System.Threading.Thread.CurrentThread)
                ThreadProtocolo.Join(1000);
        }
    }
}
