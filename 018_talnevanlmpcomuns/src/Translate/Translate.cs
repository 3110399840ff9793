/*
 * Translates UI texts by numeric tag. The static Translate class keeps two shared values: the
 * language setting (valueLanguageFile), which is read from config.json beside the assembly on
 * first use, and the raw JSON of that language's text file (valueTextsTranslate), which is read
 * once from the files folder and parsed again on every lookup. SalvarConfiguracao writes
 * config.json and copies the chosen language file to files\arrayTextSelected.json. frTranslate is
 * a form whose Load handler walks its controls and replaces each Text with the translation of the
 * control's numeric Tag.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using talnevan.lmp.comuns.Config;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using talnevan.lmp.comuns;
using talnevan.lmp.comuns.Log;
using CategoriaLogAplicacao = Alnolor.Componentes.Logger.CategoriaLogAplicacao;

namespace talnevan.lmp.comuns.Translate
{
    public static class Translate
    {
        /// <summary>
        /// Holds the raw JSON of the active language file. Once it is non-null, loadTextsTranslate
        /// never reads a file again, so a new language takes effect only after this is set back to
        /// null.
        /// </summary>
        public static string valueTextsTranslate; // somente esse texto que sera usado pela aplicação
        /// <summary>
        /// Language setting, either a bare name such as EN or a file name such as arrayTextEN.json;
        /// NomeArquivoIdioma accepts both forms.
        /// </summary>
        public static string valueLanguageFile;
        /// <summary>
        /// Assembly folder with a trailing separator, set by LerConfiguracao or, if still null, by
        /// SalvarConfiguracao.
        /// </summary>
        static string pathConfigFile;
        static string filePathDefault;
        /// <summary>
        /// The order matters: the position is the zero-based idioma fallback in loadTextsTranslate,
        /// so PT_BR is 0, EN is 1 and ES is 2.
        /// </summary>
        static string[] arrayFiles = new string[] { @"arrayTextPT_BR.json", @"arrayTextEN.json", @"arrayTextES.json" };

        public static string TraduzTag(int tag, string defaultText = "")
        {
            // The setting is read from config.json only while it is unset; a value assigned
            // earlier is kept.
            if (valueLanguageFile == null)
                valueLanguageFile = LerConfiguracao().LinguagemDefault;

            // The cached JSON is parsed again on each call, so every lookup builds a full list.
            List<TextTranslate> arrayTextTranslate = loadTextsTranslate();
            // If several entries share a tag, the first one in file order wins.
            TextTranslate textTranslate = arrayTextTranslate.FirstOrDefault(x => x.TID_TAG == tag);
            // A missing tag returns the default followed by a marker. For example, TraduzTag(42,
            // "Salvar") with no tag 42 returns "Salvar_TAG + NULL".
            var value = textTranslate != null ? textTranslate.TID_TEXTO : defaultText + "_TAG + NULL";

            return value;
        }

        /// <summary>
        /// Reads config.json from the assembly folder. When the file is absent, it writes a default
        /// that points at the PT_BR file and returns that default. Any exception, such as
        /// unreadable JSON, gives null.
        /// </summary>
        public static Configuracao LerConfiguracao()
        {
            string caminho = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            pathConfigFile = caminho + System.IO.Path.DirectorySeparatorChar;
            string arquivoConfig = pathConfigFile + @"config.json";
            try
            {
                if (System.IO.File.Exists(arquivoConfig))
                {
                    string json = System.IO.File.ReadAllText(arquivoConfig);
                    Configuracao deserializeObject = JsonConvert.DeserializeObject<Configuracao>(json);
                    return deserializeObject;
                }

                var defaultValue = new Configuracao() { LinguagemDefault = @"arrayTextPT_BR.json" };

                // Saving the default also copies the PT_BR texts to arrayTextSelected.json, so the
                // first run creates both files.
                SalvarConfiguracao(defaultValue);
                return defaultValue;
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Writes the settings first, then copies the chosen language file. Errors are swallowed,
        /// so a missing language file still leaves config.json written but arrayTextSelected.json
        /// unchanged.
        /// </summary>
        public static void SalvarConfiguracao(Configuracao configuracao)
        {
            try
            {
                if (pathConfigFile == null)
                {
                    string caminho = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
                    pathConfigFile = caminho + System.IO.Path.DirectorySeparatorChar;
                }
                string json = JsonConvert.SerializeObject(configuracao);

                System.IO.File.WriteAllText(pathConfigFile + @"config.json", json);

                //logica para gravar a linguagem sellecionada
                string caminho1 = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
                filePathDefault = caminho1 + System.IO.Path.DirectorySeparatorChar;
                string textoSerLido;
                // Any name other than PT_BR or EN, including an unknown one, falls through to the
                // ES file.
                string arquivo = NomeArquivoIdioma(configuracao.LinguagemDefault);
                if (arquivo.Equals(@"arrayTextPT_BR.json"))
                {
                    textoSerLido = System.IO.File.ReadAllText(filePathDefault + @"files\arrayTextPT_BR.json");
                }
                else if (arquivo.Equals(@"arrayTextEN.json"))
                {
                    textoSerLido = System.IO.File.ReadAllText(filePathDefault + @"files\arrayTextEN.json");
                }
                else
                {
                    textoSerLido = System.IO.File.ReadAllText(filePathDefault + @"files\arrayTextES.json");
                }

                string caminho2 = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
                filePathDefault = caminho2 + System.IO.Path.DirectorySeparatorChar;
                System.IO.File.WriteAllText(filePathDefault + @"files\arrayTextSelected.json", textoSerLido);

            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// The language file of a setting: the programs save the language by its name ("EN"), the
        /// files are named arrayText&lt;name&gt;.json.
        /// </summary>
        static string NomeArquivoIdioma(string linguagem)
        {
            return linguagem.EndsWith(".json") ? linguagem : "arrayText" + linguagem + ".json";
        }

        /// <summary>
        /// Returns the cached text list and loads it on first use. valueLanguageFile must be set
        /// first. idioma is used only when valueLanguageFile matches none of the three names, and
        /// it is zero-based, unlike EnumIdioma; a value outside 0..2 throws. Files are read from the
        /// files folder beside this assembly.
        /// </summary>
        public static List<TextTranslate> loadTextsTranslate(int idioma = 0)
        {
            List<TextTranslate> arrayTextTranslate;
            // Parsing the cached string returns a new list on each call, so a caller can change
            // the result without touching the cache.
            if (valueTextsTranslate != null)
            {
                arrayTextTranslate = JsonConvert.DeserializeObject<List<TextTranslate>>(valueTextsTranslate);

            }
            else
            {
                // A null valueLanguageFile throws here, because NomeArquivoIdioma calls EndsWith
                // on it.
                string arquivo = NomeArquivoIdioma(valueLanguageFile);
                string pasta = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), "files");
                if (arquivo.Equals(@"arrayTextPT_BR.json") && valueTextsTranslate == null)
                {
                    valueTextsTranslate = System.IO.File.ReadAllText(System.IO.Path.Combine(pasta, arrayFiles[0]));
                }
                else if (arquivo.Equals(@"arrayTextEN.json") && valueTextsTranslate == null)
                {
                    valueTextsTranslate = System.IO.File.ReadAllText(System.IO.Path.Combine(pasta, arrayFiles[1]));
                }
                else if (arquivo.Equals(@"arrayTextES.json") && valueTextsTranslate == null)
                {
                    valueTextsTranslate = System.IO.File.ReadAllText(System.IO.Path.Combine(pasta, arrayFiles[2]));
                }
                else
                {
                    // Example: a setting of FR maps to arrayTextFR.json, matches none of the three
                    // names, and with the default idioma 0 loads the PT_BR file.
                    valueTextsTranslate = System.IO.File.ReadAllText(System.IO.Path.Combine(pasta, arrayFiles[idioma]));
                }

                arrayTextTranslate = JsonConvert.DeserializeObject<List<TextTranslate>>(valueTextsTranslate);
            }


            return arrayTextTranslate;
        }


    }

    /// <summary>
    /// A form of this type, or of a type derived from it, translates its whole control tree when it
    /// loads.
    /// </summary>
    public class frTranslate : Form
    {
        private System.ComponentModel.IContainer components = null;

        public frTranslate()
        {
            InitializeComponent();
        }


        private void frTranslate_Load(object sender, EventArgs e)
        {
            TailTranslate(this);
        }

        /// <summary>
        /// Walks the controls depth first. Each control's current Text is passed as the default, so
        /// a tag with no translation shows that text with the _TAG + NULL marker.
        /// </summary>
        private void TailTranslate(Control ctl)
        {
            foreach (Control control in ctl.Controls)
            {
                try
                {
                    // Tag 18 is left untranslated, but its children are still visited. A Tag that
                    // cannot be converted to an integer throws here, and because the recursion
                    // sits in the same try, that control's children are skipped as well.
                    if (control.Tag != null && Convert.ToInt32(control.Tag) != 18)
                    {
                        control.Text = Translate.TraduzTag(Convert.ToInt32(control.Tag), control.Text);
                    }

                    if (control.Controls.Count > 0)
                    {

                        TailTranslate(control);
                    }
                }
                catch (Exception ex)
                {
                    // The error is logged for each control separately, so one bad Tag does not
                    // stop its siblings from being translated.
                    LoggerLMP.GeraLog($"Erro Traduzindo o texto: {JsonConvert.SerializeObject(ex.Message)},texto original:{control?.Tag}, texto final:{control?.Text}", CategoriaLogAplicacao.DADOS);
                }
            }

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets only the window's own properties and hooks Load; it adds no child controls.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.ImeMode = System.Windows.Forms.ImeMode.On;
            this.Name = "frTranslate";
            this.ShowIcon = false;
            this.Text = "frTranslate";
            this.Load += new System.EventHandler(this.frTranslate_Load);
            this.ResumeLayout(false);
        }

    }

}
