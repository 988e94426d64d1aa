using System;
using System.Windows.Forms;

namespace iSetupCom
{
public partial class frmSearch : Form
{
	private thdNetProc netProc;

	public frmSearch()
	{
		InitializeComponent();
		this.netProc = new thdNetProc();
	}

	/// <summary>
	/// Pings the address on the UI thread and lists whether it answered; an address that PingIP
	/// can't ping counts as not answering.
	/// </summary>
	private void btnSearch_Click(object sender, EventArgs e)
	{
		if (this.netProc.PingIP(this.txtIP.Text) == true)
		{
			this.lstResult.Items.Add(this.txtIP.Text + " : Reply");
		}
		else
		{
			this.lstResult.Items.Add(this.txtIP.Text + " : No Reply");
		}
	}
}
}
