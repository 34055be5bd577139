/*
 * A Windows Forms tool that drives a servo or stepper controller over a serial port through the
 * MSComm ActiveX control com1. It finds the ports that open and reads a controller's settings into
 * one of two panels. It sends settings as frames of single bytes, runs an automatic gain search on
 * a worker thread, and plots incoming bytes as a signed curve. The methods share com1, the last
 * read buffer bt, the chosen port portvv (-1 until one is picked) and the flags fut and megszakit.
 * Texts come from lang.ini, which LoadLanguage reads before the ports are probed, and reading,
 * tuning and plotting all need a port to be chosen first.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Org.Mentalis.Files;
using MSCommLib;
using System.Text;
using System.Threading;
using System.Diagnostics;
namespace soros_hiba
{
	/// <summary>
	/// Summary description for Form1.
	/// </summary>

	public class Form1 : System.Windows.Forms.Form
	{
		/// <summary>
		/// LoadLanguage fills these from the section named by deflang. doc is the folder under the
		/// startup path where the help files are looked for.
		/// </summary>
		string doc,yesi,noi,dosave,selectedport,deflang;
		/// <summary>
		/// Kept after loading so that nyelvchanged can write the chosen language back into the same
		/// file.
		/// </summary>
		Org.Mentalis.Files.IniReader mylang;
		string nocommsel,dataloaded,openconn,noresponse;
		/// <summary>
		/// portvv holds the port number picked in valasztport and stays -1 until one is picked.
		/// melik is set to 4, 5 or 6 by the view handlers.
		/// </summary>
		int portvv=-1,melik=4;
		bool tickk=false;
		int stepb=1,dirb=2;
		/// <summary>
		/// A copy of portvv taken when the plot tab opens. olvas2 waits while it is still -1.
		/// </summary>
		short porti=-1;
		/// <summary>
		/// Result of the port probe: 5 where a port opened and -1 otherwise. Only indices 0 to 15
		/// are probed.
		/// </summary>
		int[] portok=new int[20];
		int darab=0;
		Win32.HiPerfTimer id=new Win32.HiPerfTimer();
		Win32.HiPerfTimer peri=new Win32.HiPerfTimer();
		Win32.HiPerfTimer tim=new Win32.HiPerfTimer();
		/// <summary>
		/// Measures how long the splash form has been shown in Form1_Load.
		/// </summary>
		Win32.HiPerfTimer timr=new Win32.HiPerfTimer();
		int[] er=new int[100000];
		/// <summary>
		/// Set to true when tab 3 opens and checked on each pass of the plot loop in olvas2.
		/// Leaving that tab or closing the form clears it.
		/// </summary>
		bool fut=true;
		/// <summary>
		/// Set to the port that ReadDeviceSettings opened.
		/// </summary>
		short amivanport=2;
		/// <summary>
		/// The most recent buffer read from com1.Input. hajt, hibak_listaz, lengeserzekelo,
		/// ReadDeviceSettings and olvas2 all read and overwrite it.
		/// </summary>
		byte[] bt;

		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.Button stopbeall;
		private System.Windows.Forms.Button beall_kezd;
		private System.Windows.Forms.TextBox apb;
		private AxMSCommLib.AxMSComm com1;
		private System.Windows.Forms.ListBox com2;
		private System.Windows.Forms.ComboBox comok;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage4;
		private System.Windows.Forms.CheckBox chb1;
		private System.Windows.Forms.ListBox hibak;
		private System.Windows.Forms.TextBox Pu;
		private System.Windows.Forms.ListBox listBox1;
		private System.Windows.Forms.CheckBox eeprom;
		private System.Windows.Forms.TextBox ad;
		private System.Windows.Forms.TextBox ai;
		private System.Windows.Forms.TextBox alap;
		private System.Windows.Forms.Label LABEL2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox pf;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Button kezi_letolt;
		private System.Windows.Forms.TextBox ap;
		private System.Windows.Forms.TabPage tabPage3;
		private System.Windows.Forms.RadioButton radioButton3;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.RadioButton e2x;
		private System.Windows.Forms.GroupBox groupBox5;
		private System.Windows.Forms.RadioButton e4x;
		private System.Windows.Forms.NumericUpDown aram;
		private System.Windows.Forms.NumericUpDown aramall;
		private System.Windows.Forms.Button letoltl;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.GroupBox groupBox6;
		private System.Windows.Forms.RadioButton ms2;
		private System.Windows.Forms.RadioButton ms1;
		private System.Windows.Forms.RadioButton ms3;
		private System.Windows.Forms.RadioButton ms4;
		private System.Windows.Forms.CheckBox leeprom;
		private System.Windows.Forms.GroupBox s_panel;
		private System.Windows.Forms.GroupBox l_panel;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.NumericUpDown interv;
		private System.Windows.Forms.ProgressBar pluszhiba;
		private System.Windows.Forms.Label pluszsz;
		private System.Windows.Forms.ProgressBar minuszhiba;
		private System.Windows.Forms.Label minuszsz;
		private System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.ComboBox valasztport;
		private System.Windows.Forms.Label valasz;
		private System.Windows.Forms.Label kiv_port;
		private System.Windows.Forms.PictureBox dxBox2;
		private System.Windows.Forms.TabPage tabPage5;
		private System.Windows.Forms.RichTextBox rtf;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.RadioButton e4;
		private System.Windows.Forms.RadioButton e2;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Button softb;
		private System.Windows.Forms.Button hardb;
		private System.Windows.Forms.Button drvinst;
		private System.Windows.Forms.PictureBox loadbox;
		private System.Windows.Forms.ComboBox nyelvem;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.NumericUpDown pwmlimit;
		private System.Windows.Forms.NumericUpDown pwmlima;
		private System.Windows.Forms.Label label21;
		private System.ComponentModel.IContainer components;

		public Form1()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Form1));
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.nyelvem = new System.Windows.Forms.ComboBox();
			this.label17 = new System.Windows.Forms.Label();
			this.label16 = new System.Windows.Forms.Label();
			this.valasztport = new System.Windows.Forms.ComboBox();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.loadbox = new System.Windows.Forms.PictureBox();
			this.kiv_port = new System.Windows.Forms.Label();
			this.Pu = new System.Windows.Forms.TextBox();
			this.hibak = new System.Windows.Forms.ListBox();
			this.stopbeall = new System.Windows.Forms.Button();
			this.beall_kezd = new System.Windows.Forms.Button();
			this.apb = new System.Windows.Forms.TextBox();
			this.com1 = new AxMSCommLib.AxMSComm();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.e4 = new System.Windows.Forms.RadioButton();
			this.e2 = new System.Windows.Forms.RadioButton();
			this.com2 = new System.Windows.Forms.ListBox();
			this.comok = new System.Windows.Forms.ComboBox();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.valasz = new System.Windows.Forms.Label();
			this.l_panel = new System.Windows.Forms.GroupBox();
			this.groupBox6 = new System.Windows.Forms.GroupBox();
			this.ms4 = new System.Windows.Forms.RadioButton();
			this.ms3 = new System.Windows.Forms.RadioButton();
			this.ms2 = new System.Windows.Forms.RadioButton();
			this.ms1 = new System.Windows.Forms.RadioButton();
			this.label9 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.aramall = new System.Windows.Forms.NumericUpDown();
			this.aram = new System.Windows.Forms.NumericUpDown();
			this.leeprom = new System.Windows.Forms.CheckBox();
			this.letoltl = new System.Windows.Forms.Button();
			this.s_panel = new System.Windows.Forms.GroupBox();
			this.label19 = new System.Windows.Forms.Label();
			this.label18 = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.LABEL2 = new System.Windows.Forms.Label();
			this.ap = new System.Windows.Forms.TextBox();
			this.ad = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.pf = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.ai = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.alap = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.e4x = new System.Windows.Forms.RadioButton();
			this.e2x = new System.Windows.Forms.RadioButton();
			this.eeprom = new System.Windows.Forms.CheckBox();
			this.kezi_letolt = new System.Windows.Forms.Button();
			this.interv = new System.Windows.Forms.NumericUpDown();
			this.listBox1 = new System.Windows.Forms.ListBox();
			this.tabPage4 = new System.Windows.Forms.TabPage();
			this.label13 = new System.Windows.Forms.Label();
			this.minuszsz = new System.Windows.Forms.Label();
			this.minuszhiba = new System.Windows.Forms.ProgressBar();
			this.pluszsz = new System.Windows.Forms.Label();
			this.pluszhiba = new System.Windows.Forms.ProgressBar();
			this.chb1 = new System.Windows.Forms.CheckBox();
			this.dxBox2 = new System.Windows.Forms.PictureBox();
			this.tabPage5 = new System.Windows.Forms.TabPage();
			this.drvinst = new System.Windows.Forms.Button();
			this.hardb = new System.Windows.Forms.Button();
			this.softb = new System.Windows.Forms.Button();
			this.rtf = new System.Windows.Forms.RichTextBox();
			this.radioButton3 = new System.Windows.Forms.RadioButton();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.label20 = new System.Windows.Forms.Label();
			this.pwmlimit = new System.Windows.Forms.NumericUpDown();
			this.pwmlima = new System.Windows.Forms.NumericUpDown();
			this.label21 = new System.Windows.Forms.Label();
			this.tabPage1.SuspendLayout();
			this.tabPage2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.com1)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.tabPage3.SuspendLayout();
			this.l_panel.SuspendLayout();
			this.groupBox6.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.aramall)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.aram)).BeginInit();
			this.s_panel.SuspendLayout();
			this.groupBox5.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.interv)).BeginInit();
			this.tabPage4.SuspendLayout();
			this.tabPage5.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pwmlimit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pwmlima)).BeginInit();
			this.SuspendLayout();
			// 
			// tabPage1
			// 
			this.tabPage1.BackColor = System.Drawing.Color.LightSteelBlue;
			this.tabPage1.Controls.Add(this.nyelvem);
			this.tabPage1.Controls.Add(this.label17);
			this.tabPage1.Controls.Add(this.label16);
			this.tabPage1.Controls.Add(this.valasztport);
			this.tabPage1.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.tabPage1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.tabPage1.Location = new System.Drawing.Point(4, 25);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Size = new System.Drawing.Size(1120, 579);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = " Portbeállítások";
			this.tabPage1.Click += new System.EventHandler(this.tabPage1_Click);
			// 
			// nyelvem
			// 
			this.nyelvem.Location = new System.Drawing.Point(248, 240);
			this.nyelvem.Name = "nyelvem";
			this.nyelvem.Size = new System.Drawing.Size(296, 24);
			this.nyelvem.TabIndex = 66;
			this.nyelvem.Text = "Select language/nyelv";
			this.nyelvem.SelectedIndexChanged += new System.EventHandler(this.nyelvchanged);
			// 
			// label17
			// 
			this.label17.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.label17.Location = new System.Drawing.Point(200, 72);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(48, 24);
			this.label17.TabIndex = 64;
			this.label17.Text = "COM:";
			// 
			// label16
			// 
			this.label16.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.label16.Location = new System.Drawing.Point(200, 32);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(536, 24);
			this.label16.TabIndex = 63;
			this.label16.Text = "Soros port, ahová az eszközt csatlakoztatta:";
			// 
			// valasztport
			// 
			this.valasztport.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.valasztport.ItemHeight = 16;
			this.valasztport.Location = new System.Drawing.Point(248, 72);
			this.valasztport.Name = "valasztport";
			this.valasztport.Size = new System.Drawing.Size(296, 24);
			this.valasztport.TabIndex = 62;
			this.valasztport.Text = "válasszon portot";
			this.valasztport.SelectedValueChanged += new System.EventHandler(this.com_megvaltozott);
			// 
			// tabPage2
			// 
			this.tabPage2.BackColor = System.Drawing.Color.LightSteelBlue;
			this.tabPage2.Controls.Add(this.pwmlima);
			this.tabPage2.Controls.Add(this.label21);
			this.tabPage2.Controls.Add(this.loadbox);
			this.tabPage2.Controls.Add(this.kiv_port);
			this.tabPage2.Controls.Add(this.Pu);
			this.tabPage2.Controls.Add(this.hibak);
			this.tabPage2.Controls.Add(this.stopbeall);
			this.tabPage2.Controls.Add(this.beall_kezd);
			this.tabPage2.Controls.Add(this.apb);
			this.tabPage2.Controls.Add(this.com1);
			this.tabPage2.Controls.Add(this.label1);
			this.tabPage2.Controls.Add(this.groupBox1);
			this.tabPage2.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.tabPage2.Location = new System.Drawing.Point(4, 25);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Size = new System.Drawing.Size(1120, 579);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "Automata hangolás";
			this.tabPage2.Click += new System.EventHandler(this.tabPage2_Click);
			// 
			// loadbox
			// 
			this.loadbox.Image = ((System.Drawing.Image)(resources.GetObject("loadbox.Image")));
			this.loadbox.Location = new System.Drawing.Point(48, 80);
			this.loadbox.Name = "loadbox";
			this.loadbox.Size = new System.Drawing.Size(464, 24);
			this.loadbox.TabIndex = 63;
			this.loadbox.TabStop = false;
			// 
			// kiv_port
			// 
			this.kiv_port.Location = new System.Drawing.Point(216, 128);
			this.kiv_port.Name = "kiv_port";
			this.kiv_port.Size = new System.Drawing.Size(216, 24);
			this.kiv_port.TabIndex = 59;
			// 
			// Pu
			// 
			this.Pu.Location = new System.Drawing.Point(120, 128);
			this.Pu.Name = "Pu";
			this.Pu.Size = new System.Drawing.Size(72, 23);
			this.Pu.TabIndex = 58;
			this.Pu.Text = "Pu=";
			// 
			// hibak
			// 
			this.hibak.ItemHeight = 16;
			this.hibak.Location = new System.Drawing.Point(40, 160);
			this.hibak.Name = "hibak";
			this.hibak.Size = new System.Drawing.Size(392, 20);
			this.hibak.TabIndex = 57;
			// 
			// stopbeall
			// 
			this.stopbeall.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.stopbeall.ForeColor = System.Drawing.Color.Red;
			this.stopbeall.Location = new System.Drawing.Point(296, 8);
			this.stopbeall.Name = "stopbeall";
			this.stopbeall.Size = new System.Drawing.Size(216, 64);
			this.stopbeall.TabIndex = 55;
			this.stopbeall.Text = "STOP";
			this.stopbeall.Click += new System.EventHandler(this.button1_Click_1);
			// 
			// beall_kezd
			// 
			this.beall_kezd.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.beall_kezd.ForeColor = System.Drawing.Color.Red;
			this.beall_kezd.Location = new System.Drawing.Point(48, 8);
			this.beall_kezd.Name = "beall_kezd";
			this.beall_kezd.Size = new System.Drawing.Size(216, 64);
			this.beall_kezd.TabIndex = 44;
			this.beall_kezd.Text = "Beállítás kezdése";
			this.beall_kezd.Click += new System.EventHandler(this.button12_Click);
			// 
			// apb
			// 
			this.apb.Location = new System.Drawing.Point(40, 128);
			this.apb.Name = "apb";
			this.apb.Size = new System.Drawing.Size(64, 23);
			this.apb.TabIndex = 47;
			this.apb.Text = "ap=0";
			// 
			// com1
			// 
			this.com1.ContainingControl = this;
			this.com1.Enabled = true;
			this.com1.Location = new System.Drawing.Point(688, 24);
			this.com1.Name = "com1";
			this.com1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("com1.OcxState")));
			this.com1.Size = new System.Drawing.Size(38, 38);
			this.com1.TabIndex = 0;
			this.com1.OnComm += new System.EventHandler(this.oncomm);
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.label1.Location = new System.Drawing.Point(480, 392);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(160, 24);
			this.label1.TabIndex = 60;
			this.label1.Text = "Encoder felbontás";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.e4);
			this.groupBox1.Controls.Add(this.e2);
			this.groupBox1.Location = new System.Drawing.Point(648, 376);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(104, 48);
			this.groupBox1.TabIndex = 61;
			this.groupBox1.TabStop = false;
			// 
			// e4
			// 
			this.e4.Location = new System.Drawing.Point(48, 16);
			this.e4.Name = "e4";
			this.e4.Size = new System.Drawing.Size(48, 24);
			this.e4.TabIndex = 43;
			this.e4.Text = "4X";
			// 
			// e2
			// 
			this.e2.Checked = true;
			this.e2.Location = new System.Drawing.Point(8, 16);
			this.e2.Name = "e2";
			this.e2.Size = new System.Drawing.Size(48, 24);
			this.e2.TabIndex = 42;
			this.e2.TabStop = true;
			this.e2.Text = "2X";
			// 
			// com2
			// 
			this.com2.Location = new System.Drawing.Point(72, 128);
			this.com2.Name = "com2";
			this.com2.Size = new System.Drawing.Size(176, 56);
			this.com2.TabIndex = 2;
			// 
			// comok
			// 
			this.comok.ItemHeight = 13;
			this.comok.Location = new System.Drawing.Point(0, 8);
			this.comok.Name = "comok";
			this.comok.Size = new System.Drawing.Size(168, 21);
			this.comok.TabIndex = 1;
			this.comok.Text = "comboBox1";
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Controls.Add(this.tabPage2);
			this.tabControl1.Controls.Add(this.tabPage3);
			this.tabControl1.Controls.Add(this.tabPage4);
			this.tabControl1.Controls.Add(this.tabPage5);
			this.tabControl1.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.tabControl1.ItemSize = new System.Drawing.Size(109, 21);
			this.tabControl1.Location = new System.Drawing.Point(-8, 0);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(1128, 608);
			this.tabControl1.TabIndex = 59;
			this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tab_altoz);
			// 
			// tabPage3
			// 
			this.tabPage3.BackColor = System.Drawing.Color.LightSteelBlue;
			this.tabPage3.Controls.Add(this.valasz);
			this.tabPage3.Controls.Add(this.l_panel);
			this.tabPage3.Controls.Add(this.s_panel);
			this.tabPage3.Controls.Add(this.listBox1);
			this.tabPage3.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.tabPage3.Location = new System.Drawing.Point(4, 25);
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Size = new System.Drawing.Size(1120, 579);
			this.tabPage3.TabIndex = 2;
			this.tabPage3.Text = "Kézi hangolás";
			this.tabPage3.Click += new System.EventHandler(this.tabPage3_Click);
			this.tabPage3.Paint += new System.Windows.Forms.PaintEventHandler(this.kezi_paint);
			// 
			// valasz
			// 
			this.valasz.Location = new System.Drawing.Point(8, 408);
			this.valasz.Name = "valasz";
			this.valasz.Size = new System.Drawing.Size(544, 32);
			this.valasz.TabIndex = 53;
			// 
			// l_panel
			// 
			this.l_panel.Controls.Add(this.groupBox6);
			this.l_panel.Controls.Add(this.label9);
			this.l_panel.Controls.Add(this.label8);
			this.l_panel.Controls.Add(this.aramall);
			this.l_panel.Controls.Add(this.aram);
			this.l_panel.Controls.Add(this.leeprom);
			this.l_panel.Controls.Add(this.letoltl);
			this.l_panel.Location = new System.Drawing.Point(368, 16);
			this.l_panel.Name = "l_panel";
			this.l_panel.Size = new System.Drawing.Size(272, 384);
			this.l_panel.TabIndex = 52;
			this.l_panel.TabStop = false;
			this.l_panel.Text = "Léptetőmotor-vezérlő beállítás";
			// 
			// groupBox6
			// 
			this.groupBox6.Controls.Add(this.ms4);
			this.groupBox6.Controls.Add(this.ms3);
			this.groupBox6.Controls.Add(this.ms2);
			this.groupBox6.Controls.Add(this.ms1);
			this.groupBox6.Location = new System.Drawing.Point(16, 96);
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.Size = new System.Drawing.Size(152, 152);
			this.groupBox6.TabIndex = 44;
			this.groupBox6.TabStop = false;
			// 
			// ms4
			// 
			this.ms4.Location = new System.Drawing.Point(8, 88);
			this.ms4.Name = "ms4";
			this.ms4.Size = new System.Drawing.Size(136, 24);
			this.ms4.TabIndex = 45;
			this.ms4.Text = "1/16 microstep";
			// 
			// ms3
			// 
			this.ms3.Location = new System.Drawing.Point(8, 64);
			this.ms3.Name = "ms3";
			this.ms3.Size = new System.Drawing.Size(136, 24);
			this.ms3.TabIndex = 44;
			this.ms3.Text = "1/4 microstep";
			// 
			// ms2
			// 
			this.ms2.Location = new System.Drawing.Point(8, 40);
			this.ms2.Name = "ms2";
			this.ms2.Size = new System.Drawing.Size(136, 24);
			this.ms2.TabIndex = 43;
			this.ms2.Text = "Fél";
			// 
			// ms1
			// 
			this.ms1.Checked = true;
			this.ms1.Location = new System.Drawing.Point(8, 16);
			this.ms1.Name = "ms1";
			this.ms1.Size = new System.Drawing.Size(136, 24);
			this.ms1.TabIndex = 42;
			this.ms1.TabStop = true;
			this.ms1.Text = "Egész";
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(16, 64);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(128, 23);
			this.label9.TabIndex = 49;
			this.label9.Text = "Pihentető áram";
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(16, 32);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(128, 23);
			this.label8.TabIndex = 48;
			this.label8.Text = "Belépési áram";
			// 
			// aramall
			// 
			this.aramall.Location = new System.Drawing.Point(144, 64);
			this.aramall.Maximum = new System.Decimal(new int[] {
																	64,
																	0,
																	0,
																	0});
			this.aramall.Name = "aramall";
			this.aramall.Size = new System.Drawing.Size(56, 23);
			this.aramall.TabIndex = 47;
			// 
			// aram
			// 
			this.aram.Location = new System.Drawing.Point(144, 32);
			this.aram.Maximum = new System.Decimal(new int[] {
																 64,
																 0,
																 0,
																 0});
			this.aram.Name = "aram";
			this.aram.Size = new System.Drawing.Size(56, 23);
			this.aram.TabIndex = 46;
			// 
			// leeprom
			// 
			this.leeprom.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.leeprom.Location = new System.Drawing.Point(16, 288);
			this.leeprom.Name = "leeprom";
			this.leeprom.Size = new System.Drawing.Size(240, 32);
			this.leeprom.TabIndex = 50;
			this.leeprom.Text = "EEPROMBA MENTÉS";
			// 
			// letoltl
			// 
			this.letoltl.Location = new System.Drawing.Point(16, 328);
			this.letoltl.Name = "letoltl";
			this.letoltl.Size = new System.Drawing.Size(240, 48);
			this.letoltl.TabIndex = 45;
			this.letoltl.Text = "LETÖLTÉS";
			this.letoltl.Click += new System.EventHandler(this.button1_Click_3);
			// 
			// s_panel
			// 
			this.s_panel.Controls.Add(this.pwmlimit);
			this.s_panel.Controls.Add(this.label20);
			this.s_panel.Controls.Add(this.label19);
			this.s_panel.Controls.Add(this.label18);
			this.s_panel.Controls.Add(this.label15);
			this.s_panel.Controls.Add(this.label14);
			this.s_panel.Controls.Add(this.label12);
			this.s_panel.Controls.Add(this.label11);
			this.s_panel.Controls.Add(this.label10);
			this.s_panel.Controls.Add(this.LABEL2);
			this.s_panel.Controls.Add(this.ap);
			this.s_panel.Controls.Add(this.ad);
			this.s_panel.Controls.Add(this.label4);
			this.s_panel.Controls.Add(this.label6);
			this.s_panel.Controls.Add(this.pf);
			this.s_panel.Controls.Add(this.label3);
			this.s_panel.Controls.Add(this.ai);
			this.s_panel.Controls.Add(this.label5);
			this.s_panel.Controls.Add(this.alap);
			this.s_panel.Controls.Add(this.label7);
			this.s_panel.Controls.Add(this.groupBox5);
			this.s_panel.Controls.Add(this.eeprom);
			this.s_panel.Controls.Add(this.kezi_letolt);
			this.s_panel.Controls.Add(this.interv);
			this.s_panel.Location = new System.Drawing.Point(8, 16);
			this.s_panel.Name = "s_panel";
			this.s_panel.Size = new System.Drawing.Size(352, 384);
			this.s_panel.TabIndex = 51;
			this.s_panel.TabStop = false;
			this.s_panel.Text = "Szervóvezérlő beállítás";
			// 
			// label19
			// 
			this.label19.Location = new System.Drawing.Point(264, 88);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(80, 23);
			this.label19.TabIndex = 57;
			this.label19.Text = "[*60usec]";
			// 
			// label18
			// 
			this.label18.Location = new System.Drawing.Point(264, 152);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(80, 23);
			this.label18.TabIndex = 56;
			this.label18.Text = "[*60usec]";
			// 
			// label15
			// 
			this.label15.Location = new System.Drawing.Point(264, 120);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(32, 23);
			this.label15.TabIndex = 55;
			this.label15.Text = "[1]";
			// 
			// label14
			// 
			this.label14.Location = new System.Drawing.Point(264, 56);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(32, 23);
			this.label14.TabIndex = 54;
			this.label14.Text = "[1]";
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(264, 24);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(32, 23);
			this.label12.TabIndex = 53;
			this.label12.Text = "[1]";
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(264, 224);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(80, 23);
			this.label11.TabIndex = 52;
			this.label11.Text = "[lépés]";
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(8, 224);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(200, 23);
			this.label10.TabIndex = 44;
			this.label10.Text = "Túlcsordulás intervalluma +-";
			// 
			// LABEL2
			// 
			this.LABEL2.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.LABEL2.Location = new System.Drawing.Point(8, 24);
			this.LABEL2.Name = "LABEL2";
			this.LABEL2.Size = new System.Drawing.Size(136, 24);
			this.LABEL2.TabIndex = 19;
			this.LABEL2.Text = "Arányos-tag";
			this.LABEL2.Click += new System.EventHandler(this.LABEL2_Click);
			// 
			// ap
			// 
			this.ap.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.ap.Location = new System.Drawing.Point(144, 24);
			this.ap.Name = "ap";
			this.ap.Size = new System.Drawing.Size(112, 23);
			this.ap.TabIndex = 15;
			this.ap.Text = "-";
			this.ap.TextChanged += new System.EventHandler(this.ap_TextChanged);
			// 
			// ad
			// 
			this.ad.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.ad.Location = new System.Drawing.Point(144, 56);
			this.ad.Name = "ad";
			this.ad.Size = new System.Drawing.Size(112, 23);
			this.ad.TabIndex = 16;
			this.ad.Text = "-";
			this.ad.TextChanged += new System.EventHandler(this.ad_TextChanged);
			// 
			// label4
			// 
			this.label4.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.label4.Location = new System.Drawing.Point(8, 56);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(136, 24);
			this.label4.TabIndex = 21;
			this.label4.Text = "Differenciál-tag";
			this.label4.Click += new System.EventHandler(this.label4_Click);
			// 
			// label6
			// 
			this.label6.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.label6.Location = new System.Drawing.Point(8, 88);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(136, 24);
			this.label6.TabIndex = 30;
			this.label6.Text = "Differenciálási idő";
			// 
			// pf
			// 
			this.pf.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.pf.Location = new System.Drawing.Point(144, 88);
			this.pf.Name = "pf";
			this.pf.Size = new System.Drawing.Size(112, 23);
			this.pf.TabIndex = 26;
			this.pf.Text = "-";
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.label3.Location = new System.Drawing.Point(8, 120);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(136, 24);
			this.label3.TabIndex = 20;
			this.label3.Text = "Integrál korlát";
			// 
			// ai
			// 
			this.ai.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.ai.Location = new System.Drawing.Point(144, 120);
			this.ai.Name = "ai";
			this.ai.Size = new System.Drawing.Size(112, 23);
			this.ai.TabIndex = 17;
			this.ai.Text = "-";
			this.ai.TextChanged += new System.EventHandler(this.ai_TextChanged);
			// 
			// label5
			// 
			this.label5.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.label5.Location = new System.Drawing.Point(8, 152);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(136, 24);
			this.label5.TabIndex = 22;
			this.label5.Text = "Integrálási idő";
			// 
			// alap
			// 
			this.alap.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.alap.Location = new System.Drawing.Point(144, 152);
			this.alap.Name = "alap";
			this.alap.Size = new System.Drawing.Size(112, 23);
			this.alap.TabIndex = 18;
			this.alap.Text = "-";
			this.alap.TextChanged += new System.EventHandler(this.alap_TextChanged);
			// 
			// label7
			// 
			this.label7.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.label7.Location = new System.Drawing.Point(8, 192);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(136, 24);
			this.label7.TabIndex = 41;
			this.label7.Text = "Encoder felbontás";
			// 
			// groupBox5
			// 
			this.groupBox5.Controls.Add(this.e4x);
			this.groupBox5.Controls.Add(this.e2x);
			this.groupBox5.Location = new System.Drawing.Point(160, 176);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(104, 48);
			this.groupBox5.TabIndex = 43;
			this.groupBox5.TabStop = false;
			// 
			// e4x
			// 
			this.e4x.Location = new System.Drawing.Point(48, 16);
			this.e4x.Name = "e4x";
			this.e4x.Size = new System.Drawing.Size(48, 24);
			this.e4x.TabIndex = 43;
			this.e4x.Text = "4X";
			// 
			// e2x
			// 
			this.e2x.Checked = true;
			this.e2x.Location = new System.Drawing.Point(8, 16);
			this.e2x.Name = "e2x";
			this.e2x.Size = new System.Drawing.Size(48, 24);
			this.e2x.TabIndex = 42;
			this.e2x.TabStop = true;
			this.e2x.Text = "2X";
			// 
			// eeprom
			// 
			this.eeprom.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.eeprom.Location = new System.Drawing.Point(8, 288);
			this.eeprom.Name = "eeprom";
			this.eeprom.Size = new System.Drawing.Size(296, 32);
			this.eeprom.TabIndex = 36;
			this.eeprom.Text = "EEPROMBA MENTÉS";
			// 
			// kezi_letolt
			// 
			this.kezi_letolt.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.kezi_letolt.Location = new System.Drawing.Point(8, 328);
			this.kezi_letolt.Name = "kezi_letolt";
			this.kezi_letolt.Size = new System.Drawing.Size(272, 48);
			this.kezi_letolt.TabIndex = 14;
			this.kezi_letolt.Text = "LETÖLTÉS";
			this.kezi_letolt.Click += new System.EventHandler(this.button4_Click);
			// 
			// interv
			// 
			this.interv.Location = new System.Drawing.Point(208, 224);
			this.interv.Name = "interv";
			this.interv.Size = new System.Drawing.Size(56, 23);
			this.interv.TabIndex = 51;
			this.interv.Value = new System.Decimal(new int[] {
																 50,
																 0,
																 0,
																 0});
			// 
			// listBox1
			// 
			this.listBox1.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.listBox1.ItemHeight = 16;
			this.listBox1.Location = new System.Drawing.Point(744, 200);
			this.listBox1.Name = "listBox1";
			this.listBox1.Size = new System.Drawing.Size(184, 68);
			this.listBox1.TabIndex = 37;
			this.listBox1.Visible = false;
			// 
			// tabPage4
			// 
			this.tabPage4.BackColor = System.Drawing.Color.LightSteelBlue;
			this.tabPage4.Controls.Add(this.label13);
			this.tabPage4.Controls.Add(this.minuszsz);
			this.tabPage4.Controls.Add(this.minuszhiba);
			this.tabPage4.Controls.Add(this.pluszsz);
			this.tabPage4.Controls.Add(this.pluszhiba);
			this.tabPage4.Controls.Add(this.chb1);
			this.tabPage4.Controls.Add(this.dxBox2);
			this.tabPage4.Location = new System.Drawing.Point(4, 25);
			this.tabPage4.Name = "tabPage4";
			this.tabPage4.Size = new System.Drawing.Size(1120, 579);
			this.tabPage4.TabIndex = 3;
			this.tabPage4.Text = "Error-viewer";
			this.tabPage4.Click += new System.EventHandler(this.tabPage4_Click);
			// 
			// label13
			// 
			this.label13.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.label13.Location = new System.Drawing.Point(712, 24);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(88, 16);
			this.label13.TabIndex = 67;
			// 
			// minuszsz
			// 
			this.minuszsz.Location = new System.Drawing.Point(720, 392);
			this.minuszsz.Name = "minuszsz";
			this.minuszsz.Size = new System.Drawing.Size(80, 24);
			this.minuszsz.TabIndex = 64;
			// 
			// minuszhiba
			// 
			this.minuszhiba.Location = new System.Drawing.Point(8, 392);
			this.minuszhiba.Maximum = 128;
			this.minuszhiba.Name = "minuszhiba";
			this.minuszhiba.Size = new System.Drawing.Size(704, 24);
			this.minuszhiba.Step = 1;
			this.minuszhiba.TabIndex = 63;
			// 
			// pluszsz
			// 
			this.pluszsz.Location = new System.Drawing.Point(720, 416);
			this.pluszsz.Name = "pluszsz";
			this.pluszsz.Size = new System.Drawing.Size(80, 24);
			this.pluszsz.TabIndex = 62;
			// 
			// pluszhiba
			// 
			this.pluszhiba.Location = new System.Drawing.Point(8, 416);
			this.pluszhiba.Maximum = 128;
			this.pluszhiba.Name = "pluszhiba";
			this.pluszhiba.Size = new System.Drawing.Size(704, 24);
			this.pluszhiba.Step = 1;
			this.pluszhiba.TabIndex = 61;
			// 
			// chb1
			// 
			this.chb1.Checked = true;
			this.chb1.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chb1.Location = new System.Drawing.Point(8, 0);
			this.chb1.Name = "chb1";
			this.chb1.Size = new System.Drawing.Size(352, 40);
			this.chb1.TabIndex = 1;
			this.chb1.Text = "Ablak mindig felül";
			this.chb1.CheckStateChanged += new System.EventHandler(this.mindig_felul_pipa);
			// 
			// dxBox2
			// 
			this.dxBox2.Location = new System.Drawing.Point(0, 40);
			this.dxBox2.Name = "dxBox2";
			this.dxBox2.Size = new System.Drawing.Size(1096, 352);
			this.dxBox2.TabIndex = 0;
			this.dxBox2.TabStop = false;
			// 
			// tabPage5
			// 
			this.tabPage5.BackColor = System.Drawing.Color.LightSteelBlue;
			this.tabPage5.Controls.Add(this.drvinst);
			this.tabPage5.Controls.Add(this.hardb);
			this.tabPage5.Controls.Add(this.softb);
			this.tabPage5.Controls.Add(this.rtf);
			this.tabPage5.Location = new System.Drawing.Point(4, 25);
			this.tabPage5.Name = "tabPage5";
			this.tabPage5.Size = new System.Drawing.Size(1120, 579);
			this.tabPage5.TabIndex = 4;
			this.tabPage5.Text = "Help";
			// 
			// drvinst
			// 
			this.drvinst.ForeColor = System.Drawing.Color.Black;
			this.drvinst.Location = new System.Drawing.Point(368, 0);
			this.drvinst.Name = "drvinst";
			this.drvinst.Size = new System.Drawing.Size(144, 24);
			this.drvinst.TabIndex = 3;
			this.drvinst.Text = "USB driver install";
			this.drvinst.Click += new System.EventHandler(this.button1_Click_5);
			// 
			// hardb
			// 
			this.hardb.Location = new System.Drawing.Point(648, 0);
			this.hardb.Name = "hardb";
			this.hardb.Size = new System.Drawing.Size(112, 24);
			this.hardb.TabIndex = 2;
			this.hardb.Text = "Hardware";
			this.hardb.Click += new System.EventHandler(this.button2_Click_2);
			// 
			// softb
			// 
			this.softb.ForeColor = System.Drawing.Color.Red;
			this.softb.Location = new System.Drawing.Point(528, 0);
			this.softb.Name = "softb";
			this.softb.Size = new System.Drawing.Size(112, 24);
			this.softb.TabIndex = 1;
			this.softb.Text = "Software";
			this.softb.Click += new System.EventHandler(this.button1_Click_4);
			// 
			// rtf
			// 
			this.rtf.Location = new System.Drawing.Point(16, 24);
			this.rtf.Name = "rtf";
			this.rtf.Size = new System.Drawing.Size(768, 408);
			this.rtf.TabIndex = 0;
			this.rtf.Text = "A Help fájl nem található!";
			// 
			// radioButton3
			// 
			this.radioButton3.Location = new System.Drawing.Point(0, 0);
			this.radioButton3.Name = "radioButton3";
			this.radioButton3.TabIndex = 0;
			// 
			// label20
			// 
			this.label20.Location = new System.Drawing.Point(8, 256);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(192, 23);
			this.label20.TabIndex = 58;
			this.label20.Text = "PWM limit";
			// 
			// pwmlimit
			// 
			this.pwmlimit.Location = new System.Drawing.Point(208, 256);
			this.pwmlimit.Maximum = new System.Decimal(new int[] {
																	 255,
																	 0,
																	 0,
																	 0});
			this.pwmlimit.Name = "pwmlimit";
			this.pwmlimit.Size = new System.Drawing.Size(56, 23);
			this.pwmlimit.TabIndex = 59;
			this.pwmlimit.Value = new System.Decimal(new int[] {
																   255,
																   0,
																   0,
																   0});
			// 
			// pwmlima
			// 
			this.pwmlima.Location = new System.Drawing.Point(680, 344);
			this.pwmlima.Maximum = new System.Decimal(new int[] {
																	255,
																	0,
																	0,
																	0});
			this.pwmlima.Name = "pwmlima";
			this.pwmlima.Size = new System.Drawing.Size(56, 23);
			this.pwmlima.TabIndex = 65;
			this.pwmlima.Value = new System.Decimal(new int[] {
																  255,
																  0,
																  0,
																  0});
			// 
			// label21
			// 
			this.label21.Location = new System.Drawing.Point(480, 344);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(192, 23);
			this.label21.TabIndex = 64;
			this.label21.Text = "PWM limit";
			// 
			// Form1
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(792, 466);
			this.Controls.Add(this.tabControl1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(800, 500);
			this.MinimumSize = new System.Drawing.Size(800, 500);
			this.Name = "Form1";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Servo configurator";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.closing);
			this.Load += new System.EventHandler(this.Form1_Load);
			this.tabPage1.ResumeLayout(false);
			this.tabPage2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.com1)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.tabControl1.ResumeLayout(false);
			this.tabPage3.ResumeLayout(false);
			this.l_panel.ResumeLayout(false);
			this.groupBox6.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.aramall)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.aram)).EndInit();
			this.s_panel.ResumeLayout(false);
			this.groupBox5.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.interv)).EndInit();
			this.tabPage4.ResumeLayout(false);
			this.tabPage5.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pwmlimit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pwmlima)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			// Application.Run blocks until the form closes. The STAThread attribute above Main is
			// needed to host the ActiveX com1 control.
			Application.Run(new Form1());
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
			// Clearing fut makes the olvas2 loop exit on its next check.
			fut=false;
		}

		/// <summary>
		/// Clearing fut stops the plot loop, and setting megszakit stops the tuning thread, which
		/// is waited for while the form's messages are handled (it lists through Invoke). Closing
		/// the port is then retried every 10 ms until it reports closed.
		/// </summary>
		private void closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			try
			{
				fut=false;
				megszakit=true;
				while(thr!=null && thr.IsAlive)
				{
					Application.DoEvents();
					Thread.Sleep(10);
				}
				while(com1.PortOpen)
				{
					Thread.Sleep(10);
					// An exception while closing is ignored and the loop tries again 10 ms later.
					try{ com1.PortOpen=false;}catch(Exception te){;}
				}
			}
			catch(Exception e2)
			{ 
				// Any other error is shown in a message box, and the form still closes.
				MessageBox.Show(e2.Message+"errotzz");
			}
		}

		private void Form1_Load(object sender, System.EventArgs e)
		{	
			// The progress image stays hidden until hajt shows it.
			loadbox.Hide();
			// Loading the language first fills the message strings, such as nocommsel, that later
			// steps show.
			LoadLanguage();
			timr.Stop();
			// The Stop and Start pair resets timr so it measures the time from here to the end of
			// the splash.
			timr.Start();
			SplashForm vt=new SplashForm();		vt.Show();
			// Probing runs while the splash form is visible.
			lehetsegesportok();
			try
			{
				// Defaults for com1: port 1, a 32100-byte input buffer, 9600 baud with no parity,
				// 8 data bits and 1 stop bit, binary input, DTR on and RTS off. The port is not
				// opened here.
				com1.CommPort=1;	
				com1.InBufferSize=32100;			
				com1.OutBufferSize=512;
				com1.Settings="9600,N,8,1";
				com1.InputLen=100;
				com1.InputMode=MSCommLib.InputModeConstants.comInputModeBinary;
				com1.RTSEnable=false;
				com1.DTREnable=true;
				// Each pass stops timr to refresh its Duration and sleeps 100 ms, and the loop
				// ends once Duration reaches 2, which keeps the splash up until then.
				while(timr.Duration<2){timr.Stop();Thread.Sleep(100);}
				vt.Close();
			}
			catch(Exception e5){ MessageBox.Show(e5.Message+"itt"); }
		}	

		/// <summary>
		/// Probes ports 0 to 15 by opening and closing each one. A port that opens is marked 5 and
		/// listed. Probing leaves com1 closed, so the selected port, if any, is reopened
		/// afterwards. While the tuning thread runs, which reads the selected port, nothing is done.
		/// </summary>
		public void lehetsegesportok()
		{
			if(thr!=null && thr.IsAlive)	return;
			// The port is closed before probing so that CommPort can be changed.
			while(com1.PortOpen)
			{
				try{ com1.PortOpen=false;}catch(Exception e){;}
			}

			// All 20 entries are reset, although only the first 16 are probed.
			for(int i=0;i<portok.Length;i++)	portok[i]=-1;
			for(short j=0;j<16;j++)
			{
				try
				{
					com1.CommPort=j;
					com1.Settings="9600,N,8,1";
					com1.RTSEnable=false;
					com1.DTREnable=true;
					if(com1.PortOpen)  com1.PortOpen=false;
					// A port counts as present when it can be opened. It is closed again at once.
					com1.PortOpen=true;
					com1.PortOpen=false;
					portok[j]=5;
				}
				catch(Exception e)
				{
					portok[j]=-1;
				}
				// The list is cleared on every pass and filled only after the probe loop ends.
				valasztport.Items.Clear();
			}
		
			for(int j=0;j<16;j++)	
				if(portok[j]==5) 
					valasztport.Items.Add( Convert.ToString(j));

			// For example, with portvv equal to 3, port 3 is reopened at 9600 baud so that the
			// other methods find it open.
			if(portvv!=-1)
			{
				com1.CommPort = Convert.ToInt16(portvv);
				com1.Settings="9600,N,8,1";
				com1.PortOpen=true;
			}
		}
		/// <summary>
		/// Servo frame from the manual tab, in this order: save flag (0 when eeprom is checked, 255
		/// otherwise), ap, ad, ai, alap, pf, 0, encoder mode (0 for 2X, 255 for 4X), overflow
		/// interval, 0, PWM limit. The five boxes are converted first: when one holds anything
		/// other than a whole number from 0 to 255, the error is shown and nothing is sent.
		/// </summary>
		private void button4_Click(object sender, System.EventArgs e)
		{
			byte[] ertek;
			// Convert.ToByte throws on text that is not a number or is outside 0 to 255, which
			// stops the send before any byte goes out.
			try{ ertek=new byte[]{Convert.ToByte(ap.Text),Convert.ToByte(ad.Text),Convert.ToByte(ai.Text),Convert.ToByte(alap.Text),Convert.ToByte(pf.Text)};}
			catch(Exception ce){ MessageBox.Show(ce.Message,"ERROR"); return;}
			// The button stays disabled while the frame is sent, so a second click cannot mix
			// bytes into it.
			kezi_letolt.Enabled=false;
			com1.RTSEnable=false;
			com1.DTREnable=true;

			if(eeprom.Checked==true)		com1.Output= new byte[]{0};
			else							com1.Output= new byte[]{255};
			// Each byte is followed by a 20 ms gap. The eleven bytes and the final 300 ms wait
			// take about half a second.
			Thread.Sleep(20);
			com1.Output= new byte[]{ertek[0]};
			Thread.Sleep(20);
			com1.Output= new byte[]{ertek[1]};
			Thread.Sleep(20);
			com1.Output= new byte[]{ertek[2]};
			Thread.Sleep(20);
			com1.Output= new byte[]{ertek[3]};
			Thread.Sleep(20);
			com1.Output= new byte[]{ertek[4]};
			Thread.Sleep(20);
			com1.Output= new byte[]{0};
			Thread.Sleep(20);
			if(e2x.Checked==true)		com1.Output= new byte[]{0};
			else						com1.Output= new byte[]{255};
			Thread.Sleep(20);
			// interv has the default maximum of 100, so its value always fits in a byte.
			com1.Output= new byte[]{Convert.ToByte(interv.Value)};
			Thread.Sleep(20);
			com1.Output= new byte[]{0};
			Thread.Sleep(20);
			com1.Output= new byte[]{Convert.ToByte(pwmlimit.Value)};
			Thread.Sleep(300);
			kezi_letolt.Enabled=true;
		}

		private void ai_TextChanged(object sender, System.EventArgs e)
		{
		}

		private void label4_Click(object sender, System.EventArgs e)
		{
		}
		/// <summary>
		/// megvan is set by gyorskezelo once the search has narrowed to one value. felsoer and
		/// alsoer are the upper and lower bounds of that search, and hajt resets them to 255 and 0.
		/// </summary>
		bool megvan=false;
		int felsoer=255,alsoer=0;
		private void button10_Click(object sender, System.EventArgs e)
		{
			Process FutoAkcio=new Process();
			// Starts the executable at this fixed path as a separate process.
			FutoAkcio.StartInfo.FileName=@"e:/pid_pic/futo/bin/Debug/futo.exe";
			FutoAkcio.Start();
		}

		private void button11_Click(object sender, System.EventArgs e)
		{		
		}
		/// <summary>
		/// megszakit is checked by every loop in hajt and stops the tuning when set. hajt also sets
		/// it when it ends, so it stays true until the next start.
		/// </summary>
		bool megszakit=false;
		/// <summary>
		/// lengo holds whether the last measured response oscillated. periodus holds the last
		/// period from periodus_megh, counted in byte positions.
		/// </summary>
		bool lengo=false;
		int periodus=0;
		float ylep=0.5f,leptek=0.07f;
		private void button12_Click(object sender, System.EventArgs e)
		{
			// Tuning needs a chosen port, because hajt reads and writes com1.
			if(portvv!=-1)
			{
				kiv_port.Text=selectedport+portvv;
				kezi_letolt.Enabled=false;
				stopbeall.Enabled=true;
				megszakit=false;
				beall_kezd.Enabled=false;				
				// thr is a foreground thread, so the process stays alive until hajt returns.
				// closing sets megszakit and waits for it.
				thr=new Thread(new ThreadStart(hajt));
				thr.Priority=System.Threading.ThreadPriority.AboveNormal;
				thr.IsBackground=false;
				thr.Start();
			}
			else
				MessageBox.Show(nocommsel,"ERROR");
		}
		/// <summary>
		/// szal runs the plot loop olvas2. thr runs hajt, and other methods check it so they do not
		/// use the port at the same time.
		/// </summary>
		Thread szal;
		Thread thr;
		float[] tomb=new float[10000];
		short address=0x3BC;
		int[] adtomb=new int[256];
		int[] difftomb=new int[10000];
		private void hajt()
		{
			loadbox.Show();
			// Sent as the last argument of dload on every step of the search.
			byte maxea=0x14;
			hibak.Items.Clear();
			// Setting InputLen to the current count and then reading Input empties the receive
			// buffer.
			com1.InputLen=com1.InBufferCount;
			bt=(byte[]) com1.Input;

			Thread.Sleep(200);
			// If nothing has arrived after 200 ms, the controller is taken as not connected and
			// the run is aborted.
			if(com1.InBufferCount==0)
			{
				MessageBox.Show("A kiválasztott tengely-vezérlőegység nincs csatlakoztatva!");
				megszakit=true;
			}
			felsoer=255;
			alsoer=0;
			megvan=false;
			// The search starts at 0x80, which is 128, midway between the bounds 0 and 255.
			byte erz=0x80;
			short sm=0;			
			lengo=false;
	
			hibak.Items.Clear();
			com1.InputLen=com1.InBufferCount;
			bt=(byte[]) com1.Input;
			byte ap=erz;
			// Each pass sends the candidate gain and waits one second. It then empties the buffer
			// and waits until at least 200 new bytes have arrived. It reads the first 100 of them,
			// lists them, tests them for oscillation and lets gyorskezelo pick the next candidate.
			while(megvan==false && !megszakit)
			{
				Thread.Sleep(100);
				apb.Text = Convert.ToString(ap);
				dload(ap,1,1,255,255,1,1,maxea);
				Thread.Sleep(1000);
				com1.InputLen=com1.InBufferCount;
				bt=(byte[]) com1.Input;
				// A busy wait. While it waits, InputLen follows the count until 200 bytes are
				// present or the run is stopped.
				while(com1.InBufferCount<200  && !megszakit){com1.InputLen=com1.InBufferCount;}
				if(!megszakit)
				{
					// Only 100 bytes are read, and lengeserzekelo examines the first 50 of them.
					com1.InputLen=100;
					bt=(byte[]) com1.Input;
					Invoke(new MethodInvoker(hibak_listaz));

					if(sm==0)
						sm=1;
					else
						sm=0;

					lengo=lengeserzekelo();
					erz=gyorskezelo(erz,lengo);	
					ap=erz;
				}
			}
			// Once the search has converged, the period of the oscillation at the found gain is
			// measured from a read of at least 500 bytes.
			if(!megszakit)
			{			
				com1.InputLen=com1.InBufferCount;
				bt=(byte[]) com1.Input;
				while(com1.InBufferCount<500&& !megszakit)	com1.InputLen=com1.InBufferCount;
				bt=(byte[]) com1.Input;
				Invoke(new MethodInvoker(hibak_listaz));
				periodus_megh(bt);
				int ebalh=	periodus;

				bt=(byte[]) com1.Input;
				while(com1.InBufferCount<500&& !megszakit)	com1.InputLen=com1.InBufferCount;
				bt=(byte[]) com1.Input;
				Invoke(new MethodInvoker(hibak_listaz));
				bool f=false;
				// If the period cannot be measured, the gain is raised by one from the value shown
				// in apb, sent again and measured on a new read of at least 500 bytes. As a byte,
				// 255 plus one wraps to 0.
				while(!f && !megszakit)
				{
					f=periodus_megh(bt);
					if(f==false)
					{
						ap=Convert.ToByte(apb.Text);
						ap++;

						apb.Text = Convert.ToString(ap);
						dload(ap,1,1,255,255,1,1,maxea);
						Thread.Sleep(1000);
						com1.InputLen=com1.InBufferCount;
						bt=(byte[]) com1.Input;
						while(com1.InBufferCount<500 && !megszakit){com1.InputLen=com1.InBufferCount;}
						bt=(byte[]) com1.Input;
						Invoke(new MethodInvoker(hibak_listaz));
					}
				}
				int ebalf=	periodus;
				// The mean of the two measured periods. For example, 40 and 44 give 42.
				int al=(ebalh+ebalf)/2;
				// Works out the final settings from the last gain and the period stored by the
				// last periodus_megh call.
				adatok_szamitasa(ap);
				hibak.Items.Clear();
				hibak.Items.Add("Ready...");
			}
			else
			{
				hibak.Items.Clear();
				hibak.Items.Add("MEGSZAKÍTVA...");
			}
			// Marks the run as finished whether it completed or was stopped, and gives the buttons
			// back to the user.
			megszakit=true;
			beall_kezd.Enabled=true;
			stopbeall.Enabled=false;
			kezi_letolt.Enabled=true;
			loadbox.Hide();
		}

		/// <summary>
		/// Lists bt in hibak. hajt runs on its own thread and calls this through Invoke, so the list
		/// is changed only on the form's thread.
		/// </summary>
		private void hibak_listaz()
		{
			hibak.Items.Clear();
			for(int i=0;i<bt.Length;i++)
				hibak.Items.Add(bt[i]);
		}

		public byte gyorskezelo(byte aktertek,bool lenget)
		{
			byte visszek=0;
			// If the candidate did not oscillate, it becomes the new lower bound. If it did, it
			// becomes the new upper bound.
			if(!lenget)
				alsoer=aktertek;		//itt az alsot valtoztattam meg
			else
				felsoer=aktertek;
			// The next candidate is the lower bound plus half the gap. Example: 128 without
			// oscillation gives alsoer 128 and felsoer 255, so the next is 128 + 63 = 191. If 191
			// oscillates, felsoer becomes 191 and the next is 128 + 31 = 159.
			visszek=(byte)(felsoer-alsoer);
			visszek=(byte)(visszek/2); 
			visszek=(byte)(visszek+alsoer);	
			// When the bounds are adjacent or equal, the search stops and returns one above the
			// upper bound while that stays at or below 255. Example: 150 and 151 return 152.
			if(felsoer==alsoer+1)
			{
				if(felsoer+1 <=255)
					visszek=(byte)(felsoer+1);
				megvan=true;
			}
			if(felsoer==alsoer)
			{
				if(felsoer+1 <=255)
					visszek=(byte)(felsoer+1);
				megvan=true;
			}
			return visszek;
		}
		public void adatok_szamitasa(int App)
		{
			int Add=0,Aii=0,Dt=0;
			Aii=12;
			// The gain is divided by 1.5 and truncated. For example, 150 gives 100.
			int Ap = (int)(App/1.5);
			int Ad =	 periodus;
			int Ai			= Convert.ToInt16(pwmlima.Value);
			// One sixth of the period, truncated. A period of 42 gives 7. It goes out as intI and
			// is shown as IntegralTime. Aii, fixed at 12, goes out as difI and is shown as
			// DerivativeTime.
			Add				= periodus/6;
			if(!megszakit)
			{
				SettingsSavePrompt kesz2=new SettingsSavePrompt();
				kesz2.label2.Text=dosave;
				kesz2.epromba.Text=yesi;
				kesz2.nemepromba.Text=noi;
				// Ap, Ad and Ai are capped at 255 because each is sent as one byte.
				if(Ap>255)	Ap=255;
				if(Ad>255)	Ad=255;
				if(Ai>255)	Ai=255;

				Thread.Sleep(50);
				// First sends the values with the save byte 255, which sets no EEPROM flag. The
				// dialog then shows them.
				dload((byte)Ap,(byte)Ad,(byte)Ai,0x0,255,(byte)Add,(byte)Aii,(byte)0);
				Thread.Sleep(100);
	
				kesz2.ProportionalGain=Ap;
				kesz2.DerivativeGain=Ad;
				kesz2.IntegralLimit=Ai;
				kesz2.DerivativeTime=Aii;
				kesz2.IntegralTime=Add;

				
				kesz2.ShowDialog();
				// After the dialog closes, the same values are sent again, with save byte 0 if the
				// dialog's eeprom is true and 255 if it is not.
				if(kesz2.eeprom==true)
					dload((byte)Ap,(byte)Ad,(byte)Ai,0x0,0x0,(byte)Add,(byte)Aii,(byte)0);
				else
					dload((byte)Ap,(byte)Ad,(byte)Ai,0x0,255,(byte)Add,(byte)Aii,(byte)0);

				Thread.Sleep(30);
			}
		}
		public bool periodus_megh(byte[] adatok)
		{
			try
			{
				int j=0;
				int first=0;
				int second=0;
				

				// first is left at the end of the first nonzero run, or at 0 if the buffer starts
				// with zero. The scan then passes a zero run, a nonzero run and another zero run,
				// and second ends after the next nonzero run.
				while(adatok[j] != 0)		{ j++; first=j;}
				while(adatok[j] ==0)		j++;
				while(adatok[j] !=0)		j++;
				while(adatok[j]==0)			j++;
				while(adatok[j] !=0)				{ j++; second=j;}
				// Example: 5,5,0,0,7,7,0,0,9,9,0 gives first 2 and second 10, so the period is 8.
				// If the buffer ends inside a run, an IndexOutOfRangeException gives false.
				periodus=	 second - first;
				Pu.Text="Pu=" + periodus;
				return true;
			}
			catch(Exception rr)
			{
				return false;
			}
		}
		public bool lengeserzekelo()
		{
			bool lengo=false;
			byte elso=bt[0];
			// The response counts as oscillating when any of the first 50 bytes differs from the
			// first byte. A constant buffer counts as steady.
			for (int j = 0; j < 50; j++)
			if (elso!=bt[j])	lengo=true;
			return lengo;
		}

		public void dload(byte App, byte Add, byte Aii, byte lassukelle,byte eepr,byte intI,byte difI,byte mozg)
		{
			Thread.Sleep(5);
			// The frame is sent in this order: save flag, App, Add, Aii, intI, difI, lassukelle,
			// encoder mode (0 for 2X), the fixed byte 0x7e, mozg, and the PWM limit from pwmlima.
			// It differs from the order in button4_Click. The gaps add up to about 285 ms.
			com1.Output= new byte[]{eepr};
			Thread.Sleep(20);
			com1.Output= new byte[]{Convert.ToByte(App)};
			Thread.Sleep(20);
			com1.Output= new byte[]{Convert.ToByte(Add)};
			Thread.Sleep(20);
			com1.Output= new byte[]{Convert.ToByte(Aii)};
			Thread.Sleep(20);
			com1.Output= new byte[]{Convert.ToByte(intI)};
			Thread.Sleep(20);
			com1.Output= new byte[]{Convert.ToByte(difI)};
			Thread.Sleep(20);
			com1.Output= new byte[]{lassukelle};
			Thread.Sleep(20);
			if(e2.Checked==true)		com1.Output= new byte[]{0};
			else						com1.Output= new byte[]{255};
			Thread.Sleep(20);
			com1.Output= new byte[]{0x7e};
			Thread.Sleep(20);
			com1.Output= new byte[]{mozg};
			Thread.Sleep(50);

			com1.Output= new byte[]{Convert.ToByte(pwmlima.Value)};
			Thread.Sleep(50);
		}


		private void button13_Click(object sender, System.EventArgs e)
		{
		}
		private void hibak_SelectedIndexChanged(object sender, System.EventArgs e)
		{	
		}

		private void button1_Click_1(object sender, System.EventArgs e)
		{	
			// hajt sees the flag at its next check. The buttons are re-enabled at once, before the
			// thread has finished.
			megszakit=true;
			beall_kezd.Enabled=true;
			stopbeall.Enabled=false;
			kezi_letolt.Enabled=true;
		}


		

		/// <summary>
		/// Tab indices: 0 reprobes ports, 2 reads the device settings, 3 starts the plot thread
		/// unless the tuning thread runs (both would read the port) and 4 loads the help file.
		/// Leaving tab 3 clears fut, which ends the loop in olvas2, and drops TopMost.
		/// </summary>
		private void tab_altoz(object sender, System.EventArgs e)
		{
			if(tabControl1.SelectedIndex!=3)
			{
				fut=false;
				this.TopMost=false;
			}
			if(tabControl1.SelectedIndex==4)
			{
				try
				{
					// The help file is looked up under the language's doc folder, so switching
					// language switches the help.
					rtf.LoadFile(Application.StartupPath+"/"+doc+"/help.rtf");
				}
				catch(Exception el)
				{
					MessageBox.Show("A help fájl nem található!"+Application.StartupPath);
				}
			}
			if(tabControl1.SelectedIndex==2)
			if(portvv!=-1)
			{
				ReadDeviceSettings();
			}
			else
			{
				s_panel.Hide();
				l_panel.Hide();
				MessageBox.Show(nocommsel,"ERROR");
			}
			if(tabControl1.SelectedIndex==3)
			{
				felule();
				// olvas2 waits for porti to become something other than -1 before it reads.
				porti=(short)portvv;
				fut=true;
				if(portvv!=-1 && (thr==null || !thr.IsAlive))
				{
					// szal is a foreground thread. It ends when fut is cleared, either by leaving
					// the tab or by closing.
					szal=new Thread(new ThreadStart(olvas2));
					szal.Priority=System.Threading.ThreadPriority.Normal;
					szal.Start();
				}
			}
			if(tabControl1.SelectedIndex==0)
				lehetsegesportok();
		}
		private void nincsvalasz()
		{
			// Both panels are hidden when no usable reply came back, so no stale values can be
			// sent.
			s_panel.Hide();
			l_panel.Hide();
		}
		private void tabPage1_Click(object sender, System.EventArgs e)
		{
			
		}

		private void com_megvaltozott(object sender, System.EventArgs e)
		{
			// The list items are port numbers as text, so "3" selects port 3. The new port's
			// settings are then read at once.
			portvv=Convert.ToInt32(valasztport.SelectedItem);
			ReadDeviceSettings();
		}
		/// <summary>
		/// Opens the chosen port and requests the controller's settings with 0x7f. The reply is
		/// read by position: bytes 0 to 4 fill the gain boxes, 6 is the encoder mode, 7 the device
		/// type, 8 the overflow interval and 9 the PWM limit. A reply shorter than 10 bytes throws
		/// IndexOutOfRangeException, which is shown as no response. While the tuning thread runs,
		/// which reads the same port, nothing is done.
		/// </summary>
		public void ReadDeviceSettings()
		{
			if(thr!=null && thr.IsAlive)	return;
			if(portvv!=-1)
			{
				while(com1.PortOpen)
				{
					Thread.Sleep(10);
					try{ com1.PortOpen=false;}catch(Exception te){;}
				}
				com1.CommPort=(short)portvv;
				amivanport=(short)portvv;
				com1.InBufferSize=32100;			
				com1.OutBufferSize=512;
				com1.Settings="9600,N,8,1";
				com1.RTSEnable=false;
				com1.DTREnable=true;
				com1.InputLen=100;
				if(!com1.PortOpen) 
				{
					com1.PortOpen=true;
					com1.InputMode=MSCommLib.InputModeConstants.comInputModeBinary;
				}
				listBox1.Items.Clear();
				try
				{
					valasz.Text=openconn;
					valasz.Refresh();
					// Pending bytes are thrown away so that the reply starts at bt[0].
					if(com1.InBufferCount>0)
					{
						com1.InputLen=com1.InBufferCount;
						bt=(byte[]) com1.Input;
					}	
					com1.Output= new byte[]{(0x7f)};
					Thread.Sleep(20);		
					com1.InputLen=com1.InBufferCount;
					bt=(byte[]) com1.Input;
					// Only the bytes read after this 200 ms wait are parsed. Anything read after
					// the first 20 ms is discarded.
					Thread.Sleep(200);		
					com1.InputLen=com1.InBufferCount;
					bt=(byte[]) com1.Input;
					
					for(int i=0;i<bt.Length;i++)		
						listBox1.Items.Add(bt[i]);
					ap.Text=Convert.ToString(bt[0]);
					ad.Text=Convert.ToString(bt[1]);
					ai.Text =Convert.ToString(bt[2]);
					alap.Text =Convert.ToString(bt[3]);
					pf.Text =Convert.ToString(bt[4]);
					int yt=Convert.ToInt16(bt[6]);
					int typ=Convert.ToInt16(bt[7]);
					int iii=Convert.ToInt16(bt[8]);
					int pwmmax=Convert.ToInt16(bt[9]);
					tipusazonosito(typ,yt,bt[0],bt[1],bt[2]);

					// interv keeps the default NumericUpDown maximum of 100, and a larger Value
					// would throw. pwmlimit and pwmlima go up to 255, so any byte fits them.
					if(iii>100)iii=100;
					interv.Value=iii;
					pwmlimit.Value=pwmmax;
					pwmlima.Value=pwmmax;
				}
				catch(Exception e2)
				{
					valasz.Text=noresponse;
					nincsvalasz();
				}
			}
			else
			{
				s_panel.Hide();
				l_panel.Hide();
				MessageBox.Show(nocommsel,"ERROR");
			}
		}

		public void tipusazonosito(int tipus,int enct,int bt0,int bt1,int bt2)
		{
			// For type 1, an encoder byte of 0 selects 2X and any other value 4X, and the servo
			// panel is shown.
			if(tipus==1)		//szervovezérlő
			{
				if(enct==0)		{e4x.Checked=false;e2x.Checked=true;}
				else			{e2x.Checked=false;e4x.Checked=true;}
				s_panel.Show();
				l_panel.Hide();
				valasz.Text=dataloaded;
			}
			// Any type other than 1 or 2 changes no panel and leaves valasz on the connecting
			// text.
			if(tipus==2)		//léptetőmotor-vezérlő
			{
				// The current bytes are capped at 64 because aram and aramall have a maximum of
				// 64. The third byte from 0 to 3 selects the step mode.
				if(bt0>64)bt0=64;
				if(bt1>64)bt1=64;
				if(bt2==0)	{ms1.Checked=true;	ms2.Checked=false;	ms3.Checked=false;	ms4.Checked=false;}
				if(bt2==1)	{ms1.Checked=false;	ms2.Checked=true;	ms3.Checked=false;	ms4.Checked=false;}
				if(bt2==2)	{ms1.Checked=false;	ms2.Checked=false;	ms3.Checked=true;	ms4.Checked=false;}
				if(bt2==3)	{ms1.Checked=false;	ms2.Checked=false;	ms3.Checked=false;	ms4.Checked=true;}
				aram.Value=bt0;
				aramall.Value=bt1;
				s_panel.Hide();
				l_panel.Show();
				valasz.Text=dataloaded;
			}
		}

		private void alap_TextChanged(object sender, System.EventArgs e)
		{		
		}

		private void ad_TextChanged(object sender, System.EventArgs e)
		{			
		}

		private void ap_TextChanged(object sender, System.EventArgs e)
		{
			
		}

		private void button1_Click_2(object sender, System.EventArgs e)
		{
		}

		private void button2_Click(object sender, System.EventArgs e)
		{
		}

		private void kezi_paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
		}

		private void tabPage3_Click(object sender, System.EventArgs e)
		{
		}

		private void button2_Click_1(object sender, System.EventArgs e)
		{
		}

		public void olvas2()
		{
			// The wait also ends when fut is cleared, even if no port was ever set.
			while(porti==-1)
			{
				Thread.Sleep(100);
				if(!fut) break;
			}
			// Bytes that arrived before plotting starts are discarded.
			if(com1.InBufferCount!=0)
			{
				com1.InputLen=com1.InBufferCount;
				bt=(byte[]) com1.Input;
			}
			int hossz=500;
			int maxplusz=0,maxminusz=0;
			Color piros=Color.Red;
			Color fekete=Color.Black;
			Color zold=Color.Lime;
			int[] ertekek=new int[500];
			Graphics g=dxBox2.CreateGraphics();
			Pen gorbe=new Pen(zold,1f);
			Pen nullvonal=new Pen(piros,1f);
			float lepes=1.55f;
			int xkezd=20;
			// The zero line is at y 165. Samples are 1.55 px apart starting at x 20, so 489
			// segments cover about 758 px.
			int ykozep=165;
			try
			{
				com1.InputLen=(short)hossz;
				while(fut)
					if(com1.InBufferCount>hossz)
					{
						com1.InputLen=(short)hossz;
						g.Clear(fekete);
						g.DrawLine(nullvonal,0,ykozep,1500,ykozep);
						maxplusz=0;
						maxminusz=0;
						if(fut)
						{
							label13.Text="Puffer: "+com1.InBufferCount;
							bt=(byte[]) com1.Input;
							for(int i=0;i<bt.Length;i++)
								if(bt[i]>127)
								{
									// Bytes above 127 become negative as -(255 - b): 255 gives 0,
									// 200 gives -55 and 128 gives -127. Smaller bytes keep their
									// value.
									ertekek[i]=-1*(255-bt[i]);
									if(ertekek[i]<maxminusz)	maxminusz=ertekek[i];
								}
								else
								{
									ertekek[i]=bt[i];
									if(ertekek[i]>maxplusz)		maxplusz=ertekek[i];
								}
							float x=0f;
							for(int w=0;w<hossz-10;w++)
							{
								// Positive values are drawn below the red line, because screen y
								// grows downward.
								g.DrawLine(gorbe,x+xkezd,(float)(ertekek[w]+ykozep),x+xkezd+lepes,(float)(ertekek[w+1]+ykozep));
								x+=lepes;
							}
							// Both bars have a maximum of 128, and the peaks stay within 0 to 127,
							// so the assignments fit.
							pluszhiba.Value=maxplusz;
							minuszhiba.Value=-maxminusz;
							pluszsz.Text="+"+maxplusz;
							minuszsz.Text="-"+(-1*maxminusz);
						}
					}
			}
			catch(Exception ex)
			{
			}
			// Any exception ends the loop silently, and the drawing objects are then released.
			g.Dispose();
			gorbe.Dispose();
			nullvonal.Dispose();
		}

		private void button3_Click(object sender, System.EventArgs e)
		{
		}

		private void tabPage4_Click(object sender, System.EventArgs e)
		{
		}

		private void mindig_felul_pipa(object sender, System.EventArgs e)
		{
			felule();
		}

		private void felule()
		{
			// TopMost follows the checkbox, and tab_altoz clears it whenever another tab is
			// selected.
			if(chb1.Checked)	this.TopMost=true;
			else				this.TopMost=false;
		}

		private void tabPage2_Click(object sender, System.EventArgs e)
		{
		}

		private void port_erveny_Click(object sender, System.EventArgs e)
		{
		}

		private void xteng_chk(object sender, System.EventArgs e)
		{
			listBox1.Items.Clear();
			try
			{
				valasz.Text=openconn;
				valasz.Refresh();
				com1.InputLen=com1.InBufferCount;
				byte[]bi=(byte[]) com1.Input;
				// The same request and parsing as ReadDeviceSettings, on whatever port is already
				// open, without reading the PWM byte. Errors are also shown in full.
				com1.Output= new byte[]{(0x7f)};
				Thread.Sleep(20);		
				com1.InputLen=com1.InBufferCount;
				bi=(byte[]) com1.Input;
				Thread.Sleep(200);		
				com1.InputLen=com1.InBufferCount;
				bi=(byte[]) com1.Input;
				for(int i = 0; i < bi.Length; i++)		
					listBox1.Items.Add(bi[i]);
				ap.Text=Convert.ToString(bi[0]);
				ad.Text=Convert.ToString(bi[1]);
				ai.Text =Convert.ToString(bi[2]);
				alap.Text =Convert.ToString(bi[3]);
				pf.Text =Convert.ToString(bi[4]);
				int yt=Convert.ToInt16(bi[6]);
				int typ=Convert.ToInt16(bi[7]);
				int iii   =Convert.ToInt16(bi[8]);
				tipusazonosito(typ,yt,bi[0],bi[1],bi[2]);

				if(iii>100)iii=100;
				interv.Value=iii;
			}
			catch(Exception e2)
			{
				MessageBox.Show(" "+e2);
				valasz.Text=noresponse;
				nincsvalasz();
			}
		}
	
		private void ifiltertek_chg(object sender, System.EventArgs e)
		{			
		}

		private void yteng_chk(object sender, System.EventArgs e)
		{
			listBox1.Items.Clear();
			try
			{
				valasz.Text=openconn;
				valasz.Refresh();
				com1.InputLen=com1.InBufferCount;
				byte[]bi=(byte[]) com1.Input;
				// Sends 0x1 and then 0x2 before the 0x7f request. The reply is parsed as in
				// xteng_chk.
				com1.Output= new byte[]{(0x1)};
				Thread.Sleep(20);		
				com1.Output= new byte[]{(0x2)};
				Thread.Sleep(20);		
				com1.Output= new byte[]{(0x7f)};
				Thread.Sleep(20);		
				com1.InputLen=com1.InBufferCount;
				bi=(byte[]) com1.Input;
				Thread.Sleep(200);		
				com1.InputLen=com1.InBufferCount;
				bi=(byte[]) com1.Input;
				for(int i = 0; i < bi.Length; i++)		
					listBox1.Items.Add(bi[i]);
				ap.Text=Convert.ToString(bi[0]);
				ad.Text=Convert.ToString(bi[1]);
				ai.Text =Convert.ToString(bi[2]);
				alap.Text =Convert.ToString(bi[3]);
				pf.Text =Convert.ToString(bi[4]);
				int yt=Convert.ToInt16(bi[6]);
				int typ=Convert.ToInt16(bi[7]);
				int iii   =Convert.ToInt16(bi[8]);
				tipusazonosito(typ,yt,bi[0],bi[1],bi[2]);
				if(iii>100)iii=100;
				interv.Value=iii;
			}
			catch(Exception e2)
			{
				valasz.Text=noresponse;
				nincsvalasz();
			}
		}

		private void zteng_chk(object sender, System.EventArgs e)
		{
			listBox1.Items.Clear();
			try
			{
				valasz.Text=openconn;
				valasz.Refresh();
				com1.InputLen=com1.InBufferCount;
				byte[]bi=(byte[]) com1.Input;
				// Sends 0x1 and then 0x3 before the 0x7f request. The reply is parsed as in
				// xteng_chk.
				com1.Output= new byte[]{(0x1)};
				Thread.Sleep(20);		
				com1.Output= new byte[]{(0x3)};
				Thread.Sleep(20);		
				com1.Output= new byte[]{(0x7f)};
				Thread.Sleep(20);		
				com1.InputLen=com1.InBufferCount;
				bi=(byte[]) com1.Input;
				Thread.Sleep(200);		
				com1.InputLen=com1.InBufferCount;
				bi=(byte[]) com1.Input;
				for(int i = 0; i < bi.Length; i++)		
					listBox1.Items.Add(bi[i]);
				ap.Text=Convert.ToString(bi[0]);
				ad.Text=Convert.ToString(bi[1]);
				ai.Text =Convert.ToString(bi[2]);
				alap.Text =Convert.ToString(bi[3]);
				pf.Text =Convert.ToString(bi[4]);
				int yt=Convert.ToInt16(bi[6]);
				int typ=Convert.ToInt16(bi[7]);
				int iii   =Convert.ToInt16(bi[8]);
				tipusazonosito(typ,yt,bi[0],bi[1],bi[2]);
				if(iii>100)iii=100;
				interv.Value=iii;
			}
			catch(Exception e2)
			{
				valasz.Text=noresponse;
				nincsvalasz();
			}
		}

		private void view_xchk(object sender, System.EventArgs e)
		{
			melik=4;
		}
		
		private void simanvalt(byte melyik)
		{
			com1.InputLen=com1.InBufferCount;
			// The local bt hides the field, so the field keeps its last value. The reply to 0x7f
			// is not read here.
			byte[]bt=(byte[]) com1.Input;
			com1.Output= new byte[]{(0x7f)};
			Thread.Sleep(20);
		}

		private void view_ychk(object sender, System.EventArgs e)
		{
			melik=5;
		}

		private void view_zchk(object sender, System.EventArgs e)
		{
			melik=6;			
		}
		
		private void button1_Click_3(object sender, System.EventArgs e)
		{
			com1.RTSEnable=false;
			com1.DTREnable=true;
			// The stepper frame is five bytes with 10 ms gaps: the eeprom checkbox flag, the entry
			// current, the stall current, the step mode from 0 to 3, and last the leeprom flag.
			if(eeprom.Checked==true)		com1.Output= new byte[]{0};
			else							com1.Output= new byte[]{255};
			int lehet=0;
  
			Thread.Sleep(10);
			com1.Output= new byte[]{Convert.ToByte(aram.Value)};
			Thread.Sleep(10);
			com1.Output= new byte[]{Convert.ToByte(aramall.Value)};
			Thread.Sleep(10);

			if(ms1.Checked==true)	lehet=0;
			if(ms2.Checked==true)	lehet=1;
			if(ms3.Checked==true)	lehet=2;
			if(ms4.Checked==true)	lehet=3;
			
			com1.Output= new byte[]{Convert.ToByte(lehet)};
			Thread.Sleep(10);
			if(leeprom.Checked==true)	com1.Output= new byte[]{Convert.ToByte(0)};
			else						com1.Output= new byte[]{Convert.ToByte(255)};
			Thread.Sleep(10);
		}

		private void LABEL2_Click(object sender, System.EventArgs e)
		{
		
		}
		private void oncomm(object sender, System.EventArgs e)
		{
		
		}

		private void button1_Click_4(object sender, System.EventArgs e)
		{
			try
			{
				// The highlighted button marks which help file is on display.
				softb.ForeColor=System.Drawing.Color.Red;
				hardb.ForeColor=System.Drawing.Color.Black;
				drvinst.ForeColor=System.Drawing.Color.Black;
				rtf.LoadFile(Application.StartupPath+"/"+doc+"/help.rtf");
			}
			catch(Exception el)
			{
				MessageBox.Show("A help fájl nem található!"+Application.StartupPath);
			}
		}

		private void button2_Click_2(object sender, System.EventArgs e)
		{
			try
			{
				softb.ForeColor=System.Drawing.Color.Black;
				hardb.ForeColor=System.Drawing.Color.Red;
				drvinst.ForeColor=System.Drawing.Color.Black;
				// Loads the hardware help file from the language's doc folder.
				rtf.LoadFile(Application.StartupPath+"/"+doc+"/whale.rtf");
			}
			catch(Exception el)
			{
				MessageBox.Show("A help fájl nem található!"+Application.StartupPath);
			}
		}

		private void button1_Click_5(object sender, System.EventArgs e)
		{
			try
			{
				softb.ForeColor=System.Drawing.Color.Black;
				hardb.ForeColor=System.Drawing.Color.Black;
				drvinst.ForeColor=System.Drawing.Color.Red;
				// Loads the driver install help file from the language's doc folder.
				rtf.LoadFile(Application.StartupPath+"/"+doc+"/install.rtf");
			}
			catch(Exception el)
			{
				MessageBox.Show("A help fájl nem található!"+Application.StartupPath);
			}
		}

		private void button1_Click_6(object sender, System.EventArgs e)
		{
			LoadLanguage();
		}
		

		public void LoadLanguage()
		{
			// lang.ini is read from the program folder, and the language key in its Default
			// section names the section that holds every text.
			mylang=new IniReader(Application.StartupPath +"\\lang.ini");
			deflang	=mylang.ReadString("Default","language");
			System.Collections.ArrayList langs=mylang.GetSectionNames();

			// The combo is filled only once, skipping the first section name.
			if(nyelvem.Items.Count==0)
				for(int i=1;i<langs.Count;i++)
					nyelvem.Items.Add(langs[i]);

			string s=mylang.ReadString(deflang,"TAB1");	tabPage1.Text=		s;
			// The TAB3 key labels tabPage2 and the TAB2 key labels tabPage3.
			s=mylang.ReadString(deflang,"TAB3");		tabPage2.Text=		s;
			s=mylang.ReadString(deflang,"TAB2");		tabPage3.Text=		s;
			s=mylang.ReadString(deflang,"TAB4");		tabPage4.Text=		s;
			s=mylang.ReadString(deflang,"TAB5");		tabPage5.Text=		s;
			s=mylang.ReadString(deflang,"label1h");		label16.Text=		s;
			s=mylang.ReadString(deflang,"selport");		valasztport.Text=	s;
			s=mylang.ReadString(deflang,"spanel");		s_panel.Text=		s;
			s=mylang.ReadString(deflang,"Ap");			LABEL2.Text=		s;
			s=mylang.ReadString(deflang,"Ad");			label4.Text=		s;
			s=mylang.ReadString(deflang,"Td");			label6.Text=		s;
			s=mylang.ReadString(deflang,"Il");			label3.Text=		s;
			s=mylang.ReadString(deflang,"Ti");			label5.Text=		s;
			s=mylang.ReadString(deflang,"encoder");		label7.Text=label1.Text=s;
			s=mylang.ReadString(deflang,"interval");	label10.Text=		s;
			s=mylang.ReadString(deflang,"intervalunit");label11.Text=		s;
			s=mylang.ReadString(deflang,"savetoeeprom");leeprom.Text=eeprom.Text=s;
			s=mylang.ReadString(deflang,"download");	letoltl.Text=kezi_letolt.Text=s;
			s=mylang.ReadString(deflang,"lpanel");		l_panel.Text=		s;
			s=mylang.ReadString(deflang,"stepincurrent");label8.Text=		s;
			s=mylang.ReadString(deflang,"stallcurrent");label9.Text=		s;
			s=mylang.ReadString(deflang,"fullstep");	ms1.Text=			s;
			s=mylang.ReadString(deflang,"halfstep");	ms2.Text=			s;
			s=mylang.ReadString(deflang,"mikro4");		ms3.Text=			s;
			s=mylang.ReadString(deflang,"mikro16");		ms4.Text=			s;
			s=mylang.ReadString(deflang,"autostart");	beall_kezd.Text=	s;
			s=mylang.ReadString(deflang,"autostop");	stopbeall.Text=		s;
			s=mylang.ReadString(deflang,"windowontop");	chb1.Text=			s;
			s=mylang.ReadString(deflang,"selectlang");	nyelvem.Text=		s;
			// Message strings used later by ReadDeviceSettings, button12_Click, adatok_szamitasa
			// and the help loaders.
			openconn	=mylang.ReadString(deflang,"openconn");
			noresponse	=mylang.ReadString(deflang,"noresponse");
			dataloaded	=mylang.ReadString(deflang,"dataloaded");
			nocommsel	=mylang.ReadString(deflang,"nocommsel");
			selectedport=mylang.ReadString(deflang,"selectedport");
			dosave=mylang.ReadString(deflang,"dosave");
			yesi =mylang.ReadString(deflang,"yes");
			noi= mylang.ReadString(deflang,"no");
			doc= mylang.ReadString(deflang,"doc");
		}
		private void nyelvchanged(object sender, System.EventArgs e)
		{
			// Writing the choice into the Default section makes it the language loaded at the next
			// start as well.
			mylang.Write("Default","language",(string)nyelvem.SelectedItem);
			LoadLanguage();
		}
	}
}
