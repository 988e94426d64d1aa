namespace iSetupCom
{
public partial class frmAbout
{
	private System.ComponentModel.IContainer components = null;

	private System.Windows.Forms.Label lblName;

	private System.Windows.Forms.Button btnOK;

	protected override void Dispose(bool disposing)
	{
		if (disposing && (components != null))
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		this.lblName = new System.Windows.Forms.Label();
		this.btnOK = new System.Windows.Forms.Button();
		SuspendLayout();
		this.lblName.Location = new System.Drawing.Point(12, 20);
		this.lblName.Name = "lblName";
		this.lblName.Size = new System.Drawing.Size(336, 40);
		this.lblName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
		this.btnOK.Location = new System.Drawing.Point(142, 72);
		this.btnOK.Name = "btnOK";
		this.btnOK.Size = new System.Drawing.Size(75, 25);
		this.btnOK.Text = "OK";
		base.AcceptButton = this.btnOK;
		base.ClientSize = new System.Drawing.Size(360, 110);
		base.Controls.Add(this.lblName);
		base.Controls.Add(this.btnOK);
		base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		base.MaximizeBox = false;
		base.MinimizeBox = false;
		base.Name = "frmAbout";
		base.ShowInTaskbar = false;
		base.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
		base.Text = "Help";
		ResumeLayout(false);
	}
}
}
