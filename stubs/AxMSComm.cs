// Stand-in for Microsoft's MSComm ActiveX control (MSCommLib and its AxMSCommLib wrapper, outside
// code that runs only on Windows), with only the members the form uses. The serial work is handed
// on to System.IO.Ports.SerialPort. The port name is string.Format(COMM_PORT_NAME, CommPort), with
// COMM_PORT_NAME taken from the environment, /dev/ttyS{0} when it is not set.
using System;
using System.ComponentModel;
using System.IO.Ports;
using System.Windows.Forms;

namespace MSCommLib
{
	public enum InputModeConstants
	{
		comInputModeText=0,
		comInputModeBinary=1
	}
}

namespace AxMSCommLib
{
	public class AxMSComm : Control, ISupportInitialize
	{
		private SerialPort port;
		private short commPort=1;
		private string settings="9600,N,8,1";
		private bool rts=false,dtr=false;
		private short inBufferSize=1024,outBufferSize=512;
		private short inputLen=0;
		private MSCommLib.InputModeConstants inputMode=MSCommLib.InputModeConstants.comInputModeText;
		private ContainerControl containingControl;
		private AxHost.State ocxState;

		public event EventHandler OnComm;

		public AxMSComm()
		{
			// The real control is invisible at run time.
			Visible=false;
		}

		public void BeginInit()	{}
		public void EndInit()	{}

		public ContainerControl ContainingControl
		{
			get { return containingControl; }
			set { containingControl=value; }
		}

		public AxHost.State OcxState
		{
			get { return ocxState; }
			set { ocxState=value; }
		}

		public short CommPort
		{
			get { return commPort; }
			set { commPort=value; }
		}

		/// <summary>
		/// "baud,parity,data,stop", e.g. "9600,N,8,1".
		/// </summary>
		public string Settings
		{
			get { return settings; }
			set { settings=value; }
		}

		public bool RTSEnable
		{
			get { return rts; }
			set { rts=value; if(PortOpen) port.RtsEnable=value; }
		}

		public bool DTREnable
		{
			get { return dtr; }
			set { dtr=value; if(PortOpen) port.DtrEnable=value; }
		}

		public short InBufferSize
		{
			get { return inBufferSize; }
			set { inBufferSize=value; }
		}

		public short OutBufferSize
		{
			get { return outBufferSize; }
			set { outBufferSize=value; }
		}

		public MSCommLib.InputModeConstants InputMode
		{
			get { return inputMode; }
			set { inputMode=value; }
		}

		/// <summary>
		/// How many bytes Input takes; 0 takes all that wait.
		/// </summary>
		public short InputLen
		{
			get { return inputLen; }
			set { inputLen=value; }
		}

		/// <summary>
		/// Setting true opens the port and throws when it can't be opened; false closes it.
		/// </summary>
		public bool PortOpen
		{
			get { return port!=null && port.IsOpen; }
			set
			{
				if(!value)
				{
					if(port!=null)	port.Close();
					port=null;
					return;
				}
				if(PortOpen)	throw new InvalidOperationException("Port already open");
				string nev=Environment.GetEnvironmentVariable("COMM_PORT_NAME");
				string[] r=settings.Split(',');
				SerialPort p=new SerialPort(string.Format(nev==null || nev=="" ? "/dev/ttyS{0}" : nev,commPort));
				p.BaudRate=Convert.ToInt32(r[0]);
				p.Parity= r[1]=="E" ? Parity.Even : r[1]=="O" ? Parity.Odd : r[1]=="M" ? Parity.Mark : r[1]=="S" ? Parity.Space : Parity.None;
				p.DataBits=Convert.ToInt32(r[2]);
				p.StopBits= r[3]=="2" ? StopBits.Two : r[3]=="1.5" ? StopBits.OnePointFive : StopBits.One;
				p.ReadBufferSize=inBufferSize;
				p.WriteBufferSize=outBufferSize;
				p.RtsEnable=rts;
				p.DtrEnable=dtr;
				p.Open();
				port=p;
			}
		}

		/// <summary>
		/// Bytes waiting to be read.
		/// </summary>
		public short InBufferCount
		{
			get { return (short)Math.Min(Nyitott().BytesToRead,short.MaxValue); }
		}

		/// <summary>
		/// Takes up to InputLen of the waiting bytes without waiting: a byte[] in binary mode, a
		/// string in text mode.
		/// </summary>
		public object Input
		{
			get
			{
				SerialPort p=Nyitott();
				int db=p.BytesToRead;
				if(inputLen>0 && inputLen<db)	db=inputLen;
				byte[] b=new byte[db];
				int olvasott=0;
				while(olvasott<db)	olvasott+=p.Read(b,olvasott,db-olvasott);
				if(inputMode==MSCommLib.InputModeConstants.comInputModeText)
					return System.Text.Encoding.Default.GetString(b);
				return b;
			}
		}

		/// <summary>
		/// Writes a byte[] to the port.
		/// </summary>
		public object Output
		{
			get { return null; }
			set
			{
				byte[] b=(byte[])value;
				Nyitott().Write(b,0,b.Length);
			}
		}

		private SerialPort Nyitott()
		{
			if(!PortOpen)	throw new InvalidOperationException("Operation valid only when the port is open");
			return port;
		}
	}
}
