/*
 * Keeps the terminal program's user preferences in two static Preferences instances. Init reads
 * Properties.Settings.Default into loadPrefs and then makes currentPrefs a copy of it;
 * currentPrefs is the live set that every static getter and setter reads or changes. SetDefaults
 * and SetRestore replace currentPrefs as a whole, then push its font size, COM port settings and
 * upload options out to the running terminal, port and upload GUI. The Save methods copy one group
 * of currentPrefs back into Properties.Settings.Default and write to disk only when asked, so
 * SaveAll and SaveUsingMask can stage several groups and save once. Getters that return
 * TermSettings or MacroDef hand out objects held by currentPrefs, so such a reference no longer
 * tracks the live preferences once currentPrefs is replaced.
 */
using System;

namespace Main
{
  class Preferences
  {
    /// <summary>
    /// Builds the built-in defaults: a new TermSettings, both file names set to the user's Personal
    /// (Documents) folder, a GPS NMEA receiver, empty logging and upload file names, XModem strip
    /// on, and every erase and max-speed option off. The twelve macros come from the field
    /// initializers.
    /// </summary>
    public Preferences(){
      this.TermSettings = new TermSettings();
      FileName_SendFile = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
      FileName_PrefsFile = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);

      navRxType = NavSat.NavSatTypes.GPS_NMEA;

      LoggingName = "";

      Uploads_XModem_Strip = true;
      Uploads_XModem_Erase = false;
      Uploads_XModem_FileName = "";
      Uploads_ASLMTx2_MaxSpeed = false;
      Uploads_ASLMTx2_Erase = false;
      Uploads_ASLMTx2_FileName = "";
    }

    /// <summary>
    /// Makes an independent copy of prefs. It gets its own TermSettings object from the
    /// TermSettings copy constructor. Empty or null file names are replaced with the Personal
    /// folder, so an empty FILENAME_SendFile read by Init becomes the Documents path in
    /// currentPrefs, while loadPrefs keeps the raw value.
    /// </summary>
    public Preferences(Preferences prefs){
      this.TermSettings = new TermSettings(prefs.TermSettings);

      FileName_SendFile = getMyDocumentsFileName(prefs.FileName_SendFile);
      FileName_PrefsFile = getMyDocumentsFileName(prefs.FileName_PrefsFile);

      navRxType = prefs.navRxType;

      // Only each macro's Text moves across, into this instance's own MacroDef objects, so editing
      // a macro in one copy leaves the other copy unchanged.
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

      this.Uploads_XModem_Strip = prefs.Uploads_XModem_Strip;
      this.Uploads_XModem_Erase = prefs.Uploads_XModem_Erase;
      this.Uploads_XModem_FileName = prefs.Uploads_XModem_FileName;

      this.Uploads_ASLMTx2_MaxSpeed = prefs.Uploads_ASLMTx2_MaxSpeed;
      this.Uploads_ASLMTx2_Erase = prefs.Uploads_ASLMTx2_Erase;
      this.Uploads_ASLMTx2_FileName = prefs.Uploads_ASLMTx2_FileName;
    }


    /// <summary>
    /// Returns the live instance itself, not a copy, so changes made through it are visible to
    /// every static getter.
    /// </summary>
    public static Preferences Current()
    {
      return currentPrefs;
    }

