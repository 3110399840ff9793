/*
 * Drives a printer peripheral through one of three protocols picked by PadraoProtocolo. Tol451 and
 * Generico text is queued in ListaDadosaEnviar and sent through the inherited
 * EnviaMensagemPeriferico when ProntoParaEnviar runs. Bematech text is split into lines, each
 * line's $code$ marker sets the size, alignment or format flags, and the line is printed through
 * ImpBema. PadraoProtocolo should be set before Abre and EnviaDados, since it decides which path
 * each of them takes.
 */
using System;
using System.Collections.Generic;
using Alnolor.Componentes;

namespace Alnolor.Componentes
{
    public partial class Impressora : Periferico
    {
        private ProtocoloImpressora _padraoprotocolo;
        /// <summary>
        /// Scratch text that holds the Bematech line before printing and the item being sent in
        /// ProntoParaEnviar; both paths reset it to empty afterwards.
        /// </summary>
        private string _dadosaenviar = "";
        /// <summary>
        /// Format flags set by $F...$ codes. They stay set across lines and calls until changed,
        /// and only FormatoNormal clears the others.
        /// </summary>
        private bool _FormatoNormal;
        private bool _FormatoNegrito;
        private bool _FormatoItalico;
        private bool _FormatoSublinhado;
        private bool _FormatoExpandido;
        /// <summary>
        /// Size flags; setting any of the three to true clears the other two, so at most one is
        /// ever true.
        /// </summary>
        private bool _TamanhoNormal;
        private bool _TamanhoElite;
        private bool _TamanhoCondensado;
        /// <summary>
        /// Alignment flags, kept mutually exclusive the same way: setting one to true clears the
        /// other three.
        /// </summary>
        private bool _AlinhaNormal;
        private bool _AlinhaDireita;
        private bool _AlinhaEsquerda;
        private bool _AlinhaCentro;

        /// <summary>
        /// Driver object for the Bematech path, created once by AbreBematech and used by EnviaDados
        /// to print.
        /// </summary>
        public Bematech.MiniImpressoras.ImpressoraNaoFiscal ImpBema;
        /// <summary>
        /// FIFO queue of outgoing messages; ProntoParaEnviar sends and removes the oldest entry.
        /// </summary>
        private List<string> ListaDadosaEnviar = new List<string>();

        
        public bool FormatoNormal
        {
            get { return _FormatoNormal; }
            set { _FormatoNormal = value;
                // Turning Normal on clears the four other flags. The other setters never clear
                // Normal, so Normal can still read true alongside a flag set later.
                if (value)
                {
                    FormatoExpandido = false;
                    FormatoItalico = false;
                    FormatoSublinhado = false;
                    FormatoNegrito = false;
                }
            }
        }

        public bool FormatoNegrito
        {
            get { return _FormatoNegrito; }
            set { _FormatoNegrito = value; }
        }

        public bool FormatoItalico
        {
            get { return _FormatoItalico; }
            set { _FormatoItalico = value; }
        }

        public bool FormatoSublinhado
        {
            get { return _FormatoSublinhado; }
            set { _FormatoSublinhado = value; }
        }

        public bool FormatoExpandido
        {
            get { return _FormatoExpandido; }
            set { _FormatoExpandido = value; }
        }

        public bool TamanhoNormal
        {
            get { return _TamanhoNormal; }
            set { _TamanhoNormal = value; 
                if(value){
                    TamanhoElite = false;
                    TamanhoCondensado = false;
                }
            }
        }

        public bool TamanhoElite
        {
            get { return _TamanhoElite; }
            set { _TamanhoElite = value; 
                if(value){
                    TamanhoNormal = false;
                    TamanhoCondensado = false;
                }}
        }

        public bool TamanhoCondensado
        {
            get { return _TamanhoCondensado; }
            set { _TamanhoCondensado = value; 
                if(value){
                    TamanhoNormal = false;
                    TamanhoElite = false;
                }}
        }

        public bool AlinhaNormal
        {
            get { return _AlinhaNormal; }
            set { _AlinhaNormal = value; 
                if(value){
                    AlinhaCentro = false;
                    AlinhaDireita = false;
                    AlinhaEsquerda = false;
                }}
        }

        public bool AlinhaDireita
        {
            get { return _AlinhaDireita; }
            set { _AlinhaDireita = value; 
                    if(value){
                        AlinhaCentro = false;
                        AlinhaNormal = false;
                        AlinhaEsquerda = false;
                    }}
        }

        public bool AlinhaEsquerda
        {
            get { return _AlinhaEsquerda; }
            set { _AlinhaEsquerda = value; 
                if(value){
                    AlinhaCentro = false;
                    AlinhaDireita = false;
                    AlinhaNormal = false;
                }}
        }

        public bool AlinhaCentro
        {
            get { return _AlinhaCentro; }
            set { _AlinhaCentro = value; 
                if(value){
                    AlinhaNormal = false;
                    AlinhaDireita = false;
                    AlinhaEsquerda = false;
                }}
        }

