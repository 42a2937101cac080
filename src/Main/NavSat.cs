/*
 * Accepts raw receiver lines and keeps only NMEA sentences whose checksum matches. It feeds those
 * sentences, in arrival order, to the decoder for the chosen receiver type on a background task.
 * NewLine validates a line, appends it to rxList under that list's lock and pulses the waiting
 * task. run removes and decodes queued sentences while holding the same lock, waits up to
 * MSG_TIMEOUT, and clears the GPS display when nothing new has arrived. SetRxType swaps the
 * decoder and flags a display clear that processMsg performs before the next sentence, and Quit
 * sets quitFlag and pulses so the task wakes and ends.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

/////////////////////////////////////////////////////////////////// GPS/GLonass/Galileo/BeiDou receivers - GPS/GLonass/Galileo/BeiDou processing and position parser
///
/// This class manages the GPS/Glonass/Galileo/BeiDou interface, validates incoming NMEA sentences and passes them
/// to the decoder for the selected receiver type.
///


namespace Main
{
    class NavSat : IF_ZENDADORTermLine
    {
        // Signal whether $GSA valid or Estimated
        public const double UERE = 5.000;     // 5m worst case pseudorange statistical accuracy
        /// <summary>
        /// Each flag is a separate bit, so several can be ORed together in one int.
        /// </summary>
        public const int STATUS_U = 0x01;
        public const int STATUS_E = 0x02;
        public const int STATUS_V = 0x04;
        public const int STATUS_D = 0x08;
        public const int STATUS_B = 0x10;

        public const int MAXLINELEN = 1024;     // longest acceptable line length 
        public const double INVALID_ELEV = (-99.0);   // Elevation not available marker 

        /// <summary>
        /// The integer value of each member indexes typeNames, so the two must stay in the same
        /// order. INTEGRATED_NMEA has no name there, so RxTypeToString gives an empty string for it
        /// and RxTypeFromName never returns it.
        /// </summary>
        public enum NavSatTypes
        {
            GPS_NMEA,
            GLONASS_NMEA,
            GALILEO_NMEA,
            BEIDOU_NMEA,
            INTEGRATED_NMEA     // not a user selection value
        }


        public static string[] typeNames = { 
                                "GPS NMEA",
                                "GLONASS NMEA",
                                "Galileo NMEA",
                                "BeiDou_NMEA"
                                };

        /// <summary>
        /// Queue of validated sentences, filled by NewLine and emptied oldest-first by run. It is
        /// also the monitor object for Wait and PulseAll, which is why every access is inside
        /// lock(rxList).
        /// </summary>
        protected List<string> rxList = new List<string>();
        /// <summary>
        /// Set by Quit; run checks it before each pass and again right after each wait.
        /// </summary>
        protected bool quitFlag = false;
        protected bool isRunning = false;
        protected bool startFlag = false;
        /// <summary>
        /// Milliseconds that run waits for a sentence; a wait that ends with the queue still empty
        /// clears the GPS display.
        /// </summary>
        protected const int MSG_TIMEOUT = 1300; // standard msg period plus 10%
        
        /// <summary>
        /// Current decoder; SetRxType replaces it and processMsg passes every dequeued sentence to
        /// it.
        /// </summary>
        private IF_ZENDADORTermLine termLine = null;
        /// <summary>
        /// Set by SetRxType and cleared by processMsg, so the display is cleared once, just before
        /// the first sentence decoded after a type change.
        /// </summary>
        private bool clearRequest = false;
        /// <summary>
        /// Last card seen by NewActiveCard, so repeated notifications of the same card do nothing.
        /// </summary>
        private AntiTerm.MainCards prevCard = AntiTerm.MainCards.NONE;

        //============================================================ constructor

        public NavSat()
        {
            // The decoder is chosen before the task starts, so the first queued sentence already
            // has a decoder to go to.
            NavSatTypes rxType = Preferences.GetNavRxType();
            SetRxType(rxType);

            // The Task object is not kept; the loop inside run ends only after quitFlag is set.
            Task t = new Task(run);
            t.Start();
        }

        //-------------------------------------------------------------

        public void Quit()
        {
            // The flag is set before the pulse so that run, once woken, sees it at its post-wait
            // check and leaves without clearing the display.
            quitFlag = true;
            lock (rxList)
            {
                try
                {
                    Monitor.PulseAll(rxList);   // signal thread
                }
                catch (Exception)
                {
                }
            }
        }

        //===================================================== type conversions

        public static string RxTypeToString(NavSatTypes rxType)
        {
            if ((int)rxType >= 0 && (int)rxType < typeNames.Length)
                return typeNames[(int)rxType];
            else
                return "";
        }

        /// <summary>
        /// Case-sensitive exact match against typeNames; null or unknown text yields GPS_NMEA. For
        /// example "BeiDou NMEA" with a space falls back to GPS_NMEA because the stored name is
        /// "BeiDou_NMEA".
        /// </summary>
        public static NavSatTypes RxTypeFromName(string str)
        {
            NavSatTypes rxType = NavSatTypes.GPS_NMEA;
            if (str != null)
            {
                for (int i = 0; i < typeNames.Length; i++)
                {
                    if (str.Equals(typeNames[i]))
                    {
                        rxType = (NavSatTypes)i;
                        break;
                    }
                }
            }

            return rxType;
        }

        //============================================================= operations

        public void SetRxType(NavSatTypes rxType)
        {
            // Set on every call, including a value that reaches the default branch, where the
            // previous decoder stays in place.
            clearRequest = true;
            switch (rxType)
            {
                default:
                    break;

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
            }
        }

        //-------------------------------------------------------------

        public void NewLine(string str)
        {
            // Lines that fail validation are dropped silently; accepted ones are queued without
            // the '*' and checksum digits.
            string validatedStr = ValidatedNMEASentence(str);
            if (validatedStr != null)
            {

                try
                {
                    lock (rxList)
                    {
                        rxList.Add(validatedStr);
                        // Wakes run from its timed wait so the sentence is decoded at once rather
                        // than after MSG_TIMEOUT.
                        Monitor.PulseAll(rxList);   // signal thread
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        //-------------------------------------------------------------

        public void NewActiveCard(AntiTerm.MainCards newCard)
        {
            if (newCard != prevCard)    // suppress unchanged requests
            {
                prevCard = newCard;
                // Registers this object for terminal lines only while the visualise card is
                // active, and unregisters it for any other card.
                if(newCard == AntiTerm.MainCards.CARD_VISUALISE)
                {
                    AntiTerm.TermPanel.AddTermLineHandler(this);
                }
                else
                {
                    AntiTerm.TermPanel.RemoveTermLineHandler(this);
                }
            }
        }

        //-------------------------------------------------------------

        // returns the message without the checksum box
        public string ValidatedNMEASentence(string str)
        {
            if(str.Length == 0 || str.Length > NavSat.MAXLINELEN) return null;

            int startNdx = 0;
            // Text before the first '$' is skipped, so a sentence preceded by line noise is still
            // accepted from its '$'.
            if(str[0] != '$')
            {
                startNdx = str.IndexOf('$');
                if (startNdx < 0) return null;
            }

            char chr;
            int checksum = 0;
            int checksumNdx = -1;
            // The checksum is the XOR of every character after '$' up to but not including '*'.
            // For "$AB*03", 'A' (0x41) XOR 'B' (0x42) gives 0x03, which matches.
            for (int i = startNdx + 1; i < str.Length; i++)
            {
                chr = str[i];
                // Any control character, such as CR or LF, before the '*' makes the whole line
                // invalid.
                if (chr < ' ') return null; // bad code in message
                if (chr == '*')
                {
                    checksumNdx = i;
                    break;
                }
                
                checksum = checksum ^ chr;
            }
            if (checksumNdx == -1) return null;             // no checksum marker

            // Two characters must follow '*'; anything after those two, such as a trailing CR LF,
            // is not examined.
            if ((checksumNdx + 2) >= str.Length) return null;
            int msgChecksum = 0;
            chr = str[checksumNdx+1];
            // Only digits and upper-case A to F are accepted as hex, so a lower-case checksum
            // rejects the line.
            if (chr >= '0' && chr <= '9')
                msgChecksum = ((chr - '0') << 4);
            else if (chr >= 'A' && chr <= 'F')
                msgChecksum = ((chr - 'A' + 10) << 4);
            else
                return null;

            chr = str[checksumNdx+2];
            if (chr >= '0' && chr <= '9')
                msgChecksum = msgChecksum | (chr - '0');
            else if (chr >= 'A' && chr <= 'F')
                msgChecksum = msgChecksum | (chr - 'A' + 10);
            else
                return null;

            if (msgChecksum != checksum) return null;       // checksum mismatch

            // The result runs from '$' to just before '*', so "xx$AB*03" followed by CR LF yields
            // "$AB".
            return str.Substring(startNdx, checksumNdx - startNdx); // return the string with no checksum
        }

        //-------------------------------------------------------------

        public static int GetTimeFromString(string str)     // extract UTC time from an NMEA sentence field
        {
            try
            {
                // Expects hhmmss with optional fractional seconds: "123519.50" gives 12*3600000 +
                // 35*60000 + 19500 = 45319500 ms. Seconds are parsed with the invariant culture so
                // '.' is the decimal point in any locale.
                string sHH = str.Substring(0, 2);
                string sMM = str.Substring(2, 2);
                string sSS = str.Substring(4);
                return(int.Parse(sHH) * 3600000) + (int.Parse(sMM) * 60000) + (int)(double.Parse(sSS, System.Globalization.CultureInfo.InvariantCulture)*1000);
            }
            catch(Exception)
            {
            }
            // A null, short or non-numeric field ends here and reads as midnight, the same value a
            // real "000000" gives.
            return 0;
        }

        //-------------------------------------------------------------

        public static int GetDayNumberFromString(string str)    // day number relative to ZENDADORUtils.DATETIME_ZERO
        {
            // Converts "ddmmyy". A two-digit year from 80 to 99 becomes 1980–1999, and 00 to 79
            // becomes 2000–2079, so "230394" is 23 March 1994. A short string or an impossible
            // date returns 0. The result is negative for dates before ZENDADORUtils.DATETIME_ZERO.
            if (str.Length < 6) return 0;
            try
            {
                int dd = int.Parse(str.Substring(0, 2));
                int mm = int.Parse(str.Substring(2, 2));
                int yyyy = int.Parse(str.Substring(4)) + 1900;
                if (yyyy < 1980) yyyy += 100;

                TimeSpan dateSpan = new DateTime(yyyy,
                                                    mm,
                                                    dd) - ZENDADORUtils.DATETIME_ZERO;

                return dateSpan.Days;
            }
            catch (Exception)
            {
            }
            return 0;
        }


        //-------------------------------------------------------------

        public static double GetLatLongFromST(string llStr, string dirStr, int degFieldWidth)
        {
            // llStr holds degFieldWidth digits of degrees followed by decimal minutes. "4807.038",
            // "N", 2 gives 48 + 7.038/60 = 48.1173 degrees, and "S" or "W" negates it. A field no
            // longer than the degree width, or any parse failure, returns 0.
            if (llStr.Length <= degFieldWidth) return 0;

            try
            {
                double deg = double.Parse(llStr.Substring(0, degFieldWidth));
                double min = double.Parse(llStr.Substring(degFieldWidth), System.Globalization.CultureInfo.InvariantCulture);

                deg = deg + (min / 60.0);
                if (dirStr.Equals("S") || dirStr.Equals("W")) deg = 0.0 - deg;

                return deg;
            }
            catch (Exception)
            {
            }
            return 0;
        }

        //-------------------------------------------------------------

        public static int GetLatIntFromDegs(double latDouble)  // latitude integer
        {                            
            double d;
            if (latDouble >= 0)
            {
                // Scales so that 180 degrees spans 2^32 counts, so 45 degrees becomes 2^30 =
                // 1073741824. Adding 0.5 here and subtracting it below makes the truncating cast
                // round half away from zero.
                d = (latDouble * (4294967296.0 / 180.0)) + 0.5;
            }
            else
            {
                d = (latDouble * (4294967296.0 / 180.0)) - 0.5;
            }
            return (int)d;
        }

        //-------------------------------------------------------------

        public static int GetLongIntFromDegs(double latDouble)  // longitude integer
        {                            
            double d;
            if (latDouble >= 0)
            {
                // Same rounding as GetLatIntFromDegs, but here 360 degrees spans 2^32, so 90
                // degrees becomes 2^30.
                d = (latDouble * (4294967296.0 / 360.0)) + 0.5;
            }
            else
            {
                d = (latDouble * (4294967296.0 / 360.0)) - 0.5;
            }
            return (int)d;
        }

        //-------------------------------------------------------------

        private void run()
        {
            while (!quitFlag)
            {
                // The lock is held while decoding as well, so NewLine callers block until the
                // current batch is processed. Monitor.Wait releases the lock while it waits.
                lock (rxList)
                {
                    while (rxList.Count != 0)
                    {
                        // Removing index 0 keeps sentences in arrival order.
                        string str = rxList[0];
                        rxList.RemoveAt(0);

                        processMsg(str);    // accept incoming NMEA navigation record
                        str = null;
                    }

                    try
                    {   // wait for new messages or timeout
                        Monitor.Wait(rxList, MSG_TIMEOUT);
                    }
                    catch (Exception)
                    {
                    }

                    if (quitFlag) break;

                    // NewLine pulses only after adding a sentence, and a Quit pulse has already
                    // broken out above, so an empty queue here means the wait ran its full
                    // MSG_TIMEOUT. The display is then cleared unless it is on hold.
                    if (rxList.Count == 0)
                    {   // no new messages since last waking point, so clear the display
                        Visualise_GPS vs_gps = AntiTerm.Visualise_GPS;
                        if (vs_gps != null && !vs_gps.isHold())
                        {
                            vs_gps.Clear(true);
                        }
                    }
                }
            }
            isRunning = false;
        }

        //---------------- every received cooked data line is processed
        private void processMsg(string line)
        {
            // Runs on the task thread, so the clear requested by SetRxType happens in sequence
            // with decoding rather than on the caller's thread.
            if (clearRequest)
            {
                clearRequest = false;
                AntiTerm.Visualise_GPS?.Clear(true);
                
            }
            termLine?.NewLine(line);
        }

        //-------------------------------------------------------------

    }
}
