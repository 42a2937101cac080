namespace Main {
   //=============================================================================
   // class ASLConfig - This is an OO wrapper for all of the value storage and 
   //   conversions needed to read and write ZENDADOR download box cache configuration.
   //   The stored information includes product ID, serial number, and the
   //   optional features mask.
   //=============================================================================
   internal class ASLConfig {
      /// <summary>
      /// Product ids run without gaps from 16, and configNames is indexed by id minus
      /// ASLPRODUCTID_ELSALIX. A new id needs its name appended at the matching position and
      /// ASLPRODUCTID_MAXID moved to it.
      /// </summary>
      public const int ASLPRODUCTID_NOT_DEFINED = 0;
      public const int ASLPRODUCTID_ELSALIX = 16;
      public const int ASLPRODUCTID_ELSALIXPRG = 17;
      public const int ASLPRODUCTID_ELSALIX_DCARD = 18;
      public const int ASLPRODUCTID_ELSALIX_BTEST = 19;
      public const int ASLPRODUCTID_ELSALIX2 = 20;
      public const int ASLPRODUCTID_ELSALIX2_DCARD = 21;
      public const int ASLPRODUCTID_ELSALIXPRGPRO = 22;
      public const int ASLPRODUCTID_ELSALIXPRO = 23;
      public const int ASLPRODUCTID_ELSALIXPRO_DCARD = 24;
      public const int ASLPRODUCTID_ELSALIXPRG_DCA = 25;
      public const int ASLPRODUCTID_ELSALIX_GPSRXSIM = 26;
      public const int ASLPRODUCTID_ELSALIXPRO2 = 27;

      /// <summary>
      /// This is the highest id that has a name. SetProductID still stores ids above it up to
      /// ASLPRODUCTID_MAX_VALID, but ProductIDToString shows those as "Unknown Product".
      /// </summary>
      public const int ASLPRODUCTID_MAXID = ASLPRODUCTID_ELSALIXPRO2;
      public const int ASLPRODUCTID_MAX_VALID = 0xff;

      public const int ASLCONFIGID_BOOT_MASK = 0xa5;

      public const int ASLCONFIGID_REV_INVALID = 0;
      public const int ASLCONFIGID_REV_A = 1;
      public const int ASLCONFIGID_REV_LATEST = ASLCONFIGID_REV_A;

      /// <summary>
      /// The feature bit sets are named after product ids 16, 23 and 27. All three sets use the
      /// same bit values, so GetElsaLixFeaturesFromString fills the mask with the 16 set for every
      /// one of those products.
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

      public const uint FEATURE_27_M = 0x00000001;
      public const uint FEATURE_27_D = 0x00000002;
      public const uint FEATURE_27_O = 0x00000004;
      public const uint FEATURE_27_R = 0x00000008;
      public const uint FEATURE_27_G = 0x00000010;
      public const uint FEATURE_27_X = 0x00000020;
      public const uint FEATURE_27_P = 0x00000040;
      public const uint FEATURE_27_L = 0x00000080;
      public const uint FEATURE_27_A = 0x00000100;
      public const uint FEATURE_27_N = 0x00000200;
      public const uint FEATURE_27_S = 0x00000400;
      public const uint FEATURE_27_DEBUG = 0x00008000;

      public const uint ASLCONFIGID_MAGICNUMBER = 0xa42d8f2f;
      public const uint ASLCONFIGID_MAGIC_ADDRESS = 4;
      public const uint ASLCONFIGID_ADDRESS = 8;

      private int productID;
      private int serialNumber;
      private int bootMask;
      private uint featuresMask;


      /// <summary>
      /// The order here must follow the product ids: index 0 is id 16, and index 11 is id 27.
      /// </summary>
      private static readonly string[] configNames = new string[] {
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
                                "ElsaLix GPS RxSim",
                                "ElsaLixPro2",
                        };

      //---------------------------------------------------------------------------
      // constructor - initializes the object according to the given SN string
      //
      public ASLConfig(string zendadorSNString) {
         // Set(string) returns early on text it cannot parse, which leaves these cleared values in
         // place, so IsValid reports false.
         Clear();
         Set(zendadorSNString);
      }

      //---------------------------------------------------------------------------
      // constructor - initializes the object according to the 
      //   product ID and serial number values
      //
      public ASLConfig(int productID, int serialNumber) {
         Clear();
         Set(productID, serialNumber);
      }

      //---------------------------------------------------------------------------
      // copy constructor - initializes the object with the given ASLConfig object
      //
      public ASLConfig(ASLConfig zendaDorConfig) {
         // Clear is not needed here because Set copies every field. A null argument throws when
         // Set reads its fields.
         Set(zendaDorConfig);
      }

      //---------------------------------------------------------------------------
      // Clear - resets all members to default
      //
      public void Clear() {
         productID = ASLPRODUCTID_NOT_DEFINED;
         serialNumber = 0;
         bootMask = 0;
         featuresMask = 0;
      }

      //---------------------------------------------------------------------------
      // IsValid - returns true if the object contains valid ZENDADOR SN information
      //
      public bool IsValid() {
         // Validity depends only on the serial number, so an object with ASLPRODUCTID_NOT_DEFINED
         // and a nonzero serial still counts as valid.
         return serialNumber != 0;
      }

      //---------------------------------------------------------------------------
      // GetProductID - returns the ZENDADOR product ID of the stored SN
      //
      public int GetProductID() {
         return productID;
      }

      //---------------------------------------------------------------------------
      // SetProductID - changes the ZENDADOR product ID of the stored SN
      //
      public void SetProductID(int id) {
         // Ids outside 16..255 become 0. For example, 300 and 5 are stored as 0, while 200 is
         // kept.
         if (id < ASLPRODUCTID_ELSALIX || id > ASLPRODUCTID_MAX_VALID) {
            id = ASLPRODUCTID_NOT_DEFINED;
         }
         productID = id;
      }

      //---------------------------------------------------------------------------
      // GetProductIDString - returns a string containing the product name
      //
      public string GetProductIDString() {
         return ProductIDToString(productID);
      }

      //---------------------------------------------------------------------------
      // GetSerialNumber - returns the ZENDADOR SN of the stored SN
      //
      public int GetSerialNumber() {
         return serialNumber;
      }

      //---------------------------------------------------------------------------
      // SetSerialNumber - changes the ZENDADOR SN of the stored SN
      //
      public void SetSerialNumber(int sn) {
         serialNumber = sn;
      }

      //---------------------------------------------------------------------------
      // GetBootMask - returns the stored boot mask value
      //
      public int GetBootMask() {
         return bootMask;
      }

      //---------------------------------------------------------------------------
      // GetFeaturesMask - returns the stored optional features mask
      //
      public uint GetFeaturesMask() {
         return featuresMask;
      }

      //---------------------------------------------------------------------------
      // Set - changes ZENDADOR product ID and serial number of the stored SN
      //
      public void Set(int productID, int serialNumber) {
         SetProductID(productID);
         SetSerialNumber(serialNumber);
      }

      //---------------------------------------------------------------------------
      // Set - changes the ZENDADOR product ID and serial number of the stored SN
      //   according to the given ZENDADOR SN string
      //
      public void Set(string zendadorSNString) {
         // Text without the prefix leaves the object unchanged. A null string throws.
         if (!zendadorSNString.StartsWith("ZENDADOR/")) {
            return;
         }
         char ch;
         int start = 9, length = zendadorSNString.Length;
         if (length < 8)
            //"ZENDADOR/16/1001"
         {
            return;
         }
         int product = 0;
         // Digits are collected until a '/'. The product id is stored only when that slash is
         // found. A non-digit, or reaching the end first, returns and keeps the previous product
         // and serial number.
         while (start < length) {
            ch = zendadorSNString[start++];
            if (ch == '/') {
               SetProductID(product);
               break;
            }
            else if (ch < '0' || ch > '9') {
               return;
            }
            product *= 10;
            product += ch - '0';
            if (start == length) {
               return;
            }
         }
         // An empty, non-numeric or out-of-range serial part makes int.Parse throw. The product id
         // stored just before is then reset to ASLPRODUCTID_NOT_DEFINED, and the old serial number
         // is kept.
         try {
            SetSerialNumber(int.Parse(zendadorSNString.Substring(start)));
         }
         catch (System.Exception) {
            SetProductID(ASLPRODUCTID_NOT_DEFINED);
         }
      }

      //---------------------------------------------------------------------------
      // Set - changes the content of the stored SN according to the
      //   given ASLConfig object
      //
      public void Set(ASLConfig zendadorConfig) {
         productID = zendadorConfig.productID;
         serialNumber = zendadorConfig.serialNumber;
         bootMask = zendadorConfig.bootMask;
         featuresMask = zendadorConfig.featuresMask;
      }

      //---------------------------------------------------------------------------
      // SetBootMask - changes the stored boot mask value
      //
      public void SetBootMask(int mask) {
         bootMask = mask;
      }

      //---------------------------------------------------------------------------
      // SetFeaturesMask - changes the recorded optional features mask
      //
      public void SetFeaturesMask(uint mask) {
         featuresMask = mask;
      }

      //---------------------------------------------------------------------------
      // SetFeaturesMask - changes the recorded optional features mask from
      //   the given features string
      //
      public void SetFeaturesMask(string str) {
         // The mask is cleared first, so any product other than 16, 23 and 27 always ends with 0
         // whatever the text says.
         featuresMask = 0;
         switch (productID) {
            case ASLPRODUCTID_ELSALIX:
            case ASLPRODUCTID_ELSALIXPRO:
            case ASLPRODUCTID_ELSALIXPRO2: {
                  featuresMask = GetElsaLixFeaturesFromString(str);
               }
               break;
         }
      }

      //---------------------------------------------------------------------------
      // IsOEM - returns true if the information belongs to an OEM model
      //
      public bool IsOEM() {
         // Only these three products carry an OEM bit, so every other product returns false.
         switch (productID) {
            case ASLPRODUCTID_ELSALIX:
               return (featuresMask & FEATURE_16_O) != 0;
            case ASLPRODUCTID_ELSALIXPRO:
               return (featuresMask & FEATURE_23_O) != 0;
            case ASLPRODUCTID_ELSALIXPRO2:
               return (featuresMask & FEATURE_27_O) != 0;
         }
         return false;
      }

      //---------------------------------------------------------------------------
      // SetOEM - marks the information as belonging to an OEM model
      //
      public void SetOEM(bool state) {
         switch (productID) {
            case ASLPRODUCTID_ELSALIX:
               // Clearing before the conditional set makes the bit follow state exactly and leaves
               // the other feature bits alone. For any other product the mask does not change.
               featuresMask &= ~FEATURE_16_O;
               if (state) {
                  featuresMask |= FEATURE_16_O;
               }
               break;
            case ASLPRODUCTID_ELSALIXPRO:
               featuresMask &= ~FEATURE_23_O;
               if (state) {
                  featuresMask |= FEATURE_23_O;
               }
               break;
            case ASLPRODUCTID_ELSALIXPRO2:
               featuresMask &= ~FEATURE_27_O;
               if (state) {
                  featuresMask |= FEATURE_27_O;
               }
               break;
         }
      }

      //---------------------------------------------------------------------------
      // IsEqual - checks to see if both objects record the SN for same model
      //
      public bool IsEqual(ASLConfig zendadorConfig) {
         // Equality needs all four fields to match, including the boot and feature masks, not only
         // model and serial number.
         if (productID != zendadorConfig.productID) {
            return false;
         }
         if (serialNumber != zendadorConfig.serialNumber) {
            return false;
         }
         if (bootMask != zendadorConfig.bootMask) {
            return false;
         }
         if (featuresMask != zendadorConfig.featuresMask) {
            return false;
         }
         return true;
      }

      //---------------------------------------------------------------------------
      // ToString - returns the SN ZENDADOR standard SN string of the stored information
      //
      public override string ToString() {
         return SerialNumberToString(productID, serialNumber);
      }

      //---------------------------------------------------------------------------
      // ProductIDFromString - returns the associated product ID value to the
      //    given textual description
      //
      public static int GetProductIDFromString(string productIDString) {
         // Suffixes are removed before trimming. For example, "ElsaLix _OEM" becomes "ElsaLix "
         // and then "ElsaLix", which gives 16.
         if (productIDString.EndsWith("_OEM")) {
            productIDString = productIDString.Substring(0,
                     productIDString.Length - 4);
         }
         if (productIDString.EndsWith(" (OEM)")) {
            productIDString = productIDString.Substring(0,
                     productIDString.Length - 6);
         }
         productIDString = productIDString.Trim();

         for (int i = 0; i < configNames.Length; i++) {
            // The match ignores case, so "elsalixpro" gives 23 (16 plus index 7).
            if (string.Compare(productIDString, configNames[i], true) == 0) {
               return ASLPRODUCTID_ELSALIX + i;
            }
         }
         return ASLPRODUCTID_NOT_DEFINED;
      }

      //---------------------------------------------------------------------------
      // ProductIDToString - returns the ZENDADOR published product name of the
      //    given product ID value
      //
      public static string ProductIDToString(int productID) {
         // The upper bound is checked first. Any id below 16, including 0 and negative values,
         // gives "No Product ID". For example, 27 gives index 11, "ElsaLixPro2".
         if (productID > ASLPRODUCTID_MAXID) {
            return "Unknown Product";
         }
         int i = productID - ASLPRODUCTID_ELSALIX;
         if (i < 0) {
            return "No Product ID";
         }
         return configNames[i];
      }

      //---------------------------------------------------------------------------
      // SerialNumberToString - returns the ZENDADOR Standard SN string for the given ZENDADOR
      //    product ID and serial number
      //
      public static string SerialNumberToString(int productID, int serialNumber) {
         // The capacity argument is only an initial size, and the builder grows past it if needed.
         System.Text.StringBuilder sb = new System.Text.StringBuilder(
                  ASLPRODUCTID_ELSALIXPRO_DCARD);
         // Product 0 leaves out the prefix, so only the padded number is produced.
         if (productID != ASLPRODUCTID_NOT_DEFINED) {
            sb.Append("ZENDADOR/");
            sb.Append(productID);
            sb.Append('/');
         }
         // Serial numbers are padded to at least three digits. For example, 7 gives "007", 42
         // gives "042" and 1001 gives "1001". So (23, 5) gives "ZENDADOR/23/005".
         if (serialNumber < 10) {
            sb.Append("00");
         }
         else if (serialNumber < 100) {
            sb.Append('0');
         }
         sb.Append(serialNumber);
         return sb.ToString();
      }


      //---------------------------------------------------------------------------
      // GetElsaLixFeaturesFromString - returns the ElsaLix/Pro features code,
      //    given its text representation
      //
      private uint GetElsaLixFeaturesFromString(string str) {
         uint flags = 0;
         // Upper-casing lets lower-case letters count too. Characters not listed are ignored, and
         // a repeated letter just sets the same bit again.
         str = str.ToUpper();
         for (int i = 0; i < str.Length; i++) {
            switch (str[i]) {
               case 'M':
                  flags |= FEATURE_16_M;
                  break;
               case 'D':
                  flags |= FEATURE_16_D;
                  break;
               case 'O':
                  flags |= FEATURE_16_O;
                  break;
               case 'R':
                  flags |= FEATURE_16_O;
                  break;
               case ']':
                  flags |= FEATURE_16_R;
                  flags &= ~FEATURE_16_O;
                  break;
               case 'G':
                  flags |= FEATURE_16_G;
                  break;
               case 'X':
                  flags |= FEATURE_16_X;
                  break;
               case 'P':
                  flags |= FEATURE_16_P;
                  break;
               case 'L':
                  flags |= FEATURE_16_L;
                  break;
               case 'A':
                  flags |= FEATURE_16_A;
                  break;
               case 'N':
                  flags |= FEATURE_16_N;
                  break;
               case 'S':
                  flags |= FEATURE_16_S;
                  break;
               case '!':
                  flags |= FEATURE_16_DEBUG;
                  break;
            }
         }
         return flags;
      }
   }
}
