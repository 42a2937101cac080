/*
 * Routes one validated sentence from a GPS receiver: GP-prefixed GGA, GSA, GSV and RMC always
 * reach the shared handlers. GN GGA and RMC pass only on their second consecutive arrival with no
 * matching GP sentence between. GNGNS passes only on its second arrival with no GP or GN GGA or
 * RMC between. This gives GP priority, then GN GGA or RMC, then GNGNS.
 */
using System;

namespace Main
{
    class NavSat_GPS_NMEA : NavSat_NMEA, IF_ZENDADORTermLine
    {
        public const NavSat.NavSatTypes thisSatType = NavSat.NavSatTypes.GPS_NMEA;

        private int counter_GNRMC = 0;
        private int counter_GNGGA = 0;
        private int counter_GNGNS = 0;

        public NavSat_GPS_NMEA(NavSat gpsRx) : base(gpsRx)
        {
        }

        public void NewLine(string str)
        {
            // Split sentence line into its constituent fields.
            argV = str.Split(',');
            argIndex = 0;

            string nmeaCode = nextToken();
          
            if (nmeaCode.Equals("$GPGGA"))
            {
                ProcessMsgGGA(NavSat.NavSatTypes.GPS_NMEA);
                // A GP fix restarts the GN count of the same sentence type and the GNGNS count, so
                // GP data is preferred.
                counter_GNGGA = 0;
                counter_GNGNS = 0;
            }
            else if (nmeaCode.Equals("$GPGSA"))
            {
                ProcessMsgGSA();
            }
            else if (nmeaCode.Equals("$GPGSV"))
            {
                ProcessMsgGSV();
            }
            else if (nmeaCode.Equals("$GPRMC"))
            {
                ProcessMsgRMC(NavSat.NavSatTypes.GPS_NMEA);
                counter_GNRMC = 0;
                counter_GNGNS = 0;
            }
            else if (nmeaCode.Equals("$GNGGA"))
            {
                counter_GNGGA++;
                if (counter_GNGGA > 1)
                {
                    ProcessMsgGGA(NavSat.NavSatTypes.INTEGRATED_NMEA);
                }
                // Suppress GN NMEA messages
                counter_GNGNS = 0;
            }
            else if (nmeaCode.Equals("$GNRMC"))
            {
                counter_GNRMC++;
                if (counter_GNRMC > 1)
                {
                    ProcessMsgRMC(NavSat.NavSatTypes.INTEGRATED_NMEA);
                }
                // Suppress GN NMEA messages
                counter_GNGNS = 0;
            }
            else if (nmeaCode.Equals("$GNGNS"))
            {
                // Example: GNGNS, GNGNS processes the second, while GNGNS, GNGGA, GNGNS processes
                // neither.
                counter_GNGNS++;
                if (counter_GNGNS > 1)
                {
                    ProcessMsgGNGNS();
                }
            }
        }
    }
}