        public string Dadosaenviar
        {
            get
            {
                return _dadosaenviar;
            }
            set
            {
                _dadosaenviar = value;
            }
        }
        
        public event ErroProtocoloEventHandler OnErroProtocolo;

        public Impressora()
		{
            this.Dadosaenviar = "";            
            this.OnDadosProntos += new DadosProtocoloEventHandler(NaChegadaDadosPeriferico);
        }

        private void NaChegadaDadosPeriferico(object sender, DadosProtocoloEventArgs e)
        {
            // After PadraoProtocolo is set to Bematech, ProtocoloComunicacao is null, so incoming
            // data is dropped on that path.
            if (ProtocoloComunicacao != null)
                ProtocoloComunicacao.TrataDados(e.Dado);
        }

        public ProtocoloImpressora PadraoProtocolo
        {
            get
            {
                return _padraoprotocolo;
            }

            set
            {
                _padraoprotocolo = value;

                // Each assignment creates a fresh protocol object, even for the same value, so its
                // state and event wiring start over. A value not listed leaves
                // ProtocoloComunicacao as it was.
                switch (_padraoprotocolo)
                {
                    case ProtocoloImpressora.Tol451:    
                        // Only Tol451 wires OnProntoParaEnviar, so only on this path does the
                        // protocol object decide when the next queued message leaves.
                        ProtocoloComunicacao = new ImpTol451();
                        (ProtocoloComunicacao as ImpTol451).OnErroProtocolo += this.NoErroProtocolo;
                        (ProtocoloComunicacao as ImpTol451).OnProntoParaEnviar += this.ProntoParaEnviar;
                        break;

                    case ProtocoloImpressora.Bematech:
                        ProtocoloComunicacao = null;
                        break;

                    case ProtocoloImpressora.Generico:
                        ProtocoloComunicacao = new Protocolo();
                        break;
                }

            }
        }

        public bool AbreBematech()
        {
            try
            {
                // ImpBema is created only once, on PortaSerial with model MP20FIT, and later calls
                // return true without reopening. Any exception from the constructor makes the
                // method return false.
                if (ImpBema == null)
                    this.ImpBema = new Bematech.MiniImpressoras.ImpressoraNaoFiscal(Bematech.ModeloImpressoraNaoFiscal.MP20FIT, this.PortaSerial); 
                return true;
            }
            catch
            {
                return false;
            }
        }

        public override bool Abre()
        {
            // The Bematech path bypasses base.Abre, so the base port is not opened for it.
            if (PadraoProtocolo == ProtocoloImpressora.Bematech)
                return AbreBematech();
            else
                return base.Abre();
        }

        /// <summary>
        /// Handles only the first $code$ marker in a line. The code between the first two $ signs
        /// updates the flags, and the text after the closing $ is returned, dropping any text
        /// before the opening $. For example, "$AC$Total" sets AlinhaCentro and returns "Total",
        /// and "ab$TN$cd" sets TamanhoNormal and returns "cd". A line with no $, or with a single
        /// $, is returned unchanged.
        /// </summary>
        private string MontaDadosBematech(string dados)
        {
         
                int ini = dados.IndexOf("$");
                
                if (ini >= 0)
                {
                    string restante = dados.Substring(ini + 1, dados.Length - ini - 1);
                    int fim = restante.IndexOf("$");
                    if (fim < 0)
                        return dados;
                    
                    String codigo = restante.Substring(0, fim);
                    if (codigo == "TN")
                    {
                        TamanhoNormal = true;
                    }
                    else if (codigo == "TE")
                    {
                        TamanhoElite = true;
                    }
                    else if (codigo == "TC")
                    {
                        TamanhoCondensado = true;
                    }
                    else if (codigo == "AN")
                    {
                        AlinhaNormal = true;
                    }
                    else if (codigo == "AD")
                    {
                        AlinhaDireita = true;
                    }
                    else if (codigo == "AE")
                    {
                        AlinhaEsquerda = true;
                    }
                    else if (codigo == "AC")
                    {
                        AlinhaCentro = true;
                    }
                    else if (codigo.Length > 0 && codigo[0] == 'F')
                    {
                        if (codigo.IndexOf("T") >= 0)
                        {
                            FormatoNegrito = true;
                        }
                        if (codigo.IndexOf("E") >= 0)
                        {
                            FormatoExpandido = true;
                        }
                        if (codigo.IndexOf("I") >= 0)
                        {
                            FormatoItalico = true;
                        }
                        if (codigo.IndexOf("S") >= 0)
                        {
                            FormatoSublinhado = true;
                        }
                        if (codigo.IndexOf("N") >= 0)
                        {
                            FormatoNormal = true;
                        }
                    }

                    restante = restante.Substring(fim + 1, restante.Length - fim - 1);

                    return restante;
                }
                else
                    return dados;
            
        }

