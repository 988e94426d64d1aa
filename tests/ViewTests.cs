/*
 * Exercises the main window end to end: each test writes or edits setup values, starts frmMain,
 * switches between the Setup and View screens by clicking its menu labels, and checks the View's
 * status labels and message list. A test that needs a serial device gets its name and a Process
 * from UI.Vcom. It then opens its own SerialPort on that name and a TcpClient on the configured
 * port, and checks that bytes pass through the bridge both ways. xUnit builds a fresh instance per
 * test, so each test's form, process and port are released in Dispose.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace iSetupCom.Tests
{
    /// <summary>
    /// The Run view and the Setup screen as frmMain drives them, with the serial stand-in.
    /// </summary>
    public class ViewTests : IDisposable
    {
        /// <summary>
        /// Null until a test calls UI.StartMain, which is why Dispose checks it.
        /// </summary>
        private frmMain fMain;

        /// <summary>
        /// Set only by tests that call UI.Vcom, and killed last in Dispose.
        /// </summary>
        private Process socat;

        /// <summary>
        /// The test's own SerialPort, opened on the same name the bridge was configured with.
        /// </summary>
        private SerialPort spUser;

        public void Dispose()
        {
            // Any field may still be null if a test failed or returned before assigning it, so
            // each is checked before release.
            if (this.spUser != null)
            {
                this.spUser.Close();
            }
            if (this.fMain != null)
            {
                UI.CloseMain(this.fMain);
            }
            if (this.socat != null)
            {
                this.socat.Kill();
            }
        }

        private string Status(string strName)
        {
            return UI.Get<Label>(this.fMain.fView, strName).Text;
        }

        private string Messages()
        {
            // Joins every list box item with a newline so a single Contains or Length check covers
            // all messages shown so far.
            return string.Join("\n", UI.Get<ListBox>(this.fMain.fView, "lstMsg").Items.Cast<object>());
        }

        private void OpenUserPort(string strName)
        {
            this.spUser = new SerialPort(strName, 115200);
            // With a 5000 ms timeout, a read waiting for bridged data throws instead of blocking
            // the test forever.
            this.spUser.ReadTimeout = 5000;
            this.spUser.Open();
        }

        private TcpClient ConnectPeer(int iPort)
        {
            TcpClient client = UI.Connect(iPort);
            client.ReceiveTimeout = 5000;
            thdNetServerProc[] serverProcs = this.fMain.fView.netProc.serverProcs;
            // Returns only once the first server slot exists and reports bonRun, so later writes
            // go to a running server connection.
            Assert.True(UI.WaitFor(() => serverProcs[0] != null && serverProcs[0].bonRun));
            return client;
        }

        [Fact]
        public void SetupShowsAndSavesTheValuesThatRunUsesNext()
        {
            int iPort = UI.FreePort();
            // These values are what the Setup screen is expected to show when it opens; "NONE"
            // parity is checked next as well.
            UI.WriteSetup("/nonexistent/vcom", iPort);
            this.fMain = UI.StartMain();
            UI.Click(this.fMain.Controls["lblMnuSetup"]);
            Assert.Equal("/nonexistent/vcom", UI.Get<TextBox>(this.fMain.fSetup, "txtComName").Text);
            Assert.Equal(iPort.ToString(), UI.Get<TextBox>(this.fMain.fSetup, "txtPort").Text);
            Assert.Equal("NONE", UI.Get<ComboBox>(this.fMain.fSetup, "cboParity").Text);
            string strName = UI.Vcom(out this.socat);
            int iPort2 = UI.FreePort();
            UI.Get<TextBox>(this.fMain.fSetup, "txtComName").Text = strName;
            UI.Get<TextBox>(this.fMain.fSetup, "txtPort").Text = iPort2.ToString();
            UI.Get<ComboBox>(this.fMain.fSetup, "cboParity").Text = "EVEN";
            UI.Get<Button>(this.fMain.fSetup, "btnSave").PerformClick();
            UI.Click(this.fMain.Controls["lblMnuView"]);
            // The View reads the saved values when it is shown again, so its port carries the new
            // name and Even parity.
            Assert.Equal(strName + "X", this.fMain.fView.comProc.spPort.PortName);
            Assert.Equal(Parity.Even, this.fMain.fView.comProc.spPort.Parity);
            Assert.True(UI.WaitFor(() => Status("lblComStatus") == "Open"));
            // The bridge must also accept a connection on the newly saved TCP port; the client is
            // closed at once.
            ConnectPeer(iPort2).Close();
        }

        [Fact]
        public void RunBridgesSerialAndTcpServerBothWays()
        {
            string strName = UI.Vcom(out this.socat);
            int iPort = UI.FreePort();
            UI.WriteSetup(strName, iPort);
            this.fMain = UI.StartMain();
            Assert.True(UI.WaitFor(() => Status("lblComStatus") == "Open"));
            OpenUserPort(strName);
            TcpClient client = ConnectPeer(iPort);
            // Fills the buffer with every byte value 0 to 255 exactly once, so any dropped or
            // changed byte makes the comparison fail.
            byte[] btyAll = new byte[256];
            int num = 0;
            while (num < 256)
            {
                btyAll[num] = (byte)num;
                num = num + 1;
            }
            this.spUser.Write(btyAll, 0, 256);
            Assert.Equal(btyAll, UI.Read(client.GetStream(), 256));
            // "from net" is 8 ASCII bytes, matching the count written here and the count read back
            // on the serial side.
            client.GetStream().Write(Encoding.ASCII.GetBytes("from net"), 0, 8);
            Assert.Equal("from net", Encoding.ASCII.GetString(UI.Read(this.spUser.BaseStream, 8)));
            Assert.True(UI.WaitFor(() => Status("lblComStatus") == "Data moving" && Status("lblNetStatus") == "Data moving"));
        }

        [Fact]
        public void RunWithAMissingPortShowsAMessageAndKeepsRetrying()
        {
            UI.WriteSetup(Path.Combine(Path.GetTempPath(), "no-such-port"), UI.FreePort());
            this.fMain = UI.StartMain();
            Assert.True(UI.WaitFor(() => Messages().Length > 0));
            Assert.Equal("Down", Status("lblComStatus"));
            Assert.False(this.fMain.IsDisposed);
            // The thdCom thread staying alive after the failure shows the com side keeps retrying
            // instead of ending.
            Assert.True(UI.Get<Thread>(this.fMain.fView, "thdCom").IsAlive);
        }

        [Fact]
        public void BadNumberAndBadAddressShowAsMessages()
        {
            // "fast" stands where a number is expected and "no-address" where an address is
            // expected, so both the Com and Net sides must report a message.
            File.WriteAllLines(frmSetup.strSetupFile, new string[] { "/nonexistent/vcom", "fast", "8", "NONE", "1", "no-address", "4001", "TCP", "Server" });
            this.fMain = UI.StartMain();
            Assert.True(UI.WaitFor(() => Messages().Contains("Com Msg:") && Messages().Contains("Net Msg:")));
            Assert.True(this.fMain.fView.Visible);
        }

        [Fact]
        public void SetupThenRunRestartsTheBridgeOnTheSamePortAndAddress()
        {
            string strName = UI.Vcom(out this.socat);
            int iPort = UI.FreePort();
            UI.WriteSetup(strName, iPort);
            this.fMain = UI.StartMain();
            TcpClient client = ConnectPeer(iPort);
            UI.Click(this.fMain.Controls["lblMnuSetup"]);
            // A read returning 0 means the bridge closed the TCP connection when the Setup screen
            // opened.
            Assert.Equal(0, client.GetStream().Read(new byte[1], 0, 1));
            UI.Click(this.fMain.Controls["lblMnuView"]);
            Assert.True(UI.WaitFor(() => Status("lblComStatus") == "Open"));
            OpenUserPort(strName);
            client = ConnectPeer(iPort);
            this.spUser.Write("again");
            Assert.Equal("again", Encoding.ASCII.GetString(UI.Read(client.GetStream(), 5)));
            // The bridge restarts on the same port and address, and no "in use" message may
            // appear.
            Assert.DoesNotContain("in use", Messages());
        }
    }
}
