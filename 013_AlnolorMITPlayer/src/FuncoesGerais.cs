namespace Alnolor.MIT.Player
{
    public static class FuncoesGerais
    {
        #region Firewall
        public static void AdicionaPortaAoFirewall(string nomePorta, int porta,
            Alnolor.Componentes.Metodos.TipoPortaComunicacaoEnum tipoPorta, bool geraLog = true)
        {
            // The message is formatted before the call so it is ready for logging, but it is only
            // written when the port could not be added and geraLog is true.
            var msg = string.Format(Mensagens.ErroFirewall, porta);
            if (!Alnolor.Componentes.Metodos.AdicionaPortaFirewall(nomePorta, porta, tipoPorta) && geraLog)
                LoggerApp.GeraLogErro(System.Reflection.MethodBase.GetCurrentMethod().Name, msg);
        }
        #endregion

        /// <summary>
        /// Caminho com o separador do sistema, para as chamadas de imagem (GDI+), que não passam
        /// pelo mapeamento de caminhos do Mono (MONO_IOMAP) como as chamadas de arquivo.
        /// </summary>
        public static string CaminhoNativo(string caminho)
        {
            return caminho.Replace('\\', System.IO.Path.DirectorySeparatorChar);
        }

        #region GetRealIP       
        #region LocalIPAddress
        /// <summary>
        /// Obtem o IP do computador atual
        /// </summary>
        public static string LocalIPAddress()
        {
            // Takes the first IPv4 address the DNS lookup returns for this host's own name; with
            // several adapters, the order of AddressList decides which address wins.
            System.Net.IPHostEntry host = System.Net.Dns.GetHostEntry(System.Net.Dns.GetHostName());
            string ip = "";

            foreach (System.Net.IPAddress devIP in host.AddressList)
            {
                if (devIP.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                {
                    ip = devIP.ToString();
                    break;
                }
            }

            // Returns an empty string when the host has no IPv4 address, for example on an
            // IPv6-only setup.
            return ip;
        }
        #endregion LocalIPAddress

        #endregion GetRealIP

        #region Programas        
        public static void AdicionaProgramaAoFirewall(string tituloPrograma, string appPath)
        {
            var msg = string.Format(Mensagens.ErroAppFirewall, tituloPrograma);
            if (!Alnolor.Componentes.Metodos.AdicionaProgramaFirewall(tituloPrograma, appPath))
                LoggerApp.GeraLogErro(System.Reflection.MethodBase.GetCurrentMethod().Name, msg);
        }
        #endregion

        /// <summary>
        /// Scales the font by the smaller of the width and height ratios so the text still fits on
        /// both axes. Example: 1920x1080 to 960x720 gives ratios 0.5 and 0.667, so size 20 becomes
        /// 10.
        /// </summary>
        public static float CalcularTamanhoFonte(float LarguraAtual, float AlturaAtual, float LarguraOriginal,
            float AlturaOriginal, float FontSize)
        {
            float novoFont;
            // A zero original width or height gives an infinite or NaN ratio, because float
            // division does not throw.
            var relacaoX = (float)LarguraAtual / LarguraOriginal;
            var relacaoY = (float)AlturaAtual / AlturaOriginal;
            if (relacaoX > relacaoY)
                novoFont = FontSize * relacaoY;
            else
                novoFont = FontSize * relacaoX;
            return novoFont;
        }

        /// <summary>
        /// Turns a percentage into pixels, for example 25 percent of a 800-pixel panel gives 200.
        /// Convert.ToInt32 rounds half to even, so 2.5 becomes 2.
        /// </summary>
        public static int ObtemMedidaProporcional(double valor, double valorPanel)
        {
            double c = valor / 100 * valorPanel;
            return System.Convert.ToInt32(c);
        }

        /// <summary>
        /// Retornar o percentual que o valor menor corresponde ao valor maior
        /// </summary>
        public static double ObtemRelacaoProporcional(double menorValor, double maiorValor)
        {
            //Formula:  (menorValor * 100) / maiorValor
            double c = (menorValor * 100) / maiorValor;
            // The percentage is rounded to a whole number even though the return type is double,
            // for example 1 of 3 gives 33.0 and not 33.33. A zero maiorValor gives infinity or
            // NaN, and Convert.ToInt32 throws an OverflowException for either.
            return System.Convert.ToInt32(c);
        }

        #region Diretórios
        public static string ObtemFonteDigitoSenha()
        {
            return string.Format(@"{0}\{1}\{2}", Alnolor.Componentes.InfoProduto.AreaSalvacaoDadosComum(),
                "Fonts", "LCDML___.ttf");
        }
        #endregion Diretórios

        #region Texto Previsão tempo
        /// <summary>
        /// Makes the first letter of the text, and the first letter after each period, upper case
        /// and every other letter lower case. Example: "CHUVA FORTE. VENTO" becomes "Chuva forte.
        /// Vento". Spaces do not reset the flag, so later words stay lower case.
        /// </summary>
        public static string FormatarTextoPrevisaoTempo(string condicaoClimatica)
        {
            var letraMaiuscula = true;
            var textoFormatado = new System.Text.StringBuilder();
            foreach (var letra in condicaoClimatica)
            {
                if ((letra == ' ') || (letra == '.'))
                {
                    if (letra == '.')
                        letraMaiuscula = true;
                    textoFormatado.Append(letra);
                }
                else
                {
                    if (letraMaiuscula)
                        textoFormatado.Append(letra.ToString().ToUpper());
                    else
                        textoFormatado.Append(letra.ToString().ToLower());
                    letraMaiuscula = false;
                }
            }
            return textoFormatado.ToString();
        }
        #endregion Texto Previsão tempo

        public static System.Collections.Generic.List<string> RetornaEnderecosComputador()
        {
            var ips = Alnolor.Componentes.Metodos.PegaEnderecoIP();
            // Drops loopback entries and, by matching any colon, every IPv6 address, leaving only
            // IPv4 addresses to show or use.
            ips.RemoveAll(e => e.Contains("127.0.0.1"));
            ips.RemoveAll(e => e.Contains(":"));
            return ips;
        }

        #region Proxy
        /// <summary>
        /// Método feito para alterar a variavel no registro para que o Alnolor.Componente.ValidaProgramacaoServidor possa usar o componente WebCLient que
        /// utiliza as configurações de OS( configurdas no registro)
        /// </summary>
        public static void ConfiguraProxyNoRegistro(System.Net.WebProxy proxy)
        {
            // This is the per-user key that WebClient and WinINet read for the system proxy, so
            // the change affects only the user running the player.
            const string CHAVE_INTERNET = "Software\\Microsoft\\Windows\\CurrentVersion\\Internet Settings";

            try
            {
                // OpenSubKey returns null when the key is missing, and the SetValue calls below
                // then throw a NullReferenceException.
                using (var reg = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(CHAVE_INTERNET, true))
                {
                    if (proxy != null)
                    {
                        var proxyAddress = proxy.Address.ToString();
                        reg.SetValue("ProxyEnable", 1);

                        if (proxy.Credentials != null)
                        {
                            var credentials = (System.Net.NetworkCredential)proxy.Credentials;
                            // Only the user name is embedded as user@address in ProxyServer; the
                            // password is kept in the WebProxy credentials and not in the registry.
                            // The cast assumes Credentials is a NetworkCredential, as
                            // ConfigurarProxy sets it.
                            proxyAddress = string.Format("{0}@{1}", credentials.UserName, proxy.Address);
                        }
                        reg.SetValue("ProxyServer", proxyAddress);
                    }
                    else
                    {
                        // Only ProxyEnable is cleared, so the last ProxyServer value stays in the
                        // registry.
                        reg.SetValue("ProxyEnable", 0);
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Rethrowing with "throw ex" resets the exception's stack trace to this method.
                throw ex;
            }
        }

        /// <summary>
        /// Aplica a configuração de proxy vinda na programação do Manager
        /// </summary>
        public static System.Net.WebProxy ConfigurarProxy()
        {
            System.Net.WebProxy proxy = null;

            //Se o arquivo de configurações é null, não aplica as configurações de proxy
            if (!string.IsNullOrEmpty(MitController.Instancia.ConfiguracaoProxy))
            {
                // The setting is expected as host;port;user;encryptedPassword. Fewer than three
                // fields throws an IndexOutOfRangeException, and a user with no fourth field fails
                // the same way.
                var dadosConfiguracao = MitController.Instancia.ConfiguracaoProxy.Split(';');
                var url = string.Format("{0}:{1}", dadosConfiguracao[0], dadosConfiguracao[1]);
                proxy = new System.Net.WebProxy(url);

                //Tem usuario de proxy
                if (!string.IsNullOrEmpty(dadosConfiguracao[2]))
                {
                    var credenciais = new System.Net.NetworkCredential(
                        dadosConfiguracao[2],
                        Criptografia.Descriptografa(dadosConfiguracao[3]));

                    proxy.Credentials = credenciais;
                }
            }
            return proxy;
        }
        #endregion Proxy

        public static string RetiraAcentosString(string texto)
        {
            // The two strings are matched by position, so both must keep the same length and
            // order. The ordinals ª and º become A and O.
            char[] com_acentos_maiusculo = "ÄÅÁÂÀÃäáâàãÉÊËÈéêëèÍÎÏÌíîïìÖÓÔÒÕöóôòõÜÚÛüúûùÇçªº".ToCharArray();
            char[] sem_acentos_maiusculo = "AAAAAAaaaaaEEEEeeeeIIIIiiiiOOOOOoooooUUUuuuuCcAO".ToCharArray();
            for (int i = 0; i < com_acentos_maiusculo.Length; i++)
                texto = texto.Replace(com_acentos_maiusculo[i], sem_acentos_maiusculo[i]);
            return texto;
        }

        #region Array
        /// <summary>
        /// Verifica se o item passado está no array
        /// </summary>
        public static bool ProcurarEmArray(string[] array, string item)
        {
            bool result = false;

            // Keeps scanning after a match. The result is the same as a plain contains check using
            // ordinal string equality.
            foreach (var item_array in array)
            {
                if (item_array == item)
                    result = true;
            }
            return result;
        }

        /// <summary>
        /// Busca uma string em um array de string
        /// </summary>
        /// <param name="array">Array de string onde deve ser procurado</param>
        /// <param name="item">String de busca</param>
        /// <param name="posicao">Variavel passada como referencia onde a posição da string encontrada é preenchida. Útil quando usado esse metodo para obter a posição na lista</param>
        public static bool ProcurarEmArray(string[] array, string item, ref int posicao)
        {
            bool result = false;

            for (int i = 0; i < array.Length; i++)
            {
                if (array[i] == item)
                {
                    result = true;
                    // posicao is left unchanged when nothing is found, so callers must check the
                    // returned bool before using it.
                    posicao = i;
                    break;
                }
            }
            return result;
        }
        #endregion Array
    }
}
