/*
 * Wraps one of three transports (a TCP client, a serial port or a TCP server), chosen by
 * MeioComunicacao, behind a single open, close and send interface, and raises OnDadosProntos with
 * every block of bytes that arrives. Outgoing bytes pass through the attached Protocolo's
 * GeraMensagem before they are written. Dosador defaults to the TCP client and installs a
 * DosadorProtocolo. It hands each received block to TrataDados, which queues it for a background
 * worker that feeds the bytes one at a time to the maquina delegate. When the protocol's
 * OnMensagemPronta fires, Dosador recomputes its allowed actions and its screen message, then
 * re-raises the event to its own subscribers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms.Design;
using System.IO.Ports;
using System.Drawing.Design;
using System.Threading;

namespace Alnolor.Componentes
{
    /// <summary>
    /// Holds all three transports at once. Abre, Fecha and the send methods act only on the one
    /// that MeioComunicacao names at the moment of the call, while incoming data from any of them
    /// reaches OnDadosProntos.
    /// </summary>
    public class Periferico : System.ComponentModel.Component
    {
        int _Sequencial;
        MeioComunicacao _MeioComunicacao;
        TCPClientAlnolor _ConexaoEthernetClient;
        SerialPort _ConexaoSerial;
        /// <summary>
        /// Stays null in a plain Periferico. Fecha checks it for null, but the send methods call
        /// GeraMensagem on it directly, so a protocol must be assigned before anything is sent.
        /// </summary>
        Protocolo _ProtocoloComunicacao;

        public int Sequencial
        {
            get { return (_Sequencial); }
            set { _Sequencial = value; }
        }

        public Protocolo ProtocoloComunicacao
        {
            get { return (_ProtocoloComunicacao); }
            set { _ProtocoloComunicacao = value; }
        }

        /// <summary>
        /// Raised from the SerialPort's receive thread or from the TCP objects' data events, always
        /// with this object as sender.
        /// </summary>
        public event DadosProtocoloEventHandler OnDadosProntos;
        /// <summary>
        /// Remembers only the last delegate passed to AssociaFuncaoAoEventoOnDadosProntos, so the
        /// next call can detach it.
        /// </summary>
        DadosProtocoloEventHandler _FuncaoAssociada;

        /// <summary>
        /// funcao replaces the function associated by the previous call; handlers attached
        /// otherwise, such as the one the Dosador constructor installs, keep receiving data.
        /// </summary>
        public void AssociaFuncaoAoEventoOnDadosProntos(DadosProtocoloEventHandler funcao)
        {
            // On the first call there is nothing to detach. Passing the same delegate again
            // detaches it and reattaches it, so it stays subscribed once. Passing null detaches
            // the previous delegate and adds nothing.
            if (_FuncaoAssociada != null)
                OnDadosProntos -= _FuncaoAssociada;

            _FuncaoAssociada = funcao;
            OnDadosProntos += funcao;
        }

        public Periferico()
        {
            _ConexaoEthernetClient = new TCPClientAlnolor();
            _ConexaoSerial = new SerialPort();
            _ConexaoEthernetServer = new TCPServerAlnolor();

            // On a fresh object the -= finds no handler to remove, so each pair leaves exactly one
            // subscription. The client and the server both route to NaChegadaDadosTCP.
            _ConexaoEthernetClient.OnChegadaDadosTCP -= new DadosProtocoloEventHandler(NaChegadaDadosTCP);
            _ConexaoEthernetClient.OnChegadaDadosTCP += new DadosProtocoloEventHandler(NaChegadaDadosTCP);

            _ConexaoSerial.DataReceived -= new SerialDataReceivedEventHandler(serialPort_DataReceived);
            _ConexaoSerial.DataReceived += new SerialDataReceivedEventHandler(serialPort_DataReceived);

            _ConexaoEthernetServer.OnChegadaDadosTCP -= new DadosProtocoloEventHandler(NaChegadaDadosTCP);
            _ConexaoEthernetServer.OnChegadaDadosTCP += new DadosProtocoloEventHandler(NaChegadaDadosTCP);

            _Estado = EstadoPeriferico.Desconectado;
        }

        /// <summary>
        /// Changing this while a transport is open does not close that transport; Abre and Fecha
        /// afterwards act only on the newly named one.
        /// </summary>
        public MeioComunicacao MeioComunicacao { get { return (_MeioComunicacao); } set { _MeioComunicacao = value; } }

        public String PortaSerial { get { return (_ConexaoSerial.PortName); } set { _ConexaoSerial.PortName = value; } }
        /// <summary>
        /// Stored on the client object, but Abre also passes it to the server's Inicializa, so one
        /// port number serves both the client and server modes.
        /// </summary>
        public Int32 PortaEthernet { get { return (_ConexaoEthernetClient.Porta); } set { _ConexaoEthernetClient.Porta = value; } }
        /// <summary>
        /// Kept only on the client; the send overload that takes a destino compares against it.
        /// </summary>
        public String IP { get { return (_ConexaoEthernetClient.IP); } set { _ConexaoEthernetClient.IP = value; } }


        /// <summary>
        /// The serial settings pass straight through to the SerialPort instance; this class keeps
        /// no copy of them.
        /// </summary>
        public int BaudRate
        {
            get { return (_ConexaoSerial.BaudRate); }
            set { _ConexaoSerial.BaudRate = value; }
        }
        public StopBits StopBits
        {
            get { return (_ConexaoSerial.StopBits); }
            set { _ConexaoSerial.StopBits = value; }
        }
        public int DataBits
        {
            get { return (_ConexaoSerial.DataBits); }
            set { _ConexaoSerial.DataBits = value; }
        }
        public Parity Paridade
        {
            get { return (_ConexaoSerial.Parity); }
            set { _ConexaoSerial.Parity = value; }
        }

        /// <summary>
        /// Fecha e abre novamente a conexao com o periferico
        /// se dar erro entao estado continua desconectado
        /// </summary>
        public virtual bool Abre()
        {
            try
            {
                // Fecha's result is reused as the connection result. For serial and server, Fecha
                // returns true unless it throws, so the open is attempted. For the TCP client, if
                // the client's Fecha returns false, no open is tried, and the method ends with
                // Desconectado and false.
                bool Conectado = Fecha();//so vai abrir novamente se estiver fechado
                if (Conectado)
                {
                    // Conectando is visible through Estado only while the open call below is
                    // running.
                    _Estado = EstadoPeriferico.Conectando;
                    switch (MeioComunicacao)
                    {
                        case MeioComunicacao.EthernetClient:
                            // Only the client case takes its result from the open call. The serial
                            // and server cases count as connected unless they throw.
                            Conectado = _ConexaoEthernetClient.Abre();
                            break;
                        case MeioComunicacao.Serial:
                            _ConexaoSerial.Open();
                            break;
                        case MeioComunicacao.EthernetServer:
                            // The server listens on PortaEthernet, which reads the client object's
                            // Porta.
                            _ConexaoEthernetServer.Inicializa(PortaEthernet);
                            break;
                    }
                }
                if (Conectado)
                    _Estado = EstadoPeriferico.Conectado;
                else
                    _Estado = EstadoPeriferico.Desconectado;
                return (Conectado);
            }
            catch
            {
                // Any exception from closing or opening lands here: the state is forced to
                // Desconectado and false is returned.
                GC.Collect();
                _Estado = EstadoPeriferico.Desconectado;
                return (false);
            }
        }

        /// <summary>
        /// Returns true when the close went through, which is what lets Abre reopen. For the TCP
        /// client the result comes from the client's Fecha; for serial and server it is true unless
        /// an exception occurs. A MeioComunicacao value that matches no case leaves the state at
        /// Desconectando and returns false.
        /// </summary>
        public virtual bool Fecha()
        {
            try
            {
                _Estado = EstadoPeriferico.Desconectando;
                bool Conectado = false;

                // PararTratamento only raises the stop flag. The worker finishes draining its
                // current queue before it checks that flag.
                if (_ProtocoloComunicacao != null)
                    _ProtocoloComunicacao.PararTratamento();

                switch (MeioComunicacao)
                {
                    case MeioComunicacao.EthernetClient:
                        // A true result from the client's Fecha means it is closed, so true maps
                        // to Desconectado and false maps to Conectado.
                        Conectado = _ConexaoEthernetClient.Fecha();
                        if (Conectado)
                            _Estado = EstadoPeriferico.Desconectado;
                        else
                            _Estado = EstadoPeriferico.Conectado;
                        break;
                    case MeioComunicacao.Serial:
                        if (_ConexaoSerial.IsOpen)
                        {
                            // Loops until the input count is zero, so bytes that arrive between
                            // discards are dropped as well.
                            while (_ConexaoSerial.BytesToRead != 0)
                                _ConexaoSerial.DiscardInBuffer();
                        }
                        _ConexaoSerial.Close();
                        if (_ConexaoSerial.IsOpen)
                            _Estado = EstadoPeriferico.Conectado;
                        else
                            _Estado = EstadoPeriferico.Desconectado;
                        // Reports success even if IsOpen above kept the state at Conectado.
                        Conectado = true;
                        break;
                    case MeioComunicacao.EthernetServer:
                        // Stopping the server always counts as disconnected.
                        _ConexaoEthernetServer.Para();
                        _Estado = EstadoPeriferico.Desconectado;
                        Conectado = true;
                        break;
                }
                return (Conectado);
            }
            catch
            {
                _Estado = EstadoPeriferico.Desconectado;
                return (false);
            }
        }

        /// <summary>
        /// Reads only the bytes available at this moment. Dado has that length, while QtdBytes
        /// carries the count Read actually returned. Any exception is swallowed, and that block is
        /// lost.
        /// </summary>
        void serialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            try
            {
                int QtdBytes = _ConexaoSerial.BytesToRead;
                Byte[] buffer = new Byte[QtdBytes];
                int Lidos = _ConexaoSerial.Read(buffer, 0, QtdBytes);
                // Bytes are counted in the statistics even when nobody is subscribed.
                StatisticsDownUp.SomaRecebidoCOM(Lidos);
                if (OnDadosProntos != null)
                {
                    DadosProtocoloEventArgs Dados = new DadosProtocoloEventArgs();
                    Dados.Dado = buffer;
                    Dados.QtdBytes = Lidos;
                    OnDadosProntos(this, Dados);
                }
            }
            catch { }
        }

        /// <summary>
        /// Forwards the TCP arguments unchanged; only the sender is replaced with this object.
        /// </summary>
        void NaChegadaDadosTCP(object sender, DadosProtocoloEventArgs e)
        {
            if (OnDadosProntos != null)
                OnDadosProntos(this, e);
        }

        EstadoPeriferico _Estado;

        public EstadoPeriferico Estado
        {
            get
            {
                // Only in TCP client mode does reading this property check the live socket. If the
                // client or its socket is missing or not connected, and the state is not already
                // Desconectado, it calls Fecha, which also stops the protocol worker. Other modes
                // return the stored value unchecked.
                if (MeioComunicacao == MeioComunicacao.EthernetClient)
                {
                    try
                    {
                        if ((_ConexaoEthernetClient == null) || (_ConexaoEthernetClient.ClienteTCP == null) || (!_ConexaoEthernetClient.ClienteTCP.Connected))
                        {
                            if (_Estado != EstadoPeriferico.Desconectado)
                                this.Fecha();
                        }
                    }
                    catch
                    {
                        _Estado = EstadoPeriferico.Desconectado;
                    }
                }
                return (_Estado);
            }
        }


        /// <summary>
        /// Frames the bytes with the protocol's out overload of GeraMensagem, then writes them over
        /// serial or the TCP client. It returns true even when the transport is null.
        /// EthernetServer and any other mode return false without sending. Write errors are not
        /// caught here.
        /// </summary>
        public bool EnviaMensagemPeriferico(byte[] dado)
        {
            Byte[] DadoDestino;
            int Bytes;

            Bytes = ProtocoloComunicacao.GeraMensagem(dado, out DadoDestino);

            switch (MeioComunicacao)
            {
                case MeioComunicacao.Serial:
                    if (_ConexaoSerial != null)
                    {
                        _ConexaoSerial.Write(DadoDestino, 0, Bytes);
                        StatisticsDownUp.SomaEnviadoCOM(Bytes);
                    }
                    return true;

                case MeioComunicacao.EthernetClient:
                    if (_ConexaoEthernetClient != null)
                        _ConexaoEthernetClient.Envia(DadoDestino, Bytes);
                    return true;

                default:
                    return false;
            }
        }

        /// <summary>
        /// In server mode destino is handed to the server's Envia. In client mode the frame is sent
        /// only when IP equals destino; otherwise nothing is sent, yet true is still returned.
        /// Serial returns false.
        /// </summary>
        public bool EnviaMensagemPeriferico(byte[] dado, String destino)
        {
            Byte[] DadoDestino;
            int Bytes;

            Bytes = ProtocoloComunicacao.GeraMensagem(dado, out DadoDestino);

            switch (MeioComunicacao)
            {
                case MeioComunicacao.EthernetServer:
                    if (_ConexaoEthernetServer != null)
                        _ConexaoEthernetServer.Envia(DadoDestino, Bytes, destino);
                    return true;

                case MeioComunicacao.EthernetClient:
                    if ((_ConexaoEthernetClient != null) && (_ConexaoEthernetClient.IP == destino))
                        _ConexaoEthernetClient.Envia(DadoDestino, Bytes);
                    return true;

                default:
                    return false;
            }
        }


        public bool EnviaMensagemPeriferico(char[] dado, String destino)
        {
            Byte[] bytesDado = new Byte[dado.Length];

            // Casting keeps only the low 8 bits of each char. For example, 'A' (65) becomes 65 and
            // 'ç' (231) becomes 231, but '€' (U+20AC) becomes 0xAC.
            for (int Indice = 0; Indice < dado.Length; Indice++)
                bytesDado[Indice] = (Byte)dado[Indice];

            return EnviaMensagemPeriferico(bytesDado, destino);
        }

        public bool EnviaMensagemPeriferico(char[] dado)
        {
            Byte[] bytesDado = new Byte[dado.Length];

            for (int Indice = 0; Indice < dado.Length; Indice++)
                bytesDado[Indice] = (Byte)dado[Indice];

            return EnviaMensagemPeriferico(bytesDado);
        }


        TCPServerAlnolor _ConexaoEthernetServer;
        /// <summary>
        /// Replacing the server object does not move the OnChegadaDadosTCP subscription made in the
        /// constructor, which stays on the original instance.
        /// </summary>
        public TCPServerAlnolor ConexaoEthernetServer
        {
            get { return _ConexaoEthernetServer; }
            set { _ConexaoEthernetServer = value; }
        }



        /// <summary>
        /// Reads qtdChars bytes from posicao, clipped at the end of the array, and turns each byte
        /// into one char. With Numero, both '.' and ',' become the current culture's decimal
        /// separator and NUL bytes are skipped. For example, "  12,5\0" yields "12,5" under pt-BR
        /// and "12.5" under en-US.
        /// </summary>
        public string obtemTexto(Byte[] Dado, int posicao, int qtdChars, bool Numero)
        {
            string aux = "";

            try
            {
                int fim = posicao + qtdChars;
                // A posicao past the end leaves fim no greater than posicao, so the loop does not
                // run and the result is empty, which becomes "0" when Numero is set.
                if (fim > Dado.Length)
                    fim = Dado.Length;
                for (int i = posicao; i < fim; i++)
                {
                    char c = (char)Dado[i];
                    if (Numero)
                    {
                        if ((c == '.') || (c == ','))
                            aux += System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator[0];
                        else
                            if (c != 0)//so concatena se nao for Caractere de terminação ASCII(0)
                                aux += c;
                    }
                    else
                    {
                        if (c != 0) //so concatena se nao for Caracater de terminação ASCII(0)
                            aux += c;
                    }
                }
                aux = aux.Trim();
            }
            catch
            {
                // An exception, such as from a negative posicao, yields "0" even when Numero is
                // false.
                aux = "0";
            }
            if (Numero && aux.Trim() == "")
                return "0";
            else
                return aux;
        }

        /// <summary>
        /// Keeps the field width: NUL bytes become spaces and nothing is trimmed, so "AB\0\0"
        /// yields "AB  ". An exception yields an empty string.
        /// </summary>
        public string obtemTexto(Byte[] Dado, int posicao, int qtdChars)
        {
            string aux = "";

            try
            {
                int fim = posicao + qtdChars;
                if (fim > Dado.Length)
                    fim = Dado.Length;
                for (int i = posicao; i < fim; i++)
                {
                    char c = (char)Dado[i];
                    if (c == 0)
                        aux += ' ';
                    else
                        aux += c;
                }
            }
            catch
            {
                aux = "";
            }
            return aux;
        }


    }


    /// <summary>
    /// Received bytes go to the DosadorProtocolo, whose OnMensagemPronta passes through
    /// Dosador_OnMensagemPronta. That handler updates the Pode flags and MensagemTela before
    /// raising this class's own OnMensagemPronta.
    /// </summary>
    public class Dosador : Periferico
    {
        DosadorProtocolo _padraoProtocolo;
        /// <summary>
        /// These flags are read-only from outside and are written only by AtualizaControles and
        /// EstadoInnicialDosControles.
        /// </summary>
        private bool _PodeIniciar;
        private bool _PodeParar;
        private bool _PodeCancelar;
        private bool _PodeTerminar;
        private bool _PodeEnviar;
        private bool _PodeFechar;
        private bool _PodeOK;
        private String _MensagemTela;
        /// <summary>
        /// Gates the start, stop, terminate and OK actions in AtualizaControles; Status 5 allows
        /// starting even without it.
        /// </summary>
        private bool _AcessaBotoesDosagem;
        /// <summary>
        /// When true, OK is never allowed.
        /// </summary>
        private bool _OperandoModoAutomatico;
        /// <summary>
        /// An empty string overrides every code with the vehicle-identification message. Null does
        /// not equal "" and goes through the normal code switch.
        /// </summary>
        private String _PlacaDaCarreta;
        /// <summary>
        /// A short code such as "D03" or "DID", set together with MensagemTela for each message.
        /// </summary>
        private String _EventoAcionar;
        /// <summary>
        /// EnviaFormulaDosagem takes its weights as parameters and does not read these properties.
        /// </summary>
        private String _PesoMinimoProgramado;
        private String _PesoAlvo;
        private String _PesoCorte;
        private String _PesoLenta;

        public bool PodeIniciar { get { return (_PodeIniciar); } }
        public bool PodeParar { get { return (_PodeParar); } }
        public bool PodeCancelar { get { return (_PodeCancelar); } }
        public bool PodeTerminar { get { return (_PodeTerminar); } }
        public bool PodeEnviar { get { return (_PodeEnviar); } }
        public bool PodeFechar { get { return (_PodeFechar); } }
        public bool PodeOK { get { return (_PodeOK); } }
        public String MensagemTela { get { return (_MensagemTela); } }

        public bool AcessaBotoesDosagem
        {
            get { return (_AcessaBotoesDosagem); }
            set { _AcessaBotoesDosagem = value; }
        }
        public bool OperandoModoAutomatico
        {
            get { return (_OperandoModoAutomatico); }
            set { _OperandoModoAutomatico = value; }
        }

        public String PlacaDaCarreta
        {
            get { return (_PlacaDaCarreta); }
            set { _PlacaDaCarreta = value; }
        }

        public String EventoAcionar
        {
            get { return (_EventoAcionar); }
            set { _EventoAcionar = value; }
        }


        public String PesoMinimoProgramado
        {
            get { return (_PesoMinimoProgramado); }
            set { _PesoMinimoProgramado = value; }
        }
        public String PesoAlvo
        {
            get { return (_PesoAlvo); }
            set { _PesoAlvo = value; }
        }
        public String PesoCorte
        {
            get { return (_PesoCorte); }
            set { _PesoCorte = value; }
        }
        public String PesoLenta
        {
            get { return (_PesoLenta); }
            set { _PesoLenta = value; }
        }


        /// <summary>
        /// Leaves closing as the only allowed action and clears the screen message.
        /// </summary>
        private void EstadoInnicialDosControles()
        {
            _PodeIniciar = false;
            _PodeParar = false;
            _PodeCancelar = false;
            _PodeTerminar = false;
            _PodeEnviar = false;
            _PodeFechar = true;
            _PodeOK = false;
            _MensagemTela = "";
        }

        private void ErroGeral()
        {
            EstadoInnicialDosControles();
            _MensagemTela = "Erro geral...";
        }

        /// <summary>
        /// For example: Status 0 or 1 allows Enviar and Fechar; Status 2 allows only Fechar. In all
        /// three, OK also needs access and manual mode. Status 3 allows Iniciar with access; Status
        /// 4 allows Parar and Terminar with access; Status 5 allows Iniciar always and Terminar
        /// with access. Status -1 allows only Fechar.
        /// </summary>
        private void AtualizaControles(DosadorEventArgs e)
        {
            _PodeIniciar = ((e.Status == 5) || ((e.Status == 3) && (_AcessaBotoesDosagem)));
            _PodeParar = ((e.Status == 4) && (_AcessaBotoesDosagem));
            // Cancelling is allowed exactly when starting is.
            _PodeCancelar = _PodeIniciar;
            _PodeTerminar = (((e.Status == 4) || (e.Status == 5)) && (_AcessaBotoesDosagem));
            _PodeEnviar = ((e.Status == 1) || (e.Status == 0));
            _PodeFechar = ((e.Status <= 2));
            _PodeOK = ((e.Status >= 0) && (e.Status <= 2) && (_AcessaBotoesDosagem) && (!_OperandoModoAutomatico));
        }

        private void TrataMensagemTemporariaDoEvento(DosadorEventArgs e)
        {
            int estado = e.Status;
            // An empty plate takes priority over both MensagemTemporaria and Status.
            if (_PlacaDaCarreta == "")
            {
                _MensagemTela = "Aguardando identificação do veículo...";
                _EventoAcionar = "DIV";
                estado = 0;
            }
            else
            {
                // MensagemTemporaria takes priority over Status. Some codes share a message and
                // use the event code of the first code in their group: 2 and 11 give D02; 3, 8,
                // 14, 16, 18 and 20 give D03; 15, 17 and 19 give D15.
                switch (e.MensagemTemporaria)
                {
                    case 1:
                        _MensagemTela = "Erro! Mensagem ou Comando Desconhecido...";
                        _EventoAcionar = "D01";
                        break;
                    case 2:
                    case 11:
                        _MensagemTela = "Erro! Dosagem já em Execução...";
                        _EventoAcionar = "D02";
                        break;
                    case 3:
                    case 8:
                    case 14:
                    case 16:
                    case 18:
                    case 20:
                        _MensagemTela = "Erro! Comunicação...";
                        _EventoAcionar = "D03";
                        break;
                    case 4:
                        _MensagemTela = "Erro! Peso Mínimo Invalido...";
                        _EventoAcionar = "D04";
                        break;
                    case 5:
                        _MensagemTela = "Erro! Peso Alvo Inválido...";
                        _EventoAcionar = "D05";
                        break;
                    case 6:
                        _MensagemTela = "Erro! Valor Dosar Lenta Inválido...";
                        _EventoAcionar = "D06";
                        break;
                    case 7:
                        _MensagemTela = "Erro! Valor Corte Inválido...";
                        _EventoAcionar = "D07";
                        break;
                    case 9:
                        _MensagemTela = "Erro! Botão de Emergência Acionado...";
                        _EventoAcionar = "D09";
                        break;
                    case 10:
                        _MensagemTela = "Erro! Fórmula não Enviada...";
                        _EventoAcionar = "D10";
                        break;
                    case 12:
                        _MensagemTela = "Erro! Peso Menor que o Mínimo Especificado...";
                        _EventoAcionar = "D12";
                        break;
                    case 13:
                        _MensagemTela = "Erro! Veículo não Posicionado Corretamente...";
                        _EventoAcionar = "D13";
                        break;
                    case 15:
                    case 17:
                    case 19:
                        _MensagemTela = "Erro! Comando Inválido...";
                        _EventoAcionar = "D15";
                        break;
                    case 21:
                        _MensagemTela = "Erro da Balança ao Ler Peso...";
                        _EventoAcionar = "D21";
                        break;
                    case 30:
                        _MensagemTela = "DOSAGEM CONCLUÍDA...";
                        _EventoAcionar = "D30";
                        break;
                    case 31:
                        _MensagemTela = "DOSAGEM TERMINADA...";
                        _EventoAcionar = "D31";
                        break;
                    case 32:
                        _MensagemTela = "DOSAGEM CANCELADA...";
                        _EventoAcionar = "D32";
                        break;
                    case 100:
                        _MensagemTela = "Peso abaixo do mínimo permitido para inicio da dosagem.";
                        _EventoAcionar = "D100";
                        break;
                    default:
                        // Any unlisted code, including 0, falls back to the status. For example,
                        // code 0 with Status 3 gives "Pronto para iniciar a dosagem..." and DID.
                        TrataEstadoDoEvento(estado);
                        break;
                }
            }
        }

        /// <summary>
        /// Covers Status -1 through 5. Any other value gives the generic error message with event
        /// code "__".
        /// </summary>
        private void TrataEstadoDoEvento(int Status)
        {
            switch (Status)
            {
                case -1:
                    _MensagemTela = "Falha Geral...";
                    _EventoAcionar = "D00";
                    break;
                case 0:
                    _MensagemTela = "Aguardando programação da fórmula...";
                    _EventoAcionar = "DPF";
                    break;
                case 1:
                    _MensagemTela = "Aguardando envio da formula...";
                    _EventoAcionar = "DEF";
                    break;
                case 2:
                    _MensagemTela = "Aguardando entrada do veículo...";
                    _EventoAcionar = "DEV";
                    break;
                case 3:
                    _MensagemTela = "Pronto para iniciar a dosagem...";
                    _EventoAcionar = "DID";
                    break;
                case 4:
                    _MensagemTela = "Aguarde o termino da dosagem...";
                    _EventoAcionar = "DTD";
                    break;
                case 5:
                    _MensagemTela = "Dosagem Parada...";
                    _EventoAcionar = "DPD";
                    break;
                default:
                    _MensagemTela = "Erro! Não foi possivel identificar a mensagem e nem o estado do dosador...";
                    _EventoAcionar = "__";
                    break;
            }
        }


        /// <summary>
        /// Each char is cast to a byte, keeping its low 8 bits. The bytes pass through both
        /// GeraMensagem overloads: the two-argument one here, then the out one inside
        /// EnviaMensagemPeriferico. Sending works only over serial or the TCP client.
        /// </summary>
        public bool EnviaMensagem(String Mensagem)
        {
            Byte[] buffer = new Byte[Mensagem.Length];
            int I = 0;
            foreach (char X in Mensagem.ToCharArray())
            {
                buffer[I] = (byte)(X);
                I++;
            }
            Byte[] msg = ProtocoloComunicacao.GeraMensagem(buffer, Mensagem.Length);
            return EnviaMensagemPeriferico(msg);
        }



        /// <summary>
        /// Each command is a fixed two-letter string sent through EnviaMensagem.
        /// </summary>
        public bool EnviaIniciaDosagem()
        {
            return EnviaMensagem("ID");
        }

        public bool EnviaParaDosagem()
        {
            return EnviaMensagem("PD");
        }

        public bool EnviaCancelaDosagem()
        {
            return EnviaMensagem("CD");
        }

        public bool EnviaTerminaDosagem()
        {
            return EnviaMensagem("TD");
        }

        /// <summary>
        /// Fields are sent in the order minimum, target, slow, cut, which differs from the
        /// parameter order. Each is left-padded with '0' to six characters, and longer values are
        /// not cut. For example, minimum "500", target "12000", slow "800" and cut "150" give
        /// "LF000500012000000800000150".
        /// </summary>
        public bool EnviaFormulaDosagem(String PesoAlvo, String PesagemLenta, String PesoDeCorte, String PesoMinimoProgramado)
        {
            String msgAux = Convert.ToString(PesoMinimoProgramado);
            msgAux = msgAux.PadLeft(6, '0');
            PesoAlvo = PesoAlvo.PadLeft(6, '0');
            PesagemLenta = PesagemLenta.PadLeft(6, '0');
            PesoDeCorte = PesoDeCorte.PadLeft(6, '0');
            return EnviaMensagem("LF" + msgAux + PesoAlvo + PesagemLenta + PesoDeCorte);
        }

        /// <summary>
        /// Only the padded maximum is sent; for example, "45000" becomes "BM045000".
        /// </summary>
        public bool EnviaPesoBrutoMaximo(String PesoBrutoMaximo, String PesoMinimoProgramado)
        {
            String msgAux = Convert.ToString(PesoMinimoProgramado);
            PesoBrutoMaximo = PesoBrutoMaximo.PadLeft(6, '0');
            return EnviaMensagem("BM" + PesoBrutoMaximo);
        }



        /// <summary>
        /// OnErroProtocolo is raised when the protocol worker stops on an exception.
        /// </summary>
        public event DosadorEventHandler OnMensagemPronta;
        public event ErroProtocoloEventHandler OnErroProtocolo;

        /// <summary>
        /// The protocol subscriptions are made on the DosadorProtocolo created here.
        /// NaChegadaDadosDosador hands data to whatever ProtocoloComunicacao holds at the time.
        /// </summary>
        public Dosador()
        {
            MeioComunicacao = MeioComunicacao.EthernetClient;
            OnDadosProntos -= new DadosProtocoloEventHandler(NaChegadaDadosDosador);
            OnDadosProntos += new DadosProtocoloEventHandler(NaChegadaDadosDosador);
            ProtocoloComunicacao = new DosadorProtocolo();
            (ProtocoloComunicacao as DosadorProtocolo).OnErroTratamentoProtocolo -= new System.EventHandler(this.Dosador_OnErroTratamentoProtocolo);
            (ProtocoloComunicacao as DosadorProtocolo).OnErroTratamentoProtocolo += new System.EventHandler(this.Dosador_OnErroTratamentoProtocolo);

            (ProtocoloComunicacao as DosadorProtocolo).OnMensagemPronta -= new DosadorEventHandler(this.Dosador_OnMensagemPronta);
            (ProtocoloComunicacao as DosadorProtocolo).OnMensagemPronta += new DosadorEventHandler(this.Dosador_OnMensagemPronta);
        }

        /// <summary>
        /// Flags and the message are updated first, so subscribers already see the new Pode values
        /// and MensagemTela.
        /// </summary>
        void Dosador_OnMensagemPronta(Object Sender, DosadorEventArgs e)
        {
            this.AtualizaControles(e);//Atualiza botoes e Desctivacoes da tela..
            this.TrataMensagemTemporariaDoEvento(e);//informa mensagens sobre o estado do controle
            if (OnMensagemPronta != null)
                OnMensagemPronta(this, e);
        }

        /// <summary>
        /// The protocol's EventArgs is dropped; subscribers get a new ErroProtocoloEventArgs with
        /// default values.
        /// </summary>
        void Dosador_OnErroTratamentoProtocolo(object sender, EventArgs e)
        {
            if (OnErroProtocolo != null)
            {
                ErroProtocoloEventArgs EA = new ErroProtocoloEventArgs();
                OnErroProtocolo(this, EA);
            }
        }


        /// <summary>
        /// Only e.Dado is passed on; the worker feeds every byte of that array to the state
        /// machine.
        /// </summary>
        private void NaChegadaDadosDosador(object sender, DadosProtocoloEventArgs e)
        {
            if (ProtocoloComunicacao != null)
                ProtocoloComunicacao.TrataDados(e.Dado);
        }


        public DosadorProtocolo PadraoProtocolo
        {
            get { return (_padraoProtocolo); }
            set { _padraoProtocolo = value; }
        }
    }
    /// <summary>
    /// Being a struct, each handler receives its own copy, so setting properties inside a handler
    /// does not change the raiser's value.
    /// </summary>
    public struct DosadorEventArgs
    {
        string _PesoLiquidoDosado;
        string _TaraUtilizada;
        int _Status;
        string _PesoBrutoMaximo;
        bool _CalculaPesoAlvoPeloPesoBruto;
        string _Identificador;
        string _MensagemPronta;

        public string PesoLiquidoDosado
        {
            get { return _PesoLiquidoDosado; }
            set { _PesoLiquidoDosado = value; }
        }

        public string TaraUtilizada
        {
            get { return _TaraUtilizada; }
            set { _TaraUtilizada = value; }
        }

        public int Status
        {
            get { return _Status; }
            set { _Status = value; }
        }

        public string PesoBrutoMaximo
        {
            get { return _PesoBrutoMaximo; }
            set { _PesoBrutoMaximo = value; }
        }

        public bool CalculaPesoAlvoPeloPesoBruto
        {
            get { return _CalculaPesoAlvoPeloPesoBruto; }
            set { _CalculaPesoAlvoPeloPesoBruto = value; }
        }

        public string Identificador
        {
            get { return _Identificador; }
            set { _Identificador = value; }
        }

        public string MensagemPronta
        {
            get { return _MensagemPronta; }
            set { _MensagemPronta = value; }
        }

        string _MensagemErro;

        public string MensagemErro
        {
            get { return _MensagemErro; }
            set { _MensagemErro = value; }
        }

        int _MensagemTemporaria;

        public int MensagemTemporaria
        {
            get { return (_MensagemTemporaria); }
            set { _MensagemTemporaria = value; }
        }

        /// <summary>
        /// Holds DateTime.MinValue unless it is set.
        /// </summary>
        DateTime _DataInicioDosagem;

        public DateTime DataInicioDosagem
        {
            get { return _DataInicioDosagem; }
            set { _DataInicioDosagem = value; }
        }
    }

    public partial class Protocolo : System.ComponentModel.Component
    {
        /// <summary>
        /// Raised on the worker thread. That worker then ends, and the next TrataDados call starts
        /// a new one.
        /// </summary>
        public event System.EventHandler OnErroTratamentoProtocolo;

        /// <summary>
        /// TrataDados with an address overwrites this on every call, so it holds the last caller's
        /// value.
        /// </summary>
        String _Remetente;
        public String Remetente
        {
            get { return _Remetente; }
            set { _Remetente = value; }
        }

        int _HandleRemetente;

        public int HandleRemetente
        {
            get { return _HandleRemetente; }
            set { _HandleRemetente = value; }
        }

        /// <summary>
        /// A FIFO of received blocks, shared between the callers of TrataDados and the worker, and
        /// locked on the list itself.
        /// </summary>
        List<byte[]> dadosFila = new List<byte[]>();

        System.Threading.Thread ThreadProtocolo;
        /// <summary>
        /// Set by PararTratamento; reset to false whenever a new worker is started.
        /// </summary>
        private bool _Parar = false;


        /// <summary>
        /// Peeks at the head block under the lock and processes it outside the lock, so TrataDados
        /// never waits on the state machine. The finally clause removes the head even when maquina
        /// throws. The exception then ends the worker, and the remaining blocks stay queued until
        /// the next TrataDados starts a new one.
        /// </summary>
        private void ExecutaTratamentoDados()
        {
            try
            {
                while (!_Parar)
                {
                    while (dadosFila.Count != 0)
                    {
                        try
                        {
                            byte[] DadoAux;
                            // The socket thread adds to the queue while this thread drains it.
                            lock (dadosFila)
                                DadoAux = dadosFila[0];

                            if (DadoAux != null)
                            {
                                for (int i = 0; i < DadoAux.Length; i++)
                                    maquina(DadoAux[i]);
                            }
                        }
                        finally
                        {
                            lock (dadosFila)
                                if (dadosFila.Count > 0)
                                    dadosFila.RemoveAt(0);
                        }
                    }
                    // Polls the queue every 5 ms while it is empty.
                    System.Threading.Thread.Sleep(5);
                }
                System.Threading.Thread.Sleep(5);
            }
            catch (System.Exception)
            {
                if (OnErroTratamentoProtocolo != null)
                {
                    OnErroTratamentoProtocolo(this, new EventArgs());
                }
            }
        }

        ~Protocolo()
        {
            // Only sets the stop flag; it neither waits for the worker nor clears the queue.
            PararTratamento();
        }

        /// <summary>
        /// Hooked to Disposed so that disposing the component stops the worker the same way.
        /// </summary>
        private void PararThread(object sender, EventArgs e)
        {
            PararTratamento();
        }



        protected Byte[] msgRec = new Byte[4096];
        protected int bytesMsgRec;

        public Protocolo()
        {
        }


        /// <summary>
        /// Called once per received byte on the worker thread. If it is null, the call throws, the
        /// block is dropped and OnErroTratamentoProtocolo is raised.
        /// </summary>
        protected FuncaoMaquinaEstado maquina;


        /// <summary>
        /// Queues the block and starts the worker on the first call, and again once the previous
        /// worker has ended (stopped by PararTratamento, as Fecha does, or by an exception). The
        /// thread name uses Remetente as it was at that moment. The returned count is the queued
        /// length, not the bytes processed.
        /// </summary>
        public int TrataDados(byte[] Dados)
        {
            lock (dadosFila)
                dadosFila.Add(Dados);

            if (ThreadProtocolo == null || !ThreadProtocolo.IsAlive)
            {
                //           Começa a thread quando chega o primeiro dado, e de novo se a anterior terminou.
                ThreadProtocolo = new System.Threading.Thread(ExecutaTratamentoDados);
                ThreadProtocolo.IsBackground = true;
                ThreadProtocolo.Name = string.Format("Tratamento protocolo rementente {0}", Remetente);
                // Cleared before Start so a worker started after PararTratamento does not exit at
                // once.
                _Parar = false;
                ThreadProtocolo.Start();

                // Detaching first keeps a single Disposed subscription even when the worker is
                // restarted several times.
                this.Disposed -= new EventHandler(this.PararThread);
                this.Disposed += new EventHandler(PararThread);
            }
            return Dados.Length;
        }


        /// <summary>
        /// Remetente changes before the block is queued, but it affects the thread name only if
        /// this call starts a new worker.
        /// </summary>
        public int TrataDados(byte[] Dados, String EndRemetente)
        {
            Remetente = EndRemetente;
            return TrataDados(Dados);
        }



        /// <summary>
        /// Returns the same array without copying it, along with its length; a null Mensagem throws
        /// on Length.
        /// </summary>
        public virtual int GeraMensagem(Byte[] Mensagem, out Byte[] Retorno)
        {
            Retorno = Mensagem;
            return Retorno.Length;
        }

        /// <summary>
        /// Copies the first QtdBytes bytes. For example, 3 from a 5-byte array gives those 3 bytes.
        /// A QtdBytes larger than the array makes Array.Copy throw ArgumentException.
        /// </summary>
        public virtual Byte[] GeraMensagem(byte[] Mensagem, int QtdBytes)
        {
            Byte[] Retorno = new Byte[QtdBytes];
            Array.Copy(Mensagem, Retorno, QtdBytes);
            return Retorno;
        }

        /// <summary>
        /// Does not wait, and does not clear the queue; the worker exits only after it has drained
        /// its queue.
        /// </summary>
        public void PararTratamento()
        {
            _Parar = true;
        }
    }
}
