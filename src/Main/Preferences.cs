/*
 * Holds the program's settings in two instances of this class. loadPrefs is a snapshot filled from
 * Properties.Settings.Default by Init. currentPrefs is the live copy that the rest of the program
 * reads and edits through the static accessors. Init must run first, because until then
 * currentPrefs holds only constructor defaults. SetRestore rebuilds the live copy from the
 * snapshot and SetDefaults rebuilds it from the constructor, and both then push the terminal, port
 * and downloads settings into the running components. The Save methods copy field groups from
 * currentPrefs back into the settings store, either one group at a time or batched by SaveAll and
 * SaveUsingMask.
 */
using System;
using System.IO.Ports;

namespace Main
{
    class Preferences
    {
        /// <summary>
        /// Bit flags for SaveUsingMask, each selecting one Save group; they combine with OR, so
        /// MASK_TERM | MASK_MACROS is 2 | 8 = 10 and saves the terminal and macro groups.
        /// </summary>
        public const int MASK_COMPORT	= 1;
        public const int MASK_TERM		= 2;
        public const int MASK_TERMSEND	= 4;
        public const int MASK_MACROS	= 8;
        public const int MASK_VIS_GPS	= 16;
        public const int MASK_LOGGING	= 32;
        public const int MASK_DOWNLOADS	= 64;
        /// <summary>
        /// SaveUsingMask compares this by exact equality, so only the value 0xFFFF takes the
        /// SaveAll path; other masks with all seven group bits set reach the same groups through
        /// the per-bit checks.
        /// </summary>
        public const int MASK_ALL		= 0xFFFF;

        /// <summary>
        /// Init, SetDefaults and SetRestore replace this live instance as a whole, so a
        /// TermSettings or MacroDef reference obtained earlier still points at the old object
        /// afterwards.
        /// </summary>
        static private Preferences currentPrefs = new Preferences();
        /// <summary>
        /// Only Init writes this snapshot's fields, and SetRestore clones it; the Save methods
        /// never touch it, so a restore returns to the values read at Init.
        /// </summary>
        static private Preferences loadPrefs    = new Preferences();

        /// <summary>
        /// Twelve macro slots, one per function key, each created here so that Init and the copy
        /// constructor can assign Text without a null check.
        /// </summary>
        private MacroDef Macro_F1 = new MacroDef();
        private MacroDef Macro_F2 = new MacroDef();
        private MacroDef Macro_F3 = new MacroDef();
        private MacroDef Macro_F4 = new MacroDef();
        private MacroDef Macro_F5 = new MacroDef();
        private MacroDef Macro_F6 = new MacroDef();
        private MacroDef Macro_F7 = new MacroDef();
        private MacroDef Macro_F8 = new MacroDef();
        private MacroDef Macro_F9 = new MacroDef();
        private MacroDef Macro_F10 = new MacroDef();
        private MacroDef Macro_F11 = new MacroDef();
        private MacroDef Macro_F12 = new MacroDef();
        private TermSettings TermSettings;
        private string FileName_SendFile;
        private string FileName_PrefsFile;
        private NavSat.NavSatTypes navRxType;
        private string LoggingName;
        private bool Downloads_XModem_Strip;
        private bool Downloads_XModem_Erase;
        private string Downloads_XModem_FileName;
        private bool Downloads_ASLMTx2_MaxSpeed;
        private bool Downloads_ASLMTx2_Erase;
        private string Downloads_ASLMTx2_FileName;

        /// <summary>
        /// Constructor defaults are used for both static instances at startup and by SetDefaults;
        /// both file name fields start at the user's Personal folder path.
        /// </summary>
        public Preferences()
        {
            TermSettings = new TermSettings();
            FileName_SendFile = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            FileName_PrefsFile = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            navRxType = NavSat.NavSatTypes.GPS_NMEA;
            LoggingName = "";
            Downloads_XModem_Strip = true;
            Downloads_XModem_Erase = false;
            Downloads_XModem_FileName = "";
            Downloads_ASLMTx2_MaxSpeed = false;
            Downloads_ASLMTx2_Erase = false;
            Downloads_ASLMTx2_FileName = "";
        }

