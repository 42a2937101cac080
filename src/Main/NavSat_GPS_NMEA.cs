/*
 * Decodes sentences for a GPS receiver, always passing the four $GP sentences to the inherited
 * decoders. The combined $GN position sentences are used only after the matching $GP ones stop.
 * $GNGNS ranks lowest and is decoded only while no GGA or RMC of either kind arrives.
 */
using System;
using static Main.NavSat;

/*
    The GPS receiver outputs $GP sentences, and $GN sentences when several systems are combined.

    Handled sentence IDs are:-

    $GPGGA
    $GPGSA
    $GPGSV
    $GPRMC

    $GNGGA, $GNRMC and $GNGNS are only processed while the $GP position sentences are absent.
*/
namespace Main
{
    class NavSat_GPS_NMEA : NavSat_NMEA, IF_ZENDADORTermLine
    {
        public const NavSatTypes thisSatType = NavSatTypes.GPS_NMEA;

        private int counter_GNRMC = 0;
        private int counter_GNGGA = 0;
        private int counter_GNGNS = 0;

        public NavSat_GPS_NMEA(NavSat gpsRx)
            : base(gpsRx)
        {
        }

        public void NewLine(string str)
        {
            // Fields are split on commas and argIndex is reset so nextToken returns the sentence
            // ID.
            argV = str.Split(',');
            argIndex = 0;

            string word0 = nextToken();

            if (word0.Equals("$GPGGA"))
            {
                ProcessMsgGGA(NavSatTypes.GPS_NMEA);
                counter_GNGGA = 0;
                // Native GGA and RMC each reset only their own $GN counter plus the $GNGNS
                // counter.
                counter_GNGNS = 0;
                return;
            }
            if (word0.Equals("$GPGSA"))
            {
                ProcessMsgGSA();
                return;
            }
            if (word0.Equals("$GPGSV"))
            {
                ProcessMsgGSV();
                return;
            }
            if (word0.Equals("$GPRMC"))
            {
                ProcessMsgRMC(NavSatTypes.GPS_NMEA);
                counter_GNRMC = 0;
                counter_GNGNS = 0;
                return;
            }

            // Co-operative with other modes ...
            if (word0.Equals("$GNGGA"))
            {
                // A $GN sentence is decoded from its second arrival with no matching $GP sentence
                // in between. After $GPGGA stops, the first $GNGGA counts to 1 and the next one,
                // at 2, is decoded.
                counter_GNGGA++;
                if (counter_GNGGA > 1)
                    ProcessMsgGGA(NavSatTypes.INTEGRATED_NMEA);

                counter_GNGNS = 0;
                return;
            }
            if (word0.Equals("$GNRMC"))
            {
                counter_GNRMC++;
                if (counter_GNRMC > 1)
                    ProcessMsgRMC(NavSatTypes.INTEGRATED_NMEA);

                counter_GNGNS = 0;
                return;
            }
            if (word0.Equals("$GNGNS"))
            {
                // Any $GP or $GN GGA or RMC resets this counter, so $GNGNS is decoded only after
                // two arrive with none of those between them.
                counter_GNGNS++;
                if (counter_GNGNS > 1)
                    ProcessMsgGNGNS();

                return;
            }
        }
    }
}
