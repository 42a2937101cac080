/*
 * Holds one unit's identity (product ID, serial number, boot mask and feature mask) and converts
 * it to and from text of the form "ZENDADOR/<product>/<serial>". Set(String) parses that form, and
 * ToString writes it back through SerialNumberToString with the serial zero-padded to three
 * digits. Product IDs 16 to 26 map to and from display names through the configNames table. The
 * string form of SetFeaturesMask decodes feature letters only for ElsaLix and ElsaLixPro. IsValid
 * depends on nothing but a nonzero serial number.
 */
using System;
using System.Linq;
using System.Text;

namespace Main
{
    class ZENDADORConfig
    {
        /// <summary>
        /// Product IDs run from 16 to 26, and 0 means none; SetProductID and ProductIDToString
        /// treat anything outside that span as undefined.
        /// </summary>
        public const int ASLPRODUCTID_NOT_DEFINED       =  0;
        public const int ASLPRODUCTID_ELSALIX           = 16;
        public const int ASLPRODUCTID_ELSALIXPRG		= 17;
        public const int ASLPRODUCTID_ELSALIX_DCARD     = 18;
        public const int ASLPRODUCTID_ELSALIX_BTEST		= 19;
        public const int ASLPRODUCTID_ELSALIX2			= 20;
        public const int ASLPRODUCTID_ELSALIX2_DCARD    = 21;
        public const int ASLPRODUCTID_ELSALIXPRGPRO     = 22;
        public const int ASLPRODUCTID_ELSALIXPRO        = 23;
        public const int ASLPRODUCTID_ELSALIXPRO_DCARD  = 24;
        public const int ASLPRODUCTID_ELSALIXPRG_DCA    = 25;
        public const int ASLPRODUCTID_ELSALIX_GPSRXSIM  = 26;

        /// <summary>
        /// Must equal the highest product ID, because SetProductID uses it as its upper bound;
        /// ProductIDToString and GetProductIDFromString use the length of configNames instead.
        /// </summary>
        public const int ASLPRODUCTID_MAXID				= 26;

        /// <summary>
        /// Indexed by productID minus ASLPRODUCTID_ELSALIX, so the order must follow the IDs 16 to
        /// 26. For example, index 4 is "ElsaLix2" for ID 20. Adding a product needs a new name here
        /// and a matching ASLPRODUCTID_MAXID.
        /// </summary>
        private static readonly String[] configNames =
        {
            "ElsaLix",
            "ElsaLixPrg",
            "ElsaLix DCARD",
            "ElsaLix DCARD Battery Tester",
            "ElsaLix2",
            "ElsaLix2 DCARD",
            "ElsaLixPrgPro",
            "ElsaLixPro",
            "ElsaLixPro DCARD",
            "ElsaLixPrg DCARD adapter",
            "ElsaLix GPS RxSim"
        };

        public const int  ASLCONFIGID_BOOT_MASK = 0xA5;
        public const uint ASLCONFIGID_MAGICNUMBER = 0xA4174E2F;
        public const uint ASLCONFIGID_MAGIC_ADDRESS = 0x4;
        public const uint ASLCONFIGID_ADDRESS = 0x8;

        public const int ASLCONFIGID_REV_INVALID = 0;
        public const int ASLCONFIGID_REV_A = 1;
        public const int ASLCONFIGID_REV_LATEST = ASLCONFIGID_REV_A;


        /// <summary>
        /// Bit flags for featuresMask on ElsaLix (product 16), set from letter codes by
        /// GetElsaLixFeaturesFromString; bits 11 to 14 have no flag.
        /// </summary>
        public const uint FEATURE_16_M = 0x00000001;
        public const uint FEATURE_16_D = 0x00000002;
        public const uint FEATURE_16_O = 0x00000004;
        public const uint FEATURE_16_R = 0x00000008;
        public const uint FEATURE_16_G = 0x00000010;
        public const uint FEATURE_16_X = 0x00000020;
        public const uint FEATURE_16_P = 0x00000040;
        public const uint FEATURE_16_L = 0x00000080;
        public const uint FEATURE_16_A = 0x00000100;
        public const uint FEATURE_16_N = 0x00000200;
        public const uint FEATURE_16_S = 0x00000400;
        public const uint FEATURE_16_DEBUG = 0x00008000;

