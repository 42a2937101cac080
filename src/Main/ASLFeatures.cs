/*
 * Decodes and encodes a 16-bit feature word for one of four product IDs. The constructor picks a
 * per-product entry table, whose array index is the bit number, and a known mask whose cleared
 * bits match the table's null slots. Every lookup first ANDs its mask with the known mask, so it
 * never reads a null entry. An unknown product gets a null table and a zero mask, so it yields 0,
 * null or an empty string. Single-letter codes map to bits and back, and IsOEM tests the product's
 * OEM bit.
 */
namespace Main;

using System;


internal class ASLFeatures {
	public ASLFeatures (int productID) {
		this.productID = productID;

		switch (productID) {
			case 16:
				featureEntries = features_16;
				knownMask = FEATURES_16_KNOWN_MASK;
				break;

			case 20:
				featureEntries = features_20;
				knownMask = FEATURES_20_KNOWN_MASK;
				break;

			case 23:
				featureEntries = features_23;
				knownMask = FEATURES_23_KNOWN_MASK;
				break;

			case 27:
				featureEntries = features_27;
				knownMask = FEATURES_27_KNOWN_MASK;
				break;

			default:
				featureEntries = null;
				knownMask = 0;
				break;
		}
	}

	/// <summary>
	/// ORs together the bit of each character, so unknown characters add nothing. Example for
	/// product 20: "MO" gives 0x1 | 0x4 = 0x5. str must not be null, since its Length is read.
	/// </summary>
	public int GetFeaturesFromString (string str, int mask) {
		int rv = 0;

		for (var v = 0; v < str.Length; v++) {
			rv |= GetFeatureFromCode (str[v], mask);
		}

		return rv;
	}

	/// <summary>
	/// Scans bits 0 to 15 and returns the lowest bit, allowed by mask, whose entry has this code,
	/// or 0 when none matches. Codes are case-sensitive: for product 16, 'R' is bit 2 (0x4) and 'r'
	/// is bit 3 (0x8).
	/// </summary>
	public int GetFeatureFromCode (char code, int mask) {
		int bits;

		// Restricting to the known mask is what keeps featureEntries[bits] off a null slot, and
		// off a null array for an unknown product.
		mask &= knownMask;

		for (bits = 0; bits < 16; bits++) {
			if (((1 << bits) & mask) != 0) {
				if (featureEntries[bits].GetCode () == code) {
					return (1 << bits);
				}
			}
		}

		return 0;
	}

	/// <summary>
	/// Returns the entry's display name, or null when the code has no enabled, known bit.
	/// </summary>
	public String GetNameFromCode (char code, int mask) {
		ASLFeaturesEntry feature_entry = GetEntry (code, mask);

		if (feature_entry != null) {
			return feature_entry.GetName ();
		}

		return null;
	}

	/// <summary>
	/// Writes codes from bit 15 down to bit 0, so the highest bit comes first, and the code 'r' is
	/// shown as "[R]". Example for product 16: features 0x000D (bits 0, 2, 3) give "[R]RM".
	/// </summary>
	public string FeaturesToString (int features) {
		features &= knownMask;

		System.Text.StringBuilder sb = new ();
		int bits = 16;

		do {
			bits--;

			if (((1 << bits) & features) != 0) {
				char code = featureEntries[bits].GetCode ();

				if (code == 'r') {
					sb.Append ("[R]");
				} else {
					sb.Append (code);
				}
			}
		} while (bits != 0);

		return sb.ToString ();
	}

	/// <summary>
	/// Passes features as the mask, so the result is whether the product's OEM code bit is set and
	/// known. That code is 'R' for product 16 and 'O' for products 20, 23 and 27, both at bit 2.
	/// Example for product 23: features 0x0005 contain 0x4, so the result is true. Any other
	/// product returns false.
	/// </summary>
	public bool IsOEM (int features) {
		switch (productID) {
			case 16:
				if (GetFeatureFromCode ('R', features) != 0) {
					return true;
				}

				break;

			case 20:
			case 23:
			case 27:
				if (GetFeatureFromCode ('O', features) != 0) {
					return true;
				}

				break;
		}

		return false;
	}

	/// <summary>
	/// Same bit scan as GetFeatureFromCode, but returns the entry itself, or null.
	/// </summary>
	private ASLFeaturesEntry GetEntry (char code, int mask) {
		int bits;

		mask &= knownMask;

		for (bits = 0; bits < 16; bits++) {
			if (((1 << bits) & mask) != 0) {
				if (featureEntries[bits].GetCode () == code) {
					return featureEntries[bits];
				}
			}
		}

		return null;
	}

	readonly int productID;

