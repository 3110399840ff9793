using System;

namespace Alnolor.Componentes
{
    /// <summary>
    /// PTOL: protocolo de mensagens entre players, balanças, totens, serviço MIT, serviço WCF,
    /// gerenciador e servidor de licenças.
    ///
    /// Quadro (frame):
    ///
    ///   STX | OPCODE | TAMANHO | DADOS | CKS | ETX
    ///
    ///   STX      1 byte  0x02, início do quadro.
    ///   OPCODE   NumBytesOpCode bytes ASCII (ex.: "96" com NumBytesOpCode = 2).
    ///   TAMANHO  4 bytes ASCII hexadecimais (0000..1000): quantidade de bytes da mensagem original
    ///            (antes da criptografia), no máximo Constantes.MaximoBytes (4096).
    ///   DADOS    a mensagem. Sem criptografia: TAMANHO bytes. Com criptografia (ComCriptografia):
    ///            - TipoCriptografia.Cripto32: mensagem cifrada por Criptografia (Emb1406.Emb) com
    ///              Chave; a mensagem recebe de 1 a 8 espaços até múltiplo de 8 e a cifra acrescenta
    ///              um bloco de 8 bytes, então são (TAMANHO + 8 - TAMANHO % 8) + 8 bytes;
    ///            - TipoCriptografia.HCCripto / HCCripto128: cifra de fluxo HCCripto, TAMANHO bytes.
    ///   CKS      1 byte: complemento de dois da soma de OPCODE, TAMANHO e DADOS como transmitidos
    ///            (FuncoesCalculo.CalculaCheckSum).
    ///   ETX      1 byte  0x03, fim do quadro.
    ///
    /// Como o tamanho vai no quadro, os DADOS podem conter qualquer byte (inclusive 0x02/0x03).
    /// Na recepção (TrataDados, byte a byte): quadro com CKS ou ETX errado gera OnErroCheckSum e
    /// não é entregue; quadro válido gera OnMensagemPTOLValida com o opcode e a mensagem
    /// decifrada. Com PossuiDadosBinarios a mensagem entregue tem exatamente TAMANHO bytes; sem
    /// ele (texto) os espaços de preenchimento da criptografia ficam e quem lê usa
    /// ResultadoString, que os retira.
    /// </summary>
    public class PTOL : Protocolo
    {
        private const byte STX = 0x02;
        private const byte ETX = 0x03;
        private const int NumBytesTamanho = 4;

        private int FNumBytesOpCode = 2;
        private string FOpCode;
        private string FChave;
        private bool FComCriptografia;
        private bool FPossuiDadosBinarios;
        private TipoCriptografia FTipoCriptografia = TipoCriptografia.Cripto32;

        private string OpCodeRecebido;
        private string TamanhoRecebido;
        private int TamanhoOriginal;
        private int TamanhoDados;
        private byte CKSRecebido;

        private DadosProntosPTOLEventHandler OnMensagemPTOLValidaEvent;
        private ErroCheckSumEventHandler OnErroCheckSumEvent;

        public PTOL()
        {
            maquina = AguardaSTX;
        }

        #region Propriedades

        public int NumBytesOpCode
        {
            get { return FNumBytesOpCode; }
            set { FNumBytesOpCode = value; }
        }

        public string OpCode
        {
            get { return FOpCode; }
            set { FOpCode = value; }
        }

        public string Chave
        {
            get { return FChave; }
            set { FChave = value; }
        }

        public bool ComCriptografia
        {
            get { return FComCriptografia; }
            set { FComCriptografia = value; }
        }

        public bool PossuiDadosBinarios
        {
            get { return FPossuiDadosBinarios; }
            set { FPossuiDadosBinarios = value; }
        }

        public TipoCriptografia TipoCriptografia
        {
            get { return FTipoCriptografia; }
            set { FTipoCriptografia = value; }
        }

        #endregion

        #region Eventos