    //
    //  Loading Settings from the Registry - Main User Area
    //
    //
    public static void Init()
    {
      // COM PORT Environment
      loadPrefs.TermSettings.SetPortName(Properties.Settings.Default.COM_ComPort);
      // Values go into loadPrefs, which keeps the stored snapshot that SetRestore copies from
      // later; currentPrefs is replaced only at the end of Init.
      loadPrefs.TermSettings.SetBaudRate(Properties.Settings.Default.COM_Baud);
      loadPrefs.TermSettings.SetParity(Properties.Settings.Default.COM_Parity);
      loadPrefs.TermSettings.SetDataBits(Properties.Settings.Default.COM_DataBits);
      loadPrefs.TermSettings.SetStopBits(Properties.Settings.Default.COM_StopBits);
      // TERM Environment
      loadPrefs.TermSettings.SetTermTabSize(Properties.Settings.Default.TERM_TabSize);
      loadPrefs.TermSettings.SetTermEnterMode(Properties.Settings.Default.TERM_EnterMode);
      // Init only stores the font size; SetDefaults and SetRestore apply it to the terminal panel
      // by calling SetTermFontSize with update true.
      loadPrefs.TermSettings.SetTermFontSize(Properties.Settings.Default.TERM_FontSize);
      loadPrefs.TermSettings.SetTermDisplayCR(Properties.Settings.Default.TERM_DisplayCR);
      // FILE XFER Environment
      loadPrefs.FileName_SendFile = Properties.Settings.Default.FILENAME_SendFile;
      // Both names are copied as stored, even when empty; the fallback to the Personal folder
      // happens in the copy constructor that builds currentPrefs.
      loadPrefs.FileName_PrefsFile = Properties.Settings.Default.FILENAME_Prefs;
      // NAV Environment
      loadPrefs.navRxType = NavSat.RxTypeFromName(Properties.Settings.Default.VISNAV_RxType);

      // MACRO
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

      loadPrefs.Uploads_XModem_Strip = Properties.Settings.Default.UPLOADS_XModem_Strip;
      loadPrefs.Uploads_XModem_Erase = Properties.Settings.Default.UPLOADS_XModem_Erase;
      loadPrefs.Uploads_XModem_FileName = Properties.Settings.Default.UPLOADS_XModem_FileName;
      loadPrefs.Uploads_ASLMTx2_MaxSpeed = Properties.Settings.Default.UPLOADS_ASLMTx2_MaxSpeed;
      loadPrefs.Uploads_ASLMTx2_Erase = Properties.Settings.Default.UPLOADS_ASLMTx2_Erase;
      loadPrefs.Uploads_ASLMTx2_FileName = Properties.Settings.Default.UPLOADS_ASLMTx2_FileName;

      // Set the current Preferences from the loaded settings.
      currentPrefs = new Preferences(loadPrefs);
    }

    /// <summary>
    /// Replaces the live preferences with built-in defaults, leaving the stored settings alone
    /// until a Save call. It then activates the new TermSettings, applies its font size, clears
    /// TermSettings.EditSettings, reconnects the COM port and, when an uploads GUI exists,
    /// refreshes it from the new values.
    /// </summary>
    public static void SetDefaults()
    {
      currentPrefs = new Preferences();
      // ts is the TermSettings inside the new currentPrefs, the same object GetTermSettings
      // returns from now on.
      TermSettings ts = currentPrefs.TermSettings;
      ts.SetActive();

      //
      //  apply terminal preferences to the terminal panel screen
      //  using TermFontSize asif changed.  Note it was loaded and not
      //  applied to the controls yet
      //
      SetTermFontSize(ts.GetTermFontSize(), true);

      //
      //      Do not update the Terminal Settings Dialog.
      // If this function is called while the Terminal Settings bring up the 
      // defaults, then there may be a "wait" and lock because
      // the Terminal Settings updates the ComPort Settings and THIS
      // Function is in the middle of updating the ComPort settings
      //
      TermSettings.EditSettings = null;  //  Setting the edit to null will force the Preferences to win.

      // The port is reconnected with the object held by currentPrefs, after EditSettings has been
      // cleared above.
      AntiTerm.ComPort.ConnectTerminal(ts);
      UploadsGUI upGUI = AntiTerm.UploadControl?.GetUploadsGUI();
      // UploadControl may be null, or may return no GUI; in either case the method ends here, with
      // the preferences, font and port already updated.
      if (upGUI == null) return;
      upGUI.newPrefs();
    }


    /// <summary>
    /// Runs the same sequence as SetDefaults, but starts from a fresh copy of loadPrefs, so it
    /// returns to what Init last read and drops any unsaved changes. Because it copies, loadPrefs
    /// itself is not changed and a restore can be repeated.
    /// </summary>
    public static void SetRestore()
    {
      currentPrefs = new Preferences(loadPrefs);
      TermSettings ts = currentPrefs.TermSettings;
      ts.SetActive();

      //
      //  apply terminal preferences to the terminal panel screen
      //  using TermFontSize asif changed.  Note it was loaded and not
      //  applied to the controls yet
      //
      SetTermFontSize(ts.GetTermFontSize(), true);

      // --- initialize COMPort with new COM PORT Settings
      TermSettings.EditSettings = null;  //  Setting the edit to null will force the Preferences to win
                                         //  over the edit settings.

      AntiTerm.ComPort.ConnectTerminal(ts);
      //
      // Update the Upload GUI on any change
      //
      UploadsGUI upGUI = AntiTerm.UploadControl?.GetUploadsGUI();
      if (upGUI == null) return;
      upGUI.newPrefs();
    }