	/// <summary>
	/// Pairs a one-character code with its display name; both fields are readonly.
	/// </summary>
	private class ASLFeaturesEntry {
		readonly char code;
		readonly string name;

		public ASLFeaturesEntry (char code, string Name) {
			this.code = code;
			name = Name;
		}

		public char GetCode () {
			return code;
		}

		public string GetName () {
			return name;
		}
	}

	/// <summary>
	/// Indexed by bit number, 16 slots; null for an unknown product.
	/// </summary>
	readonly ASLFeaturesEntry[]featureEntries;
	readonly int knownMask;

	/// <summary>
	/// Bit values for product 16. The other products reuse these values from bit 5 upward, while
	/// bits 0 to 4 differ; for example, bit 2 is the internal clock here but OEM from product 20
	/// on.
	/// </summary>
	public static readonly int FEATURES_16_M_ICD_GPS_15X      = 0x00000001;
	public static readonly int FEATURES_16_DUALCOMPORT        = 0x00000002;
	public static readonly int FEATURES_16_INT_RTC            = 0x00000004;
	public static readonly int FEATURES_16_EXT_RTC            = 0x00000008;
	public static readonly int FEATURES_16__UNUSED_4          = 0x00000010;
	public static readonly int FEATURES_16_EXT_PBON_DELAY     = 0x00000020;
	public static readonly int FEATURES_16_POWERON            = 0x00000040;
	public static readonly int FEATURES_16_LOCKBAUDRESET      = 0x00000080;
	public static readonly int FEATURES_16__UNUSED_8          = 0x00000100;
	public static readonly int FEATURES_16_NOLOG              = 0x00000200;
	public static readonly int FEATURES_16_SECURITY           = 0x00000400;
	public static readonly int FEATURES_16__UNUSED_11         = 0x00000800;
	public static readonly int FEATURES_16__UNUSED_12         = 0x00001000;
	public static readonly int FEATURES_16__UNUSED_13         = 0x00002000;
	public static readonly int FEATURES_16__UNUSED_14         = 0x00004000;
	public static readonly int FEATURES_16_DEBUG              = 0x00008000;
	/// <summary>
	/// 0xFFFF with bits 4, 8 and 11 to 14 cleared gives 0x86EF, exactly the bits that have entries
	/// in features_16.
	/// </summary>
	public static readonly int FEATURES_16_KNOWN_MASK         = 0xFFFF & ~FEATURES_16__UNUSED_4 & ~FEATURES_16__UNUSED_8 & ~FEATURES_16__UNUSED_11 & ~FEATURES_16__UNUSED_12 & ~FEATURES_16__UNUSED_13 & ~FEATURES_16__UNUSED_14;

	/// <summary>
	/// Static readonly fields initialize in textual order, so aliases such as
	/// FEATURES_20_EXT_PBON_DELAY must stay below the fields they copy, or they would read 0.
	/// </summary>
	public static readonly int FEATURES_20_M_ICD_GPS_15X      = 0x00000001;
	public static readonly int FEATURES_20_DUALCOMPORT        = 0x00000002;
	public static readonly int FEATURES_20_OEM                = 0x00000004;
	public static readonly int FEATURES_20_INT_RTC            = 0x00000008;
	public static readonly int FEATURES_20_GNSSSIM            = 0x00000010;
	public static readonly int FEATURES_20_EXT_PBON_DELAY     = FEATURES_16_EXT_PBON_DELAY;
	public static readonly int FEATURES_20_POWERON            = FEATURES_16_POWERON;
	public static readonly int FEATURES_20_LOCKBAUDRESET      = FEATURES_16_LOCKBAUDRESET;
	public static readonly int FEATURES_20__UNUSED_8          = FEATURES_16__UNUSED_8;
	public static readonly int FEATURES_20_NOLOG              = FEATURES_16_NOLOG;
	public static readonly int FEATURES_20_SECURITY           = FEATURES_16_SECURITY;
	public static readonly int FEATURES_20__UNUSED_11         = FEATURES_16__UNUSED_11;
	public static readonly int FEATURES_20__UNUSED_12         = FEATURES_16__UNUSED_12;
	public static readonly int FEATURES_20__UNUSED_13         = FEATURES_16__UNUSED_13;
	public static readonly int FEATURES_20__UNUSED_14         = FEATURES_16__UNUSED_14;
	public static readonly int FEATURES_20_DEBUG              = FEATURES_16_DEBUG;
	/// <summary>
	/// Bit 4 is in use here, so only bits 8 and 11 to 14 are cleared, giving 0x86FF.
	/// </summary>
	public static readonly int FEATURES_20_KNOWN_MASK         = 0xFFFF & ~FEATURES_20__UNUSED_8 & ~FEATURES_20__UNUSED_11 & ~FEATURES_20__UNUSED_12 & ~FEATURES_20__UNUSED_13 & ~FEATURES_20__UNUSED_14;

