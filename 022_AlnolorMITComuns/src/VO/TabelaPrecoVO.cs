/*
 * Holds a price table's display settings as a flat set of private fields, each exposed by a
 * property that stores and returns the value unchanged, with no checks or derived values. Because
 * the class is [Serializable], binary serialization writes these fields by name and type together
 * with PadraoVO's, so renaming or retyping a private field changes how stored data maps back,
 * while renaming a property does not. Fonts are split into a family name string, a FontStyle and a
 * float size, and images into a string and an int id.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization;
using Alnolor.MIT.Comuns.Enumerates;

namespace Alnolor.MIT.Comuns.VO
{
    /// <summary>
    /// Classe de valor TabelaPrecoVO (serializada pelos campos, como PadraoVO).
    /// </summary>
    [Serializable]
    public class TabelaPrecoVO : PadraoVO
    {
        /// <summary>
        /// Kept as a plain int, unlike the EnumAlinhamentoTabela used for the title, so any integer
        /// is stored and a new table starts at 0.
        /// </summary>
        private int _AlinhamentoTexto;
        /// <summary>
        /// The only field with an initializer, so a new table starts with AlinhamentoTitulo at
        /// Centralizado while all others start at their type defaults: false, null, 0, Color.Empty
        /// and FontStyle.Regular. Binary deserialization does not run initializers; the stored
        /// value is used instead.
        /// </summary>
        private EnumAlinhamentoTabela _AlinhamentoTitulo = EnumAlinhamentoTabela.Centralizado;
        /// <summary>
        /// The four column switches start false; they share the suffixes 01 to 04 with the
        /// DescricaoColuna fields, and nothing here ties either group to NumeroColunas.
        /// </summary>
        private bool _AtivaColuna01;
        private bool _AtivaColuna02;
        private bool _AtivaColuna03;
        private bool _AtivaColuna04;
        /// <summary>
        /// These effect switches all start false, so a new table has none of them enabled.
        /// </summary>
        private bool _AtivaDegradeTitulo;
        private bool _AtivaEfeitoDegrade;
        private bool _AtivaEfeitoFadeIn;
        private bool _AtivaImagemFundo;
        private bool _AtivaImagemTitulo;
        private bool _AtivaTitulo;
        /// <summary>
        /// Null until set; nothing here checks it for emptiness or uniqueness.
        /// </summary>
        private string _Codigo;
        /// <summary>
        /// Every colour is a System.Drawing.Color struct starting as Color.Empty, which is not the
        /// same as black: Color.Empty has IsEmpty true and alpha 0, so a reader can tell an unset
        /// colour from a chosen one.
        /// </summary>
        private Color _CorCabecalho;
        private Color _CorDestaque;
        private Color _CorFundoCabecalho;
        private Color _CorFundoLinhaAlternada;
        private Color _CorFundoTitulo;
        private Color _CorLinhaDegrade;
        private Color _CorPadrao;
        private Color _CorTextoAlternado;
        private Color _CorTextoLinhaPreco;
        private Color _CorTextoTitulo;
        /// <summary>
        /// This and the other text fields start null, not empty, in a new table.
        /// </summary>
        private string _Descricao;
        /// <summary>
        /// Numbered to match AtivaColuna01 to AtivaColuna04; a description is kept even while its
        /// switch is false.
        /// </summary>
        private string _DescricaoColuna01;
        private string _DescricaoColuna02;
        private string _DescricaoColuna03;
        private string _DescricaoColuna04;
        private string _DescricaoComposto;
        private string _DescricaoTitulo;
        private bool _DestacaPromocao;
        /// <summary>
        /// FontStyle is a flags enum, so styles combine, e.g. Bold | Italic gives 3; the default 0
        /// is FontStyle.Regular.
        /// </summary>
        private FontStyle _EstiloFonteCabecalho;
        private FontStyle _EstiloFontePrincipal;
        private FontStyle _EstiloFontePromocao;
        private FontStyle _EstiloFonteTitulo;
        private bool _ExibePrecoPromocional;
        /// <summary>
        /// Font family names are kept as plain strings and start null; nothing checks that an
        /// installed font has the name.
        /// </summary>
        private string _FonteCabecalho;
        private string _FontePrincipal;
        private string _FontePromocao;
        private string _FonteTitulo;
        private bool _HabilitaCabecalho;
        /// <summary>
        /// File ids are non-nullable ints, so an unset id reads as 0 and cannot be told apart from
        /// an id of 0.
        /// </summary>
        private int _IdArquivo;
        private int _IdArquivoMITPW;
        private int _IdArquivoTitulo;
        /// <summary>
        /// Image strings start null and are stored apart from their int ids; nothing keeps a string
        /// and its id consistent.
        /// </summary>
        private string _ImagemFundo;
        private string _ImagemFundoMITPW;
        private string _ImagemTitulo;
        /// <summary>
        /// Starts null; the class never creates the list, so it has to be assigned before items can
        /// be added through ItensTabela.
        /// </summary>
        private List<ItemVO> _ItensTabela;
        /// <summary>
        /// Legend texts start null in a new table.
        /// </summary>
        private string _LegendaCodigo;
        private string _LegendaDe;
        private string _LegendaDescricao;
        private string _LegendaPor;
        private string _LegendaPreco;
        private bool _ModoLegado;
        /// <summary>
        /// Row and column counts start at 0 and accept any int, negative included; nothing compares
        /// them with the number of entries in ItensTabela.
        /// </summary>
        private int _NumeroColunas;
        private int _NumeroLinhas;
        private bool _OcultarCodigo;
        private Ordenacao _Ordenacao;
        private int _QtdeLinhasW;
        /// <summary>
        /// Font sizes start at 0; the System.Drawing Font constructor rejects a size that is not
        /// positive, so a size must be set before a Font is built from it.
        /// </summary>
        private float _TamanhoFonteCabecalho;
        private float _TamanhoFontePrincipal;
        private float _TamanhoFontePromocao;
        private float _TamanhoFonteTitulo;
        private int _TipoTabela;

        /// <summary>
        /// Stores any integer as given; mapping it to an alignment is left to whoever reads it.
        /// </summary>
        public int AlinhamentoTexto
        {
            get { return _AlinhamentoTexto; }
            set { _AlinhamentoTexto = value; }
        }

        /// <summary>
        /// Reads Centralizado on a new instance until something assigns another value.
        /// </summary>
        public EnumAlinhamentoTabela AlinhamentoTitulo
        {
            get { return _AlinhamentoTitulo; }
            set { _AlinhamentoTitulo = value; }
        }

        public bool AtivaColuna01
        {
            get { return _AtivaColuna01; }
            set { _AtivaColuna01 = value; }
        }

        public bool AtivaColuna02
        {
            get { return _AtivaColuna02; }
            set { _AtivaColuna02 = value; }
        }

        public bool AtivaColuna03
        {
            get { return _AtivaColuna03; }
            set { _AtivaColuna03 = value; }
        }

        public bool AtivaColuna04
        {
            get { return _AtivaColuna04; }
            set { _AtivaColuna04 = value; }
        }

        public bool AtivaDegradeTitulo
        {
            get { return _AtivaDegradeTitulo; }
            set { _AtivaDegradeTitulo = value; }
        }

        public bool AtivaEfeitoDegrade
        {
            get { return _AtivaEfeitoDegrade; }
            set { _AtivaEfeitoDegrade = value; }
        }

        public bool AtivaEfeitoFadeIn
        {
            get { return _AtivaEfeitoFadeIn; }
            set { _AtivaEfeitoFadeIn = value; }
        }

        public bool AtivaImagemFundo
        {
            get { return _AtivaImagemFundo; }
            set { _AtivaImagemFundo = value; }
        }

        public bool AtivaImagemTitulo
        {
            get { return _AtivaImagemTitulo; }
            set { _AtivaImagemTitulo = value; }
        }

        public bool AtivaTitulo
        {
            get { return _AtivaTitulo; }
            set { _AtivaTitulo = value; }
        }

        public string Codigo
        {
            get { return _Codigo; }
            set { _Codigo = value; }
        }

        /// <summary>
        /// Color is a struct, so the getter hands back a copy; change a colour by assigning a whole
        /// new Color value.
        /// </summary>
        public Color CorCabecalho
        {
            get { return _CorCabecalho; }
            set { _CorCabecalho = value; }
        }

        public Color CorDestaque
        {
            get { return _CorDestaque; }
            set { _CorDestaque = value; }
        }

        public Color CorFundoCabecalho
        {
            get { return _CorFundoCabecalho; }
            set { _CorFundoCabecalho = value; }
        }

        public Color CorFundoLinhaAlternada
        {
            get { return _CorFundoLinhaAlternada; }
            set { _CorFundoLinhaAlternada = value; }
        }

        public Color CorFundoTitulo
        {
            get { return _CorFundoTitulo; }
            set { _CorFundoTitulo = value; }
        }

        public Color CorLinhaDegrade
        {
            get { return _CorLinhaDegrade; }
            set { _CorLinhaDegrade = value; }
        }

        public Color CorPadrao
        {
            get { return _CorPadrao; }
            set { _CorPadrao = value; }
        }

        public Color CorTextoAlternado
        {
            get { return _CorTextoAlternado; }
            set { _CorTextoAlternado = value; }
        }

        public Color CorTextoLinhaPreco
        {
            get { return _CorTextoLinhaPreco; }
            set { _CorTextoLinhaPreco = value; }
        }

        public Color CorTextoTitulo
        {
            get { return _CorTextoTitulo; }
            set { _CorTextoTitulo = value; }
        }

        public string Descricao
        {
            get { return _Descricao; }
            set { _Descricao = value; }
        }

        public string DescricaoColuna01
        {
            get { return _DescricaoColuna01; }
            set { _DescricaoColuna01 = value; }
        }

        public string DescricaoColuna02
        {
            get { return _DescricaoColuna02; }
            set { _DescricaoColuna02 = value; }
        }

        public string DescricaoColuna03
        {
            get { return _DescricaoColuna03; }
            set { _DescricaoColuna03 = value; }
        }

        public string DescricaoColuna04
        {
            get { return _DescricaoColuna04; }
            set { _DescricaoColuna04 = value; }
        }

        public string DescricaoComposto
        {
            get { return _DescricaoComposto; }
            set { _DescricaoComposto = value; }
        }

        public string DescricaoTitulo
        {
            get { return _DescricaoTitulo; }
            set { _DescricaoTitulo = value; }
        }

        public bool DestacaPromocao
        {
            get { return _DestacaPromocao; }
            set { _DestacaPromocao = value; }
        }

        /// <summary>
        /// Accepts any FontStyle value, including combined flags, without checking it.
        /// </summary>
        public FontStyle EstiloFonteCabecalho
        {
            get { return _EstiloFonteCabecalho; }
            set { _EstiloFonteCabecalho = value; }
        }

        public FontStyle EstiloFontePrincipal
        {
            get { return _EstiloFontePrincipal; }
            set { _EstiloFontePrincipal = value; }
        }

        public FontStyle EstiloFontePromocao
        {
            get { return _EstiloFontePromocao; }
            set { _EstiloFontePromocao = value; }
        }

        public FontStyle EstiloFonteTitulo
        {
            get { return _EstiloFonteTitulo; }
            set { _EstiloFonteTitulo = value; }
        }

        public bool ExibePrecoPromocional
        {
            get { return _ExibePrecoPromocional; }
            set { _ExibePrecoPromocional = value; }
        }

        public string FonteCabecalho
        {
            get { return _FonteCabecalho; }
            set { _FonteCabecalho = value; }
        }

        public string FontePrincipal
        {
            get { return _FontePrincipal; }
            set { _FontePrincipal = value; }
        }

        public string FontePromocao
        {
            get { return _FontePromocao; }
            set { _FontePromocao = value; }
        }

        public string FonteTitulo
        {
            get { return _FonteTitulo; }
            set { _FonteTitulo = value; }
        }

        public bool HabilitaCabecalho
        {
            get { return _HabilitaCabecalho; }
            set { _HabilitaCabecalho = value; }
        }

        public int IdArquivo
        {
            get { return _IdArquivo; }
            set { _IdArquivo = value; }
        }

        /// <summary>
        /// IdArquivoMITPW and IdArquivoTitulo work the same way: plain ints that read as 0 until
        /// set.
        /// </summary>
        public int IdArquivoMITPW
        {
            get { return _IdArquivoMITPW; }
            set { _IdArquivoMITPW = value; }
        }

        public int IdArquivoTitulo
        {
            get { return _IdArquivoTitulo; }
            set { _IdArquivoTitulo = value; }
        }

        public string ImagemFundo
        {
            get { return _ImagemFundo; }
            set { _ImagemFundo = value; }
        }

        public string ImagemFundoMITPW
        {
            get { return _ImagemFundoMITPW; }
            set { _ImagemFundoMITPW = value; }
        }

        public string ImagemTitulo
        {
            get { return _ImagemTitulo; }
            set { _ImagemTitulo = value; }
        }

        /// <summary>
        /// Returns the stored list itself, not a copy, so adding or removing through it changes
        /// this table; assigning null is accepted and later reads return null.
        /// </summary>
        public List<ItemVO> ItensTabela
        {
            get { return _ItensTabela; }
            set { _ItensTabela = value; }
        }

        public string LegendaCodigo
        {
            get { return _LegendaCodigo; }
            set { _LegendaCodigo = value; }
        }

        public string LegendaDe
        {
            get { return _LegendaDe; }
            set { _LegendaDe = value; }
        }

        public string LegendaDescricao
        {
            get { return _LegendaDescricao; }
            set { _LegendaDescricao = value; }
        }

        public string LegendaPor
        {
            get { return _LegendaPor; }
            set { _LegendaPor = value; }
        }

        public string LegendaPreco
        {
            get { return _LegendaPreco; }
            set { _LegendaPreco = value; }
        }

        public bool ModoLegado
        {
            get { return _ModoLegado; }
            set { _ModoLegado = value; }
        }

        public int NumeroColunas
        {
            get { return _NumeroColunas; }
            set { _NumeroColunas = value; }
        }

        public int NumeroLinhas
        {
            get { return _NumeroLinhas; }
            set { _NumeroLinhas = value; }
        }

        public bool OcultarCodigo
        {
            get { return _OcultarCodigo; }
            set { _OcultarCodigo = value; }
        }

        public Ordenacao Ordenacao
        {
            get { return _Ordenacao; }
            set { _Ordenacao = value; }
        }

        /// <summary>
        /// QtdeLinhasW is stored apart from NumeroLinhas; nothing here keeps the two in step.
        /// </summary>
        public int QtdeLinhasW
        {
            get { return _QtdeLinhasW; }
            set { _QtdeLinhasW = value; }
        }

        /// <summary>
        /// Accepts any float, including 0, negative values and NaN, with no check.
        /// </summary>
        public float TamanhoFonteCabecalho
        {
            get { return _TamanhoFonteCabecalho; }
            set { _TamanhoFonteCabecalho = value; }
        }

        public float TamanhoFontePrincipal
        {
            get { return _TamanhoFontePrincipal; }
            set { _TamanhoFontePrincipal = value; }
        }

        public float TamanhoFontePromocao
        {
            get { return _TamanhoFontePromocao; }
            set { _TamanhoFontePromocao = value; }
        }

        public float TamanhoFonteTitulo
        {
            get { return _TamanhoFonteTitulo; }
            set { _TamanhoFonteTitulo = value; }
        }

        /// <summary>
        /// Plain int starting at 0; no enum restricts its values.
        /// </summary>
        public int TipoTabela
        {
            get { return _TipoTabela; }
            set { _TipoTabela = value; }
        }
    }
}
