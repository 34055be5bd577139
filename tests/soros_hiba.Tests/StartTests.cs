/*
 * Runs Form1 with no device attached, checking start-up timing, default tab captions, language
 * switching through lang.ini and the help pages. Tests that change the port-name variable,
 * lang.ini or the hu folder restore them in finally, so later tests see the original setup.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Xunit;
using static soros_hiba.Tests.FormHelper;

namespace soros_hiba.Tests
{
	/// <summary>
	/// Start, language, help and closing: the jobs that need no device.
	/// </summary>
	public class StartTests
	{
		[Fact]
		public void Start_ShowsSplashTwoSeconds_DefaultLanguage_AndNoPortWhenNoneOpens()
		{
			string ports=Environment.GetEnvironmentVariable("COMM_PORT_NAME");
			// Every port number formats into a path that cannot open, so the port list must come
			// out empty.
			Environment.SetEnvironmentVariable("COMM_PORT_NAME","/nonexistent/port{0}");
			try
			{
				Stopwatch sw=Stopwatch.StartNew();
				Form1 f=Start();
				// Start waits for the splash, so at least two seconds must pass. Up to six seconds
				// are allowed before the test fails.
				Assert.InRange(sw.Elapsed.TotalSeconds,2.0,6.0);
				Assert.DoesNotContain(OpenForms(),delegate(Form o) { return o is SplashForm; });
				Assert.Equal("Portbeállítások",Find<TabPage>(f,"tabPage1").Text);
				Assert.Equal("Automata hangolás",Find<TabPage>(f,"tabPage2").Text);
				Assert.Equal("Kézi hangolás",Find<TabPage>(f,"tabPage3").Text);
				Assert.Empty(Find<ComboBox>(f,"valasztport").Items);
				f.Close();
			}
			finally { Environment.SetEnvironmentVariable("COMM_PORT_NAME",ports); }
		}

		[Fact]
		public void Language_English_RelabelsAtOnce_IsKeptForNextStart_AndMagyarGoesBack()
		{
			string ini=Path.Combine(Application.StartupPath,"lang.ini");
			// Choosing a language rewrites lang.ini, so its text is saved here and written back
			// afterwards.
			string saved=File.ReadAllText(ini);
			try
			{
				Form1 f=Start();
				ComboBox nyelv=Find<ComboBox>(f,"nyelvem");
				Assert.Equal(new object[]{"Magyar","English"},new System.Collections.ArrayList(nyelv.Items).ToArray());
				nyelv.SelectedItem="English";
				Assert.Equal("Automatic tuning",Find<TabPage>(f,"tabPage2").Text);
				Assert.Equal("Manual tuning",Find<TabPage>(f,"tabPage3").Text);
				Assert.Equal("Proportional gain",Find<Label>(f,"LABEL2").Text);
				Assert.Equal("DOWNLOAD",Find<Button>(f,"kezi_letolt").Text);
				Find<TabControl>(f,"tabControl1").SelectedIndex=4;
				Assert.Contains("Servo configurator - software",Find<RichTextBox>(f,"rtf").Text);
				f.Close();

				// Closing the form must leave the choice under [Default] as English, and the next
				// Start reads it, so the new form opens in English.
				Assert.Matches(@"\[Default\]\s*language\s*=\s*English",File.ReadAllText(ini));
				Form1 next=Start();
				Assert.Equal("Port settings",Find<TabPage>(next,"tabPage1").Text);
				Find<ComboBox>(next,"nyelvem").SelectedItem="Magyar";
				Assert.Equal("Portbeállítások",Find<TabPage>(next,"tabPage1").Text);
				Assert.Equal("LETÖLTÉS",Find<Button>(next,"kezi_letolt").Text);
				next.Close();
			}
			finally { File.WriteAllText(ini,saved); }
		}

		[Fact]
		public void Help_ShowsTheLanguagesFiles_AndABoxWhenTheFolderIsMissing()
		{
			Form1 f=Start();
			RichTextBox rtf=Find<RichTextBox>(f,"rtf");
			Find<TabControl>(f,"tabControl1").SelectedIndex=4;
			Assert.Contains("Servo configurator - program",rtf.Text);
			Find<Button>(f,"hardb").PerformClick();
			Assert.StartsWith("Hardver",rtf.Text);
			Find<Button>(f,"drvinst").PerformClick();
			Assert.StartsWith("USB driver telepítése",rtf.Text);

			string hu=Path.Combine(Application.StartupPath,"hu");
			// With the hu folder moved away, the software help page cannot load. Exactly one box
			// appears, and the text from the previous page stays.
			Directory.Move(hu,hu+".away");
			try
			{
				Assert.Single(CloseBoxes(delegate { Find<Button>(f,"softb").PerformClick(); },2000));
				Assert.StartsWith("USB driver telepítése",rtf.Text);
			}
			finally { Directory.Move(hu+".away",hu); }
			f.Close();
		}
	}
}
