namespace iSetupCom
{
public partial class frmMain
{
    private System.ComponentModel.IContainer components;

    private System.Windows.Forms.Button btnMin;

    private System.Windows.Forms.Button btnClose;

    private System.Windows.Forms.Label label1;

    private bool bonSetup = false;

    private int iMouX;

    private int iMouY;

    private System.Windows.Forms.Label lblMnuExit;

    private System.Windows.Forms.Label lblMnuSetup;

    private System.Windows.Forms.Label lblMnuSearch;

    private System.Windows.Forms.Label lblMnuView;

    private System.Windows.Forms.Label lblMnuHelp;

    private System.Windows.Forms.Label lblTitle;

    private System.Windows.Forms.Timer timer1;

    private System.Windows.Forms.NotifyIcon notifyIcon1;

    private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;

    private System.Windows.Forms.ToolStripMenuItem iSetupComToolStripMenuItem;

    private int iWinStatus = 3;

    public event evtExit evtMainExit;

    public event evtMinWin evtMainMin;

    public event evtMove evtMainMove;

    public event evtHideWin evtMainHide;

    public event evtShowWin evtMainShow;

    public frmSearch fSearch;

    public frmSetup fSetup;

    public frmView fView;

    public frmAbout fAbout;

    public frmMain()
    {
        InitializeComponent();
    }

	public void NoOp()
	{
	}

	private void DisposeComponents()
	{
		if (components != null)
		{
			components.Dispose();
		}
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing)
		{
			try
			{
				DisposeComponents();
			}
			finally
			{
				base.Dispose(true);
			}
		}
		else
		{
			base.Dispose(false);
		}
	}

