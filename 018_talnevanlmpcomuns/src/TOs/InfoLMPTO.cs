using System;

namespace talnevan.lmp.comuns.TOs
{
    /// <summary>
    /// Classe com informações do LMP retornadas na tela de status.
    /// </summary>
    public class InfoLMPTO
    {
        /// <summary>
        /// Versão do LMP.
        /// </summary>
        public String Versao { get; set; }
        /// <summary>
        /// Quantidade de memória utilizada por toda a aplicação LMP. Global do sistema operacional, por esse motivo é apresentado na tela de status.
        /// </summary>
        public int MemoriaUtilizadaEmMb { get; set; }
        /// <summary>
        /// Total de processadores na máquina, informada na tela de infos: Total de processadores
        /// </summary>
        public int QtdeProcessadores { get; set; }
        /// <summary>
        /// Identifica se a máquina é 64bits ou não.
        /// </summary>
        public Boolean SO64Bits { get; set; }
        /// <summary>
        /// Versão do sistema operacional.
        /// </summary>
        public String WindowsVersion { get; set; }
        /// <summary>
        /// Nome da máquina que o LMP está rodando.
        /// </summary>
        public String ComputerName { get; set; }
        /// <summary>
        /// Endereços de IP do computador.
        /// </summary>
        public String EnderecosIP { get; set; }
        /// <summary>
        /// "A Processor, 1 MHz"
        /// </summary>
        public String InfoProcessador { get; set; }
        /// <summary>
        /// Memoria total e disponivel
        /// </summary>
        public String InfoComputerMemory { get; set; }
        /// <summary>
        /// Pasta no qual o aplicativo se encontra.
        /// </summary>
        public String PastaAplicativo { get; set; }
    }
}
