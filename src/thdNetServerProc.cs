using System;
using System.Threading;
using System.Net;
using System.Net.Sockets;

namespace iSetupCom
{
    /// <summary>
    /// One network peer of thdNetProc: a TCP socket that TcpServ_Proc accepted, or the UdpClient
    /// of the UDP modes. It has its own 30-slot command ring, drained by its send loop.
    /// </summary>
    public class thdNetServerProc
    {
        public event evtRecClientData RecClientData;

        public comData[] stcSendData;

        public int iDataCnt;

        public int iSendingCnt;

        /// <summary>
        /// The receive and send loops run while this is true; a slot whose bonRun is false is
        /// reused by thdNetProc.
        /// </summary>
        public bool bonRun;

        public Socket sock;

        public UdpClient udpClient;

        /// <summary>
        /// Where the UDP send loop sends: the last sender in server mode, the server in client
        /// mode.
        /// </summary>
        public IPEndPoint udpRemoteIpEndPoint;

        protected void raise_RecClientData(byte[] btyData)
        {
            evtRecClientData handler = this.RecClientData;
            if (handler != null)
            {
                handler(btyData);
            }
        }

        public thdNetServerProc()
        {
            this.iDataCnt = 0;
            this.iSendingCnt = 0;
            this.bonRun = false;
            this.stcSendData = new comData[30];
        }

        public void setRunProperty(bool bonStu)
        {
            this.bonRun = bonStu;
        }

        /// <summary>
        /// Ends both loops: closing the socket or the UdpClient ends a blocked receive.
        /// </summary>
        public void Dispose()
        {
            this.bonRun = false;
            if (this.sock != null)
            {
                this.sock.Close();
            }
            if (this.udpClient != null)
            {
                this.udpClient.Close();
            }
        }

        /// <summary>
        /// Same ring rules as thdNetProc.AddSendData.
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
        /// Receives on sock until the peer closes or the socket fails, then frees the slot.
        /// </summary>
        public void sockProc()
        {
            int num;
            byte[] btyBuffer = new byte[4096];
            byte[] btyData;
            try
            {
                do
                {
                    if (this.sock.Poll(500000, SelectMode.SelectRead))
                    {
                        num = this.sock.Receive(btyBuffer);
                        if (num == 0)
                        {
                            break;
                        }
                        btyData = new byte[num];
                        Array.Copy(btyBuffer, btyData, num);
                        this.raise_RecClientData(btyData);
                    }
                }
                while (this.bonRun == true);
            }
            catch (Exception)
            {
            }
            this.bonRun = false;
            this.sock.Close();
        }

        /// <summary>
        /// Sends the pending slots in order while bonRun: on sock, or in the UDP modes to
        /// udpRemoteIpEndPoint. A failed Send leaves the slot pending.
        /// </summary>
        public void sockSendData()
        {
            do
            {
                try
                {
                    if (this.stcSendData[this.iSendingCnt] != null)
                    {
                        if (this.stcSendData[this.iSendingCnt].bonExec == 1)
                        {
                            if (this.sock != null)
                            {
                                this.sock.Send(this.stcSendData[this.iSendingCnt].btyCMD);
                            }
                            else
                            {
                                this.udpClient.Send(this.stcSendData[this.iSendingCnt].btyCMD, this.stcSendData[this.iSendingCnt].btyCMD.Length, this.udpRemoteIpEndPoint);
                            }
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
            while (this.bonRun == true);
        }

        /// <summary>
        /// UDP server mode: raises each datagram and remembers its sender, so that the queued
        /// data goes back to the last sender.
        /// </summary>
        public void udpProc()
        {
            this.udpReceive(true);
        }

        /// <summary>
        /// UDP client mode: raises the server's replies.
        /// </summary>
        public void udpClientProc()
        {
            this.udpReceive(false);
        }

        public void udpSendData()
        {
            this.sockSendData();
        }

        public void udpClientSendData()
        {
            this.sockSendData();
        }

        /// <summary>
        /// Waits for data with Available, since the client's UdpClient is bound only by its first
        /// send.
        /// </summary>
        private void udpReceive(bool bonSender)
        {
            IPEndPoint ipRemote = null;
            byte[] btyData;
            try
            {
                do
                {
                    if (this.udpClient.Available > 0)
                    {
                        btyData = this.udpClient.Receive(ref ipRemote);
                        if (bonSender == true)
                        {
                            this.udpRemoteIpEndPoint = ipRemote;
                        }
                        this.raise_RecClientData(btyData);
                    }
                    else
                    {
                        Thread.Sleep(1);
                    }
                }
                while (this.bonRun == true);
            }
            catch (Exception)
            {
            }
            this.bonRun = false;
        }
    }
}
