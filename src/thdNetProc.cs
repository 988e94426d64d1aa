/*
 * Runs a TCP or UDP link, as server or client, that sends queued byte commands and raises events
 * for received bytes. setNetProty stores the endpoint, protocol and mode. NETproc then runs the
 * matching connection loop and TCPSendData the matching send loop; both block, and PingProc
 * watches the link. They share stcSendData, a ring of 30 pending commands filled by AddSendData,
 * and serverProcs, up to 50 thdNetServerProc workers that each report received bytes through
 * recClientData. bonConnect marks a live link, and iExit ends the loops that check it.
 */
using System;
using System.Threading;
using System.Net.Sockets;
using System.Net;
using System.Net.NetworkInformation;
using System.Windows.Forms;


namespace iSetupCom
{
    public partial class thdNetProc : IDisposable
    {
        public event evtComData TcpMessage;

        public event evtRecTcpData TcpRecData;

        /// <summary>
        /// Status values raised in this class are 0 when the link fails or is dropped and 2 after
        /// traffic.
        /// </summary>
        public event evtComStatus TcpStatus;

        /// <summary>
        /// bonExec 1 marks a slot no send loop has handled yet. Both ring indexes wrap from 29 to
        /// 0.
        /// </summary>
        public comData[] stcSendData;

        public int iDataCnt;

        public int iExit;

        /// <summary>
        /// Advances only after a pending slot is fully handled, so a slot whose send throws is
        /// tried again on the next pass.
        /// </summary>
        public int iSendingCnt;

        public int iRecLen;

        public SocketAddress tcpIPAddr;

        /// <summary>
        /// Used by PingIP. Once exitTCP or Dispose has disposed it, PingIP returns false.
        /// </summary>
        public Ping xInst;

        /// <summary>
        /// PingProc pings this same address text.
        /// </summary>
        public string strServerIP;

        public string strPort;

        public string strProto;

        public string strMode;

        /// <summary>
        /// Built by setNetProty. It is the local bind address in the server modes and the remote
        /// target in UDP client mode.
        /// </summary>
        public IPEndPoint ClientIP;

        /// <summary>
        /// Listening socket in TCP server mode, and the socket sendTcpClient_Proc writes to in TCP
        /// client mode. PingProc and several error paths close it.
        /// </summary>
        public Socket sendSocket;
        
        /// <summary>
        /// Last accepted client. It is handed to a worker, or closed when every slot is busy.
        /// </summary>
        public Socket SocketForClient;

        public event evtbonConnect Set_bonConnect;

        public event evtiTcpDataRcv Set_iTcpDataRcv;

        /// <summary>
        /// While true, the TCP client sender sends and PingProc monitors. When it is cleared, the
        /// UDP loops rerun their setup.
        /// </summary>
        public bool bonConnect;

        /// <summary>
        /// Traffic marker for PingProc. It must become nonzero within each 30000-pass window or the
        /// link is dropped, and PingProc resets it to 0 after each check.
        /// </summary>
        public int iTcpDataRcv;

        /// <summary>
        /// A null slot, or one whose bonRun is false, can take a new client. The UDP modes only use
        /// slot 0.
        /// </summary>
        public thdNetServerProc[] serverProcs;

        public Thread thdNetSerPrc;

        public delegate void evtbonConnect(bool iStu);

        public delegate void evtiTcpDataRcv(int iStu);

        protected void raise_TcpMessage(string strMsg)
        {
            evtComData handler = this.TcpMessage;
            if (handler != null)
            {
                handler(strMsg);
            }
        }

        protected void raise_TcpRecData(byte[] btyData)
        {
            evtRecTcpData handler = this.TcpRecData;
            if (handler != null)
            {
                handler(btyData);
            }
        }

        protected void raise_TcpStatus(int iStu)
        {
            evtComStatus handler = this.TcpStatus;
            if (handler != null)
            {
                handler(iStu);
            }
        }

        protected void raise_Set_bonConnect(bool iStu)
        {
            evtbonConnect handler = this.Set_bonConnect;
            if (handler != null)
            {
                handler(iStu);
            }
        }

        protected void raise_Set_iTcpDataRcv(int iStu)
        {
            evtiTcpDataRcv handler = this.Set_iTcpDataRcv;
            if (handler != null)
            {
                handler(iStu);
            }
        }

