/*
 * Writes application log lines to text files and forwards local LMP records to the cloud in
 * batches. The static GeraLog variants set the shared static Logger settings (target file and
 * text-only output) and then write, all under one lock, so one caller cannot change the target
 * file between another caller's setup and write. GeraLogLocal and GeraLogLocalLMP32 write to a
 * file and also enqueue a LogLMP record. A background thread, started by the singleton's
 * constructor, waits 60000 ms per pass, moves the queued records into a pending set and starts an
 * async send. That send removes the records from the set once the API call returns.
 */
using cloud.zalvivik.comuns.portable.Static;
using cloud.zalvivik.comuns.portable.TO;
using cloud.zalvivik.LMP.Shared.TO;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using priralix.iot.cloud.prix.core;
using talnevan.lmp.comuns.API;
using Alnolor.Componentes;
using Alnolor.Componentes.Logger;

namespace talnevan.lmp.comuns.Log
{
    public class LoggerLMP : AlnolorLogAssincrono
    {
        public const string PastaLog = "log";
        /// <summary>
        /// Created and started in the private constructor, so it exists only once the singleton is
        /// built.
        /// </summary>
        private readonly Thread _envioLogThread;
        /// <summary>
        /// The producers are GeraLocalLogInternal calls from any thread. The only consumer is the
        /// send thread, which drains this queue into the pending set.
        /// </summary>
        private readonly ConcurrentQueue<LogLMP> _registrosParaEnviarAoCloudPrix = new ConcurrentQueue<LogLMP>();
        /// <summary>
        /// Filled by the send thread and read by the send call, both under a lock on the set.
        /// Records stay here until a send call that carried them finishes, and then they are removed.
        /// </summary>
        private readonly HashSet<LogLMP> _registrosAguardandoEnvioAuciliar = new HashSet<LogLMP>();
        /// <summary>
        /// Both are read once in the constructor. The proxy settings go with every send, and the
        /// configuration only selects the IoT environment for the API portal.
        /// </summary>
        private readonly ProxySettingsTO _proxySettings = null;
        private readonly ConfiguracaoLMP _configuracao = null;

        /// <summary>
        /// Loop condition of the send thread, also passed by ref to MetodosShared.Wait. Only the
        /// finalizer clears it.
        /// </summary>
        Boolean ExecucaoThreadAtiva = true;
        /// <summary>
        /// Private, so instances come only from Instancia. The settings are loaded before the
        /// thread starts because EnviaLogParaOCloud reads _configuracao as soon as it runs.
        /// </summary>
        private LoggerLMP()
        {
            _proxySettings = HelperLMP.MontaProxySettingsLMP();

            _configuracao = new ConfiguracaoLMP();
            _configuracao.CarregaDoRegistro();

            // IsBackground keeps this thread from holding the process open at exit.
            _envioLogThread = new Thread(EnviaLogParaOCloud)
            {
                Name = "ThreadEnvioLog",
                IsBackground = true
            };
            _envioLogThread.Start();
        }

        private static LoggerLMP _instancia = null;
        /// <summary>
        /// Serializes every static GeraLog variant, since each one rewrites the static Logger
        /// settings before it writes.
        /// </summary>
        private static object _syncObj = new object();

        ~LoggerLMP()
        {
            ExecucaoThreadAtiva = false;
        }

        public static LoggerLMP Instancia
        {
            get
            {
                // Built on first access, which also starts the send thread. Later reads return the
                // same object.
                _instancia = _instancia ?? new LoggerLMP();
                return _instancia;
            }
        }

        /// <summary>
        /// Lets the caller fill a fresh LogAplicacaoEntidade and queues it through the singleton's
        /// AdicionaNaFila, whichever instance this is called on.
        /// </summary>
        public void GeraLogAssincrono(Action<LogAplicacaoEntidade> logAction)
        {
            LogAplicacaoEntidade log = new LogAplicacaoEntidade();
            logAction(log);
            LoggerLMP.Instancia.AdicionaNaFila(log);
        }

