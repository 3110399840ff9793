using System;

namespace Alnolor.Componentes
{
    /// <summary>
    ///     Criado para tratar o protocolo ARM do indicador 9091 da Alnolor do Brasil.
    /// </summary>
    public class ProtocoloARM
    {
        #region Declarations

        /// <summary>
        /// msgRawRec keeps the frame as received, from STX through ETX with DLE bytes still
        /// doubled, and is what the checksum covers. msgRec keeps only the data, with the DLE
        /// escaping removed.
        /// </summary>
        private int bytesMsgRec;
        private int bytesMsgRawRec;
        private string OpCodeRecebido;
        private FuncaoMaquinaEstado Maquina;
        private byte[] msgRec = new byte[4096];
        private byte[] msgRawRec = new byte[4096];

        private int FNumBytesOpCode = 1;

        // Declaração dos objetos de evento para poder referenciar as funções que tratam os eventos no programa
        private DadosProntosProtocoloARMEventHandler OnMensagemProtocoloARMValidaEvent;
        private ErroCheckSumEventHandler OnErroCheckSumEvent;
        private string FOpCode;

        #endregion

        #region Get/Set Properties

        /// <summary>
        ///     Define a quantidade de bytes do OPCode quando o tratamento for para o protocolo ARM.
        /// </summary>
        public int NumBytesOpCode
        {
            get { return FNumBytesOpCode; }
            set { FNumBytesOpCode = value; }
        }

        #endregion

        #region Events

        /// <summary>
        ///     Evento que ocorre quando é processado uma mensagem no protocolo ARM válida
        /// </summary>
        public event DadosProntosProtocoloARMEventHandler OnMensagemProtocoloARMValida
        {
            add
            {
                OnMensagemProtocoloARMValidaEvent = (DadosProntosProtocoloARMEventHandler)Delegate.Combine(OnMensagemProtocoloARMValidaEvent, value);
            }
            remove
            {
                OnMensagemProtocoloARMValidaEvent = (DadosProntosProtocoloARMEventHandler)Delegate.Remove(OnMensagemProtocoloARMValidaEvent, value);
            }
        }

        /// <summary>
        ///     Evento que ocorre quando o tratamento do CheckSum protocolo ARM falhar.
        /// </summary>
        public event ErroCheckSumEventHandler OnErroCheckSum
        {
            add { OnErroCheckSumEvent = (ErroCheckSumEventHandler)Delegate.Combine(OnErroCheckSumEvent, value); }
            remove { OnErroCheckSumEvent = (ErroCheckSumEventHandler)Delegate.Remove(OnErroCheckSumEvent, value); }
        }

        #endregion

        #region Construtor e Lógica de Protocolo

        /// <summary>
        ///     Construtor da classe.
        /// </summary>
        public ProtocoloARM()
        {
            // Define a função que será chamada para a primeira máquina de estado
            Maquina = AguardaSTX;
        }

        /// <summary>
        ///     Função que efetivamente chama a máquina de estado
        /// </summary>
        /// <param name="Dados">Dados que derão entrada a máquina de estado</param>
        /// <returns>Quantidade de Bytes tratados</returns>
        public int TrataDados(byte[] Dados)
        {
            // State is kept between calls, so a frame may arrive split across several calls. Every
            // byte is consumed, so the return value always equals Dados.Length.
            var RetVal = 0;
            for (var i = 0; i < Dados.Length; i++)
            {
                Maquina(Dados[i]);
                RetVal++;
            }
            return RetVal;
        }

        /// <summary>
        ///     Definição da função para tratamento dos dados para obter um pacote no protocolo ARM
        /// </summary>
        /// <param name="valDado">Dado de entrada para a máquina de estado</param>
        private void AguardaSTX(byte valDado)
        {
            // Bytes outside a frame are ignored until STX (0x02).
            if (valDado == 0x02)
            {
                OpCodeRecebido = "";
                bytesMsgRec = 0;
                bytesMsgRawRec = 1;
                msgRawRec[0] = 0x02;
                Maquina = AguardaOpcode;
            }
        }

        /// <summary>
        ///     Definição da função para tratamento dos dados para obter um pacote no protocolo ARM
        /// </summary>
        /// <param name="valByte">Dado de entrada para a máquina de estado</param>
        private void AguardaOpcode(byte valByte)
        {
            if (BufferCheio())
            {
                Maquina = AguardaSTX;
                return;
            }
            // Opcode bytes are taken as they are, without DLE handling, so any value counts, 0x02
            // and 0x10 included. Convert.ToChar maps each byte to the char with the same code.
            OpCodeRecebido += Convert.ToChar(valByte);
            if (OpCodeRecebido.Length == NumBytesOpCode)
                Maquina = AguardaDados;
            msgRawRec[bytesMsgRawRec] = valByte;
            bytesMsgRawRec++;
        }

        /// <summary>
        ///     Definição da função para tratamento dos dados para obter um pacote no protocolo ARM
        /// </summary>
        /// <param name="valByte">Dado de entrada para a máquina de estado</param>
        private void AguardaDados(byte valByte)
        {
            if (BufferCheio())
            {
                Maquina = AguardaSTX;
                return;
            }
            msgRawRec[bytesMsgRawRec] = valByte;
            bytesMsgRawRec++;
            // 0x10 is DLE. It is not stored as data itself; together with the next byte it decides
            // between a literal 0x10 and the end of the frame.
            if (valByte == 0x10)
            {
                Maquina = AguardaDLEouETX;
            }
            else
            {
                msgRec[bytesMsgRec] = valByte;
                bytesMsgRec++;
            }
        }

