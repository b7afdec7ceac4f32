/*
 * Wraps a SerialPort for a line-based ASCII command protocol: commands go out with CR LF appended,
 * and replies come back as one text line or as a fixed count of raw bytes. Open adopts a port
 * built elsewhere. The CommPort reference, the CommPortOpen flag and the CommStatus code together
 * decide IsReady and IsError. IO errors and timeouts during line reads become the sentinel strings
 * "IOException" and "TimeoutException", which IsCommStrError maps to ERROR and TIMEOUT. SetError
 * and ClrError both close and drop the port, so Open must be called again before more traffic.
 */
using System;
using System.Data;
using System.IO.Ports;

namespace CCOMM
{
    public class CLASS_COMM
    {
        /// <summary>
        /// PASS is 0, so a new instance starts in PASS; both failure codes are negative.
        /// </summary>
        public class C_STATUS
        {
            public const int PASS = 0;
            public const int TIMEOUT = -1;
            public const int ERROR = -2;
        }
        public class C_TIMEOUT
        {
            public int COMMON = 5;
            public int TRG = 30;
            public int VCAL = 60;
        }
        public C_TIMEOUT TIMEOUT = new C_TIMEOUT();

        private SerialPort CommPort;

        private static string CommPortNoStr = "1";
        private int CommPortNo = int.Parse(CommPortNoStr);

        private bool CommPortOpen; 
        /// <summary>
        /// Close resets this to PASS only when a port was open, and Open never resets it.
        /// </summary>
        private int CommStatus;



        /// <summary>
        /// IOException and UnauthorizedAccessException leave the port not open, with status ERROR.
        /// Other exceptions from SerialPort.Open reach the caller. A TIMEOUT or ERROR status left
        /// from before survives a successful Open, so IsReady stays false. ClrError has to come
        /// before Open, not after, because ClrError closes the port.
        /// </summary>
        public void Open(System.IO.Ports.SerialPort inCommPort)
        {
            if (CommPortOpen)
            {
                if (CommPort != null)
                {
                    CommPort.Close();
                }
            } 
            CommPort = inCommPort;

            try
            {
                // Set only once Open has succeeded, so a port that throws on Open never counts as
                // open.
                CommPortOpen = false;
                CommPort.Open();
                CommPortOpen = true;
            }
            catch (System.IO.IOException)
            {
                CommPortOpen = false;
                CommStatus = C_STATUS.ERROR;
            }
            catch (System.UnauthorizedAccessException)
            {
                CommPortOpen = false;
                CommStatus = C_STATUS.ERROR;
            }
        }

        public void Close()
        {
            if (CommPortOpen)
            {
                if (CommPort != null)
                {
                    CommPort.Close();
                }
                CommPortOpen = false;
                CommStatus = C_STATUS.PASS;
                CommPort = null;
            }
        }

