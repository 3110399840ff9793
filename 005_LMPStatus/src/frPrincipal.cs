/*
 * Polls a license service on a background thread and shows the results in the license, application
 * and scale lists, in the status box and in the multiline validity box. A backup log file is also
 * shown, read by a UI timer. The constructor translates captions and starts the timer. Load reads
 * the INI settings, builds the window title, starts the monitoring thread and then shows the login
 * dialog. Each monitoring cycle opens one ClientHardKey connection and runs the license,
 * connectivity, scale and application requests in that order. Each request clears its view and
 * refills it through helpers that re-invoke themselves on the UI thread when called from the
 * monitor thread. Buttons set the last-cycle timestamp to DateTime.MinValue to force a new cycle.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using talnevan.lmp.comuns;
using talnevan.lmp.comuns.Enums;
using talnevan.lmp.comuns.TOs;
using talnevan.lmp.comuns.Translate;
using talnevan.lmp.forms;
using Alnolor.Componentes;


namespace LMPStatus
{
    public partial class frPrincipal : frTranslate
    {
        /// <summary>
        /// Interval in milliseconds between query cycles and the TCP port of the service.
        /// VerificaArquivoINI sets both; it runs on the UI thread (Load, configuration) and on the
        /// monitor thread.
        /// </summary>
        private int tempoVerificacaoServicoLMP, portaLMP;
        /// <summary>
        /// Static lock held for a whole query cycle, so only one cycle runs at a time, even across
        /// several instances of this form.
        /// </summary>
        private static object objetoConsulta = new object();

        /// <summary>
        /// Loop flag for ExecutaMonitoramento; the only place that clears it is the catch block,
        /// and only when the form is disposed or disposing.
        /// </summary>
        private bool threadMonitoramentoAtiva;
        /// <summary>
        /// Moment the last cycle finished. DateTime.MinValue makes the elapsed time huge, so the
        /// next loop pass queries at once; the refresh buttons rely on this.
        /// </summary>
        private DateTime threadMonitoramentoUltimaInteracao = DateTime.MinValue;
        private Thread threadMonitoramento;
        /// <summary>
        /// Set from the login dialog's Valido flag. It decides whether btnMensagensCloud is enabled
        /// and which dialog btnConfiguracao opens.
        /// </summary>
        private bool UsuarioLogado { get; set; } = false;
        /// <summary>
        /// Public so other classes can take the same lock; in this form it only wraps the timer's
        /// read-then-delete of the backup status file.
        /// </summary>
        public static object locker = new object();

        /// <summary>
        /// Delegate signatures match the helper methods, so each helper can pass itself to Invoke
        /// and run again on the UI thread.
        /// </summary>
        private delegate void SetButtonStateCallback(bool estado);
        private delegate void SetTextCallback(TextBox label, string text);

        private delegate void SetTextConectividadeCallback(TextBox textBox, string text);
        private delegate void InformaLicencaCallback(ListView listView, LicencaPrixClean licenca);
        private delegate void InformaListViewMensagemCallback(ListView listView, string mensagem);
        private delegate void InformalabelMensagemCallback(Label label, Dictionary<string, int> totalLicencasMap);
        /// <summary>
        /// Passed unchanged to frLoginStatus when the login dialog is created in Load.
        /// </summary>
        private readonly bool _escolherAmbiente;
        /// <summary>
        /// Numeric ids taken from each license's cloud id during FazPedidoLicencas, rebuilt every
        /// cycle, and handed to frToken when the user is not logged in.
        /// </summary>
        private List<string> _assinaturasPreviamenteConfiguradas = new List<string>();
        
        public frPrincipal(bool escolherAmbiente = false)
        {
            // Must run first, because the Tag keys and the designer captions read below are
            // assigned there.
            InitializeComponent();

            // Each caption's Tag holds a numeric key; Convert.ToInt32 parses it, and the designer
            // text is passed to TraduzTag along with it.
            this.Text = Translate.TraduzTag(Convert.ToInt32(Tag), Text);
            btnAtualizaCloud.Text = Translate.TraduzTag(Convert.ToInt32(btnAtualizaCloud.Tag), btnAtualizaCloud.Text);
            btnConfiguracao.Text = Translate.TraduzTag(Convert.ToInt32(btnConfiguracao.Tag), btnConfiguracao.Text);
            btnLimpaLogs.Text = Translate.TraduzTag(Convert.ToInt32(btnLimpaLogs.Tag), btnLimpaLogs.Text);
            btnSair.Text = Translate.TraduzTag(Convert.ToInt32(btnSair.Tag), btnSair.Text);
            btnConfiguracao.Text = Translate.TraduzTag(Convert.ToInt32(btnConfiguracao.Tag), btnConfiguracao.Text);
            btnMensagensCloud.Text = Translate.TraduzTag(Convert.ToInt32(btnMensagensCloud.Tag), btnMensagensCloud.Text);
            btnAtualizar.Text = Translate.TraduzTag(Convert.ToInt32(btnAtualizar.Tag), btnAtualizar.Text);
            button1.Text = Translate.TraduzTag(Convert.ToInt32(button1.Tag), button1.Text);

            // Column headers are translated the same way, using the Tag keys set in the designer.
            columnNS.Text = Translate.TraduzTag(Convert.ToInt32(columnNS.Tag), columnNS.Text);
            columnProduto.Text = Translate.TraduzTag(Convert.ToInt32(columnProduto.Tag), columnProduto.Text);
            columnLicencas.Text = Translate.TraduzTag(Convert.ToInt32(columnLicencas.Tag), columnLicencas.Text);
            columnFuncionalidades.Text = Translate.TraduzTag(Convert.ToInt32(columnFuncionalidades.Tag), columnFuncionalidades.Text);
            columnCodigoVersao.Text = Translate.TraduzTag(Convert.ToInt32(columnCodigoVersao.Tag), columnCodigoVersao.Text);
            columnLicencaCloud.Text = Translate.TraduzTag(Convert.ToInt32(columnLicencaCloud.Tag), columnLicencaCloud.Text);
            columnTerminal.Text = Translate.TraduzTag(Convert.ToInt32(columnTerminal.Tag), columnTerminal.Text);
            columnIPTerminal.Text = Translate.TraduzTag(Convert.ToInt32(columnIPTerminal.Tag), columnIPTerminal.Text);
            columnLBProduto.Text = Translate.TraduzTag(Convert.ToInt32(columnLBProduto.Tag), columnLBProduto.Text);
            columnLSProduto.Text = Translate.TraduzTag(Convert.ToInt32(columnLSProduto.Tag), columnLSProduto.Text);
            columnDataSolicitacao.Text = Translate.TraduzTag(Convert.ToInt32(columnDataSolicitacao.Tag), columnDataSolicitacao.Text);
            columnIPCliente.Text = Translate.TraduzTag(Convert.ToInt32(columnIPCliente.Tag), columnIPCliente.Text);
            columnIP.Text = Translate.TraduzTag(Convert.ToInt32(columnIP.Tag), columnIP.Text);
            columnIdentificacao.Text = Translate.TraduzTag(Convert.ToInt32(columnIdentificacao.Tag), columnIdentificacao.Text);
            columnLicencasConsumidas.Text = Translate.TraduzTag(Convert.ToInt32(columnLicencasConsumidas.Tag), columnLicencasConsumidas.Text);
            // Starting here means backup status polling, at the designer's 1000 ms interval,
            // begins before the form is even shown.
            timerStatusExecBackup.Start();
            _escolherAmbiente = escolherAmbiente;
        }

        private void frPrincipal_Load(object sender, EventArgs e)
        {
            var textoVersaoNova = string.Empty;
            var liberaAtualizacao = false;
            try
            {
                // The same INI file is read again by VerificaArquivoINI for the port and the query
                // interval.
                var iniConfig = new INI(Alnolor.Componentes.Metodos.CompositeFullPath(InfoProduto.AreaSalvacaoDadosComum(), "S9091.INI"));
                textoVersaoNova = iniConfig.LeINI("SETUP", "VERSAO_LMP_DISPONIVEL", "");
                // The setting is parsed as an int and then turned into a bool, so "0" or a missing
                // key gives false and clears the version text; "1" or any nonzero value keeps it.
                liberaAtualizacao = Convert.ToBoolean(int.Parse(iniConfig.LeINI("SETUP", "DESATIVA_AUTO", "0")));
                if (!liberaAtualizacao)
                    textoVersaoNova = "";

            }
            catch (Exception)
            {
                // Any read or parse failure simply hides the new-version notice.
                textoVersaoNova = "";
                liberaAtualizacao = false;
            }
            // A comparison result below 1 means the offered version is not newer than this build,
            // so no notice is shown; an empty value is dropped the same way.
            if (string.IsNullOrEmpty(textoVersaoNova) || cloud.zalvivik.comuns.portable.Static.MetodosShared.ComparaVersoesApp(textoVersaoNova.Trim().ToUpper(), "1.1.128") < 1)
            {
                textoVersaoNova = ""; // Não existe nova versão... zera a variável...
            }

            // The notice part is appended only when a newer version text survived the checks
            // above.
            Text += $" - {Translate.TraduzTag(53,"Versão")} 1.1.128{(string.IsNullOrEmpty(textoVersaoNova) ? "" : $" ({Translate.TraduzTag(139,"Existe uma nova versão disponível:")} {textoVersaoNova})")}";

            // The monitor thread connects to whatever host is in this box, so it starts as the
            // local machine.
            txtServidor.Text = Environment.MachineName;
            // Loads port and interval before the thread exists; the thread reloads them on its own
            // start.
            VerificaArquivoINI();
            // The thread starts before the modal login dialog, so the first cycle runs while
            // UsuarioLogado is still false.
            IniciaMonitoramento();

            using (var frInputLogin = new frLoginStatus(_escolherAmbiente))
            {
                // Only an OK result with a valid login enables the messages button; cancelling
                // leaves it disabled.
                if (frInputLogin.ShowDialog() == DialogResult.OK)
                {
                    UsuarioLogado = frInputLogin.Valido;

                    if (UsuarioLogado)
                        btnMensagensCloud.Enabled = true;
                }
                else
                {
                    btnMensagensCloud.Enabled = false;
                }
            }

        }

        private void IniciaMonitoramento()
        {
            // The flag must be set before Start, or the loop would exit at once.
            this.threadMonitoramentoAtiva = true;
            // IsBackground lets the process end when the form closes, without waiting for the loop
            // to stop.
            threadMonitoramento = new Thread(ExecutaMonitoramento)
            {
                Name = "Monitoramento LMP",
                IsBackground = true,
            };
            threadMonitoramento.Start();
        }

        private void ExecutaMonitoramento()
        {
            // Reloads the INI on this thread so the interval used by the loop is set even if
            // Load's read differs.
            VerificaArquivoINI();

            while (this.threadMonitoramentoAtiva)
            {
                // Example: if the last cycle ended at 10:00:00 with an interval of 10000, the next
                // cycle starts after 10:00:10. After MinValue it starts on the next pass.
                if (DateTime.Now.Subtract(threadMonitoramentoUltimaInteracao).TotalMilliseconds > this.tempoVerificacaoServicoLMP)
                {
                    // Runs on the monitor thread; SincronizaConteudo marshals the text onto the UI
                    // thread.
                    this.SincronizaConteudo(this.txtEstado, Translate.TraduzTag(140, "Consultando serviço...") ?? "");
                    try
                    {
                        lock (objetoConsulta)
                        {
                            // Disables Atualizar for the whole cycle; the inner finally re-enables
                            // it even when the connection or a request throws.
                            AtualizaEstadoBotao(false);
                                    // Re-applies the login state to the messages button each
                                    // cycle.
                                    this.AtualizaEstadoBotaoConsulta();
                                    try
                                    {
                                        
                                        using (var client = new ClientHardKey())
                                        {
                                            // Connects to the host typed in txtServidor, on the
                                            // port read from the INI.
                                            client.client.IP = this.txtServidor.Text;
                                            client.client.Porta = portaLMP;
                                            // When Abre returns false, no request is made and the
                                            // lists keep their previous contents.
                                            if (client.client.Abre())
                                            {
                                                this.SincronizaConteudo(this.txtEstado, Translate.TraduzTag(141, "Consultando informações de licenças...") ?? "");
                                                // Licenses must be requested first:
                                                // ListaCamposFaltantes, called from
                                                // FazPedidoListaSistemas, reads
                                                // RetornoLicencasServerHKV2 filled by PedeLicencasV2
                                                // and writes column 6 of the lvLicencas rows created
                                                // here.
                                                this.FazPedidoLicencas(client);

                                                this.SincronizaConteudo(this.txtEstado, Translate.TraduzTag(142, "Consultando informações de conectividade...") ?? "");
                                                this.FazPedidoConectividade(client);

                                                this.SincronizaConteudo(this.txtEstado, Translate.TraduzTag(143, "Consultando informações de balanças...") ?? "");
                                                this.FazPedidoListaBalancas(client);

                                                this.SincronizaConteudo(this.txtEstado, Translate.TraduzTag(144, "Consultando informações de produtos...") ?? "");
                                                this.FazPedidoListaSistemas(client);

                                                // The connection is closed before the state is
                                                // reported as connected.
                                                client.client.Fecha();

                                                this.SincronizaConteudo(this.txtEstado, Translate.TraduzTag(145, "Ligado") ?? "");
                                            }
                                            else
                                            {
                                                this.SincronizaConteudo(this.txtEstado, Translate.TraduzTag(146, "Sem conexão com serviço LMP") ?? "");
                                                // "?;-" makes SincronizaConectividade show "-" in
                                                // black.
                                                this.SincronizaConectividade(txbVigencia, "?;-");
                                            }
                                        }
                                    }
                                    finally
                                    {
                                        AtualizaEstadoBotao(true);
                                    }
                                }
                    }
                    catch (Exception)
                    {
                        // Errors from any step end the cycle silently; the loop stops only if the
                        // form is gone, for example when Invoke fails after closing.
                        if (this.IsDisposed || this.Disposing)
                            this.threadMonitoramentoAtiva = false;
                    }
                    finally
                    {
                        // Stamped even after a failure, so an unreachable service is retried only
                        // once per interval.
                        this.threadMonitoramentoUltimaInteracao = DateTime.Now;
                    }
                }

                // The loop checks the clock about once per millisecond between cycles.
                Thread.Sleep(1);
            }
        }

        private void FazPedidoConectividade(ClientHardKey clientHK)
        {
            // Puts a waiting text in the validity box before the request, which may take a while.
            SincronizaConectividade(txbVigencia, $"?|{Translate.TraduzTag(152,"Aguarde...")};");

            // On success, the raw state string is turned into the "code;text;state" form that
            // SincronizaConectividade expects.
            if (clientHK.PedeConectividade())
            {
                var estadoConectividade = verificaVigenciaLicenca(clientHK.EstadoConectividade);
                SincronizaConectividade(txbVigencia, estadoConectividade);

            }
            else
                SincronizaConectividade(txbVigencia, $"?|{Translate.TraduzTag(153, "Falha")};");
        }
        /// <summary>
        /// Input is a list of entries separated by ';', each of the form "status|text". In the
        /// text, the expiry date sits between the first ',' and the first '.', and the last '-'
        /// segment is the license id. Returns "&lt;consolidated status as int&gt;;&lt;one line per
        /// entry&gt;;Vigente" or ";Expirou".
        /// </summary>
        private string verificaVigenciaLicenca(string estadoConectividadeRecebido)
        {
            string estadoConectividade = estadoConectividadeRecebido.Replace('\0', ' ').Trim();
            // NUL padding is blanked and trimmed first. An empty string or a leading '?' means the
            // service has no data, and the translated default keeps the "code;text" shape.
            if (estadoConectividade.Length == 0 || estadoConectividade[0] == '?')
                return Translate.TraduzTag(179, "?;Sem informação") ?? "";
            else
            {
                var estadoConectividadeAtual = estadoConectividade.Split(';');
                var licencasVigentes = true;
                var msgRetorno = string.Empty;
                // Starts at SemConexao. FalhaAoComunicarCloud overrides it and no other case
                // changes it afterwards. Conectado only upgrades from SemConexao, and SemConexao
                // only downgrades from Conectado. Example: Conectado then SemConexao gives
                // SemConexao; Conectado, Falha, Conectado gives Falha.
                var estadoConexaoConsolidado = EnumEstadoConexaoCloud.SemConexao;



                foreach (var licenca in estadoConectividadeAtual)
                {
                    // Empty entries, such as the one after a trailing ';', are skipped.
                    if (!string.IsNullOrEmpty(licenca))
                    {
                        var estadoConectividadeLicenca = licenca.Split('|');
                        // A non-numeric status field or a missing '|' throws here; the exception
                        // reaches ExecutaMonitoramento's catch and ends the cycle.
                        var statusConexao = (EnumEstadoConexaoCloud)Convert.ToInt32(estadoConectividadeLicenca[0]);
                        var texto = estadoConectividadeLicenca[1];

                        // Without a comma, indexDataInicio is 0; without a period, indexDataFim is
                        // -1. The check below then skips the entry, adding no message line and
                        // changing no flag.
                        var indexDataInicio = texto.IndexOf(',') + 1;
                        var indexDataFim = texto.IndexOf('.');
                        var tamanhoTextoValidade = indexDataFim - indexDataInicio;

                        var arrayTexto = texto.Split('-');
                        // With no '-' in the text, the whole trimmed text becomes the id.
                        var statusLicenca = arrayTexto[arrayTexto.Length - 1].Trim();

                        if (indexDataInicio > 0 && indexDataFim > 0)
                        {
                            var dataValidadeString = texto.Substring(indexDataInicio, tamanhoTextoValidade);
                            // Turns a form like "d de MMMM de yyyy HH:mm:ss" into "d MMMM yyyy
                            // HH:mm:ss": each "de " becomes a space, dashes go, and the resulting
                            // double spaces collapse.
                            dataValidadeString = dataValidadeString.Replace("de ", " ")
                                                                  .Replace("-", "")
                                                                  .Replace("  ", " ")
                                                                  .Trim();

                            // Tried in order (Portuguese, English, then Spanish month names, each
                            // with one- and two-digit days); the first exact match wins.
                            var culture = new[]
                            {
                                                        new { Format = "d MMMM yyyy HH:mm:ss", Culture = new CultureInfo("pt-BR") },
                                                        new { Format = "dd MMMM yyyy HH:mm:ss", Culture = new CultureInfo("pt-BR") },
                                                        new { Format = "MMMM d, yyyy HH:mm:ss", Culture = new CultureInfo("en-US") },
                                                        new { Format = "MMMM dd, yyyy HH:mm:ss", Culture = new CultureInfo("en-US") },
                                                        new { Format = "d MMMM yyyy HH:mm:ss", Culture = new CultureInfo("es-ES") },
                                                        new { Format = "dd MMMM yyyy HH:mm:ss", Culture = new CultureInfo("es-ES") }
                                };

                            DateTime dataValidade = DateTime.Now;
                            bool successfullyParsed = false;

                            foreach (var entry in culture)
                            {
                                if (DateTime.TryParseExact(dataValidadeString, entry.Format, entry.Culture, DateTimeStyles.None, out dataValidade))
                                {
                                    successfullyParsed = true;
                                    break;
                                }
                            }

                            if (!successfullyParsed)
                            {
                                // Fallback parse with the current culture; if it also fails it
                                // throws and the cycle ends in the monitor loop's catch.
                                dataValidade = Convert.ToDateTime(dataValidadeString);
                            }

                            // A blocked license is reported before anything else and skips the
                            // switch, so it marks the result expired without touching the
                            // consolidated connection state.
                            var licencaBloqueada = VerificaLicencaBloqueada(statusLicenca);

                            if (licencaBloqueada)
                            {
                                licencasVigentes = false;
                                msgRetorno += texto + " - " + Translate.TraduzTag(147, "Licença bloqueada") + Environment.NewLine;
                            }

                            else
                            {
                                switch (statusConexao)
                                {
                                    case EnumEstadoConexaoCloud.FalhaAoComunicarCloud:
                                        {
                                            estadoConexaoConsolidado = EnumEstadoConexaoCloud.FalhaAoComunicarCloud;

                                            // The expiry date is checked only in this case. It is
                                            // compared with DateTime.UtcNow, while the parsed
                                            // value carries no time zone.
                                            if (DateTime.UtcNow > dataValidade)
                                            {
                                                licencasVigentes = false;
                                                msgRetorno += texto + " - " + Translate.TraduzTag(148, "Expirado e sem comunicação com a Cloud Prix") + Environment.NewLine;
                                            }

                                            else
                                            {
                                                // Assigning true here overrides a false set by an
                                                // earlier entry in the same list.
                                                licencasVigentes = true;
                                                msgRetorno += texto + " - " + Translate.TraduzTag(149, "Vigente mas sem comunicação com a Cloud Prix") + Environment.NewLine;
                                            }
                                        }
                                        break;
                                    case EnumEstadoConexaoCloud.Conectado:
                                        {
                                            // Conectado upgrades only from the initial SemConexao,
                                            // so a failure recorded earlier is kept.
                                            if (estadoConexaoConsolidado == EnumEstadoConexaoCloud.SemConexao)
                                                estadoConexaoConsolidado = EnumEstadoConexaoCloud.Conectado;

                                            msgRetorno += texto + " - " + Translate.TraduzTag(150, "Vigente e comunicando com a Cloud Prix") + Environment.NewLine;
                                        }
                                        break;
                                    case EnumEstadoConexaoCloud.SemConexao:
                                        {
                                            // Downgrade applies only over Conectado, so a failure
                                            // recorded earlier is kept.
                                            if (estadoConexaoConsolidado == EnumEstadoConexaoCloud.Conectado)
                                                estadoConexaoConsolidado = EnumEstadoConexaoCloud.SemConexao;

                                            msgRetorno += texto + " - " + Translate.TraduzTag(150, "Vigente e conectando na Cloud Prix...") + Environment.NewLine;
                                        }
                                        break;
                                }
                            }

                        }
                    }
                }

                // This third field is what SincronizaConectividade checks when the status code is
                // "2".
                if (licencasVigentes)
                    msgRetorno += ";Vigente";
                else
                    msgRetorno += ";Expirou";
                // Example: consolidated state 1 and one entry give "1;<text> -
                // <message><newline>;Vigente"; the newlines are why txbVigencia is multiline.
                return ((int)estadoConexaoConsolidado).ToString() + ";" + msgRetorno;
            }
        }
        /// <summary>
        /// Looks up the id in LIF.txt, resolved against the current working directory. The file
        /// content is Base64-decoded and read as UTF-8 lines of "id=true/false", and the first
        /// matching line decides. A missing file, bad Base64 or a value bool.Parse rejects all give
        /// false.
        /// </summary>
        private bool VerificaLicencaBloqueada(string licencaID)
        {
            try
            {
                var licencaFileCriptografado = File.ReadAllText(@".\LIF.txt");
                var conteudoFileBase64 = Convert.FromBase64String(licencaFileCriptografado);

                var licencaFileDescriptografada = System.Text.Encoding.UTF8.GetString(conteudoFileBase64);

                var valor = false;

                using (StringReader reader = new StringReader(licencaFileDescriptografada))
                {
                    string line;

                    bool loop = true;

                    // Stops reading after the first matching line, so later duplicates of the same
                    // id are ignored.
                    while (loop && (line = reader.ReadLine()) != null)
                    {
                        if (line.Contains("=") && line.Split('=')[0].Trim() == licencaID)
                        {
                            valor = bool.Parse(line.Split('=')[1].Trim());
                            loop = false;

                        }
                    }
                }

                return valor;
            }
            catch
            {
                return false;
            }
        }

        private void FazPedidoListaSistemas(ClientHardKey clientHK)
        {
            // Counts per product how many distinct terminal ids asked for a license; the id list
            // carries the deduplication across all entries of this request.
            Dictionary<string, int> totalLicencasMap = new Dictionary<string, int>();
            List<string> idsTotalizados = new List<string>();

            // A null message clears the list before refilling.
            this.InformaListaSistemas(this.lvSistemas, null);

            if (clientHK.PedeListaSistemas())
            {
                foreach (var sistema in clientHK.ListaSistemas)
                {
                    // Each entry is "product;terminal id;terminal[;last request]" after NUL
                    // padding is blanked and trimmed.
                    var msg = Alnolor.Componentes.Metodos.ConvertByteListToString(sistema).Replace('\0', ' ').Trim();

                    this.InformaListaSistemas(this.lvSistemas, msg);
                    TotalizaLicencas(msg, ref totalLicencasMap, ref idsTotalizados);
                    // Called after the row is added, because it appends to the last row of
                    // lvSistemas.
                    ListaCamposFaltantes(clientHK, totalLicencasMap, msg);
                }

                // Shown only after every entry is counted; if PedeListaSistemas fails, the label
                // keeps the previous cycle's text.
                MontaMensagemTotal(lblLicencasConsumidas, totalLicencasMap);
            }
        }

        private void MontaMensagemTotal(Label label, Dictionary<string, int> totalLicencasMap)
        {
            // Called from the monitor thread, so it re-invokes itself on the label's UI thread.
            if (label.InvokeRequired)
            {
                var d = new InformalabelMensagemCallback(MontaMensagemTotal);
                label.Invoke(d, new object[] { label, totalLicencasMap });
            }
            else
            {
                var msg = Translate.TraduzTag(78, "Licenças consumidasXX");
                foreach (var chave in totalLicencasMap.Keys)
                {
                    // Example: totals A=2 and B=1 give "<caption>   A = 2   ,   B = 1   ,", with a
                    // trailing comma.
                    msg += string.Format("   {0} = {1}   ,", chave, totalLicencasMap[chave]);
                }
                label.Text = msg;
            }
        }

        private void TotalizaLicencas(string msg, ref Dictionary<string, int> totalLicencasMap, ref List<string> idsTotalizados)
        {
            // Empty entries count nothing.
            if (string.IsNullOrEmpty(msg))
                return;

            string[] msgParts = msg.Split(';');
            // Deduplicates on field 1 across all products. Example: "A;T1;x", "A;T1;x", "B;T1;y"
            // give A=1 and no B, because T1 was already counted.
            if (msgParts.Length >= 3 && !idsTotalizados.Contains(msgParts[1]))
            {
                if (totalLicencasMap.ContainsKey(msgParts[0]))
                    totalLicencasMap[msgParts[0]] += 1;
                else
                    totalLicencasMap[msgParts[0]] = 1;
                idsTotalizados.Add(msgParts[1]);
            }
        }

        /// <summary>
        /// O cliente envia indicando quais licencas foram solicitadas para este e consegue comparar e preencher os campos faltantes como:
        /// Ids Licença da Cloud, Totalizador de licenças e etc.
        /// </summary>
        /// <param name="clientHK">Client com informações recebidas do TCPClient</param>
        /// <param name="totalLicencasMap">Map de estruturas de licenças e quantidades totalizadas</param>
        /// <param name="msg">Mensagem da licença atual</param>
        private void ListaCamposFaltantes(ClientHardKey clientHK, Dictionary<string, int> totalLicencasMap, string msg)
        {
            // Walks the license reply kept from this cycle's PedeLicencasV2, so FazPedidoLicencas
            // must have run first on the same client. msgRetorno is declared inside the loop, so
            // each Invoke lambda sees its own license.
            foreach (var item in clientHK.RetornoLicencasServerHKV2.Licencas)
            {
                var msgRetorno = new LicencaPrixClean();

                msgRetorno.Software = Alnolor.Componentes.Metodos.ConvertByteListToString(item.Software).Replace('\0', ' ').Trim();
                msgRetorno.Versao = Alnolor.Componentes.Metodos.ConvertByteListToString(item.Codigo).Replace('\0', ' ').Trim();
                msgRetorno.IdLicencaCloudPrix = Alnolor.Componentes.Metodos.ConvertByteListToString(item.IdLicenca).Replace('\0', ' ').Trim();

                if (!string.IsNullOrEmpty(msgRetorno.Software) && !string.IsNullOrEmpty(msgRetorno.Versao) && !string.IsNullOrEmpty(msg))
                {
                    string[] msgParts = msg.Split(';');

                    // Each license whose product matches field 0 of the current entry appends its
                    // cloud id as one more column of the last row. With one match, that column is
                    // the fifth one (Identificação); each further match adds another column.
                    if (msgParts.Length >= 3 && msgRetorno.Software == msgParts[0])
                    {
                        this.Invoke(new MethodInvoker(() =>
                        {
                            this.lvSistemas.Items[lvSistemas.Items.Count - 1].SubItems.Add(msgRetorno.IdLicencaCloudPrix);
                        }));
                    }

                    // Writes the running total for that product into column 6 (consumed licenses)
                    // of the lvLicencas row keyed by product. Because this runs for each entry,
                    // the value grows until the product's last entry is processed.
                    foreach (string tipo in totalLicencasMap.Keys)
                    {
                        if (msgRetorno.Software == tipo)
                        {
                            // Invoke blocks the monitor thread until the UI thread has run the
                            // update.
                            this.Invoke(new MethodInvoker(() =>
                            {
                                if (this.lvLicencas.Items.ContainsKey(msgRetorno.Software))
                                    this.lvLicencas.Items[msgRetorno.Software].SubItems[6].Text = string.Format("{0}", totalLicencasMap[tipo]);
                            }));
                        }
                    }
                }
                else
                {
                    // A license with empty software or version, or an empty entry, resets column 6
                    // of its row to "0". With an empty entry, every license row that exists is
                    // reset.
                    this.Invoke(new MethodInvoker(() =>
                    {
                        if (this.lvLicencas.Items.ContainsKey(msgRetorno.Software))
                            this.lvLicencas.Items[msgRetorno.Software].SubItems[6].Text = "0";
                    }));
                }
            }
        }

        private void InformaListaSistemas(ListView listview, string mensagem)
        {
            // Re-invokes itself on the UI thread, with the same argument, when called from the
            // monitor thread.
            if (listview.InvokeRequired)
            {
                var d = new InformaListViewMensagemCallback(InformaListaSistemas);
                listview.Invoke(d, new object[] { listview, mensagem });
            }
            else
            {
                // Null means clear; an empty string or fewer than three fields adds nothing.
                if (mensagem == null)
                    listview.Items.Clear();
                else
                {
                    if (!string.IsNullOrEmpty(mensagem))
                    {
                        string[] msgParts = mensagem.Split(';');
                        if (msgParts.Length < 3)
                            return;

                        // Columns follow the headers: field 1 (terminal id), field 2 (terminal),
                        // field 0 (product), then field 3 or empty for the last request. A fifth
                        // column may be appended later by ListaCamposFaltantes.
                        listview.Items.Add(msgParts[1]);
                        listview.Items[listview.Items.Count - 1].SubItems.Add(msgParts[2]);
                        listview.Items[listview.Items.Count - 1].SubItems.Add(msgParts[0]);
                        listview.Items[listview.Items.Count - 1].SubItems.Add(msgParts.Length > 3 ? msgParts[3] : string.Empty);
                    }
                }
            }
        }

        private void FazPedidoListaBalancas(ClientHardKey clientHK)
        {
            // Clears the scale list even when the request below fails, so a failed request shows
            // an empty list.
            this.InformaListaBalancas(this.lvBalancas, null);

            if (clientHK.PedeListaBalancas())
            {
                foreach (var scale in clientHK.ListaBalancas)
                {
                    // Each entry is "product;address;client address" after NUL padding is blanked
                    // and trimmed.
                    var msg = Alnolor.Componentes.Metodos.ConvertByteListToString(scale).Replace('\0', ' ').Trim();

                    this.InformaListaBalancas(this.lvBalancas, msg);
                }
            }
        }

        private void InformaListaBalancas(ListView listview, string mensagem)
        {
            // Same marshal-and-retry pattern as InformaListaSistemas.
            if (listview.InvokeRequired)
            {
                var d = new InformaListViewMensagemCallback(InformaListaBalancas);
                listview.Invoke(d, new object[] { listview, mensagem });
            }
            else
            {
                if (mensagem == null)
                    listview.Items.Clear();
                else
                {
                    if (!string.IsNullOrEmpty(mensagem))
                    {
                        string[] msgParts = mensagem.Split(';');
                        if (msgParts.Length < 3)
                            return;

                        // Columns follow the headers: field 1 (address), field 2 (client address),
                        // field 0 (product).
                        listview.Items.Add(msgParts[1]);
                        listview.Items[listview.Items.Count - 1].SubItems.Add(msgParts[2]);
                        listview.Items[listview.Items.Count - 1].SubItems.Add(msgParts[0]);
                    }
                }
            }
        }

        private void AtualizaEstadoBotao(bool estado)
        {
            // Marshals to the UI thread when called from the monitor loop.
            if (btnAtualizar.InvokeRequired)
            {
                var d = new SetButtonStateCallback(AtualizaEstadoBotao);
                btnAtualizar.Invoke(d, new object[] { estado });
            }
            else
            {
                btnAtualizar.Enabled = estado;
            }
        }

        private void AtualizaEstadoBotaoConsulta()
        {
            // Same login check in both branches; the first runs it on the UI thread via Invoke.
            if (btnMensagensCloud.InvokeRequired)
            {
                btnMensagensCloud.Invoke(new MethodInvoker(() =>
                 {
                     if (!UsuarioLogado)
                     {
                         btnMensagensCloud.Enabled = false;
                     }
                     else
                     {
                         btnMensagensCloud.Enabled = true;
                     }
                 }));
            }
            else
            {
                if (!UsuarioLogado)
                    btnMensagensCloud.Enabled = false;
                else
                    btnMensagensCloud.Enabled = true;
            }
        }

        private void FazPedidoLicencas(ClientHardKey clientHK)
        {
            // Clears both the list and the id list so each cycle starts from the current reply
            // only.
            this.InformaLicenca(this.lvLicencas, null);
            _assinaturasPreviamenteConfiguradas.Clear();


            // Fills RetornoLicencasServerHKV2 on the client, which ListaCamposFaltantes reads
            // later in the same cycle.
            if (clientHK.PedeLicencasV2())
            {
                foreach (var license in clientHK.RetornoLicencasServerHKV2.Licencas)
                {
                    var licencaLMP = new LicencaPrixClean();
                    // A count of 0 is later shown as "ilimitado".
                    licencaLMP.Licencas = (int)license.NumLicencas;
                    licencaLMP.NSerie = Alnolor.Componentes.Metodos.ConvertByteListToString(license.NumeroSerie).Replace('\0', ' ').Trim();
                    licencaLMP.Software = Alnolor.Componentes.Metodos.ConvertByteListToString(license.Software).Replace('\0', ' ').Trim();
                    licencaLMP.Versao = Alnolor.Componentes.Metodos.ConvertByteListToString(license.Codigo).Replace('\0', ' ').Trim();
                    licencaLMP.Funcionalidades = Alnolor.Componentes.Metodos.ConvertByteListToString(license.Funcionalidades).Replace('\0', ' ').Trim();
                    licencaLMP.IdLicencaCloudPrix = Alnolor.Componentes.Metodos.ConvertByteListToString(license.IdLicenca).Replace('\0', ' ').Trim();

                    // Licenses with empty software or version are neither shown nor added to the
                    // id list.
                    if (!string.IsNullOrEmpty(licencaLMP.Software) && !string.IsNullOrEmpty(licencaLMP.Versao))
                    {
                        InformaLicenca(lvLicencas, licencaLMP);

                        // Takes the first run of digits between underscores and strips leading
                        // zeros. Example: "X_000123_Y" gives "123", and "X_000_Y" gives "". With
                        // no match, an empty string is still added.
                        var match = Regex.Match(licencaLMP.IdLicencaCloudPrix, @"_(\d+)_");
                        var assinaturaId = match.Success ? match.Groups[1].Value.TrimStart('0') : string.Empty;
                        _assinaturasPreviamenteConfiguradas.Add(assinaturaId);
                    }
                }
            }
            else
                this.SincronizaConteudo(this.txtEstado, "Falha");
        }

        private void InformaLicenca(ListView listView, LicencaPrixClean licenca)
        {
            // Marshals to the UI thread when called from the monitor loop.
            if (listView.InvokeRequired)
            {
                var d = new InformaLicencaCallback(InformaLicenca);
                listView.Invoke(d, new object[] { listView, licenca });
            }
            else
            {
                if (licenca == null)
                    listView.Items.Clear();
                else
                {
                    // Rows are keyed by software name, so a second license for the same software
                    // overwrites the first row instead of adding one. Six empty subitems make
                    // columns 1 to 6 addressable.
                    if (!listView.Items.ContainsKey(licenca.Software))
                    {
                        listView.Items.Add(licenca.Software, licenca.NSerie, -1);
                        listView.Items[licenca.Software].SubItems.Add(string.Empty);
                        listView.Items[licenca.Software].SubItems.Add(string.Empty);
                        listView.Items[licenca.Software].SubItems.Add(string.Empty);
                        listView.Items[licenca.Software].SubItems.Add(string.Empty);
                        listView.Items[licenca.Software].SubItems.Add(string.Empty);
                        listView.Items[licenca.Software].SubItems.Add(string.Empty);
                    }
                    listView.Items[licenca.Software].SubItems[1].Text = licenca.Software;

                    // Zero means no limit, shown as "ilimitado".
                    if (licenca.Licencas == 0)
                        listView.Items[licenca.Software].SubItems[2].Text = "ilimitado";
                    else
                        listView.Items[licenca.Software].SubItems[2].Text = licenca.Licencas.ToString();

                    listView.Items[licenca.Software].SubItems[3].Text = licenca.Funcionalidades;
                    listView.Items[licenca.Software].SubItems[4].Text = licenca.Versao;
                    // Column 6 stays empty here; ListaCamposFaltantes fills it with the consumed
                    // count.
                    listView.Items[licenca.Software].SubItems[5].Text = licenca.IdLicencaCloudPrix;
                }
            }
        }

        private void SincronizaConteudo(TextBox textBox, string texto)
        {
            if (textBox.InvokeRequired)
            {
                // Skips marshalling when the box is being disposed, for example while the form
                // closes.
                if (textBox == null || textBox.Disposing)
                    return;

                var d = new SetTextCallback(SincronizaConteudo);
                textBox.Invoke(d, new object[] { textBox, texto });
            }
            else
            {
                textBox.Text = texto;
            }
        }

        private void SincronizaConectividade(TextBox textBox, string texto)
        {
            // Marshals to the UI thread when called from the monitor loop.
            if (textBox.InvokeRequired)
            {
                var d = new SetTextConectividadeCallback(SincronizaConectividade);
                textBox.Invoke(d, new object[] { textBox, texto });
            }
            else
            {
                // Expects "code;text[;state]": the text is shown, and the code picks the colour.
                var msgParts = texto.Split(';');
                textBox.Text = msgParts[1];
                // Codes other than those listed leave the current colour unchanged.
                switch (msgParts[0].ToUpper())
                {
                    case "?":
                        textBox.ForeColor = Color.Black;
                        break;
                    case "0":
                        textBox.ForeColor = Color.Orange;
                        break;
                    case "1":
                        textBox.ForeColor = Color.Green;
                        break;
                    case "2":
                        textBox.ForeColor = Color.Red;
                        // Red by default; a non-failure text whose third field is "Vigente" is
                        // shown in orange instead, so licenses still valid without a cloud
                        // connection stand out from expired ones.
                        if (msgParts[1].ToUpper() != "FALHA")
                        {
                            if (msgParts[2].ToUpper() == "VIGENTE")
                                textBox.ForeColor = Color.Orange;
                        }
                        break;
                }
            }
        }

        private void btnSair_Click(object sender, EventArgs e)
        {
            // Stops the backup poll before closing; the monitor thread is a background thread and
            // does not keep the process alive.
            this.timerStatusExecBackup.Stop();
            Close();
        }

        private void btnAtualizar_Click(object sender, EventArgs e)
        {
            // The monitor loop sees a huge elapsed time and starts a cycle on its next pass, or
            // right after the current cycle releases the lock.
            this.threadMonitoramentoUltimaInteracao = DateTime.MinValue;
        }

        private void btnConfiguracao_Click(object sender, EventArgs e)
        {
            // Logged-in users get the configuration dialog; others get the token dialog, which
            // receives the ids gathered by the last license request.
            if(UsuarioLogado)
            {
                using (var formConfiguracao = new frConfiguracaoLMP())
                {
                    formConfiguracao.ShowDialog();
                }
            }
            else
            {
                // Not logged in, so the messages button is also disabled.
                btnMensagensCloud.Enabled = false;
                using (var form = new frToken(_assinaturasPreviamenteConfiguradas))
                {
                    form.ShowDialog();
                }
            }   

            
            // Reloaded after either dialog so a changed port or interval applies; the loop reads
            // the interval on its next pass and the port on its next cycle.
            VerificaArquivoINI();
        }

        private void VerificaArquivoINI()
        {
            var ini = new INI(Alnolor.Componentes.Metodos.CompositeFullPath(InfoProduto.AreaSalvacaoDadosComum(), "S9091.INI"));

            // Missing PORT falls back to 4000.
            portaLMP = int.Parse(ini.LeINI("SETUP", "PORT", "4000"));

            // The interval is clamped to at least 10000 ms: TMP=5000 gives 10000, TMP=30000 gives
            // 30000, and a missing key gives 10000.
            if (int.Parse(ini.LeINI("SETUP", "TMP", "10000")) < 10000)
            {
                this.tempoVerificacaoServicoLMP = 10000;
            }
            else
            {
                this.tempoVerificacaoServicoLMP = int.Parse(ini.LeINI("SETUP", "TMP", "10000"));
            }
        }

        private void txtServidor_Leave(object sender, EventArgs e)
        {
        }

        private void btnMensagensCloud_Click(object sender, EventArgs e)
        {
            // Modal dialog; the monitor thread keeps running behind it.
            using (var form = new frConsultaMsgsIoT())
            {
                form.ShowDialog();
            }
        }

        private void timerStatusExecBackup_Tick(object sender, EventArgs e)
        {
            // The status file lives in the common data area; this form reads and deletes it.
            var fileStatus = InfoProduto.AreaSalvacaoDadosComum() + "\\status.txt";

            try
            {
                // Holds the shared lock across reading and deleting, so both happen as one step
                // inside this lock.
                lock (frPrincipal.locker)
                {
                    if (File.Exists(fileStatus))
                    {
                        // Runs on the UI thread once per second; each line is appended and the
                        // last item selected, so the list scrolls to the newest line.
                        foreach (var linha in File.ReadAllLines(fileStatus))
                        {
                            listStatusExecBackup.Items.Add(linha);
                            listStatusExecBackup.Refresh();
                            listStatusExecBackup.SelectedIndex = listStatusExecBackup.Items.Count - 1;
                        }

                        // Deleted after reading so the same lines are not added again on the next
                        // tick.
                        File.Delete(fileStatus);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as the file being in use, adds a timestamped error line
                // instead.
                listStatusExecBackup.Items.Add(string.Format("{0}: Erro na geração de status: {1}", DateTime.Now, ex.Message));
            }

        }

        private void btnLimpaLogs_Click(object sender, EventArgs e)
        {
            var fileStatus = InfoProduto.AreaSalvacaoDadosComum() + "\\status.txt";
            // Clears the visible log and deletes any pending status lines so they do not show up
            // on the next tick.
            listStatusExecBackup.Items.Clear();
            if (File.Exists(fileStatus))
                File.Delete(fileStatus);
        }

        private void btnAtualizaCloud_Click(object sender, EventArgs e)
        {
            // Disabled during the synchronous call below, which runs on the UI thread.
            btnAtualizaCloud.Enabled = false;

            try
            {
                using (var client = new ClientHardKey())
                {
                    client.client.IP = this.txtServidor.Text;
                    client.client.Porta = portaLMP;

                    if (client.client.Abre())
                    {
                        // Asks the service to query the cloud now; the result shows up in the next
                        // monitoring cycle.
                        client.SolicitaForcarConsulta();
                        client.client.Fecha();
                    }
                }
            }
            finally
            {
                // Forces the monitor to refresh right away and re-enables the button, even when
                // connecting throws.
                this.threadMonitoramentoUltimaInteracao = DateTime.MinValue;
                btnAtualizaCloud.Enabled = true;
            }
        }
        private void button1_Click(object sender, EventArgs e)
        {
            // Opens the help page in the browser, choosing the page by the language code of the
            // translation file: "ES", "EN", or the default page for any other code.
            if (Translate.valueLanguageFile.Equals("ES"))
                Process.Start("https://ajuda-lmp-traducao.example/LMP/Html_Pages/help.html?_x_tr_sl=pt&_x_tr_tl=es&_x_tr_hl=pt-BR&_x_tr_pto=wapp");
            else if (Translate.valueLanguageFile.Equals("EN"))
                Process.Start("https://ajuda-lmp-traducao.example/LMP/Html_Pages/help.html?_x_tr_sl=pt&_x_tr_tl=en&_x_tr_hl=pt-BR&_x_tr_pto=wapp");
            else
                Process.Start("https://ajuda-lmp.example/LMP/Html_Pages/Help.html");
        }

        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Switching tabs re-disables the messages button for users who are not logged in; for
            // logged-in users it is left unchanged.
            if (!UsuarioLogado)
                btnMensagensCloud.Enabled = false;
        }
    }
}