        /// <summary>
        /// Ocorre quando chega um quadro PTOL com checksum válido
        /// </summary>
        public event DadosProntosPTOLEventHandler OnMensagemPTOLValida
        {
            add { OnMensagemPTOLValidaEvent = (DadosProntosPTOLEventHandler)Delegate.Combine(OnMensagemPTOLValidaEvent, value); }
            remove { OnMensagemPTOLValidaEvent = (DadosProntosPTOLEventHandler)Delegate.Remove(OnMensagemPTOLValidaEvent, value); }
        }

        /// <summary>
        /// Ocorre quando chega um quadro PTOL com checksum (ou fim de quadro) inválido
        /// </summary>
        public event ErroCheckSumEventHandler OnErroCheckSum
        {
            add { OnErroCheckSumEvent = (ErroCheckSumEventHandler)Delegate.Combine(OnErroCheckSumEvent, value); }
            remove { OnErroCheckSumEvent = (ErroCheckSumEventHandler)Delegate.Remove(OnErroCheckSumEvent, value); }
        }

        #endregion

        #region Geração

        /// <summary>
        /// Monta o quadro PTOL de Mensagem com OpCode; Retorno recebe o quadro e o retorno é a
        /// quantidade de bytes do quadro.
        /// </summary>
        public override int GeraMensagem(byte[] Mensagem, out byte[] Retorno)
        {
            if (Mensagem == null)
                Mensagem = new byte[0];
            if (Mensagem.Length > Constantes.MaximoBytes)
                throw new ArgumentException("Mensagem PTOL maior que " + Constantes.MaximoBytes + " bytes");

            byte[] dados = Cifra(Mensagem);
            Retorno = new byte[1 + NumBytesOpCode + NumBytesTamanho + dados.Length + 2];
            int j = 0;
            Retorno[j++] = STX;
            for (int i = 0; i < NumBytesOpCode; i++)
                Retorno[j++] = (byte)OpCode[i];
            foreach (char c in Mensagem.Length.ToString("X4"))
                Retorno[j++] = (byte)c;
            Array.Copy(dados, 0, Retorno, j, dados.Length);
            j += dados.Length;
            byte[] corpo = new byte[j - 1];
            Array.Copy(Retorno, 1, corpo, 0, corpo.Length);
            Retorno[j++] = FuncoesCalculo.CalculaCheckSum(corpo, corpo.Length);
            Retorno[j++] = ETX;
            return j;
        }

        private byte[] Cifra(byte[] Mensagem)
        {
            if (!ComCriptografia)
                return Mensagem;
            if (TipoCriptografia == TipoCriptografia.Cripto32)
            {
                Criptografia cripto = new Criptografia();
                cripto.Chave = Chave;
                cripto.DadoOperacao = Mensagem;
                if (!cripto.Criptografa())
                    throw new InvalidOperationException("Falha na criptografia da mensagem PTOL");
                return cripto.ResultadoOperacao;
            }
            HCCripto hc = new HCCripto();
            hc.Tabela128 = (TipoCriptografia == TipoCriptografia.HCCripto128);
            hc.IniciaCriptografia();
            hc.CriptografaAdicionaBuffer(Mensagem, Mensagem.Length);
            byte[] saida;
            hc.FinalizaCriptografia(out saida);
            return Mensagem.Length == 0 ? new byte[0] : saida;
        }

        private byte[] Decifra(byte[] Dados, int TamanhoMensagem)
        {
            if (!ComCriptografia)
                return Dados;
            if (TipoCriptografia == TipoCriptografia.Cripto32)
            {
                Criptografia cripto = new Criptografia();
                cripto.Chave = Chave;
                cripto.DadoOperacao = Dados;
                if (!cripto.Descriptografa())
                    return null;
                if (!PossuiDadosBinarios)
                    return cripto.ResultadoOperacao;
                byte[] exato = new byte[TamanhoMensagem];
                Array.Copy(cripto.ResultadoOperacao, exato, TamanhoMensagem);
                return exato;
            }
            HCCripto hc = new HCCripto();
            hc.Tabela128 = (TipoCriptografia == TipoCriptografia.HCCripto128);
            hc.IniciaDescriptografia();
            hc.DescriptografaAdicionaBuffer(Dados, Dados.Length);
            byte[] saida;
            hc.FinalizaDescriptografia(out saida);
            return Dados.Length == 0 ? new byte[0] : saida;
        }

