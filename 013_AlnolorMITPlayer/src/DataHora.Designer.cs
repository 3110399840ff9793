namespace Alnolor.MIT.Player
{
    partial class DataHora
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tmCheckDataHora = new System.Windows.Forms.Timer(this.components);
            this.lbDataHora = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // tmCheckDataHora
            // 
            this.tmCheckDataHora.Interval = 1000;
            this.tmCheckDataHora.Tick += new System.EventHandler(this.tmCheckDataHora_Tick);
            // 
            // lbDataHora
            // 
            this.lbDataHora.BackColor = System.Drawing.Color.White;
            this.lbDataHora.Font = new System.Drawing.Font("Arial", 27.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbDataHora.ForeColor = System.Drawing.Color.Black;
            this.lbDataHora.Location = new System.Drawing.Point(248, 0);
            this.lbDataHora.Margin = new System.Windows.Forms.Padding(0);
            this.lbDataHora.Name = "lbDataHora";
            this.lbDataHora.Size = new System.Drawing.Size(540, 50);
            this.lbDataHora.TabIndex = 4;
            this.lbDataHora.Text = "DD Janeiro AAAA HH:MM";
            this.lbDataHora.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // DataHora
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.lbDataHora);
            this.Name = "DataHora";
            this.Size = new System.Drawing.Size(1036, 50);
            this.Resize += new System.EventHandler(this.DataHora_Resize);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Timer tmCheckDataHora;
        private System.Windows.Forms.Label lbDataHora;
    }
}