        /// <summary>
        /// Sets the daily text-file defaults first, then copies the arguments onto the entity
        /// through the Action overload.
        /// </summary>
        public void GeraLogAssincrono(string mensagem, CategoriaLogAplicacao categoria, int? periferico = null, string referencia = null, int? usuario = null, bool tentaSalvarNoBD = true)
        {
            
            SetDefaultLogInfo();

            GeraLogAssincrono(log =>
            {
                log.Mensagem = mensagem;
                log.Tipo = categoria;
                log.Usuario = usuario;
                log.Referencia = referencia;
                log.Periferico = periferico;

            });
        }

        /// <summary>
        /// Points Logger at a daily file under the common data area: for the pattern yyyyMMdd the
        /// name is log, then eight digits, then .txt, inside the log folder. The flags route output
        /// to the text file only, with RealizaLimpezaLogsAoLogar on.
        /// </summary>
        private static void SetDefaultLogInfo()
        {
            var PastaComum = InfoProduto.AreaSalvacaoDadosComum() + @"\" + PastaLog;
            Logger.ArquivoLog = PastaComum + $@"\log{DateTime.Now.ToString("yyyyMMdd")}.txt";
            Logger.GravaNoBD = false;
            Logger.GravaApenasNoArqTxt = true;
            Logger.RealizaLimpezaLogsAoLogar = true;
        }

        public static void GeraLog(string mensagem, CategoriaLogAplicacao categoria)
        {
            lock (_syncObj) 
            {
                SetDefaultLogInfo();
                Logger.GeraLog(mensagem, categoria);
            }
        }

        public static void GeraLog(CategoriaLogAplicacao categoria, Exception err, string classe, string metodo)
        {
            lock (_syncObj)
            {
                SetDefaultLogInfo();
                Logger.GeraLog(categoria, err, classe, metodo);
            }
        }

        public static void GeraLog(int TagErro, CategoriaLogAplicacao categoria, int? periferico, string referencia, int? usuario)
        {
            lock (_syncObj)
            {
                SetDefaultLogInfo();
                Logger.GeraLog(TagErro, categoria, periferico, referencia, usuario);
            }
        }

        /// <summary>
        /// Unlike the other overloads, this one does not write through Logger directly. It goes
        /// through the singleton's queue, which also creates the singleton and its send thread on
        /// first use.
        /// </summary>
        public static void GeraLog(string mensagem, CategoriaLogAplicacao categoria, int? periferico, string referencia, int? usuario)
        {
            lock (_syncObj)
            {
                SetDefaultLogInfo();
                LoggerLMP.Instancia.GeraLogAssincrono(mensagem, categoria, periferico, referencia, usuario, true);
            }
        }

        public static void GeraLog(CategoriaLogAplicacao categoria, Exception err, string classe, string metodo, int? usuario, string referencia = null)
        {
            lock (_syncObj)
            {
                SetDefaultLogInfo();
                Logger.GeraLog(categoria, err, classe, metodo, usuario, referencia);
            }
        }

        /// <summary>
        /// Writes to a separate daily MensagensCom file and creates the log folder if it is
        /// missing. It leaves RealizaLimpezaLogsAoLogar as the last call set it.
        /// </summary>
        public static void GeraLogIoT(string metodo, string classe, string msg, CategoriaLogAplicacao categoria)
        {
            lock (_syncObj)
            {
                var Pasta = InfoProduto.AreaSalvacaoDadosComum() + @"\" + PastaLog;

                var existe = !System.IO.Directory.Exists(Pasta);
                if (existe) Directory.CreateDirectory(Pasta);
                Logger.ArquivoLog = Pasta + @"\MensagensCom_" + DateTime.Now.ToString("yyyyMMdd") + ".txt";
                Logger.GravaNoBD = false;
                Logger.GravaApenasNoArqTxt = true;
                Logger.GeraLog(@"Classe [" + classe + "] Metodo [" + metodo + "] Mensagem [" + msg, categoria);
            }
        }

