/*
 * Holds one queued outgoing TCP message: its text, target IP address and OpcodeBalanca value.
 */
using Alnolor.MIT.MobileLib.Enumerates;

namespace MIT_MAN_SRV.Controller
{
    class DadosEnvioMsgTCP
    {
        public string Msg { get; set; }
        public string EnderecoIP { get; set; }
        public OpcodeBalanca OpCode { get; set; }

    }
}
