using System;
using System.Diagnostics;
using System.Threading;
using Xunit;

namespace iSetupCom.Tests
{
    /// <summary>
    /// thdComProc on the serial stand-in.
    /// </summary>
    public class ComTests
    {
        [Fact]
        public void DisposeDuringABlockedWriteEndsTheWorkerWithoutAnError()
        {
            Process socat;
            string strName = UI.Vcom(out socat);
            thdComProc comProc = new thdComProc();
            comProc.setComProty(strName, "9600", "8", "NONE", "1");
            Exception exDied = null;
            Thread thread = new Thread(delegate () { try { comProc.comProc(); } catch (Exception e) { exDied = e; } });
            thread.Start();
            // No one reads the user's side, so the write waits for its timeout.
            comProc.AddSendComData(new byte[200000]);
            Thread.Sleep(1500);
            comProc.Dispose();
            Assert.True(thread.Join(5000));
            Assert.Null(exDied);
            socat.Kill();
        }
    }
}
