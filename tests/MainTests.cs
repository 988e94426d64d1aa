/*
 * Drives the main window as Module1 starts it and checks its menu, dragging, minimize and tray
 * behaviour, the Search page and the Help dialog, plus how a Pin keeps its linked source. Each
 * test gets a fresh setup file and main window from the constructor, and Dispose tears the window
 * down, so no window state passes from one test to the next.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using Xunit;

namespace iSetupCom.Tests
{
    /// <summary>
    /// The main window's jobs, Search and Help, through frmMain as Module1 starts it.
    /// </summary>
    public class MainTests : IDisposable
    {
        private frmMain fMain;

        private int iPort;

        public MainTests()
        {
            // A free loopback port is taken first, so the setup written next gives the TCP server
            // settings a port nothing else holds.
            this.iPort = UI.FreePort();
            // The setup file is written before the main window starts; the serial name is a path
            // that does not exist.
            UI.WriteSetup("/nonexistent/vcom", this.iPort);
            this.fMain = UI.StartMain();
        }

        public void Dispose()
        {
            // CloseMain is skipped when the main window is already disposed, so it is never
            // disposed twice.
            if (!this.fMain.IsDisposed)
            {
                UI.CloseMain(this.fMain);
            }
        }

        /// <summary>
        /// Looks only among the main form's direct child controls, by Name; nested controls are not
        /// searched.
        /// </summary>
        private Control Ctl(string strName)
        {
            return this.fMain.Controls[strName];
        }

        private void AssertUnder(Form fChild)
        {
            // The child counts as placed when it is visible, its top edge sits on the main
            // window's bottom edge and both left edges match; polling lets pending move and layout
            // messages arrive first.
            Assert.True(UI.WaitFor(() => fChild.Visible && fChild.Top == this.fMain.Top + this.fMain.Height && fChild.Left == this.fMain.Left));
        }

        [Fact]
        public void StartShowsTitleMenuRunViewAndTrayIcon()
        {
            Assert.Equal("Calrivio VirtualCom", Ctl("label1").Text);
            Assert.Equal(new string[] { "Exit", "Setup", "Search", "Run", "Help" }, new string[] { Ctl("lblMnuExit").Text, Ctl("lblMnuSetup").Text, Ctl("lblMnuSearch").Text, Ctl("lblMnuView").Text, Ctl("lblMnuHelp").Text });
            Assert.Equal("Run", Ctl("lblTitle").Text);
            AssertUnder(this.fMain.fView);
            NotifyIcon notifyIcon1 = UI.Get<NotifyIcon>(this.fMain, "notifyIcon1");
            Assert.True(notifyIcon1.Visible);
            Assert.NotNull(notifyIcon1.Icon);
        }

        [Fact]
        public void DraggingTitleOrBackgroundMovesWindowAndChild()
        {
            int iLeft = this.fMain.Left;
            int iTop = this.fMain.Top;
            // Down at 100,20 then a move to 110,25 is a drag of +10,+5, so the window and its
            // child shift by that amount.
            UI.Raise(Ctl("label1"), "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 100, 20, 0));
            UI.Raise(Ctl("label1"), "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 110, 25, 0));
            Assert.Equal(iLeft + 10, this.fMain.Left);
            Assert.Equal(iTop + 5, this.fMain.Top);
            AssertUnder(this.fMain.fView);
            // A second drag on the form background, from 300,150 to 280,120, moves by -20,-30,
            // which leaves the window at -10,-25 from where the test began.
            UI.Raise(this.fMain, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 300, 150, 0));
            UI.Raise(this.fMain, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 280, 120, 0));
            Assert.Equal(iLeft - 10, this.fMain.Left);
            Assert.Equal(iTop - 25, this.fMain.Top);
            AssertUnder(this.fMain.fView);
        }

        [Fact]
        public void MenuShowsEachChildUnderTheWindowAndHidesTheOthers()
        {
            UI.Click(Ctl("lblMnuSetup"));
            Assert.Equal("Setup", Ctl("lblTitle").Text);
            AssertUnder(this.fMain.fSetup);
            Assert.False(this.fMain.fView.Visible || this.fMain.fSearch.Visible);
            UI.Click(Ctl("lblMnuSearch"));
            Assert.Equal("Search", Ctl("lblTitle").Text);
            AssertUnder(this.fMain.fSearch);
            Assert.False(this.fMain.fView.Visible || this.fMain.fSetup.Visible);
            UI.Click(Ctl("lblMnuView"));
            Assert.Equal("Run", Ctl("lblTitle").Text);
            AssertUnder(this.fMain.fView);
            Assert.False(this.fMain.fSetup.Visible || this.fMain.fSearch.Visible);
        }

        [Fact]
        public void MinimizeHidesTheChildAndRestoreBringsItBack()
        {
            UI.Click(Ctl("lblMnuSearch"));
            // Clicking the button activates the window first; the focus changes that the window
            // manager still has to deliver come before it.
            this.fMain.Activate();
            // This returns false after pumping messages for 500 ms; only the pumping is wanted.
            UI.WaitFor(() => false, 500);
            Assert.True(Form.ActiveForm == this.fMain);
            ((Button)Ctl("btnMin")).PerformClick();
            Assert.True(UI.WaitFor(() => this.fMain.WindowState == FormWindowState.Minimized));
            Assert.False(this.fMain.fSearch.Visible);
            UI.WaitFor(() => false, 500);
            // The window manager restores and activates the window, as the taskbar asks it to.
            this.fMain.Activate();
            Assert.True(UI.WaitFor(() => this.fMain.WindowState == FormWindowState.Normal));
            // Mono may report a window mapped again under a window manager at 0,0 of its frame,
            // though it is in place on the screen: only visibility is checked here.
            Assert.True(UI.WaitFor(() => this.fMain.fSearch.Visible));
            Assert.False(this.fMain.fView.Visible);
        }

        [Fact]
        public void CloseHidesToTrayAndTheTrayMenuBringsBackTheSameChild()
        {
            UI.Click(Ctl("lblMnuSetup"));
            ((Button)Ctl("btnClose")).PerformClick();
            // Close hides both the window and the page being shown, while the tray icon stays
            // visible.
            Assert.False(this.fMain.Visible || this.fMain.fSetup.Visible);
            Assert.True(UI.Get<NotifyIcon>(this.fMain, "notifyIcon1").Visible);
            // The tray menu item is clicked as a user would, and the Setup page, not Run, must
            // come back.
            UI.Get<ToolStripMenuItem>(this.fMain, "iSetupComToolStripMenuItem").PerformClick();
            Assert.True(this.fMain.Visible);
            AssertUnder(this.fMain.fSetup);
            Assert.False(this.fMain.fView.Visible);
        }

        [Fact]
        public void SearchListsWhetherEachAddressAnswered()
        {
            UI.Click(Ctl("lblMnuSearch"));
            frmSearch fSearch = this.fMain.fSearch;
            // Loopback answers and a .invalid name never resolves, so the list holds Reply then No
            // Reply, in click order.
            UI.Get<TextBox>(fSearch, "txtIP").Text = "127.0.0.1";
            UI.Get<Button>(fSearch, "btnSearch").PerformClick();
            UI.Get<TextBox>(fSearch, "txtIP").Text = "no-such-host.invalid";
            UI.Get<Button>(fSearch, "btnSearch").PerformClick();
            ListBox lstResult = UI.Get<ListBox>(fSearch, "lstResult");
            Assert.Equal(new object[] { "127.0.0.1 : Reply", "no-such-host.invalid : No Reply" }, new object[] { lstResult.Items[0], lstResult.Items[1] });
        }

        [Fact]
        public void HelpShowsNameAndVersionAndOkCloses()
        {
            string strText = null;
            // The answer is armed before the click because Help opens a modal dialog, and the
            // click does not return until that dialog closes.
            UI.Answer("OK", delegate (Form form) { strText = form.Controls["lblName"].Text; });
            UI.Click(Ctl("lblMnuHelp"));
            Assert.Equal("iSetupCom  Version 1.0.0", strText);
            Assert.False(this.fMain.fAbout.Visible);
        }

        [Fact]
        public void PinLinkKeepsACopy()
        {
            // Linking keeps its own copy of the source: inverting the pin changes only that copy,
            // and the two compare equal again once the original is inverted to match.
            PinSource source = new PinSource("A1", false);
            Pin pin = new Pin(1, 2, false, 3);
            Assert.True(pin.IsSource());
            pin.Link(source);
            Assert.False(pin.IsSource());
            pin.Invert();
            Assert.False(source.invert);
            Assert.True(pin.source.invert);
            Assert.False(pin.source.IsEqual(source));
            source.Invert();
            Assert.True(pin.source.IsEqual(source));
        }
    }
}
