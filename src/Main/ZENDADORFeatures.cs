/*
 * Maps a unit's 16 feature bits to one-letter codes and display names, with one table each for
 * ElsaLix (16), ElsaLix2 (20) and ElsaLixPro (23). The constructor picks the table and a known-bit
 * mask from the product ID. Every lookup first ANDs its mask argument with that known mask, so
 * bits without a table entry are never examined. GetFeatureFromCode and GetFeaturesFromString turn
 * codes into bits, FeaturesToString turns bits back into text, GetNameFromCode gives names, and
 * IsOEM tests the product's OEM code. For any other product the known mask is 0, so every lookup
 * finds nothing.
 */
using System;
using System.Linq;
using System.Text;

namespace Main
{
    class ZENDADORFeatures
    {
        /// <summary>
        /// Bit 1 &lt;&lt; i corresponds to slot i of that product's table below, so these values
        /// and the table order must stay aligned.
        /// </summary>
        public static readonly int FEATURES_16_M_ICD_GPS_15X		= 0x0001;
        public static readonly int FEATURES_16_DUALCOMPORT		    = 0x0002;
        public static readonly int FEATURES_16_INT_RTC			    = 0x0004;
        public static readonly int FEATURES_16_EXT_RTC			    = 0x0008;
        public static readonly int FEATURES_16__UNUSED_4			= 0x0010;
        public static readonly int FEATURES_16_EXT_PBON_DELAY		= 0x0020;
        public static readonly int FEATURES_16_POWERON			    = 0x0040;
        public static readonly int FEATURES_16_LOCKBAUDRESET		= 0x0080;
        public static readonly int FEATURES_16__UNUSED_8			= 0x0100;
        public static readonly int FEATURES_16_NOLOG				= 0x0200;
        public static readonly int FEATURES_16_SECURITY			    = 0x0400;
        public static readonly int FEATURES_16__UNUSED_11			= 0x0800;
        public static readonly int FEATURES_16__UNUSED_12			= 0x1000;
        public static readonly int FEATURES_16__UNUSED_13			= 0x2000;
        public static readonly int FEATURES_16__UNUSED_14			= 0x4000;
        public static readonly int FEATURES_16_DEBUG				= 0x8000;

        /// <summary>
        /// Static initializers run in textual order, so this must stay below the bits it reads. The
        /// result is 0x86EF: every bit except the unused 4, 8 and 11 to 14, which are exactly the
        /// null slots of features_16.
        /// </summary>
        public static readonly int FEATURES_16_KNOWN_MASK      = 0xFFFF
                                                                    & ~FEATURES_16__UNUSED_4
                                                                    & ~FEATURES_16__UNUSED_8
                                                                    & ~FEATURES_16__UNUSED_11
                                                                    & ~FEATURES_16__UNUSED_12
                                                                    & ~FEATURES_16__UNUSED_13
                                                                    & ~FEATURES_16__UNUSED_14;

        public static readonly int FEATURES_20_M_ICD_GPS_15X		= 0x0001;
        public static readonly int FEATURES_20_DUALCOMPORT		    = 0x0002;
        public static readonly int FEATURES_20_OEM				    = 0x0004;
        public static readonly int FEATURES_20_INT_RTC			    = 0x0008;
        public static readonly int FEATURES_20_GNSSSIM			    = 0x0010;
        public static readonly int FEATURES_20_EXT_PBON_DELAY		= 0x0020;
        public static readonly int FEATURES_20_POWERON			    = 0x0040;
        public static readonly int FEATURES_20_LOCKBAUDRESET		= 0x0080;
        public static readonly int FEATURES_20__UNUSED_8			= 0x0100;
        public static readonly int FEATURES_20_NOLOG			    = 0x0200;
        public static readonly int FEATURES_20_SECURITY			    = 0x0400;
        public static readonly int FEATURES_20__UNUSED_11			= 0x0800;
        public static readonly int FEATURES_20__UNUSED_12			= 0x1000;
        public static readonly int FEATURES_20__UNUSED_13			= 0x2000;
        public static readonly int FEATURES_20__UNUSED_14		    = 0x4000;
        public static readonly int FEATURES_20_DEBUG			    = 0x8000;

        /// <summary>
        /// Equals 0x86FF; bit 4 counts as known here because features_20 has an entry in slot 4.
        /// </summary>
        public static readonly int FEATURES_20_KNOWN_MASK      = 0xFFFF
                                                                    & ~FEATURES_20__UNUSED_8
                                                                    & ~FEATURES_20__UNUSED_11
                                                                    & ~FEATURES_20__UNUSED_12
                                                                    & ~FEATURES_20__UNUSED_13
                                                                    & ~FEATURES_20__UNUSED_14;

