using Alnolor.MIT.Comuns.VO;
using System;


namespace MIT_MAN_SRV.Controller
{
    /// <summary>
    /// Store and device records kept together for one connected device, with the time it last
    /// checked in.
    /// </summary>
    public class DadosLoja
    {
        /// <summary>
        /// Classe que possui o dispositivo e a informação da loja na qual o mesmo esta conectado
        /// </summary>
        public DateTime DataUltimoAcessoRegistro { get; set; }
        public PadraoVO Dispositivo;                        // copia na memoria para nao ter q ficar acessando o banco a toda hora
        public LojaVO Loja;                                 // copia na memoria para nao ter q ficar acessando o banco a toda hora
    }
}
