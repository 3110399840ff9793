using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using Alnolor.MIT.Comuns.GradeLight;
using Alnolor.MIT.MobileLib.GradeLight;
using System.Text;
using Alnolor.MIT.MobileLib.Implementation;
using MIT_MAN.Properties;

namespace MIT_MAN.Controles
{
    /// <summary>
    /// The designer uses these defaults when the control is double-clicked and for the entry first
    /// selected in the property grid.
    /// </summary>
    [DefaultEvent("NoCliqueDaRegiao")]
    [DefaultProperty("Modelo")]
    public class ucModelo : UserControl, IDisposable
    {

        [Category("Alnolor")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public event EventHandler<ModeloEventArgs> NoCliqueDaRegiao;

        [Description("Objeto Modelo associado ao componente contendo seus detalhes")]
        [Category("Alnolor")]
        public Modelo modelo = new Modelo();
        private int espessuraContorno = 3;
        private Color corContorno = Color.Black;

        // Canetas utilizadas para pintar os contornos
        private Pen canetaContornoExterno;
        private Pen canetaContornoInterno;

        // Região selecionada atualmente que está sob os mouse
        private Regiao regiaoSelecionada;

        // StringBuilder utilizado em várias operações de strings
        StringBuilder stringBuilder;

        // Formato do texto que será alinhado horizontal e verticalmente no centro
        StringFormat formatoDoTexto;

        // Ícone para mostrar que uma região contém conteúdos associados
        Image iconeChecado;

        // Ícone para mostrar que uma região não é editável
        Image iconeCadeado;

        private System.Windows.Forms.Timer timUpdate;
        private System.Windows.Forms.ToolTip toolTip;
        private System.ComponentModel.IContainer components = null;

        public ucModelo()
        {
            InitializeComponent();
            DefinicoesIniciais();

        }

        private void DefinicoesIniciais()
        {
            iconeChecado = Resources.icon_checado;
            iconeCadeado = Resources.cadeado;

            canetaContornoExterno = new Pen(corContorno, espessuraContorno);
            canetaContornoInterno = new Pen(corContorno, 1);

            // Reused on every mouse move that reaches a new region, so the tooltip text is built
            // without allocating a new buffer each time.
            stringBuilder = new StringBuilder(1024);

            // Centred on both axes, so a region's description sits in the middle of its rectangle.
            formatoDoTexto = StringFormat.GenericDefault;
            formatoDoTexto.Alignment = StringAlignment.Center;
            formatoDoTexto.LineAlignment = StringAlignment.Center;

        }

        [Description("Espessura do contorno das regiões")]
        [Category("Alnolor")]
        [DefaultValue(3)]
        public int EspessuraContorno
        {
            get => espessuraContorno;
            set
            {
                espessuraContorno = value;
                // Only the outer border width changes here; region outlines always stay 1 pixel
                // wide.
                if (canetaContornoExterno == null)
                    canetaContornoExterno = new Pen(corContorno, espessuraContorno);
                else
                    canetaContornoExterno.Width = espessuraContorno;

                Invalidate();
            }
        }

        [Description("Cor do contorno das regiões")]
        [Category("Alnolor")]
        public Color CorContorno
        {
            get => corContorno;
            set
            {
                corContorno = value;
                // Only the outer pen follows this colour. The inner 1-pixel pen keeps the colour
                // it was created with.
                if (canetaContornoExterno == null)
                    canetaContornoExterno = new Pen(corContorno, espessuraContorno);
                else
                    canetaContornoExterno.Color = corContorno;

                Invalidate();
            }
        }

        [Description("Modelo representado pelo componente")]
        [Category("Alnolor")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public Modelo Modelo
        {
            get => modelo;
            set
            {
                modelo = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Método que pinta as regiões na tela e os ícones quando indicado
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ucModelo_Paint(object sender, PaintEventArgs e)
        {
            // Não pinta nada quando um dos objetos necessários está nulo
            if (canetaContornoExterno == null || canetaContornoInterno == null || Modelo == null || Modelo.Regioes == null)
                return;

            // Melhor qualidade nos desenhos
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

            // Calcula a área destinada ao contorno exterior
            int larguraContorno = 1;
            if (canetaContornoExterno != null)
                larguraContorno = (int)canetaContornoExterno.Width;

            Rectangle areaDesenho = new Rectangle(new Point(0, 0), Modelo.DimensaoPreview);
            // Negative inflation keeps the outer border inside the preview. A 241x184 preview with
            // a 3-pixel pen gives a rectangle at (3,3) sized 235x178.
            areaDesenho.Inflate(-larguraContorno, -larguraContorno);

            // Desenha as regiões respeitando a ordem de desenho
            if (Modelo != null && Modelo.Regioes != null)
            {
                // Regions are drawn in ascending OrdemDesenho, so a higher order paints over the
                // ones below it. Hit testing walks the opposite order to match.
                IOrderedEnumerable<Regiao> regioesOrdenadas = Modelo.Regioes.OrderBy(x => (x as RegiaoImplementation).OrdemDesenho);
                foreach (Regiao regiao in regioesOrdenadas)
                {
                    DesenhaRegiao(e.Graphics, regiao);
                }

                // Pinta o contorno por ultimo
                e.Graphics.DrawRectangle(canetaContornoExterno, areaDesenho);
            }
            else
            {
                e.Graphics.FillRectangle(Brushes.DarkGray, areaDesenho);
            }
        }

        private void DesenhaRegiao(Graphics graphics, Regiao regiao)
        {
            // Verifica se é necessário pintar de LightGray
            Color corParaPreenchimento = (regiao as RegiaoImplementation).Espelhada ? Color.LightGray : regiao.Cor;
            // The vertical gradient runs from white at the top to the fill colour at the bottom.
            // Mirrored regions use LightGray instead of their own colour, so their animated alpha
            // never shows.
            using (LinearGradientBrush corFundo = new LinearGradientBrush(regiao.AreaFisicaPreview, Color.White, corParaPreenchimento, LinearGradientMode.Vertical))
            {
                DesenhaFundoDaRegiao(graphics, regiao, corFundo);
                DesenhaTextosEIcones(graphics, regiao);
            }
        }

        /// <summary>
        /// Método para pintar os textos e ícones na região.
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="regiao"></param>
        private void DesenhaTextosEIcones(Graphics graphics, Regiao regiao)
        {
            // Calcula o tamanho do texto da região
            SizeF sizeDescricao = graphics.MeasureString((regiao as RegiaoImplementation).Descricao, regiao.Fonte);

            // Área utilizada para posicionar os textos e ícones
            RectangleF retanguloPreenchimento = RectangleF.Inflate(regiao.AreaFisicaPreview, 1, 1);

            // The text box is one pixel larger than the region on each side.
            graphics.DrawString((regiao as RegiaoImplementation).Descricao, regiao.Fonte, Brushes.Black, retanguloPreenchimento, formatoDoTexto);

            // Mostra a descrição do conteúdo associado
            if ((regiao as RegiaoImplementation).EditavelPeloUsuario)
            {
                // Sinaliza que a região possui conteúdo associado
                if (((regiao as RegiaoImplementation).DadosConteudoAssociado != null && (regiao as RegiaoImplementation).DadosConteudoAssociado.SequencialConteudo > 0) ||
                    ((regiao as RegiaoImplementation).DadosConteudoAssociado != null && (regiao as RegiaoImplementation).DadosConteudoAssociado.ConteudoCustomizado != null && (regiao as RegiaoImplementation).DadosConteudoAssociado.ConteudoCustomizado.Count > 0))
                {
                    // Custom content whose first item has DepartamentoAssociado 0 shows neither
                    // the tick nor the legend. The return leaves the method, so a mirrored region
                    // in this case also gets no padlock.
                    if ((regiao as RegiaoImplementation).DadosConteudoAssociado.TipoConteudo == (int)(Alnolor.MIT.MobileLib.GradeLight.TipoConteudoLight.ModoCustomizado) &&
                        (regiao as RegiaoImplementation).DadosConteudoAssociado.ConteudoCustomizado != null &&
                        (regiao as RegiaoImplementation).DadosConteudoAssociado.ConteudoCustomizado.Count > 0 &&
                        (regiao as RegiaoImplementation).DadosConteudoAssociado.ConteudoCustomizado[0].DepartamentoAssociado == 0)
                        return;

                    // Posiciona o símbolo do "tilinho" de conteúdo no canto superior direito da região
                    float posicaoX = retanguloPreenchimento.X + retanguloPreenchimento.Width - iconeChecado.Width - (int)(canetaContornoExterno.Width);
                    float posicaoY = retanguloPreenchimento.Y;
                    graphics.DrawImage(iconeChecado, posicaoX, posicaoY);

                    // Texto com o conteúdo associado
                    string textoConteudo = FormataLegendaConteudoAssociado((regiao as RegiaoImplementation).DadosConteudoAssociado);

                    // Calcula o tamanho do texto do conteúdo
                    SizeF sizeConteudo = graphics.MeasureString(textoConteudo, regiao.FonteConteudoAssociado);
                    // A legend wider than the region is swapped for a fixed placeholder, and the
                    // placeholder's own width is not checked. The tooltip shows the full legend
                    // only when SequencialConteudo is above 0.
                    if (sizeConteudo.Width > regiao.AreaFisicaPreview.Width)
                    {
                        if (Modelo.EnumModelo == Alnolor.MIT.MobileLib.Enumerates.ModeloGrade.TRES_ZONAS_QUADRADO_SIMU_IMAGEM)
                        {
                            textoConteudo = "Informações...";
                            sizeConteudo = graphics.MeasureString(textoConteudo, regiao.FonteConteudoAssociado);
                        }
                        else
                        {
                            textoConteudo = "(Cursor aqui para informações...)";
                            sizeConteudo = graphics.MeasureString(textoConteudo, regiao.FonteConteudoAssociado);
                        }
                    }

                    // Centraliza horizontalmente o texto da descrição
                    graphics.DrawString(textoConteudo, regiao.FonteConteudoAssociado, Brushes.Red, retanguloPreenchimento.X + (int)((retanguloPreenchimento.Width - sizeConteudo.Width) / 2), retanguloPreenchimento.Y + (int)(retanguloPreenchimento.Height / 2 + sizeDescricao.Height / 2));
                }
            }

            // Verifica se o conteúdo da região é editável pelo usuário
            if ((regiao as RegiaoImplementation).EditavelPeloUsuario == false || (regiao as RegiaoImplementation).Espelhada)
            {
                // Insere o cadeado no canto superior direito da região
                float posicaoX = retanguloPreenchimento.X + retanguloPreenchimento.Width - iconeCadeado.Width - (int)(canetaContornoExterno.Width);
                // The padlock sits one pen width lower than the tick. Both appear on one region
                // only when it is editable, mirrored and has content.
                float posicaoY = retanguloPreenchimento.Y + (int)(canetaContornoExterno.Width);
                graphics.DrawImage(iconeCadeado, posicaoX, posicaoY);
            }
        }

        /// <summary>
        /// Método para formar o texto com a definição do conteúdo associado
        /// </summary>
        /// <param name="dadosAssociacao"></param>
        /// <returns></returns>
        private string FormataLegendaConteudoAssociado(DadosAssociadosRegiao dadosAssociacao)
        {
            // If TipoConteudo matches no enum member, GetName returns null and ToUpper then throws
            // a NullReferenceException.
            string tipoLegenda = Enum.GetName(typeof(Alnolor.MIT.MobileLib.GradeLight.TipoConteudoLight), dadosAssociacao.TipoConteudo);
            return string.Format("Utilizando {0}({1})", tipoLegenda.ToUpper(), dadosAssociacao.DescricaoConteudo);
        }

        /// <summary>
        /// Método para desenhar o fundo da região com a cor de preechimento e degradê definidos.
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="regiao"></param>
        /// <param name="corFundo"></param>
        private void DesenhaFundoDaRegiao(Graphics graphics, Regiao regiao, LinearGradientBrush corFundo)
        {
            graphics.FillRectangle(corFundo, regiao.AreaFisicaPreview);
            graphics.DrawRectangles(canetaContornoInterno, new[] { regiao.AreaFisicaPreview });
        }

        /// <summary>
        /// As an explicit interface reimplementation, this runs only through an IDisposable
        /// reference, such as a using block. It hands over to Dispose(bool) below, which releases
        /// the pens, the format and the icons.
        /// </summary>
        void IDisposable.Dispose()
        {
            Dispose();
        }

        /// <summary>
        /// Método para identificar qual região está sob o mouse
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        private Regiao IdentificaRegiaoSobMouse(MouseEventArgs e)
        {
            if (Modelo == null || Modelo.Regioes == null)
                return null;

            // Identifica a região sobre a posição do mouse
            IOrderedEnumerable<Regiao> regioesOrdemInversa = Modelo.Regioes.OrderByDescending(x => (x as RegiaoImplementation).OrdemDesenho);

            // The cursor is tested as a 1x1 rectangle. Regions are checked from the highest
            // OrdemDesenho down, so where regions overlap, the one painted on top wins.
            Rectangle posicaoMouse = new Rectangle(e.Location, new System.Drawing.Size(1, 1));
            foreach (Regiao regiao in regioesOrdemInversa)
                if (regiao.AreaFisicaPreview.IntersectsWith(posicaoMouse))
                    return regiao;
            return null;
        }

        private void ucModelo_MouseMove(object sender, MouseEventArgs e)
        {
            Regiao regiao = IdentificaRegiaoSobMouse(e);
            // Clearing the selection over empty space means a click there raises no event.
            if (regiao == null)
            {
                regiaoSelecionada = null;
                return;
            }

            // Atualiza a tarja na região de identificou o mouse
            if (regiao == regiaoSelecionada)
                return;

            // Only the region under the mouse keeps EmAnimacao set. The others keep pulsing in the
            // timer until their alpha reaches 253 or more.
            foreach (Regiao r in Modelo.Regioes)
            {
                (r as RegiaoImplementation).EmAnimacao = false;
            }

            (regiao as RegiaoImplementation).EmAnimacao = true;

            // Apresenta as informações da região atual
            stringBuilder.Clear();
            // Sizes come from AreaFisicaTela, not from the preview rectangle. For example, "640
            // pixels x 480 pixels - " is followed by the permitted content types joined with ", ".
            stringBuilder.AppendFormat("{0} pixels x {1} pixels - ", regiao.AreaFisicaTela.Width, regiao.AreaFisicaTela.Height);
            stringBuilder.Append(string.Join<TipoConteudoLight>(", ", ((RegiaoImplementation)regiao).ConteudosPermitidos));

            // Verifica se a região possui conteúdos associados
            if ((regiao as RegiaoImplementation).DadosConteudoAssociado != null && (regiao as RegiaoImplementation).DadosConteudoAssociado.SequencialConteudo > 0)
            {
                stringBuilder.Append(" - ");
                stringBuilder.Append(FormataLegendaConteudoAssociado((regiao as RegiaoImplementation).DadosConteudoAssociado));
            }

            // The tooltip is offset 10 pixels right and down from the cursor and shown for 3000
            // ms.
            toolTip.Show(stringBuilder.ToString(), this, e.X + 10, e.Y + 10, 3000);

            regiaoSelecionada = regiao;
        }

        private void timUpdate_Tick(object sender, EventArgs e)
        {
            // Anima as regiões em animação trocando o canal alpha da cor de fundo entre transparente até 255 opacidade total
            if (Modelo == null || Modelo.Regioes == null)
                return;

            foreach (Regiao regiao in Modelo.Regioes)
            {
                // Only editable regions pulse. After EmAnimacao is cleared, a region keeps
                // stepping until its alpha is 253 or more, so it settles close to opaque, and the
                // factor then restarts from 0.
                if (((RegiaoImplementation)regiao).EditavelPeloUsuario && (((RegiaoImplementation)regiao).EmAnimacao || regiao.Cor.A < 253))
                {
                    (regiao as RegiaoImplementation).FatorDeAnimacao += 0.1f;
                    // Alpha follows the sine between 0 and 254: a factor of 0 gives 127 and 1.6
                    // gives 253. At 0.1 per tick, a full cycle takes about 63 ticks. The result is
                    // written back into the region's own Cor.
                    int alpha = 127 + (int)(Math.Sin((regiao as RegiaoImplementation).FatorDeAnimacao) * 127);
                    regiao.Cor = Color.FromArgb(alpha, regiao.Cor.R, regiao.Cor.G, regiao.Cor.B);
                }
                else
                {
                    (regiao as RegiaoImplementation).FatorDeAnimacao = 0;
                }
            }

            // The whole control is repainted on every tick, whether or not any region changed.
            Invalidate();
        }

        private void ucModelo_MouseLeave(object sender, EventArgs e)
        {
            if (Modelo == null || Modelo.Regioes == null)
                return;

            foreach (Regiao regiao in Modelo.Regioes)
            {
                (regiao as RegiaoImplementation).EmAnimacao = false;
            }

            toolTip.Show(string.Empty, this);
            // A fresh Regiao is stored rather than null. A click after the mouse leaves therefore
            // still passes the null check and raises the event with this new region.
            regiaoSelecionada = new Regiao(Modelo);
        }

        private void ucModelo_Click(object sender, EventArgs e)
        {
            if (NoCliqueDaRegiao != null)
            {
                // The event needs at least one subscriber and a selection. The selection is null
                // at start and after the mouse last moved over empty space.
                if (regiaoSelecionada == null)
                    return;

                NoCliqueDaRegiao(this, new ModeloEventArgs(regiaoSelecionada));
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
            {
                if (canetaContornoExterno != null)
                    canetaContornoExterno.Dispose();
                if (canetaContornoInterno != null)
                    canetaContornoInterno.Dispose();
                if (formatoDoTexto != null)
                    formatoDoTexto.Dispose();
                if (iconeChecado != null)
                    iconeChecado.Dispose();
                if (iconeCadeado != null)
                    iconeCadeado.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The timer is enabled here with a 10 ms interval, so the animation runs from
        /// construction. DoubleBuffered keeps the repaint on every tick from flickering.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            timUpdate = new Timer(components);
            toolTip = new ToolTip(components);
            SuspendLayout();
            // 
            // timUpdate
            // 
            timUpdate.Enabled = true;
            timUpdate.Interval = 10;
            timUpdate.Tick += timUpdate_Tick;
            // 
            // ucModelo
            // 
            AutoScaleMode = AutoScaleMode.None;
            BackColor = Color.Gray;
            DoubleBuffered = true;
            Name = "ucModelo";
            Size = new Size(241, 184);
            Click += ucModelo_Click;
            Paint += ucModelo_Paint;
            MouseLeave += ucModelo_MouseLeave;
            MouseMove += ucModelo_MouseMove;
            ResumeLayout(false);

        }
    }

    /// <summary>
    /// Argumentos do evento de clique contendo a região selecionada.
    /// </summary>
    public class ModeloEventArgs : EventArgs
    {
        private Regiao regiaoSelecionada;

        public ModeloEventArgs(Regiao regiaoSelecionada)
        {
            this.regiaoSelecionada = regiaoSelecionada;
        }

        public Regiao RegiaoSelecionada => regiaoSelecionada;
    }
}
