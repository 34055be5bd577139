using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: Xunit.v3.Parallelization(Mode = Xunit.Sdk.ParallelMode.None)]

namespace soros_hiba.Tests
{
	/// <summary>
	/// Starts Form1 as Main does and reaches its controls by name, as a user reaches them on
	/// screen. Serial tests need the stand-ins that stubs/host.sh starts (ports 3 and 4).
	/// </summary>
	static class FormHelper
	{
		public static Form1 Start()
		{
			Form1 f=new Form1();
			f.Show();
			Pump(100);
			return f;
		}

		public static T Find<T>(Form f,string name) where T:Control
		{
			return (T)f.Controls.Find(name,true)[0];
		}

		public static void Pump(int ms)
		{
			WaitFor(delegate { return false; },ms);
		}

		public static bool WaitFor(Func<bool> condition,int ms)
		{
			Stopwatch sw=Stopwatch.StartNew();
			while(!condition())
			{
				if(sw.ElapsedMilliseconds>ms)	return false;
				Application.DoEvents();
				Thread.Sleep(10);
			}
			return true;
		}

		/// <summary>
		/// Opens tab 1, which lists the ports anew, and chooses port from the list.
		/// </summary>
		public static void ChoosePort(Form1 f,string port)
		{
			TabControl tabs=Find<TabControl>(f,"tabControl1");
			if(tabs.SelectedIndex==0)	tabs.SelectedIndex=1;
			tabs.SelectedIndex=0;
			Find<ComboBox>(f,"valasztport").SelectedItem=port;
			Pump(50);
		}

		/// <summary>
		/// Runs action and closes each message box that shows while it runs or up to wait ms
		/// after, whichever thread shows it. Returns their captions.
		/// </summary>
		public static List<string> CloseBoxes(Action action,int wait)
		{
			List<Form> seen=new List<Form>();
			List<string> captions=new List<string>();
			System.Windows.Forms.Timer t=new System.Windows.Forms.Timer();
			t.Interval=100;
			t.Tick+=delegate
			{
				foreach(Form box in OpenForms())
					if(box.GetType().Name=="MessageBoxForm" && !seen.Contains(box))
					{
						seen.Add(box);
						captions.Add(box.Text);
						box.BeginInvoke(new MethodInvoker(box.Close));
					}
			};
			t.Start();
			action();
			WaitFor(delegate { return captions.Count>0; },wait);
			Pump(200);
			t.Stop();
			t.Dispose();
			return captions;
		}

		public static Form[] OpenForms()
		{
			Form[] forms=new Form[Application.OpenForms.Count];
			((System.Collections.ICollection)Application.OpenForms).CopyTo(forms,0);
			return forms;
		}
	}
}
