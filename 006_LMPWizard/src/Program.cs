/*
 * Starts a single-instance Windows Forms wizard: a named mutex decides whether this process may
 * run, and a second instance only shows a translated warning. The first instance reads
 * command-line switches for connection file, product environment, free license and language,
 * starts background services, and runs one of two main forms. The mutex is released only after
 * that form's message loop ends.
 */
using LMPStatus;
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Alnolor.Componentes;
using cloud.zalvivik.comuns.portable.Static;
using priralix.iot.cloud.prix.core.Enums;
using talnevan.lmp.comuns.Config;
using talnevan.lmp.comuns;
using talnevan.lmp.comuns.Enums;
using talnevan.lmp.comuns.Translate;
using System.Threading.Tasks;
using System.IO;
using cloud.zalvivik.comuns.Enums;

namespace LMPWizard
{
    static class Program
    {
        /// <summary>
        /// Switch prefixes matched with a case-sensitive StartsWith; the value is everything after
        /// the prefix.
        /// </summary>
        private struct CONSTANTS
        {
            public const string PREFIXO_CNX = "/CNX=";
            public const string PREFIXO_PRODUTO = "/PRODUTO=";
            public const string PREFIXO_IDIOMA = "/IDIOMA=";
        }

        static readonly string appName = "LMPWizard";
        /// <summary>
        /// Kept in a static field so the mutex stays referenced for as long as the wizard runs.
        /// </summary>
        static Mutex mutex;

        /// <summary>
        /// Ponto de entrada principal para o aplicativo.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // initiallyOwned is true, so 'created' is true and ownership is granted only when this
            // call created the named mutex; any later instance gets false.
            mutex = new Mutex(true, appName, out var created);

            // Logging is configured before the instance check, so both branches share the same log
            // file and trace setting.
            MetodosShared.ArquivoLog = Path.Combine(InfoProduto.AreaSalvacaoDadosComumInterop(), "LOG", "apiCall.txt");
            MetodosShared.GeraLogTrace = LMPIni.GeraLogDebug;

            if (created)
            {
                ExecutaWizard(args);
            }
            else
            {
                // The ?? "" keeps the message call from receiving null when a tag lookup returns
                // nothing.
                HelperLMP.MostrarMensagem(Translate.TraduzTag(116, "Atenção!XXX") ?? "", Translate.TraduzTag(196, "Já existe uma instância do aplicativo em execução.XXX") ?? "", MessageBoxIcon.Asterisk);                                
            }
        }

        private static void ExecutaWizard(string[] args)
        {
            var iniciarServicoCriarUsuario = false;
            var iniciarModoWizardMGV = false;
            var iniciarModoColetorMGV = false;
            var licencaGratuitaMGV = false;

            var ambiente = EnumProdutoTALNEVAN.Dev; // Dev, Homolog e Prod.
            var idioma = EnumTipoIdioma.Ingles;
            string omcCaminhoArquivoDB = string.Empty;

            // Only the first argument carrying each prefix is used; for example "/CNX=dados.db"
            // yields "dados.db".
            if (args.Length >= 1)
            {
                if (args.Contains("/SET_ENV"))
                {
                    iniciarServicoCriarUsuario = true;
                }

                if (args.Contains("/LICENCA_GRATUITA"))
                    licencaGratuitaMGV = true;

                var cnx = args.Where(x => x.StartsWith(CONSTANTS.PREFIXO_CNX))
                          .ToArray();
                if (cnx != null && cnx.Length > 0)
                    omcCaminhoArquivoDB = cnx.ToArray()[0].Substring(CONSTANTS.PREFIXO_CNX.Length);

                if (args.Any(x => x.StartsWith(CONSTANTS.PREFIXO_PRODUTO)))
                {
                    // Obtem qual o produto: /PRODUTO=Dev | /PRODUTO=Prod | /PRODUTO=Homolog
                    var paramProduto = args.Where(x => x.StartsWith(CONSTANTS.PREFIXO_PRODUTO))
                                  .ToArray();
                    if (paramProduto != null && paramProduto.Length > 0)
                    {
                        var parametroProduto = paramProduto[0].Substring(CONSTANTS.PREFIXO_PRODUTO.Length);
                        // Enum.Parse is case-sensitive and throws on an unknown name, so
                        // "/PRODUTO=Prod" works but "/PRODUTO=prod" ends the wizard before any
                        // form opens.
                        ambiente = (EnumProdutoTALNEVAN)System.Enum.Parse(typeof(EnumProdutoTALNEVAN), parametroProduto);
                    }
                }

                if (args.Any(x => x.StartsWith(CONSTANTS.PREFIXO_IDIOMA)))
                {
                    var paramIdioma = args.Where(x => x.StartsWith(CONSTANTS.PREFIXO_IDIOMA))
                            .ToArray();
                    if (paramIdioma != null && paramIdioma.Length > 0)
                    {
                        var parametroIdioma = paramIdioma.ToArray()[0].Substring(CONSTANTS.PREFIXO_IDIOMA.Length);

                        // Valida se é um Id de idioma conhecido e salva nas configurações.
                        if (Int32.TryParse(parametroIdioma, out int idIdioma))
                        {
                            if (Enum.IsDefined(typeof(EnumIdioma), idIdioma))
                            {
                                var idiomaAlterado = (EnumIdioma)idIdioma;
                                Configuracao conf = new Configuracao();
                                conf.LinguagemDefault = idiomaAlterado.ToString();
                                // Writes the configuration only when the requested language
                                // differs from the current one.
                                if (Translate.valueLanguageFile != idiomaAlterado.ToString())
                                { Translate.SalvarConfiguracao(conf); }
                            }
                        }
                    }
                }
            }

            // Fire-and-forget: the services start in parallel with the UI and their exceptions are
            // not observed here.
            Task.Run(() => IniciarServicosEmSegundoPlano());

            // The MGV home form opens only when the product is Mgv and "/LICENCA_GRATUITA" was
            // passed; every other case opens the main wizard.
            if (ambiente == EnumProdutoTALNEVAN.Mgv && licencaGratuitaMGV)
                Application.Run(new frTelaInicialMGV(iniciarModoWizardMGV, ambiente, idioma, licencaGratuitaMGV, omcCaminhoArquivoDB, iniciarServicoCriarUsuario, iniciarModoColetorMGV));
            else
                Application.Run(new frWizardPrincipal(iniciarModoWizardMGV, ambiente, idioma, licencaGratuitaMGV, omcCaminhoArquivoDB, iniciarServicoCriarUsuario));

            // Reached after Application.Run returns, on the same thread that acquired the mutex,
            // which ReleaseMutex requires.
            mutex.ReleaseMutex();
        }

        /// <summary>
        /// Starts the tray icon first, then the service if it is not already active.
        /// </summary>
        private static void IniciarServicosEmSegundoPlano()
        {
            Util.IniciaTrayIcon();
            Util.IniciaServicoLMPSeNaoTiverAtivo();
        }
    }
}
