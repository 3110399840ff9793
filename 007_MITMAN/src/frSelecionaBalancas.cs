/*
 * Shows a checklist of scales loaded for one player and returns the sequential numbers of the
 * scales the user checks. The caller passes the current selection, the player number and the
 * player type. The constructor stores them before InitializeComponent, so the Load handler can use
 * them to fill the list and pre-check items that were already selected. Clicking OK replaces the
 * stored list with the checked items' Sequencial values, while Cancel leaves the list that was
 * passed in. RetornaListaBalancasSelecionadas hands back whichever list is held at that point.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Alnolor.MIT.Comuns;
using Alnolor.MIT.MobileLib;
using Alnolor.MIT.Comuns.Enumerates;
using Alnolor.MIT.MobileLib.Enumerates;
using Alnolor.MIT.Comuns.Telas;
using Alnolor.MIT.Comuns.VO;

namespace MIT_MAN
{
    public class frSelecionaBalancas : frPadrao
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(frSelecionaBalancas));
            this.ckListaBalancas = new System.Windows.Forms.CheckedListBox();
            this.btnCancelar = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.lblObservacoes = new System.Windows.Forms.Label();
            this.SuspendLayout();
            //
            // ckListaBalancas
            //
            this.ckListaBalancas.CheckOnClick = true;
            this.ckListaBalancas.FormattingEnabled = true;
            this.ckListaBalancas.Location = new System.Drawing.Point(12, 12);
            this.ckListaBalancas.Name = "ckListaBalancas";
            this.ckListaBalancas.Size = new System.Drawing.Size(305, 334);
            this.ckListaBalancas.TabIndex = 0;
            //
            // btnCancelar
            //
            this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelar.Image = global::MIT_MAN.Properties.Resources.stop_16_h;
            this.btnCancelar.Location = new System.Drawing.Point(242, 393);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(75, 26);
            this.btnCancelar.TabIndex = 2;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnCancelar.UseVisualStyleBackColor = true;

            //
            // btnOK
            //
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Image = global::MIT_MAN.Properties.Resources.ok_16_hot;
            this.btnOK.Location = new System.Drawing.Point(160, 393);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 26);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            //
            // lblObservacoes
            //
            this.lblObservacoes.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblObservacoes.Location = new System.Drawing.Point(13, 353);
            this.lblObservacoes.Name = "lblObservacoes";
            this.lblObservacoes.Size = new System.Drawing.Size(299, 37);
            this.lblObservacoes.TabIndex = 3;
            this.lblObservacoes.Text = "Lista de balanças associadas ao player ou que não estão associadas a nenhum outro" +
    " player";
            this.lblObservacoes.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // frSelecionaBalancas
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(324, 423);
            this.ControlBox = false;
            this.Controls.Add(this.lblObservacoes);
            this.Controls.Add(this.btnCancelar);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.ckListaBalancas);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frSelecionaBalancas";
            this.Text = "Selecione as balanças desejadas...";
            this.Load += new System.EventHandler(this.frSelecionaBalancas_Load);
            this.ResumeLayout(false);
        }
        #region Propriedades Privadas

        private readonly int FMitSelecionado;
        private System.Windows.Forms.CheckedListBox ckListaBalancas;
        private System.Windows.Forms.Button btnOK;
        private Button btnCancelar;
        private Label lblObservacoes;

        private TipoMITPlayer TipoMitPlayer { get; set; }
        #endregion Propriedades Privadas

        #region Propriedades Publicas
        /// <summary>
        /// Holds the caller's list reference until OK is clicked. OK then swaps in a new list
        /// instead of editing this one, so this form never changes the caller's original list.
        /// </summary>
        private List<Int32> ListaBalancasSelecionadas = new List<Int32>();
        #endregion Propriedades Publicas


        #region Constructor

        public frSelecionaBalancas(List<int> listaBalancasSelecionadas, int mitSelecionado, TipoMITPlayer tipoMitPlayer)
        {
            FMitSelecionado = mitSelecionado;

            ListaBalancasSelecionadas = listaBalancasSelecionadas;

            TipoMitPlayer = tipoMitPlayer;

            InitializeComponent();
        }
        #endregion Constructor


        public List<Int32> RetornaListaBalancasSelecionadas()
        {
            return ListaBalancasSelecionadas;
        }


        private void frSelecionaBalancas_Load(object sender, EventArgs e)
        {
            var BalancaBUS = new Alnolor.MIT.Comuns.Balanca();

            ckListaBalancas.DataSource = BalancaBUS.SelecionaBalancasNaoAssociadas(FMitSelecionado, TipoMitPlayer);
            ckListaBalancas.DisplayMember = "DescricaoParaListas";
            ckListaBalancas.ValueMember = "Sequencial";

            // Marca os itens que ja estavam anteriormente selecionados...
            for (int i = 0; i < ckListaBalancas.Items.Count; i++)
            {
                var item = ckListaBalancas.Items[i] as BalancaVO;

                // For example, if the caller passed [3, 7] and the loaded items have Sequencial 1,
                // 3 and 7, the rows for 3 and 7 start checked. The number 9 would not appear in
                // the list, so it is dropped on OK.
                if (ListaBalancasSelecionadas.Contains(item.Sequencial))
                {
                    ckListaBalancas.SetItemChecked(i, true);
                }
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // This runs before the OK button's DialogResult closes the dialog. If no item is
            // checked, the result is an empty list.
            ListaBalancasSelecionadas = new List<int>();

            foreach (BalancaVO item in ckListaBalancas.CheckedItems)
            {
                ListaBalancasSelecionadas.Add(item.Sequencial);
            }
        }
    }
}
