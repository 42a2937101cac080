/*
 * Drives the downloads page of the main form. DownloadsGUI owns four helpers sharing one
 * DownloadControl, forwards unit information to the info and transfer helpers, and builds
 * DownloadOptions from the page's check boxes. Each helper stores incoming data and passes itself
 * to InvokeLater with the main form; its ui_Update then writes controls mostly where values
 * differ. The transfer helper picks the visible tab from the unit's run mode, and
 * GetDownloadOptions and GetNotifyDownloadChange follow the type chosen in its latest ui_Update.
 * The progress helpers show TransferInfo counters and ask DownloadControl to stop once a transfer
 * leaves the in-progress state.
 */
using System.IO.Compression;
using System.Text;
using System.Windows.Forms;

namespace Main
{
    class DownloadsGUI : DownGUI
    {
        /// <summary>
        /// All helpers receive the same DownloadControl; the info helper reads the bus address from
        /// it and the transfer helper asks it about erase support and XModem unlock.
        /// </summary>
        private DownloadsGUI_Info downloads_Info;
        private DownloadsGUI_Transfer downloads_Transfer;
        private DownloadsGUI_ProgressASLMTx downloadsGUI_ProgressASLMTx;
        private DownloadsGUI_ProgressXModem downloadsGUI_ProgressXModem;
        private DownloadControl downloadControl;

        public DownloadsGUI(DownloadControl downloadControl)
        {
            this.downloadControl = downloadControl;
            downloads_Info = new DownloadsGUI_Info(downloadControl);
            downloads_Transfer = new DownloadsGUI_Transfer(downloadControl);
            downloadsGUI_ProgressASLMTx = new DownloadsGUI_ProgressASLMTx(downloadControl);
            downloadsGUI_ProgressXModem = new DownloadsGUI_ProgressXModem(downloadControl);
            // The banner for the bootloader-mode transfer label is constructed here, but no
            // reference to it is kept.
            new GUITitleBanner(AntiTerm.MainForm, AntiTerm.MainForm.label_BLMode_Transfer);
        }

        public override DOWNGUITYPE GetDownGUIType()
        {
            return DOWNGUITYPE.DOWNLOADS;
        }

        /// <summary>
        /// Returns true only for DOWNLOADS, matching the type reported by GetDownGUIType.
        /// </summary>
        public override bool IsdownGUIType(DOWNGUITYPE upGUIType)
        {
            return upGUIType == DOWNGUITYPE.DOWNLOADS;
        }

        /// <summary>
        /// Both helpers get the same object: the info helper copies it, while the transfer helper
        /// keeps the reference itself.
        /// </summary>
        public override void NewUnitInfo(UnitInfo unitInfo)
        {
            downloads_Info.newInfo(unitInfo);
            downloads_Transfer.newInfo(unitInfo);
        }

        /// <summary>
        /// Only sets the info helper's first-run flag again; the preferences are copied into the
        /// controls at its next ui_Update, which this call does not schedule.
        /// </summary>
        public void newPrefs()
        {
            downloads_Info.newPrefs();
        }

        public DownloadOptions GetDownloadOptions(DownloadsGUI_Transfer.TransferType transferType)
        {
            // NONE means use the type the transfer helper selected in its last ui_Update; for
            // example, with the XModem tab showing, a NONE argument yields XModem options.
            if (transferType == DownloadsGUI_Transfer.TransferType.NONE)
                transferType = downloads_Transfer.GetTransferType();
            DownloadOptions options;
            // Only ASLMTX takes the ASLMTx2 file name and its negotiate check box, with padding
            // stripping off; every other type, including BOOTLOADER or a NONE left unresolved,
            // falls to the XModem branch, where negotiation is off and the strip box is read. Both
            // branches take the bus address from DownloadControl, not from the combo box.
            if (transferType == DownloadsGUI_Transfer.TransferType.ASLMTX)
            {
                options = new DownloadOptions(Preferences.Get_Downloads_ASLMTx2FileName(), AntiTerm.MainForm.checkBox_ASLMTx2_Negotiate.Checked,
                    false, AntiTerm.MainForm.checkBox_ASLMTx2_Erase.Checked, downloadControl.GetASLMTx_busAddress());
            }
            else
            {
                options = new DownloadOptions(Preferences.GetDownloadXModemFileName(), false,
                    AntiTerm.MainForm.checkBox_XModem_StripPadding.Checked, AntiTerm.MainForm.checkBox_XModem_Erase.Checked, downloadControl.GetASLMTx_busAddress());
            }
            return options;
        }