    //
    //Save this branches
    //  Save a copy in the local data member may be updated even if
    //  save is False.  The user may decided to save all at the end.
    //
    //To avoid the Windows Save file system to stage a save (this takes seconds/minures),
    //  it is much faster to save all branches at once.  There for pass False to
    //  not save and save true on the last saving.
    public static void SaveCom(bool save)
    {
      // Parity and stop bits are stored as strings through the AsString getters; Init passes these
      // same stored values back to SetParity and SetStopBits.
      TermSettings ts = currentPrefs.TermSettings;
      Properties.Settings.Default.COM_ComPort = ts.GetPortName();
      Properties.Settings.Default.COM_Baud = ts.GetBaudRate();
      Properties.Settings.Default.COM_Parity = ts.GetParityAsString();
      Properties.Settings.Default.COM_DataBits = ts.GetDataBits();
      Properties.Settings.Default.COM_StopBits = ts.GetStopBitsAsString();
      // With save false the values live only in the in-memory Properties.Settings.Default and
      // reach disk only on a later Save, such as the one at the end of SaveAll.
      if (save) Properties.Settings.Default.Save();
    }
    /// <summary>
    /// Copies tab size, enter mode, font size and CR display from the live TermSettings; enter mode
    /// and CR display are stored as strings.
    /// </summary>
    public static void SaveTerm(bool save)
    {
      TermSettings ts = currentPrefs.TermSettings;
      Properties.Settings.Default.TERM_TabSize = ts.GetTermTabSize();
      Properties.Settings.Default.TERM_EnterMode = ts.GetTermEnterModeAsString();
      Properties.Settings.Default.TERM_FontSize = ts.GetTermFontSize();
      Properties.Settings.Default.TERM_DisplayCR = ts.GetTermDisplayCRAsString();
      if (save) Properties.Settings.Default.Save();
    }
    public static void SaveFile(bool save)
    {
      Properties.Settings.Default.FILENAME_SendFile = currentPrefs.FileName_SendFile;
      Properties.Settings.Default.FILENAME_Prefs = currentPrefs.FileName_PrefsFile;
      if (save) Properties.Settings.Default.Save();
    }

    /// <summary>
    /// The receiver type is stored by name through NavSat.RxTypeToString, and Init turns it back
    /// into a type with NavSat.RxTypeFromName.
    /// </summary>
    public static void SaveVISNav(bool save)
    {
      Properties.Settings.Default.VISNAV_RxType = NavSat.RxTypeToString(currentPrefs.navRxType);
      if (save) Properties.Settings.Default.Save();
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
      if (save) Properties.Settings.Default.Save();
    }

    public static void SaveLogging(bool save)
    {
      Properties.Settings.Default.LOGGING_Name = currentPrefs.LoggingName;
      if (save) Properties.Settings.Default.Save();
    }

    public static void SaveUploads(bool save)
    {
      Properties.Settings.Default.UPLOADS_XModem_Strip = currentPrefs.Uploads_XModem_Strip;
      Properties.Settings.Default.UPLOADS_XModem_Erase = currentPrefs.Uploads_XModem_Erase;
      Properties.Settings.Default.UPLOADS_XModem_FileName = currentPrefs.Uploads_XModem_FileName;
      Properties.Settings.Default.UPLOADS_ASLMTx2_MaxSpeed = currentPrefs.Uploads_ASLMTx2_MaxSpeed;
      Properties.Settings.Default.UPLOADS_ASLMTx2_Erase = currentPrefs.Uploads_ASLMTx2_Erase;
      Properties.Settings.Default.UPLOADS_ASLMTx2_FileName = currentPrefs.Uploads_ASLMTx2_FileName;
      if (save) Properties.Settings.Default.Save();
    }

