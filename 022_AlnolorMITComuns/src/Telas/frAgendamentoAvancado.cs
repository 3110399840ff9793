/*
 * Dialog that edits an OpcoesAgendamento in place. The caller sets TipoConteudo and
 * OpcoesAgendamento before showing it. Load copies the options into the controls, and OK writes
 * the controls back before closing with DialogResult.OK. Cancel closes through btnCancelar's
 * DialogResult and leaves the object unchanged.
 */
using System;
using System.Windows.Forms;
using Alnolor.MIT.MobileLib;
using Alnolor.MIT.MobileLib.GradeLight;

namespace Alnolor.MIT.Comuns
{
    /// <summary>
    /// Agendamento de um conteúdo do roteiro: início e término (DateTime.Ticks) e o que fazer ao terminar
    /// </summary>
    public partial class frAgendamentoAvancado : Form
    {
        public TipoConteudoLight TipoConteudo { get; set; }

        /// <summary>
        /// If the caller sets this to null, Load replaces it with a new instance before reading it.
        /// </summary>
        public OpcoesAgendamento OpcoesAgendamento { get; set; } = new OpcoesAgendamento();

        public frAgendamentoAvancado()
        {
            InitializeComponent();
        }

        private void frAgendamentoAvancado_Load(object sender, EventArgs e)
        {
            if (OpcoesAgendamento == null)
                OpcoesAgendamento = new OpcoesAgendamento();
            Text = "Agendamento avançado - " + TipoConteudo;
            ckInicio.Checked = OpcoesAgendamento.PossuiInicioDeterminado;
            // Stored ticks outside the picker's range, such as the 0 saved for an unset date, show
            // the current time instead.
            dtInicio.Value = DataDoAgendamento(OpcoesAgendamento.DataHoraInicio);
            ckTermino.Checked = OpcoesAgendamento.PossuiTerminoDeterminado;
            dtTermino.Value = DataDoAgendamento(OpcoesAgendamento.DataHoraTermino);
            rbDesassocia.Checked = OpcoesAgendamento.DesassociaConteudo;
            // rbMantem starts checked; checking either other button clears it, and if both flags
            // are true, rbExclui ends up selected.
            rbExclui.Checked = OpcoesAgendamento.ExcluirConteudo;
            // Called directly because assigning an unchanged Checked value raises no event, which
            // would leave the Enabled states out of step.
            ck_CheckedChanged(null, EventArgs.Empty);
        }

        private static DateTime DataDoAgendamento(long ticks)
        {
            // Both bounds are exclusive, so ticks equal to either picker limit also fall back to
            // DateTime.Now.
            return ticks > DateTimePicker.MinimumDateTime.Ticks && ticks < DateTimePicker.MaximumDateTime.Ticks ? new DateTime(ticks) : DateTime.Now;
        }

        private void ck_CheckedChanged(object sender, EventArgs e)
        {
            dtInicio.Enabled = ckInicio.Checked;
            // The "when it ends" options only apply when an end date is set.
            dtTermino.Enabled = grpAoTerminar.Enabled = ckTermino.Checked;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            OpcoesAgendamento.PossuiInicioDeterminado = ckInicio.Checked;
            // An unchecked date is stored as 0 ticks.
            OpcoesAgendamento.DataHoraInicio = ckInicio.Checked ? dtInicio.Value.Ticks : 0;
            OpcoesAgendamento.PossuiTerminoDeterminado = ckTermino.Checked;
            OpcoesAgendamento.DataHoraTermino = ckTermino.Checked ? dtTermino.Value.Ticks : 0;
            // The end actions stay false unless an end date is set, whatever radio button is
            // selected.
            OpcoesAgendamento.DesassociaConteudo = ckTermino.Checked && rbDesassocia.Checked;
            OpcoesAgendamento.ExcluirConteudo = ckTermino.Checked && rbExclui.Checked;
            // Setting DialogResult closes a modal dialog and returns OK to ShowDialog.
            DialogResult = DialogResult.OK;
        }
    }
}