        public IF_NotifyDownloadChange GetNotifyDownloadChange()
        {
            // The ASLMTx2 progress helper is returned only while the ASLMTX tab is selected; all
            // other tab states, including NONE, route progress to the XModem helper.
            if (downloads_Transfer.GetTransferType() == DownloadsGUI_Transfer.TransferType.ASLMTX)
                return downloadsGUI_ProgressASLMTx;
            return downloadsGUI_ProgressXModem;
        }

        public void SetASLMTx2FileName(string fname)
        {
            // The info refresh that follows recomputes the Extract button state from the ASLMTx2
            // file name stored in Preferences, not from this text box.
            updateTextBox(AntiTerm.MainForm.textBox_ASLMTx2_FileName, fname);
            new InvokeLater(AntiTerm.MainForm, downloads_Info);
        }

        public void SetXModemFileName(string fname)
        {
            updateTextBox(AntiTerm.MainForm.textBox_XModem_FileName, fname);
        }

        private void updateTextBox(TextBox textBox, string text)
        {
            // Skips the write when the text already matches, and otherwise goes through
            // GUISupport.safeSetTextBoxText instead of assigning Text directly.
            if (!textBox.Text.Equals(text))
                GUISupport.safeSetTextBoxText(textBox, text);
        }
    }
    /// <summary>
    /// Keeps a private copy of the latest unit information plus the wanted info tab; ui_Update
    /// loads preferences on first run, syncs the bus address combo box, selects the tab, and fills
    /// the banner and unit labels.
    /// </summary>
    class DownloadsGUI_Info : IF_UIUpdate
    {
        // MAGIC: Notice tie-in to Tabs defined in UI Form Designer
        //
        enum InfoMode
        {
            NotDetected = 0,        // Index to tab with information about being disconnected
            Detected = 1            // Index to tab with information about logger detected
        };

        private DownloadControl downloadControl;
        private GUITitleBanner ui_guiTitleBanner;
        /// <summary>
        /// True until ui_Update has copied the download preferences into the controls; newPrefs
        /// sets it again so the next update reloads them. These fields are volatile because they
        /// are set outside ui_Update and read inside it.
        /// </summary>
        private volatile bool firstRun = true;
        /// <summary>
        /// currentMode is the tab the data calls for, currentUIMode the tab last selected; both
        /// start at NotDetected, so no tab switch happens until a unit is detected.
        /// </summary>
        private volatile InfoMode currentMode;
        private volatile InfoMode currentUIMode;
        /// <summary>
        /// Starts as an empty UnitInfo so ui_Update can run before newInfo has supplied real data.
        /// </summary>
        private volatile UnitInfo unitInfo = new UnitInfo();


        public DownloadsGUI_Info(DownloadControl downloadControl)
        {
            this.downloadControl = downloadControl;
            ui_guiTitleBanner = new GUITitleBanner(AntiTerm.MainForm, AntiTerm.MainForm.label_Downloads_UnitInfo_Banner);
        }

        public void newInfo(UnitInfo unitInfo)
        {
            // Copied so that later changes to the caller's object cannot alter what is displayed
            // until the next newInfo.
            this.unitInfo = new UnitInfo(unitInfo);
            if (this.unitInfo.IsValid())
                currentMode = InfoMode.Detected;
            else
                currentMode = InfoMode.NotDetected;
            new InvokeLater(AntiTerm.MainForm, this);
        }

        public void newPrefs()
        {
            firstRun = true;
        }

