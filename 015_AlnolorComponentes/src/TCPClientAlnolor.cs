/*
 * Wraps a TcpClient for the components. Abre opens a connection to IP/Porta, or Inicializa adopts
 * a socket that was already accepted. Either way a background thread reads chunks and raises
 * OnChegadaDadosTCP on that thread. Envia writes under a lock so senders on different threads do
 * not interleave. Fecha clears the shared _ClienteTCP field before closing, and the reading thread
 * compares its own client with that field to tell a deliberate close from a failure. Failures set
 * ErroClient and raise OnErroClient.
 */
using System;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading;

namespace Alnolor.Componentes
{
    /// <summary>
    /// Conexão TCP de um cliente: abre a conexão com IP/Porta (ou recebe uma já aceita pelo
    /// TCPServerAlnolor), envia bytes e entrega os bytes recebidos em OnChegadaDadosTCP.
    /// </summary>
    public class TCPClientAlnolor : System.ComponentModel.Component
    {
        private TcpClient _ClienteTCP;
        private Thread _ThreadLeitura;
        private string _IP;
        private int _Porta;
        private bool _UsePing = false;
        private string _ErroClient;
        /// <summary>
        /// Makes Envia's timeout setting and the write of one buffer happen together, with no other
        /// thread's bytes in between.
        /// </summary>
        private readonly object lockerEnvio = new object();

        #region Propriedades

        public TcpClient ClienteTCP
        {
            get { return _ClienteTCP; }
        }

        public string IP
        {
            get { return _IP; }
            set { _IP = value; }
        }

        public int Porta
        {
            get { return _Porta; }
            set { _Porta = value; }
        }

        public bool UsePing
        {
            get { return _UsePing; }
            set { _UsePing = value; }
        }

        public string ErroClient
        {
            get { return _ErroClient; }
            set { _ErroClient = value; }
        }

        #endregion

        #region Eventos

        public event DadosProtocoloEventHandler OnChegadaDadosTCP;

        public event EventHandler OnErroClient;

        /// <summary>
        /// ErroClient holds only the latest message, formatted with the current IP and Porta.
        /// Handlers must read the property, because the event carries empty arguments.
        /// </summary>
        private void GeraErroClient(string msg)
        {
            ErroClient = String.Format("Erro do cliente TCP ({0}:{1}) - {2}", IP, Porta, msg);
            if (OnErroClient != null)
                OnErroClient(this, new EventArgs());
        }

        #endregion

        #region Conexão

        /// <summary>
        /// Assume uma conexão já aceita (lado servidor) e começa a ler os dados dela.
        /// </summary>
        public void Inicializa(TcpClient cliente)
        {
            _ClienteTCP = cliente;
            // IP and Porta are replaced with the peer's endpoint, so error messages name the
            // remote side. If the endpoint is not an IPEndPoint, the previous values stay.
            IPEndPoint remoto = cliente.Client.RemoteEndPoint as IPEndPoint;
            if (remoto != null)
            {
                IP = remoto.Address.ToString();
                Porta = remoto.Port;
            }
            IniciaLeitura();
        }

        public bool Abre()
        {
            return Abre(true);
        }

        /// <summary>
        /// Abre a conexão com IP/Porta; com UsePing o endereço precisa responder ao ping antes.
        /// IniciaRecepcao liga a leitura dos dados recebidos (OnChegadaDadosTCP).
        /// </summary>
        public bool Abre(bool IniciaRecepcao)
        {
            try
            {
                // Any previous connection is closed first. Its reading thread then fails on a
                // client that no longer matches _ClienteTCP and reports nothing.
                Fecha();
                if (UsePing && !RespondePing())
                {
                    GeraErroClient("Sem resposta ao ping");
                    return false;
                }
                _ClienteTCP = new TcpClient();
                _ClienteTCP.NoDelay = true;
                // Connect blocks until it connects or throws. The catch below turns a refusal, a
                // bad address or a null IP into false plus an OnErroClient message.
                _ClienteTCP.Connect(IP.Trim(), Porta);
                if (IniciaRecepcao)
                    IniciaLeitura();
                return _ClienteTCP.Connected;
            }
            catch (Exception ex)
            {
                GeraErroClient("Abre: " + ex.Message);
                _ClienteTCP = null;
                return false;
            }
        }

