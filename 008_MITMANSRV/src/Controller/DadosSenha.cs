using System;

namespace MIT_MAN_SRV.Controller
{
    public class DadosSenha
    {
        public string NomeDepto { get; set; }
        public string DescricaoDisp { get; set; }
        /// <summary>
        /// Name of the department whose ticket is flashing on the display.
        /// </summary>
        public string DeptoPisca { get; set; }                              //Qual depto esta piscando la no display
        public string SenhaPisca { get; set; }
        public string ExibeDepartamento { get; set; }
        public int TempoPiscando { get; set; }
        public int QtdDigitosSenha { get; set; }
        /// <summary>
        /// Code of the device the ticket goes to.
        /// </summary>
        public int CodigoDisp { get; set; }                                 // Codigo do dispositivo destino da senha
        /// <summary>
        /// Shown in place of the current ticket when the current ticket is lower than this one.
        /// </summary>
        public int SenhaAtualDoDisp { get; set; }                           // Se alguem esta aguardando na senha, mostrar esta, caso a senha atual seja menor que ela
        public int DelaySom { get; set; }
        public DateTime DataRequisicao { get; set; }                        // Nova requisição
        public string PrefixoSenha { get; set; }
    }
}
