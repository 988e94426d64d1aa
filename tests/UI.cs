/*
 * Lets tests act as a user on the test thread: pumping messages while waiting, reaching private
 * fields and protected event methods by reflection, answering modal dialogs, and starting and
 * closing the main window. Socket helpers pick free loopback ports and connect with retries. The
 * assembly attribute runs tests one at a time, since they share the setup file and Module1's main
 * window.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace iSetupCom.Tests
{
    /// <summary>
    /// What the tests do as a user would: pump the forms, click, answer dialogs, and make a
    /// virtual COM port pair with the stand-in's socat.
    /// </summary>
    static class UI
    {
        /// <summary>
        /// The condition is checked before the deadline, so one that is already true returns true
        /// at once; each wait pumps messages with DoEvents and sleeps 10 ms, so form events run on
        /// this thread. A condition that is always false just pumps for a fixed time.
        /// </summary>
        public static bool WaitFor(Func<bool> cond, int iMs = 10000)
        {
            DateTime dtEnd = DateTime.Now.AddMilliseconds(iMs);
            while (!cond())
            {
                if (DateTime.Now > dtEnd)
                {
                    return false;
                }
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return true;
        }

        public static T Get<T>(object obj, string strName)
        {
            // Looks up a non-public instance field on the object's runtime type; a wrong name
            // makes GetField return null, and the call then throws.
            return (T)obj.GetType().GetField(strName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(obj);
        }

        /// <summary>
        /// Raises a protected On... event method, as the mouse or the window manager would.
        /// </summary>
        public static void Raise(object obj, string strMethod, EventArgs e)
        {
            // The method is looked up on the runtime type, which includes protected methods
            // inherited from Control, and it is invoked synchronously.
            obj.GetType().GetMethod(strMethod, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(obj, new object[] { e });
        }

        public static void Click(Control ctl)
        {
            // Raising OnClick directly also works for labels used as menu items, which have no
            // PerformClick.
            Raise(ctl, "OnClick", EventArgs.Empty);
        }

        /// <summary>
        /// Once a modal dialog with this button opens, hands it to check and clicks the button.
        /// </summary>
        public static void Answer(string strButton, Action<Form> check)
        {
            // A Windows Forms timer ticks on the UI thread even inside a dialog's modal loop, so
            // the check and the click run there.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                // The open forms are copied first because clicking the button closes the dialog,
                // and that changes the collection.
                foreach (Form form in new System.Collections.ArrayList(Application.OpenForms))
                {
                    foreach (Control ctl in form.Controls)
                    {
                        if (ctl is Button && ctl.Text == strButton && form.Modal)
                        {
                            // Stopping before the click makes each call answer one dialog; if no
                            // dialog ever opens, the timer keeps ticking.
                            timer.Stop();
                            check(form);
                            ((Button)ctl).PerformClick();
                            return;
                        }
                    }
                }
            };
            timer.Start();
        }

        /// <summary>
        /// Starts the main window as Module1.Main does, and waits for the Run view.
        /// </summary>
        public static frmMain StartMain()
        {
            Module1.InitMain();
            frmMain fMain = Module1.fMain;
            fMain.Show();
            Assert.True(WaitFor(() => fMain.fView != null && fMain.fView.Visible));
            return fMain;
        }

        public static void CloseMain(frmMain fMain)
        {
            fMain.fSetup.Dispose();
            fMain.fSearch.Dispose();
            fMain.fView.Dispose();
            fMain.Dispose();
        }

        public static int FreePort()
        {
            // Port 0 makes the system assign a free port, which is released again before returning
            // so the code under test can bind it.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int iPort = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return iPort;
        }

        public static TcpClient Connect(int iPort)
        {
            TcpClient client = null;
            Assert.True(UI.WaitFor(delegate
            {
                try
                {
                    client = new TcpClient("127.0.0.1", iPort);
                    return true;
                }
                catch (SocketException)
                {
                    return false;
                }
            }));
            return client;
        }

        public static void WriteSetup(string strComName, int iPort)
        {
            // One value per line, in the order of the Setup form's fields, with TCP server mode on
            // loopback.
            File.WriteAllLines(frmSetup.strSetupFile, new string[] { strComName, "115200", "8", "NONE", "1", "127.0.0.1", iPort.ToString(), "TCP", "Server" });
        }

        /// <summary>
        /// A fresh pair NAME / NAMEX from the stand-in's socat; returns NAME.
        /// </summary>
        public static string Vcom(out Process socat)
        {
            // A GUID in the temp path keeps each pair unique; the call waits for both links to
            // exist, and the caller must end the returned process.
            string strName = Path.Combine(Path.GetTempPath(), "vcom" + Guid.NewGuid().ToString("N"));
            socat = Process.Start("socat", "pty,raw,echo=0,link=" + strName + " pty,raw,echo=0,link=" + strName + "X");
            Assert.True(WaitFor(() => File.Exists(strName) && File.Exists(strName + "X")));
            return strName;
        }

        public static byte[] Read(Stream stream, int iLen)
        {
            byte[] btyData = new byte[iLen];
            int num = 0;
            while (num < iLen)
            {
                // A read may return fewer bytes than asked for, so it loops; a return of 0 means
                // the peer closed the connection, and that fails the test.
                int iRead = stream.Read(btyData, num, iLen - num);
                Assert.True(iRead > 0);
                num = num + iRead;
            }
            return btyData;
        }
    }
}