    /// <summary>
    /// Stages all seven groups without saving and then writes once, giving one disk save instead of
    /// seven.
    /// </summary>
    public static void SaveAll()
    {
      SaveCom(false);
      SaveTerm(false);
      SaveFile(false);
      SaveMacros(false);
      SaveVISNav(false);
      SaveLogging(false);
      SaveUploads(false);
      Properties.Settings.Default.Save();
    }

    
    /// <summary>
    /// One bit per Save group for SaveUsingMask, combined with OR; for example MASK_COMPORT |
    /// MASK_MACROS = 1 | 8 = 9 saves the port and macro groups. MASK_TERMSEND selects SaveFile,
    /// which holds the two file names.
    /// </summary>
    public const int MASK_COMPORT = 1<<0;
    public const int MASK_TERM    = 1<<1;
    public const int MASK_TERMSEND= 1<<2;
    public const int MASK_MACROS  = 1<<3;
    public const int MASK_VIS_GPS = 1<<4;
    public const int MASK_LOGGING = 1<<5;
    public const int MASK_UPLOADS = 1<<6;
    /// <summary>
    /// 0xFFFF sets bits 0 to 15, more than the seven used. Only this exact value takes the SaveAll
    /// path; 0x7F also stages all seven groups, but through the separate bit tests.
    /// </summary>
    public const int MASK_ALL     = 0xFFFF;
    /// <summary>
    /// Returns without writing when mask is 0. Otherwise it stages each group whose bit is set and
    /// calls Save once at the end; a mask that has only bits outside the seven listed still reaches
    /// that Save.
    /// </summary>
    public static void SaveUsingMask(int mask)
    {
      if (mask == MASK_ALL)
      {
        SaveAll();
        return;
      }
      if (mask == 0) return;
      // Each constant has a single bit, so (mask & X) == X means the same as that bit being set.
      if ((mask & MASK_COMPORT)==MASK_COMPORT) SaveCom(false);
      if ((mask & MASK_TERM)==MASK_TERM) SaveTerm(false);
      if ((mask & MASK_TERMSEND)==MASK_TERMSEND) SaveFile(false);
      if ((mask & MASK_MACROS)==MASK_MACROS) SaveMacros(false);
      if ((mask & MASK_VIS_GPS)==MASK_VIS_GPS)SaveVISNav(false);
      if ((mask & MASK_LOGGING)==MASK_LOGGING) SaveLogging(false);
      if ((mask & MASK_UPLOADS)==MASK_UPLOADS) SaveUploads(false);

      Properties.Settings.Default.Save();
    }

    //
    //  Get and Set Methods  -- Not Thread Safe! --
    //
    /// <summary>
    ///  Reference to the TermSettings currently in use by the Terminal
    /// </summary>
    /// <returns></returns>
    public static TermSettings GetTermSettings()
    {
      // Returns the object held by currentPrefs, so changes made through it change the live
      // terminal settings directly.
      return currentPrefs.TermSettings;
    }
    public static TermSettings.TermEnter GetTermEnterMode()
    {
      return currentPrefs.TermSettings.GetTermEnterMode();
    }
    public static double GetTermFontSize()
    {
      return currentPrefs.TermSettings.GetTermFontSize();
    }
    /// <summary>
    /// Stores the size in the live TermSettings. With update true, the terminal panel, if it
    /// exists, is resized using the value read back through GetTermFontSize, so it gets whatever
    /// TermSettings kept. With update false only the preference changes.
    /// </summary>
    public static void SetTermFontSize(double newFontSize, bool update)
    {
      currentPrefs.TermSettings.SetTermFontSize(newFontSize);
      //  
      //  update the terminal display to
      //  reflect a new font size
      //
      if (update)
        AntiTerm.TermPanel?.SetFontSize(Preferences.GetTermFontSize(), true);
    }
    public static int GetTermTabSize()
    {
      return currentPrefs.TermSettings.GetTermTabSize();
    }
    public static TermSettings.TermDisplayCR GetTermDisplayCR()
    {
      return currentPrefs.TermSettings.GetTermDisplayCR();
    }


    public static string GetSendFileName()
    {
      return currentPrefs.FileName_SendFile;
    }
    /// <summary>
    /// A null or empty name falls back to the Personal folder, so SetSendFileName("") leaves
    /// GetSendFileName returning the Documents path.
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
    /// With update true the new type is also passed to AntiTerm.NavRx, but only when that object
    /// exists.
    /// </summary>
    public static void SetNavRxType(NavSat.NavSatTypes rxType, bool update)
    {
      currentPrefs.navRxType = rxType;
      if (update) AntiTerm.NavRx?.SetRxType(rxType);
    }
    public static NavSat.NavSatTypes GetNavRxType()
    {
      return currentPrefs.navRxType;
    }

