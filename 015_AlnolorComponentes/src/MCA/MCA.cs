/*
 * Drives a device reached over an Ethernet server link. Each outgoing request is built as a
 * version character, a sequence character and a payload, and is sent with a one-letter opcode
 * after the shared PTOL object is installed as ProtocoloComunicacao. Incoming bytes flow from the
 * base class's data event into that same PTOL, which passes valid messages back to have two
 * leading bytes stripped and to be dispatched by opcode. Each inbound opcode is parsed at fixed
 * byte offsets into an Info property, and then its event is raised; checksum, length and parse
 * failures raise OnErroProtocolo. Abre authenticates and sends the clock, and EnviaRelogio and
 * EnviaConfiguracao block, pumping Windows Forms messages, until confirmaRetorno flags a reply or
 * 30 seconds pass.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.Timers;
using Alnolor.Componentes.Utils;
using Alnolor.Componentes.MCA;
using System.Net.Sockets;
using Microsoft.Win32;

namespace Alnolor.Componentes.MCA
{
    /// <summary>
    /// Classe MCA
    /// </summary>
    public class MCA : Periferico
    {

        #region atributos_privados

        /// <summary>
        /// Created on first use by ProtoAtualMCA and then reused for both sending and receiving, so
        /// its event subscriptions and settings persist across messages.
        /// </summary>
        PTOL protocolo;
        /// <summary>
        /// Created lazily by ObtemMensagemAutenticacao and kept so that later authentications
        /// continue the same random sequence.
        /// </summary>
        Random random;
        private TipoCriptografia _TipoCriptografia;
        /// <summary>
        /// Set to false before the configuration wait starts and set to true by confirmaRetorno
        /// when a reply names operation 'C'; it ends the loop in EnviaConfiguracao.
        /// </summary>
        private bool OcorreuRetornoConfiguracao;
        /// <summary>
        /// The clock counterpart of the flag above: EnviaRelogio resets it, and confirmaRetorno
        /// sets it when a reply names operation 'R'.
        /// </summary>
        private bool OcorreuRetornoRelogio;
        /// <summary>
        /// True only when the confirming reply came with opcode "S"; EnviaConfiguracao returns this
        /// value.
        /// </summary>
        private bool RetornoConfiguracao;
        private bool RetornoRelogio;
        private string _InfoSinoticoTexto;
        private InfoSinotico _InfoSinotico;
        private InfoIdentificacaoVeiculo _InfoIdentificacaoVeiculo;
        /// <summary>
        /// Placed as the first character of every frame built by EnviaMensagemMCA.
        /// </summary>
        private char _VersaoProtocolo = '1';
        /// <summary>
        /// Remembers the last value sent for the test-mode position, so that later test commands
        /// can repeat it at position 0; it starts as '0'.
        /// </summary>
        private char ValorModoTeste = '0';

        #endregion

        #region encapsulamento

        public TipoCriptografia TipoCriptografia
        {
            get { return _TipoCriptografia; }
            set { _TipoCriptografia = value; }
        }

        public char VersaoProtocolo
        {
            get
            {
                return _VersaoProtocolo;
            }
            set
            {
                _VersaoProtocolo = value;
            }
        }
        #endregion


        /// <summary>
        /// The device is contacted only if the base class opens the link. The return value reflects
        /// only that opening step; it stays true even when the clock confirmation never arrives
        /// within the wait.
        /// </summary>
        public override bool Abre()
        {
            bool retorno = false;
            if (base.Abre())
            {
                // Authentication is sent before the clock, so the clock message is the second
                // frame on a new connection.
                string MensagemAutenticacao = ObtemMensagemAutenticacao();
                EnviaMensagemMCA("A", MensagemAutenticacao);
                EnviaRelogio();
                retorno = true;
            }
            return retorno;
        }

        /// <summary>
        /// Sends the current clock and blocks the caller for up to 30000 ms. The loop calls
        /// Application.DoEvents so the UI thread keeps handling messages, which lets replies be
        /// processed while it waits.
        /// </summary>
        private void EnviaRelogio()
        {
            string Relogio = ObtemRelogioMCA();
            DateTime TempoInicial = DateTime.Now;
            // The flag is cleared before sending, so that a confirmation left over from an earlier
            // exchange cannot end this wait early.
            OcorreuRetornoRelogio = false;
            EnviaMensagemMCA("R", Relogio);
            TimeSpan t;
            do
            {
                t = DateTime.Now.Subtract(TempoInicial);
                Application.DoEvents();
            } while (!OcorreuRetornoRelogio && (t.TotalMilliseconds < 30000));
        }

        /// <summary>
        /// Produces 12 digits: two each for day, month, year, hour, minute and second, taken from
        /// local time.
        /// </summary>
        public string ObtemRelogioMCA()
        {
            return System.DateTime.Now.ToString("ddMMyyHHmmss");
        }

        /// <summary>
        /// Builds a token whose variant depends on the parity of a random byte. On even parity it
        /// starts with "A" and puts each fixed character before a random character; on odd parity
        /// it starts with "B" and puts each random character first. With the fixed texts of 19 and
        /// 21 characters, the results are 39 and 43 characters long.
        /// </summary>
        private string ObtemMensagemAutenticacao()
        {
            if (random == null)
                random = new Random();
            byte valorInicial = (byte)random.Next();
            string retorno = string.Empty;
            if ((valorInicial % 2) == 0)
            {
                retorno = "A";
                string ValorFixo = "QUEM INVENTOU ISSO?";
                for (int i = 0; i < ValorFixo.Length; i++)
                {
                    // Next(0, 255) excludes its upper bound, so each filler character falls in 0
                    // to 254.
                    char ValorAleatorio = (char)(byte)random.Next(0, 255);
                    retorno += ValorFixo[i].ToString() + ValorAleatorio.ToString();
                }
            }
            else
            {
                retorno = "B";
                string ValorFixo = "SO O DESENVOLVIMENTO!";
                for (int i = 0; i < ValorFixo.Length; i++)
                {
                    char ValorAleatorio = (char)(byte)random.Next(0, 255);
                    retorno += ValorAleatorio.ToString() + ValorFixo[i].ToString();
                }
            }
            return retorno;
        }

        #region Informacoes_obtidas_por_Evento_na_MCA
        public string InfoSinoticoTexto
        {
            get
            {
                return _InfoSinoticoTexto;
            }
            set
            {
                _InfoSinoticoTexto = value;
            }
        }

        public InfoSinotico InfoSinotico
        {
            get
            {
                return _InfoSinotico;
            }
            set
            {
                _InfoSinotico = value;
            }
        }

        public InfoIdentificacaoVeiculo InfoIdentificacaoVeiculo
        {
            get
            {
                return _InfoIdentificacaoVeiculo;
            }
            set
            {
                _InfoIdentificacaoVeiculo = value;
            }
        }


        #endregion

        /// <summary>
        /// The transport is fixed before the handler is attached, so every chunk the base class
        /// receives is routed to NaChegadaDadosPeriferico and then into the PTOL parser.
        /// </summary>
        public MCA()
        { 
            //Forca Ethernet Server por que na MCA so se comunica via Ethernet
            this.MeioComunicacao = Alnolor.Componentes.MeioComunicacao.EthernetServer;
            //Declara evento para o meio de comunicao Ethernet
            AssociaFuncaoAoEventoOnDadosProntos(new Alnolor.Componentes.DadosProtocoloEventHandler(NaChegadaDadosPeriferico));
        }



        /// <summary>
        /// Reapplies all settings on every call, so changes to TipoCriptografia or IP take effect
        /// on the next send or receive. Each handler is removed and then added again; removing a
        /// delegate that is not subscribed does nothing, so each handler stays attached exactly
        /// once no matter how many times this runs.
        /// </summary>
        private PTOL ProtoAtualMCA()
        {
            if (protocolo == null)
                protocolo = new PTOL();

            protocolo.ComCriptografia = true;
            protocolo.TipoCriptografia = this.TipoCriptografia;
            protocolo.NumBytesOpCode = 1;
            //Todas as mensagens do MCA tem dados em Binario, forca isso
            protocolo.PossuiDadosBinarios = true;

            protocolo.Chave = "GUAR";
            protocolo.Remetente = this.IP;
            protocolo.OnErroCheckSum -= new ErroCheckSumEventHandler(NaChegadaErroCheckSum);
            protocolo.OnErroCheckSum += new ErroCheckSumEventHandler(NaChegadaErroCheckSum);
            protocolo.OnMensagemPTOLValida -= new DadosProntosPTOLEventHandler(NaChegadaDadosMCA);
            protocolo.OnMensagemPTOLValida += new DadosProntosPTOLEventHandler(NaChegadaDadosMCA);

            return protocolo;
        }

        private void NaChegadaDadosPeriferico(object sender, DadosProtocoloEventArgs e)
        {
            // Every received chunk goes to the same PTOL instance, which may build up a message
            // over several chunks before raising OnMensagemPTOLValida.
            ProtoAtualMCA().TrataDados(e.Dado);
        }

        private void NaChegadaErroCheckSum(object sender, ErroCheckSumEventArgs e)
        {
            geraEventoErroProtocolo();
        }

        #region evtsMCA
        /// <summary>
        /// Evento disparado quando chega um dado de sinótico
        /// </summary>
        public event EventHandler OnDadoSinotico;
        /// <summary>
        /// Evento chamado quando um pedido de identificação chega
        /// </summary>
        public event EventHandler OnPedidoIdentificacao;
        /// <summary>
        /// Evento criado especificamente para o Monitor de Cometa, pois, o Monitor precisa saber que houve um problema nos dados que chegaram do Cometa
        /// </summary>
        public event Alnolor.Componentes.MCA.ErroProtocoloEventHandler OnErroProtocolo;

        public event EventHandler OnPesagemRealizada;

        public event EventHandler OnAcessoRealizado;

        public event EventHandler OnMensagemLog;

        public event EventHandler OnPedidoMensagem;
        #endregion

        #region processaRetPFMCA

        /// <summary>
        /// Reads byte index 1 of the stripped payload as the letter of the operation being
        /// confirmed. Any letter other than 'C' or 'R' is ignored, and payloads shorter than 2
        /// bytes raise the protocol error instead. Example: with opcode "F" and payload byte 1
        /// equal to 'C', OcorreuRetornoConfiguracao becomes true and RetornoConfiguracao becomes
        /// false.
        /// </summary>
        private void confirmaRetorno(string Retorno, byte[] DadoRetorno, string Remetente)
        {
            if (DadoRetorno == null || DadoRetorno.Length < 2)
            {
                geraEventoErroProtocolo();
                return;
            }
            byte byteConfirmacao = DadoRetorno[1];
            string operacaoRetornada = ((char)byteConfirmacao).ToString();

            if (operacaoRetornada == "C")
            {
                OcorreuRetornoConfiguracao = true;
                this.RetornoConfiguracao = (Retorno == "S");
            }

            if (operacaoRetornada == "R")
            {
                OcorreuRetornoRelogio = true;
                this.RetornoRelogio = (Retorno == "S");
            }

        }

        /// <summary>
        /// Função que será chamada quando chegar Mensagem completa do protocolo Ptol.
        /// </summary>
        /// <param Opcode="Operacao"></param>
        /// <param DadoPronto="mensagem"></param>
        private void trataProtocoloMCA(Alnolor.Componentes.DadosProntosPTOLEventArgs e)
        {
            // Unlisted opcodes fall through without raising any event or error.
            switch (e.Opcode)
            {

                case "T":
                    geraEventoSinotico(e.DadoPronto, e.EnderecoRemetente);
                    break;
                case "V":
                    geraEventoIdentificacaoVeiculo(e.DadoPronto, e.EnderecoRemetente);
                    break;
                case "S":
                case "F":
                    confirmaRetorno(e.Opcode, e.DadoPronto, e.EnderecoRemetente);
                    break;
                case "M":
                    geraEventoPedidoMensagem(e.DadoPronto, e.EnderecoRemetente);
                    break;
                case "P":
                    geraEventoPesagemRealizada(e.DadoPronto, e.EnderecoRemetente);
                    break;
                case "Q":
                    geraEventoAcessoRealizado(e.DadoPronto, e.EnderecoRemetente);
                    break;
                case "L":
                    geraEventoMensagemLog(e.DadoPronto, e.EnderecoRemetente);
                    break;
            }

        }

        /// <summary>
        /// Rejects a message that is missing, shorter than 2 bytes, or whose QtdBytes exceeds the
        /// buffer, before it indexes the buffer. Otherwise it copies bytes 2 through QtdBytes-1
        /// into a new array. For example, QtdBytes 10 gives an 8-byte DadoPronto holding source
        /// bytes 2 to 9.
        /// </summary>
        private void NaChegadaDadosMCA(object sender, DadosProntosPTOLEventArgs e)
        {
            if (e.DadoPronto == null || e.QtdBytes < 2 || e.QtdBytes > e.DadoPronto.Length)
            {
                geraEventoErroProtocolo();
                return;
            }

            DadosProntosPTOLEventArgs paraPasso = new DadosProntosPTOLEventArgs();
            paraPasso.Opcode = e.Opcode;
            paraPasso.EnderecoRemetente = e.EnderecoRemetente;

            //Obtem so a mensagem, ignorando o opcode e no final do frame
            paraPasso.QtdBytes = e.QtdBytes - 2;
            paraPasso.DadoPronto = new byte[e.QtdBytes - 2];

            for (int i = 2; i < paraPasso.DadoPronto.Length + 2; i++)
                paraPasso.DadoPronto[i - 2] = e.DadoPronto[i];
            trataProtocoloMCA(paraPasso);
        }



        #endregion


        #region Métodos MCA

        /// <summary>
        /// Envia Mensagem para a MCA
        /// </summary>
        /// <param Opcode="opCode">Opcode da Mensagem</param>
        /// <param Mensagem="Mensagem">Mensagem para ser enviada</param>
        /// <returns>True se a mensagem foi enviada com sucesso</returns>

        public bool EnviaMensagemMCA(string opCode, string Mensagem)
        {
            // Installing the PTOL as ProtocoloComunicacao before setting OpCode ensures that the
            // base send path frames this payload with the chosen opcode.
            ProtocoloComunicacao = ProtoAtualMCA();
            ProtoAtualMCA().OpCode = opCode;

            string MensagemAEnviar = VersaoProtocolo.ToString();
            // The sequence value is written as a single character; for example, Sequencial 65
            // produces 'A', so the frame becomes the version character, then 'A', then Mensagem.
            MensagemAEnviar += ((char)Sequencial).ToString();
            MensagemAEnviar += Mensagem;

            // Incremented only after the frame text is built, so each message carries the value
            // the counter held before it was sent.
            Sequencial++; //Incrementa O Sequencial a cada mensagem enviada

            return EnviaMensagemPeriferico(MensagemAEnviar.ToCharArray());
        }

        /// <summary>
        /// Builds a 71-character payload: one character for the side enum, then Carreta, Veiculo
        /// and Ticket right-aligned in widths of 20, 20 and 30. PadLeft only pads and never
        /// truncates, so a longer value widens its field and moves the fields after it.
        /// </summary>
        public void SolicitaPesagem(LadoRetorno lado, string Carreta, string Veiculo, string Ticket)
        {
            string Mensagem = ((char)(int)lado).ToString();
            Mensagem += Carreta.PadLeft(20, ' ');
            Mensagem += Veiculo.PadLeft(20, ' ');
            Mensagem += Ticket.PadLeft(30, ' ');
            EnviaMensagemMCA("O", Mensagem);
        }

        /// <summary>
        /// Uses the same 20/20/30 layout as SolicitaPesagem, but with no side character, for 70
        /// characters in total; the inbound "Q" handler reads the same widths.
        /// </summary>
        public void SolicitaAcesso(string Carreta, string Veiculo, string Ticket)
        {
            string Mensagem = Carreta.PadLeft(20, ' ');
            Mensagem += Veiculo.PadLeft(20, ' ');
            Mensagem += Ticket.PadLeft(30, ' ');
            EnviaMensagemMCA("N", Mensagem);
        }

        /// <summary>
        /// The shorter overload waits for the vehicle to exit ('A'), whereas the shorter
        /// RespondeFalhaMCA overload releases at once ('N').
        /// </summary>
        public void RespondeSucessoMCA(OperacaoRetorno retorno, LadoRetorno lado)
        {
            RespondeSucessoMCA(retorno, lado, true);
        }

        /// <summary>
        /// Payload of 4 characters: 'G', the result enum as a character, the side enum as a
        /// character, and 'A' or 'N'. Only the opcode ("S" here, "F" in RespondeFalhaMCA) tells
        /// success apart from failure, and confirmaRetorno reads the same letters back from the
        /// device's replies.
        /// </summary>
        public void RespondeSucessoMCA(OperacaoRetorno retorno, LadoRetorno lado, bool aguardaSaida)
        {
            string Mensagem = (((char)'G').ToString()); //pedido concluido com sucesso
            Mensagem += ((char)(int)retorno).ToString();
            Mensagem += ((char)(int)lado).ToString();
            if (aguardaSaida)
                Mensagem += ((char)'A'); //aguarda a saida
            else
                Mensagem += ((char)'N'); //libera o semaforo na hora

            EnviaMensagemMCA("S", Mensagem);
        }

        public void RespondeFalhaMCA(OperacaoRetorno retorno, LadoRetorno lado)
        {
            RespondeFalhaMCA(retorno, lado, false);
        }

        public void RespondeFalhaMCA(OperacaoRetorno retorno, LadoRetorno lado, bool aguardaSaida)
        {
            string Mensagem = (((char)'G').ToString());
            Mensagem += ((char)(int)retorno).ToString();
            Mensagem += ((char)(int)lado).ToString();
            if (aguardaSaida)
                Mensagem += ((char)'A'); //aguarda a saida
            else
                Mensagem += ((char)'N'); //libera o semaforo na hora

            EnviaMensagemMCA("F", Mensagem);
        }

        /// <summary>
        /// Builds a display frame: the side character, Msg padded with NUL characters to 40, one
        /// extra NUL, Tempo as at least three digits, then Acao. For example, Tempo "7" becomes
        /// "007". A non-numeric Tempo makes Convert.ToInt32 throw before anything is sent. The "M"
        /// handler reads this same layout at offsets 1, 42 and 45.
        /// </summary>
        public void EscreveDisplay(LadoRetorno Display, string Msg, string Tempo, string Acao)
        {
            string Mensagem = ((char)(int)Display).ToString();
            Mensagem += Msg.PadRight(40, (char)0);
            Mensagem += ((char)0); //Fim da string destinada para Finalizar como NULL
            Mensagem += string.Format("{0:000}", Convert.ToInt32(Tempo));
            Mensagem += Acao;
            EnviaMensagemMCA("D", Mensagem);
        }


        public void ImprimeEtiqueta(string DadosImpressao)
        {
            EnviaMensagemMCA("I", DadosImpressao);
        }


        #endregion

        #region geracaoEvtMCA


        /// <summary>
        /// Expects at least 222 bytes. Bytes 0–23 hold three 8-character weights; 24–34 hold
        /// one-character states; 35–74 and 76–115 hold the two displays; 117–149 hold printer, last
        /// event, version, configuration control and flags; 150–219 hold plates and ticket; 220–221
        /// hold sensor-fault flags.
        /// </summary>
        private void geraEventoSinotico(byte[] DadoSinotico, string Remetente)
        {
            try
            {
                // Direct indexing up to byte 221 throws on a shorter payload. Fields assigned
                // before that throw keep their new values, but OnDadoSinotico is not raised.
                _InfoSinoticoTexto = obtemTexto(DadoSinotico, 0, 222);

                _InfoSinotico.Bruto = Convert.ToSingle(UtilsC.obtemPesoSinotico(obtemTexto(DadoSinotico, 0, 8, true)));
                _InfoSinotico.Tara = Convert.ToSingle(UtilsC.obtemPesoSinotico(obtemTexto(DadoSinotico, 8, 8, true)));
                _InfoSinotico.Liquido = Convert.ToSingle(UtilsC.obtemPesoSinotico(obtemTexto(DadoSinotico, 16, 8, true)));
                // Each state is stored as the byte minus ASCII.Zero. The cast to the enum does not
                // check the result, so a value with no matching enum member is stored as it is.
                _InfoSinotico.Balanca = (EstadoBalanca)(DadoSinotico[24] - (byte)(ASCII.Zero));
                _InfoSinotico.SensorCabeceira = (EstadoSensorPosicionamento)(DadoSinotico[25] - (byte)(ASCII.Zero));
                _InfoSinotico.SensorLateral = (EstadoSensorPosicionamento)(DadoSinotico[26] - (byte)(ASCII.Zero));
                _InfoSinotico.CancelaA = (EstadoCancela)(DadoSinotico[27] - (byte)(ASCII.Zero));
                _InfoSinotico.CancelaB = (EstadoCancela)(DadoSinotico[28] - (byte)(ASCII.Zero));
                _InfoSinotico.SemaforoInternoA = (EstadoSemaforo)(DadoSinotico[29] - (byte)(ASCII.Zero));
                _InfoSinotico.SemaforoInternoB = (EstadoSemaforo)(DadoSinotico[30] - (byte)(ASCII.Zero));
                _InfoSinotico.SemaforoExternoA = (EstadoSemaforo)(DadoSinotico[31] - (byte)(ASCII.Zero));
                _InfoSinotico.SemaforoExternoB = (EstadoSemaforo)(DadoSinotico[32] - (byte)(ASCII.Zero));
                _InfoSinotico.PainelA = (EstadoLampadaPainelLeitor)(DadoSinotico[33] - (byte)(ASCII.Zero));
                _InfoSinotico.PainelB = (EstadoLampadaPainelLeitor)(DadoSinotico[34] - (byte)(ASCII.Zero));
                _InfoSinotico.MensagemDisplayA = obtemTexto(DadoSinotico, 35, 40, false);
                _InfoSinotico.MensagemDisplayB = obtemTexto(DadoSinotico, 76, 40, false);
                _InfoSinotico.Impressor = (EstadoImpressor)(DadoSinotico[117] - (byte)(ASCII.Zero));
                _InfoSinotico.UltimoEventoOcorrido = obtemTexto(DadoSinotico, 118, 2);
                _InfoSinotico.Versao = obtemTexto(DadoSinotico, 120, 6, false);
                _InfoSinotico.NumeroControleConfiguracao = obtemTexto(DadoSinotico, 126, 20, false);
                // Convert.ToBoolean on an int returns true for any nonzero difference, not only
                // for a difference of 1.
                _InfoSinotico.TimeoutSensoresExcedido = Convert.ToBoolean(DadoSinotico[146] - (byte)(ASCII.Zero));
                _InfoSinotico.PesoProntoParaPesar = Convert.ToBoolean(DadoSinotico[147] - (byte)(ASCII.Zero));
                _InfoSinotico.ModoTeste = Convert.ToBoolean(DadoSinotico[148] - (byte)(ASCII.Zero));
                _InfoSinotico.VeiculoIdentificado = (EstadoVeiculoIdentificado)(DadoSinotico[149] - (byte)(ASCII.Zero));
                _InfoSinotico.PlacaCarreta = obtemTexto(DadoSinotico, 150, 20);
                _InfoSinotico.PlacaVeiculo = obtemTexto(DadoSinotico, 170, 20);
                _InfoSinotico.SequencialTicket = obtemTexto(DadoSinotico, 190, 30);
                _InfoSinotico.PossivelFalhaSensorTransversal = Convert.ToBoolean(DadoSinotico[220]-(byte)(ASCII.Zero));
                _InfoSinotico.PossivelFalhaSensorLongitudinal = Convert.ToBoolean(DadoSinotico[221] - (byte)(ASCII.Zero));

                _InfoSinotico.Remetente = Remetente;

                if (OnDadoSinotico != null)
                    OnDadoSinotico(this, new EventArgs());
            }
            catch
            {
                geraEventoErroProtocolo();
            }
        }

        /// <summary>
        /// Byte 0 is cast directly to LadoRetorno without subtracting ASCII.Zero, unlike the
        /// sinotico states; bytes 1–50 hold the code that was read.
        /// </summary>
        private void geraEventoIdentificacaoVeiculo(byte[] DadoPedidoIdentificacao, string Remetente)
        {
            try
            {
                _InfoIdentificacaoVeiculo.LadoEquipamento = (LadoRetorno) DadoPedidoIdentificacao[0];
                _InfoIdentificacaoVeiculo.CodigoLido = obtemTexto(DadoPedidoIdentificacao, 1, 50, false);
            }
            catch
            {
                geraEventoErroProtocolo();
                return;
            }
            // Remetente is assigned and the event raised only after the parse succeeds; a failure
            // leaves the previous identification unchanged except for fields written before the
            // throw.
            _InfoIdentificacaoVeiculo.Remetente = Remetente;
            if (OnPedidoIdentificacao != null)
                OnPedidoIdentificacao(this, new EventArgs());
        }

        /// <summary>
        /// Byte 41 is skipped because it holds the NUL that ends the 40-character message, as in
        /// the frame built by EscreveDisplay.
        /// </summary>
        private void geraEventoPedidoMensagem(byte[] DadoPedidoMensagem, string Remetente)
        {
            try
            {
                _InfoPedidoMensagem.Display = (LadoRetorno)DadoPedidoMensagem[0];
                _InfoPedidoMensagem.Mensagem = obtemTexto(DadoPedidoMensagem, 1, 40, false);
                _InfoPedidoMensagem.TempoApresentacao = obtemTexto(DadoPedidoMensagem, 42, 3,true);
                _InfoPedidoMensagem.AcaoPosMensagem = ((char)DadoPedidoMensagem[45]).ToString();
            }
            catch
            {
                geraEventoErroProtocolo();
                return;
            }
            _InfoPedidoMensagem.Remetente = Remetente;
            if (OnPedidoMensagem != null)
                OnPedidoMensagem(this, new EventArgs());

        }

        private void geraEventoPesagemRealizada(byte[] DadoPesagem, string Remetente)
        {
            try
            {
                _InfoPesagemRealizada.PlacaCarreta = obtemTexto(DadoPesagem, 0, 20, false);
                _InfoPesagemRealizada.PlacaVeiculo = obtemTexto(DadoPesagem, 20, 20, false);
                _InfoPesagemRealizada.PesoColetado = Convert.ToDouble(obtemTexto(DadoPesagem, 40, 8,true));
                _InfoPesagemRealizada.TaraColetada = Convert.ToDouble(obtemTexto(DadoPesagem, 48, 8, true));
                _InfoPesagemRealizada.TicketRecebido = obtemTexto(DadoPesagem, 56, 30, false);
            }
            catch
            {
                geraEventoErroProtocolo();
                return;
            }
            _InfoPesagemRealizada.Remetente = Remetente;

            if (OnPesagemRealizada != null)
                OnPesagemRealizada(this, new EventArgs());
        }

        private void geraEventoAcessoRealizado(byte[] DadoAcesso, string Remetente)
        {
            try
            {
                _InfoAcessoRealizado.PlacaCarreta = obtemTexto(DadoAcesso, 0, 20, false);
                _InfoAcessoRealizado.PlacaVeiculo = obtemTexto(DadoAcesso, 20, 20, false);
                _InfoAcessoRealizado.TicketRecebido = obtemTexto(DadoAcesso, 40, 30, false);
            }
            catch
            {
                geraEventoErroProtocolo();
                return;
            }
            _InfoAcessoRealizado.Remetente = Remetente;
            if (OnAcessoRealizado != null)
                OnAcessoRealizado(this, new EventArgs());
        }

        /// <summary>
        /// Remetente is assigned before the try block, so it changes even when parsing then fails.
        /// Bytes 0–1 must form an integer category, and the message is read from byte 2 for 100
        /// bytes.
        /// </summary>
        private void geraEventoMensagemLog(byte[] DadoLog, string Remetente)
        {
            _InfoLog.Remetente = Remetente;
            try
            {
                _InfoLog.Categoria = Convert.ToInt32(obtemTexto(DadoLog, 0, 2));
                _InfoLog.Mensagem = obtemTexto(DadoLog, 2, 100);
            }
            catch
            {
                geraEventoErroProtocolo();
                return;
            }
            if (OnMensagemLog != null)
                OnMensagemLog(this, new EventArgs());
        }

        /// <summary>
        /// Always reports TipoErroProtocolo.CKS, whether the cause was a checksum error, a short
        /// frame or a parse exception. Nothing happens if no handler is subscribed.
        /// </summary>
        private void geraEventoErroProtocolo()
        {
            if (OnErroProtocolo != null)
            {
                ErroProtocoloEventArgs e = new ErroProtocoloEventArgs();

                e.TipoErro = TipoErroProtocolo.CKS;
                OnErroProtocolo(this, e);
            };
        }
        #endregion


        private InfoLog _InfoLog;

        public InfoLog InfoLog
        {
            get { return _InfoLog; }
            set { _InfoLog = value; }
        }

        private InfoPesagemRealizada _InfoPesagemRealizada;

        public InfoPesagemRealizada InfoPesagemRealizada
        {
            get { return _InfoPesagemRealizada; }
            set { _InfoPesagemRealizada = value; }
        }

        private InfoAcessoRealizado _InfoAcessoRealizado;

        public InfoAcessoRealizado InfoAcessoRealizado
        {
            get { return _InfoAcessoRealizado; }
            set { _InfoAcessoRealizado = value; }
        }

        private InfoPedidoMensagem _InfoPedidoMensagem;

        public InfoPedidoMensagem InfoPedidoMensagem
        {
            get { return _InfoPedidoMensagem; }
            set { _InfoPedidoMensagem = value; }
        }


        /// <summary>
        /// Pega a Configuração para a Balança atual
        /// </summary>
        public Configuracao ConfiguracaoAtual
        {
            // Calls Configuracao.Atual() on every read instead of keeping a copy.
            get
            {
                return Configuracao.Atual();
            }
        }

        /// <summary>
        /// Envia toda a Configuração atual
        /// </summary>
        /// <returns>True se a MCA confirmar o Envio da Configuração em até 30 segundos</returns>

        public bool EnviaConfiguracao()
        {

            // Returns true only if every frame was handed off and the device confirmed operation
            // 'C' with opcode "S" within 30 seconds of TempoInicial. The sending time counts
            // toward that limit.
            bool retorno = false;
            OcorreuRetornoConfiguracao = false;
            RetornoConfiguracao = false;
            DateTime TempoInicial = DateTime.Now;
            bool RetornoEnvio = false;


            // The general frame is sent first. The per-event frames follow only if it succeeds,
            // one for each Eventos value in enum order.
            if (EnviaMensagemMCA("C", Configuracao.Atual().FrameConfiguracaoGeral))
            {
                RetornoEnvio = true;
                // In a compound &= on bool, the right side is always evaluated, so every event
                // frame is still sent after one fails; the later failure only keeps RetornoEnvio
                // false.
                foreach (Eventos i in System.Enum.GetValues(typeof(Eventos)))
                    RetornoEnvio &= EnviaMensagemMCA("C", Configuracao.Atual().FrameEvento(i));
            }

            if (RetornoEnvio)
            {
                TimeSpan t;
                // The wait ends on the first 'C' confirmation that arrives, even though several
                // configuration frames were sent.
                do
                {
                    t = DateTime.Now.Subtract(TempoInicial);
                    Application.DoEvents();
                } while (!OcorreuRetornoConfiguracao && (t.TotalMilliseconds < 30000));
                retorno = RetornoConfiguracao;
            }
            return retorno;
        }


        #region testesMCA

        /// <summary>
        /// Sends a 12-character "U" command filled with '0'. Indice must be 0–11, or the array
        /// write throws. Setting the test-mode index records the value for later commands; any
        /// other index copies the recorded mode value into position 0 before writing Valor at
        /// Indice.
        /// </summary>
        private void EnviaTeste(int Indice, char Valor)
        {
            char[] Comandos = new char[12];
            for (int i = 0; i < Comandos.Length; i++)
                Comandos[i] = '0';

            if (Indice == (int)(IndiceTeste.ModoTeste))
                ValorModoTeste = Valor;
            else
                Comandos[0] = ValorModoTeste;

            Comandos[Indice] = Valor;
            EnviaMensagemMCA("U", new string(Comandos));
        }

        /// <summary>
        /// Turning test mode on or off only updates the remembered value through EnviaTeste; later
        /// equipment tests repeat that value at position 0.
        /// </summary>
        public void AtivaTeste()
        {
            EnviaTeste((int)IndiceTeste.ModoTeste, (char)ValorTeste.ModoTesteAtivado);
        }

        public void DesativaTeste()
        {
            EnviaTeste((int)IndiceTeste.ModoTeste, (char)ValorTeste.ModoTesteDesativado);
        }

        /// <summary>
        /// Each gate, semaphore and panel test pairs the equipment's index with AcionarEquipamento
        /// to drive it or LiberarEquipamento to release it. Each command changes one position and
        /// leaves the others at '0'.
        /// </summary>
        public void TesteAbreCancelaA()
        {
            EnviaTeste((int)IndiceTeste.AcionaCancelaA, (char)ValorTeste.AcionarEquipamento);
        }

        public void TesteFechaCancelaA()
        {
            EnviaTeste((int)IndiceTeste.AcionaCancelaA, (char)ValorTeste.LiberarEquipamento);
        }

        public void TesteAbreCancelaB()
        {
            EnviaTeste((int)IndiceTeste.AcionaCancelaB, (char)ValorTeste.AcionarEquipamento);
        }

        public void TesteFechaCancelaB()
        {
            EnviaTeste((int)IndiceTeste.AcionaCancelaB, (char)ValorTeste.LiberarEquipamento);
        }

        public void TesteSemaforoVermelhoInternoA()
        {
            EnviaTeste((int)IndiceTeste.AcionaSemaforoInternoA, (char)ValorTeste.AcionarEquipamento);
        }

        public void TesteSemaforoVerdeInternoA()
        {
            EnviaTeste((int)IndiceTeste.AcionaSemaforoInternoA, (char)ValorTeste.LiberarEquipamento);
        }

        public void TesteSemaforoVermelhoInternoB()
        {
            EnviaTeste((int)IndiceTeste.AcionaSemaforoInternoB, (char)ValorTeste.AcionarEquipamento);
        }

        public void TesteSemaforoVerdeInternoB()
        {
            EnviaTeste((int)IndiceTeste.AcionaSemaforoInternoB, (char)ValorTeste.LiberarEquipamento);
        }

        public void TesteSemaforoVermelhoExternoA()
        {
            EnviaTeste((int)IndiceTeste.AcionaSemaforoExternoA, (char)ValorTeste.AcionarEquipamento);
        }

        public void TesteSemaforoVerdeExternoA()
        {
            EnviaTeste((int)IndiceTeste.AcionaSemaforoExternoA, (char)ValorTeste.LiberarEquipamento);
        }

        public void TesteSemaforoVermelhoExternoB()
        {
            EnviaTeste((int)IndiceTeste.AcionaSemaforoExternoB, (char)ValorTeste.AcionarEquipamento);
        }

        public void TesteSemaforoVerdeExternoB()
        {
            EnviaTeste((int)IndiceTeste.AcionaSemaforoExternoB, (char)ValorTeste.LiberarEquipamento);
        }

        public void TesteVermelhoPainelA()
        {
            EnviaTeste((int)IndiceTeste.AcionaPainelA, (char)ValorTeste.AcionarEquipamento);
        }

        public void TesteVerdePainelA()
        {
            EnviaTeste((int)IndiceTeste.AcionaPainelA, (char)ValorTeste.LiberarEquipamento);
        }

        public void TesteVermelhoPainelB()
        {
            EnviaTeste((int)IndiceTeste.AcionaPainelB, (char)ValorTeste.AcionarEquipamento);
        }

        public void TesteVerdePainelB()
        {
            EnviaTeste((int)IndiceTeste.AcionaPainelB, (char)ValorTeste.LiberarEquipamento);
        }

        /// <summary>
        /// The display tests use the same two values: LiberarEquipamento turns all LEDs off, and
        /// AcionarEquipamento in AcendeTudoDisplayA/B turns them all on.
        /// </summary>
        public void ApagaTudoDisplayA()
        {
            EnviaTeste((int)IndiceTeste.AcionaLedsDisplayA, (char)ValorTeste.LiberarEquipamento);
        }

        public void ApagaTudoDisplayB()
        {
            EnviaTeste((int)IndiceTeste.AcionaLedsDisplayB, (char)ValorTeste.LiberarEquipamento);
        }

        public void AcendeTudoDisplayA()
        {
            EnviaTeste((int)IndiceTeste.AcionaLedsDisplayA, (char)ValorTeste.AcionarEquipamento);
        }

        public void AcendeTudoDisplayB()
        {
            EnviaTeste((int)IndiceTeste.AcionaLedsDisplayB, (char)ValorTeste.AcionarEquipamento);
        }

        /// <summary>
        /// Sends a print command through the test frame at the Imprime index; it is unrelated to
        /// ImprimeEtiqueta, which sends opcode "I".
        /// </summary>
        public void ImprimeTeste()
        {
            EnviaTeste((int)IndiceTeste.Imprime, (char)ValorTeste.AcionarEquipamento);
        }


        #endregion



    }
}
