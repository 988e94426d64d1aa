using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace iSetupCom.Tests
{
    public class ExitTests
    {
        /// <summary>
        /// Runs on a thread of its own: the exit posts a quit to the thread's message queue,
        /// which would end the other tests' dialogs at once.
        /// </summary>
        [Fact]
        public void ExitAsksAndYesEndsTheProgramWithItsWorkers()
        {
            Exception exception = null;
            Thread thread = new Thread(delegate ()
            {
                try
                {
                    Exit();
                }
                catch (Exception e)
                {
                    exception = e;
                }
            });
            thread.Start();
            thread.Join();
            Assert.Null(exception);
        }

        private void Exit()
        {
            int iPort = UI.FreePort();
            UI.WriteSetup("/nonexistent/vcom", iPort);
            frmMain fMain = UI.StartMain();
            string strQuestion = null;
            UI.Answer("No", delegate (Form form) { strQuestion = form.Text; });
            UI.Click(fMain.Controls["lblMnuExit"]);
            Assert.Equal("Question", strQuestion);
            Assert.False(fMain.IsDisposed);
            Assert.True(fMain.fView.netProc.ClientIP.Port == iPort && fMain.fView.netProc.iExit == 0);
            UI.Answer("Yes", delegate (Form form) { });
            UI.Click(fMain.Controls["lblMnuExit"]);
            Assert.True(fMain.IsDisposed && fMain.fView.IsDisposed);
            Assert.Equal(1, fMain.fView.netProc.iExit);
            // The listener is closed: its port can be taken again.
            TcpListener listener = new TcpListener(IPAddress.Loopback, iPort);
            listener.Start();
            listener.Stop();
        }
    }
}
