/*
 * Maps each Err code to a fixed message in strTable, indexed by the enum's numeric value, so a new
 * code needs its string at the same position.
 */
namespace Main;



internal class ASLErr {
	public enum Err {
		OK = 0,
		BUSY,
		NO_MEDIA,
		DRIVE_C,
		INVALID_FILE_NAME,
		MEDIA_OPENREAD,
		MEDIA_OPENREADWRITE,
		MEDIA_OPENDRIVE,
		MEDIA_CLOSE,
		MEDIA_WRITEPROTECT,
		MEDIA_READ,
		MEDIA_WRITE,
		MEDIA_SEEK,
		MEDIA_FORMAT,
		MEDIA_DRIVE_NOT_READY,
		MEDIA_NOT_DRIVE,
		MEDIA_NOT_FOUND,
		MEDIA_SHARING,
		MEDIA_ACCESS_DENIED,
		MAX_ERRORS
	}

	private static readonly string[] strTable = {
		"OK",
		"Busy",
		"No media present",
		"Cannot acccess system drive as media source",
		"Invalid file name",
		"Cannot open media for read",
		"Cannot open media for write",
		"Cannot open drive",
		"Error closing file",
		"Media is write protected (Locked)",
		"Media read error",
		"Media write error",
		"Media seek error",
		"Media format not supported",
		"The device is not ready.",
		"File name does not specifiy a disk drive",
		"Media not found",
		"Media is in use by another process",
		"Media access denied",
		null
	};

	public static string GetString (Err err) {
		int ei = (int)err;

		// Out-of-range values give "???"; MAX_ERRORS itself passes this check and returns the
		// table's final null entry.
		if ((ei < 0) || (ei > (int)Err.MAX_ERRORS)) {
			return "???";
		}

		return strTable[ei];
	}
};