        public static readonly int FEATURES_23_M_ICD_GPS_15X		= 0x0001;
        public static readonly int FEATURES_23_DUALCOMPORT		    = 0x0002;
        public static readonly int FEATURES_23_OEM				    = 0x0004;
        public static readonly int FEATURES_23_INT_RTC			    = 0x0008;
        public static readonly int FEATURES_23_GNSSSIM			    = 0x0010;
        public static readonly int FEATURES_23_EXT_PBON_DELAY	    = 0x0020;
        public static readonly int FEATURES_23_POWERON			    = 0x0040;
        public static readonly int FEATURES_23_LOCKBAUDRESET		= 0x0080;
        public static readonly int FEATURES_23__UNUSED_8			= 0x0100;
        public static readonly int FEATURES_23_NOLOG				= 0x0200;
        public static readonly int FEATURES_23_SECURITY			    = 0x0400;
        public static readonly int FEATURES_23__UNUSED_11			= 0x0800;
        public static readonly int FEATURES_23__UNUSED_12			= 0x1000;
        public static readonly int FEATURES_23__UNUSED_13			= 0x2000;
        public static readonly int FEATURES_23__UNUSED_14			= 0x4000;
        public static readonly int FEATURES_23_DEBUG				= 0x8000;

        /// <summary>
        /// Also 0x86FF, matching the null slots of features_23.
        /// </summary>
        public static readonly int FEATURES_23_KNOWN_MASK      = 0xFFFF
                                                                    & ~FEATURES_23__UNUSED_8
                                                                    & ~FEATURES_23__UNUSED_11
                                                                    & ~FEATURES_23__UNUSED_12
                                                                    & ~FEATURES_23__UNUSED_13
                                                                    & ~FEATURES_23__UNUSED_14;

        /// <summary>
        /// As a mask argument, the NODEBUG value leaves out bit 15, so '!' is never matched: "MD!"
        /// on ElsaLix gives 0x0003.
        /// </summary>
        public static readonly int FEATURES_MASK_ALL          = 0xFFFF;
        public static readonly int FEATURES_MASK_ALL_NODEBUG  = 0x7FFF;


        /// <summary>
        /// Pairs a one-letter code with a display name; code matching is case-sensitive, so 'R' and
        /// 'r' are different entries.
        /// </summary>
        private class ZENDADORFeaturesEntry
        {
            private readonly char code;
            private readonly String name;

            public ZENDADORFeaturesEntry(char code, String Name)
            {
                this.code = code;
                this.name = Name;
            }

            public char GetCode()
            {
                return code;
            }

            public String GetName()
            {
                return name;
            }
        }

        /// <summary>
        /// Slot 2 'R' and slot 3 'r' are different clocks here, and this table has no 'O' or 'G'
        /// code.
        /// </summary>
        private static readonly ZENDADORFeaturesEntry[] features_16 = 
        {
            new ZENDADORFeaturesEntry('M', "ICD-GPS-15x"),
            new ZENDADORFeaturesEntry('D', "Force Dual Com Port"),
            new ZENDADORFeaturesEntry('R', "Internal Real Time Clock"),
            new ZENDADORFeaturesEntry('r', "External Real Time Clock"),
            null,
            new ZENDADORFeaturesEntry('X', "Extend playback 'On' button delay"),
            new ZENDADORFeaturesEntry('P', "Forced Power"),
            new ZENDADORFeaturesEntry('L', "Prevent button baud reset if 'Settings Lock' active"),
            null,
            new ZENDADORFeaturesEntry('N', "NOLOG"),
            new ZENDADORFeaturesEntry('S', "Security and Controlled use"),
            null,
            null,
            null,
            null,
            new ZENDADORFeaturesEntry('!', "Extended DEBUG")
        };

        /// <summary>
        /// Unlike features_16, slot 2 holds 'O' and slot 3 holds 'R', so the same letter can name a
        /// different bit on another product.
        /// </summary>
        private static readonly ZENDADORFeaturesEntry[] features_20 = 
        {
            new ZENDADORFeaturesEntry('M', "ICD-GPS-15x"),
            new ZENDADORFeaturesEntry('D', "Force Dual Com Port"),
            new ZENDADORFeaturesEntry('O', "Unit is an OEM module"),
            new ZENDADORFeaturesEntry('R', "Real Time Clock"),
            new ZENDADORFeaturesEntry('G', "GNSS Rx Simulated Output"),
            new ZENDADORFeaturesEntry('X', "Extend playback 'On' button delay"),
            new ZENDADORFeaturesEntry('P', "Forced Power"),
            new ZENDADORFeaturesEntry('L', "Prevent button baud reset if 'Settings Lock' active"),
            null,
            new ZENDADORFeaturesEntry('N', "NOLOG"),
            new ZENDADORFeaturesEntry('S', "Security and Controlled use"),
            null,
            null,
            null,
            null,
            new ZENDADORFeaturesEntry('!', "Extended DEBUG")

        };

        private static readonly ZENDADORFeaturesEntry[] features_23 = 
        {
            new ZENDADORFeaturesEntry('M', "ICD-GPS-15x"),
            new ZENDADORFeaturesEntry('D', "Force Dual Com Port"),
            new ZENDADORFeaturesEntry('O', "Unit is an OEM module"),
            new ZENDADORFeaturesEntry('R', "Real Time Clock"),
            new ZENDADORFeaturesEntry('G', "GNSS Rx Simulated Output"),
            new ZENDADORFeaturesEntry('X', "Extend playback 'On' button delay"),
            new ZENDADORFeaturesEntry('P', "Forced Power"),
            new ZENDADORFeaturesEntry('L', "Prevent button baud reset if 'Settings Lock' active"),
            null,
            new ZENDADORFeaturesEntry('N', "NOLOG"),
            new ZENDADORFeaturesEntry('S', "Security and Controlled use"),
            null,
            null,
            null,
            null,
            new ZENDADORFeaturesEntry('!', "Extended DEBUG")
        };