        /// <summary>
        /// Builds an independent copy: TermSettings goes through its own copy constructor and the
        /// macro texts go into this instance's own MacroDef objects, so later edits to the copy
        /// leave the source's objects unchanged.
        /// </summary>
        public Preferences(Preferences prefs)
        {
            this.TermSettings = new TermSettings(prefs.TermSettings);
            // Passing through getMyDocumentsFileName turns a null or empty stored name into the
            // Personal folder path; for example, a source FileName_SendFile of "" becomes that
            // folder.
            this.FileName_SendFile = getMyDocumentsFileName(prefs.FileName_SendFile);
            this.FileName_PrefsFile = getMyDocumentsFileName(prefs.FileName_PrefsFile);
            this.navRxType = prefs.navRxType;

            // Only Text is copied, because the MacroDef objects created by the field initializers
            // must stay separate from the source's.
            this.Macro_F1.Text = prefs.Macro_F1.Text;
            this.Macro_F2.Text = prefs.Macro_F2.Text;
            this.Macro_F3.Text = prefs.Macro_F3.Text;
            this.Macro_F4.Text = prefs.Macro_F4.Text;
            this.Macro_F5.Text = prefs.Macro_F5.Text;
            this.Macro_F6.Text = prefs.Macro_F6.Text;
            this.Macro_F7.Text = prefs.Macro_F7.Text;
            this.Macro_F8.Text = prefs.Macro_F8.Text;
            this.Macro_F9.Text = prefs.Macro_F9.Text;
            this.Macro_F10.Text = prefs.Macro_F10.Text;
            this.Macro_F11.Text = prefs.Macro_F11.Text;
            this.Macro_F12.Text = prefs.Macro_F12.Text;

            this.LoggingName = prefs.LoggingName;

            this.Downloads_XModem_Strip = prefs.Downloads_XModem_Strip;
            this.Downloads_XModem_Erase = prefs.Downloads_XModem_Erase;
            this.Downloads_XModem_FileName = prefs.Downloads_XModem_FileName;
            this.Downloads_ASLMTx2_MaxSpeed = prefs.Downloads_ASLMTx2_MaxSpeed;
            this.Downloads_ASLMTx2_Erase = prefs.Downloads_ASLMTx2_Erase;
            this.Downloads_ASLMTx2_FileName = prefs.Downloads_ASLMTx2_FileName;
        }

        /// <summary>
        /// Returns the live instance itself, so changes made through it show up in every accessor
        /// until the next replacement.
        /// </summary>
        public static Preferences Current()
        {
            return currentPrefs;
        }

