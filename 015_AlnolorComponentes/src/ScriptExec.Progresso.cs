using System;
using System.Threading;

namespace Alnolor.Componentes
{
    public partial class ScriptExec
    {
        /// <summary>
        /// Progresso da execução: porcentagemAtual vai de 0 a 100
        /// </summary>
        public delegate void ProgressoEventHandler(object sender, ref int porcentagemAtual);

        /// <summary>
        /// Disparado a cada Passo lotes executados (e no último)
        /// </summary>
        public event ProgressoEventHandler onProgresso;

        private int lotesExecutados;

        /// <summary>
        /// Texto do script; quando informado, ArquivoScript não é lido
        /// </summary>
        public String ConteudoScript { get; set; }

        /// <summary>
        /// Lê ArquivoScript como UTF-8 (senão usa a codificação padrão do sistema)
        /// </summary>
        public bool UtilizaEncodingUTF8 { get; set; }

        /// <summary>
        /// Arquivo do log de erro; sem ele o log vai para outPutExecSQL.txt ao lado do script
        /// </summary>
        public String ArquivoLog { get; set; }

        /// <summary>
        /// Quantidade de lotes entre dois eventos de progresso
        /// </summary>
        public int Passo { get; set; } = 1;

        /// <summary>
        /// Contexto da interface de quem chamou, para o tratamento do progresso
        /// </summary>
        public SynchronizationContext ContextoUI { get; set; }

        /// <summary>
        /// Objeto livre de quem chamou
        /// </summary>
        public object Tag { get; set; }

        private void InformaProgresso(int totalLotes)
        {
            lotesExecutados++;
            if (onProgresso == null || totalLotes == 0)
                return;
            if (lotesExecutados % Math.Max(Passo, 1) == 0 || lotesExecutados == totalLotes)
            {
                int porcentagem = lotesExecutados * 100 / totalLotes;
                onProgresso(this, ref porcentagem);
            }
        }
    }
}
