/*
 * Holds the table of upgrade server hosts and builds the upgrade request URL for a connected unit,
 * including a check value computed over the same fields. urlIndex picks the active table row, and
 * every getter reads that row. CycleHostURL advances the row with wraparound and refreshes the
 * About label. genUpgradeURL reads the product ID, serial string, versions and options from
 * UnitInfo and derives 0/1 flags. It passes them to GetVC before appending them all as query
 * parameters.
 */
using System;
using System.Text;
using System.Windows.Forms;

using CalroLor;

namespace Main {
    class URLStore {
        /// <summary>
        /// Each row is a host and a path suffix. GetUserGuideURL inserts the suffix between the
        /// host and the document path, while the upgrade request uses only the host.
        /// </summary>
        private static readonly string[,] urlTable = {
                                            {"http://www.datarecorder.example",   ""},
                                            {"http://test.datarecorder.example",  ""},
                                            {"http://192.168.178.5",       "/vendor"},
                                            {"http://192.168.178.61",      "/vendor"},
                                            {"http://203.0.113.20",        "/vendor"},
                                        };
        private static int urlIndex = 0;

        public static string GetUpgradesHostURL() {
            return urlTable[urlIndex,0];
        }
        public static string GetUserGuideURL() {
            return urlTable[urlIndex,0] + urlTable[urlIndex,1] + "/doc/AntiTermPro/";
        }

        public static string GetAnticycloneURL() {
            return ANTICYCLONE_URL;
        }

        public static string genUpgradeURL(UnitInfo unitInfo, ref bool isSingle, bool isVerOnly, URL_ACCESS urlAccess) {

        	int pid = unitInfo.GetASLConfig().GetProductID();
        	// Only product ID 16 may request a single-unit upgrade; isSingle is passed by ref, so
        	// the caller also sees it cleared for other products.
        	if (pid != 16) {
        		isSingle = false;
        	}
        	string snString   = unitInfo.GetMultiUnitSNString(); 
        	string curVer     = unitInfo.GetASLVersion().ToString();
        	string ZENDADOROptions = unitInfo.GetASLOptions().GetOptions();

        	// targetVer is sent empty but still goes through GetVC, so the parameter and the check
        	// value must use the same string.
        	string targetVer  = "";

        	int useDB   = (urlAccess == URL_ACCESS.UPGRADE) ? 1 : 0;
        	int VEROnly = (isVerOnly == true)  ? 1 : 0;
        	int Single  = (isSingle  == true)  ? 1 : 0;

        	string ATP_curVer = (new ASLVersion(AntiTerm.PROGRAM_VERSION)).ToString();
        	// GetVC must receive exactly the flag and version values appended below, or the VC
        	// parameter no longer matches the fields sent with it.
        	uint vc = GetVC(pid, snString, curVer, Single, VEROnly, targetVer, ATP_curVer);

        	StringBuilder url = new StringBuilder();
        	url.Append(GetUpgradesHostURL());
        	url.Append("/aslupgrade-request.php");
        	url.Append("?V=1");
        	url.Append("&PID="        + pid.ToString());
        	url.Append("&SN="         + snString);
        	url.Append("&CURVER="     + curVer);
        	url.Append("&TARGETVER="  + targetVer);
        	url.Append("&ATPVER="     + ATP_curVer);
        	url.Append("&SINGLE="     + Single.ToString());
        	url.Append("&VERONLY="    + VEROnly.ToString());
        	// ACC carries the enum's ordinal: 0 for UPGRADE, 1 for USER_GUIDE.
        	url.Append("&ACC="        + ((int)urlAccess).ToString());
        	url.Append("&OPTS="       + ZENDADOROptions);
        	url.Append("&DB="         + useDB.ToString());
        	// VC is written as uppercase hex without leading zeros.
        	url.Append("&VC="         + string.Format("{0:X}", vc));
        	return url.ToString();
        }
        public static void CycleHostURL() {
            bumpURLIndex();
            UpdateURLText();
        }
        public static string GetAboutServerText() {
            return "[Upgrade server: " + GetUpgradesHostURL() + "]"; 
        }
        public static void bumpURLIndex() {
            int ix = urlIndex + 1;
            // Wraps to row 0 after the last row: with five rows, index 4 moves to 0.
            if (ix == urlTable.GetLength(0)) {
                ix = 0;
            }
            urlIndex = ix;
        }
        public static void UpdateURLText() {
            GUISupport.safeSetLabelText(AntiTerm.MainForm.label_aboutServer, URLStore.GetAboutServerText());;
            // The server label is drawn red in engineering mode and dark gray otherwise.
            System.Drawing.Color useColor = System.Drawing.Color.DarkGray;
            if (EngineeringMode.IsEngineeringMode()) {
                useColor = System.Drawing.Color.Red;
            }
            GUISupport.safeSetLabelColor(AntiTerm.MainForm, AntiTerm.MainForm.label_aboutServer, useColor);
        }        

        private static readonly string ANTICYCLONE_URL = "http://www.vendor.example";

        public enum URL_ACCESS { UPGRADE, USER_GUIDE };

        private static uint GetVC(int pid, string snString, string curVer, int single, int verOnly, string targetVer, string atpVer) {

            uint[] vcodes = { 0x00000000, 0x00000000, 0x00000000, 0x00000000,
                              0x00000000, 0x00000000, 0x00000000, 0x00000000 };

            // Parses only the leading decimal digits of the serial string: "123A" gives 123, and
            // an empty string or one starting with a non-digit gives 0.
            int sn = 0;
            foreach (char digit in snString) {
                if ((digit < '0') || (digit > '9')) { break; }
                sn = (sn * 10) + (digit - '0');
            }

        	// Example: pid 16, sn 5, verOnly 0, single 1 gives 80 + 96*13 + 38*78 = 80 + 1248 +
        	// 2964 = 4292 before the character terms. In C#'s default unchecked context, large
        	// products wrap rather than throw.
        	uint sum = (uint)((pid * sn) + ((verOnly + 96) * 13) + ((single + 37) * 78));
        	foreach (char ch in curVer) {
        	    sum += (uint)((ch * 55));
        	}
        	foreach (char ch in targetVer) {
        	    sum += (uint)((ch * 55));
        	}
        	foreach (char ch in atpVer) {
        	    sum += (uint)((ch * 55));
        	}
        	// Three lookups, each indexed by the low three bits of the running sum, so each step
        	// depends on the result of the one before.
        	sum += vcodes[sum & 7];
        	sum += vcodes[sum & 7];
        	sum += vcodes[sum & 7];
        	return sum;
        }
    };
};
