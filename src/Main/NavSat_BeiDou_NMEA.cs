/*
 * Decodes sentences for a BeiDou receiver, accepting both the $BD and $GB forms of each native ID
 * and passing them to the inherited decoders. Per-ID counters rank the fallbacks: native first,
 * then $GN, then $GP. A fallback sentence is decoded only once the higher-ranked one has stopped
 * arriving.
 */
using System;
using static Main.NavSat;

/*
    The BeiDou receiver outputs the $BD (or $GB) native messages as well as $GN and $GP sentences.

    Handled native sentence IDs are:-

    $BDGSV / $GBGSV
    $BDGGA / $GBGGA
    $BDGSA / $GBGSA
    $BDRMC / $GBRMC

    $GNGGA, $GNRMC, $GPGGA and $GPRMC are only processed while the native position sentences are absent.
*/

namespace Main
{
    class NavSat_BeiDou_NMEA : NavSat_NMEA, IF_ZENDADORTermLine
    {
        public const NavSatTypes thisSatType = NavSatTypes.BEIDOU_NMEA;

        private int counter_GNRMC = 0;
        private int counter_GNGGA = 0;

        private int counter_GPRMC = 0;
        private int counter_GPGGA = 0;

        public NavSat_BeiDou_NMEA(NavSat gpsRx)
            : base(gpsRx)
        {
        }

        public void NewLine(string str)
        {
            // Splits on commas into argV and resets argIndex so nextToken returns the sentence ID
            // first.
            argV = str.Split(',');
            argIndex = 0;

            string word0 = nextToken();

            if (word0.Equals("$BDGSV") || word0.Equals("$GBGSV"))
            {
                ProcessMsgGSV();
                return;
            }
            if (word0.Equals("$BDGGA") || word0.Equals("$GBGGA"))
            {
                ProcessMsgGGA(NavSatTypes.BEIDOU_NMEA);
                // A native GGA resets both fallback GGA counters, so $GN and $GP GGA stay ignored
                // while native GGA keeps arriving.
                counter_GNGGA = 0;
                counter_GPGGA = 0;
                return;
            }
            if (word0.Equals("$BDGSA") || word0.Equals("$GBGSA"))
            {
                ProcessMsgGSA();
                return;
            }
             if (word0.Equals("$BDRMC") || word0.Equals("$GBRMC"))
            {
                ProcessMsgRMC(NavSatTypes.BEIDOU_NMEA);
                counter_GNRMC = 0;
                counter_GPRMC = 0;
                return;
            }

            // Co-operative with other modes ...
            if (word0.Equals("$GNGGA"))
            {
                    // A fallback is used only from its second arrival with no native GGA in
                    // between. With one native GGA and one $GNGGA per epoch, the counter goes 1,
                    // reset, 1 and nothing is decoded; once the native GGA stops, it reaches 2 and
                    // decoding begins. It also resets the $GP counter, so $GN outranks $GP.
                    counter_GNGGA++;
                    if (counter_GNGGA > 1)
                        ProcessMsgGGA(NavSatTypes.INTEGRATED_NMEA);

                counter_GPGGA = 0;
                return;
            }
            if (word0.Equals("$GNRMC"))
            {
                    counter_GNRMC++;
                    if (counter_GNRMC > 1)
                        ProcessMsgRMC(NavSatTypes.INTEGRATED_NMEA);

                counter_GPRMC = 0;
                return;
            }
            if (word0.Equals("$GPGGA"))
            {
                    counter_GPGGA++;
                    if (counter_GPGGA > 1)
                        ProcessMsgGGA(NavSatTypes.GPS_NMEA);
                return;
            }
            if (word0.Equals("$GPRMC"))
            {
                    counter_GPRMC++;
                    if (counter_GPRMC > 1)
                        ProcessMsgRMC(NavSatTypes.GPS_NMEA);
                return;
            }
        }
    }
}