	public static readonly int FEATURES_23_M_ICD_GPS_15X      = 0x00000001;
	public static readonly int FEATURES_23_DUALCOMPORT        = 0x00000002;
	public static readonly int FEATURES_23_OEM                = 0x00000004;
	public static readonly int FEATURES_23_INT_RTC            = 0x00000008;
	public static readonly int FEATURES_23_GNSSSIM            = 0x00000010;
	public static readonly int FEATURES_23_EXT_PBON_DELAY     = FEATURES_20_EXT_PBON_DELAY;
	public static readonly int FEATURES_23_POWERON            = FEATURES_20_POWERON;
	public static readonly int FEATURES_23_LOCKBAUDRESET      = FEATURES_20_LOCKBAUDRESET;
	/// <summary>
	/// Bit 8 gains the code 'A' from product 23 on, which is why its known mask no longer clears
	/// that bit.
	/// </summary>
	public static readonly int FEATURES_23_AUXPORT            = 0x00000100;
	public static readonly int FEATURES_23_NOLOG              = FEATURES_20_NOLOG;
	public static readonly int FEATURES_23_SECURITY           = FEATURES_20_SECURITY;
	public static readonly int FEATURES_23__UNUSED_11         = FEATURES_20__UNUSED_11;
	public static readonly int FEATURES_23__UNUSED_12         = FEATURES_20__UNUSED_12;
	public static readonly int FEATURES_23__UNUSED_13         = FEATURES_20__UNUSED_13;
	public static readonly int FEATURES_23__UNUSED_14         = FEATURES_20__UNUSED_14;
	public static readonly int FEATURES_23_DEBUG              = FEATURES_20_DEBUG;
	/// <summary>
	/// Clears bits 11 to 14, giving 0x87FF.
	/// </summary>
	public static readonly int FEATURES_23_KNOWN_MASK         = 0xFFFF & ~FEATURES_23__UNUSED_11 & ~FEATURES_23__UNUSED_12 & ~FEATURES_23__UNUSED_13 & ~FEATURES_23__UNUSED_14;

	/// <summary>
	/// Product 27 copies every product 23 value, and its table and known mask match product 23's.
	/// </summary>
	public static readonly int FEATURES_27_M_ICD_GPS_15X      = FEATURES_23_M_ICD_GPS_15X;
	public static readonly int FEATURES_27_DUALCOMPORT        = FEATURES_23_DUALCOMPORT;
	public static readonly int FEATURES_27_OEM                = FEATURES_23_OEM;
	public static readonly int FEATURES_27_INT_RTC            = FEATURES_23_INT_RTC;
	public static readonly int FEATURES_27_GNSSSIM            = FEATURES_23_GNSSSIM;
	public static readonly int FEATURES_27_EXT_PBON_DELAY     = FEATURES_23_EXT_PBON_DELAY;
	public static readonly int FEATURES_27_POWERON            = FEATURES_23_POWERON;
	public static readonly int FEATURES_27_LOCKBAUDRESET      = FEATURES_23_LOCKBAUDRESET;
	public static readonly int FEATURES_27_AUXPORT            = FEATURES_23_AUXPORT;
	public static readonly int FEATURES_27_NOLOG              = FEATURES_23_NOLOG;
	public static readonly int FEATURES_27_SECURITY           = FEATURES_23_SECURITY;
	public static readonly int FEATURES_27__UNUSED_11         = FEATURES_23__UNUSED_11;
	public static readonly int FEATURES_27__UNUSED_12         = FEATURES_23__UNUSED_12;
	public static readonly int FEATURES_27__UNUSED_13         = FEATURES_23__UNUSED_13;
	public static readonly int FEATURES_27__UNUSED_14         = FEATURES_23__UNUSED_14;
	public static readonly int FEATURES_27_DEBUG              = FEATURES_23_DEBUG;
	public static readonly int FEATURES_27_KNOWN_MASK         = 0xFFFF & ~FEATURES_27__UNUSED_11 & ~FEATURES_27__UNUSED_12 & ~FEATURES_27__UNUSED_13 & ~FEATURES_27__UNUSED_14;