        public void ui_Update()
        {
            // Both names are read from Preferences on every call; the ASLMTx2 name also decides
            // the Extract button state, while the XModem name is only used on first run.
            string fname = Preferences.Get_Downloads_ASLMTx2FileName();
            string xmfile = Preferences.GetDownloadXModemFileName();
            int bus;

            if (firstRun)
            {
                AntiTerm.MainForm.textBox_ASLMTx2_FileName.Text = fname;
                AntiTerm.MainForm.textBox_XModem_FileName.Text = xmfile;
                AntiTerm.MainForm.checkBox_XModem_StripPadding.Checked = Preferences.Get_Downloads_XModem_Strip();
                AntiTerm.MainForm.checkBox_XModem_Erase.Checked = Preferences.Get_Downloads_XModem_Erase();
                AntiTerm.MainForm.checkBox_ASLMTx2_Negotiate.Checked = Preferences.Get_Downloads_ASLMTx2_MaxSpeed();
                AntiTerm.MainForm.checkBox_ASLMTx2_Erase.Checked = Preferences.Get_Downloads_ASLMTx2_Erase();
                firstRun = false;
            }
            bus = downloadControl.GetASLMTx_busAddress();
            // An empty ASLMTx2 file name in Preferences disables Extract; any non-empty name
            // enables it.
            bool downloadEnabled = fname.Length != 0;
            if (AntiTerm.MainForm.button_ASLMTx2_Extract.Enabled != downloadEnabled)
                AntiTerm.MainForm.button_ASLMTx2_Extract.Enabled = downloadEnabled;

            bool busEnabled = true;
            // The bus address selector is disabled only when a valid unit reports product ID 16;
            // with no valid unit it stays enabled. Label and combo box are toggled together, keyed
            // on the combo box's state.
            if (unitInfo.IsValid() && unitInfo.GetASLConfig().GetProductID() == 16)
                busEnabled = false;
            if (AntiTerm.MainForm.comboBox_Downloads_UnitInfo_BusAddress.Enabled != busEnabled)
            {
                AntiTerm.MainForm.label_Downloads_UnitInfo_BusAddress.Enabled = busEnabled;
                AntiTerm.MainForm.comboBox_Downloads_UnitInfo_BusAddress.Enabled = busEnabled;
            }
            int newIndex = bus;
            // Addresses above 24 are clamped to index 24, so bus 30 selects the same item as bus
            // 24, while bus 5 selects index 5; the combo box index is set straight from the
            // address.
            if (newIndex > 24)
                newIndex = 24;
            // The selection is left alone while the list is dropped down, so a refresh does not
            // change the item the user is choosing.
            if (!AntiTerm.MainForm.comboBox_Downloads_UnitInfo_BusAddress.DroppedDown)
            {
                if (AntiTerm.MainForm.comboBox_Downloads_UnitInfo_BusAddress.SelectedIndex != newIndex)
                    AntiTerm.MainForm.comboBox_Downloads_UnitInfo_BusAddress.SelectedIndex = newIndex;
            }

            // The tab is selected by casting the mode, so NotDetected shows tab 0 and Detected tab
            // 1; currentUIMode then records what is displayed for the banner logic below.
            if (currentMode != currentUIMode)
            {
                AntiTerm.MainForm.tabControl_Downloads_InfoTabs.SelectedIndex = (int)currentMode;
                currentUIMode = currentMode;
            }

            // Update banners
            if (!AntiTerm.DownloadControl.IsConnected())
                ui_guiTitleBanner.ui_Set(GUITitleBanner.Mode.WARNING);
            else if (currentUIMode == InfoMode.NotDetected)
                ui_guiTitleBanner.ui_Set(GUITitleBanner.Mode.DISCONNECTED);
            else if (currentUIMode == InfoMode.Detected)
            {
                // A detected unit gets the BOOTLOADER banner while running its bootloader,
                // otherwise CONNECTED; a missing serial connection outranks both as WARNING.
                if (unitInfo.IsRunningBootloader())
                    ui_guiTitleBanner.ui_Set(GUITitleBanner.Mode.BOOTLOADER);
                else
                    ui_guiTitleBanner.ui_Set(GUITitleBanner.Mode.CONNECTED);
            }

            // Make a banner string
            System.Text.StringBuilder text = new System.Text.StringBuilder();
            // The text follows the same precedence as the banner mode above: no port, then
            // searching, then detected unit.
            if (!AntiTerm.DownloadControl.IsConnected())
                text.Append("No active serial port connection");
            else if (currentUIMode == InfoMode.NotDetected)
            {
                text.Append("Searching for a unit");
                // Bus address 0 is not printed: searching at bus 3 reads "Searching for a unit on
                // bus address 3", at bus 0 just "Searching for a unit".
                if (bus != 0)
                {
                    text.Append(" on bus address ");
                    text.Append(bus.ToString());
                }
            }
            else if (currentUIMode == InfoMode.Detected)
            {
                text.Append(unitInfo.GetUnitName());
                text.Append(" unit connected");
                if (bus != 0)
                {
                    text.Append(", Bus=");
                    text.Append(bus.ToString());
                }
                // At most one suffix is added, in this order: bootloader mode, then the media
                // warning text from ASLMediaState, then "(Empty)" when both channel counts are
                // zero.
                if (unitInfo.IsRunningBootloader())
                    text.Append("  (Bootloader mode)");
                else if (unitInfo.IsMediaWarning())
                {
                    text.Append("  (");
                    text.Append(ASLMediaState.GetText(unitInfo.MediaState));
                    text.Append(')');
                }
                else if (unitInfo.GetMediaCh1() == 0 && unitInfo.GetMediaCh2() == 0)
                    text.Append("  (Empty)");
            }
            ui_guiTitleBanner.ui_SetText(text.ToString());


            // Now do unit information
            if (!unitInfo.IsValid())
            {
                // Without valid data every detail label shows "-" and the rest of the update is
                // skipped; the banner text has already been set.
                setEmpty();
                return;
            }
            // "N0" adds group separators and no decimals, so 1234567 shows as "1,234,567" under an
            // English culture.
            string ch1Data = unitInfo.GetMediaCh1().ToString("N0");
            string ch2Data = unitInfo.GetMediaCh2().ToString("N0");
            // A single-channel unit shows "-" for channel 2 whatever count it reports.
            if (!unitInfo.IsDualChannel())
                ch2Data = "-";
            int nSessions = unitInfo.GetNSessions();
            // percentFree holds GetUsedPercent; a negative value leaves the percentage out of the
            // text.
            int percentFree = unitInfo.GetUsedPercent();
            // The banner's builder is cleared and reused; 3 sessions at 40 percent gives "3
            // Sessions, 40% Used", while 1 session on a ring buffer gives "1 Session, Ring".
            text.Length = 0;
            text.Append(nSessions.ToString());
            text.Append(" Session");
            if (nSessions != 1)
                text.Append('s');
            // Ring mode takes the place of the percentage; the buffer overrun note is added in
            // either case.
            if (unitInfo.IsRingBuffer)
                text.Append(", Ring");
            else if (percentFree >= 0)
            {
                text.Append(", ");
                text.Append(percentFree.ToString());
                text.Append("% Used");
            }
            if (unitInfo.IsBufferOverrun)
                text.Append(", Buffer Overrun");
            string usedData = text.ToString();
            string version = "V" + unitInfo.GetASLVersion().ToString();
            // Relies on the version's text form; one that prints as 0.0 is shown as "-".
            if (version.Equals("V0.0"))
                version = "-";
            string runMode = unitInfo.GetElsaLixRunMode().GetAsText();
            if (unitInfo.IsMenuLocked())
                runMode += ", LOCKED";

            UpdateLabelText(AntiTerm.MainForm.label_Downloads_UnitInfo_ConnectedUnit, unitInfo.GetUnitName());
            UpdateLabelText(AntiTerm.MainForm.label_Downloads_UnitInfo_SerialNumber, unitInfo.GetASLConfig().ToString());
            UpdateLabelText(AntiTerm.MainForm.label_Downloads_UnitInfo_Version, version);
            UpdateLabelText(AntiTerm.MainForm.label_Downloads_UnitInfo_OperatingMode, runMode);
            UpdateLabelText(AntiTerm.MainForm.label_Downloads_UnitInfo_RecordedCh1, ch1Data);
            UpdateLabelText(AntiTerm.MainForm.label_Downloads_UnitInfo_RecordedCh2, ch2Data);
            UpdateLabelText(AntiTerm.MainForm.label_Downloads_UnitInfo_MediaUsed, usedData);
            UpdateLabelText(AntiTerm.MainForm.label_Downloads_UnitInfo_MediaCapacity, unitInfo.GetMediaCapacityString());
        }