        /// <summary>
        /// Fecha a conexão; retorna true quando não sobra conexão aberta.
        /// </summary>
        public bool Fecha()
        {
            try
            {
                TcpClient cliente = _ClienteTCP;
                // The field is cleared before Close so that the reading thread's next exception
                // sees a different client and stays silent.
                _ClienteTCP = null;
                if (cliente != null)
                    cliente.Close();
                return true;
            }
            catch (Exception ex)
            {
                GeraErroClient("Fecha: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Informa se a conexão continua aberta (o par não a fechou); com UsePing o endereço
        /// (IPTeste, ou o IP da conexão) também precisa responder ao ping.
        /// </summary>
        public bool TestaClienteConectado(string IPTeste = null)
        {
            try
            {
                TcpClient cliente = _ClienteTCP;
                if (cliente == null || cliente.Client == null || !cliente.Connected)
                    return false;
                // Poll with zero wait is true when data is pending or the peer has closed. With
                // nothing Available, the close is the case: after the peer's FIN, Poll is true and
                // Available is 0, so the method returns false.
                if (cliente.Client.Poll(0, SelectMode.SelectRead) && cliente.Client.Available == 0)
                    return false;
                if (UsePing)
                    return RespondePing(IPTeste ?? IP);
                return true;
            }
            catch
            {
                return false;
            }
        }

        private bool RespondePing()
        {
            return RespondePing(IP);
        }

        private bool RespondePing(string endereco)
        {
            try
            {
                // Ping waits up to 1000 ms. An unresolvable or null address throws, and that
                // counts as no reply.
                using (Ping ping = new Ping())
                    return ping.Send(endereco.Trim(), 1000).Status == IPStatus.Success;
            }
            catch
            {
                return false;
            }
        }

        private void IniciaLeitura()
        {
            _ThreadLeitura = new Thread(LeDados);
            _ThreadLeitura.Name = "Thread Cliente TCP Alnolor";
            _ThreadLeitura.IsBackground = true;
            // The client is passed as an argument, so a later Abre that replaces the field leaves
            // this thread tied to the old connection. IsBackground lets the process exit while the
            // thread is blocked in Read.
            _ThreadLeitura.Start(_ClienteTCP);
        }

        private void LeDados(object conexao)
        {
            TcpClient cliente = (TcpClient)conexao;
            // One read returns at most MaximoBytes bytes, and chunks need not match frame
            // boundaries, so consumers must parse across chunks.
            byte[] buffer = new byte[Constantes.MaximoBytes];
            try
            {
                NetworkStream stream = cliente.GetStream();
                string endereco = ((IPEndPoint)cliente.Client.RemoteEndPoint).Address.ToString();
                int handle = (int)cliente.Client.Handle;
                int lidos;
                // Read returns 0 when the peer closes gracefully, which ends the loop without
                // raising any error.
                while ((lidos = stream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    StatisticsDownUp.SomaRecebidoTCP(lidos);
                    if (OnChegadaDadosTCP != null)
                    {
                        DadosProtocoloEventArgs e = new DadosProtocoloEventArgs();
                        // Each event gets its own copy, because the next Read reuses the buffer.
                        e.Dado = new byte[lidos];
                        Array.Copy(buffer, e.Dado, lidos);
                        e.QtdBytes = lidos;
                        e.EnderecoRemetente = endereco;
                        e.HandleRemetente = handle;
                        OnChegadaDadosTCP(this, e);
                    }
                }
            }
            catch (Exception ex)
            {
                // Leitura encerrada pelo Fecha não é erro.
                if (cliente == _ClienteTCP)
                    GeraErroClient("Leitura: " + ex.Message);
            }
        }

        #endregion

        #region Envio

        public bool Envia(byte[] Dado, int Qtd)
        {
            return Envia(Dado, Qtd, false, 0);
        }

        /// <summary>
        /// Envia os Qtd primeiros bytes de Dado. VerificaConexao testa a conexão antes;
        /// TimeoutEnvio (ms, 0 = sem limite) limita a espera da escrita.
        /// </summary>
        public bool Envia(byte[] Dado, int Qtd, bool VerificaConexao, int TimeoutEnvio)
        {
            try
            {
                TcpClient cliente = _ClienteTCP;
                // A missing or unconnected client returns false without raising OnErroClient. Only
                // exceptions from the write are reported.
                if (cliente == null || !cliente.Connected)
                    return false;
                if (VerificaConexao && !TestaClienteConectado())
                    return false;
                lock (lockerEnvio)
                {
                    // SendTimeout is set on every call because callers share the socket; 0 waits
                    // with no limit. Bytes are counted only after Write returns.
                    cliente.SendTimeout = TimeoutEnvio;
                    cliente.GetStream().Write(Dado, 0, Qtd);
                    StatisticsDownUp.SomaEnviadoTCP(Qtd);
                }
                return true;
            }
            catch (Exception ex)
            {
                GeraErroClient("Envia: " + ex.Message);
                return false;
            }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            // Closing the socket also ends the reading thread without an error report.
            if (disposing)
                Fecha();
            base.Dispose(disposing);
        }
    }
}
