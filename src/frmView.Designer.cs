namespace iSetupCom
{
public partial class frmView
{
	private System.ComponentModel.IContainer components = null;

	private System.Windows.Forms.Label lblCom;

	private System.Windows.Forms.Label lblComStatus;

	private System.Windows.Forms.Label lblNet;

	private System.Windows.Forms.Label lblNetStatus;

	private System.Windows.Forms.ListBox lstMsg;

	protected override void Dispose(bool disposing)
	{
		if (disposing)
		{
			objClose();
			if (components != null)
			{
				components.Dispose();
			}
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		this.lblCom = new System.Windows.Forms.Label();
		this.lblComStatus = new System.Windows.Forms.Label();
		this.lblNet = new System.Windows.Forms.Label();
		this.lblNetStatus = new System.Windows.Forms.Label();
		this.lstMsg = new System.Windows.Forms.ListBox();
		SuspendLayout();
		this.lblCom.Location = new System.Drawing.Point(20, 16);
		this.lblCom.Name = "lblCom";
		this.lblCom.Size = new System.Drawing.Size(80, 22);
		this.lblCom.Text = "Serial";
		this.lblComStatus.Location = new System.Drawing.Point(100, 16);
		this.lblComStatus.Name = "lblComStatus";
		this.lblComStatus.Size = new System.Drawing.Size(150, 22);
		this.lblComStatus.Text = "Down";
		this.lblNet.Location = new System.Drawing.Point(280, 16);
		this.lblNet.Name = "lblNet";
		this.lblNet.Size = new System.Drawing.Size(80, 22);
		this.lblNet.Text = "Network";
		this.lblNetStatus.Location = new System.Drawing.Point(360, 16);
		this.lblNetStatus.Name = "lblNetStatus";
		this.lblNetStatus.Size = new System.Drawing.Size(150, 22);
		this.lblNetStatus.Text = "Down";
		this.lstMsg.Location = new System.Drawing.Point(20, 46);
		this.lstMsg.Name = "lstMsg";
		this.lstMsg.Size = new System.Drawing.Size(510, 180);
		base.BackColor = System.Drawing.Color.White;
		base.ClientSize = new System.Drawing.Size(550, 240);
		base.Controls.Add(this.lblCom);
		base.Controls.Add(this.lblComStatus);
		base.Controls.Add(this.lblNet);
		base.Controls.Add(this.lblNetStatus);
		base.Controls.Add(this.lstMsg);
		base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
		base.Name = "frmView";
		base.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
		base.Text = "Run";
		base.Load += new System.EventHandler(frmView_Load);
		ResumeLayout(false);
	}
}
}