        /// <summary>
        /// Uses one fixed file name, not a daily one, and creates the log folder first if needed.
        /// </summary>
        public static void GeraLogDebugFeedback(string msg, CategoriaLogAplicacao categoria)
        {
            lock (_syncObj)
            {
                var pasta = InfoProduto.AreaSalvacaoDadosComum() + @"\" + PastaLog;

                var existe = !System.IO.Directory.Exists(pasta);
                if (existe) Directory.CreateDirectory(pasta);
                Logger.ArquivoLog = pasta + @"\restricao.log";
                Logger.GravaNoBD = false;
                Logger.GravaApenasNoArqTxt = true;
                Logger.GeraLog(@"Feedback recebido:" + msg, categoria);
            }
        }

        public static void GeraMonitoramentoDownload(string msg, CategoriaLogAplicacao categoria)
        {
            lock (_syncObj)
            {
                var pasta = InfoProduto.AreaSalvacaoDadosComum() + @"\" + PastaLog;

                var existe = !System.IO.Directory.Exists(pasta);
                if (existe) Directory.CreateDirectory(pasta);
                Logger.ArquivoLog = pasta + @"\MonitoramentoDownloadFirmwareCloud.log";
                Logger.GravaNoBD = false;
                Logger.GravaApenasNoArqTxt = true;
                Logger.GeraLog(msg, categoria);
            }
        }


        /// <summary>
        /// The two public local variants differ only in the file they pass, a relative path that
        /// includes a log folder.
        /// </summary>
        public void GeraLogLocal(CategoriaLogAplicacao categoria, string msg, string metodo, string classe, int assinatura, int loja = 0, Exception exception = null)
        {
            GeraLocalLogInternal(categoria, msg, metodo, classe, assinatura, loja, exception, @"log\lmp.log");
        }

        public void GeraLogLocalLMP32(CategoriaLogAplicacao categoria, string msg, string metodo, string classe, int assinatura, int loja, Exception exception)
        {
            GeraLocalLogInternal(categoria, msg, metodo, classe, assinatura, loja, exception, @"log\lmp32.log");
        }

        /// <summary>
        /// Builds one line, writes it to the console and to the chosen file, and queues a LogLMP
        /// for the cloud. These calls do not take _syncObj.
        /// </summary>
        private void GeraLocalLogInternal(CategoriaLogAplicacao categoria, string msg, string metodo, string classe, int assinatura, int loja,
            Exception exception, string nomeArquivoLog)
        {
            var error = exception == null ? string.Empty : exception.ToString();

            string s = string.Empty;

            // The log folder next to the executing assembly is created on every call, even when
            // the target path below does not use it.
            var dirLMP = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            dirLMP = Path.Combine(dirLMP, @"log");

            DirectoryInfo di = new DirectoryInfo(dirLMP);
            if (!di.Exists) di.Create();

            // Example: "log\lmp.log" gives the folder "log", so that relative folder is created
            // under the current working directory and used as given. A bare name such as "lmp.log"
            // gives an empty folder and lands in the assembly's log folder instead.
            var pastaAux = Path.GetDirectoryName(nomeArquivoLog);
            if (pastaAux.Length > 0)
            {
                if (!System.IO.Directory.Exists(pastaAux))
                    System.IO.Directory.CreateDirectory(pastaAux);
                Logger.ArquivoLog = nomeArquivoLog;
            }
            else
            {
                Logger.ArquivoLog = Path.Combine(dirLMP, nomeArquivoLog);
            }

            Logger.GravaNoBD = false;
            Logger.GravaApenasNoArqTxt = true;
            Logger.TentaSalvarNoEventViewer = false;

            Logger.VersaoApp = "2016-03-08_14:01:39";

            // Example: assinatura 12, classe A, metodo B and msg m give " Loja[12]Classe [A]
            // Metodo [B] Mensagem [m]". For zero or below, the Loja part is left out, and an
            // exception adds a line break followed by its full text.
            if (assinatura > 0)
            { s += @" Loja[" + assinatura.ToString() + "]"; }
            s += @"Classe [" + classe + "] Metodo [" + metodo + "] Mensagem [" + MetodosShared.NullAsString(msg) + "]" + (string.IsNullOrEmpty(error) ? string.Empty : "\r\n" + error);
            Console.WriteLine(s);
            Logger.GeraLog(s, categoria, null, null, null, null);
            // Every local log line is also queued for the cloud, whatever its category, and the
            // record's date is UTC.
            _registrosParaEnviarAoCloudPrix.Enqueue(new LogLMP
            {
                Mensagem = MetodosShared.NullAsString(msg) + "\r\n" + (string.IsNullOrEmpty(error) ? string.Empty : "\r\n" + error),
                Tipo = (int)categoria,
                Assinatura = assinatura,
                Classe = classe,
                Metodo = metodo,
                InfoLMP = HelperLMP.ObtemInformacosServico(),
                Data = DateTime.UtcNow
            });
        }

