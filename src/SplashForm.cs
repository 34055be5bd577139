using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace soros_hiba
{
	/// <summary>
	/// Splash window shown while Form1 loads.
	/// </summary>
	public class SplashForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label cim;
		private bool festve=false;

		public SplashForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Form1 keeps its thread busy while the splash is up, so Show lets the splash take its
		/// messages until it has painted, for half a second at most.
		/// </summary>
		public new void Show()
		{
			base.Show();
			for(int i=0;i<50 && !festve;i++)
			{
				Application.DoEvents();
				Refresh();
				Thread.Sleep(10);
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			festve=true;
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.cim = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// cim
			// 
			this.cim.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cim.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold);
			this.cim.Name = "cim";
			this.cim.Text = "Servo configurator";
			this.cim.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// SplashForm
			// 
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(360, 140);
			this.Controls.Add(this.cim);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "SplashForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Servo configurator";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
