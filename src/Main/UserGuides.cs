/*
 * Opens an online user guide in the default browser. With a valid unit, it asks the server for
 * guide links, checks the reply, stores one link per product into static fields, then builds the
 * guide URL for the unit's product ID and launches it. Without a valid unit, it opens the
 * program's own guide instead. The download runs asynchronously, so OpenUserGuide returns at once
 * and reports success or failure only through StatusMessage. SetUserGuides must run before
 * GetUserGuideURL can return anything, because the static guide fields start as null.
 */
using System;
using System.Linq;
using System.Text;

using System.Windows.Forms;
using System.Net.Http;

namespace Main
{
    /// <summary>
    /// This class organises the management of on-line User Guide(s).
    /// </summary>
    class UserGuides
    {
        /// <summary>
        /// Public entry point, meant to be called on the UI thread. It returns as soon as the async
        /// worker reaches its first await, so the caller gets no result and no exception from the
        /// download.
        /// </summary>
        public static void OpenUserGuide(UnitInfo unitInfo, URLStore.URL_ACCESS urlAccess)
        {
            if (unitInfo != null && unitInfo.IsValid())
            {
                AntiTerm.DownloadControl.GetUpgradesGUI().clearUpgradeStatus();
            }
            OpenUserGuide_async(unitInfo, urlAccess);
        }

        /// <summary>
        /// Pulls product ID, serial number, option string and firmware version out of the product
        /// info, then delegates to the overload that builds the URL.
        /// </summary>
        public static string GetUserGuideURL(ASLProductInfo zendadorProductInfo, bool isSingleChannel, URLStore.URL_ACCESS urlAccess)
        {
            int zendadorPID = zendadorProductInfo.GetASLConfig().GetProductID();
            int zendadorSN = zendadorProductInfo.GetASLConfig().GetSerialNumber();
            string zendadorOptions = zendadorProductInfo.GetASLOptions().GetOptions();
            string zendadorVersion = zendadorProductInfo.GetASLVersion().ToString();
            return GetUserGuideURL(zendadorPID, zendadorSN, zendadorVersion, isSingleChannel, zendadorOptions, urlAccess);
        }

        /// <summary>
        /// Picks the stored guide link for the product ID; IDs without a case, and links not yet
        /// stored, give null. A link ending in ".php" becomes a query URL that carries the unit's
        /// details and a check value; any other link is returned unchanged.
        /// </summary>
        public static string GetUserGuideURL(int pid, int sn, string curVer, bool isSingleChannel, string opts, URLStore.URL_ACCESS urlAccess)
        {
            string url = null;
            switch (pid)
            {
                case UnitInfo.ZENDADOR_PID_MARS16:
                    // MARS16 has two guides, and the single-channel flag selects the second one.
                    url = url_guide16;
                    if (isSingleChannel)
                    {
                        url = url_guide16s;
                    }
                    break;
                case UnitInfo.ZENDADOR_PID_MARS17:
                    url = url_guide17;
                    break;
                case UnitInfo.ZENDADOR_PID_MARS22:
                    url = url_guide22;
                    break;
                case UnitInfo.ZENDADOR_PID_MARK23:
                    url = url_guide23;
                    break;
                case UnitInfo.ZENDADOR_PID_MARK27:
                    url = url_guide27;
                    break;
            }

            // A null result makes the caller report that no online guide is available.
            if (url != null && url.Length < 28)
            {   // Downloaded URL is not useful
                url = null;
            }

            if (url != null && url.EndsWith(".php"))
            {   // A page to access online web data
                int db = 1;
                int single = isSingleChannel ? 1 : 0;
                // DB is 1 only for UPGRADE access and 0 for every other access mode.
                if (urlAccess != URLStore.URL_ACCESS.UPGRADE)
                {
                    db = 0;
                }
                // The program version is passed through ASLVersion so that ATPVER and the check
                // value both use the same normalised string.
                string atpVer = new CalroLor.ASLVersion(AntiTerm.PROGRAM_VERSION).ToString();
                // The check value covers every query field except DB and ACC, so the page receives
                // the same inputs it can hash again.
                uint vc = GetVC(pid, sn, single, opts, curVer, atpVer);

                StringBuilder builder = new StringBuilder();
                builder.Append(url);
                builder.Append("?PID="    + pid.ToString());
                builder.Append("&SN="     + sn.ToString());
                builder.Append("&CURVER=" + curVer);
                builder.Append("&SINGLE=" + single.ToString());
                builder.Append("&OPTS="   + opts);
                builder.Append("&DB="     + db.ToString());
                builder.Append("&ATPVER=" + atpVer);
                // ACC carries the numeric value of the access enum, not its name.
                builder.Append("&ACC="    + ((int)urlAccess).ToString());
                // Uppercase hex with no leading zeros; for example, 4180 is sent as "1054".
                builder.Append("&VC="     + string.Format("{0:X}", vc));
                url = builder.ToString();
            }
            return url;
        }

