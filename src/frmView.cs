using System;
using System.Threading;
using System.Windows.Forms;

namespace iSetupCom
{
/// <summary>
/// The Run view: joins a thdComProc to a thdNetProc with the stored settings and shows their
/// status and messages.
/// </summary>
public partial class frmView : Form
{
	public thdComProc comProc;

	public thdNetProc netProc;

	private Thread thdCom;

	private Thread thdNet;

	private Thread thdSend;

	private Thread thdPing;

	// Status 0 down, 1 open or connected, 2 data moving.
	private string[] strStatus = new string[] { "Down", "Open", "Data moving" };

	public frmView()
	{
		InitializeComponent();
	}

	// Load comes again when the handle is made anew (frmMain sets ShowInTaskbar after Show):
	// the bridge starts only once.
	private void frmView_Load(object sender, EventArgs e)
	{
		if (this.comProc == null)
		{
			InitView();
		}
	}

	public void InitView()
	{
		string[] strSetup = frmSetup.ReadSetup();
		this.comProc = new thdComProc();
		this.netProc = new thdNetProc();
		this.comProc.RecComData += new evtRecComData(this.netProc.AddSendData);
		this.netProc.TcpRecData += new evtRecTcpData(this.comProc.AddSendComData);
		this.comProc.ComStus += new evtComStatus(this.showComStatus);
		this.netProc.TcpStatus += new evtComStatus(this.showNetStatus);
		this.comProc.OnComDataTrans += new evtComData(this.showMessage);
		this.netProc.TcpMessage += new evtComData(this.showMessage);
		try
		{
			this.comProc.setComProty(strSetup[0], strSetup[1], strSetup[2], strSetup[3], strSetup[4]);
			this.thdCom = this.startThread(new ThreadStart(this.comProc.comProc));
		}
		catch (Exception e)
		{
			this.showMessage("Com Msg:" + e.Message);
		}
		try
		{
			this.netProc.setNetProty(strSetup[5], strSetup[6], strSetup[7], strSetup[8]);
			this.thdNet = this.startThread(new ThreadStart(this.netProc.NETproc));
			this.thdSend = this.startThread(new ThreadStart(this.netProc.TCPSendData));
			this.thdPing = this.startThread(new ThreadStart(this.netProc.PingProc));
		}
		catch (Exception e)
		{
			this.showMessage("Net Msg:" + e.Message);
		}
	}

	/// <summary>
	/// Ends both workers and all their threads, and closes the serial port and the sockets, so
	/// that the next InitView can open them again.
	/// </summary>
	public void objClose()
	{
		this.endThread(this.thdCom);
		if (this.comProc != null)
		{
			this.comProc.Dispose();
		}
		if (this.netProc != null)
		{
			this.netProc.exitTCP();
		}
		this.endThread(this.thdNet);
		this.endThread(this.thdSend);
		this.endThread(this.thdPing);
	}

	private Thread startThread(ThreadStart thdStart)
	{
		Thread thread = new Thread(thdStart);
		thread.IsBackground = true;
		thread.Start();
		return thread;
	}

	// The send loops never return, so every thread is aborted, as UdpServ_Proc ends its workers.
	private void endThread(Thread thread)
	{
		if (thread != null)
		{
			thread.Abort();
			thread.Join();
		}
	}

	private void showComStatus(int iStu)
	{
		this.runOnUI(delegate { this.lblComStatus.Text = this.strStatus[iStu]; });
	}

	private void showNetStatus(int iStu)
	{
		this.runOnUI(delegate { this.lblNetStatus.Text = this.strStatus[iStu]; });
	}

	private void showMessage(string strMsg)
	{
		this.runOnUI(delegate { this.lstMsg.Items.Add(strMsg); this.lstMsg.TopIndex = this.lstMsg.Items.Count - 1; });
	}

	// The workers raise their events on their own threads: each handler marshals to the UI
	// thread, and drops what comes after the view is gone.
	private void runOnUI(MethodInvoker mthShow)
	{
		try
		{
			this.BeginInvoke(mthShow);
		}
		catch (Exception)
		{
		}
	}
}
}