        /// <summary>
        /// Keep each value equal to its FEATURE_16 counterpart: IsOEM tests FEATURE_23_O against a
        /// mask that SetFeaturesMask built from FEATURE_16 values.
        /// </summary>
        public const uint FEATURE_23_M = 0x00000001;
        public const uint FEATURE_23_D = 0x00000002;
        public const uint FEATURE_23_O = 0x00000004;
        public const uint FEATURE_23_R = 0x00000008;
        public const uint FEATURE_23_G = 0x00000010;
        public const uint FEATURE_23_X = 0x00000020;
        public const uint FEATURE_23_P = 0x00000040;
        public const uint FEATURE_23_L = 0x00000080;
        public const uint FEATURE_23_A = 0x00000100;
        public const uint FEATURE_23_N = 0x00000200;
        public const uint FEATURE_23_S = 0x00000400;
        public const uint FEATURE_23_DEBUG = 0x00008000;

        /// <summary>
        /// featuresMask holds FEATURE_16 or FEATURE_23 bits depending on productID; bootMask is
        /// only stored, copied and compared here.
        /// </summary>
        private int productID;
        private int serialNumber;
        private int bootMask;
        private uint featuresMask;

        public ZENDADORConfig(String zendadorSNString)
        {
            Clear();
            Set(zendadorSNString);
        }

        public ZENDADORConfig(int productID, int serialNumber)
        {
            Clear();
            Set(productID, serialNumber);
        }

        public ZENDADORConfig(ZENDADORConfig zendaDorConfig)
        {
            // Set copies all four fields, so no Clear is needed first.
            Set(zendaDorConfig);
        }

        public void Clear()
        {
            productID = ASLPRODUCTID_NOT_DEFINED;
            serialNumber = 0;
            bootMask = 0;
            featuresMask = 0;
        }

        // true if configuration is valid
        public bool IsValid()
        {
            // Only the serial number counts, so Set(0, 5) is valid even though its product ID is
            // undefined.
            return serialNumber != 0;
        }

        public int GetProductID()
        {
            return productID;
        }

        public void SetProductID(int id)
        {
            // Out-of-range IDs are stored as ASLPRODUCTID_NOT_DEFINED, so 15 and 27 both become 0.
            if (id < ASLPRODUCTID_ELSALIX || id > ASLPRODUCTID_MAXID)
                id = ASLPRODUCTID_NOT_DEFINED;
            productID = id;
        }

        public String GetProductIDString()
        {
            return ProductIDToString(productID);
        }

        public int GetSerialNumber()
        {
            return serialNumber;
        }

        public void SetSerialNumber(int sn)
        {
            serialNumber = sn;
        }

        public int GetBootMask()
        {
            return bootMask;
        }

        public uint GetFeaturesMask()
        {
            return featuresMask;
        }

        // sets serial number. Other parameters are not changed.
        public void Set(int productID, int serialNumber)
        {
            // Unlike SetProductID, this stores the ID without a range check.
            this.productID = productID;
            this.serialNumber = serialNumber;
        }