        /// <summary>
        /// Starts disconnected, with both ring indexes at 0 and all 50 worker slots empty.
        /// </summary>
        public thdNetProc()
        {
            this.iDataCnt = 0;
            this.iSendingCnt = 0;
            this.iExit = 0;
            this.xInst = new Ping();
            this.stcSendData = new comData[30];
            this.serverProcs = new thdNetServerProc[50];
            this.raise_TcpMessage("Star");
            this.bonConnect = false;
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.thdNetProcDestructor();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Sets iExit first so the loops that check it stop, then releases the Ping, the main
        /// socket and each worker. The socket Close has its own try, so a null or already closed
        /// socket does not skip worker cleanup.
        /// </summary>
        private void thdNetProcDestructor()
        {
            this.iExit = 1;
            this.xInst.Dispose();
            try
            {
                this.sendSocket.Close();
            }
            catch (Exception)
            {
            }
            int num = 0;
            if (this.serverProcs != null)
            {
                while (num < this.serverProcs.Length)
                {
                    if (this.serverProcs[num] != null)
                    {
                        this.serverProcs[num].Dispose();
                    }
                    num = num + 1;
                }
            }
        }

        /// <summary>
        /// Same teardown as Dispose, with every step guarded. If the Ping or socket step throws,
        /// the workers are still disposed by the second block.
        /// </summary>
        public void exitTCP()
        {
            try
            {
                this.iExit = 1;
                this.xInst.Dispose();
                this.sendSocket.Close();
            }
            catch (Exception)
            {
            }
            try
            {
                int num = 0;
                if (this.serverProcs != null)
                {
                    while (num < this.serverProcs.Length)
                    {
                        if (this.serverProcs[num] != null)
                        {
                            this.serverProcs[num].Dispose();
                        }
                        num = num + 1;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Copies the command into the slot at iDataCnt and marks it pending. For example, with
        /// iDataCnt 29 the copy lands in slot 29 and the index wraps to 0.
        /// </summary>
        public void AddSendData(byte[] btyCMD)
        {
            if (this.stcSendData[this.iDataCnt] == null)
            {
                this.stcSendData[this.iDataCnt] = new comData();
            }
            this.stcSendData[this.iDataCnt].btyCMD = new byte[btyCMD.Length];
            int num = 0;
            while (num < btyCMD.Length)
            {
                this.stcSendData[this.iDataCnt].btyCMD[num] = btyCMD[num];
                num = num + 1;
            }
            this.stcSendData[this.iDataCnt].bonExec = 1;
            this.iDataCnt = this.iDataCnt + 1;
            if (this.iDataCnt >= 30)
            {
                this.iDataCnt = 0;
            }
        }

        /// <summary>
        /// The strings are replaced before parsing. If IPAddress.Parse rejects the address text, or
        /// Convert.ToUInt16 overflows on a port above 65535, ClientIP keeps its previous value.
        /// </summary>
        public void setNetProty(string sIP, string sPort, string sProto, string sMode)
        {
            this.strServerIP = sIP;
            this.strPort = sPort;
            this.strProto = sProto;
            this.strMode = sMode;
            this.ClientIP = new IPEndPoint(IPAddress.Parse(this.strServerIP), Convert.ToUInt16(this.strPort));
        }

        /// <summary>
        /// Returns true only for a Success reply. A timeout, an unreachable host or any exception,
        /// including a disposed Ping, gives false.
        /// </summary>
        public bool PingIP(string sIP)
        {
            bool flag = false;
            try
            {
                if (this.xInst.Send(sIP).Status == IPStatus.Success)
                {
                    flag = true;
                }
                else
                {
                    flag = false;
                }
            }
            catch (Exception)
            {
            }
            return flag;
        }

        /// <summary>
        /// Server-mode fan-out: each pending command is queued on every running worker, so all
        /// connected clients get the same bytes. With no running worker, the command is still
        /// marked done.
        /// </summary>
        public void sendTcpServ_Proc()
        {
            do
            {
                try
                {
                    if (this.stcSendData[this.iSendingCnt] != null)
                    {
                        if (this.stcSendData[this.iSendingCnt].bonExec == 1)
                        {
                            int num = 0;
                            do
                            {
                                if (this.serverProcs[num] != null)
                                {
                                    if (this.serverProcs[num].bonRun == true)
                                    {
                                        this.serverProcs[num].AddSendData(this.stcSendData[this.iSendingCnt].btyCMD);
                                    }
                                }
                                num = num + 1;
                            }
                            while (num < 50);
                            this.raise_TcpStatus(2);
                            // The slot is marked done only after the whole fan-out succeeds. If
                            // one worker throws, the next pass queues the command again on the
                            // workers that already took it.
                            this.stcSendData[this.iSendingCnt].bonExec = 0;
                            this.iSendingCnt = this.iSendingCnt + 1;
                            if (this.iSendingCnt >= 30)
                            {
                                this.iSendingCnt = 0;
                            }
                        }
                    }
                }
                catch (Exception)
                {
                }
                Thread.Sleep(1);
            }
            while (true);
        }

        /// <summary>
        /// Writes straight to sendSocket while bonConnect is true. A send error clears bonConnect
        /// and leaves the slot pending, so it goes out again once the link is marked up.
        /// </summary>
        public void sendTcpClient_Proc()
        {
            do
            {
                if (this.bonConnect == true)
                {
                    try
                    {
                        if (this.stcSendData[this.iSendingCnt] != null)
                        {
                            if (this.stcSendData[this.iSendingCnt].bonExec == 1)
                            {
                                this.sendSocket.Send(this.stcSendData[this.iSendingCnt].btyCMD);
                                this.stcSendData[this.iSendingCnt].bonExec = 0;
                                this.iSendingCnt = this.iSendingCnt + 1;
                                if (this.iSendingCnt >= 30)
                                {
                                    this.iSendingCnt = 0;
                                }
                                this.raise_TcpStatus(2);
                            }
                        }
                    }
                    catch (Exception exception)
                    {
                        this.raise_TcpMessage(exception.Message);
                        this.bonConnect = false;
                    }
                }
                Thread.Sleep(1);
            }
            while (true);
        }

        /// <summary>
        /// Same fan-out as the TCP server loop. In UDP server mode only slot 0 is filled, so the
        /// command reaches the one worker UdpServ_Proc started.
        /// </summary>
        public void sendUdpServ_Proc()
        {
            do
            {
                try
                {
                    if (this.stcSendData[this.iSendingCnt] != null)
                    {
                        if (this.stcSendData[this.iSendingCnt].bonExec == 1)
                        {
                            int num = 0;
                            do
                            {
                                if (this.serverProcs[num] != null)
                                {
                                    if (this.serverProcs[num].bonRun == true)
                                    {
                                        this.serverProcs[num].AddSendData(this.stcSendData[this.iSendingCnt].btyCMD);
                                    }
                                }
                                num = num + 1;
                            }
                            while (num < 50);
                            this.raise_TcpStatus(2);
                            this.stcSendData[this.iSendingCnt].bonExec = 0;
                            this.iSendingCnt = this.iSendingCnt + 1;
                            if (this.iSendingCnt >= 30)
                            {
                                this.iSendingCnt = 0;
                            }
                        }
                    }
                }
                catch (Exception)
                {
                }
                Thread.Sleep(1);
            }
            while (true);
        }

        /// <summary>
        /// UDP client mode also hands commands to the running worker's queue rather than sending
        /// directly.
        /// </summary>
        public void sendUdpClient_Proc()
        {
            do
            {
                try
                {
                    if (this.stcSendData[this.iSendingCnt] != null)
                    {
                        if (this.stcSendData[this.iSendingCnt].bonExec == 1)
                        {
                            int num = 0;
                            do
                            {
                                if (this.serverProcs[num] != null)
                                {
                                    if (this.serverProcs[num].bonRun == true)
                                    {
                                        this.serverProcs[num].AddSendData(this.stcSendData[this.iSendingCnt].btyCMD);
                                    }
                                }
                                num = num + 1;
                            }
                            while (num < 50);
                            this.raise_TcpStatus(2);
                            this.stcSendData[this.iSendingCnt].bonExec = 0;
                            this.iSendingCnt = this.iSendingCnt + 1;
                            if (this.iSendingCnt >= 30)
                            {
                                this.iSendingCnt = 0;
                            }
                        }
                    }
                }
                catch (Exception)
                {
                }
                Thread.Sleep(1);
            }
            while (true);
        }

        /// <summary>
        /// strProto and strMode are compared case-sensitively. Any mode other than Server counts as
        /// client, an unknown protocol returns at once, and each chosen loop never returns.
        /// </summary>
        public void TCPSendData()
        {
            if (this.strProto == "TCP")
            {
                if (this.strMode == "Server")
                {
                    this.sendTcpServ_Proc();
                }
                else
                {
                    this.sendTcpClient_Proc();
                }
            }
            else if (this.strProto == "UDP")
            {
                if (this.strMode == "Server")
                {
                    this.sendUdpServ_Proc();
                }
                else
                {
                    this.sendUdpClient_Proc();
                }
            }
        }

        /// <summary>
        /// Attached to each worker's RecClientData. It forwards the bytes to TcpRecData and reports
        /// traffic.
        /// </summary>
        public void recClientData(byte[] btyData)
        {
            this.raise_TcpRecData(btyData);
            this.raise_TcpStatus(2);
        }

        /// <summary>
        /// TCP server loop: accepts clients without end, giving each one a worker with its own
        /// receive thread (sockProc) and send thread (sockSendData).
        /// </summary>
        public void TcpServ_Proc()
        {
            Thread thdSend = null;
            Thread thdRec = null;
            try
            {
                if (this.strProto == "TCP")
                {
                    this.sendSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                    this.sendSocket.Bind(this.ClientIP);
                    // The backlog of 50 matches the 50 worker slots, and a client accepted when
                    // all slots are running is closed below.
                    this.sendSocket.Listen(50);
                }
                else
                {
                    this.sendSocket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                    this.sendSocket.Bind(this.ClientIP);
                    this.sendSocket.ReceiveTimeout = 500;
                    do
                    {
                        Thread.Sleep(1);
                    }
                    while (true);
                }
                do
                {
                    this.SocketForClient = this.sendSocket.Accept();
                    int num = 0;
                    while (num < 50)
                    {
                        // Example: with slots 0 and 1 running and slot 2 null, a new worker goes
                        // into slot 2. A stopped worker is reused instead and keeps the
                        // RecClientData handler it was given when created.
                        if (this.serverProcs[num] == null)
                        {
                            this.serverProcs[num] = new thdNetServerProc();
                            this.serverProcs[num].RecClientData += new evtRecClientData(this.recClientData);
                            this.serverProcs[num].setRunProperty(true);
                            this.serverProcs[num].sock = this.SocketForClient;
                            thdRec = new Thread(new ThreadStart(this.serverProcs[num].sockProc));
                            thdRec.Start();
                            thdSend = new Thread(new ThreadStart(this.serverProcs[num].sockSendData));
                            thdSend.Start();
                            break;
                        }
                        else if (!this.serverProcs[num].bonRun)
                        {
                            this.serverProcs[num].setRunProperty(true);
                            this.serverProcs[num].sock = this.SocketForClient;
                            thdRec = new Thread(new ThreadStart(this.serverProcs[num].sockProc));
                            thdRec.Start();
                            thdSend = new Thread(new ThreadStart(this.serverProcs[num].sockSendData));
                            thdSend.Start();
                            break;
                        }
                        else
                        {
                            num = num + 1;
                        }
                    }
                    // All 50 slots are running: the client is refused.
                    if (num == 50)
                    {
                        this.SocketForClient.Close();
                    }
                    Thread.Sleep(1);
                }
                while (true);
            }
            catch (Exception exception)
            {
                // Any failure ends this method after it reports status 0, including an Accept on a
                // socket closed by PingProc or Dispose. The method does not restart by itself.
                this.raise_TcpMessage(exception.Message);
                this.raise_TcpStatus(0);
                this.bonConnect = false;
                // Closing the listener frees its bound port for a later call.
                if (this.sendSocket != null)
                {
                    this.sendSocket.Close();
                }
            }
        }

        /// <summary>
        /// Sets up one UDP worker in slot 0 bound to ClientIP. It then idles until iExit is 1,
        /// aborts the worker threads and closes the worker's UdpClient. A setup failure clears
        /// bonConnect, so setup runs again 3 s later.
        /// </summary>
        public void UdpServ_Proc()
        {
            int num;
            Thread thdSend = null;
            Thread thdRec = null;
            int num1;
            do
            {
                try
                {
                    // This block runs only while bonConnect is false, so PingProc clearing the
                    // flag brings setup back here.
                    if (!this.bonConnect)
                    {
                        num = 0;
                        while (num < 1)
                        {
                            if (this.serverProcs[num] == null)
                            {
                                this.serverProcs[num] = new thdNetServerProc();
                                this.serverProcs[num].RecClientData += new evtRecClientData(this.recClientData);
                                this.raise_TcpMessage("udp server Local IP:" + this.ClientIP.Address.ToString() + "  Port:" + this.ClientIP.Port.ToString());
                                // UdpClient(ClientIP) binds locally, so a port already in use
                                // throws here and sends control to the catch.
                                this.serverProcs[num].udpClient = new UdpClient(this.ClientIP);
                                this.serverProcs[num].setRunProperty(true);
                                this.serverProcs[num].udpRemoteIpEndPoint = this.ClientIP;
                                thdRec = new Thread(new ThreadStart(this.serverProcs[num].udpProc));
                                thdRec.Start();
                                thdSend = new Thread(new ThreadStart(this.serverProcs[num].udpSendData));
                                thdSend.Start();
                                break;
                            }
                            else if (!this.serverProcs[num].bonRun)
                            {
                                this.serverProcs[num].udpClient = new UdpClient(this.ClientIP);
                                this.serverProcs[num].setRunProperty(true);
                                this.serverProcs[num].udpRemoteIpEndPoint = this.ClientIP;
                                thdRec = new Thread(new ThreadStart(this.serverProcs[num].udpProc));
                                thdRec.Start();
                                thdSend = new Thread(new ThreadStart(this.serverProcs[num].udpSendData));
                                thdSend.Start();
                                break;
                            }
                            else
                            {
                                num = num + 1;
                            }
                        }
                        Thread.Sleep(1);
                        // Set even when slot 0 was still running and got no new threads, so a
                        // cleared flag only restarts a stopped worker.
                        this.bonConnect = true;
                    }
                }
                catch (Exception exception)
                {
                    this.raise_TcpMessage(exception.Message);
                    this.raise_TcpStatus(0);
                    this.bonConnect = false;
                    if (this.sendSocket != null)
                    {
                        this.sendSocket.Close();
                    }
                    // The setup runs again after a pause, as a closed serial port is reopened.
                    Thread.Sleep(3000);
                }
                if (this.bonConnect == true)
                {
                    if (this.iExit != 1)
                    {
                        Thread.Sleep(1);
                    }
                    else
                    {
                        if (thdRec != null)
                        {
                            thdRec.Abort();
                            num1 = 0;
                            do
                            {
                                if (this.serverProcs[num1] != null)
                                {
                                    // Only slot 0 is closed, matching the single UDP worker
                                    // created above.
                                    this.serverProcs[num1].udpClient.Close();
                                }
                                num1 = num1 + 1;
                            }
                            while (num1 < 1);
                        }
                        if (thdSend != null)
                        {
                            thdSend.Abort();
                        }
                        break;
                    }
                }
            }
            while (true);
        }

        /// <summary>
        /// UDP client loop: starts one worker in slot 0 with an unbound UdpClient aimed at
        /// ClientIP, running udpClientProc and udpClientSendData. It then idles until iExit is 1
        /// and aborts both threads.
        /// </summary>
        public void UdpClient_Proc()
        {
            int num;
            Thread thdSend = null;
            Thread thdRec = null;
            this.bonConnect = false;
            do
            {
                if (this.bonConnect != true)
                {
                    try
                    {
                        num = 0;
                        while (num < 1)
                        {
                            if (this.serverProcs[num] == null)
                            {
                                this.serverProcs[num] = new thdNetServerProc();
                                this.serverProcs[num].RecClientData += new evtRecClientData(this.recClientData);
                                this.serverProcs[num].setRunProperty(true);
                                this.raise_TcpMessage("udp client conect to Remote IP:" + this.ClientIP.Address.ToString() + "  Port:" + this.ClientIP.Port.ToString());
                                this.serverProcs[num].udpClient = new UdpClient();
                                this.serverProcs[num].udpRemoteIpEndPoint = this.ClientIP;
                                thdRec = new Thread(new ThreadStart(this.serverProcs[num].udpClientProc));
                                thdRec.Start();
                                thdSend = new Thread(new ThreadStart(this.serverProcs[num].udpClientSendData));
                                thdSend.Start();
                                break;
                            }
                            else if (!this.serverProcs[num].bonRun)
                            {
                                this.serverProcs[num].setRunProperty(true);
                                this.serverProcs[num].udpClient = new UdpClient();
                                this.serverProcs[num].udpRemoteIpEndPoint = this.ClientIP;
                                thdRec = new Thread(new ThreadStart(this.serverProcs[num].udpClientProc));
                                thdRec.Start();
                                thdSend = new Thread(new ThreadStart(this.serverProcs[num].udpClientSendData));
                                thdSend.Start();
                                break;
                            }
                            else
                            {
                                num = num + 1;
                            }
                        }
                        // As in the server loop, this is set even when slot 0 was still running,
                        // so only a stopped worker gets new threads.
                        this.bonConnect = true;
                    }
                    catch (Exception exception)
                    {
                        this.raise_TcpMessage(exception.Message);
                        this.raise_TcpStatus(0);
                        this.bonConnect = false;
                        if (this.sendSocket != null)
                        {
                            this.sendSocket.Close();
                        }
                        // The setup runs again after a pause, as a closed serial port is reopened.
                        Thread.Sleep(3000);
                    }
                }
                if (this.bonConnect == true)
                {
                    if (this.iExit != 1)
                    {
                        Thread.Sleep(1);
                        // continue jumps to the loop condition and skips the trailing sleep, so
                        // this pass waits 1 ms only here.
                        continue;
                    }
                    else
                    {
                        if (thdRec != null)
                        {
                            thdRec.Abort();
                        }
                        if (thdSend != null)
                        {
                            thdSend.Abort();
                        }
                        break;
                    }
                }
                Thread.Sleep(1);
            }
            while (true);
        }

        /// <summary>
        /// Uses the same string rules as TCPSendData, and blocks for as long as the chosen loop
        /// runs.
        /// </summary>
        public void NETproc()
        {
            if (this.strProto == "TCP")
            {
                if (this.strMode == "Server")
                {
                    this.TcpServ_Proc();
                }
                else
                {
                    this.TcpClient_Proc();
                }
            }
            else if (this.strProto == "UDP")
            {
                if (this.strMode == "Server")
                {
                    this.UdpServ_Proc();
                }
                else
                {
                    this.UdpClient_Proc();
                }
            }
        }

        /// <summary>
        /// Link watchdog that runs until iExit is 1. Its counters advance only while bonConnect is
        /// true, and each pass sleeps at least 1 ms.
        /// </summary>
        public void PingProc()
        {
            int iPingCnt = 1;
            int i60Cnt = 1;
            while (this.iExit != 1)
            {
                if (this.bonConnect == true)
                {
                    // iPingCnt starts at 1 and cycles through 0..4999. The first ping comes after
                    // 4999 connected passes, then one every 5000 passes, at least about 5 s apart.
                    if (iPingCnt == 0 && this.PingIP(this.strServerIP) != true)
                    {
                        // A failed ping marks the link down and closes sendSocket, which ends a
                        // TCP server's Accept loop. In the UDP modes sendSocket stays null, so
                        // Close throws and the catch reports status 0 with a #4 message.
                        bonConnect = false;
                        try
                        {
                            this.raise_TcpStatus(0);
                            sendSocket.Close();
                            System.Threading.Thread.Sleep(2000);
                            this.raise_TcpMessage("#3 " + "Ping no Reply, Net Disconnect");
                        }
                        catch (System.Exception e)
                        {
                            this.raise_TcpStatus(0);
                            this.raise_TcpMessage("#4" + e.Message);
                            System.Threading.Thread.Sleep(1);
                        }
                    }
                    // Every 30000 passes (at least about 30 s) the link must have shown traffic.
                    // If iTcpDataRcv is still 0 the link is dropped the same way; otherwise it is
                    // reset to 0 to start the next window.
                    if (i60Cnt == 0)
                    {
                        if (iTcpDataRcv == 0)
                        {
                            try
                            {
                                bonConnect = false;
                            }
                            catch (System.Exception)
                            {
                            }
                            try
                            {
                                this.raise_TcpStatus(0);
                                sendSocket.Close();
                                System.Threading.Thread.Sleep(2000);
                            }
                            catch (System.Exception e)
                            {
                                this.raise_TcpStatus(0);
                                this.raise_TcpMessage("#4" + e.Message);
                                System.Threading.Thread.Sleep(1);
                            }
                        }
                        else
                        {
                            try
                            {
                                iTcpDataRcv = 0;
                            }
                            catch (System.Exception)
                            {
                            }

                        }
                    }
                    iPingCnt = (iPingCnt + 1) % 5000;
                    i60Cnt = (i60Cnt + 1) % 30000;

                }
                System.Threading.Thread.Sleep(1);
            }
        }

    }
}