	/// <summary>
	/// Each entry sits at the index of its bit. Every null slot must stay cleared in
	/// FEATURES_16_KNOWN_MASK, since lookups only avoid slots that the mask excludes.
	/// </summary>
	private static readonly ASLFeaturesEntry[] features_16 =
	[
		new ASLFeaturesEntry ('M', "ICD-GPS-15x"),
		new ASLFeaturesEntry ('D', "Force Dual Com Port"),
		new ASLFeaturesEntry ('R', "Internal Real Time Clock"),
		new ASLFeaturesEntry ('r', "External Real Time Clock"),
		null,
		new ASLFeaturesEntry ('X', "Extend playback 'On' button delay"),
		new ASLFeaturesEntry ('P', "Forced Power"),
		new ASLFeaturesEntry ('L', "Prevent button baud reset if 'Settings Lock' active"),
		null,
		new ASLFeaturesEntry ('N', "NOLOG"),
		new ASLFeaturesEntry ('S', "Security and Controlled use"),
		null,
		null,
		null,
		null,
		new ASLFeaturesEntry ('!', "Extended DEBUG")
	];

	/// <summary>
	/// Same layout as features_16, but with the code 'O' at bit 2 and 'G' at bit 4; bit 8 stays
	/// null.
	/// </summary>
	private static readonly ASLFeaturesEntry[] features_20 =
	[
		new ASLFeaturesEntry ('M', "ICD-GPS-15x"),
		new ASLFeaturesEntry ('D', "Force Dual Com Port"),
		new ASLFeaturesEntry ('O', "Unit is an OEM module"),
		new ASLFeaturesEntry ('R', "Real Time Clock"),
		new ASLFeaturesEntry ('G', "GNSS Rx Simulated Output"),
		new ASLFeaturesEntry ('X', "Extend playback 'On' button delay"),
		new ASLFeaturesEntry ('P', "Forced Power"),
		new ASLFeaturesEntry ('L', "Prevent button baud reset if 'Settings Lock' active"),
		null,
		new ASLFeaturesEntry ('N', "NOLOG"),
		new ASLFeaturesEntry ('S', "Security and Controlled use"),
		null,
		null,
		null,
		null,
		new ASLFeaturesEntry ('!', "Extended DEBUG")
	];

	/// <summary>
	/// Adds 'A' at bit 8; the remaining null slots 11 to 14 match the cleared bits of its known
	/// mask.
	/// </summary>
	private static readonly ASLFeaturesEntry[] features_23 =
	[
		new ASLFeaturesEntry ('M', "ICD-GPS-15x"),
		new ASLFeaturesEntry ('D', "Force Dual Com Port"),
		new ASLFeaturesEntry ('O', "Unit is an OEM module"),
		new ASLFeaturesEntry ('R', "Real Time Clock"),
		new ASLFeaturesEntry ('G', "GNSS Rx Simulated Output"),
		new ASLFeaturesEntry ('X', "Extend playback 'On' button delay"),
		new ASLFeaturesEntry ('P', "Forced Power"),
		new ASLFeaturesEntry ('L', "Prevent button baud reset if 'Settings Lock' active"),
		new ASLFeaturesEntry ('A', "Enable AUX Port"),
		new ASLFeaturesEntry ('N', "NOLOG"),
		new ASLFeaturesEntry ('S', "Security and Controlled use"),
		null,
		null,
		null,
		null,
		new ASLFeaturesEntry ('!', "Extended DEBUG")
	];
	/// <summary>
	/// Same contents as features_23.
	/// </summary>
	private static readonly ASLFeaturesEntry[] features_27 =
	[
		new ASLFeaturesEntry ('M', "ICD-GPS-15x"),
		new ASLFeaturesEntry ('D', "Force Dual Com Port"),
		new ASLFeaturesEntry ('O', "Unit is an OEM module"),
		new ASLFeaturesEntry ('R', "Real Time Clock"),
		new ASLFeaturesEntry ('G', "GNSS Rx Simulated Output"),
		new ASLFeaturesEntry ('X', "Extend playback 'On' button delay"),
		new ASLFeaturesEntry ('P', "Forced Power"),
		new ASLFeaturesEntry ('L', "Prevent button baud reset if 'Settings Lock' active"),
		new ASLFeaturesEntry ('A', "Enable AUX Port"),
		new ASLFeaturesEntry ('N', "NOLOG"),
		new ASLFeaturesEntry ('S', "Security and Controlled use"),
		null,
		null,
		null,
		null,
		new ASLFeaturesEntry ('!', "Extended DEBUG")
	];

	/// <summary>
	/// Masks for the mask argument: all 16 bits, or all but bit 15, the '!' debug entry.
	/// </summary>
	public static readonly int FEATURES_MASK_ALL = 0xFFFF;
	public static readonly int FEATURES_MASK_ALL_NODEBUG = 0x7FFF;
}
