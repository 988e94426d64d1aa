/*
 * Shows the application's product name and version in a fixed Help dialog.
 */
using System;
using System.Windows.Forms;

namespace iSetupCom
{
public partial class frmAbout : Form
{
	public frmAbout()
	{
		InitializeComponent();
		this.lblName.Text = Application.ProductName + "  Version " + Application.ProductVersion;
	}
}
}