        /// <summary>
        /// Copies every stored setting into loadPrefs and then clones it into currentPrefs; each
        /// TermSettings setter receives the stored value as read and does its own conversion.
        /// </summary>
        public static void Init()
        {
            // Parity and stop bits are read back in the string forms that SaveCom writes through
            // GetParityAsString and GetStopBitsAsString.
            loadPrefs.TermSettings.SetPortName(Properties.Settings.Default.COM_ComPort);
            loadPrefs.TermSettings.SetBaudRate(Properties.Settings.Default.COM_Baud);
            loadPrefs.TermSettings.SetParity(Properties.Settings.Default.COM_Parity);
            loadPrefs.TermSettings.SetDataBits(Properties.Settings.Default.COM_DataBits);
            loadPrefs.TermSettings.SetStopBits(Properties.Settings.Default.COM_StopBits);

            loadPrefs.TermSettings.SetTermTabSize(Properties.Settings.Default.TERM_TabSize);
            loadPrefs.TermSettings.SetTermEnterMode(Properties.Settings.Default.TERM_EnterMode);
            loadPrefs.TermSettings.SetTermFontSize(Properties.Settings.Default.TERM_FontSize);
            loadPrefs.TermSettings.SetTermDisplayCR(Properties.Settings.Default.TERM_DisplayCR);

            loadPrefs.FileName_SendFile = Properties.Settings.Default.FILENAME_SendFile;
            loadPrefs.FileName_PrefsFile = Properties.Settings.Default.FILENAME_Prefs;

            // The receiver type is stored by name; NavSat.RxTypeFromName here and
            // NavSat.RxTypeToString in SaveVISNav must map the same names, or a saved type will
            // not read back.
            loadPrefs.navRxType = NavSat.RxTypeFromName(Properties.Settings.Default.VISNAV_RxType);

            loadPrefs.Macro_F1.Text = Properties.Settings.Default.MACRO_F1;
            loadPrefs.Macro_F2.Text = Properties.Settings.Default.MACRO_F2;
            loadPrefs.Macro_F3.Text = Properties.Settings.Default.MACRO_F3;
            loadPrefs.Macro_F4.Text = Properties.Settings.Default.MACRO_F4;
            loadPrefs.Macro_F5.Text = Properties.Settings.Default.MACRO_F5;
            loadPrefs.Macro_F6.Text = Properties.Settings.Default.MACRO_F6;
            loadPrefs.Macro_F7.Text = Properties.Settings.Default.MACRO_F7;
            loadPrefs.Macro_F8.Text = Properties.Settings.Default.MACRO_F8;
            loadPrefs.Macro_F9.Text = Properties.Settings.Default.MACRO_F9;
            loadPrefs.Macro_F10.Text = Properties.Settings.Default.MACRO_F10;
            loadPrefs.Macro_F11.Text = Properties.Settings.Default.MACRO_F11;
            loadPrefs.Macro_F12.Text = Properties.Settings.Default.MACRO_F12;

            loadPrefs.LoggingName = Properties.Settings.Default.LOGGING_Name;

            loadPrefs.Downloads_XModem_Strip = Properties.Settings.Default.DOWNLOADS_XModem_Strip;
            loadPrefs.Downloads_XModem_Erase = Properties.Settings.Default.DOWNLOADS_XModem_Erase;
            loadPrefs.Downloads_XModem_FileName = Properties.Settings.Default.DOWNLOADS_XModem_FileName;
            loadPrefs.Downloads_ASLMTx2_MaxSpeed = Properties.Settings.Default.DOWNLOADS_ASLMTx2_MaxSpeed;
            loadPrefs.Downloads_ASLMTx2_Erase = Properties.Settings.Default.DOWNLOADS_ASLMTx2_Erase;
            loadPrefs.Downloads_ASLMTx2_FileName = Properties.Settings.Default.DOWNLOADS_ASLMTx2_FileName;

            // Cloning rather than assigning keeps loadPrefs unaffected by later edits to the live
            // copy, which SetRestore depends on.
            currentPrefs = new Preferences(loadPrefs);
        }

        /// <summary>
        /// Replaces the live settings with constructor defaults and applies them to the running
        /// components; nothing is written to the settings store until a Save method runs.
        /// </summary>
        public static void SetDefaults()
        {
            currentPrefs = new Preferences();

            TermSettings termSettings = currentPrefs.TermSettings;

            // The terminal settings are activated before the font size is applied with update set
            // to true, which refreshes the terminal panel; EditSettings is then cleared and the
            // port is reconnected with the new settings and the value 50.
            termSettings.SetActive();
            SetTermFontSize(termSettings.GetTermFontSize(), true);
            TermSettings.EditSettings = null;
            AntiTerm.ComPort.ConnectTerminal(termSettings, 50);
            // DownloadControl may be null; the null-conditional then yields null and newPrefs is
            // skipped.
            DownloadsGUI t = AntiTerm.DownloadControl?.GetdownloadsGUI();
            if (t != null)
                t.newPrefs();
        }