        private void setEmpty()
        {
            UpdateLabelText(AntiTerm.MainForm.label_Downloads_UnitInfo_ConnectedUnit, "-");
            UpdateLabelText(AntiTerm.MainForm.label_Downloads_UnitInfo_SerialNumber, "-");
            UpdateLabelText(AntiTerm.MainForm.label_Downloads_UnitInfo_Version, "-");
            UpdateLabelText(AntiTerm.MainForm.label_Downloads_UnitInfo_OperatingMode, "-");
            UpdateLabelText(AntiTerm.MainForm.label_Downloads_UnitInfo_RecordedCh1, "-");
            UpdateLabelText(AntiTerm.MainForm.label_Downloads_UnitInfo_RecordedCh2, "-");
            UpdateLabelText(AntiTerm.MainForm.label_Downloads_UnitInfo_MediaUsed, "-");
            UpdateLabelText(AntiTerm.MainForm.label_Downloads_UnitInfo_MediaCapacity, "-");
        }

        private void UpdateLabelText(Label label, string text)
        {
            // A null Text also counts as different and is replaced.
            if (label.Text == null || !label.Text.Equals(text))
                label.Text = text;
        }
    }

    /*
     *  This GUI mode controls the data transfer. It does the following stuff:
     *  (a) Switches tabs (Transfer, BLMode, PBMode) depending on the state
     *  (b) Hosts the start button, Erase Media option, etc.
     */
    class DownloadsGUI_Transfer : IF_UIUpdate
    {
        // MAGIC: Notice tie-in to Tabs defined in UI Form Designer
        public enum TransferType
        {
            NONE        = 0,            // No mode, do not display any tab
            ASLMTX      = 1,            // Default tab, default download type
            XMODEM      = 2,            // XMODEM transfer
            NOT_PBMENU  = 3,            // Not in PlayBackMenu mode
            BOOTLOADER  = 4,            // In Bootloader mode
            XMLOCKED    = 5,            // In Settings Lock mode
            XMUNLOCK    = 6             // Asking for unlock key.
        };

