namespace iSetupCom
{
public partial class frmSearch
{
	private System.ComponentModel.IContainer components = null;

	private System.Windows.Forms.Label lblIP;

	private System.Windows.Forms.TextBox txtIP;

	private System.Windows.Forms.Button btnSearch;

	private System.Windows.Forms.ListBox lstResult;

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
		this.lblIP = new System.Windows.Forms.Label();
		this.txtIP = new System.Windows.Forms.TextBox();
		this.btnSearch = new System.Windows.Forms.Button();
		this.lstResult = new System.Windows.Forms.ListBox();
		SuspendLayout();
		this.lblIP.Location = new System.Drawing.Point(20, 20);
		this.lblIP.Name = "lblIP";
		this.lblIP.Size = new System.Drawing.Size(80, 22);
		this.lblIP.Text = "IP Address";
		this.txtIP.Location = new System.Drawing.Point(110, 18);
		this.txtIP.Name = "txtIP";
		this.txtIP.Size = new System.Drawing.Size(250, 22);
		this.btnSearch.Location = new System.Drawing.Point(380, 16);
		this.btnSearch.Name = "btnSearch";
		this.btnSearch.Size = new System.Drawing.Size(100, 26);
		this.btnSearch.Text = "Search";
		this.btnSearch.Click += new System.EventHandler(btnSearch_Click);
		this.lstResult.Location = new System.Drawing.Point(20, 56);
		this.lstResult.Name = "lstResult";
		this.lstResult.Size = new System.Drawing.Size(510, 170);
		base.AcceptButton = this.btnSearch;
		base.BackColor = System.Drawing.Color.White;
		base.ClientSize = new System.Drawing.Size(550, 240);
		base.Controls.Add(this.lblIP);
		base.Controls.Add(this.txtIP);
		base.Controls.Add(this.btnSearch);
		base.Controls.Add(this.lstResult);
		base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
		base.Name = "frmSearch";
		base.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
		base.Text = "Search";
		ResumeLayout(false);
		PerformLayout();
	}
}
}
