/*
 * Corner pop-up that tells the user a new log event has arrived. It builds on the fading
 * Notificacao base and shows a message next to a warning picture. A click on the picture, the text
 * or the form closes it and raises OnUserClick. The three-argument constructor sets the caption,
 * the message and whether Load passes the form to Traducao; the parameterless one keeps the
 * designer text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Alnolor.Componentes.Logger
{
	/// <summary>
	/// Avisa o usuário da chegada de um novo evento
	/// </summary>
	public class FrmNovoLog : Notificacao
	{
		private System.Windows.Forms.Label lbMsg;
		private System.Windows.Forms.PictureBox pictureBox1;

		/// <summary>
		/// Permite/entrega a tradução pelo BD
		/// </summary>
		public bool TraduzivelViaBD 
		{
			get { return FTraduzivelViaBD; }
			set { FTraduzivelViaBD = value; }
		}
		private bool FTraduzivelViaBD = true;

		/// <summary>
		/// Evento
		/// </summary>
		public event EventHandler OnUserClick;

		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Construtor
		/// </summary>
		/// <param name="caption">Título da janela</param>
		/// <param name="traduzivelViaBD">Informa se a mensagem será traduzVivel</param>
		/// <param name="MensagemLog">Mensagem do Log</param>
		public FrmNovoLog(string caption, bool traduzivelViaBD, string MensagemLog)
		{
			InitializeComponent();	
			FTraduzivelViaBD = traduzivelViaBD;
			lbMsg.Text = MensagemLog;
			this.Text = caption;
		}

		/// <summary>
		/// Construtor
		/// </summary>
		public FrmNovoLog()
		{
			InitializeComponent();	
		}

		/// <summary>
		/// Load sets the base timer to 200 ms per tick. With the base's 0.1 opacity steps, that
		/// gives roughly 2 s of fade-in, 11 ticks (2.2 s) on screen and 2 s of fade-out.
		/// </summary>
		private void FrmNovoLog_Load(object sender, System.EventArgs e)
		{
			Intervalo = 200;

			if(TraduzivelViaBD)
			{
				Componentes.Traducao trad = new Componentes.Traducao();
				trad.RealizaTraducao(this);
			}
		}

		private void CliqueUsuario(object sender, System.EventArgs e)
		{
			Close();

			if (OnUserClick != null)
				OnUserClick(this, new EventArgs());
		}

		/// <summary>
		/// Retorna a mensagem exibida
		/// </summary>
		public string Mensagem
		{
			get{return lbMsg.Text;}
		}

		/// <summary>
		/// The getter unboxes Tag as an int, so the setter must run first, because the designer
		/// gives Tag a string.
		/// </summary>
		public int NumeroMensagemLog
		{
			get{return (int)lbMsg.Tag;}
			set{lbMsg.Tag = value;}
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing) 
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.lbMsg = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// lbMsg
			// 
			this.lbMsg.Dock = System.Windows.Forms.DockStyle.Right;
			this.lbMsg.Location = new System.Drawing.Point(83, 0);
			this.lbMsg.Name = "lbMsg";
			this.lbMsg.Size = new System.Drawing.Size(195, 88);
			this.lbMsg.TabIndex = 0;
			this.lbMsg.Tag = "24001";
			this.lbMsg.Text = "O MCA acaba de informar alguma ocorrência. Clique para verificar o que aconteceu." +
				"XX";
            this.lbMsg.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lbMsg.Click += new System.EventHandler(this.CliqueUsuario);
			// 
			// pictureBox1
			// 
			this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Left;
			this.pictureBox1.ErrorImage = global::Alnolor.Componentes.Properties.Resources.atenção;
			this.pictureBox1.Image = global::Alnolor.Componentes.Properties.Resources.atenção;
			this.pictureBox1.Location = new System.Drawing.Point(0, 0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(78, 88);
			this.pictureBox1.TabIndex = 1;
			this.pictureBox1.TabStop = false;
			this.pictureBox1.Click += new System.EventHandler(this.CliqueUsuario);
			// 
			// FrmNovoLog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(278, 88);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.lbMsg);
			this.ForeColor = System.Drawing.Color.Black;
			this.Name = "FrmNovoLog";
			this.Tag = "24000";
			this.Text = "Notificação Guardian PlusXX";
			this.Load += new System.EventHandler(this.FrmNovoLog_Load);
			this.Click += new System.EventHandler(this.CliqueUsuario);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