        /// <summary>
        /// Frames text for Tol451: STX (2) first, CRLF after every line, ETX (3) last. A CR,
        /// together with any LF right after it, becomes one CRLF, while a lone LF is copied as an
        /// ordinary character. contLinha starts at 1, so the first forced break follows the 39th
        /// character; later lines restart at 0 and break after their 40th. For example, A, B, CR,
        /// LF, C becomes STX A B CR LF C CR LF ETX.
        /// </summary>
        private string MontaDados451(string dados)
        {
            int contLinha = 1;
            string retorno = Convert.ToString((char)2);
            for (int i = 0; i < dados.Length; i++)
            {
                if ((dados[i] == Convert.ToChar(13)) || (contLinha == 39))
                {
                    if (dados[i] != Convert.ToChar(13))
                        retorno += dados[i];
                    contLinha = 0;
                    if (i + 1 < dados.Length)
                        if (dados[i + 1] == Convert.ToChar(10))
                            i += 1;

                    retorno += Convert.ToChar(13);
                    retorno += Convert.ToChar(10);
                }
                else
                {
                    retorno += dados[i];
                    contLinha += 1;
                }
            }
            // Adds a final CRLF unless the output already ends in LF, so empty input becomes STX
            // CR LF ETX.
            if (retorno[retorno.Length -1] != '\n')
            {
                retorno += Convert.ToChar(13);
                retorno += Convert.ToChar(10);
            }
            retorno += Convert.ToChar(3);
            return retorno;
        }

        /// <summary>
        /// Tol451 messages are only queued here and leave when the protocol raises
        /// OnProntoParaEnviar. Generico queues the message and sends the oldest queued one at once.
        /// Bematech prints line by line, and ImpBema must exist from Abre; otherwise the null
        /// access is caught and reported as an error.
        /// </summary>
        public void EnviaDados(string Dados)
        {
                switch (PadraoProtocolo)
                {
                    case ProtocoloImpressora.Tol451:
                        this.ListaDadosaEnviar.Add(MontaDados451(Dados));
                        break;

                    case ProtocoloImpressora.Generico:
                        this.ListaDadosaEnviar.Add(Dados);
                        ProntoParaEnviar(this, new EventArgs());
                        break;

                    case ProtocoloImpressora.Bematech:

                        string[] Delimitador = { "\r\n"};

                        // StringSplitOptions.None keeps empty pieces, so a blank line or a
                        // trailing CRLF still prints an empty line. The flags set by one line
                        // carry over to the next.
                        string[] linhas = Dados.Split(Delimitador, StringSplitOptions.None);

                        foreach (string linha in linhas)
                        {
                            Dadosaenviar += MontaDadosBematech(linha);
                            Bematech.Texto.TextoFormatado.TamanhoCaracter tam;
                            Bematech.Texto.TextoFormatado.FormatoCaracter form;
                            Bematech.Texto.TextoFormatado.TipoAlinhamento ali;

                            // Fills the size, format and alignment for this line's TextoFormatado,
                            // after MontaDadosBematech has updated the flags.
                            this.FormataBematech(out tam, out form, out ali);

                            // Print failures are reported through OnErroProtocolo.
                            try
                            {
                                Bematech.Texto.TextoFormatado mensagem = new Bematech.Texto.TextoFormatado(this.Dadosaenviar + "\r\n", tam, form, ali);
                                mensagem.TabelaCaracteres = ImpBema.TabelaCaracteres;
                                // Cleared before Imprimir, so text that fails to print is not
                                // carried over to the next line.
                                this.Dadosaenviar = "";
                                this.ImpBema.Imprimir(mensagem);
                            }
                            catch
                            {
                                // Each failed line raises its own error event, and the loop goes
                                // on to the next line.
                                NoErroProtocolo(this, EventArgs.Empty);
                            }
                        }
                        break;
                    
                }
        }

        /// <summary>
        /// Handles both ImpTol451's OnErroProtocolo and Bematech print exceptions, always with
        /// TipoErro Desconhecido; with no subscriber the error is dropped.
        /// </summary>
        private void NoErroProtocolo(object Sender, EventArgs e)
        {
            if (this.OnErroProtocolo != null)
            {
                ErroProtocoloEventArgs Args = new ErroProtocoloEventArgs();
                Args.TipoErro = TipoErroProtocolo.Desconhecido;
                this.OnErroProtocolo(this, Args);
            }
        }

        private void ProntoParaEnviar(object Sender, EventArgs e)
        {
            // Does nothing when the queue is empty. Otherwise it sends exactly one message, the
            // oldest, so Generico sends one item per EnviaDados call and Tol451 one per
            // OnProntoParaEnviar.
            if(ListaDadosaEnviar.Count > 0)
            {
                this.Dadosaenviar = ListaDadosaEnviar[0].ToString();
                ListaDadosaEnviar.RemoveAt(0);
                this.EnviaMensagemPeriferico(this.Dadosaenviar.ToCharArray());
                this.Dadosaenviar = "";
            }
        }
    }
}