        /// <summary>
        /// Holds the tab chosen by the last ui_Update; it is NONE until the first update runs, and
        /// that is what GetTransferType reports until then.
        /// </summary>
        private TransferType transferType;
        /// <summary>
        /// Static caches of the check boxes' designer text, captured the first time each is updated
        /// so it can be put back after a disabled message replaced it; all instances share them.
        /// </summary>
        private static string label_XModemErase;
        private static string label_ASLMTx2Erase;
        /// <summary>
        /// Stays null until newInfo, and keeps the caller's object rather than a copy.
        /// </summary>
        private UnitInfo unitInfo;
        private DownloadControl downloadControl;

        public DownloadsGUI_Transfer(DownloadControl downloadControl)
        {
            this.downloadControl = downloadControl;
        }

        public TransferType GetTransferType()
        {
            return transferType;
        }

        public void newInfo(UnitInfo unitInfo)
        {
            this.unitInfo = unitInfo;
            new InvokeLater(AntiTerm.MainForm, this);
        }

        public bool ui_IsEraseNotSupported()
        {
            // False when the unit info is not valid, so an undetected unit never counts as lacking
            // erase support.
            return unitInfo.IsValid() && !downloadControl.IsEraseSupported(unitInfo);
        }

        public void ui_Update()
        {
            // Invalid info selects the NONE tab and leaves the other transfer controls as they
            // were.
            if (!unitInfo.IsValid())
            {
                ui_SetTransferType(TransferType.NONE);
                return;
            }
            ElsaLixRunMode mode = unitInfo.GetElsaLixRunMode();
            switch (mode.Get())
            {
                case ElsaLixRunMode.RunModes.BOOTLOADER:
                    // In bootloader mode the start button is enabled only when the unit does not
                    // report invalid code.
                    AntiTerm.MainForm.button_download_startBootloader.Enabled = !unitInfo.IsCodeInvalid();
                    ui_SetTransferType(TransferType.BOOTLOADER);
                    return;
                case ElsaLixRunMode.RunModes.PLAYBACK:
                case ElsaLixRunMode.RunModes.RECORD:
                    // Playback and record modes show the current mode name on the NOT_PBMENU tab;
                    // every other run mode falls to the default branch.
                    AntiTerm.MainForm.textBox_download_playbackmenu.Text = "Unit currently in " +
                        unitInfo.GetElsaLixRunMode().GetAsText() + " Mode.\r\nUse button below to switch to Playback Menu mode.";
                    ui_SetTransferType(TransferType.NOT_PBMENU);
                    return;
                default:
                    // XModem-compatible units get one of three tabs: a pending unlock from
                    // DownloadControl outranks a settings lock, and only the plain XMODEM case
                    // refreshes the erase controls.
                    bool xmodemMode = unitInfo.IsXModemCompatible();
                    // Update for XModem
                    if (xmodemMode)
                    {
                        if (downloadControl.IsXModemUnlock())
                            ui_SetTransferType(TransferType.XMUNLOCK);
                        else if (unitInfo.IsMenuLocked())
                            ui_SetTransferType(TransferType.XMLOCKED);
                        else
                        {
                            ui_SetTransferType(TransferType.XMODEM);
                            ui_updateXModemErase();
                        }
                    }
                    else
                    {
                        // ASLMTx2 mode
                        ui_SetTransferType(TransferType.ASLMTX);
                        ui_updateNegotiateMaxSpeed();
                        ui_updateASLMTx2Erase();
                    }
                    break;
            }
        }

