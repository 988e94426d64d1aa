using System;
using System.Windows.Forms;

namespace iSetupCom
{
    public delegate void evtExit();

    public delegate void evtMinWin();

    public delegate void evtHideWin();

    public delegate void evtShowWin();

    public delegate void evtMove(int iX, int iY);

    public delegate void evtComData(string strMsg);

    public delegate void evtComStatus(int iStu);

    public delegate void evtRecComData(byte[] btyData);

    public delegate void evtRecTcpData(byte[] btyData);

    public delegate void evtRecClientData(byte[] btyData);

    /// <summary>
    /// One slot of the 30-slot command rings. bonExec is 1 while the command is pending.
    /// </summary>
    public class comData
    {
        public byte[] btyCMD;

        public int bonExec;
    }

    /// <summary>
    /// The start: creates frmMain and does what it leaves to its subscribers.
    /// </summary>
    static class Module1
    {
        public static int ibonDeActive;

        public static uint bcm;

        public static int bcl;

        public static frmMain fMain;

        private static Form fMinChild;

        private static bool bonMinimized;

        [STAThread]
        public static void Main()
        {
            InitMain();
            Application.Run(fMain);
        }

        public static void InitMain()
        {
            fMain = new frmMain();
            fMain.evtMainMove += new evtMove(MainMove);
            fMain.evtMainMin += new evtMinWin(MainMin);
            fMain.evtMainExit += new evtExit(MainExit);
            fMain.Resize += new EventHandler(MainResize);
        }

        /// <summary>
        /// Moving frmMain makes its LocationChanged place the child under it.
        /// </summary>
        private static void MainMove(int iX, int iY)
        {
            fMain.Left = fMain.Left + iX;
            fMain.Top = fMain.Top + iY;
        }

        /// <summary>
        /// The child is hidden with the main window, and comes back with it.
        /// </summary>
        private static void MainMin()
        {
            fMinChild = fMain.fView;
            if (fMain.fSetup.Visible == true)
            {
                fMinChild = fMain.fSetup;
            }
            if (fMain.fSearch.Visible == true)
            {
                fMinChild = fMain.fSearch;
            }
            fMain.fSetup.Visible = false;
            fMain.fSearch.Visible = false;
            fMain.fView.Visible = false;
            fMain.WindowState = FormWindowState.Minimized;
        }

        /// <summary>
        /// frmMain_Activated shows the child when it is activated while still minimized, as on
        /// Windows. Under X11 the window manager restores the window before it activates it, so
        /// the child hidden by MainMin is shown here once the window is restored.
        /// </summary>
        private static void MainResize(object sender, EventArgs e)
        {
            if (fMain.WindowState == FormWindowState.Minimized)
            {
                bonMinimized = true;
            }
            else if (bonMinimized == true)
            {
                bonMinimized = false;
                fMinChild.Visible = true;
            }
        }

        /// <summary>
        /// frmMain has disposed frmView, which ends the workers and their threads, before it
        /// raises this.
        /// </summary>
        private static void MainExit()
        {
            Application.Exit();
        }
    }
}
