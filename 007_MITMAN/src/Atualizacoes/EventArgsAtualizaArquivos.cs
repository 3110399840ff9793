/*
 * Carries one progress notification from a processor: how many files are expected, the position
 * reached so far and the result for the current file. Processors also send it with zeros and a
 * null Resultado when there is nothing to process, so handlers must allow a null Resultado.
 */
using System;

namespace MIT_MAN.Atualizacoes
{
    public class EventArgsAtualizaArquivos : EventArgs
    {
        /// <summary>
        /// Instancia o argumento do evento
        /// </summary>
        /// <param name="TotalArquivos"></param>
        /// <param name="Resultado"></param>
        /// <param name="ArquivosJaProcessados"></param>
        public EventArgsAtualizaArquivos(int TotalArquivos, DadosAtualizacaoArquivo Resultado, int ArquivosJaProcessados)
        {
            this.TotalArquivos = TotalArquivos;
            this.Resultado = Resultado;
            this.TotalArquivosJaProcessados = ArquivosJaProcessados;

        }

        public int TotalArquivos { get; private set; }
        public int TotalArquivosJaProcessados { get; private set; }
        public DadosAtualizacaoArquivo Resultado { get; private set; }
    }
}
