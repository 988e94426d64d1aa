using System;
using System.IO;
using System.Windows.Forms;

namespace iSetupCom
{
public partial class frmSetup : Form
{
	/// <summary>
	/// The plain settings file beside the program: one value a line, in the order that
	/// setComProty and then setNetProty take them.
	/// </summary>
	public static string strSetupFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "iSetupCom.cfg");

	public frmSetup()
	{
		InitializeComponent();
	}

	/// <summary>
	/// Port name, baud rate, data bits, parity, stop bits, IP, port, protocol and mode; the
	/// defaults when there is no file.
	/// </summary>
	public static string[] ReadSetup()
	{
		if (File.Exists(strSetupFile))
		{
			return File.ReadAllLines(strSetupFile);
		}
		return new string[] { "COM1", "9600", "8", "NONE", "1", "127.0.0.1", "4001", "TCP", "Server" };
	}

	private void frmSetup_Load(object sender, EventArgs e)
	{
		string[] strSetup = ReadSetup();
		this.txtComName.Text = strSetup[0];
		this.txtBaudRate.Text = strSetup[1];
		this.txtLength.Text = strSetup[2];
		this.cboParity.Text = strSetup[3];
		this.cboSB.Text = strSetup[4];
		this.txtIP.Text = strSetup[5];
		this.txtPort.Text = strSetup[6];
		this.cboProto.Text = strSetup[7];
		this.cboMode.Text = strSetup[8];
	}

	private void btnSave_Click(object sender, EventArgs e)
	{
		File.WriteAllLines(strSetupFile, new string[] { this.txtComName.Text, this.txtBaudRate.Text, this.txtLength.Text, this.cboParity.Text, this.cboSB.Text, this.txtIP.Text, this.txtPort.Text, this.cboProto.Text, this.cboMode.Text });
	}
}
}
