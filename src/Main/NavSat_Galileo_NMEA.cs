/*
 * Decodes sentences for a Galileo receiver, passing the four native $GA sentences to the inherited
 * decoders. Combined $GN position sentences, then GPS $GP ones, are used only when the native ones
 * are missing. Satellite-view and DOP data are taken only from the native $GA form.
 */
using System;
using static Main.NavSat;

/*
    The Galileo receiver outputs the $GA native messages as well as $GN and $GP sentences.

    Handled native sentence IDs are:-

    $GAGSV
    $GAGGA
    $GAGSA
    $GARMC

    $GNGGA, $GNRMC, $GPGGA and $GPRMC are only processed while the native position sentences are absent.
*/
namespace Main
{
    class NavSat_Galileo_NMEA : NavSat_NMEA, IF_ZENDADORTermLine
    {
        public const NavSatTypes thisSatType = NavSatTypes.GALILEO_NMEA;

        private int counter_GNRMC = 0;
        private int counter_GNGGA = 0;

        private int counter_GPRMC = 0;
        private int counter_GPGGA = 0;

        public NavSat_Galileo_NMEA(NavSat gpsRx)
            : base(gpsRx)
        {
        }

        public void NewLine(string str)
        {
            // Splitting into argV and zeroing argIndex makes nextToken start at the sentence ID.
            argV = str.Split(',');
            argIndex = 0;

            string word0 = nextToken();

            if (word0.Equals("$GAGSV"))
            {
                ProcessMsgGSV();
                return;
            }
            if (word0.Equals("$GAGGA"))
            {
                ProcessMsgGGA(NavSatTypes.GALILEO_NMEA);
                counter_GNGGA = 0;
                counter_GPGGA = 0;
                return;
            }
            if (word0.Equals("$GAGSA"))
            {
                ProcessMsgGSA();
                return;
            }
            if (word0.Equals("$GARMC"))
            {
                // A native RMC resets both RMC fallback counters, so neither $GNRMC nor $GPRMC is
                // decoded while $GARMC keeps coming.
                ProcessMsgRMC(NavSatTypes.GALILEO_NMEA);
                counter_GNRMC = 0;
                counter_GPRMC = 0;
                return;
            }

            // Co-operative with other modes ...
            if (word0.Equals("$GNGGA"))
            {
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
                // The count must exceed 1 before decoding, so a single stray $GNRMC between two
                // $GARMC sentences is ignored. It also zeroes the $GPRMC counter, so the combined
                // form wins over the GPS one.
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
                counter_GPGGA++;
                if (counter_GPGGA > 1)
                {
                    ProcessMsgGGA(NavSatTypes.GPS_NMEA);
                }
                return;
            }
            if (word0.Equals("$GPRMC"))
            {
                // Decoded only from the second $GPRMC since the counter was last reset by a $GARMC
                // or $GNRMC.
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
