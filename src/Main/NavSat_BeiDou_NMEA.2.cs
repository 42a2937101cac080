/*
 * Routes one validated BeiDou receiver sentence to the shared NMEA handlers and accepts both BD
 * and GB talker prefixes for GSV, GGA, GSA and RMC. Combined GN fixes and plain GP fixes act as
 * fallbacks. A counter lets a fallback through only on its second arrival in a row with no
 * higher-priority fix between. Each BeiDou or GN fix resets the counters below it, so BeiDou fixes
 * win over GN and GN over GP.
 */
using System;

namespace Main
{
    /**
     * Processor for BeiDou navigation NMEA messages.
     */
    class NavSat_BeiDou_NMEA : NavSat_NMEA, IF_ZENDADORTermLine
    {
        public const NavSat.NavSatTypes thisSatType = NavSat.NavSatTypes.BEIDOU_NMEA;

        private int counter_GNRMC = 0;
        private int counter_GNGGA = 0;
        private int counter_GPRMC = 0;
        private int counter_GPGGA = 0;

        public NavSat_BeiDou_NMEA(NavSat gpsRx) : base(gpsRx)
        {
        }

        public void NewLine(string str)
        {
            // Split sentence line into its constituent fields.
            argV = str.Split(',');
            argIndex = 0;

            string nmeaCode = nextToken();

            if (nmeaCode.Equals("$BDGSV") || nmeaCode.Equals("$GBGSV"))
            {
                ProcessMsgGSV();
            }
            else if (nmeaCode.Equals("$BDGGA") || nmeaCode.Equals("$GBGGA"))
            {
                ProcessMsgGGA(NavSat.NavSatTypes.BEIDOU_NMEA);

                // A BeiDou GGA restarts both fallback counts, so GN and GP GGA fixes are ignored
                // while BeiDou GGA keeps arriving.
                counter_GNGGA = 0;
                counter_GPGGA = 0;
            }
            else if (nmeaCode.Equals("$BDGSA") || nmeaCode.Equals("$GBGSA"))
            {
                ProcessMsgGSA();
            }
            else if (nmeaCode.Equals("$BDRMC") || nmeaCode.Equals("$GBRMC"))
            {
                ProcessMsgRMC(NavSat.NavSatTypes.BEIDOU_NMEA);

                // Suppress GP or GN NMEA messages
                counter_GNRMC = 0;
                counter_GPRMC = 0;
            }
            else if (nmeaCode.Equals("$GNGGA"))
            {
                counter_GNGGA++;
                // Example: GNGGA, GNGGA processes the second as an integrated fix, while GNGGA,
                // BDGGA, GNGGA processes neither GN sentence.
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
                // This count rises only between GN or BeiDou GGA sentences, since those reset it.
                counter_GPGGA++;
                if (counter_GPGGA > 1)
                {
                    ProcessMsgGGA(NavSat.NavSatTypes.GPS_NMEA);
                }
            }
            else if (nmeaCode.Equals("$GPRMC"))
            {
                counter_GPRMC++;
                if (counter_GPRMC > 1)
                {
                    ProcessMsgRMC(NavSat.NavSatTypes.GPS_NMEA);
                }
            }
        }
    }
}
