namespace Main
{
    class NavValid
    {
        bool isValid;
        bool isDifferential;    /// NMEA Sourced, DGPS
        bool isIntegrated;      /// GPGGA is valid but came from the Nav source, not the DGPS
        bool isSimulated;

        public NavValid()
        {
            Clear();
        }

        /// <summary>
        /// Copies all four flags, so this instance ends up matching fromNavValid exactly;
        /// fromNavValid must not be null.
        /// </summary>
        public void Set(NavValid fromNavValid)
        {
            isValid = fromNavValid.isValid;
            isDifferential = fromNavValid.isDifferential;
            isIntegrated = fromNavValid.isIntegrated;
            isSimulated = fromNavValid.isSimulated;
        }

        public void Clear()
        {
            isValid = false;
            isDifferential = false;
            isIntegrated = false;
            isSimulated = false;
        }


        public void SetGGAQuality(NavSat_NMEA.GGAQuality ggaQuality, NavSat.NavSatTypes satType)
        {
            // Clearing first keeps flags from an earlier fix from carrying over, so a NoFix
            // quality leaves everything false.
            Clear();
            if (ggaQuality == NavSat_NMEA.GGAQuality.NoFix) return;
            isValid = true;

            // Differential and simulation are separate quality values, so at most one of these two
            // flags is set, while the integrated flag depends only on satType.
            if (ggaQuality == NavSat_NMEA.GGAQuality.Differential)
                isDifferential = true;
            if (ggaQuality == NavSat_NMEA.GGAQuality.Simuilation)
                isSimulated = true;
            if (satType == NavSat.NavSatTypes.INTEGRATED_NMEA)
                isIntegrated = true;
        }

        public override string ToString()
        {
            if (!isValid) return "Not Valid";

            string theReturn = "Valid";
            // Simulated replaces "Valid" rather than being added to it, so a simulated integrated
            // fix reads "Simulated, Integrated".
            if (isSimulated) theReturn = "Simulated";
            if (isDifferential) theReturn += ", Differential";
            if (isIntegrated) theReturn += ", Integrated";
            return theReturn;
        }
    }
}