    /// <summary>
    /// Returns the live MacroDef, so setting its Text edits currentPrefs directly. Any key other
    /// than F1 to F12 gets null.
    /// </summary>
    public static MacroDef GetMacroDefinition(Macros.FunctionKeys fKey){
      switch (fKey)
      {
        case Macros.FunctionKeys.F1: return currentPrefs.Macro_F1;
        case Macros.FunctionKeys.F2: return currentPrefs.Macro_F2;
        case Macros.FunctionKeys.F3: return currentPrefs.Macro_F3;
        case Macros.FunctionKeys.F4: return currentPrefs.Macro_F4;
        case Macros.FunctionKeys.F5: return currentPrefs.Macro_F5;
        case Macros.FunctionKeys.F6: return currentPrefs.Macro_F6;
        case Macros.FunctionKeys.F7: return currentPrefs.Macro_F7;
        case Macros.FunctionKeys.F8: return currentPrefs.Macro_F8;
        case Macros.FunctionKeys.F9: return currentPrefs.Macro_F9;
        case Macros.FunctionKeys.F10: return currentPrefs.Macro_F10;
        case Macros.FunctionKeys.F11: return currentPrefs.Macro_F11;
        case Macros.FunctionKeys.F12: return currentPrefs.Macro_F12;
      }
      return null;
    }
    /// <summary>
    /// Any key other than F1 to F12 changes nothing.
    /// </summary>
    public static void SetMacroDefinition(Macros.FunctionKeys fKey, string str){
      switch (fKey)
      {
        case Macros.FunctionKeys.F1: currentPrefs.Macro_F1.Text=str; break;
        case Macros.FunctionKeys.F2: currentPrefs.Macro_F2.Text = str; break;
        case Macros.FunctionKeys.F3: currentPrefs.Macro_F3.Text = str; break;
        case Macros.FunctionKeys.F4: currentPrefs.Macro_F4.Text = str; break;
        case Macros.FunctionKeys.F5: currentPrefs.Macro_F5.Text = str; break;
        case Macros.FunctionKeys.F6: currentPrefs.Macro_F6.Text = str; break;
        case Macros.FunctionKeys.F7: currentPrefs.Macro_F7.Text = str; break;
        case Macros.FunctionKeys.F8: currentPrefs.Macro_F8.Text = str; break;
        case Macros.FunctionKeys.F9: currentPrefs.Macro_F9.Text = str; break;
        case Macros.FunctionKeys.F10: currentPrefs.Macro_F10.Text = str; break;
        case Macros.FunctionKeys.F11: currentPrefs.Macro_F11.Text = str; break;
        case Macros.FunctionKeys.F12: currentPrefs.Macro_F12.Text = str; break;
      }
    }


	public static string GetPrefsLoggingFileName()
	{
	  return currentPrefs.LoggingName;
	}

	/// <summary>
	/// Unlike the send and prefs file names, the logging name is stored as given, with no
	/// Personal-folder fallback. It is passed to AntiTerm.DataLogging at once, so that object must
	/// exist when this is called.
	/// </summary>
	public static void SetPrefsLoggingFileName(string name)
	{
	  currentPrefs.LoggingName = name;
	  AntiTerm.DataLogging.setLoggingFileName(name);
	}

    /// <summary>
    /// transferType picks the group: 2 (XModem CRC) sets strip and erase, 1 (ASLMTx2) sets max
    /// speed and erase, and any other value changes nothing. The upload file names are not touched
    /// here.
    /// </summary>
    public static void SetUploadOptions(UploadOptions uploadOptions, int transferType)
    {
      if (transferType == 2) // XModem CRC
      {
        currentPrefs.Uploads_XModem_Strip = uploadOptions.StripXModemZs;
        currentPrefs.Uploads_XModem_Erase = uploadOptions.EraseMedia;
      }

      if (transferType == 1) // ASLMTx2
      {
        currentPrefs.Uploads_ASLMTx2_MaxSpeed = uploadOptions.NegotiateMaxRate;
        currentPrefs.Uploads_ASLMTx2_Erase = uploadOptions.EraseMedia;
      }

    }
    /// <summary>
    /// A null name, for example one read from the stored settings, is returned as "", so callers
    /// always get a string.
    /// </summary>
    public static string Get_Uploads_ASLMTx2FileName()
    {
      String fname = currentPrefs.Uploads_ASLMTx2_FileName;
      if (fname == null) fname = "";
      return fname;
    }