        /// <summary>
        /// Runs on _envioLogThread. Each pass waits, moves every queued record into the pending set
        /// under its lock, then starts a send without waiting for it to finish.
        /// </summary>
        private void EnviaLogParaOCloud()
        {
            LogLMP registro = null;
            // Set once before the loop from the configured IoT environment. All sends use this
            // static portal.
            APICallLMP.PortalCloudPrix = Constantes.Canais.CanalCloudPrix(_configuracao.AmbienteIoT);

            while (ExecucaoThreadAtiva)
            {
                try
                {
                    MetodosShared.Wait(60000, ref ExecucaoThreadAtiva);
                    lock (_registrosAguardandoEnvioAuciliar)
                    {
                        // TryDequeue can still fail if the queue empties between the check and the
                        // call, which ends the drain for this pass.
                        while (!_registrosParaEnviarAoCloudPrix.IsEmpty && _registrosParaEnviarAoCloudPrix.TryDequeue(out registro))
                        {
                            _registrosAguardandoEnvioAuciliar.Add(registro);
                        }
                    }
                    // This is async void. The loop does not wait for the send, which catches
                    // and logs its own exceptions.
                    EnviaRegistrosAguardandoEnvio();
                }
                catch (Exception ex)
                {
                    // Errors go to the daily text file only and are not queued, so a failure adds
                    // no records to the queue.
                    GeraLog("Falha no envio de log: " + ex?.ToString(), CategoriaLogAplicacao.Erro);
                }
            }
        }

        /// <summary>
        /// The sent records are removed from the set only after the awaited send returns. If the
        /// send throws, the records stay and are retried with the next batch.
        /// </summary>
        private async void EnviaRegistrosAguardandoEnvio()
        {
            try
            {
                HashSet<LogLMP> enviando;
                lock (_registrosAguardandoEnvioAuciliar)
                {
                    // Copied under the lock so the API call runs without blocking the send
                    // thread's next drain.
                    enviando = new HashSet<LogLMP>(_registrosAguardandoEnvioAuciliar);
                }
                if (enviando.Count != 0)
                {
                    await APICallLMP.ExecutaApiEnviaLogLMP(enviando, _proxySettings);
                    lock (_registrosAguardandoEnvioAuciliar)
                    {
                        // Removes only the records copied above, so any added by the send thread
                        // during the await stay for the next call. A call that starts while
                        // another is still awaiting copies those same records too.
                        _registrosAguardandoEnvioAuciliar.ExceptWith(enviando);
                    }
                }
            }
            catch (Exception ex)
            {
                GeraLog("Falha no envio de log: " + ex?.ToString(), CategoriaLogAplicacao.Erro);
            }
        }
    }
}
