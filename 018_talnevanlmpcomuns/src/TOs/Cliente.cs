using System;

namespace talnevan.lmp.comuns.TOs
{
    /// <summary>
    /// Dados de um terminal que acessou o Constel em determinda data. Usado para controlar as licenças.
    /// </summary>
    public class Cliente
    {
        /// <summary>
        /// Número de serie do terminal
        /// </summary>
        public int Terminal { get; set; }
        /// <summary>
        /// IP do terminal
        /// </summary>
        public String IPDoCliente { get; set; }
        /// <summary>
        /// Data da última comunicação do terminal no servidor do LMP. Co key de controle de licença.
        /// </summary>
        public DateTime DataUltimoAcesso { get; set; }

    }
}
