namespace MIT_MAN
{
    partial class frCfgBackupRestore
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.btnCancelar = new System.Windows.Forms.Button();
            this.btnExecutar = new System.Windows.Forms.Button();
            this.btnSair = new System.Windows.Forms.Button();
            this.btnSalvar = new System.Windows.Forms.Button();
            this.tcBackupRestore = new System.Windows.Forms.TabControl();
            this.tpBackup = new System.Windows.Forms.TabPage();
            this.progressBarBkp = new System.Windows.Forms.ProgressBar();
            this.lblMsg = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.nudDiasArmazenamento = new System.Windows.Forms.NumericUpDown();
            this.ckApagar = new System.Windows.Forms.CheckBox();
            this.txbPastaBackup = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.txtHorario = new System.Windows.Forms.DateTimePicker();
            this.btnSelecionaPastaBackup = new System.Windows.Forms.Button();
            this.tbCompactacao = new System.Windows.Forms.TrackBar();
            this.cbAtivaBkp = new System.Windows.Forms.CheckBox();
            this.label18 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblCompactacao = new System.Windows.Forms.Label();
            this.dtpUltimoBackup = new System.Windows.Forms.DateTimePicker();
            this.tpRestore = new System.Windows.Forms.TabPage();
            this.pnRestaura = new System.Windows.Forms.Panel();
            this.btnIniciaRestauracao = new System.Windows.Forms.Button();
            this.txtLog = new System.Windows.Forms.TextBox();
            this.pnRestaurarPasta = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.lblPastaConfigurada = new System.Windows.Forms.Label();
            this.cbArquivosRestore = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.tcBackupRestore.SuspendLayout();
            this.tpBackup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudDiasArmazenamento)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbCompactacao)).BeginInit();
            this.tpRestore.SuspendLayout();
            this.pnRestaura.SuspendLayout();
            this.pnRestaurarPasta.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancelar
            // 
            this.btnCancelar.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btnCancelar.Image = global::MIT_MAN.Properties.Resources.delete_x_161;
            this.btnCancelar.Location = new System.Drawing.Point(505, 65);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(75, 25);
            this.btnCancelar.TabIndex = 5;
            this.btnCancelar.Tag = "0026";
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnCancelar.UseVisualStyleBackColor = false;
            this.btnCancelar.Click += new System.EventHandler(this.button1_Click_1);
            // 
            // btnExecutar
            // 
            this.btnExecutar.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btnExecutar.Image = global::MIT_MAN.Properties.Resources.run;
            this.btnExecutar.Location = new System.Drawing.Point(505, 95);
            this.btnExecutar.Name = "btnExecutar";
            this.btnExecutar.Size = new System.Drawing.Size(75, 25);
            this.btnExecutar.TabIndex = 4;
            this.btnExecutar.Tag = "0026";
            this.btnExecutar.Text = "Executar";
            this.btnExecutar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnExecutar.UseVisualStyleBackColor = false;
            this.btnExecutar.Click += new System.EventHandler(this.button1_Click);
            // 
            // btnSair
            // 
            this.btnSair.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btnSair.Image = global::MIT_MAN.Properties.Resources.stop_16_h;
            this.btnSair.Location = new System.Drawing.Point(505, 401);
            this.btnSair.Name = "btnSair";
            this.btnSair.Size = new System.Drawing.Size(75, 25);
            this.btnSair.TabIndex = 3;
            this.btnSair.Tag = "0026";
            this.btnSair.Text = "Sair";
            this.btnSair.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnSair.UseVisualStyleBackColor = false;
            this.btnSair.Click += new System.EventHandler(this.btnSair_Click);
            // 
            // btnSalvar
            // 
            this.btnSalvar.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btnSalvar.Image = global::MIT_MAN.Properties.Resources.save_16_h;
            this.btnSalvar.Location = new System.Drawing.Point(505, 34);
            this.btnSalvar.Name = "btnSalvar";
            this.btnSalvar.Size = new System.Drawing.Size(75, 25);
            this.btnSalvar.TabIndex = 2;
            this.btnSalvar.Tag = "0026";
            this.btnSalvar.Text = "Salvar";
            this.btnSalvar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnSalvar.UseVisualStyleBackColor = false;
            this.btnSalvar.Click += new System.EventHandler(this.btnSalvar_Click);
            // 
            // tcBackupRestore
            // 
            this.tcBackupRestore.Controls.Add(this.tpBackup);
            this.tcBackupRestore.Controls.Add(this.tpRestore);
            this.tcBackupRestore.Location = new System.Drawing.Point(12, 12);
            this.tcBackupRestore.Name = "tcBackupRestore";
            this.tcBackupRestore.SelectedIndex = 0;
            this.tcBackupRestore.Size = new System.Drawing.Size(487, 418);
            this.tcBackupRestore.TabIndex = 1;
            this.tcBackupRestore.SelectedIndexChanged += new System.EventHandler(this.tcBackupRestore_SelectedIndexChanged);
            // 
            // tpBackup
            // 
            this.tpBackup.BackColor = System.Drawing.SystemColors.Control;
            this.tpBackup.Controls.Add(this.progressBarBkp);
            this.tpBackup.Controls.Add(this.lblMsg);
            this.tpBackup.Controls.Add(this.label13);
            this.tpBackup.Controls.Add(this.nudDiasArmazenamento);
            this.tpBackup.Controls.Add(this.ckApagar);
            this.tpBackup.Controls.Add(this.txbPastaBackup);
            this.tpBackup.Controls.Add(this.label1);
            this.tpBackup.Controls.Add(this.label7);
            this.tpBackup.Controls.Add(this.txtHorario);
            this.tpBackup.Controls.Add(this.btnSelecionaPastaBackup);
            this.tpBackup.Controls.Add(this.tbCompactacao);
            this.tpBackup.Controls.Add(this.cbAtivaBkp);
            this.tpBackup.Controls.Add(this.label18);
            this.tpBackup.Controls.Add(this.label2);
            this.tpBackup.Controls.Add(this.lblCompactacao);
            this.tpBackup.Controls.Add(this.dtpUltimoBackup);
            this.tpBackup.Location = new System.Drawing.Point(4, 22);
            this.tpBackup.Name = "tpBackup";
            this.tpBackup.Padding = new System.Windows.Forms.Padding(3);
            this.tpBackup.Size = new System.Drawing.Size(479, 392);
            this.tpBackup.TabIndex = 0;
            this.tpBackup.Tag = "115386";
            this.tpBackup.Text = "Configurar Backup";
            // 
            // progressBarBkp
            // 
            this.progressBarBkp.Location = new System.Drawing.Point(164, 334);
            this.progressBarBkp.Name = "progressBarBkp";
            this.progressBarBkp.Size = new System.Drawing.Size(160, 23);
            this.progressBarBkp.TabIndex = 43;
            this.progressBarBkp.Visible = false;
            // 
            // lblMsg
            // 
            this.lblMsg.Location = new System.Drawing.Point(98, 360);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(293, 13);
            this.lblMsg.TabIndex = 42;
            this.lblMsg.Tag = "115382";
            this.lblMsg.Text = "Progresso";
            this.lblMsg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblMsg.Visible = false;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(247, 148);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(128, 13);
            this.label13.TabIndex = 41;
            this.label13.Tag = "115389";
            this.label13.Text = "Dia(s) de Armazenamento";
            // 
            // nudDiasArmazenamento
            // 
            this.nudDiasArmazenamento.Location = new System.Drawing.Point(185, 144);
            this.nudDiasArmazenamento.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.nudDiasArmazenamento.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudDiasArmazenamento.Name = "nudDiasArmazenamento";
            this.nudDiasArmazenamento.Size = new System.Drawing.Size(54, 20);
            this.nudDiasArmazenamento.TabIndex = 6;
            this.nudDiasArmazenamento.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // ckApagar
            // 
            this.ckApagar.AutoSize = true;
            this.ckApagar.Location = new System.Drawing.Point(11, 146);
            this.ckApagar.Name = "ckApagar";
            this.ckApagar.Size = new System.Drawing.Size(130, 17);
            this.ckApagar.TabIndex = 5;
            this.ckApagar.Tag = "115388";
            this.ckApagar.Text = "Apagar backups após";
            this.ckApagar.UseVisualStyleBackColor = true;
            // 
            // txbPastaBackup
            // 
            this.txbPastaBackup.Location = new System.Drawing.Point(11, 61);
            this.txbPastaBackup.MaxLength = 1024;
            this.txbPastaBackup.Name = "txbPastaBackup";
            this.txbPastaBackup.Size = new System.Drawing.Size(365, 20);
            this.txbPastaBackup.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 45);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(160, 13);
            this.label1.TabIndex = 23;
            this.label1.Tag = "115382";
            this.label1.Text = "Pasta onde será salvo o backup";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(11, 91);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(160, 13);
            this.label7.TabIndex = 27;
            this.label7.Tag = "115383";
            this.label7.Text = "Horário para executar o backup:";
            // 
            // txtHorario
            // 
            this.txtHorario.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.txtHorario.Value = new System.DateTime(2011, 11, 11, 0, 0, 0, 0);
            this.txtHorario.Location = new System.Drawing.Point(11, 107);
            this.txtHorario.Name = "txtHorario";
            this.txtHorario.Size = new System.Drawing.Size(100, 20);
            this.txtHorario.TabIndex = 4;
            this.txtHorario.ShowUpDown = true;
            // 
            // btnSelecionaPastaBackup
            // 
            this.btnSelecionaPastaBackup.Location = new System.Drawing.Point(396, 58);
            this.btnSelecionaPastaBackup.Name = "btnSelecionaPastaBackup";
            this.btnSelecionaPastaBackup.Size = new System.Drawing.Size(28, 23);
            this.btnSelecionaPastaBackup.TabIndex = 3;
            this.btnSelecionaPastaBackup.Text = "...";
            this.btnSelecionaPastaBackup.UseVisualStyleBackColor = true;
            this.btnSelecionaPastaBackup.Click += new System.EventHandler(this.btnSelecionaPastaBackup_Click);
            // 
            // tbCompactacao
            // 
            this.tbCompactacao.LargeChange = 1;
            this.tbCompactacao.Location = new System.Drawing.Point(103, 199);
            this.tbCompactacao.Maximum = 3;
            this.tbCompactacao.Name = "tbCompactacao";
            this.tbCompactacao.Size = new System.Drawing.Size(166, 45);
            this.tbCompactacao.TabIndex = 7;
            this.tbCompactacao.ValueChanged += new System.EventHandler(this.tbCompactacao_ValueChanged);
            // 
            // cbAtivaBkp
            // 
            this.cbAtivaBkp.AutoSize = true;
            this.cbAtivaBkp.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbAtivaBkp.Location = new System.Drawing.Point(11, 16);
            this.cbAtivaBkp.Name = "cbAtivaBkp";
            this.cbAtivaBkp.Size = new System.Drawing.Size(129, 17);
            this.cbAtivaBkp.TabIndex = 1;
            this.cbAtivaBkp.Tag = "115381";
            this.cbAtivaBkp.Text = "Ativar o backup diário";
            this.cbAtivaBkp.UseVisualStyleBackColor = true;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(11, 199);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(73, 13);
            this.label18.TabIndex = 25;
            this.label18.Tag = "115385";
            this.label18.Text = "Compactação";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(242, 91);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(120, 13);
            this.label2.TabIndex = 29;
            this.label2.Tag = "115384";
            this.label2.Text = "Data do último backup..";
            // 
            // lblCompactacao
            // 
            this.lblCompactacao.AutoSize = true;
            this.lblCompactacao.Location = new System.Drawing.Point(282, 199);
            this.lblCompactacao.Name = "lblCompactacao";
            this.lblCompactacao.Size = new System.Drawing.Size(82, 13);
            this.lblCompactacao.TabIndex = 26;
            this.lblCompactacao.Text = "Compactação...";
            // 
            // dtpUltimoBackup
            // 
            this.dtpUltimoBackup.CustomFormat = "dd/MM/yyyy HH:mm";
            this.dtpUltimoBackup.Enabled = false;
            this.dtpUltimoBackup.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpUltimoBackup.Location = new System.Drawing.Point(242, 107);
            this.dtpUltimoBackup.Name = "dtpUltimoBackup";
            this.dtpUltimoBackup.Size = new System.Drawing.Size(131, 20);
            this.dtpUltimoBackup.TabIndex = 35;
            this.dtpUltimoBackup.TabStop = false;
            // 
            // tpRestore
            // 
            this.tpRestore.BackColor = System.Drawing.SystemColors.Control;
            this.tpRestore.Controls.Add(this.pnRestaura);
            this.tpRestore.Controls.Add(this.pnRestaurarPasta);
            this.tpRestore.Controls.Add(this.label10);
            this.tpRestore.Location = new System.Drawing.Point(4, 22);
            this.tpRestore.Name = "tpRestore";
            this.tpRestore.Padding = new System.Windows.Forms.Padding(3);
            this.tpRestore.Size = new System.Drawing.Size(479, 392);
            this.tpRestore.TabIndex = 1;
            this.tpRestore.Tag = "115387";
            this.tpRestore.Text = "Restaurar Backup";
            // 
            // pnRestaura
            // 
            this.pnRestaura.Controls.Add(this.btnIniciaRestauracao);
            this.pnRestaura.Controls.Add(this.txtLog);
            this.pnRestaura.Location = new System.Drawing.Point(10, 97);
            this.pnRestaura.Name = "pnRestaura";
            this.pnRestaura.Padding = new System.Windows.Forms.Padding(10);
            this.pnRestaura.Size = new System.Drawing.Size(462, 286);
            this.pnRestaura.TabIndex = 14;
            // 
            // btnIniciaRestauracao
            // 
            this.btnIniciaRestauracao.Image = global::MIT_MAN.Properties.Resources.database;
            this.btnIniciaRestauracao.Location = new System.Drawing.Point(7, 27);
            this.btnIniciaRestauracao.Name = "btnIniciaRestauracao";
            this.btnIniciaRestauracao.Size = new System.Drawing.Size(445, 23);
            this.btnIniciaRestauracao.TabIndex = 1;
            this.btnIniciaRestauracao.Tag = "115415";
            this.btnIniciaRestauracao.Text = "Restaurar o backup selecionado";
            this.btnIniciaRestauracao.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnIniciaRestauracao.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnIniciaRestauracao.UseVisualStyleBackColor = true;
            this.btnIniciaRestauracao.Click += new System.EventHandler(this.btnIniciaRestauracao_Click);
            // 
            // txtLog
            // 
            this.txtLog.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.txtLog.Location = new System.Drawing.Point(10, 63);
            this.txtLog.Margin = new System.Windows.Forms.Padding(10);
            this.txtLog.Multiline = true;
            this.txtLog.Name = "txtLog";
            this.txtLog.ReadOnly = true;
            this.txtLog.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtLog.Size = new System.Drawing.Size(442, 213);
            this.txtLog.TabIndex = 7;
            // 
            // pnRestaurarPasta
            // 
            this.pnRestaurarPasta.Controls.Add(this.label4);
            this.pnRestaurarPasta.Controls.Add(this.lblPastaConfigurada);
            this.pnRestaurarPasta.Controls.Add(this.cbArquivosRestore);
            this.pnRestaurarPasta.Controls.Add(this.label5);
            this.pnRestaurarPasta.Location = new System.Drawing.Point(10, 30);
            this.pnRestaurarPasta.Name = "pnRestaurarPasta";
            this.pnRestaurarPasta.Size = new System.Drawing.Size(459, 61);
            this.pnRestaurarPasta.TabIndex = 11;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(10, 4);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(217, 13);
            this.label4.TabIndex = 2;
            this.label4.Tag = "115413";
            this.label4.Text = "Backups encontrados na pasta configurada:";
            // 
            // lblPastaConfigurada
            // 
            this.lblPastaConfigurada.AutoSize = true;
            this.lblPastaConfigurada.Location = new System.Drawing.Point(67, 19);
            this.lblPastaConfigurada.Name = "lblPastaConfigurada";
            this.lblPastaConfigurada.Size = new System.Drawing.Size(115, 13);
            this.lblPastaConfigurada.TabIndex = 4;
            this.lblPastaConfigurada.Text = "lblPastaConfiguradaXX";
            // 
            // cbArquivosRestore
            // 
            this.cbArquivosRestore.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbArquivosRestore.FormattingEnabled = true;
            this.cbArquivosRestore.Location = new System.Drawing.Point(10, 35);
            this.cbArquivosRestore.Name = "cbArquivosRestore";
            this.cbArquivosRestore.Size = new System.Drawing.Size(317, 21);
            this.cbArquivosRestore.TabIndex = 0;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(10, 19);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(37, 13);
            this.label5.TabIndex = 3;
            this.label5.Tag = "115414";
            this.label5.Text = "Pasta:";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(14, 174);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(113, 13);
            this.label10.TabIndex = 8;
            this.label10.Tag = "115482";
            this.label10.Text = "Log de restauraçãoXX";
            // 
            // frCfgBackupRestore
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(586, 438);
            this.Controls.Add(this.btnCancelar);
            this.Controls.Add(this.btnExecutar);
            this.Controls.Add(this.btnSair);
            this.Controls.Add(this.btnSalvar);
            this.Controls.Add(this.tcBackupRestore);
            this.Name = "frCfgBackupRestore";
            this.Text = "Configuração de backup e restore";
            this.Load += new System.EventHandler(this.frCfgBackupRestore_Load);
            this.tcBackupRestore.ResumeLayout(false);
            this.tpBackup.ResumeLayout(false);
            this.tpBackup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudDiasArmazenamento)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbCompactacao)).EndInit();
            this.tpRestore.ResumeLayout(false);
            this.tpRestore.PerformLayout();
            this.pnRestaura.ResumeLayout(false);
            this.pnRestaura.PerformLayout();
            this.pnRestaurarPasta.ResumeLayout(false);
            this.pnRestaurarPasta.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tcBackupRestore;
        private System.Windows.Forms.TabPage tpBackup;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.NumericUpDown nudDiasArmazenamento;
        private System.Windows.Forms.CheckBox ckApagar;
        private System.Windows.Forms.TextBox txbPastaBackup;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.DateTimePicker txtHorario;
        private System.Windows.Forms.Button btnSelecionaPastaBackup;
        private System.Windows.Forms.TrackBar tbCompactacao;
        private System.Windows.Forms.CheckBox cbAtivaBkp;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblCompactacao;
        private System.Windows.Forms.DateTimePicker dtpUltimoBackup;
        private System.Windows.Forms.TabPage tpRestore;
        private System.Windows.Forms.Panel pnRestaura;
        private System.Windows.Forms.Button btnIniciaRestauracao;
        private System.Windows.Forms.TextBox txtLog;
        private System.Windows.Forms.Panel pnRestaurarPasta;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblPastaConfigurada;
        private System.Windows.Forms.ComboBox cbArquivosRestore;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label10;
        public System.Windows.Forms.Button btnSair;
        public System.Windows.Forms.Button btnSalvar;
        public System.Windows.Forms.Button btnExecutar;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        private System.Windows.Forms.Label lblMsg;
        private System.Windows.Forms.ProgressBar progressBarBkp;
        public System.Windows.Forms.Button btnCancelar;


    }
}
