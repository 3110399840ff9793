/*
 * Callers set Chave and DadoOperacao, either directly or from a string through
 * ConfiguraStringParaDadoOperacao, then call Criptografa or Descriptografa, which pass the data
 * and four key bytes to Emb1406.Emb through fixed 4096-byte stack buffers, and finally read
 * ResultadoOperacao or its trimmed string form. Criptografa first pads the data with spaces to a
 * multiple of 8 bytes and returns false on any exception. MontaStringConexao works on its own: it
 * parses INI text held in memory into a SQL Server connection string and uses SenhaDesmascarada to
 * turn the password field's three-digit groups back into bytes.
 */
namespace Alnolor.Componentes
{
    public partial class Criptografia
    {
        /// <summary>
        /// This is the input for both Criptografa and Descriptografa, and DadoOperacaoComEspacos
        /// also reads it.
        /// </summary>
        private byte[] FDadoOperacao;

        /// <summary>
        /// Only the first four characters are used, each cast to a byte, so Chave must hold at
        /// least four characters.
        /// </summary>
        private string FChave;

        /// <summary>
        /// Criptografa and Descriptografa assign this only on their success path, so a call that
        /// returns false early leaves the previous result in place.
        /// </summary>
        private byte[] FResultadoOperacao;

        public string Chave
        {
            get
            {
                return this.FChave;
            }

            set
            {
                this.FChave = value;
            }
        }

        public byte[] DadoOperacao
        {
            get
            {
                return this.FDadoOperacao;
            }

            set
            {
                this.FDadoOperacao = value;
            }
        }

        public byte[] DadoOperacaoComEspacos
        {
            get
            {
                // The divisor is always between 1 and 8. For example, 13 bytes give 8 - 5 = 3 and
                // are padded to 16, while 16 bytes give 8 and are padded to 24.
                int divisor = Constantes.DivisorCriptografia - (DadoOperacao.Length % Constantes.DivisorCriptografia);
                byte[] dadoComEspacos = new byte[DadoOperacao.Length + divisor];

                for (int i = 0; i < DadoOperacao.Length; i++)
                {
                    dadoComEspacos[i] = DadoOperacao[i];
                }

                int x = DadoOperacao.Length;

                if (divisor != 0)
                {
                    for (int i = 0; i < divisor; i++)
                    {
                        dadoComEspacos[x] = 32; //32=Caracter de Espaço
                        x++;
                    }
                }

                return dadoComEspacos;
            }
        }

        public byte[] ResultadoOperacao
        {
            get
            {
                return this.FResultadoOperacao;
            }

            set
            {
                this.FResultadoOperacao = value;
            }
        }

        public string ResultadoOperacaoString
        {
            get
            {
                if (ResultadoOperacao != null && ResultadoOperacao.Length > 0)
                {
                    unsafe
                    {
                        // Each byte is reinterpreted as an sbyte for the string(sbyte*)
                        // constructor. Trim then strips the space padding that Criptografa added.
                        sbyte* linha1 = stackalloc sbyte[ResultadoOperacao.Length];

                        for (int i = 0; i < ResultadoOperacao.Length; i++)
                        {
                            linha1[i] = (sbyte)ResultadoOperacao[i];
                        }

                        string temp = new string(linha1, 0, ResultadoOperacao.Length);

                        return temp.Trim();
                    }
                }
                else
                {
                    return "";
                }
            }
        }

        public void ConfiguraStringParaDadoOperacao(string valor)
        {
            // Each char keeps only its low 8 bits, so characters above code 255 lose their high
            // byte.
            this.DadoOperacao = new byte[valor.Length];

            for (int i = 0; i < valor.Length; i++)
            {
                this.DadoOperacao[i] = (byte)valor[i];
            }
        }

        public bool Criptografa()
        {
            unsafe
            {
                // mensagem2 receives the padded input and mensagem1 receives the output; both are
                // limited to MaximoBytes, which is 4096.
                byte* mensagem1 = stackalloc byte[Constantes.MaximoBytes];
                byte* mensagem2 = stackalloc byte[Constantes.MaximoBytes];

                try
                {
                    int divisor = Constantes.DivisorCriptografia - (this.DadoOperacao.Length % Constantes.DivisorCriptografia);

                    // The check runs before the copy so the padded data fits in mensagem2. For
                    // example, 4090 bytes pad to 4096 and pass, but 4096 bytes pad to 4104 and
                    // return false.
                    if (this.DadoOperacao.Length + divisor > Constantes.MaximoBytes)
                    {
                        return false;
                    }

                    for (int i = 0; i < this.DadoOperacao.Length; i++)
                    {
                        mensagem2[i] = this.DadoOperacao[i];
                    }

                    int x = this.DadoOperacao.Length;

                    if (divisor != 0)
                    {
                        for (int i = 0; i < divisor; i++)
                        {
                            mensagem2[x] = 32; //32=Caracter de Espaço
                            x++;
                        }
                    }

                    // DivisorCriptografia / 2 gives 4 key bytes. A Chave shorter than four
                    // characters throws here, and the catch turns that into false.
                    byte* chaveCripto = stackalloc byte[(int)Constantes.DivisorCriptografia / 2];

                    for (int i = 0; i < 4; i++)
                    {
                        chaveCripto[i] = (byte)this.Chave[i];
                    }

                    Emb1406.Emb classeCrip = new Emb1406.Emb();

                    // The return value is taken as the number of bytes in mensagem1 and is checked
                    // again against the buffer size before the copy.
                    x = (int)classeCrip.CriptografaMensagem(chaveCripto, mensagem2, mensagem1, x);

                    if (x > Constantes.MaximoBytes)
                    {
                        return false;
                    }

                    this.ResultadoOperacao = new byte[x];

                    for (int i = 0; i < x; i++)
                    {
                        this.ResultadoOperacao[i] = mensagem1[i];
                    }

                    return true;
                }
                catch
                {
                    return false;
                }
            }
        }