        // Switch tabs
        private void ui_SetTransferType(TransferType transferType)
        {
            // The enum values are tab indices, so XMODEM (2) selects the third tab and NONE
            // selects tab 0; the index is written only when it differs.
            TabControl tabControl = AntiTerm.MainForm.tabControl_Downloads_Transfer;
            if (tabControl.SelectedIndex != (int)transferType)
                tabControl.SelectedIndex = (int)transferType;
            this.transferType = transferType;
        }

        private void ui_updateXModemErase()
        {
            // The first call stores the designer label so that an unlocked unit later gets the
            // original text back.
            if (label_XModemErase == null)
                label_XModemErase = AntiTerm.MainForm.checkBox_XModem_Erase.Text;
            string text = label_XModemErase;
            bool menuItemEnable = true;
            bool eraseMediaChecked = AntiTerm.MainForm.checkBox_XModem_Erase.Checked;
            bool startButtonEnabled = true;
            // A settings lock disables and clears the erase check box, disables its button, and
            // swaps in an explanation.
            if (unitInfo.IsMenuLocked())
            {
                menuItemEnable = false;
                eraseMediaChecked = false;
                text = "(Erase Media option is disabled as unit Settings Lock is active)";
            }
            // Start is disabled when both channels report zero recorded data, and enabled if
            // either is non-zero.
            if (unitInfo.GetMediaCh1() == 0 && unitInfo.GetMediaCh2() == 0)
                startButtonEnabled = false;

            if (AntiTerm.MainForm.checkBox_XModem_Erase.Enabled != menuItemEnable)
                AntiTerm.MainForm.checkBox_XModem_Erase.Enabled = menuItemEnable;
            if (AntiTerm.MainForm.checkBox_XModem_Erase.Checked != eraseMediaChecked)
                AntiTerm.MainForm.checkBox_XModem_Erase.Checked = eraseMediaChecked;


            if (AntiTerm.MainForm.button_XModem_Erase.Enabled != menuItemEnable)
                AntiTerm.MainForm.button_XModem_Erase.Enabled = menuItemEnable;
            if (!text.Equals(AntiTerm.MainForm.checkBox_XModem_Erase.Text))
                AntiTerm.MainForm.checkBox_XModem_Erase.Text = text;
            if (AntiTerm.MainForm.button_XModem_Erase.Enabled != menuItemEnable)
                AntiTerm.MainForm.button_XModem_Erase.Enabled = menuItemEnable;
            if (AntiTerm.MainForm.button_XModem_Start.Enabled != startButtonEnabled)
                AntiTerm.MainForm.button_XModem_Start.Enabled = startButtonEnabled;
        }

        private void ui_updateNegotiateMaxSpeed()
        {
            // Negotiation is available only when the serial port reports high-speed support.
            bool negotiateEnabled = AntiTerm.ComPort.isHighSpeedSupported();
            string text = "Negotiate Maximum Transfer Speed";

            // The label text is rewritten only when the enabled state flips, so the suffix appears
            // with the disable and is dropped on re-enable.
            if (AntiTerm.MainForm.checkBox_ASLMTx2_Negotiate.Enabled != negotiateEnabled)
            {
                AntiTerm.MainForm.checkBox_ASLMTx2_Negotiate.Enabled = negotiateEnabled;
                if (!negotiateEnabled)
                    text += "  (disabled as serial port used has speed restrictions)";
                AntiTerm.MainForm.checkBox_ASLMTx2_Negotiate.Text = text;
            } 
            // A disabled negotiate box is also unchecked, so GetDownloadOptions cannot request
            // maximum rate on a restricted port.
            if (!negotiateEnabled && AntiTerm.MainForm.checkBox_ASLMTx2_Negotiate.Checked)
                AntiTerm.MainForm.checkBox_ASLMTx2_Negotiate.Checked = false;
        }

