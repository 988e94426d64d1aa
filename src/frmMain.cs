/*
 * The borderless main form works as a menu bar that shows one child window at a time (setup,
 * search or run view), docked directly below itself. iWinStatus records which child is current (1
 * setup, 2 search, 3 view), and most handlers switch on it. A menu label click sets iWinStatus,
 * hides every child through HideFrm, then calls LocateChang to place the current child under the
 * form. Dragging, minimizing, hiding, showing and exiting are passed to subscribers through the
 * evtMain* events.
 */
using System;
using System.Windows.Forms;

namespace iSetupCom
{
public partial class frmMain : Form
{
	/// <summary>
	/// Creates the three child forms. Only the view is shown at start, which matches iWinStatus =
	/// 3. It is docked at Top + Height, so a form at Top 100 with Height 160 puts the view's top at
	/// 260.
	/// </summary>
	private void Form1_Load(object sender, EventArgs e)
	{
		Width = 550;
		Height = 160;
		Visible = true;
		iWinStatus = 3;
		fSetup = new frmSetup();
		fSetup.ShowInTaskbar = false;
		fSetup.Visible = false;
		fView = new frmView();
		bonSetup = false;

		fSearch = new frmSearch();
		fSearch.Visible = false;
		fSearch.ShowInTaskbar = false;

		fView.Visible = true;
		fView.Show();
		fView.Top = base.Top + base.Height;
		fView.Left = base.Left;
		fView.ShowInTaskbar = false;
		fView.Visible = true;

		this.lblTitle.Text = "Run";
	}

	private void systemsToolStripMenuItem_Click(object sender, EventArgs e)
	{
		// Disposes the setup and view children before this form.
		fSetup.Dispose();
		fView.Dispose();
		Dispose();
	}

	private void viewVToolStripMenuItem_Click(object sender, EventArgs e)
	{
		// bonSetup is set whenever setup was shown, so the view is reinitialized once on the way
		// back.
		if (bonSetup == true)
		{
			bonSetup = false;
			fView.InitView();
		}

		fView.Visible = true;
		fSetup.Visible = false;
	}

	private void helpHToolStripMenuItem_Click(object sender, EventArgs e)
	{
		fAbout = new frmAbout();
		fAbout.ShowDialog();
	}

	private void comToTCPToolStripMenuItem_Click(object sender, EventArgs e)
	{
        // objClose is called on the view before setup is shown; bonSetup makes the next switch to
        // the view call InitView.
        bonSetup = true;
		fView.Visible = false;
		fView.objClose();
		fSetup.Visible = true;
	}

	private void searchDeviceToolStripMenuItem_Click(object sender, EventArgs e)
	{
		if (fView.Visible == true)
		{
			fView.Visible = false;
		}
		if (fSetup.Visible == true)
		{
			fSetup.Visible = false;
		}
		fSearch.Visible = true;
	}



	private void btnClose_Click(object sender, EventArgs e)
	{
		// Close only hides the form and its current child. The tray icon is then made visible so
		// that iSetupComToolStripMenuItem_Click can restore both.
		switch (iWinStatus)
		{
			case 1:
				fSetup.Visible = false;
				break;
			case 2:
				fSearch.Visible = false;
				break;
			case 3:
				fView.Visible = false;
				break;
		}
		Visible = false;
		raise_evtMainHide();		
		notifyIcon1.Visible = true;
	}

	private void Form1_MouseMove(object sender, MouseEventArgs e)
	{
		if (e.Button == MouseButtons.Left)
		{
			// The offset is taken from the point stored at MouseDown. If the press was at (10,5)
			// and the pointer is now at (30,8), subscribers get (20,3).
			raise_evtMainMove(e.X - iMouX,e.Y - iMouY);
		}
	}

	private void Form1_MouseDown(object sender, MouseEventArgs e)
	{
		// The press point is stored for the drag deltas that Form1_MouseMove computes.
		iMouX = e.X;
		iMouY = e.Y;
	}

	/// <summary>
	/// Places the current child under this form and shows it. Case 0 disposes the children and this
	/// form instead. Any exception is swallowed, so a move or a menu switch never throws from here.
	/// </summary>
	private void LocateChang()
	{
		try
		{
			switch (iWinStatus)
			{
				case 0:
					fSetup.Dispose();
					fView.Dispose();
					Dispose();
					break;
				case 1:
					fSetup.Top = base.Top + base.Height;
					fSetup.Left = base.Left;
					fSetup.Visible = true;
					break;
				case 2:
					fSearch.Top = base.Top + base.Height;
					fSearch.Left = base.Left;
					fSearch.Visible = true;
					break;
				case 3:
					fView.Top = base.Top + base.Height;
					fView.Left = base.Left;
					fView.Visible = true;
					break;
			}
		}
		catch (Exception)
		{
		}
	}
	private void Form1_LocationChanged(object sender, EventArgs e)
	{
		// Runs on every move, so the child follows this form while it is dragged.
		LocateChang();
	}