        public bool Descriptografa()
        {
            unsafe
            {
                byte* mensagem1 = stackalloc byte[Constantes.MaximoBytes];
                byte* mensagem2 = stackalloc byte[Constantes.MaximoBytes];

                int x = this.DadoOperacao.Length;

                // The input must hold 1 to 4096 bytes, otherwise the method returns false without
                // touching ResultadoOperacao.
                if (x > 0 && x <= Constantes.MaximoBytes)
                {
                    for (int i = 0; i < x; i++)
                    {
                        mensagem1[i] = this.DadoOperacao[i];
                    }

                    byte* chaveCripto = stackalloc byte[(int)Constantes.DivisorCriptografia / 2];

                    for (int i = 0; i < 4; i++)
                    {
                        chaveCripto[i] = (byte)this.Chave[i];
                    }

                    Emb1406.Emb classeCrip = new Emb1406.Emb();

                    // DesCriptografaMensagem receives mensagem1 and the same four key bytes that
                    // Criptografa uses, and fills mensagem2.
                    x = (int)classeCrip.DesCriptografaMensagem(chaveCripto, mensagem1, mensagem2, x);

                    // The result length is the input length less 8; for example, 24 bytes in give
                    // 16 out, and an input of 8 bytes or fewer returns false.
                    x = this.DadoOperacao.Length - Constantes.DivisorCriptografia;

                    if (x > 0)
                    {
                        this.ResultadoOperacao = new byte[x];

                        for (int i = 0; i < x; i++)
                        {
                            this.ResultadoOperacao[i] = mensagem2[i];
                        }

                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;

                }
            }
        }

        /// <summary>
        /// The keys must appear in this order: a first key, NomeBaseDados=, ModoAutenticacao=,
        /// Login=, Senha=, DiretorioArqMDF=. For example,
        /// "A=SRV\r\nNomeBaseDados=DB\r\nModoAutenticacao=1\r\nLogin=" yields "Data Source=
        /// SRV;Initial Catalog =DB".
        /// </summary>
        public string MontaStringConexao(string arqIniEmMemoria)
        {
            string ConexaoSQL = string.Empty;

            string banco, dataSource, datalevel, login, senha, diretorioMDF;

            //Initial Catalog,Data Source 
            try
            {
                //obtenção do nome do Banco de Dados
                arqIniEmMemoria = arqIniEmMemoria.Replace("\r\n", "");
                // Each step cuts the text through the next '=' and then reads the value up to the
                // name of the following key, which works only because the line breaks were removed
                // first.
                arqIniEmMemoria = arqIniEmMemoria.Remove(0, arqIniEmMemoria.IndexOf('=') + 1);
                dataSource = arqIniEmMemoria.Substring(0, arqIniEmMemoria.IndexOf("NomeBaseDados="));
                arqIniEmMemoria = arqIniEmMemoria.Remove(0, arqIniEmMemoria.IndexOf('=') + 1);
                banco = arqIniEmMemoria.Substring(0, arqIniEmMemoria.IndexOf("ModoAutenticacao="));
                //se vai conectar com conta SQL ou NT
                arqIniEmMemoria = arqIniEmMemoria.Remove(0, arqIniEmMemoria.IndexOf('=') + 1);
                datalevel = arqIniEmMemoria.Substring(0, arqIniEmMemoria.IndexOf("Login="));
                ConexaoSQL = "Data Source= " + dataSource + ";Initial Catalog =" + banco;
                //se usa conta SQL
                if (datalevel != "1")
                {
                    //login
                    arqIniEmMemoria = arqIniEmMemoria.Remove(0, arqIniEmMemoria.IndexOf('=') + 1);
                    login = arqIniEmMemoria.Substring(0, arqIniEmMemoria.IndexOf("Senha="));
                    //senha
                    arqIniEmMemoria = arqIniEmMemoria.Remove(0, arqIniEmMemoria.IndexOf('=') + 1);
                    // diretorioMDF holds the Senha value, meaning the text between "Senha=" and
                    // "DiretorioArqMDF=", which SenhaDesmascarada turns into password bytes.
                    diretorioMDF = arqIniEmMemoria.Substring(0, arqIniEmMemoria.IndexOf("DiretorioArqMDF="));
                    senha = "";
                    foreach (byte caractere in this.SenhaDesmascarada(diretorioMDF))
                    {
                        senha += System.Convert.ToChar(caractere);
                    }
                    ConexaoSQL += "; user id = " + login + ";password=" + senha + "; Persist Security Info=True";
                }
            }
            catch
            {
                // A missing key makes IndexOf return -1 and Substring throw, so the method yields
                // an empty string instead of a partial connection string.
                ConexaoSQL = string.Empty;
            }
            return ConexaoSQL;
        }

        /// <summary>
        /// Reads the text in groups of three decimal digits, each becoming one byte; for example,
        /// "065066" gives {65, 66}. A trailing group shorter than three characters is ignored.
        /// </summary>
        public byte[] SenhaDesmascarada(string Mensagem)
        {
            byte[] msgAscii = new byte[Mensagem.Length / 3];

            try
            {
                for (int i = 0; i < msgAscii.Length; i++)
                {
                    msgAscii[i] = System.Convert.ToByte(Mensagem.Substring(i * 3, 3));
                }
            }
            catch
            {
                // A single group that is not a number from 0 to 255, such as "300", zeroes the
                // whole array rather than just that byte.
                for (int i = 0; i < msgAscii.Length; i++)
                {
                    msgAscii[i] = 0;
                }
            }

            return msgAscii;
        }
    }
}
