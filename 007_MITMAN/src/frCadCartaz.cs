/*
 * Edits poster records in a Windows Forms screen, using an HTML template shown in an embedded
 * WebBrowser. Picking a template copies it into a temporary working folder, together with its
 * asset folder, css, js and jQuery, and the browser then shows that copy. Left clicks on text or
 * image elements open dialogs, and each result is pushed into the page through named page scripts
 * such as AtualizaTexto. Before a save, the page markup is written back to the working HTML and
 * the folder path is stored in the record's Local. Loading a stored record unpacks its archived
 * folder into the temp path instead. The fields caminhoPastaASalvar, caminhoHTMLEmEdicao and
 * ultimaPastaTemporariaCriada tie these steps together, and one button exports every poster to zip
 * files.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MIT_MAN.Controles.ProvedoresDeValidacao;
using Alnolor.Componentes;
using Alnolor.Componentes.Logger;
using Alnolor.MIT.Comuns;
using Alnolor.MIT.MobileLib;
using Alnolor.MIT.Comuns.GradeLight;
using Alnolor.MIT.MobileLib.GradeLight;
using Alnolor.MIT.Comuns.Telas;
using Alnolor.MIT.Comuns.VO;

namespace MIT_MAN
{
    /// <summary>
    /// Builds on frCadastroPadrao and relies on the base form's navegacao, pPrincipal, pPesquisa,
    /// txtPesquisa and errorProvider members, which InitializeComponent lays out and wires to this
    /// form's handlers.
    /// </summary>
    public class frCadCartaz : frCadastroPadrao
    {
        private class CONSTANTES
        {
            public static Point LOCAL_WEB_RETRATO = new Point(148, 22);
            public static Point LOCAL_WEB_PAISAGEM = new Point(16, 131);
            /// <summary>
            /// Base file name of jQuery; the .js and .map extensions are appended when the library
            /// is copied into the working folder under lib\jquery\dist.
            /// </summary>
            public static string ARQUIVO_JQUERY_USADO_NO_CARTAZ = "jquery.min";
        }
        /// <summary>
        /// Full path of the HTML working copy that the browser shows and that a save overwrites.
        /// Null or empty means no working copy exists yet, which
        /// CriarPastaTemporariaComModeloAlterado checks before building one.
        /// </summary>
        string _caminhoHTMLEmEdicao = null;
        WebBrowser webPrincipal;
        private ComboBox cboModelo;
        private Label label4;
        private GroupBox grpWebView;
        private TextBox txtDescricao;
        private Label label3;
        private TextBox txtDataAlteracao;
        private Label label2;
        private TextBox txtCodigo;
        private Label label1;
        private Button btnLimparDados;
        OpenFileDialog openFileDialog;
        Cartaz cartaz;
        private Button btnImagemFundo;
        private Button btnCorFundo;
        ColorDialog colorDialog;
        private Button btnPreview;
        private ToolTip toolTip1;
        /// <summary>
        /// Read from the loaded page on every DocumentCompleted, and 1 when the page has no
        /// versaocartaz attribute. A value of 2 or more selects the longer AtualizaTexto argument
        /// list in EditaTexto.
        /// </summary>
        int versaoDoCartaz = 1;
        /// <summary>
        /// True when the page markup carries mantemitemselecionado="1". Text fields without their
        /// own item code then reuse codigoUltimoItemEscolhido.
        /// </summary>
        bool mantemItemSelecionado = false;
        /// <summary>
        /// Last item code confirmed in the text dialog with association on. CarregaModelo() resets
        /// it to 0 whenever the selected template is loaded.
        /// </summary>
        int codigoUltimoItemEscolhido = 0;
        /// <summary>
        /// Folder that holds the working copy and its assets. It shares _caminhoPastaASalvar with
        /// the public CaminhoPastaASalvar, so both names read and write the same value.
        /// </summary>
        string caminhoPastaASalvar {
            get {
                return _caminhoPastaASalvar;
            }
            set {
                _caminhoPastaASalvar = value;
            }
        }

        string caminhoHTMLEmEdicao {
            get { return _caminhoHTMLEmEdicao; }
            set { _caminhoHTMLEmEdicao = value; }
        }

        /// <summary>
        /// The single temp folder this form deletes. ObtemNovaPastaTemporaria deletes the previous
        /// one before replacing the path, and AtualizaInterface sets it to an unpacked record
        /// folder.
        /// </summary>
        string ultimaPastaTemporariaCriada = string.Empty;

        string _caminhoPastaASalvar = string.Empty;
        private Button btnImportar;
        private Button BtnExportar;
        private IContainer components = null;

        public frCadCartaz()
        {
            InitializeComponent();
            // Keeps the preview button in step with every navigation state change.
            navegacao.OnAlteracaoEstadoNavegacao += Navegacao_OnAlteracaoEstadoNavegacao;
        }

        private void Navegacao_OnAlteracaoEstadoNavegacao(object sender, EventArgs e)
        {
            // Preview is only offered in the Consulta state, which matches the tooltip asking for
            // a save before previewing.
            btnPreview.Enabled = navegacao.StatusNavegacao == StatusNavegacao.Consulta;
        }

        #region - Eventos da tela
        /// <summary>
        /// Sets up the buttons, fills the template list and hooks page loading. FilterIndex is
        /// 1-based, so 5 picks the fifth filter pair, "Todas as Imagens".
        /// </summary>
        private void frCadCartaz_Load(object sender, EventArgs e)
        {
            ConfiguraBotoes(Alnolor.MIT.Comuns.Enumerates.TipoAcessoEnum.Botoes10);
            CarregaModelos();
            webPrincipal.DocumentCompleted += WebPrincipal_DocumentCompleted;
            openFileDialog.Filter = "BMP|*.bmp|GIF|*.gif|JPG|*.jpg;*.jpeg|PNG|*.png|Todas as Imagens|*.bmp;*.jpg;*.jpeg;*.png;*.gif";
            openFileDialog.FilterIndex = 5;
            openFileDialog.FileName = string.Empty;
            CamposPesquisaAvancada = "CAR_CODIGO [Código], CAR_DESCRICAO[Descrição], CAR_DATA[Data], CAR_LOCAL[Local do Arquivo no Cache], CAR_NOME_MODELO_BASE[Nome Modelo]";
        }

        /// <summary>
        /// Runs after every navigation. Each Navigate replaces the document, so the body MouseDown
        /// handler has to be attached again to the new body. Body.Parent is the html element, so
        /// the whole page markup is searched for the version and keep-item attributes.
        /// </summary>
        private void WebPrincipal_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            string outerHtml = webPrincipal.Document.Body.Parent.OuterHtml;
            versaoDoCartaz = ObtemVersaoDoHTML(outerHtml);
            mantemItemSelecionado = ObtemAtrrMatemItemSelecionadoDoHTML(outerHtml);
            grpWebView.Text = $"Edição de Cartaz (versão deste modelo:{versaoDoCartaz})";
            webPrincipal.Document.Body.MouseDown += Body_MouseDown;
        }

        /// <summary>
        /// Only left clicks count. The element under the pointer is compared by upper-case tag
        /// name: H1, P and SPAN open the text dialog, IMG opens the image picker, and other tags
        /// are ignored.
        /// </summary>
        private void Body_MouseDown(object sender, HtmlElementEventArgs e)
        {
            if (e.MouseButtonsPressed == MouseButtons.Left)
            {
                HtmlElement elemento = webPrincipal.Document.GetElementFromPoint(e.ClientMousePosition);
                switch (elemento.TagName.ToUpper())
                {
                    case "H1":
                    case "P":
                    case "SPAN":
                        EditaTexto(elemento);
                        break;
                    case "IMG":
                        EditaImagem(elemento);
                        break;
                }
            }
        }

        /// <summary>
        /// Puts the navigation into insert/edit state. If caminhoPastaASalvar is still empty, it
        /// tries to build a working copy. When CriarPastaTemporariaComModeloAlterado returns an
        /// empty string, because no template is selected or a copy already exists,
        /// caminhoPastaASalvar stays empty and the browser is pointed at whatever
        /// caminhoHTMLEmEdicao already holds.
        /// </summary>
        private void IniciaEdicao()
        {
            navegacao.EstadoInsercaoEdicao();
            if (string.IsNullOrEmpty(caminhoPastaASalvar))
            {
                caminhoPastaASalvar = CriarPastaTemporariaComModeloAlterado();
                CarregaModelo(caminhoHTMLEmEdicao);
            }
        }

        /// <summary>
        /// Makes sure a working copy exists before asking for a file, so the picked image lands
        /// next to the HTML that uses it.
        /// </summary>
        private void EditaImagem(HtmlElement elemento)
        {
            IniciaEdicao();
            openFileDialog.Title = $"Escolha a imagem do campo {elemento.Name}";
            DialogResult resultado = openFileDialog.ShowDialog();
            if (resultado == DialogResult.OK)
            {
                navegacao.EstadoInsercaoEdicao();
                // The image is renamed to the element Id plus the original extension: Id "foto1"
                // and "C:\x\a.PNG" give "<pasta>\foto1.PNG". A second pick for the same element
                // therefore targets the same name.
                string novoCaminhoParaArquivoSelecionado = Path.Combine(caminhoPastaASalvar, elemento.Id + Path.GetExtension(openFileDialog.FileName));
                FuncoesGerais.CopiaArquivoSemAtributoLeitura(openFileDialog.FileName, novoCaminhoParaArquivoSelecionado);
                string novoNomeArquivoEscolhido = Path.GetFileName(novoCaminhoParaArquivoSelecionado);
                // The ?time= suffix holds the current time down to milliseconds, so the src
                // changes on every pick even when the file name stays the same.
                webPrincipal.Document.InvokeScript("AtualizaImagem", new object[] { elemento.Id, $"{novoNomeArquivoEscolhido}?time={DateTime.Now.ToString("yyyyMMddHHmmssfff")}" });
            }
        }

        /// <summary>
        /// Returns an empty string and touches nothing when no template is selected or a working
        /// copy already exists. Otherwise it creates a new temp folder, copies the template into
        /// it, and returns the folder path.
        /// </summary>
        private string CriarPastaTemporariaComModeloAlterado()
        {
            if ((cboModelo.SelectedValue == null) || (!String.IsNullOrEmpty(caminhoHTMLEmEdicao))) //Se já foi criado, nenhuma ação é tomada.
                return string.Empty;
            string caminhoNovaPasta = ObtemNovaPastaTemporaria();
            string caminhoHTMLDoModeloSelecionado = CaminhoModeloSelecionado;
            System.IO.Directory.CreateDirectory(caminhoNovaPasta);
            // Template "...\Modelos\Promo.html" gives a working copy
            // "<temp>\TOL<guid>\Promo.html". The asset folder "...\Modelos\Promo" is copied to
            // "<temp>\TOL<guid>\Promo".
            string caminhoNovoHTML = Path.Combine(caminhoNovaPasta, Path.GetFileName(caminhoHTMLDoModeloSelecionado));
            string nomeArquivoSemExtensao = Path.GetFileNameWithoutExtension(caminhoHTMLDoModeloSelecionado);
            caminhoHTMLEmEdicao = caminhoNovoHTML;
            // HTML
            FuncoesGerais.CopiaArquivoSemAtributoLeitura(caminhoHTMLDoModeloSelecionado, caminhoNovoHTML);

            string caminhoPastaDoModelo = Path.Combine(Path.GetDirectoryName(caminhoHTMLDoModeloSelecionado), nomeArquivoSemExtensao);
            // Imagens do modelo
            string caminhoPastaTemporaria = Path.Combine(caminhoNovaPasta, nomeArquivoSemExtensao);

            if (Directory.Exists(caminhoPastaDoModelo))
                FuncoesGerais.CopiaDiretorio(caminhoPastaDoModelo, caminhoPastaTemporaria);

            if (Directory.Exists(caminhoPastaDoModelo))
                FuncoesGerais.CopiaDiretorio(caminhoPastaDoModelo, caminhoPastaTemporaria);

            // The css and js folders sit beside the templates and are copied to the same relative
            // place inside the working folder.
            string CaminhoCSSA = Path.Combine(FuncoesGerais.CaminhoPastaModeloCartazes, "css");
            string CaminhoJSA = Path.Combine(FuncoesGerais.CaminhoPastaModeloCartazes, "js");

            //Copia bibliotecas JS utilizadas pelos modelos de cartaz
            string caminhoJquery = FuncoesGerais.CaminhoPastaWeb + "\\lib\\jquery\\dist\\" + CONSTANTES.ARQUIVO_JQUERY_USADO_NO_CARTAZ + ".js";
            string caminhoMap = FuncoesGerais.CaminhoPastaWeb + "\\lib\\jquery\\dist\\" + CONSTANTES.ARQUIVO_JQUERY_USADO_NO_CARTAZ + ".map";

            string CaminhoCSSO = Path.Combine(caminhoNovaPasta, "css");
            string CaminhoJSO = Path.Combine(caminhoNovaPasta, "js");
            string caminhoOrigemJQuery = Path.Combine(caminhoNovaPasta, "lib\\jquery\\dist\\" + CONSTANTES.ARQUIVO_JQUERY_USADO_NO_CARTAZ + ".js");
            string caminhoOrigemMap = Path.Combine(caminhoNovaPasta, "lib\\jquery\\dist\\" + CONSTANTES.ARQUIVO_JQUERY_USADO_NO_CARTAZ + ".map");

            if (Directory.Exists(CaminhoCSSA))
                Alnolor.MIT.Comuns.FuncoesGerais.CopiaDiretorio(CaminhoCSSA, CaminhoCSSO);
            if (Directory.Exists(CaminhoJSA))
                Alnolor.MIT.Comuns.FuncoesGerais.CopiaDiretorio(CaminhoJSA, CaminhoJSO);

            // File.Copy does not overwrite, which holds because the target folder was just created
            // under a fresh GUID name.
            if (File.Exists(caminhoJquery))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(caminhoOrigemJQuery));
                File.Copy(caminhoJquery, caminhoOrigemJQuery);
            }
            if (File.Exists(caminhoMap))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(caminhoOrigemMap));
                File.Copy(caminhoMap, caminhoOrigemMap);
            }

            return caminhoNovaPasta;
        }

        /// <summary>
        /// Only builds the path "&lt;temp&gt;\TOL&lt;guid&gt;" and does not create the folder,
        /// which is left to the caller. The previous tracked folder is deleted first, so only one
        /// temp folder is tracked at a time.
        /// </summary>
        private string ObtemNovaPastaTemporaria()
        {
            string caminhoTemp = Path.GetTempPath();
            string nomeTemporario = $"TOL{Guid.NewGuid().ToString()}";
            string retorno = Path.Combine(caminhoTemp, nomeTemporario);
            ExcluiUltimaPastaTemporaria();
            ultimaPastaTemporariaCriada = retorno;
            return retorno;
        }

        /// <summary>
        /// Deletes only a non-empty path that contains the system temp path, which covers both
        /// generated working folders and unpacked record folders. Failures are logged to the
        /// database and not rethrown, so closing or reloading carries on.
        /// </summary>
        private void ExcluiUltimaPastaTemporaria()
        {
            try
            {
                if ((!String.IsNullOrEmpty(ultimaPastaTemporariaCriada)) && (ultimaPastaTemporariaCriada.Contains(Path.GetTempPath())))
                {
                    if (Directory.Exists(ultimaPastaTemporariaCriada))
                        FuncoesGerais.ExcluiDiretorio(ultimaPastaTemporariaCriada);
                }
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogBD(InformacoesMIT.LojaLogadaConnectionString, InformacoesMIT.LojaLogada, MethodBase.GetCurrentMethod().Name, ex.Message, CategoriaLogAplicacao.LogAplicacao_Erro);
            }
        }

        private void EditaTexto(HtmlElement elemento)
        {
            // A plain substring test over the element's whole outer HTML, so "naoeditavel"
            // anywhere in its attributes, children or text blocks editing.
            if (ElementoNaoEditavel(elemento)) //Se o elemento não for editavel, não realiza nenhuma ação
                return;
            using (var formEditaCampoCartaz = new frPopupEditaCampo(versaoDoCartaz))
            {
                formEditaCampoCartaz.TextoEditado = elemento.InnerText;
                formEditaCampoCartaz.Label = elemento.Name;
                int codigoItem = ObtemCodigoItemDoHTML(elemento.OuterHtml);
                string conteudoSemItemAssociado = ObtemAtrrDadosDoHTML(elemento.OuterHtml);
                // An element without a dados attribute is treated as still holding its template
                // text.
                formEditaCampoCartaz.TextoAindaEhOriginal = string.IsNullOrEmpty(conteudoSemItemAssociado);
                // With the page keeping the selected item, an element that has no item="n" of its
                // own takes the last chosen item code. It also shows its dados text when present,
                // instead of its visible text.
                if (mantemItemSelecionado && (codigoItem == 0))
                {
                    codigoItem = codigoUltimoItemEscolhido;
                    if (!string.IsNullOrEmpty(conteudoSemItemAssociado))
                        formEditaCampoCartaz.TextoEditado = conteudoSemItemAssociado;
                }
                formEditaCampoCartaz.CodigoItem = codigoItem;
                formEditaCampoCartaz.AssociarItem = codigoItem != 0;
                formEditaCampoCartaz.SoPermiteLimpeza = ElementoSoPermiteLimpeza(elemento);

                DialogResult resultado = formEditaCampoCartaz.ShowDialog();
                if (resultado == DialogResult.OK)
                {
                    navegacao.EstadoInsercaoEdicao();
                    if (formEditaCampoCartaz.AssociarItem)
                        codigoUltimoItemEscolhido = formEditaCampoCartaz.CodigoItem;
                    // CorWeb gives "#RRGGBB", and an empty string tells the page script to leave
                    // the colour alone. Likewise, a size of -1 means the size is unchanged.
                    string corSelecionada = formEditaCampoCartaz.AlterarCor ? CorWeb(formEditaCampoCartaz.Cor) : string.Empty;
                    string textoEditado = formEditaCampoCartaz.TextoEditado;
                    string textoSemItemAssociado = formEditaCampoCartaz.ConteudoComItemAssociado;
                    int codigoItemAssociado = formEditaCampoCartaz.CodigoItem;
                    float tamanho = formEditaCampoCartaz.AlterarTamanho ? formEditaCampoCartaz.Tamanho : -1;
                    string efeito = string.Empty;
                    // Effect defaults used when the effect is not changed: no effect name,
                    // duration 2, delay 0, repetitions 0.
                    int duracaoEfeito = 2;
                    int delayEfeito = 0;
                    int repeticoesEfeito = 0;
                    if (formEditaCampoCartaz.AlterarEfeito)
                    {
                        efeito = formEditaCampoCartaz.Efeito;
                        duracaoEfeito = formEditaCampoCartaz.DuracaoEfeito;
                        delayEfeito = formEditaCampoCartaz.DelayEfeito;
                        repeticoesEfeito = formEditaCampoCartaz.RepeticoesEfeito;
                    }
                    // Pages of version 2 or later receive ten arguments: the seven older ones plus
                    // size, associated item code and the dialog's ConteudoComItemAssociado.
                    // Version 1 pages get only the first seven.
                    if (versaoDoCartaz >= 2)
                    {
                        webPrincipal.Document.InvokeScript("AtualizaTexto", new object[] { elemento.Id, textoEditado, corSelecionada, efeito, duracaoEfeito, delayEfeito, repeticoesEfeito, tamanho, codigoItemAssociado, textoSemItemAssociado });
                    }
                    else
                    {
                        webPrincipal.Document.InvokeScript("AtualizaTexto", new object[] { elemento.Id, textoEditado, corSelecionada, efeito, duracaoEfeito, delayEfeito, repeticoesEfeito });
                    }
                }
            }
        }

        private bool ObtemAtrrMatemItemSelecionadoDoHTML(string outerHtml)
        {
            // Exact, case-sensitive text match on the attribute with value 1 in double quotes,
            // anywhere in the page markup.
            return outerHtml.Contains("mantemitemselecionado=\"1\"");
        }

        private bool ElementoNaoEditavel(HtmlElement elemento)
        {
            return elemento.OuterHtml.Contains("naoeditavel");
        }

        private bool ElementoSoPermiteLimpeza(HtmlElement elemento)
        {
            return elemento.OuterHtml.Contains("soPermiteLimpeza");
        }

        /// <summary>
        /// Matches whitespace followed by item="digits" and converts the first value that
        /// EverythingBetween returns for the double-quote delimiters. For example, ` item="42"`
        /// gives 42, and no match gives 0. The lazy \d+? still has to reach the closing quote, so
        /// all digits are taken.
        /// </summary>
        private int ObtemCodigoItemDoHTML(string outerHtml)
        {
            int retorno = 0;
            const string expressaoRegular = "(\\sitem=\"\\d+?\")";
            List<string> matches = outerHtml.AplicaRegex(expressaoRegular);
            if (matches.Count > 0)
            {
                retorno = Convert.ToInt32(matches[0].EverythingBetween("\"", "\"")[0]);
            }
            return retorno;
        }

        /// <summary>
        /// Same pattern as the item code but for dados="...". The lazy .+? stops at the first
        /// closing quote, and an absent or empty attribute yields an empty string.
        /// </summary>
        private string ObtemAtrrDadosDoHTML(string outerHtml)
        {
            string retorno = string.Empty;
            const string expressaoRegular = "(\\sdados=\".+?\")";
            List<string> matches = outerHtml.AplicaRegex(expressaoRegular);
            if (matches.Count > 0)
            {
                retorno = matches[0].EverythingBetween("\"", "\"")[0];
            }
            return retorno;
        }

        /// <summary>
        /// Unlike the item code, a missing versaocartaz attribute defaults to 1, not 0. For
        /// example, versaocartaz="2" gives 2.
        /// </summary>
        private int ObtemVersaoDoHTML(string outerHtml)
        {
            int retorno = 0;
            const string expressaoRegular = "(\\sversaocartaz=\"\\d+?\")";
            List<string> matches = outerHtml.AplicaRegex(expressaoRegular);
            if (matches.Count > 0)
            {
                retorno = Convert.ToInt32(matches[0].EverythingBetween("\"", "\"")[0]);
            }
            else
            {
                retorno = 1;
            }
            return retorno;
        }

        /// <summary>
        /// Converts red, green and blue to two hex digits each and drops alpha. Color.FromArgb(255,
        /// 128, 0) becomes "#FF8000".
        /// </summary>
        private static string CorWeb(Color cor)
        {
            return ("#" + cor.R.ToString("X2") + cor.G.ToString("X2") + cor.B.ToString("X2")).ToUpper();
        }


        /// <summary>
        /// Lists every *.html file in the templates folder. Each entry's key is the full path, used
        /// as SelectedValue, and its value is the file name without extension, shown as text. The
        /// selection handler is detached while binding and selecting, so filling the list loads no
        /// template. With no templates found, DataSource stays null.
        /// </summary>
        private void CarregaModelos()
        {
            cboModelo.SelectedIndexChanged -= cboModelo_SelectedIndexChanged;
            cboModelo.DataSource = null;
            cboModelo.SelectedIndexChanged += cboModelo_SelectedIndexChanged;
            string modelosFolderPath = FuncoesGerais.CaminhoPastaModeloCartazes;
            string[] modelosEncontrados = Directory.GetFiles(modelosFolderPath, "*.html");
            if (modelosEncontrados.Length > 0)
            {
                List<KeyValuePair<string, string>> listaDeModelos = new List<KeyValuePair<string, string>>();
                foreach (string modelo in modelosEncontrados)
                {
                    listaDeModelos.Add(new KeyValuePair<string, string>(modelo, Path.GetFileNameWithoutExtension(modelo)));
                }

                cboModelo.SelectedIndexChanged -= cboModelo_SelectedIndexChanged;
                cboModelo.DataSource = listaDeModelos;
                cboModelo.ValueMember = "Key";
                cboModelo.DisplayMember = "Value";

                // Picks the entry whose display text equals the record's template name, or none
                // when the name is empty.
                if (string.IsNullOrEmpty(cartaz.Entidade.NomeModeloBase))
                    cboModelo.SelectedIndex = -1;
                else
                    cboModelo.Text = cartaz.Entidade.NomeModeloBase;
                cboModelo.SelectedIndexChanged += cboModelo_SelectedIndexChanged;
            }
        }

        /// <summary>
        /// A real selection first shows the raw template and forgets the last item code. It then
        /// clears both working paths, so IniciaEdicao builds a fresh working copy and navigates to
        /// it, dropping edits made in the previous copy. With nothing selected, the three template
        /// buttons are disabled.
        /// </summary>
        private void cboModelo_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboModelo.ValueMember != String.Empty && cboModelo.SelectedValue != null)
            {
                CarregaModelo();
                caminhoHTMLEmEdicao = string.Empty;
                CaminhoPastaASalvar = string.Empty;
                IniciaEdicao();
            }
            else
            {
                btnImagemFundo.Enabled = false;
                btnCorFundo.Enabled = false;
                btnLimparDados.Enabled = false;
            }
        }

        /// <summary>
        /// After confirmation, clearing both paths forces IniciaEdicao to build a new copy from the
        /// template, discarding every edit. The new copy is loaded again, and its folder is stored
        /// as the folder to save.
        /// </summary>
        private void btnLimparDados_Click(object sender, EventArgs e)
        {
            DialogResult resultado = MessageBox.Show("Este procedimento irá apagar todos os campos preenchidos do cartaz.\nDeseja continuar?",
                                                    "Confirme", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (resultado == DialogResult.Yes)
            {
                caminhoHTMLEmEdicao = string.Empty;
                caminhoPastaASalvar = string.Empty;
                IniciaEdicao();
                CarregaModelo(caminhoHTMLEmEdicao);
                CaminhoPastaASalvar = Path.GetDirectoryName(caminhoHTMLEmEdicao);
            }
        }

        /// <summary>
        /// The combo value is the template's full path, from the Key of each entry, or an empty
        /// string when nothing is selected.
        /// </summary>
        private string CaminhoModeloSelecionado
        {
            get
            {
                if (cboModelo.SelectedValue != null)
                {
                    return cboModelo.SelectedValue.ToString();
                }
                return string.Empty;
            }
        }

        public string CaminhoPastaASalvar
        {
            get { return _caminhoPastaASalvar; }
            set { _caminhoPastaASalvar = value; }
        }

        /// <summary>
        /// Navigate only starts loading, and the page is ready once DocumentCompleted fires. The
        /// background, colour and reload buttons are enabled as soon as any page is requested.
        /// </summary>
        private void CarregaModelo(string caminho)
        {
            webPrincipal.Navigate(caminho);
            btnImagemFundo.Enabled = true;
            btnCorFundo.Enabled = true;
            btnLimparDados.Enabled = true;
        }

        /// <summary>
        /// Loads the selected template itself, not a working copy, and resets the remembered item
        /// code.
        /// </summary>
        private void CarregaModelo()
        {
            CarregaModelo(CaminhoModeloSelecionado);
            codigoUltimoItemEscolhido = 0;
        }

        private void cartaz_OnDadoAtualizado(object sender, EventArgs e)
        {
            AtualizaInterface();
        }

        /// <summary>
        /// Shows the current record after data changes, saves and ignores. It deletes the previous
        /// temp folder, fills the fields, selects the template by name without firing the selection
        /// handler, and clears both working paths.
        /// </summary>
        private void AtualizaInterface()
        {
            ExcluiUltimaPastaTemporaria();
            errorProvider.Clear();
            txtCodigo.Text = cartaz.Entidade.Codigo;
            txtDescricao.Text = cartaz.Entidade.Descricao;
            txtDataAlteracao.Text = cartaz.Entidade.Data.ToString("dd/MM/yyyy - HH:mm:ss");
            AtualizeComboModelo(cartaz.Entidade.NomeModeloBase);
            caminhoPastaASalvar = string.Empty;
            caminhoHTMLEmEdicao = string.Empty;
            // The three template buttons are only usable when the record's template name matched
            // an entry in the list.
            bool izBuildado = (cboModelo.SelectedIndex >= 0);
            btnCorFundo.Enabled = izBuildado;
            btnImagemFundo.Enabled = izBuildado;
            btnLimparDados.Enabled = izBuildado;
            // Without a stored folder, only the raw template is shown, and a working copy is built
            // on the first edit through IniciaEdicao.
            if (string.IsNullOrEmpty(cartaz.Entidade.Local))
            {
                if (cboModelo.SelectedIndex >= 0)
                {
                    CarregaModelo();
                }
            }
            else
            {
                string pastaTemp = System.IO.Path.GetTempPath();
                // The record's archive, found by IdArquivo, is unpacked under the system temp
                // path. The working HTML is the template name plus ".html" inside it:
                // NomeModeloBase "Promo" gives "<pasta>\Promo.html". The unpacked folder is then
                // tracked for deletion.
                this.caminhoPastaASalvar = ArquivoMidia.DescompactaArquivoParaPasta(cartaz.Conexao, pastaTemp, this.cartaz.Entidade.IdArquivo);
                this.caminhoHTMLEmEdicao = System.IO.Path.Combine(this.caminhoPastaASalvar, cartaz.Entidade.NomeModeloBase + ".html");
                ultimaPastaTemporariaCriada = this.caminhoPastaASalvar;
                CarregaModelo(caminhoHTMLEmEdicao);
            }
        }

        /// <summary>
        /// Runs when there is no record. It clears the fields, selects no template silently, blanks
        /// the browser, clears the paths and disables the buttons.
        /// </summary>
        private void cartaz_OnCadastroVazio(object sender, EventArgs e)
        {
            txtCodigo.Clear();
            txtDescricao.Clear();
            txtDataAlteracao.Clear();
            AtualizeComboModelo(-1);
            webPrincipal.Navigate("about:blank");
            caminhoHTMLEmEdicao = String.Empty;
            caminhoPastaASalvar = String.Empty;
            btnImagemFundo.Enabled = false;
            btnLimparDados.Enabled = false;
            btnCorFundo.Enabled = false;
            btnPreview.Enabled = false;
            // This assignment happens with the selection handler attached. Moving from -1 to 0
            // therefore loads the first template and starts a working copy through
            // cboModelo_SelectedIndexChanged.
            if (cboModelo.Items.Count > 0)
                cboModelo.SelectedIndex = 0;
        }

        /// <summary>
        /// Sets the index with the selection handler detached, so no template is loaded.
        /// </summary>
        private void AtualizeComboModelo(int index)
        {
            cboModelo.SelectedIndexChanged -= cboModelo_SelectedIndexChanged;
            cboModelo.SelectedIndex = index;
            cboModelo.SelectedIndexChanged += cboModelo_SelectedIndexChanged;
        }

        /// <summary>
        /// Selects the entry whose display text matches, with the selection handler detached so no
        /// template is loaded or copied.
        /// </summary>
        private void AtualizeComboModelo(string texto)
        {
            cboModelo.SelectedIndexChanged -= cboModelo_SelectedIndexChanged;
            if (cboModelo.SelectedIndex == -1)
            {
                cboModelo.SelectedValue = 0;
            }
            cboModelo.Text = texto;
            cboModelo.SelectedIndexChanged += cboModelo_SelectedIndexChanged;
        }

        /// <summary>
        /// A database access failure shows a stop message and closes the form.
        /// </summary>
        private void cartaz_OnErroConexao(object sender, EventArgs e)
        {
            MessageBox.Show("Não foi possível acessar o banco de dados!!!", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            Close();
        }

        /// <summary>
        /// Runs before a save. Code, description and template are checked in that order, and the
        /// first empty one gets an error mark and focus, and cancels the save. Then the entity is
        /// filled, the page markup is written to the working HTML, and the working folder becomes
        /// the record's Local.
        /// </summary>
        private void navegacao_AntesDeSalvar(object sender, EventArgs e)
        {
            try
            {
                //Validação campos obrigatorios
                errorProvider.Clear();
                if (txtCodigo.Text.Trim().Length == 0)
                {
                    errorProvider.SetError(txtCodigo, "Campo de preenchimento obrigatório.");
                    navegacao.CancelaProximaAcao = true;
                    txtCodigo.Focus();
                    return;
                }
                if (txtDescricao.Text.Trim().Length == 0)
                {
                    errorProvider.SetError(txtDescricao, "Campo de preenchimento obrigatório.");
                    navegacao.CancelaProximaAcao = true;
                    txtDescricao.Focus();
                    return;
                }
                if (cboModelo.SelectedValue == null)
                {
                    errorProvider.SetError(cboModelo, "Campo de preenchimento obrigatório.");
                    navegacao.CancelaProximaAcao = true;
                    cboModelo.Focus();
                    return;
                }

                cartaz.Codigo = txtCodigo.Text;
                cartaz.Entidade.Codigo = txtCodigo.Text;
                cartaz.Entidade.Descricao = txtDescricao.Text;
                cartaz.Entidade.Data = DateTime.Now;
                // The combo text is the template file name without extension, which
                // AtualizaInterface later uses to rebuild the working HTML name.
                cartaz.Entidade.NomeModeloBase = cboModelo.Text;

                // A template is guaranteed by the check above, so this builds a working copy and
                // returns its folder when none exists yet.
                if (string.IsNullOrEmpty(this.caminhoHTMLEmEdicao))
                    caminhoPastaASalvar = CriarPastaTemporariaComModeloAlterado();

                //Se o caminho terminar com .html volta uma pasta
                if (caminhoPastaASalvar.ToLower().EndsWith(".html"))
                    caminhoPastaASalvar = Path.GetDirectoryName(caminhoPastaASalvar);
                cartaz.Entidade.Local = caminhoPastaASalvar;
                // If the working HTML is missing from disk and the record is already stored
                // (Sequencial above 0), ReplicaPasta is called with the database name, the Local
                // folder, the sequence number and the posters folder.
                if ((!File.Exists(this.caminhoHTMLEmEdicao)) && (cartaz.Entidade.Sequencial > 0))
                    Alnolor.MIT.Comuns.ArquivoMidia.ReplicaPasta(cartaz.Conexao.Database, cartaz.Entidade.Local, cartaz.Entidade.Sequencial, FuncoesGerais.CaminhoPastaCartazes);
                // RestauraTamanhoOriginal runs before the markup is read, so the file holds the
                // page as that script leaves it.
                // Without a loaded page (still loading, or no browser engine, as under Mono) the
                // working copy on disk is saved as it is.
                if (webPrincipal.Document != null)
                {
                    webPrincipal.Document.InvokeScript("RestauraTamanhoOriginal");
                    System.IO.File.WriteAllText(this.caminhoHTMLEmEdicao, webPrincipal.Document.Body.Parent.OuterHtml);
                }
            }
            catch (Exception ex)
            {
                // Any failure is logged and cancels the save, so the record stays in edit state.
                Logger.GeraLog($"{MethodBase.GetCurrentMethod().Name} - {ex.Message}", CategoriaLogAplicacao.LogAplicacao_Erro);
                navegacao.CancelaProximaAcao = true;
                MessageBox.Show("Ocorreu um erro. Consulte o log para maiores detalhes.", "Erro");
            }
        }

        /// <summary>
        /// Reloads the interface from the entity, which drops the working copy and any page changes
        /// made since the last save.
        /// </summary>
        private void navegacao_AposIgnorar(object sender, EventArgs e)
        {
            AtualizaInterface();
        }

        /// <summary>
        /// After a save, the interface is rebuilt from the stored record, which deletes the current
        /// temp folder and unpacks the saved archive. The player side is then told about the poster
        /// by its sequence number. Errors here are only logged and shown, because the save has
        /// already happened.
        /// </summary>
        private void navegacao_AposSalvar(object sender, EventArgs e)
        {
            try
            {
                AtualizaInterface();
                cartaz.Codigo = cartaz.Entidade.Codigo;
                MITPlayerLight.AtualizaMitPeloConteudoStatic(cartaz.Entidade.Sequencial, TipoConteudoLight.Cartaz);
            }
            catch (Exception ex)
            {
                Logger.GeraLog($"{MethodBase.GetCurrentMethod().Name} - {ex.Message}", CategoriaLogAplicacao.LogAplicacao_Erro);
                MessageBox.Show("Ocorreu um erro. Consulte o log para maiores detalhes.", "Erro");
            }
        }

        /// <summary>
        /// The background image always goes to "imagem_fundo" plus the picked file's extension in
        /// the working folder: "C:\fotos\x.jpg" becomes "imagem_fundo.jpg". The folder is created
        /// if it is missing, and the src gets a timestamp suffix so it changes on every pick.
        /// </summary>
        private void btnImagemFundo_Click(object sender, EventArgs e)
        {
            IniciaEdicao();
            openFileDialog.Title = $"Escolha a imagem de fundo do cartaz.";
            DialogResult resultado = openFileDialog.ShowDialog();
            if (resultado == DialogResult.OK)
            {
                string nomeArquivo = "imagem_fundo" + Path.GetExtension(openFileDialog.FileName);
                string caminhoDestino = Path.Combine(caminhoPastaASalvar, nomeArquivo);
                if (!Directory.Exists(Path.GetDirectoryName(caminhoDestino)))
                    Directory.CreateDirectory(Path.GetDirectoryName(caminhoDestino));
                FuncoesGerais.CopiaArquivoSemAtributoLeitura(openFileDialog.FileName, caminhoDestino);
                string novoValorAtributoSrc = $"{nomeArquivo}?time={DateTime.Now.ToString("yyyyMMddHHmmssfff")}";
                webPrincipal.Document.InvokeScript("AtualizaImagemFundo", new object[] { novoValorAtributoSrc });
            }
        }

        /// <summary>
        /// Any typing in the code field marks the record as being edited.
        /// </summary>
        private void txtCodigo_TextChanged(object sender, EventArgs e)
        {
            navegacao.EstadoInsercaoEdicao();
        }

        /// <summary>
        /// Same as the code field: typing in the description puts the navigation into edit state.
        /// </summary>
        private void txtDescricao_TextChanged(object sender, EventArgs e)
        {
            navegacao.EstadoInsercaoEdicao();
        }

        private void txtCodigo_KeyDown(object sender, KeyEventArgs e)
        {
            InteirosProvedorValidacao v = new InteirosProvedorValidacao();
        }

        /// <summary>
        /// Once a code passes validation, the field is locked.
        /// </summary>
        private void txtCodigo_Validated(object sender, EventArgs e)
        {
            txtCodigo.Enabled = false;
        }

        /// <summary>
        /// Setting e.Cancel keeps focus in the field. A valid, non-empty code is padded to six
        /// digits: "42" becomes "000042".
        /// </summary>
        private void txtCodigo_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = FazValidacoesCodigo(cartaz, txtCodigo, errorProvider);
            if ((!e.Cancel) && (txtCodigo.Text.Trim() != string.Empty))
                txtCodigo.Text = String.Format("{0:000000}", Convert.ToInt32(txtCodigo.Text));
        }

        /// <summary>
        /// Returns true when the code is invalid. The base ValidaChave runs first, and only if it
        /// passes outside the Consulta state is the length limit checked.
        /// </summary>
        private bool FazValidacoesCodigo(Cadastro midia, TextBox txtCodigoMidia, ErrorProvider errorProvider)
        {
            bool retorno = ValidaChave(midia, txtCodigo, errorProvider, true);
            if ((!retorno) && (navegacao.StatusNavegacao != StatusNavegacao.Consulta))
                retorno = CodigoExecedeuTamanho();
            return retorno;
        }

        /// <summary>
        /// More than six characters asks the user. Yes ignores the whole edit through FazIgnorar
        /// and reports the code as acceptable. No marks the field and reports it as invalid.
        /// </summary>
        private bool CodigoExecedeuTamanho()
        {
            bool retorno = false;
            if (txtCodigo.Text.Length > 6)
            {
                if (MessageBox.Show("Limite de códigos excedidos Deseja ignorar?", "Erro", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    navegacao.FazIgnorar();
                else
                {
                    errorProvider.SetError(txtCodigo, "Limite de códigos excedidos");
                    retorno = true;
                }
            }
            return retorno;
        }

        /// <summary>
        /// Looks up the record by CAR_CODIGO. If none is found, it goes back to the previously
        /// shown code and reports the miss, and either way the navigation returns to browsing.
        /// </summary>
        public override void PesquisaCodigo(string Codigo)
        {
            string codigoAux = cartaz.Codigo;
            cartaz.Chave = "CAR_CODIGO";
            if (!cartaz.Localiza(cartaz.Chave, Codigo))
            {
                cartaz.Localiza(cartaz.Chave, codigoAux);
                MessageBox.Show("Código não encontrado!!!", "Erro");
            }
            navegacao.EstadoNavegacao();
        }

        private void btnProcurar_Click(object sender, EventArgs e)
        {
            try
            {
                // The search text is parsed as an integer and padded to six digits: "7" becomes
                // "000007". Any exception in this block, including from the search itself, shows
                // the invalid-code message.
                PesquisaCodigo(String.Format("{0:000000}", Convert.ToInt32(txtPesquisa.Text)));
            }
            catch
            {
                MessageBox.Show("Código inválido!!!", "Erro");
            }
        }

        private void navegacao_OnBotaoExcluirPressionado(object sender, EventArgs e)
        {
            // Delete handling, including checks for other content that depends on this poster, is
            // delegated to the shared helper with the poster's sequence number.
            TratamentoUIComuns.TrataDependenciaMidiaNaExclusao(Cursor, navegacao, "Cartaz", TipoConteudoLight.Cartaz, cartaz.Entidade.Sequencial);
        }

        private void frCadCartaz_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Removes the tracked temp folder when the form closes.
            ExcluiUltimaPastaTemporaria();
        }
        #endregion

        /// <summary>
        /// Ctrl plus double-click on the search panel writes dados.txt with the current paths and
        /// the browser URL into the working folder, then opens Explorer there.
        /// </summary>
        private void pPesquisa_DoubleClick(object sender, EventArgs e)
        {
            if (ModifierKeys.HasFlag(Keys.Control))
            {
                System.Diagnostics.ProcessStartInfo info = new System.Diagnostics.ProcessStartInfo();
                info.FileName = "explorer";
                info.Arguments = CaminhoPastaASalvar;
                File.WriteAllText($"{CaminhoPastaASalvar}\\dados.txt", $"caminhoPastaASalvar: {caminhoPastaASalvar}\r\nCaminhoModeloSelecionado: {CaminhoModeloSelecionado}\r\ncaminhoHTMLEmEdicao: {caminhoHTMLEmEdicao}\r\nURL configurada no web control: {webPrincipal.Url.ToString()}\r\n");
                System.Diagnostics.Process.Start(info);
            }
        }

        /// <summary>
        /// Ensures a working copy exists, then passes the picked colour as "#RRGGBB" to the page's
        /// AtualizaCorFundo.
        /// </summary>
        private void btnCorFundo_Click(object sender, EventArgs e)
        {
            IniciaEdicao();
            DialogResult resultado = colorDialog.ShowDialog();
            if (resultado == DialogResult.OK)
            {
                string novaCor = CorWeb(colorDialog.Color);
                webPrincipal.Document.InvokeScript("AtualizaCorFundo", new object[] { novaCor });
            }
        }

        /// <summary>
        /// Opens a modal preview of the working HTML, sized to the monitor's working area and then
        /// maximized.
        /// </summary>
        private void btnPreview_Click(object sender, EventArgs e)
        {
            Rectangle resolucaoMonitor = Screen.FromControl(this).WorkingArea;
            using (frPopupPreviewCartaz frPreview = new frPopupPreviewCartaz(caminhoHTMLEmEdicao))
            {
                frPreview.StartPosition = FormStartPosition.Manual;
                frPreview.Location = new Point(resolucaoMonitor.Left, resolucaoMonitor.Top);
                frPreview.Width = resolucaoMonitor.Width;
                frPreview.Height = resolucaoMonitor.Height;
                frPreview.WindowState = FormWindowState.Maximized;
                frPreview.ShowDialog();
            }
        }

        /// <summary>
        /// Import is refused while a record is being edited. After a successful import, the
        /// navigation jumps to the last record.
        /// </summary>
        private void btnImportar_Click(object sender, EventArgs e)
        {
            if (navegacao.StatusNavegacao != StatusNavegacao.Consulta && navegacao.StatusNavegacao != StatusNavegacao.Vazio)
            {
                MessageBox.Show("Termine a edição do registro antes de efetuar a importação", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                using (frImportaGrade frImportacao = new frImportaGrade(Alnolor.MIT.Comuns.Enumerates.TipoImportacao.Cartaz))
                {
                    frImportacao.ShowDialog();
                    if (frImportacao.ImportadoComSucesso) //Se a importação foi executada com sucesso, chama o último registro do objeto cartaz
                        navegacao.FazUltimo();
                }
            }
        }

        /// <summary>
        /// Exports every poster in the database. For each one it recreates an empty folder, writes
        /// its DataSet as DadosExportacao.xml, zips the folder's top-level files to
        /// "&lt;folder&gt;.zip" and removes the folder. The form is disabled behind a wait screen
        /// until the finally block restores it.
        /// </summary>
        private void BtnExportar_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Deseja prosseguir com a exportação?", "Atenção!!!", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                return;

            var telaEspera = new frWaitScreen("Aguarde, compactando arquivos...");

            try
            {
                Cursor.Current = Cursors.WaitCursor;
                this.Enabled = false;
                telaEspera.Show();
                // Lets the wait screen paint before the blocking work starts.
                Application.DoEvents();

                List<string> arquivosAExportar = new List<string>();
                string arquivosExportados = string.Empty;
                List<CartazVO> listaCartazes = Alnolor.MIT.Comuns.FuncoesGerais.ObtemCartazes(Alnolor.MIT.Comuns.InformacoesMIT.LojaLogadaConnectionString);

                if (listaCartazes == null || listaCartazes.Count == 0)
                {
                    telaEspera.Close();
                    MessageBox.Show("Não há cartazes cadastrados para exportação.", "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                // The loop variable hides the form's cartaz field, so inside the loop cartaz is
                // the CartazVO being exported.
                foreach (var cartaz in listaCartazes)
                {
                    int codigoCartaz = Convert.ToInt32(cartaz.Codigo);
                    string NomeArquivoExportacao = String.Format("Exportacao_Cartaz_{0}", codigoCartaz);
                    // Code "000012" becomes 12, which gives
                    // "...\EXPORTACAO\Loja<loja>\Exportacao_Cartaz_12".
                    string caminhoCompletoArquivo = String.Format("{0}\\{1}\\Loja{2}\\{3}", InfoProduto.AreaSalvacaoDadosComum(), Alnolor.MIT.Comuns.Enumerates.AreaSalvacaoDadosEnum.EXPORTACAO.ToString(), InformacoesMIT.LojaLogada, NomeArquivoExportacao);
                    if (Directory.Exists(caminhoCompletoArquivo))
                    {
                        Directory.Delete(caminhoCompletoArquivo, true);
                    }
                    if (!Directory.Exists(caminhoCompletoArquivo))
                    {
                        Directory.CreateDirectory(caminhoCompletoArquivo);
                    }

                    DataSet dsDadosBanners = ObtemDadosExportacao(codigoCartaz);

                    if (File.Exists(String.Format(@"{0}\{1}", caminhoCompletoArquivo, "DadosExportacao.xml")))
                        File.Delete(String.Format(@"{0}\{1}", caminhoCompletoArquivo, "DadosExportacao.xml"));

                    dsDadosBanners.WriteXml(String.Format(@"{0}\{1}", caminhoCompletoArquivo, "DadosExportacao.xml"));

                    foreach (var arquivo in Directory.GetFiles(caminhoCompletoArquivo, "*.*", SearchOption.TopDirectoryOnly))
                        arquivosAExportar.Add(arquivo);
                    ZipUtil.AddToZipFile(String.Format(@"{0}.zip", caminhoCompletoArquivo), arquivosAExportar);
                    if (Directory.Exists(caminhoCompletoArquivo))
                        Directory.Delete(caminhoCompletoArquivo, true);
                    arquivosExportados += String.Format("{0}.zip\n", caminhoCompletoArquivo);
                    // A new list for each poster keeps each zip limited to its own files.
                    arquivosAExportar = new List<String>();
                }
                telaEspera.Close();
                MessageBox.Show(String.Format("Processo finalizado com sucesso. Arquivo(s) gerado(s) na exportação: \n\n {0}", String.Format(@"{0}.zip", arquivosExportados)),
                                "Atenção!!!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                System.Diagnostics.Process.Start("Explorer", String.Format("{0}\\{1}", InfoProduto.AreaSalvacaoDadosComum(), Alnolor.MIT.Comuns.Enumerates.AreaSalvacaoDadosEnum.EXPORTACAO.ToString()));
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogBD(InformacoesMIT.LojaLogadaConnectionString, InformacoesMIT.LojaLogada, MethodBase.GetCurrentMethod().Name, ex.Message, CategoriaLogAplicacao.LogAplicacao_Erro);
                telaEspera.Close();
                MessageBox.Show($"Ocorreu um erro durante o processo:\n\n Erro: {ex.Message}", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
                this.Enabled = true;
            }
        }

        /// <summary>
        /// Builds "dsExportacao" with the poster's rows, all configuration rows and the
        /// tbUpdConfigura rows, requested with cfu_versao. A tbArquivoMidia table is added only
        /// when the first poster row has an ARQ_SEQUENCIAL above 0, and DBNull counts as 0. Each
        /// named table starts empty, and DataTable.Merge adds the source columns and rows to it.
        /// </summary>
        private DataSet ObtemDadosExportacao(int codCartaz)
        {
            int CodigoMidia;
            DataSet retorno = new DataSet("dsExportacao");

            Cartaz cCartaz = new Cartaz();
            DataTable dtCartaz = cCartaz.ListaRegistros("*", cCartaz.Tabela, "car_codigo = " + codCartaz.ToString(), false).Tables[0];
            retorno.Tables.Add("tbCartaz").Merge(dtCartaz);

            Configuracao cConfiguracao = new Configuracao();
            DataTable dtConfiguracao = cConfiguracao.ListaRegistros(false).Tables[0];
            retorno.Tables.Add("tbConfiguracao").Merge(dtConfiguracao);

            DataTable dtUpdConfigura = cConfiguracao.ListaRegistros("*", "tbUpdConfigura", "", "cfu_versao", false).Tables[0];
            retorno.Tables.Add("tbUpdConfigura").Merge(dtUpdConfigura);

            if (dtCartaz.Rows.Count > 0)
            {
                DataRow drMidia = dtCartaz.Rows[0];
                CodigoMidia = (drMidia["ARQ_SEQUENCIAL"] != DBNull.Value) ? (int)drMidia["ARQ_SEQUENCIAL"] : 0;
                if (CodigoMidia > 0)
                {
                    ArquivoMidia cMidia = new ArquivoMidia();
                    DataTable dtMidia = cMidia.ListaRegistros("*", cMidia.Tabela, "ARQ_SEQUENCIAL = " + CodigoMidia.ToString(), false).Tables[0];
                    retorno.Tables.Add("tbArquivoMidia").Merge(dtMidia);
                }
            }
            return retorno;
        }

        /// <summary>
        /// Disposes the designer container, which owns the tooltip, then lets the base form dispose
        /// the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the controls, wires every handler, and sets up the cartaz data
        /// object on table tbCartaz with key and order CAR_CODIGO, bound to navegacao with
        /// txtCodigo as its controlled field. The code box starts disabled with a six-character
        /// limit, and the template buttons and preview start disabled.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            CartazVO cartazVO1 = new CartazVO();
            webPrincipal = new WebBrowser();
            txtDescricao = new TextBox();
            label3 = new Label();
            txtDataAlteracao = new TextBox();
            label2 = new Label();
            txtCodigo = new TextBox();
            label1 = new Label();
            grpWebView = new GroupBox();
            btnLimparDados = new Button();
            btnImagemFundo = new Button();
            cboModelo = new ComboBox();
            label4 = new Label();
            openFileDialog = new OpenFileDialog();
            cartaz = new Cartaz();
            btnCorFundo = new Button();
            colorDialog = new ColorDialog();
            btnPreview = new Button();
            toolTip1 = new ToolTip(components);
            btnImportar = new Button();
            BtnExportar = new Button();
            pPrincipal.SuspendLayout();
            pPesquisa.SuspendLayout();
            ((ISupportInitialize)errorProvider).BeginInit();
            grpWebView.SuspendLayout();
            SuspendLayout();
            // navegacao
            navegacao.Cadastro = cartaz;
            navegacao.EditControlado = txtCodigo;
            navegacao.Location = new Point(562, 50);
            navegacao.Size = new Size(91, 433);
            navegacao.TabIndex = 0;
            navegacao.OnBotaoExcluirPressionado += navegacao_OnBotaoExcluirPressionado;
            navegacao.AntesDeSalvar += navegacao_AntesDeSalvar;
            navegacao.AposIgnorar += navegacao_AposIgnorar;
            navegacao.AposSalvar += navegacao_AposSalvar;
            // pPrincipal
            pPrincipal.Controls.Add(btnPreview);
            pPrincipal.Controls.Add(btnCorFundo);
            pPrincipal.Controls.Add(btnLimparDados);
            pPrincipal.Controls.Add(cboModelo);
            pPrincipal.Controls.Add(btnImagemFundo);
            pPrincipal.Controls.Add(label4);
            pPrincipal.Controls.Add(grpWebView);
            pPrincipal.Controls.Add(txtDescricao);
            pPrincipal.Controls.Add(label3);
            pPrincipal.Controls.Add(txtDataAlteracao);
            pPrincipal.Controls.Add(label2);
            pPrincipal.Controls.Add(txtCodigo);
            pPrincipal.Controls.Add(label1);
            pPrincipal.Size = new Size(562, 433);
            // pPesquisa
            pPesquisa.Size = new Size(653, 50);
            pPesquisa.DoubleClick += pPesquisa_DoubleClick;
            // btnProcurar
            btnProcurar.Click += btnProcurar_Click;
            // webPrincipal
            webPrincipal.IsWebBrowserContextMenuEnabled = false;
            webPrincipal.Location = new Point(16, 19);
            webPrincipal.MinimumSize = new Size(20, 20);
            webPrincipal.Name = "webPrincipal";
            webPrincipal.ScrollBarsEnabled = false;
            webPrincipal.Size = new Size(300, 400);
            webPrincipal.TabIndex = 0;
            // txtDescricao
            txtDescricao.Location = new Point(21, 107);
            txtDescricao.MaxLength = 50;
            txtDescricao.Name = "txtDescricao";
            txtDescricao.Size = new Size(212, 20);
            txtDescricao.TabIndex = 2;
            txtDescricao.TextChanged += txtDescricao_TextChanged;
            // label3
            label3.AutoSize = true;
            label3.Location = new Point(18, 91);
            label3.Name = "label3";
            label3.Size = new Size(55, 13);
            label3.TabIndex = 16;
            label3.Text = "Descrição";
            // txtDataAlteracao
            txtDataAlteracao.BackColor = SystemColors.Menu;
            txtDataAlteracao.Enabled = false;
            txtDataAlteracao.Location = new Point(18, 67);
            txtDataAlteracao.Name = "txtDataAlteracao";
            txtDataAlteracao.ReadOnly = true;
            txtDataAlteracao.Size = new Size(208, 20);
            txtDataAlteracao.TabIndex = 1;
            txtDataAlteracao.TabStop = false;
            // label2
            label2.AutoSize = true;
            label2.Location = new Point(15, 51);
            label2.Name = "label2";
            label2.Size = new Size(92, 13);
            label2.TabIndex = 14;
            label2.Text = "Data de alteração";
            // txtCodigo
            txtCodigo.Enabled = false;
            txtCodigo.Location = new Point(15, 25);
            txtCodigo.MaxLength = 6;
            txtCodigo.Name = "txtCodigo";
            txtCodigo.Size = new Size(99, 20);
            txtCodigo.TabIndex = 0;
            txtCodigo.TextChanged += txtCodigo_TextChanged;
            txtCodigo.KeyDown += txtCodigo_KeyDown;
            txtCodigo.Validating += txtCodigo_Validating;
            txtCodigo.Validated += txtCodigo_Validated;
            // label1
            label1.AutoSize = true;
            label1.Location = new Point(15, 9);
            label1.Name = "label1";
            label1.Size = new Size(40, 13);
            label1.TabIndex = 13;
            label1.Text = "Código";
            // grpWebView
            grpWebView.Controls.Add(webPrincipal);
            grpWebView.Location = new Point(235, 6);
            grpWebView.Name = "grpWebView";
            grpWebView.Size = new Size(321, 423);
            grpWebView.TabIndex = 17;
            grpWebView.TabStop = false;
            grpWebView.Text = "Edição";
            // btnLimparDados
            btnLimparDados.Enabled = false;
            btnLimparDados.Location = new Point(20, 338);
            btnLimparDados.Name = "btnLimparDados";
            btnLimparDados.Size = new Size(212, 23);
            btnLimparDados.TabIndex = 6;
            btnLimparDados.Text = "Recarregar Modelo";
            btnLimparDados.UseVisualStyleBackColor = true;
            btnLimparDados.Click += btnLimparDados_Click;
            // btnImagemFundo
            btnImagemFundo.Enabled = false;
            btnImagemFundo.Location = new Point(20, 200);
            btnImagemFundo.Name = "btnImagemFundo";
            btnImagemFundo.Size = new Size(212, 23);
            btnImagemFundo.TabIndex = 4;
            btnImagemFundo.Text = "Imagem de Fundo...";
            btnImagemFundo.UseVisualStyleBackColor = true;
            btnImagemFundo.Click += btnImagemFundo_Click;
            // cboModelo
            cboModelo.DropDownStyle = ComboBoxStyle.DropDownList;
            cboModelo.FormattingEnabled = true;
            cboModelo.Location = new Point(22, 156);
            cboModelo.Name = "cboModelo";
            cboModelo.Size = new Size(208, 21);
            cboModelo.Sorted = false;
            cboModelo.TabIndex = 3;
            cboModelo.SelectedIndexChanged += cboModelo_SelectedIndexChanged;
            // label4
            label4.AutoSize = true;
            label4.Location = new Point(18, 140);
            label4.Name = "label4";
            label4.Size = new Size(42, 13);
            label4.TabIndex = 15;
            label4.Text = "Modelo";
            // openFileDialog
            openFileDialog.FileName = "openFileDialog1";
            // cartaz
            cartaz.CamposCadastro = "*";
            cartaz.CamposListaRegistro = "*";
            cartaz.Chave = "CAR_CODIGO";
            cartaz.Codigo = null;
            cartaz.Conexao = null;
            cartaz.ControleTransacionalViaSQLTransaction = true;
            cartazVO1.Codigo = null;
            cartazVO1.Data = new DateTime(0L);
            cartazVO1.Descricao = null;
            cartazVO1.IdArquivo = 0;
            cartazVO1.Local = null;
            cartazVO1.NomeModeloBase = null;
            cartazVO1.Sequencial = 0;
            cartaz.Entidade = cartazVO1;
            cartaz.Filtro = null;
            cartaz.GroupBy = null;
            cartaz.IndiceAtual = "";
            cartaz.Join = null;
            cartaz.MensagemErroCadastro = null;
            cartaz.NomeCampoSequencial = null;
            cartaz.NovoRegistro = false;
            cartaz.Ordem = "CAR_CODIGO";
            cartaz.RealizaAuditoria = false;
            cartaz.StringConexao = null;
            cartaz.Tabela = "tbCartaz";
            cartaz.TrabalharDesconectado = true;
            cartaz.UltimaExcecao = null;
            cartaz.UltimaPastaTemporariaCriada = null;
            cartaz.UtilizaSP = false;
            cartaz.ValorCampoSequencial = 0;
            cartaz.OnCadastroVazio += cartaz_OnCadastroVazio;
            cartaz.OnDadoAtualizado += cartaz_OnDadoAtualizado;
            cartaz.OnErroConexao += cartaz_OnErroConexao;
            // btnCorFundo
            btnCorFundo.Enabled = false;
            btnCorFundo.Location = new Point(20, 246);
            btnCorFundo.Name = "btnCorFundo";
            btnCorFundo.Size = new Size(212, 23);
            btnCorFundo.TabIndex = 5;
            btnCorFundo.Text = "Cor de Fundo...";
            btnCorFundo.UseVisualStyleBackColor = true;
            btnCorFundo.Click += btnCorFundo_Click;
            // btnPreview
            btnPreview.Enabled = false;
            btnPreview.Location = new Point(20, 292);
            btnPreview.Name = "btnPreview";
            btnPreview.Size = new Size(212, 23);
            btnPreview.TabIndex = 18;
            btnPreview.Text = "Preview do Cartaz";
            toolTip1.SetToolTip(btnPreview, "É necessário salvar antes de visualizar o preview.");
            btnPreview.UseVisualStyleBackColor = true;
            btnPreview.Click += btnPreview_Click;
            // btnImportar
            btnImportar.Image = MIT_MAN.Properties.Resources.import;
            btnImportar.Location = new Point(569, 264);
            btnImportar.Name = "btnImportar";
            btnImportar.Size = new Size(75, 25);
            btnImportar.TabIndex = 9;
            btnImportar.Text = "Importar";
            btnImportar.TextImageRelation = TextImageRelation.ImageBeforeText;
            btnImportar.UseVisualStyleBackColor = true;
            btnImportar.Click += btnImportar_Click;
            // BtnExportar
            BtnExportar.Image = MIT_MAN.Properties.Resources.export;
            BtnExportar.Location = new Point(569, 235);
            BtnExportar.Name = "BtnExportar";
            BtnExportar.Size = new Size(75, 25);
            BtnExportar.TabIndex = 8;
            BtnExportar.Text = "Exportar";
            BtnExportar.TextImageRelation = TextImageRelation.ImageBeforeText;
            BtnExportar.UseVisualStyleBackColor = true;
            BtnExportar.Click += BtnExportar_Click;
            // frCadCartaz
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(653, 505);
            Controls.Add(btnImportar);
            Controls.Add(BtnExportar);
            Name = "frCadCartaz";
            Text = "Cadastro de Cartaz";
            FormClosing += frCadCartaz_FormClosing;
            Load += frCadCartaz_Load;
            Controls.SetChildIndex(pPesquisa, 0);
            Controls.SetChildIndex(navegacao, 0);
            Controls.SetChildIndex(pPrincipal, 0);
            Controls.SetChildIndex(BtnExportar, 0);
            Controls.SetChildIndex(btnImportar, 0);
            pPrincipal.ResumeLayout(false);
            pPrincipal.PerformLayout();
            pPesquisa.ResumeLayout(false);
            pPesquisa.PerformLayout();
            ((ISupportInitialize)errorProvider).EndInit();
            grpWebView.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