        /// <summary>
        /// Same sequence as SetDefaults, but the live copy is rebuilt from the loadPrefs snapshot,
        /// which discards every change made since Init.
        /// </summary>
        public static void SetRestore()
        {
            currentPrefs = new Preferences(loadPrefs);

            TermSettings termSettings = currentPrefs.TermSettings;

            termSettings.SetActive();
            SetTermFontSize(termSettings.GetTermFontSize(), true);
            TermSettings.EditSettings = null;
            AntiTerm.ComPort.ConnectTerminal(termSettings, 50);
            DownloadsGUI t = AntiTerm.DownloadControl?.GetdownloadsGUI();
            if (t != null)
                t.newPrefs();
        }

        /// <summary>
        /// Each Save method only assigns properties when save is false, so a batch caller can make
        /// a single Save call at the end.
        /// </summary>
        public static void SaveCom(bool save)
        {
            TermSettings termSettings = currentPrefs.TermSettings;

            Properties.Settings.Default.COM_ComPort = termSettings.GetPortName();
            Properties.Settings.Default.COM_Baud = termSettings.GetBaudRate();
            Properties.Settings.Default.COM_Parity = termSettings.GetParityAsString();
            Properties.Settings.Default.COM_DataBits = termSettings.GetDataBits();
            Properties.Settings.Default.COM_StopBits = termSettings.GetStopBitsAsString();

            if (save)
                Properties.Settings.Default.Save();
        }

        public static void SaveTerm(bool save)
        {
            TermSettings termSettings = currentPrefs.TermSettings;

            Properties.Settings.Default.TERM_TabSize = termSettings.GetTermTabSize();
            Properties.Settings.Default.TERM_EnterMode = termSettings.GetTermEnterModeAsString();
            Properties.Settings.Default.TERM_FontSize = termSettings.GetTermFontSize();
            Properties.Settings.Default.TERM_DisplayCR = termSettings.GetTermDisplayCRAsString();

            if (save)
                Properties.Settings.Default.Save();
        }

        public static void SaveFile(bool save)
        {
            Properties.Settings.Default.FILENAME_SendFile = currentPrefs.FileName_SendFile;
            Properties.Settings.Default.FILENAME_Prefs = currentPrefs.FileName_PrefsFile;

            if (save)
                Properties.Settings.Default.Save();
        }

        public static void SaveVISNav(bool save)
        {
            Properties.Settings.Default.VISNAV_RxType = NavSat.RxTypeToString(currentPrefs.navRxType);

            if (save)
                Properties.Settings.Default.Save();
        }

        public static void SaveMacros(bool save)
        {
            Properties.Settings.Default.MACRO_F1 = currentPrefs.Macro_F1.Text;
            Properties.Settings.Default.MACRO_F2 = currentPrefs.Macro_F2.Text;
            Properties.Settings.Default.MACRO_F3 = currentPrefs.Macro_F3.Text;
            Properties.Settings.Default.MACRO_F4 = currentPrefs.Macro_F4.Text;
            Properties.Settings.Default.MACRO_F5 = currentPrefs.Macro_F5.Text;
            Properties.Settings.Default.MACRO_F6 = currentPrefs.Macro_F6.Text;
            Properties.Settings.Default.MACRO_F7 = currentPrefs.Macro_F7.Text;
            Properties.Settings.Default.MACRO_F8 = currentPrefs.Macro_F8.Text;
            Properties.Settings.Default.MACRO_F9 = currentPrefs.Macro_F9.Text;
            Properties.Settings.Default.MACRO_F10 = currentPrefs.Macro_F10.Text;
            Properties.Settings.Default.MACRO_F11 = currentPrefs.Macro_F11.Text;
            Properties.Settings.Default.MACRO_F12 = currentPrefs.Macro_F12.Text;

            if (save)
                Properties.Settings.Default.Save();
        }

        public static void SaveLogging(bool save)
        {
            Properties.Settings.Default.LOGGING_Name = currentPrefs.LoggingName;

            if (save)
                Properties.Settings.Default.Save();
        }