        public static void Clear()
        {
            userGuideWarning = null;
        }

        public static string GetWarning()
        {
            return userGuideWarning;
        }

        /// <summary>
        /// Every key is looked up afresh, so a key missing from the reply sets that guide or the
        /// warning back to null rather than keeping an earlier value.
        /// </summary>
        public static void SetUserGuides(string webData)
        {
            Set_16(getHTMLArg("UserGuide_16:", webData));
            Set_16s(getHTMLArg("UserGuide_16s:", webData));
            Set_17(getHTMLArg("UserGuide_17:", webData));
            Set_22(getHTMLArg("UserGuide_22:", webData));
            Set_23(getHTMLArg("UserGuide_23:", webData));
            Set_27(getHTMLArg("UserGuide_27:", webData));
            Set_Warning(getHTMLArg("Warning:", webData));
        }

        /// <summary>
        /// Returns the text after the first occurrence of id, cut at the first CR, LF, '&lt;' or
        /// NUL and trimmed, or null if id is absent. For example, "Msg: OK\r\n" with id "Msg:"
        /// gives "OK". The trailing colon in each id keeps "UserGuide_16:" from matching inside
        /// "UserGuide_16s:".
        /// </summary>
        public static string getHTMLArg(string id, string htmlData)
        {
            string result = null;
            int idx = htmlData.IndexOf(id);
            if (idx >= 0)
            {
                idx += id.Length;
                result = htmlData.Substring(idx);
                idx = result.IndexOfAny(new char[] { '\r', '\n', '<', (char)0 });
                if (idx >= 0)
                {
                    result = result.Substring(0, idx);
                }
                result = result.Trim();
            }
            return result;
        }

        public static void Set_16(string url)
        {
            url_guide16 = url;
        }

        public static void Set_16s(string url)
        {
            url_guide16s = url;
        }

        public static void Set_17(string url)
        {
            url_guide17 = url;
        }

        public static void Set_22(string url)
        {
            url_guide22 = url;
        }

        public static void Set_23(string url)
        {
            url_guide23 = url;
        }

        public static void Set_27(string url)
        {
            url_guide27 = url;
        }

        public static void Set_Warning(string str)
        {
            userGuideWarning = str;
        }

        /// <summary>
        /// Returns null when the reply is usable, meaning the first Msg: line reads exactly "OK".
        /// Otherwise it returns the text to show as an error.
        /// </summary>
        public static string checkWebDataError(string webData)
        {
            string  res = null;
            if (webData == null || webData.Length == 0)
            {
                res = "Blank response from server";
            }
            else
            {
                string htmlMsg = getHTMLArg("Msg:", webData);
                if (htmlMsg == null)
                {   // A message must be available
                    res = "No message in server response";
                }
                else if (!htmlMsg.Equals("OK"))
                {   // Message from the server
                    res = htmlMsg;
                }
            }
            return res;
        }

