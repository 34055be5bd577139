/*
 * Drives Form1 through the port, device, viewer and closing paths the way a user would, with
 * FormHelper picking ports, switching tabs and dismissing message boxes. Each test starts its own
 * form and closes it at the end. Values sent to a device are checked by choosing the port again
 * and reading the boxes back, not by watching serial traffic, so a test passes only if the device
 * kept them.
 */
using System.Windows.Forms;
using AxMSCommLib;
using Xunit;
using static soros_hiba.Tests.FormHelper;

namespace soros_hiba.Tests
{
	/// <summary>
	/// Port list, device settings, manual tuning, error viewer and closing, with the servo
	/// stand-in on port 3 and the stepper stand-in on port 4.
	/// </summary>
	public class SerialTests
	{
		[Fact]
		public void PortList_ListsThePortsThatOpen()
		{
			Form1 f=Start();
			// The list must be exactly "3" then "4", as strings, so an extra port that opens or a
			// different order fails.
			Assert.Equal(new object[]{"3","4"},new System.Collections.ArrayList(Find<ComboBox>(f,"valasztport").Items).ToArray());
			f.Close();
		}

		[Fact]
		public void DeviceSettings_ShowTheServoOrStepperPanel_NoResponse_OrABoxWithNoPort()
		{
			Form1 f=Start();
			TabControl tabs=Find<TabControl>(f,"tabControl1");
			// With no port chosen, opening the device tab raises exactly one box captioned ERROR
			// and shows neither device panel.
			Assert.Equal(new[]{"ERROR"},CloseBoxes(delegate { tabs.SelectedIndex=2; },2000));
			Assert.False(Find<GroupBox>(f,"s_panel").Visible);
			Assert.False(Find<GroupBox>(f,"l_panel").Visible);

			ChoosePort(f,"3");
			tabs.SelectedIndex=2;
			Assert.Equal("Adatok betöltve.",Find<Label>(f,"valasz").Text);
			Assert.True(Find<GroupBox>(f,"s_panel").Visible);
			Assert.False(Find<GroupBox>(f,"l_panel").Visible);

			// Choosing port 4 after port 3 also checks that the servo panel is hidden again once
			// the stepper panel shows.
			ChoosePort(f,"4");
			tabs.SelectedIndex=2;
			Assert.Equal("Adatok betöltve.",Find<Label>(f,"valasz").Text);
			Assert.False(Find<GroupBox>(f,"s_panel").Visible);
			Assert.True(Find<GroupBox>(f,"l_panel").Visible);

			// string.Format on "/dev/ptmx" has no {0}, so every port number opens that same
			// device, where nothing answers. ChoosePort relists the ports under the new name, so
			// "0" can be chosen. The finally block restores the variable so later tests open their
			// usual ports.
			string ports=System.Environment.GetEnvironmentVariable("COMM_PORT_NAME");
			System.Environment.SetEnvironmentVariable("COMM_PORT_NAME","/dev/ptmx");
			try
			{
				ChoosePort(f,"0");
				tabs.SelectedIndex=2;
				Assert.Equal("Nincs válasz a vezérlőtől!",Find<Label>(f,"valasz").Text);
				Assert.False(Find<GroupBox>(f,"l_panel").Visible);
			}
			finally { System.Environment.SetEnvironmentVariable("COMM_PORT_NAME",ports); }
			f.Close();
		}

		[Fact]
		public void ManualTuning_Servo_FrameIsKept_AndReadBack()
		{
			Form1 f=Start();
			ChoosePort(f,"3");
			Find<TabControl>(f,"tabControl1").SelectedIndex=2;
			SetServo(f,"21","32","43","54","65",true,77,199);
			Find<CheckBox>(f,"eeprom").Checked=true;
			Find<Button>(f,"kezi_letolt").PerformClick();
			// Every box is overwritten with "-", 0 or e2x after sending, so the read-back can only
			// pass if the values come from the device.
			SetServo(f,"-","-","-","-","-",false,0,0);

			ChoosePort(f,"3");
			Assert.Equal(new[]{"21","32","43","54","65"},new[]{Find<TextBox>(f,"ap").Text,Find<TextBox>(f,"ad").Text,
				Find<TextBox>(f,"ai").Text,Find<TextBox>(f,"alap").Text,Find<TextBox>(f,"pf").Text});
			Assert.True(Find<RadioButton>(f,"e4x").Checked);
			// The test never sets pwmlima, yet it must read back 199, the limit sent through
			// pwmlimit.
			Assert.Equal(77,Find<NumericUpDown>(f,"interv").Value);
			Assert.Equal(199,Find<NumericUpDown>(f,"pwmlimit").Value);
			Assert.Equal(199,Find<NumericUpDown>(f,"pwmlima").Value);

			// A box out of 0..255 sends nothing and leaves the button usable.
			Find<TabControl>(f,"tabControl1").SelectedIndex=2;
			SetServo(f,"1","2","3","4","300",false,5,6);
			Assert.Equal(new[]{"ERROR"},CloseBoxes(delegate { Find<Button>(f,"kezi_letolt").PerformClick(); },2000));
			Assert.True(Find<Button>(f,"kezi_letolt").Enabled);
			// Reading back pf=65 and limit 199 shows that none of the boxes from the rejected send
			// reached the device, not even the four valid ones.
			ChoosePort(f,"3");
			Assert.Equal("65",Find<TextBox>(f,"pf").Text);
			Assert.Equal(199,Find<NumericUpDown>(f,"pwmlimit").Value);
			f.Close();
		}