        public void Set(String zendadorSNString)
        {
            productID = ASLPRODUCTID_NOT_DEFINED;	// assume failure
            serialNumber = 0;

            // The prefix match is case-sensitive, and a null string throws here.
            if (!zendadorSNString.StartsWith("ZENDADOR/"))
                return;

            // Parsing starts after the 9-character prefix, so "ZENDADOR/" alone returns with
            // serialNumber 0.
            int pos = 9;
            int len = zendadorSNString.Length;
            if (len <= pos)
                return;
            // Accumulates decimal digits into productID until the next '/'. For "ZENDADOR/16/007"
            // it reads '1' and '6' to give 16, stops on '/' with pos at 12, and leaves "007" as
            // the serial text. A non-digit character, or reaching the end before any '/', returns
            // with serialNumber still 0, so IsValid is false.
            while (true)
            {
                char c = zendadorSNString[pos++];
                if (c == '/')
                    break;
                if (c < '0' || c > '9')
                    return;
                productID *= 10;
                productID += c - '0';
                if (pos == len)
                    return;
                if (pos >= len)
                    break;
            }

            try
            {
                // int.Parse turns "007" into 7; an empty, non-numeric or too-large serial such as
                // "ZENDADOR/16/" throws, and the catch resets productID so that both fields report
                // failure.
                serialNumber = int.Parse(zendadorSNString.Substring(pos));
            }
            catch (Exception)
            {
                productID = ASLPRODUCTID_NOT_DEFINED;
            }
        }

        public void Set(ZENDADORConfig zendadorConfig)
        {
            productID = zendadorConfig.productID;
            serialNumber = zendadorConfig.serialNumber;
            bootMask = zendadorConfig.bootMask;
            featuresMask = zendadorConfig.featuresMask;
        }

        public void SetBootMask(int mask)
        {
            bootMask = mask;
        }

        public void SetFeaturesMask(uint mask)
        {
            featuresMask = mask;
        }

        public void SetFeaturesMask(String str)
        {
            // Products other than ElsaLix and ElsaLixPro always get an empty mask, whatever the
            // string holds.
            featuresMask = 0;

            switch (productID)
            {
                case ASLPRODUCTID_ELSALIX:
                case ASLPRODUCTID_ELSALIXPRO:
                    // ElsaLixPro shares the ElsaLix decoder. This works because the FEATURE_23
                    // bits equal the FEATURE_16 bits.
                    featuresMask = GetElsaLixFeaturesFromString(str);
                    break;
            }
        }

        public bool IsOEM()
        {
            switch (productID)
            {
                case ASLPRODUCTID_ELSALIX:
                    // For ElsaLix, the OEM flag is the bit that GetElsaLixFeaturesFromString sets
                    // for both 'O' and 'R'.
                    return (featuresMask & ZENDADORConfig.FEATURE_16_O) != 0;
                case ASLPRODUCTID_ELSALIXPRO:
                    return (featuresMask & ZENDADORConfig.FEATURE_23_O) != 0;
                default:
                    return false;
            }
        }

        /// <summary>
        /// All four fields must match, so the same product and serial with different masks is not
        /// equal; a null argument throws.
        /// </summary>
        public bool IsEqual(ZENDADORConfig zendadorConfig)
        {
            if (productID != zendadorConfig.productID)
                return false;
            if (serialNumber != zendadorConfig.serialNumber)
                return false;
            if (bootMask != zendadorConfig.bootMask)
                return false;
            if (featuresMask != zendadorConfig.featuresMask)
                return false;
            return true;
        }

        public override String ToString()
        {
            // Ignores both masks; a config with product 0 prints only the padded serial.
            return SerialNumberToString(productID, serialNumber);
        }

        public static int GetProductIDFromString(String productIDString)
        {
            // Both OEM suffixes are removed before matching, so "ElsaLix2 (OEM)" and
            // "ElsaLix2_OEM" both give 20. The match ignores case.
            if (productIDString.EndsWith("_OEM"))
            {
                // remove _OEM
                productIDString = productIDString.Substring(0, productIDString.Length - 4);
            }
            // Checked after "_OEM", so "ElsaLix (OEM)_OEM" loses both suffixes.
            if (productIDString.EndsWith(" (OEM)"))
            {
                // remove (OEM)
                productIDString = productIDString.Substring(0, productIDString.Length - 6);
            }
            // Trim runs after the suffix checks, so "ElsaLix2 _OEM" still matches; a trailing
            // space after a suffix keeps that suffix from being removed.
            productIDString = productIDString.Trim();
            // Index i maps back to ID 16 + i, the inverse of ProductIDToString; "elsalixpro"
            // matches index 7 and returns 23.
            for (int i = 0; i < configNames.Length; i++)
            {
                if (String.Compare(productIDString, configNames[i], true) == 0)
                    return ASLPRODUCTID_ELSALIX + i;
            }
            return ASLPRODUCTID_NOT_DEFINED;
        }