        /// <summary>
        ///     Definição da função para tratamento dos dados para obter um pacote no protocolo ARM
        /// </summary>
        /// <param name="valByte">Dado de entrada para a máquina de estado</param>
        private void AguardaDLEouETX(byte valByte)
        {
            if (BufferCheio())
            {
                Maquina = AguardaSTX;
                return;
            }
            msgRawRec[bytesMsgRawRec] = valByte;
            bytesMsgRawRec++;
            // DLE DLE stores one 0x10, and DLE ETX (0x03) ends the data, with the checksum next.
            // Any other byte after DLE drops the frame without an event.
            if (valByte == 0x10)
            {
                msgRec[bytesMsgRec] = valByte;
                bytesMsgRec++;
                Maquina = AguardaDados;
            }
            else
            {
                if (valByte == 0x03)
                {
                    Maquina = AguardaCKS;
                }
                else
                {
                    Maquina = AguardaSTX;
                }
            }
        }

        /// <summary>
        ///     Definição da função para tratamento dos dados para obter um pacote no protocolo ARM
        /// </summary>
        /// <param name="valByte">Dado de entrada para a máquina de estado</param>
        private void AguardaCKS(byte valByte)
        {
            // All eight bits are compared, over STX through ETX as received.
            var CKSValMSG = FuncoesCalculo.CalculaCheckSum(msgRawRec, bytesMsgRawRec);
            if (CKSValMSG == valByte)
            {
                if (OnMensagemProtocoloARMValidaEvent != null)
                {
                    var dpp = new DadosProtocoloARM();
                    // DadoPronto is the receive buffer itself and is overwritten by later frames.
                    // Only its first QtdBytes bytes belong to this message, so a handler that
                    // keeps the data needs to copy them.
                    dpp.DadoPronto = msgRec;
                    dpp.QtdBytes = bytesMsgRec;
                    dpp.Opcode = OpCodeRecebido;
                    OnMensagemProtocoloARMValidaEvent(this, dpp);
                }
            }
            else
            {
                if (OnErroCheckSumEvent != null)
                {
                    var erroCHeckSum = new ErroCheckSumEventArgs();
                    erroCHeckSum.DadoPronto = msgRec;
                    erroCHeckSum.QtdBytes = bytesMsgRec;
                    erroCHeckSum.Opcode = OpCodeRecebido;
                    OnErroCheckSumEvent(this, erroCHeckSum);
                }
            }
            Maquina = AguardaSTX;
        }

        /// <summary>
        ///     Indica se os buffers de recepção não comportam mais nenhum byte.
        /// </summary>
        /// <returns>Verdadeiro quando algum dos buffers estiver cheio.</returns>
        private bool BufferCheio()
        {
            // Checked before every store, so a frame that would overrun 4096 bytes is dropped
            // silently, with no event.
            return bytesMsgRawRec >= msgRawRec.Length || bytesMsgRec >= msgRec.Length;
        }

        #endregion

        #region Comandos comunicação

        /// <summary>
        ///     Gera uma mensagem a ser enviada no caso do protocolo ARM.
        /// </summary>
        /// <param name="Mensagem">Mensagem a ser geradas os bytes para transmissão.</param>
        /// <param name="Retorno">Retorno para ser atualizado.</param>
        /// <returns>Quantidade de bytes gerada.</returns>
        public int GeraMensagem(byte[] Mensagem, out byte[] Retorno)
        {
            Byte CKSValMSG;
            // Layout built: STX, opcode, data with each 0x10 doubled, DLE ETX, then a checksum
            // over everything before it. Example: opcode "A" with data {0x10, 0x31} gives 02 41 10
            // 10 31 10 03 plus the checksum, 8 bytes. The framed result must fit in 4096 bytes.
            var Buf = new byte[4096];
            var j = 0;
            Buf[j] = 0x02;
            j++;
            // OpCode needs at least NumBytesOpCode characters, and the cast keeps only the low
            // byte of each char.
            for (var i = 0; i < NumBytesOpCode; i++)
            {
                Buf[j] = (byte)OpCode[i];
                j++;
            }
            for (var i = 0; i < Mensagem.Length; i++)
            {
                if (Mensagem[i] == 0x10)
                {
                    Buf[j] = 0x10;
                    j++;
                }
                Buf[j] = Mensagem[i];
                j++;
            }
            Buf[j] = 0x10;
            j++;
            Buf[j] = 0x03;
            j++;
            CKSValMSG = FuncoesCalculo.CalculaCheckSum(Buf, j);
            Buf[j] = CKSValMSG;
            j++;
            // Retorno is the whole 4096-byte buffer; only the first j bytes, the returned count,
            // are the message.
            Retorno = Buf;
            return j;
        }

        /// <summary>
        ///     OpCode utilizado na geração das mensagens do protocolo ARM.
        /// </summary>
        public string OpCode
        {
            get { return FOpCode; }
            set { FOpCode = value; }
        }
    }
    #endregion

}
