/*
 * Runs a TCP listener on every local IPv4 interface and keeps a list of accepted clients, each
 * paired with its last-traffic time and a timer that tracks how long its socket has looked closed.
 * A background thread polls for pending connections. Before an accept, and at most once per
 * configured interval, it prunes clients that are closed or idle too long; every send method also
 * prunes before sending. Data received from any client refreshes that client's timestamp and is
 * passed on through the server's own event, and connects, disconnects and client errors are raised
 * as server events. The list is shared by the accept thread, calling threads and client receive
 * callbacks through one lock object, and ServerTransmitindo marks a send in progress so pruning
 * and Para wait for it.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.ComponentModel;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using Alnolor.Componentes;

namespace Alnolor.Componentes
{
    public partial class TCPServerAlnolor : System.ComponentModel.Component
    {
        /// <summary>
        /// Guards clientesConectados against concurrent use by the accept thread, the threads
        /// calling the send methods, and the client receive callbacks.
        /// </summary>
        private object locker = new object();

        #region Variáveis

        /// <summary>
        /// Entries are added by the accept thread only after the socket is accepted and wrapped, so
        /// every entry starts with a live TCPClientAlnolor.
        /// </summary>
        private List<DadosCliente> clientesConectados = new List<DadosCliente>();
        private TcpListener _ServerTCP;
        private int _Porta;
        private Thread _ThreadServer;
        /// <summary>
        /// When true, a client that sends nothing for longer than TimeoutCliente, and has no unread
        /// bytes, is dropped by the next prune.
        /// </summary>
        private bool _UtilizaTimeoutCliente = true;
        /// <summary>
        /// Milliseconds. Inicializa replaces 0 with 30000, so by default a quiet client is dropped
        /// after 30 s.
        /// </summary>
        private int _TimeoutCliente;
        /// <summary>
        /// Set by each send method for the length of the send. VerificaConexoesFechadas and Para
        /// wait while it is true.
        /// </summary>
        private bool _ServerTransmitindo = false;
        /// <summary>
        /// MinValue makes the first pending connection always trigger a prune, because the elapsed
        /// time is then huge.
        /// </summary>
        private DateTime _ultimaVerificacaoConexoesFechadas = DateTime.MinValue;
        /// <summary>
        /// Minimum gap in milliseconds between prunes done by the accept thread. Send methods prune
        /// regardless of this value.
        /// </summary>
        private int _timeOutEmMsParaVerificarConexoesFechadas = 200;
        /// <summary>
        /// Handed to each DadosCliente at accept time. It is how long in milliseconds a socket may
        /// keep reading as closed before ClienteConectado reports it gone.
        /// </summary>
        private int _timeOutParaDesconectarCliente = 1000;
        /// <summary>
        /// Copied into each client when it is accepted, so a later change affects only clients
        /// accepted afterwards.
        /// </summary>
        private bool _UsePing = false;
        #endregion

        #region Propriedades

        /// <summary>
        /// Public and writable. Setting it true by hand makes pruning and Para wait until it is set
        /// false again.
        /// </summary>
        public bool ServerTransmitindo
        {
            get { return _ServerTransmitindo; }
            set { _ServerTransmitindo = value; }
        }

        public bool UtilizaTimeoutCliente
        {
            get { return _UtilizaTimeoutCliente; }
            set { _UtilizaTimeoutCliente = value; }
        }

        public int TimeoutCliente
        {
            get { return _TimeoutCliente; }
            set { _TimeoutCliente = value; }
        }

        public int Porta
        {
            get { return _Porta; }
            set { _Porta = value; }
        }

        public int TimeOutEmMsParaVerificarConexoesFechadas
        {
            get { return _timeOutEmMsParaVerificarConexoesFechadas; }
            set { _timeOutEmMsParaVerificarConexoesFechadas = value; }
        }

        public int TimeOutParaDesconectarCliente
        {
            get { return _timeOutParaDesconectarCliente; }
            set { _timeOutParaDesconectarCliente = value; }
        }

        public bool UsePing
        {
            get { return _UsePing; }
            set { _UsePing = value; }
        }
        #endregion

        #region Métodos TCP Server

        public void Inicializa()
        {
            // The any-address IPv4 end point, so the listener accepts connections on every local
            // interface.
            IPAddress IPServer = IPAddress.Parse("0.0.0.0");
            // 0 counts as unset here. Any other value, including a negative one, is kept as given.
            if (TimeoutCliente == 0)
                TimeoutCliente = 30000;

            // Porta is read once here, so changing it later has no effect until Inicializa runs
            // again.
            _ServerTCP = new TcpListener(IPServer, Porta);
            _ServerTCP.Start();

            // A background thread does not keep the process alive. It keeps looping as long as
            // _ServerTCP is not null.
            _ThreadServer = new Thread(new ThreadStart(VerificaConexoesServer));
            _ThreadServer.Name = "Thread Servidor TCP Alnolor";
            _ThreadServer.IsBackground = true;
            _ThreadServer.Start();
        }

        /// <summary>
        /// Porta must be set before the parameterless Inicializa runs, because that method builds
        /// the listener from it.
        /// </summary>
        public void Inicializa(int porta)
        {
            Porta = porta;
            Inicializa();
        }

        /// <summary>
        /// Order: first wait for a send to finish, pumping Windows Forms messages every 100 ms so a
        /// UI caller stays responsive. Then abort the accept thread, then stop the listener, and
        /// last close every client, raising OnDesconexaoClient for each one.
        /// </summary>
        public void Para()
        {
            while (ServerTransmitindo)
            {
                System.Threading.Thread.Sleep(100);
                System.Windows.Forms.Application.DoEvents();
            }
            if (_ThreadServer != null)
                _ThreadServer.Abort();
            if (_ServerTCP != null)
                _ServerTCP.Stop();
            EliminaConexoesClient();
        }

        /// <summary>
        /// The event fires only when a handler is attached. The handle is the socket's OS handle
        /// cast to int, and it is the same value the handle overload of EnviaCliente matches on.
        /// </summary>
        private void GeraEventoClientDesconectado(string ip, int handle)
        {
            if (OnDesconexaoClient != null)
            {
                DadosConexaoEventArgs a = new DadosConexaoEventArgs();
                a.EnderecoRemetente = ip;
                a.HandleRemetente = handle;
                OnDesconexaoClient(this, a);
            }
        }

        /// <summary>
        /// Every pass removes the entry at i, so i stays 0 and the loop drains the list from the
        /// front until it is empty. Here the disconnect event is raised while the lock is still
        /// held.
        /// </summary>
        private void EliminaConexoesClient()
        {
            lock (locker)
            {
                int i = 0;
                while (i < clientesConectados.Count)
                {
                    string endereco = clientesConectados[i].TcpClientAlnolor.IP;
                    int handle = (int)clientesConectados[i].TcpClientAlnolor.ClienteTCP.Client.Handle;
                    // Address (kept at accept time, as a dead connection no longer reports it) and
                    // handle are read before closing, since the socket may no longer report them
                    // once closed.
                    clientesConectados[i].TcpClientAlnolor.Fecha();
                    GeraEventoClientDesconectado(endereco, handle);
                    clientesConectados.Remove(clientesConectados[i]);

                }
            }
        }

        /// <summary>
        /// A null argument is never in the list, so it falls through without closing anything or
        /// raising an event.
        /// </summary>
        private void RemoveDaListaConexoes(DadosCliente cliente)
        {
            lock (locker)
            {
                // Removed by reference, so a client another thread already removed is left alone
                // and no other client is taken in its place. Out of the list first, so the client
                // is never checked again, even when closing it fails.
                if (!clientesConectados.Remove(cliente))
                    cliente = null;
            }
            if (cliente != null)
            {
                try
                {
                    // The address kept at accept time: after a failed send Mono no longer reports
                    // the socket's remote end point.
                    string endereco = cliente.TcpClientAlnolor.IP;
                    int handle = (int)cliente.TcpClientAlnolor.ClienteTCP.Client.Handle;
                    cliente.TcpClientAlnolor.Fecha();
                    // Raised outside the lock, so a handler that sends through the server does not
                    // wait on a send that waits for this lock.
                    GeraEventoClientDesconectado(endereco, handle);
                }
                catch (Exception ex)
                {
                    GeraErroServer("RemoveDaListaConexoes - " + ex.Message);
                }
            }
        }

        /// <summary>
        /// The index advances only for a client that is kept. A removal shifts the next client into
        /// slot i. Example: with [A, B, C] where B has been quiet for 31 s under a 30000 ms timeout
        /// and has no bytes available, i=0 keeps A, B is removed at i=1, and C, now at index 1, is
        /// checked next.
        /// </summary>
        private void VerificaConexoesFechadas()
        {
            int i = 0;
            while (i < clientesConectados.Count)
            {
                // While ServerTransmitindo is true this loop neither advances nor removes, so it
                // spins until the send finishes. Another thread may check at the same time, so the
                // entry is read under the lock and the same client, not the index, is removed.
                if (!ServerTransmitindo)
                {
                    DadosCliente cliente = null;
                    try
                    {
                        lock (locker)
                        {
                            if (i >= clientesConectados.Count)
                                break;
                            cliente = clientesConectados[i];
                        }
                        // A socket that ClienteConectado reports gone is removed even if it was
                        // active recently. A live socket is then judged only by how long it has
                        // been quiet.
                        if (cliente.ClienteConectado())
                        {
                            TimeSpan t = DateTime.Now.Subtract(cliente.UltimaComunicacaoCliente);
                            // Requiring Available == 0 keeps a client with buffered, unread bytes
                            // from being dropped just for being quiet.
                            if (UtilizaTimeoutCliente && (cliente.TcpClientAlnolor.ClienteTCP.Client.Available == 0) && (t.TotalMilliseconds > TimeoutCliente))
                                RemoveDaListaConexoes(cliente);
                            else
                                i++;
                        }
                        else
                            RemoveDaListaConexoes(cliente);
                    }
                    catch (Exception ex)
                    {
                        GeraErroServer("VerificaConexoesFechadas: " + ex.Message);
                        // On a socket error, or a client that another check closed meanwhile, the
                        // client just read is removed (when still listed), which also lets the
                        // loop move on instead of failing on the same entry again.
                        RemoveDaListaConexoes(cliente);
                    }
                }
            }
        }

        /// <summary>
        /// Pending is checked before AcceptTcpClient, so the accept runs only when a connection is
        /// already queued, and the loop does not block on it while holding the lock.
        /// </summary>
        private void VerificaConexoesServer()
        {
            while (_ServerTCP != null)
            {
                if (_ServerTCP.Pending())
                {
                    // Pruning here runs only when a connection arrives, so while nobody connects
                    // the accept thread prunes nothing and only the send methods do.
                    TimeSpan t = DateTime.Now.Subtract(_ultimaVerificacaoConexoesFechadas);
                    if (t.TotalMilliseconds > TimeOutEmMsParaVerificarConexoesFechadas)
                    {
                        VerificaConexoesFechadas();
                        _ultimaVerificacaoConexoesFechadas = DateTime.Now;
                    }
                    TCPClientAlnolor clienteTCP = new TCPClientAlnolor();
                    lock (locker)
                    {
                        clienteTCP.UsePing = _UsePing;
                        // Removing each handler before adding it leaves exactly one subscription
                        // of NaChegadaDadosProtocolo and client_OnErroClient.
                        clienteTCP.OnChegadaDadosTCP -= new DadosProtocoloEventHandler(NaChegadaDadosProtocolo);
                        clienteTCP.OnChegadaDadosTCP += new DadosProtocoloEventHandler(NaChegadaDadosProtocolo);
                        clienteTCP.OnErroClient -= new System.EventHandler(client_OnErroClient);
                        clienteTCP.OnErroClient += new System.EventHandler(client_OnErroClient);
                        clienteTCP.Inicializa(_ServerTCP.AcceptTcpClient());
                        // RemoveConexoesMesmoIP runs with the new client's IP before that client
                        // is added, so the new client is not in the list it works on.
                        if (!PermiteIpRepetido)
                            RemoveConexoesMesmoIP(clienteTCP.IP);
                        // The idle timer starts at accept time, so a client that never sends
                        // anything is dropped TimeoutCliente ms after it connects.
                        DadosCliente cliente = new DadosCliente(_timeOutParaDesconectarCliente, clienteTCP);
                        cliente.UltimaComunicacaoCliente = DateTime.Now;
                        clientesConectados.Add(cliente);
                    }
                    if (OnConexaoClient != null)
                    {
                        DadosConexaoEventArgs a = new DadosConexaoEventArgs();
                        // The connect event reads the address from the socket's remote end point.
                        // The disconnect paths use the IP that TCPClientAlnolor kept.
                        a.EnderecoRemetente = ((IPEndPoint)clienteTCP.ClienteTCP.Client.RemoteEndPoint).Address.ToString();
                        a.HandleRemetente = (int)clienteTCP.ClienteTCP.Client.Handle;
                        OnConexaoClient(this, a);
                    }
                }
                // A 1 ms sleep keeps the polling loop from using a whole core when no connection
                // is pending.
                Thread.Sleep(1);
            }
        }

        /// <summary>
        /// The client's error text is passed on as a server error through GeraErroServer, which
        /// adds the current client count.
        /// </summary>
        private void client_OnErroClient(object sender, System.EventArgs e)
        {
            if (sender != null)
                GeraErroServer(((TCPClientAlnolor)sender).ErroClient);
            else
                GeraErroServer("Erro no cliente, mas sender null");
        }

        /// <summary>
        /// The sender is found with Equals, and only its timestamp is refreshed, which keeps it out
        /// of idle pruning. The inner catch lets the data still be forwarded when the lookup fails.
        /// The outer catch turns an exception thrown by a subscriber into OnErroServer.
        /// </summary>
        private void NaChegadaDadosProtocolo(Object sender, DadosProtocoloEventArgs e)
        {
            try
            {
                try
                {
                    lock (locker)
                    {
                        int countClientes = clientesConectados.Count;
                        for (int q = 0; q < countClientes; q++)
                        {
                            // The first match ends the search, because each accepted
                            // TCPClientAlnolor is added to the list once.
                            if (clientesConectados[q].TcpClientAlnolor.Equals(sender as TCPClientAlnolor))
                            {
                                clientesConectados[q].UltimaComunicacaoCliente = DateTime.Now;
                                break;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    GeraErroServer(ex.Message);
                }
                // The same event args are forwarded unchanged, with the server as the sender.
                if (OnChegadaDadosTCP != null)
                    OnChegadaDadosTCP(this, e);
            }
            catch (Exception ex)
            {
                GeraErroServer("Na chegada dados protocolo : " + ex.Message);
            }
        }
        #endregion

        #region Eventos Externos -> Chamada de evento

        public event DadosProtocoloEventHandler OnChegadaDadosTCP;

        /// <summary>
        /// Args carry the remote address string and the socket handle. Together they can identify
        /// one client among several that share an address.
        /// </summary>
        public event DadosConexaoEventHandler OnConexaoClient;

        public event DadosConexaoEventHandler OnDesconexaoClient;

        #endregion

        #region Erro
        /// <summary>
        /// Holds the text of the most recent error only. Each call of GeraErroServer overwrites it.
        /// </summary>
        private string _ErroServer;

        public string ErroServer
        {
            get
            {
                return _ErroServer;
            }
            set
            {
                _ErroServer = value;
            }
        }

        /// <summary>
        /// Raised with empty EventArgs, so handlers read the message from ErroServer.
        /// </summary>
        public event EventHandler OnErroServer;

        /// <summary>
        /// Example: with 2 clients listed and msg "x", ErroServer becomes "Erro do Server (2
        /// conexão(ões) aberta(s))- x".
        /// </summary>
        private void GeraErroServer(string msg)
        {
            ErroServer = String.Format("Erro do Server ({0} conexão(ões) aberta(s))- {1}", clientesConectados.Count, msg);
            if (OnErroServer != null)
                OnErroServer(this, new System.EventArgs());
        }
        #endregion

        #region Envios
        /// <summary>
        /// Sends to every connected client whose remote address string equals Destino exactly, with
        /// no trimming, and returns true if at least one of those sends succeeded. The count is
        /// taken once, and the i &lt; Count check covers the list shrinking during the loop.
        /// </summary>
        public virtual bool Envia(byte[] Dado, int Qtd, string Destino)
        {
            VerificaConexoesFechadas();
            ServerTransmitindo = true;
            bool ret = false;
            try
            {
                // If no listed client matches Destino, ret stays false.
                int countClientes = clientesConectados.Count;
                for (int i = 0; i < countClientes; i++)
                {
                    try
                    {
                        if (i < clientesConectados.Count)
                        {
                            if ((clientesConectados[i] != null) && (clientesConectados[i].TcpClientAlnolor.ClienteTCP != null) && (clientesConectados[i].TcpClientAlnolor.ClienteTCP.Connected))
                            {
                                if (((IPEndPoint)clientesConectados[i].TcpClientAlnolor.ClienteTCP.Client.RemoteEndPoint).Address.ToString() == Destino)
                                {
                                    if (clientesConectados[i].TcpClientAlnolor.Envia(Dado, Qtd))
                                    {
                                        ret = true;
                                        // The timestamp is refreshed only after a successful send,
                                        // unlike in EnviaCliente, where a failed send also
                                        // refreshes it.
                                        clientesConectados[i].UltimaComunicacaoCliente = DateTime.Now;

                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        GeraErroServer("Envia (Parcial): " + ex.Message);
                    }
                }
            }
            catch (Exception ex)
            {
                GeraErroServer("Envia (Geral): " + ex.Message);
                ret = false;
            }
            finally
            {
                ServerTransmitindo = false;
            }
            return ret;
        }

        /// <summary>
        /// Prunes first, then returns true at the first connected client whose address equals IP
        /// with surrounding spaces removed. It returns false for an empty list or when no connected
        /// client matches.
        /// </summary>
        public bool VerificaClienteConectado(string IP)
        {
            VerificaConexoesFechadas();
            lock (locker)
            {
                int countClientes = clientesConectados.Count;
                for (int i = 0; i < countClientes; i++)
                {
                    if (i < clientesConectados.Count)
                    {
                        if ((clientesConectados[i] != null) && (clientesConectados[i].TcpClientAlnolor.ClienteTCP != null) && (clientesConectados[i].TcpClientAlnolor.ClienteTCP.Connected))
                        {
                            if ((((IPEndPoint)clientesConectados[i].TcpClientAlnolor.ClienteTCP.Client.RemoteEndPoint).Address.ToString().Equals(IP.Trim())))
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Result precedence: success from any matching client wins; otherwise the last
        /// disconnected or failed match decides; ClienteNaoEncontrado means no client was checked.
        /// A client that throws gives FalhaNoEnvio unless another one succeeded.
        /// </summary>
        public virtual Enum.RetornoTCPServer EnviaCliente(byte[] Dado, int Qtd, string Destino)
        {
            VerificaConexoesFechadas();
            ServerTransmitindo = true;
            // The result stays ClienteNaoEncontrado only if every listed client is connected and
            // none has Destino as its address.
            Enum.RetornoTCPServer ret = Enum.RetornoTCPServer.ClienteNaoEncontrado;
            try
            {
                lock (locker)
                {
                    int countClientes = clientesConectados.Count;
                    for (int i = 0; i < countClientes; i++)
                    {
                        // A failed client (a dead connection of a restarted device) does not stop
                        // the send to the ones after it.
                        try
                        {
                            if (i < clientesConectados.Count)
                            {
                                // A disconnected entry counts even when it is not the destination.
                                // Example: with [disconnected X, connected Y at another address],
                                // the result is ClienteDesconectou, not ClienteNaoEncontrado.
                                if ((clientesConectados[i] == null) || (clientesConectados[i].TcpClientAlnolor.ClienteTCP == null) || (!clientesConectados[i].TcpClientAlnolor.ClienteTCP.Connected))
                                {
                                    if (ret != Enum.RetornoTCPServer.SucessoNoEnvio)
                                        ret = Enum.RetornoTCPServer.ClienteDesconectou;
                                    continue;
                                }
                                if (((IPEndPoint)clientesConectados[i].TcpClientAlnolor.ClienteTCP.Client.RemoteEndPoint).Address.ToString() == Destino)
                                {
                                    if (clientesConectados[i].TcpClientAlnolor.Envia(Dado, Qtd))
                                    {
                                        ret = Enum.RetornoTCPServer.SucessoNoEnvio;
                                    }
                                    else
                                    {
                                        if (ret != Enum.RetornoTCPServer.SucessoNoEnvio)
                                            ret = Enum.RetornoTCPServer.ClienteNaoConectado;
                                    }
                                    // Refreshed after a failed send as well, so a destination that
                                    // keeps failing is not dropped as idle.
                                    clientesConectados[i].UltimaComunicacaoCliente = DateTime.Now;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            GeraErroServer("EnviaCliente (parcial): " + ex.Message);
                            if (ret != Enum.RetornoTCPServer.SucessoNoEnvio)
                                ret = Enum.RetornoTCPServer.FalhaNoEnvio;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                GeraErroServer("EnviaCliente: " + ex.Message);
                ret = Enum.RetornoTCPServer.FalhaNoEnvio;
            }
            finally
            {
                ServerTransmitindo = false;
            }
            return ret;
        }

        /// <summary>
        /// Matches on both address and handle. Unlike the three-argument overload, it has no try
        /// around each client, so an exception from one client ends the loop and yields
        /// FalhaNoEnvio even if an earlier client succeeded.
        /// </summary>
        public virtual Enum.RetornoTCPServer EnviaCliente(byte[] Dado, int Qtd, string Destino, int HandleDestino)
        {
            VerificaConexoesFechadas();
            ServerTransmitindo = true;
            Enum.RetornoTCPServer ret = Enum.RetornoTCPServer.ClienteNaoEncontrado;
            try
            {
                lock (locker)
                {
                    int countClientes = clientesConectados.Count;
                    for (int i = 0; i < countClientes; i++)
                    {
                        if (i < clientesConectados.Count)
                        {
                            if ((clientesConectados[i] == null) || (clientesConectados[i].TcpClientAlnolor.ClienteTCP == null) || (!clientesConectados[i].TcpClientAlnolor.ClienteTCP.Connected))
                            {
                                if (ret != Enum.RetornoTCPServer.SucessoNoEnvio)
                                    ret = Enum.RetornoTCPServer.ClienteDesconectou;
                                continue;
                            }
                            // The handle comparison uses the same int cast as the connect and
                            // disconnect events, so a handle taken from those events matches here.
                            if ((((IPEndPoint)clientesConectados[i].TcpClientAlnolor.ClienteTCP.Client.RemoteEndPoint).Address.ToString() == Destino) &&
                                ((int)clientesConectados[i].TcpClientAlnolor.ClienteTCP.Client.Handle == HandleDestino))
                            {
                                if (clientesConectados[i].TcpClientAlnolor.Envia(Dado, Qtd))
                                {
                                    ret = Enum.RetornoTCPServer.SucessoNoEnvio;
                                }
                                else
                                {
                                    if (ret != Enum.RetornoTCPServer.SucessoNoEnvio)
                                        ret = Enum.RetornoTCPServer.ClienteNaoConectado;
                                }
                                clientesConectados[i].UltimaComunicacaoCliente = DateTime.Now;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                GeraErroServer("EnviaCliente: " + ex.Message);
                ret = Enum.RetornoTCPServer.FalhaNoEnvio;
            }
            finally
            {
                ServerTransmitindo = false;
            }
            return ret;
        }

        /// <summary>
        /// Broadcast to every listed client. It returns true only if every send succeeded, and true
        /// for an empty list.
        /// </summary>
        public virtual bool Envia(byte[] Dado, int Qtd)
        {
            VerificaConexoesFechadas();
            ServerTransmitindo = true;
            bool ret = true;
            try
            {
                lock (locker)
                {
                    int countClientes = clientesConectados.Count;
                    for (int i = 0; i < countClientes; i++)
                    {
                        try
                        {
                            if (i < clientesConectados.Count)
                            {
                                // The send is evaluated before ret, so a failure does not skip
                                // later clients. Example: with three clients where the second
                                // fails, all three are sent to and the result is false.
                                ret = (clientesConectados[i].TcpClientAlnolor.Envia(Dado, Qtd) && (ret));
                                // Refreshed whether or not the send succeeded.
                                clientesConectados[i].UltimaComunicacaoCliente = DateTime.Now;
                            }
                        }
                        catch (Exception ex)
                        {
                            GeraErroServer("Envia (parcial): " + ex.Message);
                            ret = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                GeraErroServer("Envia (geral): " + ex.Message);
                ret = false;
            }
            finally
            {
                ServerTransmitindo = false;
            }
            return ret;
        }
        #endregion

        #region Dados do cliente
        /// <summary>
        /// Per-client state: the last time traffic passed, and a clock of how long the socket has
        /// continuously looked closed.
        /// </summary>
        private class DadosCliente
        {
            private DateTime _ultimaComunicacaoCliente;
            private int _timeOutParaDesconectarCliente;
            /// <summary>
            /// The last time the socket did not read as closed. ClienteConectado measures the
            /// closed time from this value.
            /// </summary>
            private DateTime _DtUltimaConexao;
            private TCPClientAlnolor _TcpClientAlnolor = null;
            /// <summary>
            /// Set so the first ClienteConectado call starts the clock then, not at
            /// DateTime.MinValue.
            /// </summary>
            private bool _PrimeiraVez = true;

            public DateTime UltimaComunicacaoCliente
            {
                get { return _ultimaComunicacaoCliente; }
                set { _ultimaComunicacaoCliente = value; }
            }

            public TCPClientAlnolor TcpClientAlnolor
            {
                get { return _TcpClientAlnolor; }
            }

            public DadosCliente(int TimeOutParaDesconectarCliente, TCPClientAlnolor TcpClientAlnolor)
            {
                _timeOutParaDesconectarCliente = TimeOutParaDesconectarCliente;
                _TcpClientAlnolor = TcpClientAlnolor;
            }

            /// <summary>
            /// Poll with 10 microseconds that reports readable while Available is 0 means the peer
            /// closed or the socket failed. Only a closed state that lasts longer than the timeout
            /// gives false. Example: with a 1000 ms timeout, a socket seen closed at 0 ms and at
            /// 600 ms still counts as connected, and from just after 1000 ms it counts as gone. A
            /// null ClienteTCP takes the else branch and counts as connected.
            /// </summary>
            public bool ClienteConectado()
            {
                try
                {
                    if (_PrimeiraVez)
                    {
                        _DtUltimaConexao = DateTime.Now;
                        _PrimeiraVez = false;
                    }
                    double tempoSemConexao;
                    if ((_TcpClientAlnolor.ClienteTCP != null) && _TcpClientAlnolor.ClienteTCP.Client.Poll(10, SelectMode.SelectRead) && (_TcpClientAlnolor.ClienteTCP.Client.Available == 0))
                    {
                        TimeSpan t = DateTime.Now.Subtract(_DtUltimaConexao);
                        tempoSemConexao = t.TotalMilliseconds;
                    }
                    else
                    {
                        tempoSemConexao = 0;
                        _DtUltimaConexao = DateTime.Now;
                    }
                    return tempoSemConexao < _timeOutParaDesconectarCliente;
                }
                catch
                {
                    return false;
                }
            }
        }
        #endregion
    }
}
