/*
 * Receives NMEA text lines from the terminal panel, checks their format and checksum, and queues
 * them for a background task that passes each one to the parser for the configured satellite
 * system. NewLine is the producer and run is the consumer; both use rxList as queue and monitor,
 * with a pulse waking the consumer. SetRxType swaps the parser and flags a display clear, which
 * processMsg performs before the next line. Static helpers convert NMEA time, date and position
 * fields.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Main
{
    class NavSat : IF_ZENDADORTermLine
    {
        public enum NavSatTypes { GPS_NMEA, GLONASS_NMEA, GALILEO_NMEA, BEIDOU_NMEA, 
                                  INTEGRATED_NMEA};

        public const double UERE = 5.0;    // User Equivalent Range Error (in metres)
        public const int STATUS_U = 1;
        public const int STATUS_E = 2;
        public const int STATUS_V = 4;
        public const int STATUS_D = 8;
        public const int STATUS_B = 16;
        public const int MAXLINELEN = 1024;
        public const double INVALID_ELEV = -99.0;

        /// <summary>
        /// Holds four names, one per type up to BEIDOU_NMEA; INTEGRATED_NMEA has no entry, so the
        /// name lookups below treat it as unknown.
        /// </summary>
        public static String[] typeNames = {"GPS NMEA", "GLONASS NMEA", "Galileo NMEA", "BeiDou_NMEA" };

        protected bool quitFlag            = false;
        /// <summary>
        /// Serves as both the FIFO of validated sentences and the lock and monitor shared by
        /// NewLine, Quit and run.
        /// </summary>
        protected List<String> rxList      = new List<String>();
        protected bool isRunning           = false;
        protected bool startFlag           = false;
        protected const int MSG_TIMEOUT    = 1300;

        private IF_ZENDADORTermLine termLine    = null;
        /// <summary>
        /// Set by SetRxType and consumed by processMsg on the consumer task, so the display is
        /// cleared once, just before the new parser sees its first line.
        /// </summary>
        private bool clearRequest          = false;
        private AntiTerm.MainCards prevCard;

        public NavSat()
        {
            // Set up the NavSat RxType
            NavSatTypes navSatType = Preferences.GetNavRxType();
            // The parser is chosen before the consumer task starts, so the first queued line goes
            // to the configured parser.
            SetRxType(navSatType);

            // Start the thread, which will in turn control the others
            var newTask = new Task(run);
            newTask.Start();
        }

        public void Quit()
        {
            // Setting the flag and pulsing under the lock wakes run from its timed wait at once,
            // so it exits without waiting out the timeout.
            quitFlag = true;

            lock (rxList)
            {
                try
                {
                    System.Threading.Monitor.PulseAll(rxList);
                }
                catch (Exception e)
                {
                    // Ignore ....may be shutting down
                }
            }
        }

        public static string RxTypeToString(NavSatTypes rxType)
        {
            if ((int)rxType < 0 || (int)rxType >= typeNames.Length)
            {
                return "";
            }
            return typeNames[(int)rxType];
        }

        public static NavSatTypes RxTypeFromName(string str)
        {
            NavSatTypes satType = NavSatTypes.GPS_NMEA;
            if (str != null)
            {
                for (int i = 0; i < typeNames.Length; i++)
                {
                    if (str.Equals(typeNames[i]))
                    {
                        satType = (NavSatTypes)i;
                        break;
                    }
                }
            }
            return satType;
        }

        public void SetRxType(NavSatTypes rxType)
        {
            clearRequest = true;
            switch (rxType)
            {
                case NavSatTypes.GPS_NMEA:
                    termLine = new NavSat_GPS_NMEA(this);
                    break;

                case NavSatTypes.GLONASS_NMEA:
                    termLine = new NavSat_GLONASS_NMEA(this);
                    break;

                case NavSatTypes.GALILEO_NMEA:
                    termLine = new NavSat_Galileo_NMEA(this);
                    break;

                case NavSatTypes.BEIDOU_NMEA:
                    termLine = new NavSat_BeiDou_NMEA(this);
                    break;

                // Any other value, such as INTEGRATED_NMEA, leaves the current parser in place but
                // still flags a clear.
                default:
                    break;
            }
        }

        public void NewLine(string str)
        {
            // Test that the line is valid NMEA format
            string testedSentence = ValidatedNMEASentence(str);
            if (testedSentence != null)
            {
                // Add to Rx queue
                try
                {
                    lock (rxList)
                    {
                        rxList.Add(testedSentence);
                        // Wakes run from Monitor.Wait; the lock is held around Add so the consumer
                        // never reads the list mid-change.
                        System.Threading.Monitor.PulseAll(rxList);
                    }
                }
                catch (Exception e)
                {
                    // Ignore ....may be shutting down
                }
            }
        }

        public void NewActiveCard(AntiTerm.MainCards newCard)
        {
            // Tracking the previous card stops repeated add or remove calls when the same card is
            // reported again; the handler is registered only while the visualise card is active.
            if (newCard != prevCard)
            {
                prevCard = newCard;
                if (newCard == AntiTerm.MainCards.CARD_VISUALISE)
                {
                    AntiTerm.TermPanel.AddTermLineHandler(this);
                }
                else
                {
                    AntiTerm.TermPanel.RemoveTermLineHandler(this);
                }
            }
        }

        /// <summary>
        /// Returns the sentence from its first '$' up to, but not including, the '*'. Returns null
        /// when the line is empty, longer than MAXLINELEN, has no '$', holds a control character,
        /// lacks a '*' with two following hex digits, or fails the checksum.
        /// </summary>
        public string ValidatedNMEASentence(string str)
        {
            if ((str.Length == 0) || (str.Length > MAXLINELEN))
            {
                return null;
            }

            int startIndex = 0;
            if (str[0] != '$')
            {
                // Find first '$' - maybe there are a few CR's or LF's to skip
                startIndex = str.IndexOf('$');
                if (startIndex < 0)
                {
                    // Didn't find '$'... abort
                    return null;
                }
            }

            int index = 0;
            char charByte = str[0];

            // Calculate 8-bit xor of the bytes
            int xor = 0;

            // The checksum is the XOR of every character after the '$' and before the '*'; for
            // "$A*41" the xor is 0x41, from 'A' alone.
            for (index = startIndex + 1; index < str.Length; index++)
            {
                charByte = str[index];
                if (charByte < 32)
                {
                    // "Invalid Char"
                    return null;
                }
                else if (charByte == '*')
                {
                    break;
                }
                else
                {
                    xor ^= (int)charByte;
                }
            }

            if (index >= str.Length)
            {
                // "No Checksum"
                return null;
            }

            int checksumStrIndex = index;

            if (checksumStrIndex + 2 >= str.Length)
            {
                // "No Checksum"
                return null;
            }

            // Convert 2-char hex string to its value.
            int checksumValue = 0;
            charByte = str[checksumStrIndex + 1];
            if ((charByte >= '0') && (charByte <= '9'))
            {
                // Digits subtract 48 and upper-case A to F subtract 55; lower-case hex is
                // rejected. For "41" the value is (4 << 4) | 1 = 0x41.
                checksumValue = ((int)charByte - 48) << 4;
            }
            else if ((charByte >= 'A') && (charByte <= 'F'))
            {
                checksumValue = ((int)charByte - 55) << 4;
            }
            else
            {
                // "Bad Chksum"
                return null;
            }
            charByte = str[checksumStrIndex + 2];
            if ((charByte >= '0') && (charByte <= '9'))
            {
                checksumValue |= (int)charByte - 48;
            }
            else if ((charByte >= 'A') && (charByte <= 'F'))
            {
                checksumValue |= (int)charByte - 55;
            }
            else
            {
                // "Bad Chksum"
                return null;
            }

            if (checksumValue != xor)
            {
                // "Bad Chksum"
                return null;
            }

            return str.Substring(startIndex, (checksumStrIndex - startIndex));
        }

        /// <summary>
        /// Converts "hhmmss" with optional fractional seconds to milliseconds since midnight:
        /// "123519.50" gives 12*3600000 + 35*60000 + 19500 = 45319500. Short or unparsable input
        /// returns 0.
        /// </summary>
        public static int GetTimeFromString(string str)
        {
            try
            {
                string hoursStr = str.Substring(0, 2);
                string minsStr = str.Substring(2, 2);
                string secsStr = str.Substring(4);

                return (int.Parse(hoursStr) * 3600000) +
                       (int.Parse(minsStr) * 60000) +
                       ((int)(double.Parse(secsStr, System.Globalization.CultureInfo.InvariantCulture) * 1000.0));
            }
            catch (Exception e)
            {
            }
            return 0;
        }

        /// <summary>
        /// Parses "ddmmyy" into days since ASLUtils.DATETIME_ZERO. Years 80 to 99 become 1980
        /// to 1999, and 00 to 79 become 2000 to 2079. Short or invalid dates return 0.
        /// </summary>
        public static int GetDayNumberFromString(string str)
        {
            if (str.Length < 6) return 0;
            try
            {
                int dayOfMonth = int.Parse(str.Substring(0, 2));
                int month = int.Parse(str.Substring(2, 2));
                int year = int.Parse(str.Substring(4)) + 1900;
                if (year < 1980) year += 100;

                DateTime date = new DateTime(year, month, dayOfMonth);
                TimeSpan ts = date - ASLUtils.DATETIME_ZERO;
                return ts.Days;
            }
            catch (Exception e)
            {
            }
            return 0;
        }

        /// <summary>
        /// Splits an NMEA ddmm.mmmm or dddmm.mmmm field at degFieldWidth into whole degrees and
        /// decimal minutes: "4807.038" with width 2 gives 48 + 7.038/60 = 48.1173. "S" or "W"
        /// negates the result, and too short or unparsable input returns 0.
        /// </summary>
        public static double GetLatLongFromST(string llStr, string dirStr, int degFieldWidth)
        {
            if (llStr.Length <= degFieldWidth) return 0.0D;
            try
            {
                double degs = double.Parse(llStr.Substring(0, degFieldWidth));
                double mins = double.Parse(llStr.Substring(degFieldWidth), System.Globalization.CultureInfo.InvariantCulture);
                degs = degs + mins / 60.0;
                if (dirStr.Equals("S") || dirStr.Equals("W"))
                    degs = -degs;

                return degs;
            }
            catch (Exception e)
            {
            }
            return 0.0D;
        }

        /// <summary>
        /// Adding or subtracting 0.5 before the truncating cast rounds half away from zero: -10.0
        /// gives -238609294.72, which truncates to -238609294. The product must fit an int, so
        /// input magnitudes must stay below 90.
        /// </summary>
        public static int GetLatIntFromDegs(double latDouble)
        {
            double longResultDouble;

            if (latDouble >= 0.0)
            {
                longResultDouble = latDouble * 23860929.422222223 + 0.5;
            }
            else
            {
                longResultDouble = latDouble * 23860929.422222223 - 0.5;
            }
            return (int)longResultDouble;
        }

        /// <summary>
        /// Uses the same rounding as GetLatIntFromDegs with half the factor, so magnitudes below
        /// 180 fit an int.
        /// </summary>
        public static int GetLongIntFromDegs(double latDouble)
        {
            double longResultDouble;

            if (latDouble >= 0.0)
            {
                longResultDouble = latDouble * 11930464.711111112 + 0.5;
            }
            else
            {
                longResultDouble = latDouble * 11930464.711111112 - 0.5;
            }

            return (int)longResultDouble;
        }

        /// <summary>
        /// Holds the rxList lock while it drains the queue in arrival order, so NewLine blocks
        /// while lines are processed. It then releases the lock inside Monitor.Wait until a pulse
        /// or MSG_TIMEOUT.
        /// </summary>
        private void run()
        {
            while (!quitFlag)
            {
                lock (rxList)
                {
                    while (rxList.Count != 0)
                    {
                        string str = rxList[0];
                        rxList.RemoveAt(0);
                        processMsg(str);
                    }

                    // The read loop will signal tasks waiting
                    // on rxList.
                    try
                    {
                        System.Threading.Monitor.Wait(rxList, MSG_TIMEOUT);
                    }
                    catch (Exception e)
                    {

                    }

                    if (quitFlag)
                    {
                        break;
                    }

                    // An empty queue here means the wait timed out with no new line, so stale data
                    // is cleared from the GPS visualisation unless it is on hold.
                    if (rxList.Count == 0)
                    {
                        Visualise_GPS visualiseGPS = AntiTerm.Visualise_GPS;
                        if (visualiseGPS != null)
                        {
                            if (!visualiseGPS.isHold())
                            {
                                visualiseGPS.Clear(true);
                            }
                        }
                    }
                }
            }          
            isRunning = false;
        }

        private void processMsg(string line)
        {
            // The clear requested by SetRxType runs before the line reaches the new parser, so the
            // display restarts with the new parser's data.
            if (clearRequest)
            {
                clearRequest = false;
                AntiTerm.Visualise_GPS?.Clear(true);
            }
            termLine?.NewLine(line);
        }

    }
}
