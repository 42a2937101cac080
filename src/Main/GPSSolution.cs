using System;

////////////////////////////////////////////////////////////////////////////////////////////// navigation satellite position solution

namespace Main
{
    /// <summary>
    /// Holds one navigation fix. Clear restores the no-fix state and reuses the existing
    /// per-satellite arrays.
    /// </summary>
    class GPSSolution
    {
        /// <summary>
        /// Every per-satellite array has exactly this many entries, so channel indexes run from 0
        /// to 11.
        /// </summary>
        public const int MAXCHANS = 12;     // maximum number of visible satellites

        /// <summary>
        /// The range is 0 to 86399999.
        /// </summary>
        public int UTCTime_ms = 0;          // time in ms since last midnight UTC
        public int DayNumber = 0;           // day number relative to the reference date
        public NavValid NavValid = new NavValid();      // solution validity flags, eg STATUS_U, STATUS_E..
        public int NTracked = 0;            // # of tracked satellites
        public int NSolution = 0;           // # of satellites used in solution
        public int[] Flags = new int[MAXCHANS];      // copy of STATUS_U, STATUS_E, for each visible satellite 
        public int[] CNo = new int[MAXCHANS];          // signal to noise ratio for each satellite(dBHz)
        public int[] Prn = new int[MAXCHANS];          // satellite PRN number
        public double[] AzimRads = new double[MAXCHANS];       //  Azimuth for each satellite (radians)
        public double[] ElevRads = new double[MAXCHANS];       // Elevation Angle for each satellite (radians)

        public double WGS84_LatitudeRads = 0.0;
        public double WGS84_longitudeRads = 0.0;
        public double WGS84_Height_m = 0.0;
        public double GeodSeparation_m = 0.0;
        public double GroundSpeed_ms = 0.0;
        public double TrueCourseRads = 0.0;
        public double MagVarRads = 0.0;
        public double ClimbRate_ms = 0.0;
        public double GDOP = 0.0;
        /// <summary>
        /// A value of -1 marks a DOP that has not been reported. Clear sets HDOP, VDOP and PDOP
        /// back to -1.
        /// </summary>
        public double HDOP = (-1.0);
        public double VDOP = (-1.0);
        public double PDOP = (-1.0);
        public double TDOP = 0.0;

        public GPSSolution()
        {
            Clear();
        }

        public void Clear()
        {
            UTCTime_ms = 0;
            DayNumber = 0;
            NavValid.Clear();
            NTracked = 0;
            NSolution = 0;
            WGS84_LatitudeRads = 0.0;
            WGS84_longitudeRads = 0.0;
            WGS84_Height_m = 0.0;
            GeodSeparation_m = 0.0;
            GroundSpeed_ms = 0.0;
            TrueCourseRads = 0.0;
            MagVarRads = 0.0;
            ClimbRate_ms = 0.0;
            HDOP = -1.0;
            VDOP = -1.0;
            PDOP = -1.0;

            // The arrays are zeroed in place rather than reallocated, so code holding a reference
            // to one sees the cleared values.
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
