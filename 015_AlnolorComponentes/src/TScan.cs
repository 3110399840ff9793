/*
 * Answers UDP discovery requests on a port (8880 by default) with this host's IPv4 address and the
 * configured application name and version. Setting Enabled to true starts a background thread that
 * runs ExecutaReadScan. That thread polls the socket every 250 ms for as long as Enabled stays
 * true. Setting Enabled to false closes the socket and aborts the thread. Aplicacao, Versao and
 * the port should be set before Start, because each reply is built from them and the socket binds
 * to the port only when it is first created.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace Alnolor.Componentes
{
    public class TScan
    {
        private bool _Enabled = false;
        /// <summary>
        /// Created lazily by the worker thread and closed and cleared by the Enabled setter, so
        /// both threads touch it.
        /// </summary>
        private UdpClient socketUdp;

        public bool Enabled
        {
            get { return _Enabled; }
            set
            {
                // Each assignment of true starts another thread, while false stops only the thread
                // held in ThreadTScan.
                _Enabled = value;
                if (_Enabled)
                {
                    ThreadTScan = new Thread(new ThreadStart(ExecutaReadScan));
                    ThreadTScan.Start();
                }
                else
                {
                    // Closing the socket here also ends a pending Receive. Clearing the field
                    // makes the next start bind a new socket on the current port.
                    if (socketUdp != null)
                        socketUdp.Close();
                    socketUdp = null;

                    if (ThreadTScan != null)
                        ThreadTScan.Abort();
                }
            }
        }

        private static TScan _Instancia;
        /// <summary>
        /// Creates one shared instance on the first read; TScan can also be built directly with its
        /// public constructor.
        /// </summary>
        public static TScan Instancia
        {
            get
            {
                if (_Instancia == null)
                    _Instancia = new TScan();

                return _Instancia;
            }
        }

        private Thread ThreadTScan;

        /// <summary>
        /// A request is answered only when the datagram contains both of these markers, anywhere
        /// and in any order.
        /// </summary>
        private const string MENSAGEM1_UDP_TSCAN = "?XERIF";
        private const string MENSAGEM2_UDP_TSCAN = "?TSCAN";

        private string _Aplicacao;
        private string _Versao;

        public void Start()
        {
            Enabled = true;
        }

        private int _Porta = 8880;

        /// <summary>
        /// Atende a descoberta na porta UDP informada (Start() usa 8880)
        /// </summary>
        public void Start(int porta)
        {
            _Porta = porta;
            Start();
        }

        public void Stop()
        {
            Enabled = false;
            // Gives the worker thread time to end before the caller continues.
            System.Threading.Thread.Sleep(1000);
        }

        public string Aplicacao
        {
            get { return _Aplicacao; }
            set { _Aplicacao = value; }
        }

        /// <summary>
        /// Construtor do TScan
        /// </summary>
        public TScan()
        {
        }

        public string Versao
        {
            get { return _Versao; }
            set { _Versao = value; }
        }

        private void ExecutaReadScan()
        {
            while (Enabled)
            {
                try
                {
                    // Binds to every local address on _Porta. If the port is busy, the exception
                    // is caught and the bind is retried on the next pass.
                    if (socketUdp == null) socketUdp = new UdpClient(new IPEndPoint(IPAddress.Any, _Porta));
                    // Polling Available keeps Receive from blocking, so the loop can notice when
                    // Enabled turns false.
                    if (socketUdp.Available > 0)
                    {
                        IPEndPoint iep = new IPEndPoint(IPAddress.Any, 0);
                        byte[] mensagemUdp = new byte[1024 * 4];
                        // Receive fills iep with the sender's address, which is where the reply is
                        // sent.
                        mensagemUdp = socketUdp.Receive(ref iep);

                        string mensagem = Encoding.Default.GetString(mensagemUdp);
                        if (mensagem.IndexOf(MENSAGEM1_UDP_TSCAN) != -1)
                        {
                            if (mensagem.IndexOf(MENSAGEM2_UDP_TSCAN) != -1)
                            {
                                // When the host has several IPv4 addresses, the last one in the
                                // list is used. With none, IpLocal stays empty and unpadded.
                                IPHostEntry H = Dns.GetHostEntry(Dns.GetHostName());
                                String IpLocal = "";
                                if (H != null && H.AddressList.Length != 0)
                                    foreach (IPAddress ipaddress in H.AddressList)
                                        if (ipaddress.AddressFamily == AddressFamily.InterNetwork)
                                            IpLocal = ipaddress.ToString().PadRight(16);

                                // Builds a fixed-width reply: Aplicacao "APP" and Versao "1.0"
                                // give "?TSCAN" + a 16-char IP + "APP       " + "1.0   ", and
                                // longer values are not cut. A null Aplicacao or Versao makes
                                // PadRight throw, so no reply is sent.
                                String resposta = String.Format("?TSCAN{0}{1}{2}", IpLocal, Aplicacao.PadRight(10), Versao.PadRight(6));
                                ASCIIEncoding asen = new ASCIIEncoding();
                                byte[] uDpMensagem = asen.GetBytes(resposta);
                                socketUdp.Send(uDpMensagem, resposta.Length, iep);
                            }
                        }
                    }
                    Thread.Sleep(250);
                }
                catch
                {
                    // Any failure, including a closed socket, is swallowed, and the loop waits
                    // before retrying.
                    Thread.Sleep(250);
                }
            }
        }
    }
}
