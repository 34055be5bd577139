/*
 * Runs the automatic tuning end to end on port 3 and tests three of Form1's internal steps
 * directly: gyorskezelo, periodus_megh and lengeserzekelo. The end-to-end tests follow a run
 * through the apb box, the SettingsSavePrompt it opens and the single line it leaves in hibak. The
 * unit tests build a Form1 without showing it and read its private fields through reflection.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using static soros_hiba.Tests.FormHelper;

namespace soros_hiba.Tests
{
	/// <summary>
	/// Automatic tuning on the servo stand-in (critical gain 150, period 60 samples), and the
	/// rules it rests on.
	/// </summary>
	public class TuningTests
	{
		[Fact]
		public void AutomaticTuning_FindsTheSettings_AndSendsThemAsTheDialogSays()
		{
			Form1 f=Start();
			Button start=StartTuning(f,"3");
			// The other tabs leave the port to the tuning thread: no port probe, settings read or plot.
			Assert.True(WaitFor(delegate { return Find<TextBox>(f,"apb").Text=="191"; },5000));
			TabControl tabs=Find<TabControl>(f,"tabControl1");
			Label puffer=Find<Label>(f,"label13");
			foreach(int tab in new[]{2,3,0,1})
			{
				tabs.SelectedIndex=tab;
				Pump(500);
			}
			// An empty buffer label shows that the viewer tab drew nothing while the tuning held
			// the port.
			Assert.Equal("",puffer.Text);
			SettingsSavePrompt prompt=null;
			// The prompt appears only when tuning ends, hence the one-minute wait. It is found
			// among the open forms because Form1 creates it itself.
			Assert.True(WaitFor(delegate { prompt=(SettingsSavePrompt)Array.Find(OpenForms(),delegate(Form o) { return o is SettingsSavePrompt; }); return prompt!=null && prompt.Visible; },60000));
			Assert.Equal(100,prompt.ProportionalGain);
			// DerivativeGain comes from measured data, so it gets a range. IntegralTime is checked
			// only against it with integer division: 54 gives 9.
			Assert.InRange(prompt.DerivativeGain,46,60);
			Assert.Equal((int)Find<NumericUpDown>(f,"pwmlima").Value,prompt.IntegralLimit);
			Assert.Equal(12,prompt.DerivativeTime);
			Assert.Equal(prompt.DerivativeGain/6,prompt.IntegralTime);
			Assert.Equal("Mentsem a beállításokat az EEPROM-ba?",prompt.label2.Text);
			Assert.Equal("Igen",prompt.epromba.Text);
			// Invoke runs the click on the thread that owns the prompt.
			prompt.Invoke(new MethodInvoker(prompt.epromba.PerformClick));
			Assert.True(EndsWith(f,"Ready..."));
			Assert.True(prompt.eeprom);
			Assert.True(start.Enabled);
			Assert.False(Find<Button>(f,"stopbeall").Enabled);

			ChoosePort(f,"3");
			Assert.Equal("100",Find<TextBox>(f,"ap").Text);
			Assert.Equal(prompt.DerivativeGain.ToString(),Find<TextBox>(f,"ad").Text);
			f.Close();
		}

		[Fact]
		public void AutomaticTuning_StopOrClosing_Interrupts()
		{
			Form1 f=Start();
			Button start=StartTuning(f,"3");
			// Stopping just after the first step interrupts the search midway. The list must then
			// hold only the interrupt message.
			Assert.True(WaitFor(delegate { return Find<TextBox>(f,"apb").Text=="128"; },3000));
			Find<Button>(f,"stopbeall").PerformClick();
			Assert.True(EndsWith(f,"MEGSZAKÍTVA..."));
			Assert.True(start.Enabled);

			// A second run is started and the form is closed while it runs. Closing must leave the
			// same single message and a closed port.
			start.PerformClick();
			Assert.True(WaitFor(delegate { return !start.Enabled; },3000));
			Pump(1500);
			ListBox hibak=Find<ListBox>(f,"hibak");
			AxMSCommLib.AxMSComm com=Find<AxMSCommLib.AxMSComm>(f,"com1");
			f.Close();
			Assert.Equal(new object[]{"MEGSZAKÍTVA..."},new System.Collections.ArrayList(hibak.Items).ToArray());
			Assert.False(com.PortOpen);
		}

		[Fact]
		public void AutomaticTuning_NoPort_And_NoStream_ShowABox()
		{
			Form1 f=Start();
			// With no port the ERROR box comes at once. On port 4 one box appears, and the run
			// ends with the same message as a stop and a usable start button.
			Assert.Equal(new[]{"ERROR"},CloseBoxes(delegate { StartTuning(f,null); },2000));
			Assert.Single(CloseBoxes(delegate { StartTuning(f,"4"); },3000));
			Assert.True(EndsWith(f,"MEGSZAKÍTVA..."));
			Assert.True(Find<Button>(f,"beall_kezd").Enabled);
			f.Close();
		}

		/// <summary>
		/// Chooses port (none when null), opens tab 2 and presses the start button.
		/// </summary>
		static Button StartTuning(Form1 f,string port)
		{
			if(port!=null)	ChoosePort(f,port);
			Find<TabControl>(f,"tabControl1").SelectedIndex=1;
			Button start=Find<Button>(f,"beall_kezd");
			start.PerformClick();
			return start;
		}

		static bool EndsWith(Form1 f,string text)
		{
			ListBox hibak=Find<ListBox>(f,"hibak");
			// Passes only when the list holds exactly one line, so any extra message fails the
			// check.
			return WaitFor(delegate { return hibak.Items.Count==1 && (string)hibak.Items[0]==text; },5000);
		}

		[Fact]
		public void Bisection_StepsUpAndDown_AndEndsWhenTheBoundsMeetOrTouch()
		{
			FieldInfo megvan=typeof(Form1).GetField("megvan",BindingFlags.NonPublic|BindingFlags.Instance);
			Form1 f=new Form1();
			// From 128 the result is 191. From 191 with true it is 159, midway back toward 128,
			// rounded down. Neither step ends the search, so megvan stays false.
			Assert.Equal(191,f.gyorskezelo(128,false));
			Assert.Equal(159,f.gyorskezelo(191,true));
			Assert.False((bool)megvan.GetValue(f));
			f.Dispose();

			// Each row is the start value, the flag as 0 or 1, and the expected result. At these
			// edges the bounds meet or touch, so megvan must become true.
			foreach(int[] c in new[]{new[]{1,1,2},new[]{0,1,1},new[]{255,0,255}})
			{
				Form1 edge=new Form1();
				Assert.Equal(c[2],edge.gyorskezelo((byte)c[0],c[1]==1));
				Assert.True((bool)megvan.GetValue(edge));
				edge.Dispose();
			}
		}

		[Fact]
		public void Period_DocumentedExample_DataStartingWithZero_AndDataRunningOff()
		{
			Form1 f=new Form1();
			TextBox pu=Find<TextBox>(f,"Pu");
			Assert.True(f.periodus_megh(new byte[]{5,5,0,0,7,7,0,0,3,3,0}));
			Assert.Equal("Pu=8",pu.Text);
			Assert.True(f.periodus_megh(new byte[]{0,5,0,7,7,7,0}));
			Assert.Equal("Pu=6",pu.Text);
			// The first array without its final 0 returns false and leaves Pu at 6, so a failed
			// search does not overwrite the shown period.
			Assert.False(f.periodus_megh(new byte[]{5,5,0,0,7,7,0,0,3,3}));
			Assert.Equal("Pu=6",pu.Text);
			f.Dispose();
		}

		[Fact]
		public void Oscillation_AnyOfTheFirst50BytesDiffering_OrTooFewBytes()
		{
			Form1 f=new Form1();
			FieldInfo bt=typeof(Form1).GetField("bt",BindingFlags.NonPublic|BindingFlags.Instance);
			// Sixty zeros count as still. A change at index 49 counts and one at index 50 does
			// not, so only the first 50 bytes are compared. Fewer than 50 bytes throws instead of
			// returning false.
			byte[] csendes=new byte[60];
			bt.SetValue(f,csendes);
			Assert.False(f.lengeserzekelo());
			csendes[49]=40;
			Assert.True(f.lengeserzekelo());
			csendes[49]=0;
			csendes[50]=40;
			Assert.False(f.lengeserzekelo());
			bt.SetValue(f,new byte[49]);
			Assert.Throws<IndexOutOfRangeException>(delegate { f.lengeserzekelo(); });
			f.Dispose();
		}
	}
}