	private void btnMin_Click(object sender, EventArgs e)
	{
		raise_evtMainMin();
	}


	private void HideFrm()
	{
		fSetup.Visible = false;
		fView.Visible = false;
		fSearch.Visible = false;
	}

	private void lblMnuExit_Click(object sender, EventArgs e)
	{
		DialogResult lRet;

		// The children are disposed and evtMainExit is raised before this form itself is disposed.
		lRet = MessageBox.Show("Exit Calrivio VirtualCom ?(Yes/No)", "Question", MessageBoxButtons.YesNo);
		if (lRet == System.Windows.Forms.DialogResult.Yes)
		{
			this.fSetup.Dispose();
			this.fSearch.Dispose();
			this.fView.Dispose();
			raise_evtMainExit();
			this.Dispose();
		}
	}

	private void lblMnuSetup_Click(object sender, EventArgs e)
	{
		this.lblTitle.Text = "Setup";
		bonSetup = true;
		// iWinStatus must be set before LocateChang, because LocateChang picks the child to dock
		// from it. HideFrm runs first so that only the new child stays visible.
		iWinStatus = 1;
		HideFrm();
		LocateChang();

		this.fView.objClose();
        this.fSetup.Visible = true;
        this.fSetup.Top = base.Top + base.Height;
        this.fSetup.Left = base.Left;
        this.fSetup.Visible = true;
	}

	private void lblMnuSearch_Click(object sender, EventArgs e)
	{
		this.lblTitle.Text = "Search";
		// Same order as Setup: set the state, hide all children, then dock the search form.
		iWinStatus = 2;
		HideFrm();
		LocateChang();
		this.fSearch.Visible = true;
		this.fSearch.Top = base.Top + base.Height;
		this.fSearch.Left = base.Left;
		this.fSearch.Visible = true;
	}

	private void lblMnuView_Click(object sender, EventArgs e)
	{
		this.lblTitle.Text = "Run";
		// Reinitializes the view once after setup was used, then clears the flag.
		if (this.bonSetup == true)
		{
			this.bonSetup = false;
			this.fView.InitView();
		}
		iWinStatus = 3;
		HideFrm();
		LocateChang();
		this.fView.Visible = true;
		this.fView.Top = base.Top + base.Height;
		this.fView.Left = base.Left;
	}

	private void lblMnuHelp_Click(object sender, EventArgs e)
	{
		// The About box is modal and is disposed once it closes.
		fAbout = new frmAbout();
		fAbout.TopMost = true;
		fAbout.ShowDialog();
		fAbout.Dispose();
	}
	private void frmMain_Deactivate(object sender, EventArgs e)
	{
		// Clears the deactivation flag in Module1 each time this form loses focus.
		Module1.ibonDeActive = 0;
	}

	private void frmMain_Activated(object sender, EventArgs e)
	{
		// Bit 0 of Module1.bcm marks that Module1.bcl has already been reset. The reset therefore
		// runs on the first activation only.
		if ((Module1.bcm & 1u) == 0u)
		{
			Module1.bcm |= 1u;
			bool initialized = false;
			try
			{
				Module1.bcl = 0;
				initialized = true;
			}
			finally
			{
				if (!initialized)
				{
					// Clearing bit 0 retries the reset on the next activation.
					Module1.bcm &= ~1u;
				}
			}
		}
		
		// Setting TopMost to true and then false brings the current child to the front without
		// leaving it always on top.
		if (this.WindowState == FormWindowState.Minimized)
		{
			switch (iWinStatus)
			{
				case 1:
					fSetup.TopMost = true;
					fSetup.Visible = true;
					fSetup.TopMost = false;
					break;
				case 2:
					fSearch.TopMost = true;
					fSearch.Visible = true;
					fSearch.TopMost = false;
					break;
				case 3:
					fView.TopMost = true;
					fView.Visible = true;
					fView.TopMost = false;
					break;

			}
		}
	}