        /// <summary>
        /// The worker behind OpenUserGuide. Every outcome is reported through StatusMessage rather
        /// than returned.
        /// </summary>
        private static async void OpenUserGuide_async(UnitInfo unitInfo, URLStore.URL_ACCESS urlAccess)
        {
            if (unitInfo != null && unitInfo.IsValid())
            {
                StatusMessage.Set("Opening online product user guide(s)", StatusLine.StatusMsgType.ACTION);

                // Default single-channel then may change during URL gen later
                bool isSingleChannel = false;
                // Only MARS16 units with major version below 4 start as single-channel.
                // genUpgradeURL receives the flag by ref and may change it before it is used for
                // the guide choice.
                if (unitInfo.GetProductID() == UnitInfo.ZENDADOR_PID_MARS16)
                {
                    if (unitInfo.GetASLVersion().GetMajor() < 4 )
                    {
                        isSingleChannel = true;
                    }
                }

                string url = URLStore.genUpgradeURL(unitInfo, ref isSingleChannel, true, urlAccess);

                string webData = null;
                try
                {
                    // Uses the shared static client. Network failures and timeouts are caught
                    // below; other exception types are not caught here.
                    webData = await httpClient.GetStringAsync(url);
                }
                catch (Exception excep) when (excep is HttpRequestException || excep is OperationCanceledException)
                {
                    string msg = "Check internet: " + excep.Message;
                    // The inner exception usually carries the more specific network reason, so it
                    // replaces the outer message when present.
                    if (excep.InnerException != null)
                    {
                        msg = "Check internet: " + excep.InnerException.Message;
                    }
                    StatusMessage.Set(msg, StatusLine.StatusMsgType.ERROR);
                    return;
                }

                string error = checkWebDataError(webData);
                if (error != null)
                {
                    StatusMessage.Set(error, StatusLine.StatusMsgType.ERROR);
                    return;
                }

                AntiTerm.DownloadControl.GetUpgradesGUI().GetUpgradeData().Set(unitInfo, null, true);
                // Guide links are stored only after the reply passes checkWebDataError, so an
                // error reply leaves the previous links in place.
                SetUserGuides(webData);

                string guide = GetUserGuideURL(unitInfo, isSingleChannel, urlAccess);
                Uri guideUri;
                // Only absolute http or https URLs are handed to Process.Start, so a reply cannot
                // make the shell open a local file or another scheme.
                if (guide != null
                    && Uri.TryCreate(guide, UriKind.Absolute, out guideUri)
                    && (guideUri.Scheme == Uri.UriSchemeHttp || guideUri.Scheme == Uri.UriSchemeHttps))
                {
                    try
                    {
                        System.Diagnostics.Process.Start(guide);
                    }
                    catch (Exception e)
                    {
                        StatusMessage.Set(e.Message, StatusLine.StatusMsgType.ERROR);
                    }
                }
                else
                {
                    StatusMessage.Set("Error: No online user guides available", StatusLine.StatusMsgType.ERROR);
                }
            }
            else
            {
                try
                {
                    StatusMessage.Set("Opening " + AntiTerm.PROGRAM_NAME + " product user guide(s)", StatusLine.StatusMsgType.ACTION);
                    string url = URLStore.GetUserGuideURL();
                    // Keeps only the part of the version string before the first space, e.g. "2.1
                    // beta" becomes "2.1".
                    string atpVer = AntiTerm.PROGRAM_VERSION.Trim();
                    int x = atpVer.IndexOf(' ');
                    if (x > 0)
                    {
                        atpVer = atpVer.Substring(0, x);
                    }
                    URLGenVC vc = new URLGenVC();
                    vc.add("ver", atpVer);
                    System.Diagnostics.Process.Start(url + vc.getURL());
                }
                catch (Exception e)
                {
                    StatusMessage.Set(e.Message, StatusLine.StatusMsgType.ERROR);
                }
            }
        }

        /// <summary>
        /// Sums the product ID times the serial, weighted terms for product ID and single flag, and
        /// 55 times each character code of the options, current version and program version. For
        /// example, pid 2, sn 10, single 0 gives 20 + 1274 + 2886 = 4180 before any characters;
        /// each '1' then adds 49 × 55 = 2695. The uint cast lets large sums wrap.
        /// </summary>
        private static uint GetVC(int pid, int sn, int single, string opts, string curVer, string atpVer)
        {
            UInt32[] sbts = { 0x00000000, 0x00000000, 0x00000000, 0x00000000, 0x00000000, 0x00000000, 0x00000000, 0x00000000 };
            UInt32 vc = (UInt32)(pid * sn + (pid + 96) * 13 + (single + 37) * 78);
            foreach (char ch in opts)
            {
                vc += (UInt32)(ch * 55);
            }
            foreach (char ch in curVer)
            {
                vc += (UInt32)(ch * 55);
            }
            foreach (char ch in atpVer)
            {
                vc += (UInt32)(ch * 55);
            }
            vc += sbts[vc & 7];
            vc += sbts[vc & 7];
            vc += sbts[vc & 7];
            return vc;
        }

        /// <summary>
        /// One client is shared by every request for the life of the program.
        /// </summary>
        private static System.Net.Http.HttpClient httpClient = new System.Net.Http.HttpClient();

        /// <summary>
        /// Guide links filled by SetUserGuides from the server reply and read by GetUserGuideURL;
        /// null until a reply has been parsed or when the reply lacks the key.
        /// </summary>
        private static string url_guide16 = null;
        private static string url_guide16s = null;
        private static string url_guide17 = null;
        private static string url_guide22 = null;
        private static string url_guide23 = null;
        private static string url_guide27 = null;
        private static string userGuideWarning = null;
    }
}