		[Fact]
		public void ManualTuning_Stepper_FrameIsKept_AndReadBack()
		{
			Form1 f=Start();
			ChoosePort(f,"4");
			Find<TabControl>(f,"tabControl1").SelectedIndex=2;
			Find<NumericUpDown>(f,"aram").Value=44;
			Find<NumericUpDown>(f,"aramall").Value=11;
			Find<RadioButton>(f,"ms3").Checked=true;
			Find<CheckBox>(f,"leeprom").Checked=true;
			Find<Button>(f,"letoltl").PerformClick();
			// Current and microstep are changed after sending, so the read-back below proves the
			// device kept 44, 11 and ms3.
			Find<NumericUpDown>(f,"aram").Value=0;
			Find<RadioButton>(f,"ms1").Checked=true;

			ChoosePort(f,"4");
			Assert.Equal(44,Find<NumericUpDown>(f,"aram").Value);
			Assert.Equal(11,Find<NumericUpDown>(f,"aramall").Value);
			Assert.True(Find<RadioButton>(f,"ms3").Checked);
			f.Close();
		}

		[Fact]
		public void ErrorViewer_FlatBelowCriticalGain_OscillatesAtIt_AndStopsOffItsTab()
		{
			Form1 f=Start();
			TabControl tabs=Find<TabControl>(f,"tabControl1");
			Label plusz=Find<Label>(f,"pluszsz"),minusz=Find<Label>(f,"minuszsz"),puffer=Find<Label>(f,"label13");
			ChoosePort(f,"3");
			tabs.SelectedIndex=2;
			// A gain of 20 lies below the critical gain, so the error stays flat at +0 and -0.
			// Later, 150 sets it at the critical gain, where the error swings to ±40.
			SetServo(f,"20","1","1","1","1",false,50,255);
			Find<Button>(f,"kezi_letolt").PerformClick();
			tabs.SelectedIndex=3;
			Assert.True(WaitFor(delegate { return minusz.Text!=""; },5000));
			Assert.StartsWith("Puffer: ",puffer.Text);
			Assert.Equal("+0",plusz.Text);
			Assert.Equal("-0",minusz.Text);
			Assert.True(f.TopMost);
			// Unchecking chb1 must clear TopMost, which the viewer set.
			Find<CheckBox>(f,"chb1").CheckState=CheckState.Unchecked;
			Assert.False(f.TopMost);

			tabs.SelectedIndex=2;
			Find<TextBox>(f,"ap").Text="150";
			Find<Button>(f,"kezi_letolt").PerformClick();
			puffer.Text="";
			tabs.SelectedIndex=3;
			Assert.True(WaitFor(delegate { return plusz.Text=="+40" && minusz.Text=="-40"; },5000));

			// The viewer gets 300 ms to wind down after leaving its tab. The buffer label then has
			// to stay empty for 1.5 s, which shows that no more readings arrive.
			tabs.SelectedIndex=4;
			Pump(300);
			puffer.Text="";
			Pump(1500);
			Assert.Equal("",puffer.Text);
			f.Close();
		}

		[Fact]
		public void Closing_WhileTheViewerRuns_ClosesThePort()
		{
			Form1 f=Start();
			AxMSComm com=Find<AxMSComm>(f,"com1");
			ChoosePort(f,"3");
			Find<TabControl>(f,"tabControl1").SelectedIndex=3;
			// A non-empty buffer label proves the viewer has the port open before the form closes.
			Assert.True(WaitFor(delegate { return Find<Label>(f,"label13").Text!=""; },5000));
			Assert.True(com.PortOpen);
			f.Close();
			Assert.False(com.PortOpen);
		}

		/// <summary>
		/// Fills the five gain boxes, the encoder mode (x4 true chooses e4x, false chooses e2x),
		/// the interval and the PWM limit. It does not press the send button.
		/// </summary>
		static void SetServo(Form1 f,string ap,string ad,string ai,string alap,string pf,bool x4,int interval,int pwm)
		{
			Find<TextBox>(f,"ap").Text=ap;
			Find<TextBox>(f,"ad").Text=ad;
			Find<TextBox>(f,"ai").Text=ai;
			Find<TextBox>(f,"alap").Text=alap;
			Find<TextBox>(f,"pf").Text=pf;
			Find<RadioButton>(f,x4 ? "e4x" : "e2x").Checked=true;
			Find<NumericUpDown>(f,"interv").Value=interval;
			Find<NumericUpDown>(f,"pwmlimit").Value=pwm;
		}
	}
}