	private void InitializeComponent()
	{
		components = new System.ComponentModel.Container();
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
		this.btnMin = new System.Windows.Forms.Button();
		this.btnClose = new System.Windows.Forms.Button();
		this.label1 = new System.Windows.Forms.Label();
		this.lblMnuExit = new System.Windows.Forms.Label();
		this.lblMnuSetup = new System.Windows.Forms.Label();
		this.lblMnuSearch = new System.Windows.Forms.Label();
		this.lblMnuView = new System.Windows.Forms.Label();
		this.lblMnuHelp = new System.Windows.Forms.Label();
		this.lblTitle = new System.Windows.Forms.Label();
		this.timer1 = new System.Windows.Forms.Timer(this.components);
		this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
		this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
		this.iSetupComToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.contextMenuStrip1.SuspendLayout();
		SuspendLayout();
		this.btnMin.BackgroundImage = (System.Drawing.Image)resources.GetObject("btnMin.BackgroundImage");
		this.btnMin.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
		this.btnMin.Location = new System.Drawing.Point(428, 13);
		this.btnMin.Margin = new System.Windows.Forms.Padding(2);
		this.btnMin.Name = "btnMin";
		this.btnMin.Size = new System.Drawing.Size(36, 34);
		this.btnMin.TabIndex = 1;
		this.btnMin.UseVisualStyleBackColor = true;
		this.btnMin.Click += new System.EventHandler(btnMin_Click);
		this.btnMin.MouseMove += new System.Windows.Forms.MouseEventHandler(btnMin_MouseMove);
		this.btnClose.BackgroundImage = (System.Drawing.Image)resources.GetObject("btnClose.BackgroundImage");
		this.btnClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
		this.btnClose.Location = new System.Drawing.Point(478, 13);
		this.btnClose.Margin = new System.Windows.Forms.Padding(2);
		this.btnClose.Name = "btnClose";
		this.btnClose.Size = new System.Drawing.Size(36, 34);
		this.btnClose.TabIndex = 2;
		this.btnClose.UseVisualStyleBackColor = true;
		this.btnClose.Click += new System.EventHandler(btnClose_Click);
		this.btnClose.MouseMove += new System.Windows.Forms.MouseEventHandler(btnClose_MouseMove);
		this.label1.AutoSize = true;
		this.label1.BackColor = System.Drawing.Color.Transparent;
		this.label1.Font = new System.Drawing.Font("新細明體", 18f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 136);
		this.label1.ForeColor = System.Drawing.Color.Black;
		this.label1.Location = new System.Drawing.Point(99, 20);
		this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
		this.label1.Name = "label1";
		this.label1.Size = new System.Drawing.Size(245, 24);
		this.label1.TabIndex = 3;
		this.label1.Text = "Calrivio VirtualCom";
		this.label1.Click += new System.EventHandler(label1_Click);
		this.label1.MouseDown += new System.Windows.Forms.MouseEventHandler(label1_MouseDown);
		this.label1.MouseMove += new System.Windows.Forms.MouseEventHandler(label1_MouseMove);
		this.lblMnuExit.BackColor = System.Drawing.Color.Transparent;
		this.lblMnuExit.Font = new System.Drawing.Font("新細明體", 13.8f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 136);
		this.lblMnuExit.ForeColor = System.Drawing.Color.Blue;
		this.lblMnuExit.Location = new System.Drawing.Point(47, 67);
		this.lblMnuExit.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
		this.lblMnuExit.Name = "lblMnuExit";
		this.lblMnuExit.Size = new System.Drawing.Size(86, 31);
		this.lblMnuExit.TabIndex = 9;
		this.lblMnuExit.Text = "Exit";
		this.lblMnuExit.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		this.lblMnuExit.Click += new System.EventHandler(lblMnuExit_Click);
		this.lblMnuExit.MouseMove += new System.Windows.Forms.MouseEventHandler(lblMnuExit_MouseMove);
		this.lblMnuSetup.BackColor = System.Drawing.Color.Transparent;
		this.lblMnuSetup.Font = new System.Drawing.Font("新細明體", 13.8f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 136);
		this.lblMnuSetup.ForeColor = System.Drawing.Color.Blue;
		this.lblMnuSetup.Location = new System.Drawing.Point(141, 67);
		this.lblMnuSetup.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
		this.lblMnuSetup.Name = "lblMnuSetup";
		this.lblMnuSetup.Size = new System.Drawing.Size(86, 31);
		this.lblMnuSetup.TabIndex = 10;
		this.lblMnuSetup.Text = "Setup";
		this.lblMnuSetup.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		this.lblMnuSetup.Click += new System.EventHandler(lblMnuSetup_Click);
		this.lblMnuSetup.MouseMove += new System.Windows.Forms.MouseEventHandler(lblMnuSetup_MouseMove);
		this.lblMnuSearch.BackColor = System.Drawing.Color.Transparent;
		this.lblMnuSearch.Font = new System.Drawing.Font("新細明體", 13.8f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 136);
		this.lblMnuSearch.ForeColor = System.Drawing.Color.Blue;
		this.lblMnuSearch.Location = new System.Drawing.Point(234, 67);
		this.lblMnuSearch.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
		this.lblMnuSearch.Name = "lblMnuSearch";
		this.lblMnuSearch.Size = new System.Drawing.Size(86, 31);
		this.lblMnuSearch.TabIndex = 11;
		this.lblMnuSearch.Text = "Search";
		this.lblMnuSearch.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		this.lblMnuSearch.Click += new System.EventHandler(lblMnuSearch_Click);
		this.lblMnuSearch.MouseMove += new System.Windows.Forms.MouseEventHandler(lblMnuSearch_MouseMove);
		this.lblMnuView.BackColor = System.Drawing.Color.Transparent;
		this.lblMnuView.Font = new System.Drawing.Font("新細明體", 13.8f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 136);
		this.lblMnuView.ForeColor = System.Drawing.Color.Blue;
		this.lblMnuView.Location = new System.Drawing.Point(326, 67);
		this.lblMnuView.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
		this.lblMnuView.Name = "lblMnuView";
		this.lblMnuView.Size = new System.Drawing.Size(86, 31);
		this.lblMnuView.TabIndex = 12;
		this.lblMnuView.Text = "Run";
		this.lblMnuView.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		this.lblMnuView.Click += new System.EventHandler(lblMnuView_Click);
		this.lblMnuView.MouseMove += new System.Windows.Forms.MouseEventHandler(lblMnuView_MouseMove);
		this.lblMnuHelp.BackColor = System.Drawing.Color.Transparent;
		this.lblMnuHelp.Font = new System.Drawing.Font("新細明體", 13.8f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 136);
		this.lblMnuHelp.ForeColor = System.Drawing.Color.Blue;
		this.lblMnuHelp.Location = new System.Drawing.Point(419, 67);
		this.lblMnuHelp.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
		this.lblMnuHelp.Name = "lblMnuHelp";
		this.lblMnuHelp.Size = new System.Drawing.Size(86, 31);
		this.lblMnuHelp.TabIndex = 13;
		this.lblMnuHelp.Text = "Help";
		this.lblMnuHelp.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		this.lblMnuHelp.Click += new System.EventHandler(lblMnuHelp_Click);
		this.lblMnuHelp.MouseMove += new System.Windows.Forms.MouseEventHandler(lblMnuHelp_MouseMove);
		this.lblTitle.BackColor = System.Drawing.Color.Transparent;
		this.lblTitle.Font = new System.Drawing.Font("新細明體", 18f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 136);
		this.lblTitle.ForeColor = System.Drawing.Color.Black;
		this.lblTitle.Location = new System.Drawing.Point(127, 108);
		this.lblTitle.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
		this.lblTitle.Name = "lblTitle";
		this.lblTitle.Size = new System.Drawing.Size(299, 40);
		this.lblTitle.TabIndex = 14;
		this.lblTitle.Text = "Setup Com";
		this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		this.timer1.Interval = 50;
		this.timer1.Tick += new System.EventHandler(timer1_Tick);
		this.notifyIcon1.ContextMenuStrip = this.contextMenuStrip1;
		this.notifyIcon1.Icon = (System.Drawing.Icon)resources.GetObject("notifyIcon1.Icon");
		this.notifyIcon1.Text = "iSetupCom";
		this.notifyIcon1.Visible = true;
		this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.iSetupComToolStripMenuItem });
		this.contextMenuStrip1.Name = "contextMenuStrip1";
		this.contextMenuStrip1.Size = new System.Drawing.Size(175, 26);
		this.iSetupComToolStripMenuItem.Name = "iSetupComToolStripMenuItem";
		this.iSetupComToolStripMenuItem.Size = new System.Drawing.Size(174, 22);
		this.iSetupComToolStripMenuItem.Text = "Show iVirtualCom";
		this.iSetupComToolStripMenuItem.Click += new System.EventHandler(iSetupComToolStripMenuItem_Click);
		base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
		base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		base.BackColor = System.Drawing.Color.White;
		this.BackgroundImage = (System.Drawing.Image)resources.GetObject("$this.BackgroundImage");
		this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
		base.ClientSize = new System.Drawing.Size(550, 160);
		base.Controls.Add(this.lblTitle);
		base.Controls.Add(this.lblMnuHelp);
		base.Controls.Add(this.lblMnuView);
		base.Controls.Add(this.lblMnuSearch);
		base.Controls.Add(this.lblMnuSetup);
		base.Controls.Add(this.lblMnuExit);
		base.Controls.Add(this.label1);
		base.Controls.Add(this.btnClose);
		base.Controls.Add(this.btnMin);
		base.DoubleBuffered = true;
		base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
		base.MaximizeBox = false;
		base.Name = "frmMain";
		base.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
		base.Text = "Setup Com";
		MinimumSizeChanged += new System.EventHandler(frmMain_MinimumSizeChanged);
		base.Activated += new System.EventHandler(frmMain_Activated);
		base.Deactivate += new System.EventHandler(frmMain_Deactivate);
		base.Load += new System.EventHandler(Form1_Load);
		base.ResizeEnd += new System.EventHandler(frmMain_ResizeEnd);
        this.LocationChanged += new System.EventHandler(Form1_LocationChanged);
		base.Click += new System.EventHandler(frmMain_Click);
		base.MouseDown += new System.Windows.Forms.MouseEventHandler(Form1_MouseDown);
		base.MouseMove += new System.Windows.Forms.MouseEventHandler(Form1_MouseMove);
		base.StyleChanged += new System.EventHandler(frmMain_StyleChanged);
		this.contextMenuStrip1.ResumeLayout(false);
		ResumeLayout(false);
		PerformLayout();
	}

	protected void raise_evtMainExit()
	{
		evtExit eventMainExit = this.evtMainExit;
		if (eventMainExit != null)
		{
			eventMainExit();
		}
	}

	protected void raise_evtMainMin()
	{
		evtMinWin eventMainMin = this.evtMainMin;
		if (eventMainMin != null)
		{
			eventMainMin();
		}
	}

	protected void raise_evtMainMove(int iX, int iY)
	{
		evtMove eventMainMove = this.evtMainMove;
		if (eventMainMove != null)
		{
			eventMainMove(iX, iY);
		}
	}

	protected void raise_evtMainHide()
	{
		evtHideWin eventMainHide = this.evtMainHide;
		if (eventMainHide != null)
		{
			eventMainHide();
		}
	}

	protected void raise_evtMainShow()
	{
		evtShowWin eventMainShow = this.evtMainShow;
		if (eventMainShow != null)
		{
			eventMainShow();
		}
	}
}
}
