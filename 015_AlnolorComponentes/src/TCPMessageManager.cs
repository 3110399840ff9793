namespace Alnolor.Componentes
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Net.NetworkInformation;
    using System.Threading;
    using Alnolor.Componentes.Eventos;


    /// <summary>
    /// Resends messages sent with delivery control every _TempoEntreTentativas ms until
    /// VerificaRetorno finds the hash echoed back, or until the message's retry limit is used up.
    /// </summary>
    public class TCPMessageManager
    {
        private const int TAMANHO_HASHCODE = 14;

        private Hashtable ListaMensagens;
        private int _TempoEntreTentativas = 500;
        private Thread threadControle;
        private bool _ThreadAtiva = false;
        private bool _ProcessandoThread = false;  //Variável para indicar se a thread está processando. 
        private Random _Aleatorio = new Random();

        public event EventHandler<EventoPadrao> onMensagemNaoEnviada;
        public event EventHandler<EventoPadrao> onErro;

        /// <summary>
        /// The field is static but is replaced in every constructor. Instances created later
        /// therefore lock a different object from earlier ones.
        /// </summary>
        private static object _Locker = null;


        /// <summary>
        /// Construtor da classe TCPMessageManager
        /// </summary>
        /// <param name="tempoEntreTentativas">Tempo de espera entre as tentativas de envio das mensagens. 
        /// ATENÇÃO: O número de tentativas de envio de cada mensagem é <b>PASSADO POR PARÂMETRO EM CADA MENSAGEM</b></param>
        public TCPMessageManager(int tempoEntreTentativas)
        {
            _Locker = new object();
            this.ListaMensagens = new Hashtable();
            // The value is in milliseconds and is used both as the wait between cycles and as the
            // spacing between retries.
            _TempoEntreTentativas = tempoEntreTentativas;
        }

        /// <summary>
        /// Inicia a thread para controle de envio das mensagens
        /// </summary>
        public void Inicia()
        {
            // It only starts a thread when none is active, so calling it twice does not start two
            // loops.
            if (this._ThreadAtiva) return;
            _ThreadAtiva = true;
            threadControle = new Thread(ControleThread);
            threadControle.IsBackground = true;
            threadControle.Start();
        }

        /// <summary>
        /// Encerra a thread para controle de envio das mensagens
        /// </summary>
        public void Encerra()
        {
            // This only lowers the flag. The thread stops after its current sleep, and any
            // messages still pending stay in the list.
            this._ThreadAtiva = false;
        }

        private void ControleThread()
        {
            List<string> ListaTemp = new List<string>();
            try
            {
                while (_ThreadAtiva)
                {
                    //Bloqueia o _Locker para que não ocorra diferenças entre a lista de mensagens e a lista de parametros
                    lock (_Locker)
                    {
                        _ProcessandoThread = true;
                        IDictionaryEnumerator enumerator = ListaMensagens.GetEnumerator();
                        //Trecho criado para tratar as mensagens que tentaram ser enviadas diversas vezes, mas
                        //não obtiveram êxito, então as retira da lista de mensagens.
                        while (enumerator.MoveNext())
                        {
                            DadosMensagemTCP tempMensagem = enumerator.Value as DadosMensagemTCP;
                            // Expired messages are collected first and removed after the loop.
                            // Removing them from a Hashtable while enumerating it would invalidate
                            // the enumerator.
                            if (tempMensagem.TentativasEfetuadas >= tempMensagem.Tentativas)
                            {
                                ListaTemp.Add(enumerator.Key.ToString());
                                if (onMensagemNaoEnviada != null)
                                    this.onMensagemNaoEnviada(this, new EventoPadrao(String.Empty, tempMensagem));
                            }
                        }
                        foreach (string Key in ListaTemp)
                            ListaMensagens.Remove(Key);
                        ListaTemp.Clear();

                        enumerator = ListaMensagens.GetEnumerator();

                        while (enumerator.MoveNext())
                        {
                            DadosMensagemTCP tempMensagem = enumerator.Value as DadosMensagemTCP;
                            // Every message still in the list is sent again on each cycle, and its
                            // counter goes up whether or not the send worked.
                            EnviaMensagemTCP(tempMensagem);
                            tempMensagem.TentativasEfetuadas++;
                        }
                        _ProcessandoThread = false;
                    }
                    Thread.Sleep(this._TempoEntreTentativas);
                }
            }
            catch (Exception ex)
            {
                // Any exception ends the loop for good, and _ThreadAtiva stays true. After that,
                // Inicia will not start a new thread.
                if (this.onErro != null)
                    this.onErro(this, new EventoPadrao(ex.Message));
            }
            finally
            {
                _ProcessandoThread = false;
            }
        }

        /// <summary>
        /// Cria o HashCode das mensagens que irão para o Alnolor
        /// </summary>
        /// <returns></returns>
        private string CriaHashCode()
        {
            // The hash is 14 digits: HHmmss, then the fraction with trailing zeros dropped, then
            // random digits. For example, "1230451" is 7 characters and gets 7 random digits.
            // Next(0, 9) gives digits from 0 to 8.
            string HashInicial = System.DateTime.Now.ToString("HHmmssFFFF");
            int i = HashInicial.Length;
            for (; i < TAMANHO_HASHCODE; i++)
                HashInicial += this._Aleatorio.Next(0, 9).ToString();
            return HashInicial;
        }
        
        /// <summary>
        /// Cria um nova mensagem a ser enviada para o Alnolor
        /// </summary>
        /// <param name="msg">Mensagem a ser enviada</param>
        /// <param name="opCode">Código de operação. Ex: Tipo de mensagem</param>
        /// <param name="ip">IP do Alnolor a ser enviada a mensagem</param>
        /// <param name="porta">Porta do Alnolor a ser enviada a mensagem</param>
        /// <param name="chaveCripto">Chave de criptografia da mensagem</param>
        /// <param name="controleDeEntrega">Flag para envio da mensagem com controle de entrega</param>
        /// <param name="tag">tag passada a mensagem</param>
        /// <param name="tentativas">Quantidade de tentativas a serem efetaudas para envio da mensagem</param>
        /// <remarks>Obs.: Se a mensagem for enviada com controle de entrega, a mensagem será controlada pelo próprio componente</remarks>
        /// <remarks>Caso contrário, a mensagem será enviada somente uma vez e não será confirmado o sucesso do envio</remarks>
        /// <remarks>Caso seja controle de entrega a quantidade de tentativas só pode ser >= 2, para maiores informações vide a definição de Tentativas</remarks>
        public bool NovaMensagem(string msg, string opCode, string ip, int porta, string chaveCripto, object tag, int tentativas, bool controleDeEntrega)
        {
            lock (_Locker)
            {
                DadosMensagemTCP tempMsg = new DadosMensagemTCP();
                tempMsg.IP = ip;
                tempMsg.Porta = porta;
                tempMsg.ChaveCriptografia = chaveCripto;
                tempMsg.Tag = tag;
                // The counter starts at 1, and each cycle adds one after a send. With tentativas =
                // 3, the message is sent on two cycles before it expires. So delivery control
                // needs at least 2.
                tempMsg.TentativasEfetuadas = 1;
                tempMsg.Tentativas = tentativas;
                // opCode must be numeric. It is formatted as two digits to match NumBytesOpCode =
                // 2, so "7" becomes "07".
                tempMsg.OpCode = string.Format("{0:00}", Convert.ToInt32(opCode));
                string tempHash = this.CriaHashCode();
                while (controleDeEntrega && this.ListaMensagens.ContainsKey(tempHash))
                    tempHash = this.CriaHashCode();
                tempMsg.HashCode = tempHash;
                // The hash goes at the end of the text. The terminal's reply carries it back, and
                // PegaHashCode reads the last 14 characters.
                tempMsg.Mensagem = msg + tempHash;
                if (controleDeEntrega)
                    this.ListaMensagens.Add(tempHash, tempMsg);
                bool retorno = false;
                if (!controleDeEntrega)
                    retorno = this.EnviaMensagemTCP(tempMsg);
                return retorno;
            }
        }
        /// <summary>
        /// Pega o hashCode da mensagem 'manual' vinda do Alnolor
        /// </summary>
        /// <param name="msg">Mensagem a ser enviada</param>
        /// <returns>Returna o Hash da Mensagem ou string.empty caso não haja hash ou o tamanho for inválido</returns>
        public static string PegaHashCode(string msg)
        {
            // Throws on null. Trailing spaces are removed so the hash is still at the end of the
            // text.
            msg = msg.Trim();
            if (msg.Length >= TAMANHO_HASHCODE)
            {
                return msg.Substring((msg.Length - TAMANHO_HASHCODE), TAMANHO_HASHCODE);
            }
            return String.Empty;
        }

        /// <summary>
        /// Avalia o retorno de mensagens e informa se a mensagem foi baixado ou não
        /// </summary>
        /// <param name="msg">Mensagem a ser enviada</param>
        /// <returns>Retorna se a mensagem está presente na lista de envio</returns>
        public bool VerificaRetorno(string msg)
        {
            lock (_Locker)
            {

                bool retorno = false;
                // The test uses >, so a reply made of only the 14-character hash is ignored. The
                // text has to have something before the hash.
                if (msg.Length > TAMANHO_HASHCODE)
                {
                    string HashCode = PegaHashCode(msg);
                    try
                    {
                        // The hash must be numeric. If it is not, the exception is reported
                        // through onErro and the method returns false.
                        Convert.ToInt64(HashCode);
                        if (ListaMensagens.ContainsKey(HashCode))
                        {
                            // This busy-waits on a flag that the thread changes only while it
                            // holds the same lock. It only returns once that flag is false.
                            do
                            {
                            } while (_ProcessandoThread);
                            ListaMensagens.Remove(HashCode);
                            retorno = true;
                        }
                    }
                    catch
                    {
                        if (this.onErro != null)
                            this.onErro(this, new EventoPadrao("HashCode inválido: " + HashCode));
                    }
                }
                return retorno;
            }
        }

        /// <summary>
        /// Envia a mensagem por TCP para o Alnolor informado na criação da mensagem
        /// </summary>
        /// <param name="dadosmsg">Dados da mensagem</param>
        /// <returns>Retorna se a mensagem foi enviada ou não</returns>
        private bool EnviaMensagemTCP(DadosMensagemTCP dadosmsg)
        {
            lock (_Locker)
            {
                bool enviado = false;
                Ping Vs = new Ping();
                // A 10 ms ping runs before each attempt. If the ping fails, nothing is sent and
                // the attempt still counts.
                PingReply PrVs = null;
                try
                {
                    PrVs = Vs.Send(dadosmsg.IP.Trim(), 10);
                }
                catch (Exception ex)
                {
                    if (this.onErro != null)
                        this.onErro(this, new EventoPadrao(ex.Message, dadosmsg));
                }
                if (PrVs != null && PrVs.Status == IPStatus.Success)
                {
                    byte[] DadosEnviar = new byte[dadosmsg.Mensagem.Length];
                    int i = 0;
                    foreach (char c in dadosmsg.Mensagem.ToCharArray())
                    {
                        // Each char is cut to its low byte, so the text should be single-byte. The
                        // output array is replaced by GeraMensagem.
                        DadosEnviar[i] = (byte)c;
                        i++;
                    }
                    byte[] ArrayEnviar = new byte[1024];
                    PTOL PackAlnolor = new PTOL();
                    TCPClientAlnolor ClienteTCP = new TCPClientAlnolor();
                    try
                    {
                        PackAlnolor.Chave = dadosmsg.ChaveCriptografia;
                        PackAlnolor.ComCriptografia = true;
                        PackAlnolor.NumBytesOpCode = 2;
                        PackAlnolor.PossuiDadosBinarios = true;
                        PackAlnolor.OpCode = dadosmsg.OpCode;
                        int TamEnvio = PackAlnolor.GeraMensagem(DadosEnviar, out ArrayEnviar);
                        ClienteTCP.IP = dadosmsg.IP.ToString();
                        ClienteTCP.Porta = dadosmsg.Porta;
                        if (ClienteTCP.Abre())
                        {
                            enviado = ClienteTCP.Envia(ArrayEnviar, TamEnvio);
                            Thread.Sleep(10);
                        }
                    }
                    catch (Exception ex)
                    {
                        if (this.onErro != null)
                            this.onErro(this, new EventoPadrao(ex.Message, dadosmsg));
                    }
                    finally
                    {
                        PackAlnolor = null;
                        // The client is closed only if it is still connected. A failed Abre leaves
                        // nothing to close here.
                        if (ClienteTCP != null && ClienteTCP.ClienteTCP != null && ClienteTCP.ClienteTCP.Connected)
                        {
                            ClienteTCP.Fecha();
                            ClienteTCP = null;
                        }
                    }
                }
                return enviado;
            }
        }

        #region INTERNA - DadosMensagemTCP
        /// <summary>
        /// Classe que armazena os dados da mensagem enviada pelo componente
        /// </summary>
        public class DadosMensagemTCP
        {
            private string _IP = String.Empty;
            /// <summary>
            /// Endereço IP do Alnolor
            /// </summary>
            public string IP
            {
                get { return this._IP; }
                set { this._IP = value; }
            }

            private int _Porta = 0;
            /// <summary>
            /// Porta do Alnolor
            /// </summary>
            public int Porta
            {
                get { return this._Porta; }
                set { this._Porta = value; }
            }

            private string _ChaveCriptografia = String.Empty;
            /// <summary>
            /// Chave de criptografia do pacote
            /// </summary>
            public string ChaveCriptografia
            {
                get { return this._ChaveCriptografia; }
                set { this._ChaveCriptografia = value; }
            }

            private string _Mensagem = String.Empty;
            /// <summary>
            /// Mensagem a ser enviada
            /// </summary>
            public string Mensagem
            {
                get { return this._Mensagem; }
                set { this._Mensagem = value; }
            }

            private int _TentativasEfetuadas = 0;
            /// <summary>
            /// Contador de tentativas envia de mensagem.
            /// Cada mensagem terá X tentativas e não a quantidade total de tentativas do componente
            /// </summary>
            public int TentativasEfetuadas
            {
                get { return this._TentativasEfetuadas; }
                set { this._TentativasEfetuadas = value; }
            }

            private string _HashCode = string.Empty;
            /// <summary>
            /// Hash da mensagem criada pelo componente
            /// </summary>
            public string HashCode
            {
                get { return this._HashCode; }
                set { this._HashCode = value; }
            }

            private string _OpCode = string.Empty;
            /// <summary>
            /// Tipo de mensagem
            /// </summary>
            public string OpCode
            {
                get { return this._OpCode; }
                set { this._OpCode = value; }
            }

            private object _Tag = null;
            /// <summary>
            /// Tag passada pelo componente para a mensagem. Mais tarde, será retornada pelo evento de 'Mensagem não enviada'
            /// </summary>
            public object Tag
            {
                get { return _Tag; }
                set { _Tag = value; }
            }

            private int _Tentativas = 3;
            /// <summary>
            /// Número de tentativas de envio da mensagem
            /// </summary>
            /// <remarks>Não confunda com a quantidade de tentativas efetuadas</remarks>
            public int Tentativas
            {
                get { return _Tentativas; }
                set { _Tentativas = value; }
            }
        }
        #endregion


    }
}