	private void timer1_Tick(object sender, EventArgs e)
	{
		// Disables itself first, so each start of the timer gives a single tick after 50 ms.
		this.timer1.Enabled = false;

		this.TopMost = false;
		switch (iWinStatus)
		{
			case 1:
				this.fSetup.TopMost = false;
				break;
			case 2:
				this.fSearch.TopMost = false;
				break;
			case 3:
				this.fView.TopMost = false;
				break;
		}
	}

	private void lblMnuExit_MouseMove(object sender, MouseEventArgs e)
	{
		this.lblMnuExit.Cursor = Cursors.Hand;
	}

	private void lblMnuSetup_MouseMove(object sender, MouseEventArgs e)
	{
		this.lblMnuSetup.Cursor = Cursors.Hand;
	}

	private void lblMnuSearch_MouseMove(object sender, MouseEventArgs e)
	{
		this.lblMnuSearch.Cursor = Cursors.Hand;
	}

	private void lblMnuView_MouseMove(object sender, MouseEventArgs e)
	{
        lblMnuView.Cursor = Cursors.Hand;
	}

	private void lblMnuHelp_MouseMove(object sender, MouseEventArgs e)
	{
		this.lblMnuHelp.Cursor = Cursors.Hand;
	}

	private void btnMin_MouseMove(object sender, MouseEventArgs e)
	{
		this.btnMin.Cursor = Cursors.Hand;
	}

	private void btnClose_MouseMove(object sender, MouseEventArgs e)
	{
		this.btnClose.Cursor = Cursors.Hand;
	}

	private void iSetupComToolStripMenuItem_Click(object sender, EventArgs e)
	{
		// Reverses btnClose_Click: shows the current child and this form, raises evtMainShow and
		// hides the tray icon.
		switch (iWinStatus)
		{
			case 1:
				fSetup.Visible = true;
				break;
			case 2:
				fSearch.Visible = true;
				break;
			case 3:
				fView.Visible = true;
				break;
		}
		Visible = true;
		this.ShowInTaskbar = true;
		raise_evtMainShow();
		notifyIcon1.Visible = false;

	}

	private void frmMain_StyleChanged(object sender, EventArgs e)
	{

	}

	private void frmMain_MinimumSizeChanged(object sender, EventArgs e)
	{
		// Shows the current child again, but only while this form is visible.
		if (this.Visible == true)
		{
			switch (iWinStatus)
			{
				case 1:
					fSetup.Visible = true;
					break;
				case 2:
					fSearch.Visible = true;
					break;
				case 3:
					fView.Visible = true;
					break;
			}
		}
	}

	private void frmMain_ResizeEnd(object sender, EventArgs e)
	{
		// Shows the current child again after a resize, while this form is visible.
		if (this.Visible == true)
		{
			switch (iWinStatus)
			{
				case 1:
					fSetup.Visible = true;
					break;
				case 2:
					fSearch.Visible = true;
					break;
				case 3:
					fView.Visible = true;
					break;
			}
		}
	}

	private void frmMain_Click(object sender, EventArgs e)
	{
		// Clicking the form brings the current child to the front with the same TopMost toggle
		// used on activation.
		if (this.Visible == true)
		{
			switch (iWinStatus)
			{
				case 1:
					fSetup.TopMost = true;
					fSetup.Visible = true;
					fSetup.TopMost = false;
					break;
				case 2:
					fSearch.TopMost = true;
					fSearch.Visible = true;
					fSearch.TopMost = false;
					break;
				case 3:
					fView.TopMost = true;
					fView.Visible = true;
					fView.TopMost = false;
					break;
			}
		}
	}

	private void label1_Click(object sender, EventArgs e)
	{
		// Clicking the title label raises the current child in the same way, even if this form is
		// hidden.
		switch (iWinStatus)
		{
			case 1:
				fSetup.TopMost = true;
				fSetup.Visible = true;
				fSetup.TopMost = false;
				break;
			case 2:
				fSearch.TopMost = true;
				fSearch.Visible = true;
				fSearch.TopMost = false;
				break;
			case 3:
				fView.TopMost = true;
				fView.Visible = true;
				fView.TopMost = false;
				break;
		}
	}

	private void label1_MouseDown(object sender, MouseEventArgs e)
	{
		// The title label stores its own press point, so dragging by the label works like dragging
		// the form.
		iMouX = e.X;
		iMouY = e.Y;
	}

	private void label1_MouseMove(object sender, MouseEventArgs e)
	{
		if (e.Button == MouseButtons.Left)
		{
			raise_evtMainMove(e.X - iMouX, e.Y - iMouY);
		}
	}
}
}