        public static void SaveDownloads(bool save)
        {
            Properties.Settings.Default.DOWNLOADS_XModem_Strip = currentPrefs.Downloads_XModem_Strip;
            Properties.Settings.Default.DOWNLOADS_XModem_Erase = currentPrefs.Downloads_XModem_Erase;
            Properties.Settings.Default.DOWNLOADS_XModem_FileName = currentPrefs.Downloads_XModem_FileName;
            Properties.Settings.Default.DOWNLOADS_ASLMTx2_MaxSpeed = currentPrefs.Downloads_ASLMTx2_MaxSpeed;
            Properties.Settings.Default.DOWNLOADS_ASLMTx2_Erase = currentPrefs.Downloads_ASLMTx2_Erase;
            Properties.Settings.Default.DOWNLOADS_ASLMTx2_FileName = currentPrefs.Downloads_ASLMTx2_FileName;

            if (save)
                Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Fills all seven groups with save set to false, then writes the store once.
        /// </summary>
        public static void SaveAll()
        {
            SaveCom(false);
            SaveTerm(false);
            SaveFile(false);
            SaveMacros(false);
            SaveVISNav(false);
            SaveLogging(false);
            SaveDownloads(false);

            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// For example, mask 3 runs SaveCom and SaveTerm followed by one Save; mask 0 does nothing,
        /// not even Save; bits outside the seven defined flags are ignored.
        /// </summary>
        public static void SaveUsingMask(int mask)
        {
            if (mask == MASK_ALL)
                SaveAll();       // save all
            else if (mask != 0)
            {
                if ((mask & MASK_COMPORT) != 0)
                    SaveCom(false);
                if ((mask & MASK_TERM) != 0)
                    SaveTerm(false);
                if ((mask & MASK_TERMSEND) != 0)
                    SaveFile(false);
                if ((mask & MASK_MACROS) != 0)
                    SaveMacros(false);
                if ((mask & MASK_VIS_GPS) != 0)
                    SaveVISNav(false);
                if ((mask & MASK_LOGGING) != 0)
                    SaveLogging(false);
                if ((mask & MASK_DOWNLOADS) != 0)
                    SaveDownloads(false);

                Properties.Settings.Default.Save();
            }
        }

        /// <summary>
        /// Returns the live object, so edits through it change currentPrefs directly.
        /// </summary>
        public static TermSettings GetTermSettings()
        {
            return currentPrefs.TermSettings;
        }

        public static TermSettings.TermEnter GetTermEnterMode()
        {
            return Preferences.currentPrefs.TermSettings.GetTermEnterMode();
        }

        public static double GetTermFontSize()
        {
            return currentPrefs.TermSettings.GetTermFontSize();
        }

        /// <summary>
        /// With update set to true, the panel receives the value read back through GetTermFontSize
        /// rather than the argument, so it shows whatever TermSettings kept after its setter ran.
        /// </summary>
        public static void SetTermFontSize(double newFontSize, bool update)
        {
            currentPrefs.TermSettings.SetTermFontSize(newFontSize);

            if (update)
            {
                if (AntiTerm.TermPanel != null)
                    AntiTerm.TermPanel.SetFontSize(Preferences.GetTermFontSize(), true);
            }
        }

        public static int GetTermTabSize()
        {
            return Preferences.currentPrefs.TermSettings.GetTermTabSize();
        }

        public static TermSettings.TermDisplayCR GetTermDisplayCR()
        {
            return Preferences.currentPrefs.TermSettings.GetTermDisplayCR();
        }

        public static string GetSendFileName()
        {
            return currentPrefs.FileName_SendFile;
        }

        /// <summary>
        /// A null or empty name is replaced with the Personal folder path before it is stored.
        /// </summary>
        public static void SetSendFileName(string fname)
        {
            currentPrefs.FileName_SendFile = getMyDocumentsFileName(fname);
        }

        public static string GetPrefsFileName()
        {
            return currentPrefs.FileName_PrefsFile;
        }

        public static void SetPrefsFileName(string fname)
        {
            currentPrefs.FileName_PrefsFile = getMyDocumentsFileName(fname);
        }

        /// <summary>
        /// With update set to true, the new type is pushed to NavRx only when NavRx is not null;
        /// otherwise only the preference changes.
        /// </summary>
        public static void SetNavRxType(NavSat.NavSatTypes rxType, bool update)
        {
            currentPrefs.navRxType = rxType;

            if (update)
            {
                if (AntiTerm.NavRx != null)
                    AntiTerm.NavRx.SetRxType(rxType);
            }
        }

        public static NavSat.NavSatTypes GetNavRxType()
        {
            return currentPrefs.navRxType;
        }

        /// <summary>
        /// Returns the live MacroDef, so assigning its Text edits currentPrefs; any key other than
        /// F1 to F12 yields null, which callers must check.
        /// </summary>
        public static MacroDef GetMacroDefinition(Macros.FunctionKeys fKey)
        {
            if (fKey == Macros.FunctionKeys.F1)
                return currentPrefs.Macro_F1;
            else if (fKey == Macros.FunctionKeys.F2)
                return currentPrefs.Macro_F2;
            else if (fKey == Macros.FunctionKeys.F3)
                return currentPrefs.Macro_F3;
            else if (fKey == Macros.FunctionKeys.F4)
                return currentPrefs.Macro_F4;
            else if (fKey == Macros.FunctionKeys.F5)
                return currentPrefs.Macro_F5;
            else if (fKey == Macros.FunctionKeys.F6)
                return currentPrefs.Macro_F6;
            else if (fKey == Macros.FunctionKeys.F7)
                return currentPrefs.Macro_F7;
            else if (fKey == Macros.FunctionKeys.F8)
                return currentPrefs.Macro_F8;
            else if (fKey == Macros.FunctionKeys.F9)
                return currentPrefs.Macro_F9;
            else if (fKey == Macros.FunctionKeys.F10)
                return currentPrefs.Macro_F10;
            else if (fKey == Macros.FunctionKeys.F11)
                return currentPrefs.Macro_F11;
            else if (fKey == Macros.FunctionKeys.F12)
                return currentPrefs.Macro_F12;

            return null;
        }

        /// <summary>
        /// Each key is tested separately; a key outside F1 to F12 matches nothing and leaves every
        /// macro unchanged.
        /// </summary>
        public static void SetMacroDefinition(Macros.FunctionKeys fKey, string str)
        {
            if (fKey == Macros.FunctionKeys.F1)
                currentPrefs.Macro_F1.Text = str;
            if (fKey == Macros.FunctionKeys.F2)
                currentPrefs.Macro_F2.Text = str;
            if (fKey == Macros.FunctionKeys.F3)
                currentPrefs.Macro_F3.Text = str;
            if (fKey == Macros.FunctionKeys.F4)
                currentPrefs.Macro_F4.Text = str;
            if (fKey == Macros.FunctionKeys.F5)
                currentPrefs.Macro_F5.Text = str;
            if (fKey == Macros.FunctionKeys.F6)
                currentPrefs.Macro_F6.Text = str;
            if (fKey == Macros.FunctionKeys.F7)
                currentPrefs.Macro_F7.Text = str;
            if (fKey == Macros.FunctionKeys.F8)
                currentPrefs.Macro_F8.Text = str;
            if (fKey == Macros.FunctionKeys.F9)
                currentPrefs.Macro_F9.Text = str;
            if (fKey == Macros.FunctionKeys.F10)
                currentPrefs.Macro_F10.Text = str;
            if (fKey == Macros.FunctionKeys.F11)
                currentPrefs.Macro_F11.Text = str;
            if (fKey == Macros.FunctionKeys.F12)
                currentPrefs.Macro_F12.Text = str;
        }

        public static string GetPrefsLoggingFileName()
        {
            return currentPrefs.LoggingName;
        }

        /// <summary>
        /// Stores the name and forwards it to DataLogging, which is used without a null check and
        /// so must exist when this is called.
        /// </summary>
        public static void SetPrefsLoggingFileName(string name)
        {
            currentPrefs.LoggingName = name;
            AntiTerm.DataLogging.setLoggingFileName(name);
        }

        /// <summary>
        /// EraseMedia goes to the erase field of the selected transfer type only; any other
        /// transfer type leaves all fields unchanged, and file names are never set here.
        /// </summary>
        public static void SetDownloadOptions(DownloadOptions downloadOptions, DownloadsGUI_Transfer.TransferType transferType)
        {
            if (transferType == DownloadsGUI_Transfer.TransferType.XMODEM)
            {
                currentPrefs.Downloads_XModem_Strip = downloadOptions.StripXModemZs;
                currentPrefs.Downloads_XModem_Erase = downloadOptions.EraseMedia;
            }
            else if (transferType == DownloadsGUI_Transfer.TransferType.ASLMTX)
            {
                currentPrefs.Downloads_ASLMTx2_MaxSpeed = downloadOptions.NegotiateMaxRate;
                currentPrefs.Downloads_ASLMTx2_Erase = downloadOptions.EraseMedia;
            }
        }

        /// <summary>
        /// A null stored name is returned as an empty string, so callers always receive a non-null
        /// value.
        /// </summary>
        public static string Get_Downloads_ASLMTx2FileName()
        {
            var res = currentPrefs.Downloads_ASLMTx2_FileName;
            if (res == null)
                res = "";
            return res;
        }

        /// <summary>
        /// Stores the name, then forwards it to DownloadControl without a null check.
        /// </summary>
        public static void Set_Downloads_ASLMTx2FileName(string name)
        {
            currentPrefs.Downloads_ASLMTx2_FileName = name;
            AntiTerm.DownloadControl.SetASLMTx2FileName(name);
        }

        /// <summary>
        /// These plain field accessors, unlike the download file name setters, do not forward
        /// changes to DownloadControl.
        /// </summary>
        public static bool Get_Downloads_XModem_Strip()
        {
            return currentPrefs.Downloads_XModem_Strip;
        }

        public static void Set_Downloads_XModem_Strip(bool state)
        {
            currentPrefs.Downloads_XModem_Strip = state;
        }

        public static bool Get_Downloads_XModem_Erase()
        {
            return currentPrefs.Downloads_XModem_Erase;
        }

        public static void Set_Downloads_XModem_Erase(bool state)
        {
            currentPrefs.Downloads_XModem_Erase = state;
        }

        public static bool Get_Downloads_ASLMTx2_MaxSpeed()
        {
            return currentPrefs.Downloads_ASLMTx2_MaxSpeed;
        }

        public static void Set_Downloads_ASLMTx2_MaxSpeed(bool state)
        {
            currentPrefs.Downloads_ASLMTx2_MaxSpeed = state;
        }

        public static bool Get_Downloads_ASLMTx2_Erase()
        {
            return currentPrefs.Downloads_ASLMTx2_Erase;
        }

        public static void Set_Downloads_ASLMTx2_Erase(bool state)
        {
            currentPrefs.Downloads_ASLMTx2_Erase = state;
        }

        /// <summary>
        /// Same null-to-empty rule as Get_Downloads_ASLMTx2FileName.
        /// </summary>
        public static string GetDownloadXModemFileName()
        {
            string name = currentPrefs.Downloads_XModem_FileName;
            return name == null ? "" : name;
        }

        /// <summary>
        /// Like Set_Downloads_ASLMTx2FileName, this stores the name first and then calls
        /// DownloadControl without a null check.
        /// </summary>
        public static void SetDownloadXModemFileName(string name)
        {
            currentPrefs.Downloads_XModem_FileName = name;
            AntiTerm.DownloadControl.SetXModemFileName(name);
        }

        /// <summary>
        /// A null or empty name becomes the Personal folder path, and any other name is returned
        /// unchanged; for example, "" returns that folder path and "log.txt" returns "log.txt".
        /// </summary>
        private static string getMyDocumentsFileName(string fname)
        {
            if (fname == null || fname.Length <= 0)
            {
                fname = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                if (fname == null)
                    fname = "";
            }
            return fname;
        }
    }
}