    /// <summary>
    /// Also passes the name to AntiTerm.UploadControl, which must exist when this is called.
    /// </summary>
    public static void Set_Uploads_ASLMTx2FileName(string name)
    {
      currentPrefs.Uploads_ASLMTx2_FileName = name;
      AntiTerm.UploadControl.SetASLMTx2FileName(name);
    }

    public static bool Get_Uploads_XModem_Strip()
    {
      return currentPrefs.Uploads_XModem_Strip;
    }

    /// <summary>
    /// Only the preference changes here; no GUI is told, unlike the upload file-name setters.
    /// </summary>
    public static void Set_Uploads_XModem_Strip(bool state)
    {
      currentPrefs.Uploads_XModem_Strip = state;
    }
    public static bool Get_Uploads_XModem_Erase()
    {
      return currentPrefs.Uploads_XModem_Erase;
    }

    public static void Set_Uploads_XModem_Erase(bool state)
    {
      currentPrefs.Uploads_XModem_Erase = state;
    }
    public static bool Get_Uploads_ASLMTx2_MaxSpeed()
    {
      return currentPrefs.Uploads_ASLMTx2_MaxSpeed;
    }
    public static void Set_Uploads_ASLMTx2_MaxSpeed(bool state)
    {
      currentPrefs.Uploads_ASLMTx2_MaxSpeed = state;
    }
    public static bool Get_Uploads_ASLMTx2_Erase()
    {
      return currentPrefs.Uploads_ASLMTx2_Erase;
    }
    public static void Set_Uploads_ASLMTx2_Erase(bool state)
    {
      currentPrefs.Uploads_ASLMTx2_Erase = state;
    }

    public static string GetUploadXModemFileName()
    {
      String fname = currentPrefs.Uploads_XModem_FileName;
      if (fname == null) fname = "";
      return fname;
    }

    /// <summary>
    /// Also passes the name to AntiTerm.UploadControl, which must exist when this is called.
    /// </summary>
    public static void SetUploadXModemFileName(string name)
    {
      currentPrefs.Uploads_XModem_FileName = name;
      AntiTerm.UploadControl.SetXModemFileName(name);
    }
    //
    //  PRIVATE Methods & Data Members
    //
    private static string getMyDocumentsFileName(string fname){
      // A non-empty name is returned unchanged, with no check that the path exists. Otherwise the
      // Personal folder path is used, and a null path becomes "".
      if (fname != null && fname.Length > 0) return fname;
      fname = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
      if (fname == null) fname = "";
      return fname;
    }

    //
    //    Current Settings
    //

    static private Preferences currentPrefs = new Preferences();

    //
    // Loaded Settings
    //
    static private Preferences loadPrefs    = new Preferences();
    //
    //  Data Members
    //

    TermSettings TermSettings;

    /// <summary>
    /// Field initializers run before either constructor body, so every instance starts with twelve
    /// separate MacroDef objects, which the copy constructor then fills.
    /// </summary>
    MacroDef Macro_F1 = new MacroDef();
    MacroDef Macro_F2 = new MacroDef();
    MacroDef Macro_F3 = new MacroDef();
    MacroDef Macro_F4 = new MacroDef();
    MacroDef Macro_F5 = new MacroDef();
    MacroDef Macro_F6 = new MacroDef();
    MacroDef Macro_F7 = new MacroDef();
    MacroDef Macro_F8 = new MacroDef();
    MacroDef Macro_F9 = new MacroDef();
    MacroDef Macro_F10 = new MacroDef();
    MacroDef Macro_F11 = new MacroDef();
    MacroDef Macro_F12 = new MacroDef();

    string FileName_SendFile;   // The File used on the Terminal Send Files
    string FileName_PrefsFile;  // The File to load on start

    NavSat.NavSatTypes navRxType;

    string LoggingName;         // File name (including path) for logging file.

    // Preferences for the file uploads.
    Boolean Uploads_XModem_Strip;
    Boolean Uploads_XModem_Erase;
    String Uploads_XModem_FileName;
    Boolean Uploads_ASLMTx2_MaxSpeed;
    Boolean Uploads_ASLMTx2_Erase;
    String Uploads_ASLMTx2_FileName;

  }
}
