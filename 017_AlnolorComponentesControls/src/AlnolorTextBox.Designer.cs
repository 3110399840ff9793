using System.ComponentModel;
using System.Windows.Forms;

namespace Alnolor.Componentes.Controls
{
    public partial class AlnolorTextBox : System.Windows.Forms.TextBox
    {
        [Description("Error provider utilizado para sinalizar problemas")]
        [Category("Controles Alnolor")]
        public ErrorProvider ErrorProvider { get; set; }

        [Description("Propriedade Do Componente Alnolor Nav_Geral")]
        [Category("Controles Alnolor")]
        public Navegacao Navegacao { get; set; }

        [Description("Texto informativo preenchimento obrigatório")]
        [Category("Controles Alnolor")]
        public string TextoErroPreenchimentoObrigatorio { get; set; }

        [Description("Define se o campo é obrigatório")]
        [Category("Controles Alnolor")]
        public bool Obrigatorio { get; set; }

        [Description("Tamanho mínimo para campo")]
        [Category("Controles Alnolor")]
        public int MinLength { get; set; }
        
        [Description("Permitir somente a digitação de caracteres numéricos")]
        [Category("Controles Alnolor")]
        public bool SomenteNumeros { get; set; }

        [Description("Indica que o separador decimal será aceito")]
        [Category("Controles Alnolor")]
        public bool AceitaSeparadorDecimal { get; set; }

        [Description("Texto informativo erro tamanho mínimo")]
        [Category("Controles Alnolor")]
        public string TextoErroTamanhoMinimo { get; set; }

        [Description("Texto informativo somente números no campo")]
        [Category("Controles Alnolor")]
        public string TextoErroSomenteNumeros { get; set; }

        private void AssociaEventos()
        {
            KeyPress += AlnolorTextBox_KeyPress;
            Leave += AlnolorTextBox_Leave;
            Validating += AlnolorTextBox_Validating;
            KeyDown += AlnolorTextBox_KeyDown;
            MouseDown += AlnolorTextBox_MouseDown;
        }

        private void DefineErro(string erro)
        {
            if (ErrorProvider != null)
                ErrorProvider.SetError(this, erro);
        }

        private void Inicializa()
        {
            AssociaEventos();
            DefineErro(string.Empty);
            TextoErroTamanhoMinimo = "Tamanho mínimo não atingidoXX";
            TextoErroPreenchimentoObrigatorio = "Preenchimento obrigatórioXX";
            TextoErroSomenteNumeros = "Somente númerosXX";
            AceitaSeparadorDecimal = false;
        }
    }
}