        public static String ProductIDToString(int productID)
        {
            // IDs below 16, including 0, give a negative index and the fallback text, as do IDs
            // past the end of configNames.
            int index = productID - ASLPRODUCTID_ELSALIX;
            if (index < 0 || index >= configNames.Length)
                return "ProductID Not Defined";
            return configNames[index];
        }

        public static String SerialNumberToString(int productID, int serialNumber)
        {
            StringBuilder sb = new StringBuilder(24);

            // A productID of 0 leaves out the "ZENDADOR/<id>/" part, giving only the padded
            // serial, e.g. "007".
            if (productID != 0)
            {
                sb.Append("ZENDADOR/");
                sb.Append(productID);
                sb.Append('/');
            }
            // Pads to at least three digits. Product 16 with serial 7 gives "ZENDADOR/16/007",
            // serial 42 gives "042", and 1234 is left unchanged.
            if (serialNumber < 10)
                sb.Append("00");
            else if (serialNumber < 100)
                sb.Append('0');
            sb.Append(serialNumber);

            return sb.ToString();
        }

        private uint GetElsaLixFeaturesFromString(String str)
        {
            uint mask = 0;

            // Upper-casing first means "md" decodes the same as "MD", to 0x0003; characters not
            // listed below, such as '[', add nothing.
            str = str.ToUpper();

            for (int i = 0; i < str.Length; i++)
            {
                switch (str[i])
                {
                    case 'M':
                        mask |= ZENDADORConfig.FEATURE_16_M;
                        break;
                    case 'D':
                        mask |= ZENDADORConfig.FEATURE_16_D;
                        break;
                    case 'O':
                        mask |= ZENDADORConfig.FEATURE_16_O;
                        break;
                    // 'R' sets the same bit as 'O', not FEATURE_16_R.
                    case 'R':
                        mask |= ZENDADORConfig.FEATURE_16_O;
                        break;
                    // ']' sets FEATURE_16_R and clears the 'O'/'R' bit, so order matters: "R]"
                    // gives 0x0008 but "]R" gives 0x000C. The text "[R]" that
                    // ZENDADORFeatures.FeaturesToString writes for bit 0x0008 therefore decodes
                    // back to 0x0008.
                    case ']':
                        mask |= ZENDADORConfig.FEATURE_16_R;
                        mask &= ~ZENDADORConfig.FEATURE_16_O;
                        break;
                    case 'G':
                        mask |= ZENDADORConfig.FEATURE_16_G;
                        break;
                    case 'X':
                        mask |= ZENDADORConfig.FEATURE_16_X;
                        break;
                    case 'P':
                        mask |= ZENDADORConfig.FEATURE_16_P;
                        break;
                    case 'L':
                        mask |= ZENDADORConfig.FEATURE_16_L;
                        break;
                    case 'A':
                        mask |= ZENDADORConfig.FEATURE_16_A;
                        break;
                    case 'N':
                        mask |= ZENDADORConfig.FEATURE_16_N;
                        break;
                    case 'S':
                        mask |= ZENDADORConfig.FEATURE_16_S;
                        break;
                    // Apart from ']', this is the only non-letter that sets a bit.
                    case '!':
                        mask |= ZENDADORConfig.FEATURE_16_DEBUG;
                        break;
                    default:
                        break;
                }
            }

            return mask;
        }
    }
}