        private int TamanhoTransmitido(int TamanhoMensagem)
        {
            if (ComCriptografia && TipoCriptografia == TipoCriptografia.Cripto32)
                return TamanhoMensagem + Constantes.DivisorCriptografia - (TamanhoMensagem % Constantes.DivisorCriptografia) + Constantes.DivisorCriptografia;
            return TamanhoMensagem;
        }

        #endregion

        #region Máquina de estado

        private void AguardaSTX(byte valByte)
        {
            if (valByte == STX)
            {
                OpCodeRecebido = "";
                TamanhoRecebido = "";
                bytesMsgRec = 0;
                maquina = (NumBytesOpCode > 0) ? (FuncaoMaquinaEstado)AguardaOpCode : AguardaTamanho;
            }
        }

        private void AguardaOpCode(byte valByte)
        {
            OpCodeRecebido += (char)valByte;
            if (OpCodeRecebido.Length >= NumBytesOpCode)
                maquina = AguardaTamanho;
        }

        private void AguardaTamanho(byte valByte)
        {
            TamanhoRecebido += (char)valByte;
            if (TamanhoRecebido.Length < NumBytesTamanho)
                return;
            int tamanho;
            if (!int.TryParse(TamanhoRecebido, System.Globalization.NumberStyles.AllowHexSpecifier, null, out tamanho) || tamanho > Constantes.MaximoBytes)
            {
                GeraErroCheckSum(null);
                return;
            }
            TamanhoOriginal = tamanho;
            TamanhoDados = TamanhoTransmitido(tamanho);
            if (TamanhoDados > msgRec.Length)
                msgRec = new byte[TamanhoDados];
            maquina = (TamanhoDados > 0) ? (FuncaoMaquinaEstado)AguardaDados : AguardaCKS;
        }

        private void AguardaDados(byte valByte)
        {
            msgRec[bytesMsgRec++] = valByte;
            if (bytesMsgRec >= TamanhoDados)
                maquina = AguardaCKS;
        }

        private void AguardaCKS(byte valByte)
        {
            CKSRecebido = valByte;
            maquina = AguardaETX;
        }

        private void AguardaETX(byte valByte)
        {
            maquina = AguardaSTX;
            byte[] corpo = new byte[NumBytesOpCode + NumBytesTamanho + bytesMsgRec];
            int j = 0;
            foreach (char c in OpCodeRecebido)
                corpo[j++] = (byte)c;
            foreach (char c in TamanhoRecebido)
                corpo[j++] = (byte)c;
            Array.Copy(msgRec, 0, corpo, j, bytesMsgRec);
            byte[] dados = new byte[bytesMsgRec];
            Array.Copy(msgRec, dados, bytesMsgRec);

            if (valByte != ETX || FuncoesCalculo.CalculaCheckSum(corpo, corpo.Length) != CKSRecebido)
            {
                GeraErroCheckSum(dados);
                return;
            }

            byte[] mensagem = Decifra(dados, TamanhoOriginal);
            if (mensagem == null)
            {
                GeraErroCheckSum(dados);
                return;
            }

            if (OnMensagemPTOLValidaEvent != null)
            {
                DadosProntosPTOLEventArgs dpp = new DadosProntosPTOLEventArgs();
                dpp.DadoPronto = mensagem;
                dpp.QtdBytes = mensagem.Length;
                dpp.Opcode = OpCodeRecebido;
                dpp.EnderecoRemetente = Remetente;
                dpp.HandleRemetente = HandleRemetente;
                OnMensagemPTOLValidaEvent(this, dpp);
            }
        }

        private void GeraErroCheckSum(byte[] dados)
        {
            maquina = AguardaSTX;
            if (OnErroCheckSumEvent != null)
            {
                ErroCheckSumEventArgs erro = new ErroCheckSumEventArgs();
                erro.EnderecoRemetente = Remetente;
                erro.DadoPronto = dados;
                erro.QtdBytes = (dados == null) ? 0 : dados.Length;
                erro.Opcode = OpCodeRecebido;
                OnErroCheckSumEvent(this, erro);
            }
        }

        #endregion
    }
}
