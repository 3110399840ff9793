using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Alnolor.Componentes
{
	/// <summary>
	/// Base form for corner pop-ups. One timer drives it: it fades in, stays visible for a count of
	/// ticks, fades out and then hides itself.
	/// </summary>
	public class Notificacao : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Timer timerAnimate;
		private EstadoInterface estado = EstadoInterface.Aparecendo;
		private int contadorApresentando = 0;
		private System.ComponentModel.IContainer components = null;

		private enum EstadoInterface 
		{
			Aparecendo = 0,
			Apresentando = 1,
			Encerrando = 2
		}

		/// <summary>
		/// Construtor padrão
		/// </summary>
		public Notificacao()
		{
			InitializeComponent();
		}

		private void Notificacao_Load(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Método para notificar o usuário
		/// </summary>
		public void Notifica()
		{
			// A call made while the animation is running is ignored, so repeated notifications
			// neither restart nor stack the fade.
			if (!timerAnimate.Enabled)
			{

				int larguraDesktop = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width;
				int alturaDesktop = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height;

				// The form sits flush against the bottom-right corner of the primary screen's
				// working area, which leaves out the taskbar. StartPosition is Manual, so these
				// values are kept.
				this.Left = larguraDesktop - this.Width;
				this.Top = alturaDesktop - this.Height;

				Opacity = 0;                
				Show();

				estado = EstadoInterface.Aparecendo;
				timerAnimate.Enabled = true;
			}
		}

		private void Notificacao_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
		}

		private void timerAnimate_Tick(object sender, System.EventArgs e)
		{
			switch (estado)
			{
				case EstadoInterface.Aparecendo:
					if (Opacity < 1)
						Opacity += 0.1;
					else
					{
						estado = EstadoInterface.Apresentando;
						contadorApresentando = 0;
					}
					break;

				case EstadoInterface.Apresentando:
					// Fade steps are 0.1, so fading in takes about ten ticks. The form then stays
					// for eleven more ticks; at 200 ms that is about 2.2 s.
					contadorApresentando++;
					if(contadorApresentando > 10)
						estado = EstadoInterface.Encerrando;
					break;

				case EstadoInterface.Encerrando:
					if (Opacity > 0)
						Opacity -= 0.1;
					else  
					{
						// The timer stops before Hide so that no further tick runs against a
						// hidden form; the form is kept so that it can be shown again.
						timerAnimate.Enabled = false;
						Hide();
					}
					break;
			}
		}

		/// <summary>
		/// Intervalo em milliseconds entre os ciclos da notificacao
		/// </summary>
		public int Intervalo
		{
			get{return timerAnimate.Interval;}
			set {timerAnimate.Interval= value;}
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
			this.components = new System.ComponentModel.Container();
			this.timerAnimate = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// timerAnimate
			// 
			this.timerAnimate.Tick += new System.EventHandler(this.timerAnimate_Tick);
			// 
			// Notificacao
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(290, 155);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Notificacao";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Notificacao";
			this.Load += new System.EventHandler(this.Notificacao_Load);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Notificacao_FormClosing);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
