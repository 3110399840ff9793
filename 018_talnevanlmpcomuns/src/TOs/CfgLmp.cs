using System;

namespace talnevan.lmp.comuns.TOs
{
    /// <summary>
    /// Configurações do LMP2 salvo em arquivo *.cfg dentro do diretorio config. Aplicativo até a versão 2.0.0
    /// </summary>
    public class CfgLmp : Alnolor.Componentes.EBase
    {
        /// <summary>
        /// Informa se deve ficar batendo na fila de feedback do Cloud.
        /// </summary>
        public bool FilaFeedBackAtiva { get; set; } = true;
        /// <summary>
        /// Data de gravação do arquivo. Não usado no programa, campo informativo.
        /// </summary>
        public DateTime Data { get; set; } = DateTime.Now;
    }
}
