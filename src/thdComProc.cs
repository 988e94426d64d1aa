/*
 * Sends queued byte commands over a serial port and reports the bytes that come back. setComProty
 * configures and opens the port, and AddSendComData queues commands into a ring of 30 comData
 * slots. comProc loops until iExit is 1, handling at most one pending command per pass and then
 * reading any incoming bytes. Status goes out through ComStus (1 opened, 0 failed or closed, 2
 * traffic), error text through OnComDataTrans and received bytes through RecComData. Dispose sets
 * iExit and closes the port, so comProc stops at its next check.
 */
using System;
using System.Threading;
using System.IO;
using System.IO.Ports;
using System.Windows.Forms;

namespace iSetupCom
{
    public class thdComProc : IDisposable
    {
        public event evtComData OnComDataTrans;

        public event evtComStatus ComStus;

        public event evtRecComData RecComData;

        /// <summary>
        /// Ring shared by the two indexes below. A null slot has never been used, and bonExec 1
        /// marks a command not yet written.
        /// </summary>
        public comData[] stcComData;

        public int iDataCnt;

        /// <summary>
        /// Set to 1 to end comProc. It is checked after each pass and after each 3 s wait on a
        /// closed port.
        /// </summary>
        public int iExit;

        /// <summary>
        /// Next slot comProc sends from. Commands go out in the order they were queued, wrapping
        /// from 29 to 0.
        /// </summary>
        public int iSendingCnt;

        /// <summary>
        /// Byte count seen on the previous poll while waiting for incoming data to stop growing.
        /// </summary>
        public int iRecLen;

        public SerialPort spPort;

        protected void raise_OnComDataTrans(string strMsg)
        {
            evtComData handler = this.OnComDataTrans;
            if (handler != null)
            {
                handler(strMsg);
            }
        }

        protected void raise_ComStus(int iStu)
        {
            evtComStatus handler = this.ComStus;
            if (handler != null)
            {
                handler(iStu);
            }
        }

        protected void raise_RecComData(byte[] btyData)
        {
            evtRecComData handler = this.RecComData;
            if (handler != null)
            {
                handler(btyData);
            }
        }

