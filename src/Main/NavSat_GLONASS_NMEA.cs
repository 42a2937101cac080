/*
 * Decodes sentences for a GLONASS receiver, sending the four native $GL sentences straight to the
 * inherited decoders. Per-ID counters gate the $GN and $GP position fallbacks. Sentence IDs not
 * matched below are ignored.
 */
using System;
using static Main.NavSat;

/*
    The GLONASS receiver outputs the $GL native messages as well as $GN and $GP sentences.

    Handled native sentence IDs are:-

    $GLGSV
    $GLGGA
    $GLGSA
    $GLRMC

    $GNGGA, $GNRMC, $GPGGA and $GPRMC are only processed while the native position sentences are absent.
*/

namespace Main
{
    class NavSat_GLONASS_NMEA : NavSat_NMEA, IF_ZENDADORTermLine
    {
        public const NavSatTypes thisSatType = NavSatTypes.GLONASS_NMEA;

        private int counter_GNRMC = 0;
        private int counter_GNGGA = 0;

        private int counter_GPRMC = 0;
        private int counter_GPGGA = 0;

        public NavSat_GLONASS_NMEA(NavSat gpsRx)
            : base(gpsRx)
        {
        }

        public void NewLine(string str)
        {
            // argV holds the comma-separated fields, and argIndex restarts at 0 so the first
            // nextToken call yields the ID.
            argV = str.Split(',');
            argIndex = 0;

            string word0 = nextToken();

            if (word0.Equals("$GLGSV"))
            {
                ProcessMsgGSV();
                return;
            }
            if (word0.Equals("$GLGGA"))
            {
                ProcessMsgGGA(NavSatTypes.GLONASS_NMEA);
                // Resetting both counters after a native GGA keeps the combined and GPS fallbacks
                // silent for as long as $GLGGA keeps arriving.
                counter_GNGGA = 0;
                counter_GPGGA = 0;
                return;
            }
            if (word0.Equals("$GLGSA"))
            {
                ProcessMsgGSA();
                return;
            }
            if (word0.Equals("$GLRMC"))
            {
                ProcessMsgRMC(NavSatTypes.GLONASS_NMEA);
                counter_GNRMC = 0;
                counter_GPRMC = 0;
                return;
            }

            // Co-operative with other modes ...
            if (word0.Equals("$GNGGA"))
            {
                // Needs two $GNGGA in a row, with no $GLGGA between them, before decoding: after
                // the native sentence stops, the first $GNGGA only counts and the second is
                // decoded. Resetting the $GP counter gives $GN priority over $GP.
                counter_GNGGA++;
                if (counter_GNGGA > 1)
                {
                    ProcessMsgGGA(NavSatTypes.INTEGRATED_NMEA);
                }
                counter_GPGGA = 0;
                return;
            }
            if (word0.Equals("$GNRMC"))
            {
                counter_GNRMC++;
                if (counter_GNRMC > 1)
                {
                    ProcessMsgRMC(NavSatTypes.INTEGRATED_NMEA);
                }
                counter_GPRMC = 0;
                return;
            }
            if (word0.Equals("$GPGGA"))
            {
                // $GPGGA is decoded only after two arrivals with neither a $GLGGA nor a $GNGGA
                // between them.
                counter_GPGGA++;
                if (counter_GPGGA > 1)
                {
                    ProcessMsgGGA(NavSatTypes.GPS_NMEA);
                }
                return;
            }
            if (word0.Equals("$GPRMC"))
            {
                counter_GPRMC++;
                if (counter_GPRMC > 1)
                {
                    ProcessMsgRMC(NavSatTypes.GPS_NMEA);
                }
                return;
            }
        }
    }
}
