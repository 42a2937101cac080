/*
 * Routes one validated sentence from a Galileo receiver: GA-prefixed GSV, GGA, GSA and RMC always
 * reach the shared handlers, while GN and GP fixes are fallbacks. A fallback GGA or RMC passes
 * only on its second consecutive arrival. A GA fix resets both lower counters of its type and a GN
 * fix resets the GP one, so GA fixes outrank GN and GN outranks GP.
 */
using System;

namespace Main
{
    /**
 * Processor for Galileo navigation NMEA format messages.
 */
    class NavSat_Galileo_NMEA : NavSat_NMEA, IF_ZENDADORTermLine
    {
        public const NavSat.NavSatTypes thisSatType = NavSat.NavSatTypes.GALILEO_NMEA;

        private int counter_GNRMC = 0;
        private int counter_GNGGA = 0;
        private int counter_GPRMC = 0;
        private int counter_GPGGA = 0;

        public NavSat_Galileo_NMEA(NavSat gpsRx) : base(gpsRx)
        {
        }

        public void NewLine(string str)
        {
            // Split sentence line into its constituent fields.
            argV = str.Split(',');
            argIndex = 0;

            string nmeaCode = nextToken();

            if (nmeaCode.Equals("$GAGSV"))
            {
                ProcessMsgGSV();
            }
            else if (nmeaCode.Equals("$GAGGA"))
            {
                ProcessMsgGGA(NavSat.NavSatTypes.GALILEO_NMEA);

                // A GAGGA restarts both GGA fallback counts, so GN and GP positions are ignored
                // while GA fixes keep arriving.
                counter_GNGGA = 0;
                counter_GPGGA = 0;
            }
            else if (nmeaCode.Equals("$GAGSA"))
            {
                ProcessMsgGSA();
            }
            else if (nmeaCode.Equals("$GARMC"))
            {
                ProcessMsgRMC(NavSat.NavSatTypes.GALILEO_NMEA);

                // Suppress GP or GN NMEA messages
                counter_GNRMC = 0;
                counter_GPRMC = 0;
            }
            else if (nmeaCode.Equals("$GNGGA"))
            {
                counter_GNGGA++;
                // Example: GNGGA, GNGGA processes the second as integrated, while GNGGA, GAGGA,
                // GNGGA processes neither GN sentence.
                if (counter_GNGGA > 1)
                {
                    ProcessMsgGGA(NavSat.NavSatTypes.INTEGRATED_NMEA);
                }
                // Suppress GP NMEA messages
                counter_GPGGA = 0;
            }
            else if (nmeaCode.Equals("$GNRMC"))
            {
                counter_GNRMC++;
                if (counter_GNRMC > 1)
                {
                    ProcessMsgRMC(NavSat.NavSatTypes.INTEGRATED_NMEA);
                }

                // Suppress GP NMEA messages
                counter_GPRMC = 0;
            }
            else if (nmeaCode.Equals("$GPGGA"))
            {
                counter_GPGGA++;
                if (counter_GPGGA > 1)
                {
                    ProcessMsgGGA(NavSat.NavSatTypes.GPS_NMEA);
                }
            }
            else if (nmeaCode.Equals("$GPRMC"))
            {
                counter_GPRMC++;
                // This count is reset by GARMC and GNRMC, so a GP RMC passes only after two arrive
                // with neither of those between them.
                if (counter_GPRMC > 1)
                {
                    ProcessMsgRMC(NavSat.NavSatTypes.GPS_NMEA);
                }
            }
        }
    }
}
