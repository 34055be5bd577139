/*
 * Shows five integer tuning results in a fixed dialog and records a two-way choice. The caller
 * fills the public fields before showing the dialog. Load turns them into the values label, and
 * each button stores its answer and closes the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace soros_hiba
{
	/// <summary>
	/// Shows the settings computed by the automatic tuning and asks whether they are saved to the
	/// EEPROM. eeprom tells the answer after ShowDialog.
	/// </summary>
	public class SettingsSavePrompt : System.Windows.Forms.Form
	{
		public int ProportionalGain,DerivativeGain,IntegralLimit,DerivativeTime,IntegralTime;
		public bool eeprom=false;

		public System.Windows.Forms.Label label2;
		public System.Windows.Forms.Button epromba;
		public System.Windows.Forms.Button nemepromba;
		private System.Windows.Forms.Label ertekek;

		public SettingsSavePrompt()
		{
			InitializeComponent();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.ertekek = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.epromba = new System.Windows.Forms.Button();
			this.nemepromba = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// ertekek
			// 
			this.ertekek.Location = new System.Drawing.Point(16, 12);
			this.ertekek.Name = "ertekek";
			this.ertekek.Size = new System.Drawing.Size(260, 90);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 108);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(260, 32);
			// 
			// epromba
			// 
			this.epromba.Location = new System.Drawing.Point(40, 148);
			this.epromba.Name = "epromba";
			this.epromba.Size = new System.Drawing.Size(90, 26);
			this.epromba.Click += new System.EventHandler(this.epromba_Click);
			// 
			// nemepromba
			// 
			this.nemepromba.Location = new System.Drawing.Point(160, 148);
			this.nemepromba.Name = "nemepromba";
			this.nemepromba.Size = new System.Drawing.Size(90, 26);
			this.nemepromba.Click += new System.EventHandler(this.nemepromba_Click);
			// 
			// SettingsSavePrompt
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 188);
			this.Controls.Add(this.ertekek);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.epromba);
			this.Controls.Add(this.nemepromba);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SettingsSavePrompt";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Servo configurator";
			this.Load += new System.EventHandler(this.betolt);
			this.ResumeLayout(false);

		}
		#endregion

		private void betolt(object sender, System.EventArgs e)
		{
			// The text is built at Load, not in the constructor, so fields assigned after
			// construction still appear. Closing by the title bar leaves eeprom at whatever value
			// it already held, which is false by default.
			ertekek.Text="Ap = "+ProportionalGain+"\nAd = "+DerivativeGain+"\nIl = "+IntegralLimit
				+"\nTd = "+DerivativeTime+"\nTi = "+IntegralTime;
		}

		private void epromba_Click(object sender, System.EventArgs e)
		{
			eeprom=true;
			Close();
		}

		private void nemepromba_Click(object sender, System.EventArgs e)
		{
			eeprom=false;
			Close();
		}
	}
}
