/*
 * Event handlers for the main form's cards. Each handler turns a button click or a combo or text
 * change into a call on the shared static AntiTerm objects (ComPort, UploadControl, DataLogging,
 * Macros), the Preferences store or a FileRequests dialog, and many then switch back to the
 * terminal card through AntiTerm.ActivateCard. The terminal settings card works on a working copy
 * held in TermSettings.EditSettings: its Paint handler creates that copy from the active settings
 * when it is null and copies its values into the controls, the change handlers write control
 * values back into it, and Apply builds a new object from it before making that object active and
 * reconnecting. Logging and upload starts check the target path first, opening a file request when
 * the name is empty and asking before replacing an existing file. Web pages and the log file are
 * opened through Process.Start, and a failure there is caught and ignored.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Timers;
using System.Windows.Forms;
using GarviTec;

using Logging;
using BriefReporting;

namespace Main {
    // User interface / forms functions
    public partial class MainForm : Form {
        /////////////////////////////////////////////////////////////////////////////////////////////////////
        // Card: Term Panel
        private void buttonTermPanel_Connect_Click (object sender, EventArgs e) {
            // Toggles the link: a click disconnects when connected and otherwise connects with the
            // active settings, not with any pending edits on the settings card.
            ComPort comPort = AntiTerm.ComPort;
            if (comPort.IsConnected()) {
                comPort.Disconnect();
            } else {
                comPort.ConnectTerminal(TermSettings.GetActiveInstance());
            }
        }
        
        /// <summary>
        /// Only switches cards; the settings controls are filled when the settings group box
        /// paints.
        /// </summary>
        private void buttonTermPanel_Settings_Click ( object sender, EventArgs e ) {
            AntiTerm.ActivateCard ( AntiTerm.MainCards.CARD_TERMSETTINGS );
        }
        
        private void buttonTermPanel_Clear_Click ( object sender, EventArgs e ) {
            termPanel.Clear ( true );
        }
        
        private void buttonTermPanel_ZoomPlus_Click ( object sender, EventArgs e ) {
            termPanel.FontSizePlus ( true );
        }
        
        private void buttonTermPanel_ZoomMinus_Click ( object sender, EventArgs e ) {
            termPanel.FontSizeMinus ( true );
        }
        
        private void buttonTermPanel_Snapshot_Click ( object sender, EventArgs e ) {
            // ToString fills usedRows by reference, so the snapshot receives the panel text, its
            // row count and the current font size from Preferences.
            int usedRows = 0;
            // The new SnapShot is not stored in a variable, so constructing it is the whole action
            // of this click.
            new SnapShot ( AntiTerm.TermPanel.ToString ( ref usedRows ), usedRows, Preferences.GetTermFontSize() );
        }
        
        private void buttonTermPanel_SendFile_Click ( object sender, EventArgs e ) {
            // The send dialog is given AntiTerm.TermTx, the object the chosen file is sent
            // through.
            FileRequests.OpenSendRequest ( AntiTerm.TermTx );
        }

        /// <summary>
        /// Drawing of the display surface is handed to the terminal panel object together with the
        /// paint arguments.
        /// </summary>
        private void termPanelDisplay_Paint ( object sender, PaintEventArgs e ) {
            termPanel.ui_paintComponent ( sender, e );
        }
        
        /// <summary>
        /// This overload takes plain EventArgs and asks for a repaint with argument 20 instead of
        /// drawing directly; the null check skips events that arrive while termPanel is not
        /// assigned.
        /// </summary>
        private void termPanelDisplay_Paint ( object sender, EventArgs e ) {
            if ( termPanel != null ) {
                termPanel.Repaint ( 20 );
            }
        }
        private void button_Logging_Terminal_Click (object sender, EventArgs e) {
            AntiTerm.ActivateCard ( AntiTerm.MainCards.CARD_TERMINAL );
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////
        // Card: Preferences
        private void label_Prefs_LogInfo2_Click(object sender, EventArgs e) {
            // The status message is set only after Process.Start returns, so a launch that throws
            // leaves the status unchanged and the exception is swallowed.
            try {
                string location = "http://www.datalogger.example";
                Process.Start(location);
                StatusMessage.set("Opening " + location);
            } catch (Exception) {
            }
        }

        private void button_Preferences_Terminal_Click(object sender, EventArgs e) {
            AntiTerm.ActivateCard (AntiTerm.MainCards.CARD_TERMINAL);
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////
        // Card: About
        private void button_About_Terminal_Click(object sender, EventArgs e) {
            AntiTerm.ActivateCard(AntiTerm.MainCards.CARD_TERMINAL);
        }

        private void about_pictureBox1_Click(object sender, EventArgs e) {
            try {
                // Same pattern as the preferences link: launch first, report in the status line
                // only on success.
                string location = AntiTerm.ANTICYCLONE_URL;
                Process.Start(location);
                StatusMessage.set("Opening " + location);
            } catch (Exception) {
            }
        }

        private void about_UserGuideLink_Click(object sender, EventArgs e) {
            try {
                string location = AntiTerm.USER_GUIDE_URL;
                string version;

                // get version string up to first space
                version = AntiTerm.PROGRAM_VERSION.Trim();
                // Example: a trimmed version of "2.3 beta" has its first space at 3, and
                // Substring(0, 3) keeps "2.3"; with no space IndexOf gives -1 and the whole
                // trimmed string is kept. After Trim a space can never be at position 0.
                int posn = version.IndexOf(' ');
                if (posn > 0) {
                    version = version.Substring(0, posn);
                }

                // The version goes into the generator under the key "ver", and getURL's text is
                // appended directly to the guide location when the browser is launched.
                URLGenVC urlGen = new URLGenVC();
                urlGen.add("ver", version);

                // Here the status is set before launching, so it appears even when Process.Start
                // then fails.
                StatusMessage.set("Opening " + location);

                Process.Start(location + urlGen.getURL());

            } catch (Exception) {
            }
        }

        private void button_Uploads_Terminal_Click(object sender, EventArgs e) {
            AntiTerm.ActivateCard(AntiTerm.MainCards.CARD_TERMINAL);
        }

        private void button_Macros_Terminal_Click(object sender, EventArgs e) {
            AntiTerm.ActivateCard (AntiTerm.MainCards.CARD_TERMINAL);
        }

        private void button_TermSettings_Terminal_Click(object sender, EventArgs e) {
            AntiTerm.ActivateCard(AntiTerm.MainCards.CARD_TERMINAL);
        }

        private void button_Visualise_Terminal_Click(object sender, EventArgs e) {
            AntiTerm.ActivateCard(AntiTerm.MainCards.CARD_TERMINAL);
        }

        // Card: Terminal Settings
        private void groupBox_termStgs_Paint(object sender, PaintEventArgs e) {
            // The port list is read before the edit copy so a fresh copy can force a rescan by
            // setting ports to null.
            string [] ports = ComSettings.ComPortNames;
            TermSettings ts = TermSettings.EditSettings;

            // No edit copy means the card is shown fresh or after Cancel cleared it: copy the
            // active settings so edits do not touch them until Apply, and force the port list to
            // be rebuilt.
            if ( ts == null ) {
                ts = new TermSettings ( TermSettings.GetActiveInstance() );
                TermSettings.EditSettings = ts;
                ports = null;
            }

            // The combo is cleared and refilled from a new scan; the null check guards a scan that
            // produced no list.
            if ( ports == null ) {
                ComSettings.UpdateComPortNames ();
                comboBoxtermStgs_ComPort.Items.Clear();
                if (ComSettings.ComPortNames != null) {
                    foreach (string name in ComSettings.ComPortNames) {
                        comboBoxtermStgs_ComPort.Items.Add(name);
                    }
                }
            }

            // Select the stored port, or the first entry when it is no longer listed (IndexOf
            // returns -1). Changing SelectedIndex raises the port combo's SelectedIndexChanged,
            // which writes the shown name back into EditSettings.
            int index = comboBoxtermStgs_ComPort.Items.IndexOf(ts.GetPortName());
            if (index < 0) index = 0;

            comboBoxtermStgs_ComPort.SelectedIndex = index;
            comboBoxtermStgs_Baud.Text = ts.GetBaudRate().ToString();

            // Parity, stop bits, enter mode and display CR are kept as indices matching the combo
            // item order, so the getters feed SelectedIndex directly; data bits are found by item
            // text instead, e.g. 8 selects the item "8".
            comboBoxtermStgs_Parity.SelectedIndex = ts.GetParity();
            comboBoxtermStgs_DataBits.SelectedIndex = comboBoxtermStgs_DataBits.Items.IndexOf(ts.GetDataBits().ToString());
            comboBoxtermStgs_StopBits.SelectedIndex = ts.GetStopBits();

            comboBox_termStgs_Keyboard_CRLF.SelectedIndex = (int)ts.GetTermEnterMode();
            textBox_termStgs_TabSize.Text = ts.GetTermTabSize().ToString();
            textBox_termStgs_FontSize.Text = ts.GetTermFontSize().ToString();
            comboBox_termStgs_DisplayCR.SelectedIndex = (int)ts.GetTermDisplayCR();
        }

        /// <summary>
        /// Loads a fixed serial preset (115200 baud, parity index 0, 8 data bits, stop bit index 0)
        /// into the edit copy only. Invalidate repaints the group box, and its Paint handler pushes
        /// these values into the controls. EditSettings must not be null here, so the card has to
        /// have painted first.
        /// </summary>
        private void button_termStgs_ElsaLixDefaults_Click(object sender, EventArgs e) {
            TermSettings.EditSettings.SetBaudRate(115200);
            TermSettings.EditSettings.SetParity(0);
            TermSettings.EditSettings.SetDataBits(8);
            TermSettings.EditSettings.SetStopBits(0);

            groupBox_termStgs.Invalidate();
        }
        
        private void button_termStgs_Apply_Click ( object sender, EventArgs e ) {
            // A new TermSettings is built from the edit copy and that new object is made active,
            // so EditSettings stays the card's working object.
            TermSettings ts = new TermSettings ( TermSettings.EditSettings );
            ts.SetActive ();
            // Font size goes to Preferences before the reconnect, then the terminal card is shown.
            Preferences.SetTermFontSize ( ts.GetTermFontSize (), true );
            AntiTerm.ComPort.ConnectTerminal ( ts );
            AntiTerm.ActivateCard ( AntiTerm.MainCards.CARD_TERMINAL );
        }
        
        private void button_termStgs_ApplySave_Click(object sender, EventArgs e) {
            TermSettings ts = new TermSettings(TermSettings.EditSettings);
            ts.SetActive();
            Preferences.SetTermFontSize(ts.GetTermFontSize(), true);
            AntiTerm.ComPort.ConnectTerminal(ts);
            AntiTerm.ActivateCard(AntiTerm.MainCards.CARD_TERMINAL);

            // Applies exactly as the Apply button does, then writes the COM and terminal sections,
            // so the saved values are the ones just made active.
            Preferences.SaveCom ( false );
            Preferences.SaveTerm ( true );
        }
        
        private void button_termStgs_SetDefaults_Click ( object sender, EventArgs e ) {
            // Note: just create a new TermSettings() as previous values are recovered
            // when we set out GUI invalid.
            TermSettings.EditSettings = new TermSettings();
            // Invalidate makes the Paint handler copy the defaults into the controls.
            groupBox_termStgs.Invalidate();
        }
        
        private void button_termStgs_Cancel_Click ( object sender, EventArgs e ) {
            // Dropping the edit copy discards pending changes; the next paint of the card starts
            // again from the active settings.
            TermSettings.EditSettings = null;
            AntiTerm.ActivateCard ( AntiTerm.MainCards.CARD_TERMINAL );
        }
        
        private void comboBoxtermStgs_ComPort_SelectedIndexChanged(object sender, EventArgs e) {
            // These change handlers use ?. because the controls can raise change events while
            // EditSettings is null; the value is then not stored anywhere.
            TermSettings.EditSettings?.SetPortName(comboBoxtermStgs_ComPort.Text);
        }
        
        private void comboBoxtermStgs_Baud_SelectedIndexChanged(object sender, EventArgs e) {
            // Text that does not parse, such as an empty box, falls back to 115200 instead of
            // throwing.
            int baud = 115200;
            try {
                baud = int.Parse(comboBoxtermStgs_Baud.Text);
            } catch (Exception) {
                baud = 115200;
            }
            TermSettings.EditSettings?.SetBaudRate(baud);
        }

        private void comboBoxtermStgs_StopBits_SelectedIndexChanged(object sender, EventArgs e) {
            // Stop bits and parity are stored as combo indices, matching how the Paint handler
            // reads them back.
            TermSettings.EditSettings?.SetStopBits(comboBoxtermStgs_StopBits.SelectedIndex);
        }

        private void comboBoxtermStgs_DataBits_SelectedIndexChanged(object sender, EventArgs e) {
            // Data bits are parsed from the item text with no fallback, so every item in this
            // combo has to be a number.
            TermSettings.EditSettings?.SetDataBits(int.Parse(comboBoxtermStgs_DataBits.Text));
        }

        private void comboBoxtermStgs_Parity_SelectedIndexChanged(object sender, EventArgs e) {
            TermSettings.EditSettings?.SetParity(comboBoxtermStgs_Parity.SelectedIndex);
        }

        private void comboBox_termStgs_Keyboard_CRLF_SelectedIndexChanged(object sender, EventArgs e) {
            // The index is cast straight to the enum, so the item order must follow the TermEnter
            // values.
            TermSettings.EditSettings?.SetTermEnterMode((TermSettings.TermEnter)comboBox_termStgs_Keyboard_CRLF.SelectedIndex);
        }

        private void textBox_termStgs_TabSize_TextChanged(object sender, EventArgs e) {
            // Unparsable tab size text falls back to 8.
            int tabs = 8;
            try {
                tabs = int.Parse(textBox_termStgs_TabSize.Text);
            } catch (Exception) {
                tabs = 8;
            }
            TermSettings.EditSettings?.SetTermTabSize(tabs);
        }

        /// <summary>
        /// Typed baud values are stored on every keystroke with the same 115200 fallback; e.g.
        /// typing "9600" stores 9, 96, 960 and then 9600.
        /// </summary>
        private void comboBoxtermStgs_Baud_TextChanged(object sender, EventArgs e) {
            int baud = 115200;
            try {
                baud = int.Parse(comboBoxtermStgs_Baud.Text);
            } catch (Exception) {
                baud = 115200;
            }
            TermSettings.EditSettings?.SetBaudRate(baud);
        }

        private void textBox_termStgs_FontSize_TextChanged(object sender, EventArgs e) {
            // Font size is parsed as a double, with 10 as the fallback for text that does not
            // parse.
            double size = 10D;
            try {
                size = double.Parse(textBox_termStgs_FontSize.Text);
            } catch (Exception) {
                size = 10D;
            }
            TermSettings.EditSettings?.SetTermFontSize(size);
        }
        
        private void comboBox_termStgs_DisplayCR_SelectedIndexChanged(object sender, EventArgs e) {
            // As with enter mode, the combo order must follow the TermDisplayCR values.
            TermSettings.EditSettings?.SetTermDisplayCR((TermSettings.TermDisplayCR)comboBox_termStgs_DisplayCR.SelectedIndex);
        }


        // Card: Macros
        private void button_MacroCodes_DateTime_Click(object sender, EventArgs e) {
            // check and return if not active (for keypress)
            if (AntiTerm.ActiveCard != AntiTerm.MainCards.CARD_MACROS) {
                return;
            }
            // The combo index picks the entry to insert; Macros does the insertion, then focus
            // goes back to the macro text box being edited so typing can continue.
            int selected = this.comboBox_MacroCodes_DateTime.SelectedIndex;
            AntiTerm.Macros.DoCodes_DateAndTime(selected);
            Macros.GetCurrentTextBox()?.Focus();
        }

        private void comboBox_MacroCodes_DateTime_SelectedIndexChanged(object sender, EventArgs e) {
            // Choosing an item inserts at once by reusing the button handler, card check included.
            button_MacroCodes_DateTime_Click(sender, e);
        }

        private void button_MacroCodes_CheckSum_Click(object sender, EventArgs e) {
            // check and return if not active (for keypress)
            if (AntiTerm.ActiveCard != AntiTerm.MainCards.CARD_MACROS) {
                return;
            }
            int selected = this.comboBox_MacroCodes_Checksum.SelectedIndex;
            // Same flow as the date and time button, for the checksum group.
            AntiTerm.Macros.DoCodes_Checksum(selected);
            Macros.GetCurrentTextBox()?.Focus();
        }

        private void comboBox_MacroCodes_Checksum_SelectedIndexChanged(object sender, EventArgs e) {
            // Every code combo below forwards to its button handler in the same way.
            button_MacroCodes_CheckSum_Click(sender, e);
        }

        private void button_MacroCodes_Characters_Click(object sender, EventArgs e) {
            // check and return if not active (for keypress)
            if (AntiTerm.ActiveCard != AntiTerm.MainCards.CARD_MACROS) {
                return;
            }
            int selected = this.comboBox_MacroCodes_Characters.SelectedIndex;
            AntiTerm.Macros.DoCodes_Characters(selected);
            Macros.GetCurrentTextBox()?.Focus();
        }

        private void comboBox_MacroCodes_Characters_SelectedIndexChanged(object sender, EventArgs e) {
            button_MacroCodes_Characters_Click(sender, e);
        }

        private void button_MacroCodes_EndOfLine_Click(object sender, EventArgs e) {
            // check and return if not active (for keypress)
            if (AntiTerm.ActiveCard != AntiTerm.MainCards.CARD_MACROS) {
                return;
            }
            int selected = this.comboBox_MacroCodes_EndOfLine.SelectedIndex;
            AntiTerm.Macros.DoCodes_EndOfLine(selected);
            Macros.GetCurrentTextBox()?.Focus();
        }

        private void comboBox_MacroCodes_EndOfLine_SelectedIndexChanged(object sender, EventArgs e) {
            button_MacroCodes_EndOfLine_Click(sender, e);
        }

        private void button_MacroCodes_Counter_Click(object sender, EventArgs e) {
            // check and return if not active (for keypress)
            if (AntiTerm.ActiveCard != AntiTerm.MainCards.CARD_MACROS) {
                return;
            }
            int selected = this.comboBox_MacroCodes_Counter.SelectedIndex;
            // Counter codes follow the same insert and refocus sequence.
            AntiTerm.Macros.DoCodes_Counter(selected); 
            Macros.GetCurrentTextBox()?.Focus();
        }

        private void comboBox_MacroCodes_Counter_SelectedIndexChanged(object sender, EventArgs e) {
            button_MacroCodes_Counter_Click(sender, e);
        }
        
        private void button_MacroCodes_Special_Click ( object sender, EventArgs e ) {
            // check and return if not active (for keypress)
            if ( AntiTerm.ActiveCard != AntiTerm.MainCards.CARD_MACROS ) {
                return;
            }
            int selected = this.comboBox_MacroCodes_Special.SelectedIndex;
            // Special codes complete the set of code groups handled this way.
            AntiTerm.Macros.DoCodes_Special ( selected );
            Macros.GetCurrentTextBox()?.Focus();
        }
        
        private void comboBox_MacroCodes_Special_SelectedIndexChanged(object sender, EventArgs e) {
            button_MacroCodes_Special_Click(sender, e);
        }

        private void button_Macros_Save_Click(object sender, EventArgs e) {
            // Save copy of macros to file
            Preferences.SaveMacros(true);
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////
        // Card: Preferences
        // Preferences Save button
        private void button_Prefs_Save_Click(object sender, EventArgs e) {
            // Calculate mask
            int mask = 0;
            // Each ticked box sets one bit: ComPort 1, Term 2, TermSend 4, Macros 8, Logging 32 (1
            // << 5), Uploads 64 (1 << 6); 16 is never set here. Example: Term and Logging ticked
            // gives 2 | 32 = 34.
            if (checkBox_Prefs_ComPort.Checked) { mask = mask | 1; }
            if (checkBox_Prefs_Term.Checked) { mask = mask | 2; }
            if (checkBox_Prefs_TermSend.Checked) { mask = mask | 4; }
            if (checkBox_Prefs_Macros.Checked) { mask = mask | 8; }
            if (checkBox_Prefs_Logging.Checked) { mask = mask | ( 1 << 5 ) ; }
            if (checkBox_Prefs_Uploads.Checked) { mask = mask | ( 1 << 6 ) ; }

            // Check if anything to save
            if (mask != 0) {
                // Only a non-zero mask reaches SaveUsingMask; with nothing ticked the user is just
                // told so.
                Preferences.SaveUsingMask(mask);
                StatusMessage.set("Selected settings written to file");
            } else {
                StatusMessage.set("No settings selected");
            }
        }

        private void button_Prefs_Restore_Click(object sender, EventArgs e) {

            // Restores preferences
            Preferences.SetRestore();

            // Both reset buttons end on the terminal card once Preferences has been changed.
            AntiTerm.ActivateCard(AntiTerm.MainCards.CARD_TERMINAL);
        }

        private void button_Prefs_Defaults_Click(object sender, EventArgs e) {

            // Set defaults
            Preferences.SetDefaults();

            AntiTerm.ActivateCard(AntiTerm.MainCards.CARD_TERMINAL);
        }

        ////////////////////////////////////////////////////////////////////////////////////////////////////
        private void button_Preferences_Terminal_Click_1(object sender, EventArgs e) {
            AntiTerm.ActivateCard(AntiTerm.MainCards.CARD_TERMINAL);
        }

        // Visualise:
        private void panel_Visualise_GPS_Display_Paint ( object sender, PaintEventArgs e ) {
            // Drawing of this panel is handed to ui_AzElUpdate on AntiTerm.Visualise_GPS, given
            // the panel and the paint arguments.
            AntiTerm.Visualise_GPS.ui_AzElUpdate ( panel_Visualise_GPS_Display, e);
        }

        private void comboBoxVisualise_GPS_SourceType_SelectedIndexChanged ( object sender, EventArgs e ) {
            // The index is cast to NavSatTypes, so the combo order must follow that enum.
            Preferences.SetNavRxType ( (NavSat.NavSatTypes)comboBoxVisualise_GPS_SourceType.SelectedIndex, true );
        }

        ////////////////////////////////////////////////////////////////////////////////////////////////////
        // Data Logging card
        private void textBox2_Enter(object sender, EventArgs e) {
        }
        private void radioButton_Logging_Overwrite_CheckedChanged(object sender, EventArgs e) {
        }

        private void radioButton_Logging_Append_CheckedChanged(object sender, EventArgs e) {
        }
        
        private void checkBox_Logging_SessionHeader_CheckedChanged(object sender, EventArgs e) { }
        
        private void checkBox_Logging_Hex_CheckedChanged(object sender, EventArgs e) {
            // Bytes per row only applies to hex logging, so its box and label are enabled with the
            // hex option.
            this.textBox_logging_BytesPerRow.Enabled = checkBox_Logging_Hex.Checked;
            label_Logging_BytesPerRow.Enabled = checkBox_Logging_Hex.Checked; 
        }

        private void button_Logging_FileNameRequest_Click ( object sender, EventArgs e ) {
            // The file dialog receives the options currently set on the logging card.
            FileRequests.OpenLoggingRequest ( GetLoggingOptions ());
        }

        // Save stored log file name as text box updated (not just when Req button clicked)
        private void textBox_Logging_FileName_Leave(object sender, EventArgs e) {
            // The cast assumes this handler is only attached to a TextBox.
            Preferences.SetPrefsLoggingFileName(((TextBox)sender).Text);
        }

        private void button_Logging_Start_Click(object sender, EventArgs e) {
            // A null or empty name refreshes the card and opens the file request instead of
            // starting; logging does not begin on this click.
            string path = Preferences.GetPrefsLoggingFileName();

            // Invalid path? send of file request
            if ((path == null) || (path.Length == 0)) {
                AntiTerm.DataLogging.ui_Update();
                FileRequests.OpenLoggingRequest(GetLoggingOptions());
                return;
            }

            LoggingOptions lo = GetLoggingOptions();
            // Only overwrite mode asks before replacing an existing file; append mode keeps it.
            if (!lo.IsAppend()) {
                try {
                    if (File.Exists(path)) {
                        // Ask user to confirm overwrite
                        if (MessageBox.Show(
                            "Output file already exits.\nDo you want to replace it?",
                            "Confirm Log File Overwrite",
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No) {
                            return;
                        }
                    }
                } catch (Exception) {
                    // keep calm and carry on (start will report error)
                }
            }

            // Start receives the same options object that decided whether to ask.
            AntiTerm.DataLogging.Start(lo);

            AntiTerm.ActivateCard(AntiTerm.MainCards.CARD_TERMINAL);
        }
        
        private void button_Logging_Stop_Click(object sender, EventArgs e) {
            // Stop is called whatever the current logging state is.
            AntiTerm.DataLogging.Stop();
        }

        ////////////////////////////////////////////////////////////////////////////////////////////////////
        // Uploads card
        private void checkBox_Uploads_AutoConnect_CheckedChanged(object sender, EventArgs e) {
        }

        private void button_Uploads_UnitInfo_Connect_Click(object sender, EventArgs e) {
        }
        private void checkBox_Uploads_UnitInfo_ASCMDBus_CheckedChanged(object sender, EventArgs e) {
            // Ticking enables the address controls and sends the selected address; unticking sends
            // 0, which uploads_unitInfo_NewBusAddress reads as not using the bus.
            bool state =  checkBox_Uploads_UnitInfo_ASCMDBus.Checked;
            label_Uploads_UnitInfo_BusAddress.Enabled = state;
            comboBox_Uploads_UnitInfo_BusAddress.Enabled = state;
            if (state) {
                uploads_unitInfo_UseBusAddress();
            } else {
                AntiTerm.UploadControl.SetASLMTx_busAddress(0);
            }
        }

        private void comboBox_Uploads_UnitInfo_BusAddress_SelectedIndexChanged(object sender, EventArgs e) {
            uploads_unitInfo_UseBusAddress();
        }

        private void uploads_unitInfo_UseBusAddress() {
            // The combo is zero-based and addresses start at 1: index 0 gives address 1, index 3
            // gives 4. The ?. skips the call while UploadControl is null.
            int busAddress = comboBox_Uploads_UnitInfo_BusAddress.SelectedIndex + 1;
            AntiTerm.UploadControl?.SetASLMTx_busAddress(busAddress);
        }

        // Note: this is called to update address if changed by UploadControl
        // Note: bus address may be forced invalid (as menu change is requested for invalid bus address) 
        public void uploads_unitInfo_NewBusAddress() {
            // Reverse mapping of the above, with address 0 meaning no bus. Example: address 5
            // ticks the box and selects index 4; address 0 unticks it, disables the controls and
            // selects index 0.
            int address = AntiTerm.UploadControl.GetASLMTx_busAddress();
            bool isUsingBus = address != 0;
            
            // Update checkbox if changed (maybe due to invalid bus specified or invalidated)
            if ( checkBox_Uploads_UnitInfo_ASCMDBus.Checked != isUsingBus ) {
                checkBox_Uploads_UnitInfo_ASCMDBus.Checked = isUsingBus;
            }
            
            label_Uploads_UnitInfo_BusAddress.Enabled = isUsingBus;
            comboBox_Uploads_UnitInfo_BusAddress.Enabled = isUsingBus;
            // Clamping to 1 keeps the index at 0 or above, so SelectedIndex never receives -1 or
            // less.
            if ( address <= 0 ) { 
                address = 1;
            }
            comboBox_Uploads_UnitInfo_BusAddress.SelectedIndex = address - 1;
        }
        
        private void button_Uploads_Unlock_Click ( object sender, EventArgs e ) {
            AntiTerm.UploadControl.RequestUnlock();
        }
        
        // XModem
        private void checkBox_XModem_StripPadding_CheckedChanged(object sender, EventArgs e) {
            // Both XModem options are written to Preferences as soon as they change.
            Preferences.Set_Uploads_XModem_Strip(checkBox_XModem_StripPadding.Checked);
        }

        private void checkBox_XModem_Erase_CheckedChanged(object sender, EventArgs e) {
            Preferences.Set_Uploads_XModem_Erase(checkBox_XModem_Erase.Checked);
        }
        
        private void button_XModem_FileName_Click ( object sender, EventArgs e ) {
            // The XModem handlers ask GetUploadOptions for options with 2, the ASLMTx2 handlers
            // with 1; the dialog only opens when options come back non-null.
            UploadOptions uploadOptions = AntiTerm.UploadControl.GetUploadOptions( 2 );
            if ( uploadOptions != null ) {
                FileRequests.OpenUploadXModemRequest ( uploadOptions );
            }
        }
        
        // Save stored file name as text box updated (not just when Req button clicked)
        private void textBox_XModem_FileName_Leave(object sender, EventArgs e) {
            // Storing on Leave keeps a typed name even when the file dialog is never used.
            Preferences.SetUploadXModemFileName(textBox_XModem_FileName.Text);
        }

        private void button_XModem_Start_Click(object sender, EventArgs e) {
            UploadOptions options = AntiTerm.UploadControl.GetUploadOptions( 2 );
            // OutFileName is the file the transfer writes into; an empty name opens the file
            // request instead of starting.
            string pathname = options.OutFileName;

            // Invalid path? send of file request
            if ( pathname.Length == 0 ) {
                FileRequests.OpenUploadXModemRequest(options);
                return;
            }

            try {
                if ( File.Exists (pathname) ) {
                    // Ask user to confirm overwrite
                    if ( MessageBox.Show(
                        "Output file already exits.\nDo you want to replace it?",
                        "Confirm Start Transfer",
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No ) {
                        return;
                    }
                }
                
                // FileMode.Create makes or empties the file only after the prompt, with an
                // 8192-byte buffer. The stream and the change notifier go to StartXModem, and this
                // handler does not close the stream.
                BufferedOutputStream stream = new BufferedOutputStream ( new FileStream ( pathname, FileMode.Create ), 8192 );
                IF_NotifyUploadChange notify = AntiTerm.UploadControl.GetNotifyUploadChange ();
                AntiTerm.UploadControl.StartXModem ( stream, notify, options );

            } catch (Exception e2) {
                // Failures opening the file or starting are written to the console only; the user
                // gets no message from this handler.
                Console.WriteLine ( "button_XModem_Start_Click: " + e2.ToString() );
            }
        }
        
        private void button_XModem_Erase_Click ( object sender, EventArgs e ) {
            // Erasing needs a Yes answer; EraseMedia receives null.
            if ( MessageBox.Show (
                "Are you sure you want to erase all recorded data on the connected unit?",
                "ERASE RECORDED DATA",
                 MessageBoxButtons.YesNo,
                 MessageBoxIcon.Exclamation) == System.Windows.Forms.DialogResult.Yes ) {
               AntiTerm.UploadControl.EraseMedia ( null );
            }
        }

        private void button_XModem_Stop_Click(object sender, EventArgs e) {
            // The XModem and ASLMTx2 stop handlers both pass false.
            AntiTerm.UploadControl.StopXModem(false);
        }
        
        // ASLMTx2
        private void checkBox_ASLMTx2_Negotiate_CheckedChanged(object sender, EventArgs e) {
            // The Negotiate box drives the ASLMTx2 maximum speed preference.
            Preferences.Set_Uploads_ASLMTx2_MaxSpeed(checkBox_ASLMTx2_Negotiate.Checked);
        }

        private void checkBox_ASLMTx2_Erase_CheckedChanged(object sender, EventArgs e) {
            Preferences.Set_Uploads_ASLMTx2_Erase ( checkBox_ASLMTx2_Erase.Checked );
        }
        
        private void button_ASLMTx2_FileName_Click(object sender, EventArgs e) {
            UploadOptions uploadOptions = AntiTerm.UploadControl.GetUploadOptions( 1 );
            if ( uploadOptions != null ) {
                FileRequests.OpenUploadASLMTx2Request ( uploadOptions );
            }
        }
        
        // Save stored file name as text box updated (not just when Req button clicked)
        private void textBox_ASLMTx2_FileName_Leave(object sender, EventArgs e) {
            // The name is stored both on Leave and on each text change, so the preference follows
            // every keystroke.
            Preferences.Set_Uploads_ASLMTx2FileName(textBox_ASLMTx2_FileName.Text);
        }

        private void textBox_ASLMTx2_FileName_TextChanged(object sender, EventArgs e) {
            Preferences.Set_Uploads_ASLMTx2FileName(textBox_ASLMTx2_FileName.Text);
        }

        private void button_ASLMTx2_Start_Click(object sender, EventArgs e) {
            // Same start sequence as XModem, using options requested with 1 and handing the stream
            // to StartASLMTX.
            UploadOptions options = AntiTerm.UploadControl.GetUploadOptions( 1 );

            string pathname = options.OutFileName;

            // Invalid path? send of file request
            if ( pathname.Length == 0 ) {
                FileRequests.OpenUploadASLMTx2Request(options);
                return;
            }

            try {
                if ( File.Exists ( pathname ) ) {
                    // Ask user to confirm overwrite
                    if ( MessageBox.Show ( "Output file already exits.\nDo you want to replace it?",
                        "Confirm Start Transfer",
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question ) == System.Windows.Forms.DialogResult.No ) {
                        return;
                    }
                }

                // The file is created only after the overwrite prompt and passed on open to the
                // transfer.
                BufferedOutputStream stream = new BufferedOutputStream ( new FileStream ( pathname, FileMode.Create ), 8192 );
                IF_NotifyUploadChange notify = AntiTerm.UploadControl.GetNotifyUploadChange ();
                AntiTerm.UploadControl.StartASLMTX ( stream, notify, options );

            } catch (Exception e2) {
                // As for XModem, a failure here is only logged to the console.
                Console.WriteLine ( "button_ASLMTx2_Start_Click: " + e2.ToString () );
            }
        }

        private void button_ASLMTx2_Erase_Click(object sender, EventArgs e) {
            if ( MessageBox.Show (
                 "Are you sure you want to erase all recorded data on the connected unit?",
                 "ERASE RECORDED DATA",
                  MessageBoxButtons.YesNo,
                  MessageBoxIcon.Exclamation ) == System.Windows.Forms.DialogResult.Yes ) {
                    // Same confirmation as the XModem erase before calling EraseMedia with null.
                    AntiTerm.UploadControl.EraseMedia ( null );
            }
        }

        private void button_ASLMTx2_Stop_Click(object sender, EventArgs e) {
            AntiTerm.UploadControl.StopASLMTX(false);
        }

        //////////////////////////////////////////////////////////////////////////////////
        // Log file open (simple app system call - currently only Windows supported)
        private void button_Logging_Open_Click(object sender, EventArgs e) {
            // Opens the log file with the program the system associates with it; an empty name, a
            // missing file or a launch failure does nothing.
            string path = Preferences.GetPrefsLoggingFileName();
            if (!string.IsNullOrEmpty(path)) {
                try {
                    if (File.Exists(path)) {

                        Process p = new Process();
                        p.StartInfo = new ProcessStartInfo(path);
                        p.Start();
                    }
                } catch (Exception) {
                }
            }
        }

        //////////////////////////////////////////////////////////////////////////////////
        // ASLMTx2 Logs extract
        private void button_ASLMTx2_Extract_Click(object sender, EventArgs e) {
            // Open the extract form
            GarviTecHandler.Open(Preferences.Get_Uploads_ASLMTx2FileName());
        }
        //////////////////////////////////////////////////////////////////////////////////
        private void label_Uploads_InfoText4_Click(object sender, EventArgs e) {
            
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////
        // Card: About
        private void button_About_Terminal_Click_1(object sender, EventArgs e) {
            AntiTerm.ActivateCard(AntiTerm.MainCards.CARD_TERMINAL);
        }

        // Update (Need Instrument shown)
        private void checkBox_Upgrades_ForceSingle_CheckedChanged(object sender, EventArgs e) {
        }

        private void button_Upgrades_DetectUnit_Click(object sender, EventArgs e) {
        }

        private void checkBox_Upgrades_BusConnect_CheckedChanged(object sender, EventArgs e) {
        }

        private void comboBox_Upgrades_BusAddress_SelectedIndexChanged(object sender, EventArgs e) {
        }

        private void label_Upgrades_WebLink_Click(object sender, EventArgs e) {
            // The status box is written before launching, so it shows even if the browser fails to
            // open.
            AntiTerm.MainForm.richTextBox_Upgrades_Status.AppendText("\n Opening the ElsaLix Upgrades page using the system default browser...please wait\n");
            try {
                string location = "http://www.datalogger.example/upgrades.html";
                StatusMessage.set("Opening " + location);
                Process.Start(location);
            } catch (Exception) {
            }
        }

        private void button_Upgrades_Check_Click(object sender, EventArgs e) {
            // The force-single setting is read from the checkbox at click time and passed to the
            // upgrades GUI's check.
            bool forceSingle = AntiTerm.MainForm.checkBox_Upgrades_ForceSingle.Checked;
            IF_Upgrades upgradesGUI = AntiTerm.UploadControl.GetUpgradesGUI();
            upgradesGUI.ui_doCheck ( forceSingle );
        }

        private void button_Upgrades_Now_Click(object sender, EventArgs e) {
            if ( MessageBox.Show ( "Are you sure you want to modify the connected unit firmware?",
                                   "CONNECTED UNIT FIRMWARE UPDATE",
                                   MessageBoxButtons.YesNo,
                                   MessageBoxIcon.Exclamation ) == System.Windows.Forms.DialogResult.Yes ) {
                bool forceSingle = AntiTerm.MainForm.checkBox_Upgrades_ForceSingle.Checked;
                IF_Upgrades upgradesGUI = AntiTerm.UploadControl.GetUpgradesGUI ();
                // The upgrade runs only after the user confirms, with the same force-single flag
                // as the check.
                upgradesGUI.ui_doUpgrade ( forceSingle );
                if ( button_Upgrades_Check.Enabled ) {
                    button_Upgrades_Check.Focus (); // prevent scroll!
                }
            }
        }


        private void button_Upgrades_Terminal_Click(object sender, EventArgs e) {
            // While an upgrade is running the click is ignored and the card stays open.
            if ( AntiTerm.GetBusyState() != AntiTerm.BusyState.UPGRADING ) {
                AntiTerm.ActivateCard ( AntiTerm.MainCards.CARD_TERMINAL );
            }
        }

        // Open user guide in default manner
        private void button_Upgrades_OpenUserGuide_Click ( object sender, EventArgs e ) {
            // The connected product's ID picks the guide, with the force-single checkbox passed as
            // isMultiBus; a null URL writes an error to the status box instead.
            ASLProductInfo prodInfo = ASLProductInfo.GetCurrentConnectedProduct();
            int prodID = prodInfo.GetASLConfig().GetProductID();
            bool isMultiBus = AntiTerm.MainForm.checkBox_Upgrades_ForceSingle.Checked;
            string guideUrl = UserGuides.GetUserGuideURL(prodID, isMultiBus);

            if (guideUrl != null) {
                AntiTerm.MainForm.richTextBox_Upgrades_Status.AppendText ( "\n Opening User Guide in the system default browser...please wait\n" );
                    try {
                        StatusMessage.set ( "Opening product user guide" );
                        Process.Start ( guideUrl );
                    } catch (Exception ) {
                    }
            } else {
                AntiTerm.MainForm.richTextBox_Upgrades_Status.AppendText ( "\n Error: No User Guide available\n" );
            }

            if ( button_Upgrades_Check.Enabled ) {
                button_Upgrades_Check.Focus (); // prevent scroll!
            }
        }

        // bus controls goto terminal
        private void button_bus_Terminal_Click(object sender, EventArgs e) {
            if ( AntiTerm.GetBusyState() != AntiTerm.BusyState.UPGRADING ) {
                AntiTerm.ActivateCard ( AntiTerm.MainCards.CARD_TERMINAL );
            }
        }
        
        private void tabControl_bus_SelectedIndexChanged(object sender, EventArgs e) {
            // The tab index goes to the bus GUI, then the status is chosen from the tab caption:
            // MOD without multi-bus gets a warning, RTC gets an accuracy note, and any other tab
            // clears the status with null.
            int index = tabControl_bus.SelectedIndex;
            BusGUI busGUI = AntiTerm.UploadControl.GetBusGUI();
            busGUI.SetTabIndex ( index );
            string status = null;
            string tabName = tabControl_bus.SelectedTab.Text;
            if ( tabName.Equals ( MultiBusControl.GetTabName ( MultiBusControl.HeadingTypes.MOD ) ) && ! busGUI.IsMultiBus()) {
                status = "Remote changes to the operating mode require a connection to the Multi-unit Auxiliary bus port";
            }
            if ( tabName.Equals ( MultiBusControl.GetTabName ( MultiBusControl.HeadingTypes.RTC ) ) ) {
                status = "Date and Time shown for indication only. Display polling limits time display accuracy.";
            }
            busGUI.ui_setStatusMessage ( status );
        }
        
        private void button_bus_send_Click(object sender, EventArgs e) {
            string text = textBox_bus_aslcmd.Text;
            // CheckSendMsg may rewrite text through ref and returns null when the text is
            // acceptable, otherwise an error message shown instead of sending. Example: an
            // accepted command is sent and the status reads "Command Sent: " plus the possibly
            // rewritten text.
            string result = BusGUI.CheckSendMsg ( ref text );
            if ( result == null ) {
                // Send a command?
                MultiBusControl.SendMsg ( text );
                result = "Command Sent: " + text;
            }
            AntiTerm.UploadControl.GetBusGUI().ui_setStatusMessage ( result );
        }
        
        private void button_bus_estop_Click(object sender, EventArgs e) {
            // The emergency stop is sent with no confirmation, and the status is set after
            // SendEmergencyStopCommand returns.
            MultiBusControl.SendEmergencyStopCommand ();
            AntiTerm.UploadControl.GetBusGUI().ui_setStatusMessage ( "Emergency Stop Request Sent." );
        }

        /// <summary>
        /// components is disposed only on an explicit Dispose call with disposing true; the base
        /// Form releases its own resources in both cases.
        /// </summary>
        protected override void Dispose ( bool disposing ) {
            if ( disposing && ( components != null ) ) {
                components.Dispose ();
            }
            base.Dispose ( disposing );
        }
    }
}
