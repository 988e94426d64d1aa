/*
 * Runs thdNetProc on its three worker threads, as the Run view does, against loopback TCP and UDP
 * peers. The tests check data in both directions, the status and message events, reuse of server
 * slots, reconnection, queued sends and shutdown. Events arrive on worker threads, so each handler
 * and each reader of the collected data locks the collection it touches. Assertions poll through
 * UI.WaitFor because every effect happens asynchronously on those threads.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;

namespace iSetupCom.Tests
{
    /// <summary>
    /// thdNetProc driven as the Run view drives it, against loopback peers.
    /// </summary>
    public class NetTests : IDisposable
    {
        private thdNetProc netProc;

        private Thread[] thdNet;

        private StringBuilder strRec = new StringBuilder();

        private List<int> lstStatus = new List<int>();

        private List<string> lstMsg = new List<string>();

        /// <summary>
        /// Handlers are attached and setNetProty is called before any thread starts, so no event or
        /// connection attempt comes too early; the threads are background threads, so a hung worker
        /// cannot keep the test process alive.
        /// </summary>
        private void Start(string strProto, string strMode, int iPort)
        {
            this.netProc = new thdNetProc();
            this.netProc.TcpRecData += delegate (byte[] btyData) { lock (this.strRec) { this.strRec.Append(Encoding.ASCII.GetString(btyData)); } };
            this.netProc.TcpStatus += delegate (int iStu) { lock (this.lstStatus) { this.lstStatus.Add(iStu); } };
            this.netProc.TcpMessage += delegate (string strMsg) { lock (this.lstMsg) { this.lstMsg.Add(strMsg); } };
            this.netProc.setNetProty("127.0.0.1", iPort.ToString(), strProto, strMode);
            this.thdNet = new Thread[] { new Thread(this.netProc.NETproc), new Thread(this.netProc.TCPSendData), new Thread(this.netProc.PingProc) };
            foreach (Thread thread in this.thdNet)
            {
                thread.IsBackground = true;
                thread.Start();
            }
        }

        /// <summary>
        /// exitTCP ends the network work first; aborting then ends whichever threads are still
        /// running.
        /// </summary>
        public void Dispose()
        {
            if (this.netProc != null)
            {
                this.netProc.exitTCP();
                foreach (Thread thread in this.thdNet)
                {
                    thread.Abort();
                }
            }
        }

        /// <summary>
        /// Returns everything received so far as one ASCII string, the concatenation of every
        /// TcpRecData call.
        /// </summary>
        private string Received()
        {
            lock (this.strRec)
            {
                return this.strRec.ToString();
            }
        }

        private bool HasStatus(int iStu)
        {
            lock (this.lstStatus)
            {
                return this.lstStatus.Contains(iStu);
            }
        }

        private void Send(string strData)
        {
            this.netProc.AddSendData(Encoding.ASCII.GetBytes(strData));
        }

        /// <summary>
        /// Reads exactly iLen bytes, and fails through a socket timeout after five seconds if they
        /// never arrive.
        /// </summary>
        private static string Read(TcpClient client, int iLen)
        {
            client.ReceiveTimeout = 5000;
            return Encoding.ASCII.GetString(UI.Read(client.GetStream(), iLen));
        }

        /// <summary>
        /// A slot counts as running only when its worker exists and its bonRun flag is set; a null
        /// slot is not running.
        /// </summary>
        private bool Running(int iSlot)
        {
            return this.netProc.serverProcs[iSlot] != null && this.netProc.serverProcs[iSlot].bonRun;
        }

        [Fact]
        public void TcpServerServesTwoClientsAndReusesAFreedSlot()
        {
            int iPort = UI.FreePort();
            Start("TCP", "Server", iPort);
            // The listener waits for its first client as long as it takes.
            Thread.Sleep(1000);
            TcpClient client1 = UI.Connect(iPort);
            TcpClient client2 = UI.Connect(iPort);
            Assert.True(UI.WaitFor(() => Running(0) && Running(1)));
            // A single send reaches every connected client.
            Send("to all");
            Assert.Equal("to all", Read(client1, 6));
            Assert.Equal("to all", Read(client2, 6));
            client1.GetStream().Write(Encoding.ASCII.GetBytes("one"), 0, 3);
            Assert.True(UI.WaitFor(() => Received() == "one"));
            client2.GetStream().Write(Encoding.ASCII.GetBytes("two"), 0, 3);
            Assert.True(UI.WaitFor(() => Received() == "onetwo"));
            Assert.True(HasStatus(2));
            client1.Close();
            // Closing the first client frees slot 0; the third client takes slot 0 again rather
            // than slot 2, which stays null.
            Assert.True(UI.WaitFor(() => !Running(0)));
            TcpClient client3 = UI.Connect(iPort);
            Assert.True(UI.WaitFor(() => Running(0)));
            Assert.Null(this.netProc.serverProcs[2]);
            // The broadcast reaches both the client in the reused slot and the remaining old
            // client.
            Send("again");
            Assert.Equal("again", Read(client3, 5));
            Assert.Equal("again", Read(client2, 5));
        }

        [Fact]
        public void TcpClientTalksBothWaysAndReconnectsWithWhatWasQueued()
        {
            // Port 0 lets the system choose a free port for the peer that client mode will dial.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Start("TCP", "Client", ((IPEndPoint)listener.LocalEndpoint).Port);
            Assert.True(UI.WaitFor(() => listener.Pending()));
            TcpClient peer = listener.AcceptTcpClient();
            Assert.True(UI.WaitFor(() => HasStatus(1)));
            Send("up");
            Assert.Equal("up", Read(peer, 2));
            peer.GetStream().Write(Encoding.ASCII.GetBytes("down"), 0, 4);
            Assert.True(UI.WaitFor(() => Received() == "down"));
            peer.Close();
            // When the peer closes, status 0 is raised and bonConnect clears; data sent while
            // disconnected is held and delivered to the next accepted connection.
            Assert.True(UI.WaitFor(() => HasStatus(0) && !this.netProc.bonConnect));
            Send("queued");
            Assert.True(UI.WaitFor(() => listener.Pending()));
            peer = listener.AcceptTcpClient();
            Assert.Equal("queued", Read(peer, 6));
            listener.Stop();
        }

        [Fact]
        public void UdpServerAnswersTheLastSender()
        {
            int iPort = UI.FreePort();
            Start("UDP", "Server", iPort);
            // The server's UdpClient must exist before the first datagram is sent, or that
            // datagram has nowhere to arrive.
            Assert.True(UI.WaitFor(() => Running(0) && this.netProc.serverProcs[0].udpClient != null));
            UdpClient peer = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0));
            peer.Client.ReceiveTimeout = 5000;
            peer.Send(Encoding.ASCII.GetBytes("hello"), 5, new IPEndPoint(IPAddress.Loopback, iPort));
            Assert.True(UI.WaitFor(() => Received() == "hello"));
            Send("back");
            IPEndPoint ipRemote = null;
            // The reply goes to the address the last datagram came from, and it is sent from the
            // server's own port.
            Assert.Equal("back", Encoding.ASCII.GetString(peer.Receive(ref ipRemote)));
            Assert.Equal(iPort, ipRemote.Port);
            peer.Close();
        }

        [Fact]
        public void UdpServerBindsOnceItsPortIsFree()
        {
            int iPort = UI.FreePort();
            // Mono's sockets share an address unless told not to.
            Socket holder = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            // The holder keeps the port, so the server's first bind fails and status 0 is raised;
            // after the holder closes, the server must bind on a retry.
            holder.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, false);
            holder.Bind(new IPEndPoint(IPAddress.Loopback, iPort));
            Start("UDP", "Server", iPort);
            Assert.True(UI.WaitFor(() => HasStatus(0)));
            holder.Close();
            Assert.True(UI.WaitFor(() => Running(0) && this.netProc.serverProcs[0].udpClient != null));
            UdpClient peer = new UdpClient();
            peer.Send(Encoding.ASCII.GetBytes("hello"), 5, new IPEndPoint(IPAddress.Loopback, iPort));
            Assert.True(UI.WaitFor(() => Received() == "hello"));
            peer.Close();
        }

        [Fact]
        public void UdpClientSendsToTheServerAndRaisesItsReply()
        {
            UdpClient server = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0));
            server.Client.ReceiveTimeout = 5000;
            Start("UDP", "Client", ((IPEndPoint)server.Client.LocalEndPoint).Port);
            // In client mode, slot 0 holds the worker that sends to the server; the server answers
            // the sender's endpoint, which is where that worker receives.
            Assert.True(UI.WaitFor(() => Running(0)));
            Send("hi");
            IPEndPoint ipRemote = null;
            Assert.Equal("hi", Encoding.ASCII.GetString(server.Receive(ref ipRemote)));
            server.Send(Encoding.ASCII.GetBytes("reply"), 5, ipRemote);
            Assert.True(UI.WaitFor(() => Received() == "reply"));
            server.Close();
        }

        [Fact]
        public void UdpClientRestartsAStoppedWorkerAsAClient()
        {
            UdpClient server = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0));
            server.Client.ReceiveTimeout = 5000;
            Start("UDP", "Client", ((IPEndPoint)server.Client.LocalEndPoint).Port);
            Assert.True(UI.WaitFor(() => Running(0)));
            // The worker stops, then PingProc's traffic check clears bonConnect.
            this.netProc.serverProcs[0].Dispose();
            Thread.Sleep(100);
            this.netProc.bonConnect = false;
            // NETproc must then create a new worker in slot 0, in client mode, which is shown by
            // data reaching the server again.
            Assert.True(UI.WaitFor(() => Running(0)));
            Send("again");
            IPEndPoint ipRemote = null;
            Assert.Equal("again", Encoding.ASCII.GetString(server.Receive(ref ipRemote)));
            server.Close();
        }

        [Fact]
        public void RingOf30CopiesAndA31stReplacesTheOldestUnsent()
        {
            // No threads start here; the ring is filled directly.
            thdNetProc net = new thdNetProc();
            byte[] btyCMD = new byte[] { 0 };
            net.AddSendData(btyCMD);
            // Changing the caller's array after AddSendData must leave the stored entry unchanged,
            // so the entry holds a copy.
            btyCMD[0] = 99;
            Assert.Equal(new byte[] { 0 }, net.stcSendData[0].btyCMD);
            // Values 0 to 29 fill slots 0 to 29; value 30 wraps to slot 0 over value 0, which was
            // never sent, leaving iDataCnt at 1 and slot 0's bonExec at 1.
            int num = 1;
            while (num <= 30)
            {
                net.AddSendData(new byte[] { (byte)num });
                num = num + 1;
            }
            Assert.Equal(1, net.iDataCnt);
            Assert.Equal(new byte[] { 30 }, net.stcSendData[0].btyCMD);
            Assert.Equal(new byte[] { 29 }, net.stcSendData[29].btyCMD);
            Assert.Equal(1, net.stcSendData[0].bonExec);
        }

        [Fact]
        public void ExitTcpEndsTheServerAndItsPeersAndFreesThePort()
        {
            int iPort = UI.FreePort();
            Start("TCP", "Server", iPort);
            TcpClient client = UI.Connect(iPort);
            Assert.True(UI.WaitFor(() => Running(0)));
            // exitTCP must end NETproc within five seconds, stop the worker, and close the
            // client's connection so its read returns 0 bytes; it must also release the port so a
            // new listener can bind it.
            this.netProc.exitTCP();
            Assert.True(this.thdNet[0].Join(5000));
            Assert.True(UI.WaitFor(() => !Running(0)));
            client.ReceiveTimeout = 5000;
            Assert.Equal(0, client.GetStream().Read(new byte[1], 0, 1));
            TcpListener listener = new TcpListener(IPAddress.Loopback, iPort);
            listener.Start();
            listener.Stop();
        }

        [Fact]
        public void RefusedConnectionGivesStatus0AndAMessageAndRetries()
        {
            // A free port with no listener makes every connection attempt be refused.
            Start("TCP", "Client", UI.FreePort());
            Assert.True(UI.WaitFor(() => HasStatus(0) && this.lstMsg.Count > 0));
            Assert.False(this.netProc.bonConnect);
            // NETproc must still be alive after the failure, ready to try again.
            Assert.True(this.thdNet[0].IsAlive);
        }

        [Fact]
        public void PingProcSleepsWhileDisconnected()
        {
            this.netProc = new thdNetProc();
            this.thdNet = new Thread[] { new Thread(this.netProc.PingProc) };
            this.thdNet[0].IsBackground = true;
            // Processor time is measured over one second of wall time; less than 500 ms shows the
            // loop waits rather than spins while nothing is connected.
            TimeSpan tsStart = Process.GetCurrentProcess().TotalProcessorTime;
            this.thdNet[0].Start();
            Thread.Sleep(1000);
            Assert.True(Process.GetCurrentProcess().TotalProcessorTime - tsStart < TimeSpan.FromMilliseconds(500));
        }
    }
}
