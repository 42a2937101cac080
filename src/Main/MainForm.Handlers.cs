/*
 * Event handlers for the main window pass clicks and edits on to static application objects such
 * as AntiTerm, Preferences, TermSettings and the download control, so many handlers are thin
 * forwarders. Most navigation goes through AntiTerm.ActivateCard, and several side-menu and
 * status-line actions first check the busy state and change card only when it is NOT_BUSY.
 * Terminal settings are edited on a working copy held in TermSettings.EditSettings: the settings
 * paint handler creates it from the active settings and loads the controls, each control change
 * handler writes into it, Apply builds a new active instance from it, and Cancel drops it. The
 * logging, download and upgrade handlers ask before overwriting files, erasing or changing
 * firmware, and report exceptions on the status line or in a message box.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace Main
{
    public partial class MainForm : Form
    {

        /// <summary>
        /// Card changes from the side menu are gated on the busy state, so while busy the click
        /// does nothing here; the About, com-settings and logging label handlers use the same
        /// check.
        /// </summary>
        private void sideMenuButton_Preferences_Click(Object sender, EventArgs e)
        {
            if (AntiTerm.GetBusyStateWithSound() == AntiTerm.BusyState.NOT_BUSY)
            {
                AntiTerm.ActivateCard(AntiTerm.MainCards.CARD_PREFERENCES);
            }
        }

        private void sideMenuButton_Extract_Click(object sender, EventArgs e)
        {
            // Passes an empty path to Open; the download extract button further down passes the
            // stored download file name instead.
            GarviTec.GarviTecHandler.Open("");
        }

        private void sideMenuButton_About_Click(object sender, EventArgs e)
        {
            if (AntiTerm.GetBusyStateWithSound() == AntiTerm.BusyState.NOT_BUSY)
            {
                AntiTerm.ActivateCard(AntiTerm.MainCards.CARD_ABOUT);
            }
        }

        // Click to change com settings
        private void statusLineLabel_ComSettings_Click(System.Object sender,
                                      System.EventArgs e)
        {
            if (AntiTerm.GetBusyStateWithSound() == AntiTerm.BusyState.NOT_BUSY)
            {
                AntiTerm.ActivateCard(AntiTerm.MainCards.CARD_TERMSETTINGS);
            }
        }

        // Click on status label to clear it
        private void statusLineLabel_Status_Click(System.Object sender,
                                      System.EventArgs e)
        {
            StatusMessage.Set(null);
        }

        // Clicking on the logging label will bring us to the logging
        // card with options etc so you can start logging
        private void statusLineLabel_Log_Click(System.Object sender,
                                      System.EventArgs e)
        {
            if (AntiTerm.GetBusyStateWithSound() == AntiTerm.BusyState.NOT_BUSY)
            {
                // The logging card is prepared through DataLogging.ui_cardSelect before
                // ActivateCard shows it.
                AntiTerm.DataLogging.ui_cardSelect();
                AntiTerm.ActivateCard(AntiTerm.MainCards.CARD_LOGGING);
            }
        }

        // Connect button clicked
        private void buttonTermPanel_Connect_Click(System.Object sender,
                                       System.EventArgs e)
        {
            StatusMessage.Set(null);
            // the port is opened and closed from the com port class
            ComPort com = AntiTerm.ComPort;
            // Works as a toggle: IsConnected decides between Disconnect and ConnectTerminal with
            // the active settings, so one button both opens and closes the port.
            if (com.IsConnected() == true)
            {
                com.Disconnect();
            }
            else
            {
                // Get current com settings and connect
                com.ConnectTerminal(TermSettings.GetActiveInstance(), 50);
            }
        }

        private void buttonTermPanel_Settings_Click(object sender, EventArgs e)
        {
            // Unlike the side-menu and status-line routes to the same card, this button does not
            // check the busy state first.
            AntiTerm.ActivateCard(AntiTerm.MainCards.CARD_TERMSETTINGS);
        }

        private void buttonTermPanel_Clear_Click(object sender, EventArgs e)
        {
            StatusMessage.Set(null);
            AntiTerm.ClearTerminal();
        }

        // Zoom In
        private void buttonTermPanel_ZoomPlus_Click(Object sender,
                                   EventArgs e)
        {
            StatusMessage.Set(null);
            termPanel.FontSizePlus(true);
        }

        // Zoom Out
        private void buttonTermPanel_ZoomMinus_Click(Object sender,
                                    EventArgs e)
        {
            StatusMessage.Set(null);
            termPanel.FontSizeMinus(true);
        }

        // Snapshot button 
        private void buttonTermPanel_Snapshot_Click(object sender,
                                    EventArgs e)
        {
            StatusMessage.Set(null);
            // ToString fills lineCount through its ref parameter, so it needs a variable here; the
            // text, that count and the stored terminal font size go to a new SnapShot, which this
            // method does not keep.
            int lineCount = 0;
            String snapString = AntiTerm.TermPanel.ToString(ref lineCount);
            new SnapShot(snapString, lineCount, Preferences.GetTermFontSize());
        }

        private void buttonTermPanel_SendFile_Click(object sender,
                                                    EventArgs e)
        {
            StatusMessage.Set(null);
            FileRequests.OpenSendRequest(AntiTerm.TermTx);
        }

        /// <summary>
        /// Two overloads share this name: this one takes PaintEventArgs and hands the drawing to
        /// termPanel, while the one below takes plain EventArgs and only asks for a repaint.
        /// </summary>
        private void termPanelDisplay_Paint(object sender,
                                            PaintEventArgs e)
        {
            termPanel.ui_paintComponent(sender, e);
        }

        // This is from the panel picture box that has no events itself
        private void termPanelDisplay_Paint(System.Object sender, System.EventArgs e)
        {
            // termPanel is checked first, so an event raised while termPanel is still null does
            // nothing.
            if (termPanel != null)
            {
                termPanel.Repaint(20);
            }
        }

        private void button_Logging_Terminal_Click(object sender, EventArgs e)
        {
            AntiTerm.ActivateCard(AntiTerm.MainCards.CARD_TERMINAL);
        }

        private void label_Prefs_LogInfo2_Click(object sender, EventArgs e)
        {
           
                try
                {
                    // The Opening message is set only after Process.Start returns, so a failed
                    // start shows just the error; the About picture handler below sets the message
                    // first.
                    String inetString = URLStore.GetUpgradesHostURL();
                    Process.Start(inetString);
                StatusMessage.Set("Opening " + inetString,StatusLine.StatusMsgType.ACTION);
                }
                catch (Exception f)
                {
                    StatusMessage.Set(f.Message, StatusLine.StatusMsgType.ERROR);
                }
        }

        private void button_Preferences_Terminal_Click(object sender, EventArgs e)
        {
            AntiTerm.ActivateCard(AntiTerm.MainCards.CARD_TERMINAL);
        }

        private void button_About_Terminal_Click(object sender, EventArgs e)
        {
            AntiTerm.ActivateCard(AntiTerm.MainCards.CARD_TERMINAL);
        }
        
        private void label_about1_Click(object sender, EventArgs e)
        {
            EngineeringMode.Click_antiTermPro();
        }

        private void about_pictureBox1_Click(object sender, EventArgs e)
        {
            // When this EngineeringMode call returns true the click ends here and no browser is
            // started.
            if (EngineeringMode.Click_ZENDADOR() == true)
            {
                return;
            }

            try
            {
                String inetString = URLStore.GetAnticycloneURL();
                // Set before Process.Start, so on failure this message is replaced by the
                // exception message.
                StatusMessage.Set("Opening " + inetString, StatusLine.StatusMsgType.ACTION);
                Process.Start(inetString);
            }
            catch (Exception f)
            {
                StatusMessage.Set(f.Message, StatusLine.StatusMsgType.ERROR);
            }
        }

        private void about_UserGuideLink_Click(object sender, EventArgs e)
        {
            UserGuides.OpenUserGuide(null, URLStore.URL_ACCESS.USER_GUIDE);
        }

        private void label_aboutServer_Click(object sender, EventArgs e)
        {
            EngineeringMode.Click_aboutServer();
        }

        private void label_about2_Click(object sender, EventArgs e)
        {
            EngineeringMode.Click_copyRight();
        }

        private void button_Macros_Terminal_Click(object sender, EventArgs e)
        {
            AntiTerm.ActivateCard(AntiTerm.MainCards.CARD_TERMINAL);
        }

        /// <summary>
        /// Runs on every repaint of the settings group, so the controls are reloaded from the
        /// working copy each time it is drawn; this is how the defaults buttons get their values on
        /// screen after they call Invalidate.
        /// </summary>
        private void groupBox_termStgs_Paint(object sender, PaintEventArgs e)
        {
            // If a blank screen then port names have not been refreshed on the
            // settings screen
            String[] comPortNames = ComSettings.UpdateComPortNames();

            // get terminal settings to edit
            TermSettings terminalSettings = TermSettings.EditSettings;
            // The working copy is made on demand from the active instance and kept until Cancel
            // clears it or Set Defaults replaces it. It must exist before the controls are loaded
            // below, because setting SelectedIndex raises the change handlers, and they write into
            // EditSettings only when it is not null.
            if (terminalSettings == null)
            {
                terminalSettings = new TermSettings(TermSettings.GetActiveInstance());
                TermSettings.EditSettings = terminalSettings;
            }

            // Update results from editted settings
            // Get com port list and put on comboBox
            comboBoxtermStgs_ComPort.Items.Clear();
            int index;
            // A null port list from UpdateComPortNames leaves the combo with no entries.
            if (comPortNames != null)
            {
                foreach (String port in comPortNames)
                {
                    comboBoxtermStgs_ComPort.Items.Add(port);
                }
            }

            // A saved port name that is not in the rebuilt list gives IndexOf -1, which falls back
            // to index 0.
            index = comboBoxtermStgs_ComPort.Items.IndexOf(terminalSettings.GetPortName());
            if (index < 0)
            {
                index = 0;  // if can't find then point to first
            }
            comboBoxtermStgs_ComPort.SelectedIndex = index;
            // Baud goes in as text because the baud handlers parse the combo's Text; parity, stop
            // bits, enter mode and display-CR are plain combo indexes, and data bits is found by
            // item text, so 8 selects the item whose text is 8.
            comboBoxtermStgs_Baud.Text = terminalSettings.GetBaudRate().ToString();
            comboBoxtermStgs_Parity.SelectedIndex = terminalSettings.GetParity();
            comboBoxtermStgs_DataBits.SelectedIndex = comboBoxtermStgs_DataBits.Items.IndexOf(terminalSettings.GetDataBits().ToString());
            comboBoxtermStgs_StopBits.SelectedIndex = terminalSettings.GetStopBits();
            comboBox_termStgs_Keyboard_CRLF.SelectedIndex = (int)terminalSettings.GetTermEnterMode();
            textBox_termStgs_TabSize.Text = terminalSettings.GetTermTabSize().ToString();
            textBox_termStgs_FontSize.Text = terminalSettings.GetTermFontSize().ToString();
            comboBox_termStgs_DisplayCR.SelectedIndex = (int)terminalSettings.GetTermDisplayCR();

        }

        private void button_termStgs_ElsaLixDefaults_Click(object sender, EventArgs e)
        {
            // Writes to EditSettings with no null check, so it relies on the settings paint
            // handler having created the working copy; parity 0 and stop bits 0 are combo indexes,
            // matching how the paint handler loads them.
            TermSettings.EditSettings.SetBaudRate(115200);
            TermSettings.EditSettings.SetParity(0);
            TermSettings.EditSettings.SetDataBits(8);
            TermSettings.EditSettings.SetStopBits(0);
            panel_terminalSettings.Invalidate(); // force screen to update with new settings
        }

        // Clicked on the Apply button for terminal settings
        private void button_termStgs_Apply_Click(object sender, EventArgs e)
        {
            // The active settings become a new TermSettings built from EditSettings rather than
            // EditSettings itself.
            TermSettings newTermSettings = new TermSettings(TermSettings.EditSettings);
            // Order: the new instance is made active, its font size is stored in preferences, and
            // only then is the terminal reconnected with that same instance.
            newTermSettings.SetActive();

            // Update font size core preferences
            Preferences.SetTermFontSize(newTermSettings.GetTermFontSize(), true);

            AntiTerm.ComPort.ConnectTerminal(newTermSettings, 50);

            // change to the terminal window
            AntiTerm.ActivateCard(AntiTerm.MainCards.CARD_TERMINAL);
        }


        // Clicked on the Apply and Save button for terminal settings
        private void button_termStgs_ApplySave_Click(object sender, EventArgs e)
        {
            // Same steps as Apply; the only addition is that the com and terminal settings are
            // written to file once the new settings are active and the card has changed.
            TermSettings newTermSettings = new TermSettings(TermSettings.EditSettings);
            newTermSettings.SetActive();

            // Update font size core preferences
            Preferences.SetTermFontSize(newTermSettings.GetTermFontSize(), true);

            AntiTerm.ComPort.ConnectTerminal(newTermSettings, 50);

            // change to the terminal window
            AntiTerm.ActivateCard(AntiTerm.MainCards.CARD_TERMINAL);

            // write com port and terminal settings to file
            Preferences.SaveCom(false);
            Preferences.SaveTerm(true);
        }

        private void button_termStgs_SetDefaults_Click(object sender, EventArgs e)
        {
            // Replaces the working copy with a default-constructed TermSettings, discarding any
            // edits, and the repaint then loads those defaults into the controls.
            TermSettings.EditSettings = new TermSettings(); // default settings
            panel_terminalSettings.Invalidate(); // refresh display
        }

        // Clicked on cancel button for terminal settings
        private void button_termStgs_Cancel_Click(object sender, EventArgs e)
        {
            // Dropping the working copy discards the edits; the next paint of the settings group
            // makes a fresh one from the active settings.
            TermSettings.EditSettings = null;
            AntiTerm.ActivateCard(AntiTerm.MainCards.CARD_TERMINAL);
        }



        private void comboBoxtermStgs_ComPort_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With ?. a change that arrives while EditSettings is null is ignored; every settings
            // handler below does the same.
            TermSettings.EditSettings?.SetPortName(comboBoxtermStgs_ComPort.Text);
        }

        private void comboBoxtermStgs_Baud_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Text that fails to parse falls back to 115200, so 9600 stores 9600 but an empty box
            // or 96k stores 115200. The TextChanged handler below repeats this, so both picked and
            // typed values reach the working copy.
            int rate = 115200;
            try
            {
                rate = int.Parse(comboBoxtermStgs_Baud.Text);
            }
            catch (Exception)
            {
                rate = 115200;
            }
            TermSettings.EditSettings?.SetBaudRate(rate);
        }

        private void comboBoxtermStgs_StopBits_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Stop bits and parity are stored as the combo index, not a parsed number, so the
            // order of the combo items is what TermSettings receives.
            TermSettings.EditSettings?.SetStopBits(comboBoxtermStgs_StopBits.SelectedIndex);
        }

        private void comboBoxtermStgs_DataBits_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Data bits is parsed from the combo text, so an item reading 7 stores 7.
            TermSettings.EditSettings?.SetDataBits(int.Parse(comboBoxtermStgs_DataBits.Text));
        }

        private void comboBoxtermStgs_Parity_SelectedIndexChanged(object sender, EventArgs e)
        {
            TermSettings.EditSettings?.SetParity(comboBoxtermStgs_Parity.SelectedIndex);
        }

        private void comboBox_termStgs_Keyboard_CRLF_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Cast straight from the combo index, so the combo entries must be in the same order
            // as the TermSettings.TermEnter values; the display-CR handler relies on the same for
            // TermDisplayCR.
            TermSettings.EditSettings?.SetTermEnterMode((TermSettings.TermEnter)comboBox_termStgs_Keyboard_CRLF.SelectedIndex);
        }

        private void textBox_termStgs_TabSize_TextChanged(object sender, EventArgs e)
        {
            // Tab size text that fails to parse falls back to 8, so an empty box stores 8.
            int tabSize = 8;

            try
            {
                tabSize = int.Parse(textBox_termStgs_TabSize.Text);
            }
            catch (Exception)
            {
                tabSize = 8;
            }
            TermSettings.EditSettings?.SetTermTabSize(tabSize);
        }

        private void comboBoxtermStgs_Baud_TextChanged(object sender, EventArgs e)
        {
            int rate = 115200;
            try
            {
                rate = int.Parse(comboBoxtermStgs_Baud.Text);
            }
            catch (Exception)
            {
                rate = 115200;
            }
            TermSettings.EditSettings?.SetBaudRate(rate);
        }

        private void textBox_termStgs_FontSize_TextChanged(object sender, EventArgs e)
        {
            // Parsed as a double, so a fractional size such as 10.5 is kept; text that fails to
            // parse falls back to 10.
            double size = 10;

            try
            {
                size = double.Parse(textBox_termStgs_FontSize.Text);
            }
            catch (Exception)
            {
                size = 10;
            }
            TermSettings.EditSettings?.SetTermFontSize(size);

        }

        private void comboBox_termStgs_DisplayCR_SelectedIndexChanged(object sender, EventArgs e)
        {
            TermSettings.EditSettings?.SetTermDisplayCR((TermSettings.TermDisplayCR)comboBox_termStgs_DisplayCR.SelectedIndex);
        }

        private void button_MacroCodes_DateTime_Click(object sender, EventArgs e)
        {
            // Macro code entries act only while the macros card is active; otherwise the click is
            // ignored.
            if (AntiTerm.ActiveCard != AntiTerm.MainCards.CARD_MACROS)
            {
                return;
            }

            Int32 index = comboBox_MacroCodes_DateTime.SelectedIndex;

            // The combo's selected index is passed on unchanged, including -1 when nothing is
            // selected.
            AntiTerm.Macros.DoCodes_DateAndTime(index);

            // Focus returns to the text box Macros reports as current; a null result leaves focus
            // where it is.
            TextBox tb = Macros.GetCurrentTextBox();
            tb?.Focus();
        }

        private void comboBox_MacroCodes_DateTime_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Picking a combo entry acts at once by running the button handler; each macro code
            // combo below does the same with its own button.
            button_MacroCodes_DateTime_Click(sender, e);
        }

        
        private void button_MacroCodes_CheckSum_Click(object sender, EventArgs e)
        {
            if (AntiTerm.ActiveCard != AntiTerm.MainCards.CARD_MACROS)
            {
                return;
            }

            // Same steps as the date and time code: active-card check, selected index to Macros,
            // then focus back to the current text box.
            Int32 index = comboBox_MacroCodes_Checksum.SelectedIndex;
            AntiTerm.Macros.DoCodes_Checksum(index);

            TextBox tb = Macros.GetCurrentTextBox();
            tb?.Focus();
        }

        private void comboBox_MacroCodes_Checksum_SelectedIndexChanged(object sender, EventArgs e)
        {
            button_MacroCodes_CheckSum_Click(sender, e);
        }


        private void button_MacroCodes_Characters_Click(object sender, EventArgs e)
        {
            if (AntiTerm.ActiveCard != AntiTerm.MainCards.CARD_MACROS)
            {
                return;
            }

            Int32 index = comboBox_MacroCodes_Characters.SelectedIndex;
            AntiTerm.Macros.DoCodes_Characters(index);

            TextBox tb = Macros.GetCurrentTextBox();
            tb?.Focus();
        }

        private void comboBox_MacroCodes_Characters_SelectedIndexChanged(object sender, EventArgs e)
        {
            button_MacroCodes_Characters_Click(sender, e);
        }


        private void button_MacroCodes_EndOfLine_Click(object sender, EventArgs e)
        {
            if (AntiTerm.ActiveCard != AntiTerm.MainCards.CARD_MACROS)
            {
                return;
            }

            Int32 index = comboBox_MacroCodes_EndOfLine.SelectedIndex;
            AntiTerm.Macros.DoCodes_EndOfLine(index);

            TextBox tb = Macros.GetCurrentTextBox();
            tb?.Focus();
        }

        private void comboBox_MacroCodes_EndOfLine_SelectedIndexChanged(object sender, EventArgs e)
        {
            button_MacroCodes_EndOfLine_Click(sender, e);
        }


        private void button_MacroCodes_Counter_Click(object sender, EventArgs e)
        {
            if (AntiTerm.ActiveCard != AntiTerm.MainCards.CARD_MACROS)
            {
                return;
            }

            Int32 index = comboBox_MacroCodes_Counter.SelectedIndex;
            AntiTerm.Macros.DoCodes_Counter(index);

            TextBox tb = Macros.GetCurrentTextBox();
            tb?.Focus();
        }

        private void comboBox_MacroCodes_Counter_SelectedIndexChanged(object sender, EventArgs e)
        {
            button_MacroCodes_Counter_Click(sender, e);
        }



        private void button_MacroCodes_Special_Click(object sender, EventArgs e)
        {
            if (AntiTerm.ActiveCard != AntiTerm.MainCards.CARD_MACROS)
            {
                return;
            }

            Int32 index = comboBox_MacroCodes_Special.SelectedIndex;
            AntiTerm.Macros.DoCodes_Special(index);

            TextBox tb = Macros.GetCurrentTextBox();
            tb?.Focus();
        }

        private void comboBox_MacroCodes_Special_SelectedIndexChanged(object sender, EventArgs e)
        {
            button_MacroCodes_Special_Click(sender, e);
        }

        private void button_Macros_Save_Click(object sender, EventArgs e)
        {
            Preferences.SaveMacros(true);
        }
        

        private void button_Prefs_Save_Click(object sender, EventArgs e)
        {

            // Each checked box sets one bit: com port 1, terminal 2, terminal send 4, macros 8,
            // logging 32, downloads 64. For example com port plus macros gives 1 | 8 = 9; no box
            // here sets 16.
            int mask = 0; // mask for selected settings

            if (checkBox_Prefs_ComPort.Checked == true)
            {
                mask |= 1;
            }
            if (checkBox_Prefs_Term.Checked == true)
            {
                mask |= 2;
            }
            if (checkBox_Prefs_TermSend.Checked == true)
            {
                mask |= 4;
            }
            if (checkBox_Prefs_Macros.Checked == true)
            {
                mask |= 8;
            }

            if (checkBox_Prefs_Logging.Checked == true)
            {
                mask |= 32;
            }

            if (checkBox_Prefs_Downloads.Checked == true)
            {
                mask |= 64;
            }


            // With nothing checked the mask stays 0, nothing is saved, and only a status message
            // is shown.
            if (mask != 0)
            {
                Preferences.SaveUsingMask(mask);
                StatusMessage.Set(@"Selected settings written to file");
            }
            else
            {
                StatusMessage.Set(@"No settings selected", StatusLine.StatusMsgType.ACTION);
            }

        }

        private void button_Prefs_Restore_Click(object sender, EventArgs e)
        {
            // After the restore or reset call the terminal card is shown; the Defaults button
            // below follows the same order.
            Preferences.SetRestore();
            AntiTerm.ActivateCard(AntiTerm.MainCards.CARD_TERMINAL);
        }

        private void button_Prefs_Defaults_Click(object sender, EventArgs e)
        {
            Preferences.SetDefaults();
            AntiTerm.ActivateCard(AntiTerm.MainCards.CARD_TERMINAL);
        }

        private void button_Preferences_Terminal_Click_1(object sender, EventArgs e)
        {
            AntiTerm.ActivateCard(AntiTerm.MainCards.CARD_TERMINAL);
        }

        private void panel_Visualise_GPS_Display_Paint(object sender, PaintEventArgs e)
        {
            // Drawing of the GPS panel is handed to Visualise_GPS along with the panel itself and
            // the paint arguments.
            AntiTerm.Visualise_GPS.ui_AzElUpdate(panel_Visualise_GPS_Display, e);
        }

        private void comboBoxVisualise_GPS_SourceType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The cast needs the combo order to match the NavSat.NavSatTypes enum order. The
            // choice is stored straight to preferences and written to the settings file.
            Preferences.SetNavRxType((NavSat.NavSatTypes)comboBoxVisualise_GPS_SourceType.SelectedIndex, true);
            Preferences.SaveVISNav(true);
        }

        // Logging controls
        private void textBox2_Enter(object sender, EventArgs e)
        {


        }

        private void radioButton_Logging_Overwrite_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void radioButton_Logging_Append_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void checkBox_Logging_SessionHeader_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void checkBox_Logging_Hex_CheckedChanged(object sender, EventArgs e)
        {
            // The bytes-per-row box and its label are enabled only while hex logging is checked.
            textBox_logging_BytesPerRow.Enabled = checkBox_Logging_Hex.Checked;
            label_Logging_BytesPerRow.Enabled = checkBox_Logging_Hex.Checked;
        }

        private void button_Logging_FileNameRequest_Click(object sender, EventArgs e)
        {
            // The options from GetLoggingOptions are handed to the logging file request.
            FileRequests.OpenLoggingRequest(GetLoggingOptions());
        }

        /// <summary>
        /// The file name reaches preferences only when the box loses focus; Start and Open read it
        /// back from preferences, not from the box.
        /// </summary>
        private void textBox_Logging_FileName_Leave(object sender, EventArgs e)
        {
            // take a copy of the logging file name
            Preferences.SetPrefsLoggingFileName(((TextBox)sender).Text);
        }

        private void button_Logging_Start_Click(object sender, EventArgs e)
        {
            String outFile = Preferences.GetPrefsLoggingFileName();
            // A null or empty stored name does not start logging: DataLogging.ui_Update runs, the
            // file request opens, and the method returns.
            if ((outFile == null) || (outFile.Length == 0))
            {
                AntiTerm.DataLogging.ui_Update(); // update options
                FileRequests.OpenLoggingRequest(GetLoggingOptions());
                return;
            }
            // encapsulate logging options
            LoggingOptions options = GetLoggingOptions();
            // exists, check overwrite or if append
            if (options.IsAppend() == false)
            {
                // In overwrite mode an existing file needs confirmation, and No returns without
                // starting; append mode skips this check.
                try
                {
                    if (System.IO.File.Exists(outFile))
                    {

                        if (MessageBox.Show("Output file already exits.\nDo you want to replace it?", "Confirm Log File Overwrite",
                                            MessageBoxButtons.YesNo,
                                            MessageBoxIcon.Question) == DialogResult.No)
                        {
                            return;
                        }
                    }
                }
                catch (Exception f)
                {
                    // An exception in the check is shown on the status line, but the method goes
                    // on and logging still starts below.
                    StatusMessage.Set(f.Message, StatusLine.StatusMsgType.ERROR);
                }
            }

            // Logging file OK, start
            AntiTerm.DataLogging.Start(options);

            // Change to the terminal screen
            AntiTerm.ActivateCard(AntiTerm.MainCards.CARD_TERMINAL);
        }

        private void button_Logging_Stop_Click(object sender, EventArgs e)
        {
            AntiTerm.DataLogging.Stop();
        }

        private void checkBox_Downloads_AutoConnect_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void button_Downloads_UnitInfo_Connect_Click(object sender, EventArgs e)
        {

        }

        private void comboBox_Downloads_UnitInfo_BusAddress_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The combo index is used directly as the bus address, so index 3 sets address 3.
            downloads_unitInfo_UseBusAddress();
        }

        private void downloads_unitInfo_UseBusAddress()
        {
            int busAddress = comboBox_Downloads_UnitInfo_BusAddress.SelectedIndex;
            // The ?. skips the update while AntiTerm.DownloadControl is null.
            AntiTerm.DownloadControl?.SetASLMTx_busAddress(busAddress);
        }

        
        /// <summary>
        /// Public, so the bus address held by the download control can be pushed into the combo.
        /// </summary>
        public void downloads_unitInfo_NewBusAddress()
        {
            int busAddress = AntiTerm.DownloadControl.GetASLMTx_busAddress();

            // The combo is left alone while its list is dropped down. When the index does change,
            // SelectedIndexChanged runs and writes the same address back through
            // downloads_unitInfo_UseBusAddress.
            if (comboBox_Downloads_UnitInfo_BusAddress.DroppedDown == false)
            {
                comboBox_Downloads_UnitInfo_BusAddress.SelectedIndex = busAddress;
            }
        }

        // Unlock request (instrument media access)
        private void button_Downloads_Unlock_Click(object sender, EventArgs e)
        {
            AntiTerm.DownloadControl.RequestUnlock();
        }

        private void checkBox_XModem_StripPadding_CheckedChanged(object sender, EventArgs e)
        {
            // Pass details to preferences to store
            Preferences.Set_Downloads_XModem_Strip(checkBox_XModem_StripPadding.Checked);
        }

        private void checkBox_XModem_Erase_CheckedChanged(object sender, EventArgs e)
        {
            // Pass details to preferences to store
            Preferences.Set_Downloads_XModem_Erase(checkBox_XModem_Erase.Checked);
        }

        // XModem. Choose the file to save downloads to. Displays standard Open File dialog using the supplied extension list
        // as the filter and sets the textbox to the returned value.
        private void button_XModem_FileName_Click(object sender, EventArgs e)
        {
            // A null options result skips the file request; the ASLMTx2 file-name button below
            // does the same.
            DownloadOptions options = AntiTerm.DownloadControl.GetDownloadOptions(
                                            DownloadsGUI_Transfer.TransferType.XMODEM);
            if (options != null)
            {
                FileRequests.OpenDownloadXModemRequest(options);
            }


        }

        private void textBox_XModem_FileName_Leave(object sender, EventArgs e)
        {
            // Pass on filename change - no transient value held in control
            Preferences.SetDownloadXModemFileName(textBox_XModem_FileName.Text);
        }

        // XModem Start button pressed
        private void button_XModem_Start_Click(object sender, EventArgs e)
        {

            // Confirm the transfer options
            DownloadOptions options = AntiTerm.DownloadControl.GetDownloadOptions(
                DownloadsGUI_Transfer.TransferType.XMODEM);

            // An empty output name opens the XModem file request and returns without starting a
            // transfer.
            String outFile = options.OutFileName;

            if (outFile.Length == 0)
            {
                FileRequests.OpenDownloadXModemRequest(options);
                return;
            }

            try
            {
                // An existing file needs confirmation; No returns before the file is opened, so it
                // is left as it was.
                if (System.IO.File.Exists(outFile))
                {
                    // Abort if not replacing
                    if (MessageBox.Show("Output file already exits.\nDo you want to replace it?", "Confirm Start Transfer",
                                        MessageBoxButtons.YesNo,
                                        MessageBoxIcon.Question) == DialogResult.No)
                    {
                        return;
                    }
                }
                // replace if it already exists
                BufferedOutputStream bufferedOutput;
                // FileMode.Create makes the file or truncates an existing one to zero length; the
                // stream goes to StartXModem and is not closed in this method. The 8192 is passed
                // to BufferedOutputStream as given.
                bufferedOutput = new BufferedOutputStream(new System.IO.FileStream(outFile, System.IO.FileMode.Create), 8192);

                IF_NotifyDownloadChange notify = AntiTerm.DownloadControl.GetNotifyDownloadChange();

                AntiTerm.DownloadControl.StartXModem(bufferedOutput, notify, options);

            }
            catch (Exception f)
            {
                // An exception from creating the file or starting the transfer goes to the status
                // line; the ASLMTx2 start handler shows it in a message box instead.
                StatusMessage.Set(f.Message, StatusLine.StatusMsgType.ERROR);
            }
        }

        // XModem Erase button pressed
        private void button_XModem_Erase_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Are you sure you want to erase all recorded data on the connected unit?",
                 "ERASE RECORDED DATA",
                                   MessageBoxButtons.YesNo,
                                         MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                // Erase runs only after Yes on the warning dialog; the XModem and ASLMTx2 erase
                // buttons both call EraseMedia with null.
                AntiTerm.DownloadControl.EraseMedia(null);
            }

        }

        // XModem Stop button pressed
        private void button_XModem_Stop_Click(object sender, EventArgs e)
        {
            AntiTerm.DownloadControl.StopXModem(false);
        }

        // ASLMTx Negotiate option changed
        private void checkBox_ASLMTx2_Negotiate_CheckedChanged(object sender, EventArgs e)
        {
            // Pass details to preferences to store
            Preferences.Set_Downloads_ASLMTx2_MaxSpeed(checkBox_ASLMTx2_Negotiate.Checked);

        }

        private void checkBox_ASLMTx2_Erase_CheckedChanged(object sender, EventArgs e)
        {
            Preferences.Set_Downloads_ASLMTx2_Erase(checkBox_ASLMTx2_Erase.Checked);
        }

        // ASLMTx2. Choose the file to save downloads to. Displays standard Open File dialog using the supplied extension list
        // as the filter and sets the textbox to the returned value.
        private void button_ASLMTx2_FileName_Click(object sender, EventArgs e)
        {
            DownloadOptions options = AntiTerm.DownloadControl.GetDownloadOptions(
                                            DownloadsGUI_Transfer.TransferType.ASLMTX);
            if (options != null)
            {
                FileRequests.OpenDownloadASLMTx2Request(options);
            }
        }

        private void textBox_ASLMTx2_FileName_Leave(object sender, EventArgs e)
        {
            // Pass on filename change - no transient value held in control
            Preferences.Set_Downloads_ASLMTx2FileName(textBox_ASLMTx2_FileName.Text);
        }

        /// <summary>
        /// Both Leave and TextChanged store the name, so the preference follows each keystroke; the
        /// XModem name is stored only on Leave.
        /// </summary>
        private void textBox_ASLMTx2_FileName_TextChanged(object sender, EventArgs e)
        {
            // Pass on filename change - no transient value held in control
            Preferences.Set_Downloads_ASLMTx2FileName(textBox_ASLMTx2_FileName.Text);
        }



        /// <summary>
        /// Same steps as the XModem start handler, using the ASLMTX options and StartASLMTX.
        /// </summary>
        private void button_ASLMTx2_Start_Click(object sender, EventArgs e)
        {
            // Confirm the transfer options
            DownloadOptions options = AntiTerm.DownloadControl.GetDownloadOptions(
                                                                DownloadsGUI_Transfer.TransferType.ASLMTX);
            String outFile = options.OutFileName;
            if (outFile.Length == 0)
            {
                FileRequests.OpenDownloadASLMTx2Request(options);
                return;
            }

            try
            {
                if (System.IO.File.Exists(outFile))
                {
                    // Abort if not replacing
                    if (MessageBox.Show("Output file already exits.\nDo you want to replace it?", "Confirm Start Transfer",
                                        MessageBoxButtons.YesNo,
                                        MessageBoxIcon.Question) == DialogResult.No)
                    {
                        return;
                    }
                }
                // replace if it already exists
                BufferedOutputStream bufferedOutput;
                bufferedOutput = new BufferedOutputStream(new System.IO.FileStream(outFile, System.IO.FileMode.Create), 8192);

                IF_NotifyDownloadChange notify = AntiTerm.DownloadControl.GetNotifyDownloadChange();

                AntiTerm.DownloadControl.StartASLMTX(bufferedOutput, notify, options);

            }
            catch (Exception f)
            {
                MessageBox.Show(f.Message, "File creation error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void button_ASLMTx2_Erase_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Are you sure you want to erase all recorded data on the connected unit?",
                 "ERASE RECORDED DATA",
                                   MessageBoxButtons.YesNo,
                                         MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                AntiTerm.DownloadControl.EraseMedia(null);
            }
        }

        private void button_ASLMTx2_Stop_Click(object sender, EventArgs e)
        {
            AntiTerm.DownloadControl.StopASLMTX(false);
        }

        private void button_Logging_Open_Click(object sender, EventArgs e)
        {
            // shell open the logging file
            String outFile = Preferences.GetPrefsLoggingFileName();
            // Nothing happens when no name is stored or the file does not exist; Process.Start is
            // given the file path itself.
            if (!String.IsNullOrEmpty(outFile))
            {
                try
                {
                    if (System.IO.File.Exists(outFile))
                    {
                        Process.Start(outFile);
                    }

                }
                catch (Exception f)
                {
                    StatusMessage.Set(f.Message, StatusLine.StatusMsgType.ERROR);
                }
            }
        }


        // Open extract card
        private void button_ASLMTx2_Extract_Click(object sender, EventArgs e)
        {
            // extract the downloaded file 
            GarviTec.GarviTecHandler.Open(Preferences.Get_Downloads_ASLMTx2FileName());
        }


        private void label_Downloads_InfoText4_Click(object sender, EventArgs e)
        {

        }

        private void button_About_Terminal_Click_1(object sender, EventArgs e)
        {
            AntiTerm.ActivateCard(AntiTerm.MainCards.CARD_TERMINAL);
        }

        // Upgrades UI
        private void checkBox_Upgrades_ForceSingle_CheckedChanged(object sender, EventArgs e)
        {
            // No action required
        }

        private void button_Upgrades_DetectUnit_Click(object sender, EventArgs e)
        {
            // No action required
        }

        private void checkBox_Upgrades_BusConnect_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void comboBox_Upgrades_BusAddress_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void label_Upgrades_WebLink_Click(object sender, EventArgs e)
        {
            // The notice is appended before the browser start, so it shows even when the start
            // fails, in which case an error line follows it.
            AntiTerm.MainForm.richTextBox_Upgrades_Status.AppendText(" Opening the ElsaLix Upgrades page using the system default browser...please wait\n\n");

            try
            {
                // A fixed page name is appended to the host URL from URLStore.
                String inetString = URLStore.GetUpgradesHostURL() + "/upgrades.html";
                StatusMessage.Set("Opening " + inetString, StatusLine.StatusMsgType.ACTION);
                Process.Start(inetString);
            }
            catch (Exception f)
            {
                AntiTerm.MainForm.richTextBox_Upgrades_Status.AppendText(" Error opening system browser.\n\n");
                StatusMessage.Set(f.Message, StatusLine.StatusMsgType.ERROR);
            }

            // Moving the selection to the end of the text and scrolling to the caret keeps the
            // newest appended line in view; the user guide handler below ends the same way.
            String str = AntiTerm.MainForm.richTextBox_Upgrades_Status.Text;
            AntiTerm.MainForm.richTextBox_Upgrades_Status.SelectionStart = str.Length;
            AntiTerm.MainForm.richTextBox_Upgrades_Status.ScrollToCaret();


        }

        private void button_Upgrades_Check_Click(object sender, EventArgs e)
        {
            StatusMessage.Set(null);      // Clear status before starting

            // The force-single checkbox is read at click time and passed to the upgrades GUI
            // check.
            bool forceSingle = AntiTerm.MainForm.checkBox_Upgrades_ForceSingle.Checked;
            AntiTerm.DownloadControl.GetUpgradesGUI().ui_doCheck(forceSingle);
        }

        private void button_Upgrades_Now_Click(object sender, EventArgs e)
        {
            // The firmware upgrade runs only on Yes; No just clears the status line.
            DialogResult result = MessageBox.Show("Are you sure you want to modify the connected unit firmware?",
                                           "CONNECTED UNIT FIRMWARE UPDATE",
                                                    MessageBoxButtons.YesNo,
                                                    MessageBoxIcon.Warning);
            if (result == DialogResult.Yes)
            {
                bool forceSingle = AntiTerm.MainForm.checkBox_Upgrades_ForceSingle.Checked;

                AntiTerm.DownloadControl.GetUpgradesGUI().ui_doUpgrade(forceSingle);
                // Focus moves to the Check button only while it is enabled; the user guide handler
                // ends with the same check.
                if (button_Upgrades_Check.Enabled == true)
                {
                    button_Upgrades_Check.Focus();
                }
            }
            else
            {
                StatusMessage.Set(null);
            }
        }

        private void button_Upgrades_OpenUserGuide_Click(object sender, EventArgs e)
        {
            // The connected product info and the force-single flag choose the user guide URL; a
            // null URL appends an error line instead of opening a browser.
            ASLProductInfo productInfo = ASLProductInfo.GetCurrentConnectedProduct();
            bool forceSingle = AntiTerm.MainForm.checkBox_Upgrades_ForceSingle.Checked;

            String userGuideURL = UserGuides.GetUserGuideURL(productInfo, forceSingle, URLStore.URL_ACCESS.UPGRADE);

            if (userGuideURL != null)
            {
                AntiTerm.MainForm.richTextBox_Upgrades_Status.AppendText("\n Opening user guide information in the system default browser...please wait\n");
                // Open browser using URL
                try
                {
                    StatusMessage.Set("Opening product user guide(s)", StatusLine.StatusMsgType.ACTION);
                    // The status message is set before the start; a failed start appends an error
                    // line and puts the exception message on the status line.
                    Process.Start(userGuideURL);
                }
                catch (Exception f)
                {
                    AntiTerm.MainForm.richTextBox_Upgrades_Status.AppendText(" Error opening system browser.\n\n");
                    StatusMessage.Set(f.Message, StatusLine.StatusMsgType.ERROR);
                }

            }
            else
            {
                AntiTerm.MainForm.richTextBox_Upgrades_Status.AppendText("\n Error: No User Guide available\n\n");
            }

            String str = AntiTerm.MainForm.richTextBox_Upgrades_Status.Text;
            AntiTerm.MainForm.richTextBox_Upgrades_Status.SelectionStart = str.Length;
            AntiTerm.MainForm.richTextBox_Upgrades_Status.ScrollToCaret();

            // Put the focus back on process button to be helpful!
            if (button_Upgrades_Check.Enabled == true)
            {
                button_Upgrades_Check.Focus();
            }
        }


        // Bus tab index changed
        private void tabControl_bus_SelectedIndexChanged(object sender, EventArgs e)
        {

            // The selected tab index goes to the bus GUI before any status message is chosen.
            int tabIndex = tabControl_bus.SelectedIndex;
            BusGUI busGUIForSelection = AntiTerm.DownloadControl.GetBusGUI();
            busGUIForSelection.SetTabIndex(tabIndex);

            // Check if no bus connection but mode tab selected, set status message
            String statusMsg = null;
            // The message is chosen by comparing the tab text with the names MultiUnitControl
            // gives for the MOD and RTC headings: MOD sets one only when IsMultiUnit is false, RTC
            // always sets one, and any other tab leaves it null.
            String tabName = tabControl_bus.SelectedTab.Text;
            if (tabName.Equals(MultiUnitControl.GetTabName(MultiUnitControl.HeadingTypes.MOD)))
            {
                if (busGUIForSelection.IsMultiUnit() == false)
                {
                    statusMsg = "Remote changes to the operating mode require a connection to the Multi-unit bus port";
                }
            }
            if (tabName.Equals(MultiUnitControl.GetTabName(MultiUnitControl.HeadingTypes.RTC)))
            {
                    statusMsg = "Date and Time shown for indication only. Display polling limits time display accuracy.";
            }

            // Called on every tab change, so tabs with no note pass null.
            busGUIForSelection.ui_setStatusMessage(statusMsg);

        }


    }
}
