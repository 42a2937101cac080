/*
 * Holds one navigation fix gathered from parsed NMEA sentences: time and day, position, motion,
 * dilution-of-precision values and per-channel satellite data. The constructor calls Clear, so a
 * new instance starts in the same state as a cleared one.
 */
using System;

namespace Main
{
    class GPSSolution
    {
        /// <summary>
        /// Sets the length of all five per-channel arrays; Clear loops over the same count, so
        /// indices 0 to 11 are valid.
        /// </summary>
        public const int MAXCHANS = 12;

        public int UTCTime_ms = 0;
        public int DayNumber  = 0;
        public NavValid NavValid = new NavValid();
        public int NTracked        = 0;
        public int NSolution       = 0;

        public double WGS84_LatitudeRads = 0.0;
        public double WGS84_longitudeRads = 0.0;
        public double WGS84_Height_m = 0.0;
        public double GeodSeparation_m = 0.0;
        public double GroundSpeed_ms = 0.0;
        public double TrueCourseRads = 0.0;
        public double MagVarRads = 0.0;
        public double ClimbRate_ms = 0.0;
       
        // GSA sentence navigation data.
        public double GDOP = 0.0;
        public double HDOP = 0.0;
        public double VDOP = 0.0;
        public double PDOP = 0.0;
        public double TDOP = 0.0;

        // Individual channel data.
        public int[] Flags      = new int[MAXCHANS];
        public int[] CNo        = new int[MAXCHANS];
        public int[] Prn        = new int[MAXCHANS];
        public double[] AzimRads  = new double[MAXCHANS];
        public double[] ElevRads  = new double[MAXCHANS];

        public GPSSolution()
        {
            Clear();
        }

        public void Clear()
        {
            UTCTime_ms = 0;
            DayNumber   = 0;
            // NavValid is cleared in place rather than replaced, so any holder of a reference to
            // it sees the reset.
            NavValid.Clear();
            NTracked    = 0;
            NSolution   = 0;
            WGS84_LatitudeRads = 0.0;
            WGS84_longitudeRads = 0.0;
            WGS84_Height_m = 0.0;
            GeodSeparation_m = 0.0;
            GroundSpeed_ms = 0.0;
            TrueCourseRads = 0.0;
            MagVarRads = 0.0;
            ClimbRate_ms = 0.0;

            // These three dilution values reset to -1.0 rather than the 0.0 used for the other
            // numeric fields.
            HDOP    = -1.0;
            VDOP     = -1.0;
            PDOP = -1.0;

            for (int i = 0; i < MAXCHANS; i++)
            {
                Flags[i] = 0;
                CNo[i] = 0;
                Prn[i] = 0;
                AzimRads[i] = 0.0;
                ElevRads[i] = 0.0;
            }
        }
    }
}