        private void ui_updateASLMTx2Erase()
        {
            if (label_ASLMTx2Erase == null)
                label_ASLMTx2Erase = AntiTerm.MainForm.checkBox_ASLMTx2_Erase.Text;
            string text = label_ASLMTx2Erase;
            bool menuItemEnable = true;
            bool eraseMediaChecked = AntiTerm.MainForm.checkBox_ASLMTx2_Erase.Checked;
            bool startButtonEnabled = true;

            // Lack of erase support outranks the settings lock for the message shown.
            if (ui_IsEraseNotSupported())
            {
                menuItemEnable = false;
                eraseMediaChecked = false;
                text = "(Erase Media option is not supported for this connected device)";
            }
            else if (unitInfo.IsMenuLocked() && unitInfo.GetBusAddress() == 0)
            {
                // A settings lock blocks erase only at bus address 0; a locked unit at bus 4, say,
                // keeps the erase option enabled.
                menuItemEnable = false;
                eraseMediaChecked = false;
                text = "(Erase Media option is disabled as unit Settings Lock is active)";
            }

            if (unitInfo.GetMediaCh1() == 0 && unitInfo.GetMediaCh2() == 0)
                startButtonEnabled = false;

            if (AntiTerm.MainForm.checkBox_ASLMTx2_Erase.Enabled != menuItemEnable)
                AntiTerm.MainForm.checkBox_ASLMTx2_Erase.Enabled = menuItemEnable;
            if (AntiTerm.MainForm.checkBox_ASLMTx2_Erase.Checked != eraseMediaChecked)
                AntiTerm.MainForm.checkBox_ASLMTx2_Erase.Checked = eraseMediaChecked;
            if (AntiTerm.MainForm.button_ASLMTx2_Erase.Enabled != menuItemEnable)
                AntiTerm.MainForm.button_ASLMTx2_Erase.Enabled = menuItemEnable;
            if (!text.Equals(AntiTerm.MainForm.checkBox_ASLMTx2_Erase.Text))
                AntiTerm.MainForm.checkBox_ASLMTx2_Erase.Text = text;
            if (AntiTerm.MainForm.button_ASLMTx2_Start.Enabled != startButtonEnabled)
                AntiTerm.MainForm.button_ASLMTx2_Start.Enabled = startButtonEnabled;
        }
    }

    /*
     * Progress report for ASLMTx2 dowload. 
     * 
     * This displays the updates on an ASLMTx2 download.
     * 
     */
    class DownloadsGUI_ProgressASLMTx : IF_UIUpdate, IF_NotifyDownloadChange
    {
        /// <summary>
        /// Remembers whether the previous update reported a transfer in progress, so completion is
        /// seen as a change from true to false.
        /// </summary>
        private bool wasInProgress;
        private TransferInfo transferInfo;
        private DownloadControl downloadControl;
        private GUITitleBanner ui_guiTitleBanner;

        public DownloadsGUI_ProgressASLMTx(DownloadControl downloadControl)
        {
            this.downloadControl = downloadControl;
            ui_guiTitleBanner = new GUITitleBanner(AntiTerm.MainForm, AntiTerm.MainForm.label_Downloads_Data_Title);
        }

        public void NotifyDownloadUpdate(TransferInfo transferInfo)
        {
            // The refresh is queued before the stop check; the TransferInfo passed in is kept and
            // read later by ui_Update.
            this.transferInfo = transferInfo;
            new InvokeLater(AntiTerm.MainForm, this);
            bool now = transferInfo.isInProgress();
            // Stop is called only on the falling edge: updates reading in progress, in progress,
            // finished call StopASLMTX once, and later finished updates do not call it again. The
            // flag passed is true only for error code -2.
            if (wasInProgress && !now)
                downloadControl.StopASLMTX(transferInfo.getErrorCode() == -2);
            wasInProgress = now;
        }

        public void ui_Update()
        {
            string text;

            long transferred = transferInfo.getTransferred();
            long total = transferInfo.getTotal();
            StringBuilder sb = new StringBuilder();
            sb.Append(transferred.ToString("N0"));
            // A zero total skips the percentage and its division; 512 of 2048 gives "512 (25%)",
            // while a computed value above 100 is left out.
            if (total > 0)
            {
                int percent = (int)((transferred * 100) / total);
                if (percent <= 100)
                {
                    sb.Append(" (");
                    sb.Append(percent.ToString());
                    sb.Append("%)");
                }
            }
            text = sb.ToString();
            updateLabel(AntiTerm.MainForm.label_ASLMTx2_info_TransferredValue, text);
            text = transferInfo.getRetries().ToString();
            updateLabel(AntiTerm.MainForm.label_ASLMTx2_info_RetriesValue, text);
            text = transferInfo.getElapsedTimeAsString();
            updateLabel(AntiTerm.MainForm.label_ASLMTx2_info_ElapsedValue, text);
            text = " " + transferInfo.getTransferStateAsString();        // CHEESY LABEL ALIGNMENT HACK 
            updateLabel(AntiTerm.MainForm.label_ASLMTx2_info_StatusValue, text);

            bool transferInProgress = transferInfo.isInProgress();

            // Start and Erase are disabled and Stop enabled while a transfer runs, the reverse
            // when it ends; each is written only when it disagrees.
            if (AntiTerm.MainForm.button_ASLMTx2_Start.Enabled == transferInProgress)
                AntiTerm.MainForm.button_ASLMTx2_Start.Enabled = !transferInProgress;
            if (AntiTerm.MainForm.button_ASLMTx2_Erase.Enabled == transferInProgress)
                AntiTerm.MainForm.button_ASLMTx2_Erase.Enabled = !transferInProgress;
            if (AntiTerm.MainForm.button_ASLMTx2_Stop.Enabled != transferInProgress)
                AntiTerm.MainForm.button_ASLMTx2_Stop.Enabled = transferInProgress;
        }

