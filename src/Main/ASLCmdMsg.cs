/*
 * Holds one ASL command line of the form "#CMD,arg,..." along with its retry and timeout
 * bookkeeping. The constructor strips any trailing "*XX" checksum, ToString rebuilds the checksum
 * and adds CR LF for sending, and the static ValidatedASLCMDLine checks the checksum on incoming
 * text. Arguments are parsed on the first GetArg, GetArgC or GetHDGSIndex call, and the command ID
 * and bus address are derived from them and kept once found. Each send is recorded with
 * SetTransmitted, then StillWaiting and DoRetry compare the elapsed time and the send count with
 * the constructor's timeout and retry count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Main
{
    internal class ASLCmdMsg
    {
        /// <summary>
        /// commandID and busAddress start at -1 so their getters compute them on first use, and
        /// transmitTime 0 marks the message as not yet sent.
        /// </summary>
        public ASLCmdMsg(String cmdLine, bool responseExpected,
            int retryCount, long timeout)
        {
            this.cmdLine = ValidateCmdLine(cmdLine);
            this.responseExpected = responseExpected;
            this.retryCount = retryCount;
            this.timeout = timeout;
            this.commandID = -1;  // default
            this.busAddress = -1;  // default
            this.transmitTime = 0; // default
            this.txCounter = 0;
        }

        /// <summary>
        /// Returns the line without its "*XX" suffix when the checksum holds, otherwise null. The
        /// sum of every character after '#' plus the two-digit hex checksum must be a multiple of
        /// 256: in "#VER,1*B6" the characters sum to 330, and 330 + 0xB6 = 512. The line needs at
        /// least 9 characters and no trailing CR or LF, since '*' is expected three from the end.
        /// </summary>
        public static String ValidatedASLCMDLine(String line)
        {
            int len = line.Length;
            // validate presence of checksum and command delimiters
            if (len >= 9 && line[0] == '#' && line[len - 3] == '*')
            {
                // Hex digit to value: results above 9 are shifted down by 7 so 'A'..'F' map to
                // 10..15, and characters below '0' fail the check.
                int checksum = line[len - 2] - '0';
                if (checksum >= 0)
                {
                    if (checksum > 9)
                        checksum -= 'A' - '0' - 10;
                    int b = line[len - 1] - '0';
                    if (b >= 0)
                    {
                        if (b > 9)
                            b -= 'A' - '0' - 10;

                        // strip off the checksum for validation
                        len -= 3;
                        line = line.Substring(0, len);

                        // Summing starts at index 1, skipping the '#', which matches the sum that
                        // ToString produces.
                        int sum = (int)line[1];
                        for (int i = 2; i < len; i++)
                        {
                            sum = sum + line[i];
                        }
                        sum = sum + checksum * 16 + b;
                        // if the checksum is correct, return the stripped command line
                        if ((sum & 0x00FF) == 0)
                        {
                            return line;
                        }
                    }
                }
            }
            return null;
        }

        public static int GetASLCMDIntParam(String line)
        {
            return GetASLCMDIntParam(line, 0);
        }

        /// <summary>
        /// Parsing starts at the given character index, and l stays 0 unless ASLUtils.parseIntArg
        /// writes a value into it.
        /// </summary>
        public static int GetASLCMDIntParam(String line, int index)
        {
            int l = 0;

            ASLUtils.parseIntArg(line, ref index, ref l);
            return l;
        }

        public String GetMsg()
        {
            return cmdLine;
        }

        /// <summary>
        /// Derives the ID from the first argument, for example "#VER" gives "VER" and then 1. This
        /// happens only when the line has at least two arguments and the first is exactly four
        /// characters. A result of -1 is not kept, so unknown commands are looked up again on each
        /// call.
        /// </summary>
        public int GetASLCommandID()
        {
            if (commandID == -1 && GetArgC() > 1)
            {
                String cmd = GetArg(0);
                if (cmd.Length == 4)
                {
                    commandID = ASLCommand.GetID(cmd.Substring(1));
                }
            }
            return commandID;
        }

        /// <summary>
        /// Parses the second argument as the address, and an empty or non-numeric argument leaves
        /// -1. BLI lines containing ",HW=" and every BLV line are forced to address 1 whatever the
        /// argument says. Only a value other than -1 sticks, so a failed parse repeats on the next
        /// call.
        /// </summary>
        public int GetBusAddress()
        {
            if (busAddress == -1)
            {
                String arg = GetArg(1);
                if (arg.Length > 0)
                {
                    try
                    {
                        busAddress = int.Parse(arg);
                    }
                    catch (Exception)
                    {
                        busAddress = -1;
                    }
                }
                if (GetASLCommandID() == ASLCommand.CMD_BLI)
                {
                    if (this.cmdLine.IndexOf(",HW=") > 0)
                    {
                        busAddress = 1;
                    }
                }
                else if (GetASLCommandID() == ASLCommand.CMD_BLV)
                {
                    busAddress = 1;
                }
            }
            return busAddress;
        }

        /// <summary>
        /// GetArg(0) runs the one-time parse that fills hdgsIndex.
        /// </summary>
        public int GetHDGSIndex()
        {
            if (argV == null)
            {
                GetArg(0);
            }
            return hdgsIndex;
        }

        /// <summary>
        /// Bus address 0 marks a broadcast.
        /// </summary>
        public bool IsBroadcast()
        {
            return GetBusAddress() == 0;
        }

        public bool IsHDGS()
        {
            return GetHDGSIndex() != -1;
        }

        public bool IsResponseExpected()
        {
            return responseExpected;
        }

        public bool IsTransmitted()
        {
            // transmitTime stays 0 until SetTransmitted runs.
            return transmitTime != 0;
        }

        public void SetTransmitted()
        {
            txCounter++;
            transmitTime = ASLUtils.CurrentTimeMillis();
        }

        /// <summary>
        /// The message is still waiting while the time since the last SetTransmitted lies between 0
        /// and timeout inclusive, and a clock that moved backwards ends the wait.
        /// </summary>
        public bool StillWaiting()
        {
            long difference = ASLUtils.CurrentTimeMillis() - transmitTime;
            if (difference < 0 || difference > timeout)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// With retryCount 3 this is true after the first and second sends and false after the
        /// third, so retryCount caps the total number of transmissions; with 0 it is false from the
        /// start.
        /// </summary>
        public bool DoRetry()
        {
            if (this.txCounter < this.retryCount)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Setting the counter to the limit makes DoRetry return false without touching the timing.
        /// </summary>
        public void FlushRetry()
        {
            this.txCounter = this.retryCount;
        }

        /// <summary>
        /// The first call splits cmdLine and records where "HDGS" appears, and later calls reuse
        /// argV. Indices at or past argC give an empty string.
        /// </summary>
        public String GetArg(int index)
        {
            if (argV == null)
            {
                hdgsIndex = -1;
                argV = ParseArgs(cmdLine);
                this.argC = argV.Count<String>();
                int dataArgC = argC;
                // cap any HDGS at position 7 in the array
                if (dataArgC > 8)
                {
                    dataArgC = 8;
                }
                // Only indices 0 to 7 are searched and the first match wins, so an "HDGS" further
                // along leaves hdgsIndex at -1.
                for(int i = 0; i < dataArgC; i++)
                {
                    if(argV[i].Equals("HDGS"))
                    {
                        hdgsIndex = i;
                        break;
                    }
                }
            }
            if (index >= this.argC || this.argV == null)
            {
                return "" ;
            }
            return this.argV[index];
        }

        public int GetArgC()
        {
            if (argV == null)
            {
                GetArg(0);
            }
            return this.argC;
        }

        /// <summary>
        /// Lines shorter than four characters or not starting with '#' are returned unchanged, with
        /// no checksum or line ending.
        /// </summary>
        public override string ToString()
        {
            if (cmdLine == null)
            {
                return "";
            }
            if (cmdLine.Length < 4 || cmdLine[0] != '#')
            {
                return cmdLine;
            }
            // append cluster checksum to message
            if (stringBuffer == null)
            {
                // The builder is kept in a field and cleared on later calls, so repeated ToString
                // calls reuse one buffer.
                stringBuffer = new StringBuilder(128);
            }
            else
            {
                stringBuffer.Length = 0;
            }

            stringBuffer.Append(cmdLine);

            int checksum = 0;

            for (int i = 1; i < stringBuffer.Length; i++)
            {
                checksum += stringBuffer[i];
            }
            // Negating the sum and keeping the low byte makes the character sum plus the checksum
            // 0 modulo 256: a sum of 330 (0x14A) gives 0xB6.
            checksum = (0 - checksum) & 0x00ff;

            stringBuffer.Append('*');

            // Each nibble becomes an uppercase hex digit: values above 9 get 7 more so that adding
            // '0' lands on 'A'..'F', for example 0xB becomes 'B'.
            char c = (char)(checksum >> 4 & 0x0f);
            if (c > 9)
                c = (char)(c + 'A' - '0' - 10);
            stringBuffer.Append((char)(c + '0'));
            c = (char)(checksum & 0x0f);
            if (c > 9)
                c = (char)(c + 'A' - '0' - 10);
            stringBuffer.Append((char)(c + '0'));

            // CR LF ends the frame, and ValidatedASLCMDLine expects its input without them.
            stringBuffer.Append('\r');
            stringBuffer.Append('\n');

            return stringBuffer.ToString();
        }

        /// <summary>
        /// Splits on commas outside double quotes and drops the quote characters themselves, so
        /// "#BLI,3,"x,y"" yields "#BLI", "3" and "x,y". The last token is always added, so an empty
        /// line gives one empty argument, and ",," yields empty arguments.
        /// </summary>
        private List<String> ParseArgs(String line)
        {
            int x = line.Length;
            StringBuilder buf = new StringBuilder();
            List<String> args = new List<String>();
            bool inQuote = false;
            for (int i = 0; i < x; i++)
            {
                char c = line[i];
                if (c == '\"')
                {
                    if (inQuote)
                    {
                        inQuote = false;
                    }
                    else
                    {
                        inQuote = true;
                    }
                }
                else if (c == ',')
                {
                    if (inQuote)
                    {
                        buf.Append(c);
                    }
                    else
                    {
                        args.Add(buf.ToString());
                        buf.Clear();
                    }
                }
                else
                {
                    buf.Append(c);
                }
            }
            args.Add(buf.ToString());
            return args;
        }

        /// <summary>
        /// Removes any "*XX" suffix without checking it, so cmdLine holds only the command text and
        /// ToString can add a fresh checksum; null becomes an empty string.
        /// </summary>
        private String ValidateCmdLine(String line)
        {
            if (line == null)
            {
                return "";
            }

            int len = line.Length;
            // strip the cluster checksum, when present
            if (len > 3)
            {
                if (line[len -3] == '*')
                {
                    line = line.Substring(0, len - 3);
                }
            }
            return line;
        }

        private String cmdLine;
        private bool responseExpected;
        private int retryCount;
        private long timeout;
        private List<String> argV;
        private int argC;
        private int busAddress;
        private int commandID;
        /// <summary>
        /// -1 means no "HDGS" among the first eight arguments.
        /// </summary>
        private int hdgsIndex = -1;
        /// <summary>
        /// 0 until the first send, afterwards the ASLUtils.CurrentTimeMillis value of the latest
        /// SetTransmitted.
        /// </summary>
        public long transmitTime;
        /// <summary>
        /// Counts SetTransmitted calls, and DoRetry compares it with retryCount.
        /// </summary>
        public int txCounter;
        public StringBuilder stringBuffer;
    }
}