        /// <summary>
        /// Only IsOEM reads this; the other methods go through featureEntries and knownMask.
        /// </summary>
        private readonly int productID;

        private readonly ZENDADORFeaturesEntry[] featureEntries;

        private readonly int knownMask;

        // constructor
        public ZENDADORFeatures(int productID)
        {
            this.productID = productID;
            // IDs other than 16, 20 and 23, such as the DCARD and Prg variants, get no table and a
            // known mask of 0.
            switch (productID)
            {
                case ZENDADORConfig.ASLPRODUCTID_ELSALIX:
                    featureEntries = features_16;
                    knownMask = FEATURES_16_KNOWN_MASK;
                    break;
                case ZENDADORConfig.ASLPRODUCTID_ELSALIX2:
                    featureEntries = features_20;
                    knownMask = FEATURES_20_KNOWN_MASK;
                    break;
                case ZENDADORConfig.ASLPRODUCTID_ELSALIXPRO:
                    featureEntries = features_23;
                    knownMask = FEATURES_23_KNOWN_MASK;
                    break;
                default:
                    // The lookups never index this null table, because a knownMask of 0 clears
                    // every bit first; they return 0, null or "".
                    featureEntries = null;
                    knownMask = 0;
                    break;
            }
        }

        // get features from a string containing
        // corresponding feature codes
        public int GetFeaturesFromString(String str, int mask)
        {
            // ORs in one bit per recognised character; unknown, masked-out or repeated characters
            // add nothing, so "MMD" gives 0x0003 on each of the three products.
            int features = 0;
            for (int i = 0; i < str.Length; i++)
            {
                features |= GetFeatureFromCode(str[i], mask);
            }
            return features;
        }

        public int GetFeatureFromCode(char code, int mask)
        {
            // Only bits allowed by both the caller's mask and the known mask are tried, which also
            // keeps the loop off the null slots. The lowest matching bit wins: 'R' returns 0x0004
            // on ElsaLix but 0x0008 on ElsaLix2.
            mask &= knownMask;
            for (int i = 0; i < 16; i++)
            {
                if (((1 << i) & mask) != 0)
                {
                    if (featureEntries[i].GetCode() == code)
                        return 1 << i;
                }
            }
            return 0;
        }

        // returns null if the feature not available
        public String GetNameFromCode(char code, int mask)
        {
            // Returns null both for an unknown code and for a code whose bit the mask excludes.
            ZENDADORFeaturesEntry entry = GetEntry(code, mask);
            if (entry != null)
                return entry.GetName();
            return null;
        }

        public String FeaturesToString(int features)
        {
            // Masking first keeps the bits of null slots, and every bit for an unsupported
            // product, out of the loop.
            features &= knownMask;
            
            StringBuilder sb = new StringBuilder();
            // Walks from bit 15 down to bit 0, so output runs high bit first. For example, 0x8003
            // on ElsaLix gives "!DM".
            int m = (16);
            do
            {
                m--;
                if (((1 << m) & features) != 0)
            {
                    char c = featureEntries[m].GetCode();
                    // The external clock 'r' prints as "[R]", so 0x000C on ElsaLix gives "[R]R";
                    // ZENDADORConfig's decoder reads "[R]" back as bit 0x0008.
                    if (c == 'r')
                    {
                        sb.Append("[R]");
                    }else
                    {
                        sb.Append(c);
                    }
                }
            } while (m != 0);
            return sb.ToString();
        }

        public bool IsOEM(int features)
        {
            // Every branch ends up testing bit 0x0004: that slot holds 'R' for ElsaLix and 'O' for
            // ElsaLix2 and ElsaLixPro.
            switch (productID)
            {
                case ZENDADORConfig.ASLPRODUCTID_ELSALIX:
                    // For ElsaLix, the OEM test looks up code 'R', which is the internal clock bit
                    // in features_16.
                    if (GetFeatureFromCode('R', features) != 0)
                        return true;
                    break;
                case ZENDADORConfig.ASLPRODUCTID_ELSALIX2:
                case ZENDADORConfig.ASLPRODUCTID_ELSALIXPRO:
                    if (GetFeatureFromCode('O', features) != 0)
                        return true;
                    break;
            }
            return false;
        }

        private ZENDADORFeaturesEntry GetEntry(char code, int mask)
        {
            // Same scan as GetFeatureFromCode but returns the entry itself, so GetNameFromCode
            // follows the same mask and first-match rules.
            mask &= knownMask;
            for (int i = 0; i < 16; i++)
            {
                if (((1 << i) & mask) != 0)
                {
                    if (featureEntries[i].GetCode() == code)
                        return featureEntries[i];
                }
            }
            return null;
        }
    }
}
