namespace iSetupCom
{
public partial class frmSetup
{
	private System.ComponentModel.IContainer components = null;

	private System.Windows.Forms.Label lblComName;

	private System.Windows.Forms.TextBox txtComName;

	private System.Windows.Forms.Label lblBaudRate;

	private System.Windows.Forms.TextBox txtBaudRate;

	private System.Windows.Forms.Label lblLength;

	private System.Windows.Forms.TextBox txtLength;

	private System.Windows.Forms.Label lblParity;

	private System.Windows.Forms.ComboBox cboParity;

	private System.Windows.Forms.Label lblSB;

	private System.Windows.Forms.ComboBox cboSB;

	private System.Windows.Forms.Label lblIP;

	private System.Windows.Forms.TextBox txtIP;

	private System.Windows.Forms.Label lblPort;

	private System.Windows.Forms.TextBox txtPort;

	private System.Windows.Forms.Label lblProto;

	private System.Windows.Forms.ComboBox cboProto;

	private System.Windows.Forms.Label lblMode;

	private System.Windows.Forms.ComboBox cboMode;

	private System.Windows.Forms.Button btnSave;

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
		this.lblComName = new System.Windows.Forms.Label();
		this.txtComName = new System.Windows.Forms.TextBox();
		this.lblBaudRate = new System.Windows.Forms.Label();
		this.txtBaudRate = new System.Windows.Forms.TextBox();
		this.lblLength = new System.Windows.Forms.Label();
		this.txtLength = new System.Windows.Forms.TextBox();
		this.lblParity = new System.Windows.Forms.Label();
		this.cboParity = new System.Windows.Forms.ComboBox();
		this.lblSB = new System.Windows.Forms.Label();
		this.cboSB = new System.Windows.Forms.ComboBox();
		this.lblIP = new System.Windows.Forms.Label();
		this.txtIP = new System.Windows.Forms.TextBox();
		this.lblPort = new System.Windows.Forms.Label();
		this.txtPort = new System.Windows.Forms.TextBox();
		this.lblProto = new System.Windows.Forms.Label();
		this.cboProto = new System.Windows.Forms.ComboBox();
		this.lblMode = new System.Windows.Forms.Label();
		this.cboMode = new System.Windows.Forms.ComboBox();
		this.btnSave = new System.Windows.Forms.Button();
		SuspendLayout();
		this.lblComName.Location = new System.Drawing.Point(20, 19);
		this.lblComName.Name = "lblComName";
		this.lblComName.Size = new System.Drawing.Size(90, 22);
		this.lblComName.Text = "Port Name";
		this.txtComName.Location = new System.Drawing.Point(120, 16);
		this.txtComName.Name = "txtComName";
		this.txtComName.Size = new System.Drawing.Size(150, 22);
		this.lblBaudRate.Location = new System.Drawing.Point(20, 53);
		this.lblBaudRate.Name = "lblBaudRate";
		this.lblBaudRate.Size = new System.Drawing.Size(90, 22);
		this.lblBaudRate.Text = "Baud Rate";
		this.txtBaudRate.Location = new System.Drawing.Point(120, 50);
		this.txtBaudRate.Name = "txtBaudRate";
		this.txtBaudRate.Size = new System.Drawing.Size(150, 22);
		this.lblLength.Location = new System.Drawing.Point(20, 87);
		this.lblLength.Name = "lblLength";
		this.lblLength.Size = new System.Drawing.Size(90, 22);
		this.lblLength.Text = "Data Bits";
		this.txtLength.Location = new System.Drawing.Point(120, 84);
		this.txtLength.Name = "txtLength";
		this.txtLength.Size = new System.Drawing.Size(150, 22);
		this.lblParity.Location = new System.Drawing.Point(20, 121);
		this.lblParity.Name = "lblParity";
		this.lblParity.Size = new System.Drawing.Size(90, 22);
		this.lblParity.Text = "Parity";
		this.cboParity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.cboParity.Items.AddRange(new object[] { "NONE", "ODD", "EVEN" });
		this.cboParity.Location = new System.Drawing.Point(120, 118);
		this.cboParity.Name = "cboParity";
		this.cboParity.Size = new System.Drawing.Size(150, 22);
		this.lblSB.Location = new System.Drawing.Point(20, 155);
		this.lblSB.Name = "lblSB";
		this.lblSB.Size = new System.Drawing.Size(90, 22);
		this.lblSB.Text = "Stop Bits";
		this.cboSB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.cboSB.Items.AddRange(new object[] { "1", "2" });
		this.cboSB.Location = new System.Drawing.Point(120, 152);
		this.cboSB.Name = "cboSB";
		this.cboSB.Size = new System.Drawing.Size(150, 22);
		this.lblIP.Location = new System.Drawing.Point(290, 19);
		this.lblIP.Name = "lblIP";
		this.lblIP.Size = new System.Drawing.Size(90, 22);
		this.lblIP.Text = "IP Address";
		this.txtIP.Location = new System.Drawing.Point(390, 16);
		this.txtIP.Name = "txtIP";
		this.txtIP.Size = new System.Drawing.Size(150, 22);
		this.lblPort.Location = new System.Drawing.Point(290, 53);
		this.lblPort.Name = "lblPort";
		this.lblPort.Size = new System.Drawing.Size(90, 22);
		this.lblPort.Text = "Port";
		this.txtPort.Location = new System.Drawing.Point(390, 50);
		this.txtPort.Name = "txtPort";
		this.txtPort.Size = new System.Drawing.Size(150, 22);
		this.lblProto.Location = new System.Drawing.Point(290, 87);
		this.lblProto.Name = "lblProto";
		this.lblProto.Size = new System.Drawing.Size(90, 22);
		this.lblProto.Text = "Protocol";
		this.cboProto.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.cboProto.Items.AddRange(new object[] { "TCP", "UDP" });
		this.cboProto.Location = new System.Drawing.Point(390, 84);
		this.cboProto.Name = "cboProto";
		this.cboProto.Size = new System.Drawing.Size(150, 22);
		this.lblMode.Location = new System.Drawing.Point(290, 121);
		this.lblMode.Name = "lblMode";
		this.lblMode.Size = new System.Drawing.Size(90, 22);
		this.lblMode.Text = "Mode";
		this.cboMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.cboMode.Items.AddRange(new object[] { "Server", "Client" });
		this.cboMode.Location = new System.Drawing.Point(390, 118);
		this.cboMode.Name = "cboMode";
		this.cboMode.Size = new System.Drawing.Size(150, 22);
		this.btnSave.Location = new System.Drawing.Point(390, 154);
		this.btnSave.Name = "btnSave";
		this.btnSave.Size = new System.Drawing.Size(100, 26);
		this.btnSave.Text = "Save";
		this.btnSave.Click += new System.EventHandler(btnSave_Click);
		base.BackColor = System.Drawing.Color.White;
		base.ClientSize = new System.Drawing.Size(550, 240);
		base.Controls.Add(this.lblComName);
		base.Controls.Add(this.txtComName);
		base.Controls.Add(this.lblBaudRate);
		base.Controls.Add(this.txtBaudRate);
		base.Controls.Add(this.lblLength);
		base.Controls.Add(this.txtLength);
		base.Controls.Add(this.lblParity);
		base.Controls.Add(this.cboParity);
		base.Controls.Add(this.lblSB);
		base.Controls.Add(this.cboSB);
		base.Controls.Add(this.lblIP);
		base.Controls.Add(this.txtIP);
		base.Controls.Add(this.lblPort);
		base.Controls.Add(this.txtPort);
		base.Controls.Add(this.lblProto);
		base.Controls.Add(this.cboProto);
		base.Controls.Add(this.lblMode);
		base.Controls.Add(this.cboMode);
		base.Controls.Add(this.btnSave);
		base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
		base.Name = "frmSetup";
		base.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
		base.Text = "Setup";
		base.Load += new System.EventHandler(frmSetup_Load);
		ResumeLayout(false);
		PerformLayout();
	}
}
}