        private void updateLabel(Label label, string text)
        {
            if (!label.Text.Equals(text))
                label.Text = text;
        }
    }
    class DownloadsGUI_ProgressXModem : IF_UIUpdate, IF_NotifyDownloadChange
    {
        private TransferInfo transferInfo;
        private bool wasInProgress;
        private DownloadControl downloadControl;
        private GUITitleBanner ui_guiTitleBanner;


        public DownloadsGUI_ProgressXModem(DownloadControl downloadControl)
        {
            Form mainForm = AntiTerm.MainForm;
            this.downloadControl = downloadControl;
            // Only the transfer label's banner is kept; the other three banners are created for
            // their labels and not referenced afterwards.
            ui_guiTitleBanner = new GUITitleBanner(mainForm, AntiTerm.MainForm.label_Transfer_XModem);
            new GUITitleBanner(mainForm, AntiTerm.MainForm.label_PBMode_XModem);                 // Make instant banners
            new GUITitleBanner(mainForm, AntiTerm.MainForm.label_Locked_XModem);
            new GUITitleBanner(mainForm, AntiTerm.MainForm.label_LockedButton_XModem);
        }

        public void NotifyDownloadUpdate(TransferInfo transferInfo)
        {
            this.transferInfo = transferInfo;
            new InvokeLater(AntiTerm.MainForm, this);
            bool now = transferInfo.isInProgress();
            // StopXModem runs once when a transfer goes from in progress to finished, with true
            // passed only for error code -2.
            if (wasInProgress && !now)
            {
                // ABORT State 
                downloadControl.StopXModem(
                    transferInfo.getErrorCode() == -2);
            }
            wasInProgress = now;
        }

        public void ui_Update()
        {
            string text;

            long transferred = transferInfo.getTransferred();
            // With total fixed at 0 the percentage branch is not taken, so the label shows only
            // the count, such as "4,096".
            long total = 0;
            StringBuilder sb = new StringBuilder();
            sb.Append(transferred.ToString("N0"));
            if (total > 0)
            {
                int percent = (int)((transferred * 100) / total);
                if (percent <= 100)
                {
                    sb.Append(" (");
                    sb.Append(percent.ToString());
                    sb.Append("%)");
                }
            }
            text = sb.ToString();
            updateLabel(AntiTerm.MainForm.label_XModem_info_TransferredValue, text);

            text = transferInfo.getRetries().ToString();            
            updateLabel(AntiTerm.MainForm.label_XModem_info_RetriesValue, text);

            text = transferInfo.getElapsedTimeAsString();           
            updateLabel(AntiTerm.MainForm.label_XModem_info_ElapsedValue, text);

            // Unlike the ASLMTx2 status, this text gets no leading space.
            text = transferInfo.getTransferStateAsString();
            updateLabel(AntiTerm.MainForm.label_XModem_info_StatusValue, text);

            bool transferInProgress = transferInfo.isInProgress();

            if (AntiTerm.MainForm.button_XModem_Start.Enabled == transferInProgress)
                AntiTerm.MainForm.button_XModem_Start.Enabled = !transferInProgress;
            if (AntiTerm.MainForm.button_XModem_Erase.Enabled == transferInProgress)
                AntiTerm.MainForm.button_XModem_Erase.Enabled = !transferInProgress;
            if (AntiTerm.MainForm.button_XModem_Stop.Enabled != transferInProgress)
                AntiTerm.MainForm.button_XModem_Stop.Enabled = transferInProgress;
        }

        private void updateLabel(Label label, string text)
        {
            if (!label.Text.Equals(text))
                label.Text = text;
        }
    }
}