        public bool IsReady()
        {
            if (CommPort == null)
            {
                return false;
            }
            if (!CommPortOpen)
            {
                return false;
            }
            if (CommStatus != C_STATUS.PASS)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// This is the exact negation of IsReady over the same three checks, so for any state
        /// exactly one of the two returns true.
        /// </summary>
        public bool IsError()
        {
            if (CommPort == null)
            {
                return true;
            }
            if (!CommPortOpen)
            {
                return true;
            }
            if (CommStatus != C_STATUS.PASS)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Close runs first because it writes PASS into the status; assigning ERROR afterwards
        /// keeps the error visible, and the port ends closed and released.
        /// </summary>
        public void SetError()
        {
            Close();
            CommStatus = C_STATUS.ERROR;
        }

        public void ClrError()
        {
            Close();
            CommStatus = C_STATUS.PASS;
        }



        /// <summary>
        /// The write is not wrapped in a try, so write failures reach the caller and the status is
        /// not updated.
        /// </summary>
        public void SendCommand(string inCommandStr)
        {
            Byte[] SendBuffer = System.Text.Encoding.ASCII.GetBytes(inCommandStr + "\r\n");
            CommPort.Write(SendBuffer, 0, SendBuffer.Length);
        }

        /// <summary>
        /// Sends one command and reads one reply line whose fields are separated by ';', copying
        /// exactly inLineNum fields into the caller's array. On any failure the array is left as it
        /// was.
        /// </summary>
        public void ReciveCommand(in string inCommandStr, ref string[] outReciveStrs, in int inLineNum, in int inTimeOut)
        {
            bool CancelFlag = false;
            // A line count below 1, or an array too short to hold it, counts as a caller error:
            // SetError closes the port and nothing is sent.
            if (inLineNum < 1)
            {
                CancelFlag = true;
            }
            if (outReciveStrs.Length < inLineNum)
            {
                CancelFlag = true;
            }
            if (CancelFlag)
            {
                SetError();
                return;
            }
            Byte[] SendBuffer = System.Text.Encoding.ASCII.GetBytes(inCommandStr + "\r\n");
            CommPort.Write(SendBuffer, 0, SendBuffer.Length);


            string ReceiveStr;
            int LoopCount = 0;
            
            // Each ReadLine waits up to the port's ReadTimeout, and a timeout only counts and
            // retries. With inTimeOut 5, the fifth timeout in a row ends the wait with the timeout
            // sentinel, while an IOException ends it at once. An inTimeOut of 0 or less stops at
            // the first timeout, because 1 >= 0.
            while (true)
            {
                try
                {
                    ReceiveStr = CommPort.ReadLine();
                }
                catch (System.IO.IOException)
                {
                    ReceiveStr = "IOException";
                    break;
                }
                catch (System.TimeoutException)
                {
                    LoopCount++;
                    if (LoopCount >= inTimeOut)
                    {
                        ReceiveStr = "TimeoutException";
                        break;
                    }
                    continue;
                }
                break;
            }

            ReceiveStr = ReceiveStr.Replace("\r", "").Replace("\n", "");
            if (!IsError())
            {
                // This local shadows the CommStatus field, which is why the assignments below use
                // this.CommStatus. A TIMEOUT or ERROR from a read leaves the port open, unlike
                // SetError.
                int CommStatus = IsCommStrError(ReceiveStr);
                if (CommStatus == C_STATUS.TIMEOUT)
                {
                    this.CommStatus = C_STATUS.TIMEOUT;
                }
                if (CommStatus == C_STATUS.ERROR)
                {
                    this.CommStatus = C_STATUS.ERROR;
                }
            }
            if (!IsError())
            {
                // The reply must split into exactly inLineNum fields. With inLineNum 3,
                // "1.2;3.4;5.6" fills elements 0 to 2, while "1.2;3.4" gives 2 fields and calls
                // SetError. An empty reply splits into one empty field, so it passes when
                // inLineNum is 1.
                string[] SplitStrs = ReceiveStr.Split(';');
                if (SplitStrs.Length == inLineNum)
                {
                    for (int index = 0; index < inLineNum; index++)
                    {
                        outReciveStrs[index] = SplitStrs[index];
                    }
                }
                else
                {
                    SetError();
                }
            }
        }

        /// <summary>
        /// Has no argument checks and no IsError guard. The cleaned line is returned as is,
        /// including the sentinel text on failure, and a failure also sets the status.
        /// </summary>
        public string ReciveCommand(string inCommandStr, int inTimeOut)
        {
            Byte[] SendBuffer = System.Text.Encoding.ASCII.GetBytes(inCommandStr + "\r\n");
            CommPort.Write(SendBuffer, 0, SendBuffer.Length);

            string ReceiveStr;
            int LoopCount = 0;
            while (true)
            {
                try
                {
                    ReceiveStr = CommPort.ReadLine();
                }
                catch (System.IO.IOException)
                {
                    ReceiveStr = "IOException";
                    break;
                }
                catch (System.TimeoutException)
                {
                    LoopCount++;
                    if (LoopCount >= inTimeOut)
                    {
                        ReceiveStr = "TimeoutException";
                        break;
                    }
                    continue;
                }
                break;
            }

            ReceiveStr = ReceiveStr.Replace("\r", "").Replace("\n", "");
            int CommStatus = IsCommStrError(ReceiveStr);
            if (CommStatus == C_STATUS.TIMEOUT)
            {
                this.CommStatus = C_STATUS.TIMEOUT;
            }
            if (CommStatus == C_STATUS.ERROR)
            {
                this.CommStatus = C_STATUS.ERROR;
            }
            return ReceiveStr;
        }

        /// <summary>
        /// Returns inByteSize once that many bytes have arrived, or 0 after recording ERROR or
        /// TIMEOUT. ByteBuffer must hold at least inByteSize bytes. Read may return fewer bytes
        /// than asked, so each call continues at the running total: 100 bytes arriving as 60 then
        /// 40 are read into offsets 0 and 60.
        /// </summary>
        public int ReciveBinary(int inByteSize, byte[] ByteBuffer, int inTimeOut)
        {
            int retValue;
            int TotalReadBytes = 0;
            int LoopCount = 0;
            do
            {
                try
                {
                    int ReadBytes = CommPort.Read(ByteBuffer, TotalReadBytes, inByteSize - TotalReadBytes);
                    TotalReadBytes += ReadBytes;
                }
                catch (System.IO.IOException)
                {
                    retValue = 0;
                    CommStatus = C_STATUS.ERROR;
                    return retValue;
                }
                catch (System.TimeoutException)
                {
                    // The count is not reset after a partial read, so inTimeOut bounds the total
                    // number of timeouts across the whole transfer.
                    LoopCount++;
                    if (LoopCount >= inTimeOut)
                    {
                        retValue = 0;
                        CommStatus = C_STATUS.TIMEOUT;
                        return retValue;
                    }
                }
            } while (TotalReadBytes < inByteSize);
            retValue = TotalReadBytes;

            return retValue;
        }


        /// <summary>
        /// Any text other than the two sentinels, including an empty reply, counts as PASS.
        /// </summary>
        private int IsCommStrError(string inCommStr)
        {
            int retStatus;
            if (inCommStr == "TimeoutException")
            {
                retStatus = C_STATUS.TIMEOUT;
            }
            else if (inCommStr == "IOException")
            {
                retStatus = C_STATUS.ERROR;
            }
            else
            {
                retStatus = C_STATUS.PASS;
            }
            return retStatus;
        }
        public int IsCommStrTimeout(string inCommStr)
        {
            int retStatus;
            if (inCommStr == "TimeoutException")
            {
                retStatus = C_STATUS.TIMEOUT;
            }
            else
            {
                retStatus = C_STATUS.PASS;
            }
            return retStatus;
        }
    }
}
