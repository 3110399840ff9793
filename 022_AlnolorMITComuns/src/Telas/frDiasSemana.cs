using System;
using System.Windows.Forms;

namespace Alnolor.MIT.Comuns
{
    /// <summary>
    /// Escolha dos dias da semana de uma programação: DiasExibicao guarda o dígito de cada dia marcado
    /// (DayOfWeek: domingo 0 a sábado 6), "0123456" para todos
    /// </summary>
    public partial class frDiasSemana : Form
    {
        private CheckBox[] FDias;

        public string DiasExibicao { get; set; } = string.Empty;

        public frDiasSemana()
        {
            InitializeComponent();
            FDias = new CheckBox[] { ckDomingo, ckSegunda, ckTerca, ckQuarta, ckQuinta, ckSexta, ckSabado };
        }

        private void frDiasSemana_Load(object sender, EventArgs e)
        {
            for (int dia = 0; dia < FDias.Length; dia++)
                FDias[dia].Checked = (DiasExibicao ?? string.Empty).IndexOf(dia.ToString()) >= 0;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            string dias = string.Empty;
            for (int dia = 0; dia < FDias.Length; dia++)
                if (FDias[dia].Checked)
                    dias += dia.ToString();
            DiasExibicao = dias;
            DialogResult = DialogResult.OK;
        }
    }
}
