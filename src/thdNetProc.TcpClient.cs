using System;
using System.Threading;
using System.Net.Sockets;

namespace iSetupCom
{
    public partial class thdNetProc
    {
        /// <summary>
        /// TCP client mode: connects sendSocket to ClientIP and receives on it until the link
        /// drops, or PingProc or sendTcpClient_Proc clears bonConnect. It then connects again
        /// after 3 s, and ends once iExit is 1.
        /// </summary>
        public void TcpClient_Proc()
        {
            int num;
            byte[] btyBuffer = new byte[4096];
            byte[] btyData;
            string str;
            do
            {
                try
                {
                    this.sendSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                    this.sendSocket.Connect(this.ClientIP);
                    // sendSocket is set before bonConnect, so the send loop finds it connected.
                    this.bonConnect = true;
                    this.raise_TcpStatus(1);
                    str = "tcp client conect to Remote IP:" + this.ClientIP.Address.ToString() + "  Port:" + this.ClientIP.Port.ToString();
                    this.raise_TcpMessage(str);
                    str = "Net Disconnect";
                    do
                    {
                        // Waits at most 0.5 s a pass, so a cleared bonConnect is seen.
                        if (this.sendSocket.Poll(500000, SelectMode.SelectRead))
                        {
                            num = this.sendSocket.Receive(btyBuffer);
                            if (num == 0)
                            {
                                str = "Remote host closed the connection";
                                break;
                            }
                            btyData = new byte[num];
                            Array.Copy(btyBuffer, btyData, num);
                            this.iTcpDataRcv = 1;
                            this.raise_TcpRecData(btyData);
                            this.raise_TcpStatus(2);
                        }
                    }
                    while (this.bonConnect == true);
                    this.raise_TcpMessage(str);
                }
                catch (Exception exception)
                {
                    this.raise_TcpMessage(exception.Message);
                }
                this.bonConnect = false;
                this.sendSocket.Close();
                this.raise_TcpStatus(0);
                if (this.iExit == 1)
                {
                    break;
                }
                Thread.Sleep(3000);
            }
            while (this.iExit != 1);
        }
    }
}
