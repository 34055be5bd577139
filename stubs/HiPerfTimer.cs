// Stand-in for the Win32.HiPerfTimer class that the form was built with (outside code, not in
// this repository): a high-resolution timer, here handed on to System.Diagnostics.Stopwatch.
using System.Diagnostics;

namespace Win32
{
	public class HiPerfTimer
	{
		private Stopwatch ora=new Stopwatch();
		private double hossz=0;

		public void Start()
		{
			ora.Reset();
			ora.Start();
		}

		public void Stop()
		{
			hossz=ora.Elapsed.TotalSeconds;
		}

		/// <summary>
		/// Seconds from the last Start to the last Stop.
		/// </summary>
		public double Duration
		{
			get { return hossz; }
		}
	}
}