        public thdComProc()
        {
            this.iDataCnt = 0;
            this.iSendingCnt = 0;
            this.iExit = 0;
            this.spPort = new SerialPort();
            this.stcComData = new comData[30];
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.thdComProcDestructor();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void thdComProcDestructor()
        {
            this.iExit = 1;
            if (this.spPort.IsOpen)
            {
                this.spPort.Close();
            }
        }

        public void AddSendComData(byte[] btyCMD)
        {
            if (this.stcComData[this.iDataCnt] == null)
            {
                this.stcComData[this.iDataCnt] = new comData();
            }
            // The command is copied into a fresh array, so the caller may reuse its buffer. For
            // example, with iDataCnt at 29 the copy lands in slot 29 and the index wraps to 0.
            this.stcComData[this.iDataCnt].btyCMD = new byte[btyCMD.Length];
            int num = 0;
            while (num < btyCMD.Length)
            {
                this.stcComData[this.iDataCnt].btyCMD[num] = btyCMD[num];
                num = num + 1;
            }
            this.stcComData[this.iDataCnt].bonExec = 1;
            this.iDataCnt = this.iDataCnt + 1;
            if (this.iDataCnt >= 30)
            {
                this.iDataCnt = 0;
            }
        }

        public void setComProty(string ComName, string BaudRate, string Length, string Parity, string SB)
        {
            this.spPort.PortName = ComName + "X";
            this.spPort.BaudRate = Convert.ToInt32(BaudRate);
            this.spPort.RtsEnable = false;
            this.spPort.DataBits = Convert.ToByte(Length);
            // Parity text is trimmed and compared case-sensitively, and any other value leaves the
            // port's parity as it was. Stop-bit values other than 1 or 2 likewise leave StopBits
            // unchanged, while non-numeric SB text throws from Convert.ToInt16 before the port is
            // opened.
            if (Parity.Trim() == "ODD")
            {
                this.spPort.Parity = System.IO.Ports.Parity.Odd;
            }
            else if (Parity.Trim() == "EVEN")
            {
                this.spPort.Parity = System.IO.Ports.Parity.Even;
            }
            else if (Parity.Trim() == "NONE")
            {
                this.spPort.Parity = System.IO.Ports.Parity.None;
            }
            switch (Convert.ToInt16(SB))
            {
                case 1:
                    {
                        this.spPort.StopBits = StopBits.One;
                        break;
                    }
                case 2:
                    {
                        this.spPort.StopBits = StopBits.Two;
                        break;
                    }
            }
            // Only IOException is caught here. Other open failures, such as an already-open or
            // busy port, propagate to the caller.
            try
            {
                this.spPort.Open();
                this.raise_ComStus(1);
            }
            catch (IOException exception)
            {
                this.raise_OnComDataTrans(exception.Message);
                this.raise_ComStus(0);
            }
        }

        public void comProc()
        {
            int num;
            byte[] btyData;
            do
            {
                // A port that never opened, or one closed after a write error, is retried every 3
                // s until iExit is set.
                if (!this.spPort.IsOpen)
                {
                    Thread.Sleep(3000);
                    if (this.iExit == 1)
                    {
                        break;
                    }
                    try
                    {
                        this.spPort.Open();
                        this.raise_ComStus(1);
                    }
                    catch (IOException)
                    {
                        this.raise_ComStus(0);
                    }
                }
                else
                {
                    // A write timeout is not an IOException, so it lands in the outer catch with a
                    // Com Msg prefix. In that case iSendingCnt does not advance, and the same slot
                    // is written again on the next pass.
                    try
                    {
                        if (this.stcComData[this.iSendingCnt] != null)
                        {
                            if (this.stcComData[this.iSendingCnt].bonExec == 1)
                            {
                                try
                                {
                                    this.spPort.WriteTimeout = 1000;
                                    this.spPort.Write(this.stcComData[this.iSendingCnt].btyCMD, 0, this.stcComData[this.iSendingCnt].btyCMD.Length);
                                    this.stcComData[this.iSendingCnt].bonExec = 0;
                                }
                                catch (IOException exception)
                                {
                                    this.raise_OnComDataTrans(exception.Message);
                                    this.raise_ComStus(0);
                                    this.spPort.Close();
                                }
                                // iSendingCnt advances even after an IOException has closed the
                                // port, and that slot's bonExec stays 1.
                                this.iSendingCnt = this.iSendingCnt + 1;
                                if (this.iSendingCnt >= 30)
                                {
                                    this.iSendingCnt = 0;
                                }
                                this.raise_ComStus(2);
                            }
                        }
                    }
                    catch (Exception exception)
                    {
                        this.raise_OnComDataTrans("Com Msg:" + exception.Message);
                    }
                    // Incoming data is read only once the buffered count stops changing between 2
                    // ms polls. For example, counts of 8, then 16, then 16 give one 16-byte read,
                    // so a reply arriving in bursts is delivered as a single array.
                    this.iRecLen = this.spPort.IsOpen ? this.spPort.BytesToRead : 0;
                    if (this.iRecLen > 0)
                    {
                        do
                        {
                            Thread.Sleep(2);
                            num = this.spPort.BytesToRead;
                            if (num == this.iRecLen)
                            {
                                break;
                            }
                            this.iRecLen = num;
                        }
                        while (true);
                        btyData = new byte[num];
                        this.spPort.Read(btyData, 0, num);
                        this.raise_RecComData(btyData);
                        this.raise_ComStus(2);
                    }
                }
                if (this.iExit == 1)
                {
                    break;
                }
                Thread.Sleep(1);
            }
            while (true);
        }
    }
}
