/*
 * Tracks in memory which scales and terminals are using each licence, and decides whether a
 * terminal may take a licence seat. A terminal request is checked against the licence's code and
 * software, then against the Clientes dictionary, where each seat is keyed by terminal number and
 * client address. Accepted requests also get a "TERMINAL_n" entry in the licence's terminal list,
 * and LiberaAcessoTerminal and LiberaAcessoTerminalOcioso undo both records. Scale connections are
 * kept separately in Conexoes. Every public method catches its own exceptions, logs them through
 * LogHK and returns a failure value instead of throwing.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using Alnolor.Componentes;
using talnevan.lmp.comuns.Erros;
using talnevan.lmp.comuns.Log;
using talnevan.lmp.comuns.TOs;

namespace talnevan.lmp.comuns
{
    public class LicencasHK
    {

        public LicencasHK()
        {

        }

        /// <summary>
        /// Guards the terminal-list edits in AdicionaAcessoATerminal and RemoveAcessoATerminal;
        /// changes to Clientes go through TryAdd and TryRemove instead.
        /// </summary>
        private static object sincLock = new object();
        private static LicencasHK _obejeto = null;
        /// <summary>
        /// Returns the shared instance, creating it on the first call.
        /// </summary>
        public static LicencasHK Singleton()
        {
            if (_obejeto == null)
            {
                _obejeto = new LicencasHK();
            }

            return _obejeto;
        }


        /// <summary>
        /// Registers a scale connection on the first licence whose code and software match the
        /// BANTOL_INFBAN07 constants, then stops. Returns true only when such a licence was found,
        /// and false when nothing matches or an exception occurs.
        /// </summary>
        public bool InsereBalanca(String IP, String ipRemetente, List<InfoLicenca> infoLicencas)
        {
            bool ret = false;
            try
            {
                foreach (InfoLicenca licenca in infoLicencas)
                {
                    // Code and software are character arrays, turned into strings for the
                    // comparison.
                    String codigo = new String(licenca.LicencaAlnolor.Codigo);
                    String ss = new String(licenca.LicencaAlnolor.Software);
                    if ((codigo == Constantes.BANTOL_INFBAN07_NUMERO_ESTOQUE) && (ss == Constantes.BANTOL_INFBAN07_NOME_SOFTWARE))
                    {
                        AdicionaConexao(licenca, IP, ipRemetente);
                        ret = true;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                LogHK.Objeto.GravaLog(String.Format("Falha:Metodo=InsereBalanca mensagem=[{0}]", ex.Message), EventLogEntryType.Error);
            }
            return ret;
        }

        /// <summary>
        /// Adds the pair of IP and client address to the licence's connections unless that pair is
        /// already present. Quantidade bounds the search loop and goes up by one with each
        /// addition.
        /// </summary>
        public void AdicionaConexao(InfoLicenca licenca, String IP, String ipCliente)
        {
            try
            {
                if (licenca != null && licenca.Conexoes != null)
                {
                    bool Encontrado = false;
                    for (int i = 0; i < licenca.Conexoes.Quantidade; i++)
                    {
                        if (licenca.Conexoes.DadosConexao[i].IP == IP && licenca.Conexoes.DadosConexao[i].EnderecoCliente == ipCliente)
                        {
                            Encontrado = true;
                            break;
                        }
                    }
                    if (!Encontrado)
                    {
                        DadosConexao dadosConexao = new DadosConexao();
                        dadosConexao.IP = IP;
                        dadosConexao.EnderecoCliente = ipCliente;
                        licenca.Conexoes.DadosConexao.Add(dadosConexao);
                        licenca.Conexoes.Quantidade += 1;
                    }
                }
            }
            catch (Exception ex)
            {
                LogHK.Objeto.GravaLog(String.Format("Falha:Metodo=AdicionaConexao mensagem=[{0}]", ex.Message), EventLogEntryType.Error);
            }
        }

        /// <summary>
        /// When the pair is found, removes a connection built from the same IP and client address
        /// and lowers Quantidade by one; when the pair is absent, nothing changes.
        /// </summary>
        public void RemoveBalanca(InfoLicenca licenca, String IP, String ipCliente)
        {
            try
            {
                if (licenca != null && licenca.Conexoes != null)
                {
                    bool Encontrado = false;
                    for (int i = 0; i < licenca.Conexoes.Quantidade; i++)
                    {
                        if (licenca.Conexoes.DadosConexao[i].IP == IP && licenca.Conexoes.DadosConexao[i].EnderecoCliente == ipCliente)
                        {
                            Encontrado = true;
                            break;
                        }
                    }
                    if (Encontrado)
                    {
                        DadosConexao dadosConexao = new DadosConexao();
                        dadosConexao.IP = IP;
                        dadosConexao.EnderecoCliente = ipCliente;
                        licenca.Conexoes.DadosConexao.Remove(dadosConexao);
                        licenca.Conexoes.Quantidade -= 1;
                    }
                }
            }
            catch (Exception ex)
            {
                LogHK.Objeto.GravaLog(String.Format("Falha:Metodo=RemoveBalanca mensagem=[{0}]", ex.Message), EventLogEntryType.Error);
            }
        }

        /// <summary>
        /// Metodo que vai validar a versao, software e licencas de um determinado terminal
        /// </summary>
        /// <param name="pedido">dados dos pedidos a serem validados</param>
        /// <returns>Resultado da validação</returns>
        public char ValidaPedidoAcessoTerminal(PedidoAcessoTerminal pedido)
        {
            // Starts at NOK_Valida_Libera, which is returned unchanged for a null request, a null
            // or empty licence list, or a list whose licences are all null.
            char resultadoValidacao = Constantes.PedidoRetorno.NOK_Valida_Libera;
            try
            {
                if (pedido != null && pedido.InfoLicencas != null)
                {
                    // The loop moves on to further licences after a code or software mismatch, and
                    // stops at the first OK or NOK_Licencas. Example: licences [wrong code,
                    // matching] give NOK_Versao and then OK; if the last licence checked
                    // mismatches, its error becomes the result.
                    for (int i = 0; i < pedido.InfoLicencas.Count && (resultadoValidacao != Constantes.PedidoRetorno.OK_Valida_Libera && resultadoValidacao != Constantes.PedidoRetorno.NOK_Licencas); i++)
                    {
                        if (pedido.InfoLicencas[i] != null && pedido.InfoLicencas[i].LicencaAlnolor != null)
                        {
                            String softwareLog = new String(pedido.InfoLicencas[i].LicencaAlnolor.Software);
                            String codigoLog = new String(pedido.InfoLicencas[i].LicencaAlnolor.Codigo);


                            // Code is compared before software, so a licence that is wrong in both
                            // reports NOK_Versao.
                            if (pedido.Codigo != codigoLog)
                            {
                                resultadoValidacao = Constantes.PedidoRetorno.NOK_Versao;
                            }
                            else if (pedido.Software != softwareLog)
                            {
                                resultadoValidacao = Constantes.PedidoRetorno.NOK_Software;

                            } //else if (pedido.Software != softwareLog)
                            else
                            {
                                // Only a licence matching both code and software reaches the seat
                                // check. An accepted seat is also recorded in the terminal list
                                // under "TERMINAL_n".
                                resultadoValidacao = ValidaAcessoClientes(pedido.InfoLicencas[i], pedido.Terminal, pedido.IpCliente);
                                if (resultadoValidacao == Constantes.PedidoRetorno.OK_Valida_Libera)
                                {
                                    AdicionaAcessoATerminal(pedido.InfoLicencas[i], String.Format("TERMINAL_{0}", pedido.Terminal), pedido.IpCliente);
                                }
                            }
                        } //if (pedido.InfoLicencas[i] != null && pedido.InfoLicencas[i].LicencaAlnolor != null)
                    } //for (int i = 0; i < pedido.InfoLicencas.Count; i++)
                } //if (pedido != null && pedido.InfoLicencas != null)
            }
            catch (Exception ex)
            {
                LogHK.Objeto.GravaLog(String.Format("Falha:ValidaPedidoAcessoTerminal Mensagem=[{0}]", ex.Message), EventLogEntryType.Error);
            }

            return resultadoValidacao;
        }

        /// <summary>
        /// Metodo que vai liberar os acessos de um determinado terminal
        /// </summary>
        /// <param name="pedido">dados dos pedidos a serem liberados</param>
        /// <returns>Resultado da liberação</returns>
        public char LiberaAcessoTerminal(PedidoAcessoTerminal pedido)
        {
            // Starts at OK and becomes NOK only when an exception escapes, so a terminal holding
            // no seat still gets OK.
            char resultadoValidacao = Constantes.PedidoRetorno.OK_Valida_Libera;
            try
            {
                if (pedido != null && pedido.InfoLicencas != null)
                {
                    for (int i = 0; i < pedido.InfoLicencas.Count; i++)
                    {
                        // The int overload releases the seat in Clientes and reports whether it
                        // was removed; only then is the matching TERMINAL_n entry dropped from the
                        // terminal list.
                        if (RemoveAcessoATerminal(pedido.InfoLicencas[i], pedido.Terminal, pedido.IpCliente))
                        {
                            RemoveAcessoATerminal(pedido.InfoLicencas[i], String.Format("TERMINAL_{0}", pedido.Terminal), pedido.IpCliente);
                        }
                    } //for (int i = 0; i < pedido.InfoLicencas.Count; i++)
                } //if (pedido != null && pedido.InfoLicencas != null)
            }
            catch (Exception ex)
            {
                resultadoValidacao = Constantes.PedidoRetorno.NOK_Valida_Libera;
                LogHK.Objeto.GravaLog(String.Format("Falha:LiberaAcessoTerminal Mensagem=[{0}]", ex.Message), EventLogEntryType.Error);
            }

            return resultadoValidacao;
        }

        /// <summary>
        /// Same release as LiberaAcessoTerminal, but for the single licence the caller supplies;
        /// errors are logged and not returned.
        /// </summary>
        public void LiberaAcessoTerminalOcioso(PedidoAcessoTerminal pedido, InfoLicenca infLicencas)
        {
            try
            {
                if (pedido != null && infLicencas != null)
                {
                    if (RemoveAcessoATerminal(infLicencas, pedido.Terminal, pedido.IpCliente))
                    {
                        RemoveAcessoATerminal(infLicencas, String.Format("TERMINAL_{0}", pedido.Terminal), pedido.IpCliente);
                    }
                } //if (pedido != null && infLicencas != null)
            }
            catch (Exception ex)
            {
                LogHK.Objeto.GravaLog(String.Format("Falha:LiberaAcessoTerminal Mensagem=[{0}]", ex.Message), EventLogEntryType.Error);
            }
        }

        /// <summary>
        /// Removes the entry that matches both the terminal name and the client address, then
        /// lowers Quantidade by one. When several entries match, the last index is the one removed.
        /// </summary>
        private void RemoveAcessoATerminal(InfoLicenca s, String terminal, String ipTerminal)
        {
            lock (sincLock)
            {
                try
                {
                    // A null s.Terminal throws here and ends in the catch below.
                    if (s != null && s.Terminal.DadosTerminal != null)
                    {
                        int posEncontrada = -1;
                        for (int i = 0; i < s.Terminal.DadosTerminal.Count; i++)
                        {
                            if (s.Terminal != null && s.Terminal.DadosTerminal[i] != null && s.Terminal.DadosTerminal[i].Terminal == terminal && s.Terminal.DadosTerminal[i].EnderecoCliente == ipTerminal)
                            {
                                posEncontrada = i;
                            }
                        }
                        if (posEncontrada != -1)
                        {
                            s.Terminal.DadosTerminal.RemoveAt(posEncontrada);
                            s.Terminal.Quantidade--;
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogHK.Objeto.GravaLog(String.Format("Falha:RemoveTerminal {0}", ex.Message), EventLogEntryType.Error);
                }
            }
        }

        /// <summary>
        /// Appends a terminal entry only when no entry with the same name and address exists, so
        /// repeated OK validations do not add duplicates. Quantidade grows by one with each append.
        /// </summary>
        private void AdicionaAcessoATerminal(InfoLicenca s, String terminal, String ipTerminal)
        {
            lock (sincLock)
            {
                try
                {
                    if (s != null && s.Terminal.DadosTerminal != null)
                    {
                        int posEncontrada = -1;
                        for (int i = 0; i < s.Terminal.DadosTerminal.Count; i++)
                        {
                            if (s.Terminal != null && s.Terminal.DadosTerminal[i] != null && s.Terminal.DadosTerminal[i].Terminal == terminal && s.Terminal.DadosTerminal[i].EnderecoCliente == ipTerminal)
                            {
                                posEncontrada = i;
                            }
                        }
                        if (posEncontrada == -1)
                        {
                            DadosTerminal dt = new DadosTerminal();
                            dt.Terminal = terminal;
                            dt.EnderecoCliente = ipTerminal;
                            s.Terminal.Quantidade++;
                            s.Terminal.DadosTerminal.Add(dt);
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogHK.Objeto.GravaLog(String.Format("Falha:AdicionaTerminal {0}", ex.Message), EventLogEntryType.Error);
                }
            }
        }

        /// <summary>
        /// Releases a seat, using the terminal number followed directly by the address as the key.
        /// Returns true only when TryRemove took the entry out; the lookup also stamps
        /// DataUltimoAcesso just before the removal.
        /// </summary>
        private bool RemoveAcessoATerminal(InfoLicenca s, int terminal, String ipTerminal)
        {
            bool ret = false;
            try
            {
                Cliente dadosCliente = RetornaObjetoDataUltimoAcessoCliente(s, terminal, ipTerminal);
                if (dadosCliente != null)
                {
                    String key = string.Format("{0}{1}", terminal, ipTerminal);
                    ret = s.Clientes.TryRemove(key, out dadosCliente);
                }
            }
            catch (Exception ex)
            {
                LogHK.Objeto.GravaLog(String.Format("Falha:RemoveAcessoCliente mensagem=[{0}]", ex.Message), EventLogEntryType.Error);
            }
            return ret;
        }

        /// <summary>
        /// Returns the seat stored for this terminal and address, or null. A seat that is found
        /// gets DataUltimoAcesso set to now, so every validation or release counts as activity.
        /// Example: terminal 3 with address "abc" uses the key "3abc".
        /// </summary>
        private Cliente RetornaObjetoDataUltimoAcessoCliente(InfoLicenca s, int terminal, String ipTerminal)
        {
            Cliente ret = null;
            try
            {
                if (s != null && s.Clientes != null)
                {
                    String key = string.Format("{0}{1}", terminal, ipTerminal);
                    if (!s.Clientes.TryGetValue(key, out ret))
                    {
                        ret = null;
                    }
                    else
                    {
                        s.Clientes[key].DataUltimoAcesso = DateTime.Now; 
                    }
                }
            }
            catch (Exception ex)
            {
                LogHK.Objeto.GravaLog(String.Format("Falha:ObtemFuncionalidadesTerminal mensagem=[{0}]", ex.Message), EventLogEntryType.Error);
            }
            return ret;
        }

        /// <summary>
        /// Decides a seat. A terminal already holding one with the same address is accepted again
        /// without using a new seat; otherwise a seat is added while free ones remain. NOK_Licencas
        /// is returned when the licence is full or on error.
        /// </summary>
        private char ValidaAcessoClientes(InfoLicenca s, int terminal, String ipTerminal)
        {
            char ret = Constantes.PedidoRetorno.NOK_Licencas;
            try
            {
                Cliente dadosCliente = RetornaObjetoDataUltimoAcessoCliente(s, terminal, ipTerminal);

                if (dadosCliente != null && dadosCliente.IPDoCliente == ipTerminal )
                {
                    //esta requisitando com o terminal que ja esta na lista, seta OK
                    ret = Constantes.PedidoRetorno.OK_Valida_Libera;
                }
                else
                {
                    // The first NumLicencas element gives the seat limit, and zero means no limit.
                    // Example: with a limit of 2 and two seats already in Clientes the result is
                    // NOK_Licencas; with one seat, this terminal is added and the result is OK.
                    int qtdeTerminais = Convert.ToInt32(s.LicencaAlnolor.NumLicencas[0]);
                    //se qtdeTerminais diferente 0, encontra, caso contrario, deixa entrar e seta OK
                    if (qtdeTerminais != 0)
                    {
                        //se a qtde de dados em memoria for menor que as licencas compradas, seta OK
                        if (s.Clientes.Count < qtdeTerminais)
                        {
                            AdicionaAcessoClientesNaMemoria(s, terminal, ipTerminal);
                            ret = Constantes.PedidoRetorno.OK_Valida_Libera;
                        }
                    }
                    else
                    {
                        AdicionaAcessoClientesNaMemoria(s, terminal, ipTerminal);
                        ret = Constantes.PedidoRetorno.OK_Valida_Libera;
                    }
                }
            }
            catch (Exception ex)
            {
                LogHK.Objeto.GravaLog(String.Format("Falha:ValidaAcessoClientes Mensagem=[{0}]", ex.Message), EventLogEntryType.Error);
                ret = Constantes.PedidoRetorno.NOK_Licencas;
            }

            return ret;
        }

        /// <summary>
        /// Builds the seat record and adds it under the same terminal-plus-address key; if the key
        /// already exists, the stored seat stays in place.
        /// </summary>
        private void AdicionaAcessoClientesNaMemoria(InfoLicenca s, int terminal, String ipTerminal)
        {
            Cliente dadosCliente = new Cliente();
            dadosCliente.Terminal = terminal;
            dadosCliente.IPDoCliente = ipTerminal;
            dadosCliente.DataUltimoAcesso = DateTime.Now;
            String key = string.Format("{0}{1}", terminal, ipTerminal);
            
            s.Clientes.TryAdd(key, dadosCliente);
        }


        /// <summary>
        /// Looks for the licence whose code and software both match the request, and points
        /// funcionalidades at its Funcionalidades array. Returns RESULTADO_NOK, leaving the array
        /// untouched, when nothing matches or an error occurs, including a null licence list.
        /// </summary>
        public char ObtemFuncionalidadesTerminal(PedidoAcessoTerminal pedido, ref char[] funcionalidades)
        {
            char ret = Constantes.PedidoResultado.RESULTADO_NOK;
            try
            {
                foreach (InfoLicenca infoLicenca in pedido.InfoLicencas)
                {
                    String codigoLog = new String(infoLicenca.LicencaAlnolor.Codigo);
                    String softwareLog = new String(infoLicenca.LicencaAlnolor.Software);

                    if (pedido.Codigo == codigoLog && pedido.Software == softwareLog)
                    {
                        ret = Constantes.PedidoResultado.RESULTADO_OK;
                        funcionalidades = infoLicenca.LicencaAlnolor.Funcionalidades;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                ret = Constantes.PedidoResultado.RESULTADO_NOK;
                LogHK.Objeto.GravaLog(String.Format("Falha:ObtemFuncionalidadesTerminal mensagem=[{0}]", ex.Message), EventLogEntryType.Error);
            }
            return ret;
        }
    }

}
