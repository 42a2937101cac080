/*
 * Lets the user pick an ElsaLix media image file or a media card drive, shows the recording
 * details read from it, and collects per-channel output options before handing them to
 * MediaExtractHandler. Almost every control event ends in ui_MainUpdate. Events that may change
 * the source path first increment DirCount, and only a DirCount that differs from UIDirCount makes
 * alDirEntry rescan the path. Each update then refills alDirEntryInfo and enables or disables the
 * controls from it. ui_Update, required by Main.IF_UIUpdate, moves the progress bar and status
 * text from the handler's state, and the Start click validates the options before calling Start.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace GarviTec {
    public partial class GarviTec : Form, Main.IF_UIUpdate {

        /// <summary>
        /// Opaque light yellow (alpha 255, RGB 255/255/128), the same colour the designer gives the
        /// banner label.
        /// </summary>
        public static Color bannerBGYellow = Color.FromArgb(255, 255, 255, 128);

        /// <summary>
        /// ui_SetStatusMessage turns the status bar green for any message that starts with this
        /// prefix.
        /// </summary>
        public static readonly string COMPLETE_MESSAGE = "Operation Complete:";

        /// <summary>
        /// Starts at -1 so it differs from DirCount (0) on the first ui_MainUpdate, which forces
        /// the initial scan of the constructor's file name.
        /// </summary>
        private int UIDirCount = -1;
        /// <summary>
        /// Incremented by every event that may change the source path; a mismatch with UIDirCount
        /// is the only thing that triggers alDirEntry.CheckDir.
        /// </summary>
        private int DirCount;
        private string imageSourceName;
        private ALDirEntry alDirEntry = new ALDirEntry();
        /// <summary>
        /// Refilled by alDirEntry.GetDirInfo on every ui_MainUpdate; its UsedCh1, UsedCh2 and
        /// NSessions drive both the enabling and the displayed counts.
        /// </summary>
        private ALDirEntryInfo alDirEntryInfo = new ALDirEntryInfo(0,0,0);
        private SystemDrives systemDrives = new SystemDrives();
        private MediaExtractHandler mediaExtractHandler;
        private Main.GUITitleBanner ui_guiTitleBanner;

        /// <summary>
        /// Controls must exist before the handler and field assignments. The SelectedIndex
        /// assignments fire SelectedIndexChanged, but ui_MainUpdate returns early until
        /// ui_guiTitleBanner is set, so no scan happens before the banner exists.
        /// </summary>
        public GarviTec(string fname) {
            imageSourceName = fname;
            InitializeComponent();
            mediaExtractHandler = new MediaExtractHandler(this);

            textBox_Extract_File.Text = fname;
            // Index 0 is selected so the enum casts in button_Extract_Start_Click always receive a
            // valid position.
            comboBox_ExtractCh1_TStamp.SelectedIndex = 0;
            comboBox_ExtractCh2_TStamp.SelectedIndex = 0;
            comboBox_ExtractCh1_split.SelectedIndex = 0;
            comboBox_ExtractCh2_split.SelectedIndex = 0;

            ui_guiTitleBanner = new Main.GUITitleBanner(this, label_Extract_Banner);

            // First real update: UIDirCount (-1) differs from DirCount (0), so fname is scanned
            // here.
            ui_MainUpdate();
        }

        /// <summary>
        /// Stops any running extraction, then hands this form to GarviTecHandler.Close.
        /// </summary>
        private void GarviTec_FormClosing(object sender, FormClosingEventArgs e) {
            mediaExtractHandler?.Quit();
            GarviTecHandler.Close(this);
        }


        /// <summary>
        /// Close is queued with BeginInvoke so the form is closed on its own UI thread; BeginInvoke
        /// needs a window handle, hence the IsHandleCreated check, and any failure is only logged
        /// to the console.
        /// </summary>
        public void Quit() {
            mediaExtractHandler?.Quit();
            try {
                if (IsHandleCreated) {
                    BeginInvoke(new Action(() => {
                        Close();
                    }));
                }
            } catch (Exception e) {
                Console.WriteLine("GarviTec Form Close: " + e);
            }
        }

        /// <summary>
        /// False when there is no handler, otherwise the handler's own state.
        /// </summary>
        public bool IsExtracting() {
            return mediaExtractHandler != null && mediaExtractHandler.IsExtracting();
        }
        /// <summary>
        /// Uses the same BeginInvoke pattern as Quit, so Activate also runs on the form's UI
        /// thread.
        /// </summary>
        public void MoveToFront() {
            try {
                if (IsHandleCreated) {
                    BeginInvoke(new Action(() => {
                        Activate();
                    }));
                }
            } catch (Exception e) {
                Console.WriteLine("GarviTec: MoveToFront: " + e);
            }
        }

        private void Button_Paint(object sender, PaintEventArgs e) {
            Main.GUISupport.Button_Paint(sender, e);
        }


        /// <summary>
        /// Assigns only when the text differs, so frequent status refreshes do not reset an
        /// unchanged label.
        /// </summary>
        private void UpdateLabelText(Label label, string text) {
            if (label.Text == null || !label.Text.Equals(text)) {
                label.Text = text;
            }
        }

        /// <summary>
        /// While idle the bar is 0 of 100. While extracting it shows bytes so far against the
        /// total.
        /// </summary>
        public void ui_Update() {
            if (mediaExtractHandler != null) {
                int maxvalue = 100;
                int value = 0;
                if (mediaExtractHandler.IsExtracting()) {
                    long total = mediaExtractHandler.GetTotal();
                    long totalsofar = mediaExtractHandler.GetTotalSoFar();
                    // 2 << 27 is 268,435,456; above that both values are shifted right by 16 so
                    // they fit in int. Example: total 1,000,000,000 becomes 15,258 and 500,000,000
                    // so far becomes 7,629, still half full.
                    if (total > (2 << 27)) {
                        total >>= 16;
                        totalsofar >>= 16;
                    }
                    maxvalue = (int)total;
                    value = (int)totalsofar;
                    // A zero total, before the handler knows the size, falls back to an empty
                    // 0-of-100 bar.
                    if (maxvalue == 0) {
                        maxvalue = 100;
                        value = 0;
                    }
                }
                if (progressBar_Extract.Maximum != maxvalue) {
                    progressBar_Extract.Maximum = maxvalue;
                }
                if (progressBar_Extract.Value != value) {
                    progressBar_Extract.Value = value;
                }
                // Shows the handler's current message on every call, replacing whatever
                // ui_MainUpdate last set.
                ui_SetStatusMessage(mediaExtractHandler.GetMessage());
            }
            ui_MainUpdateStartStop();
        }
        private void ui_MainUpdate() {
            // Null only during construction, while InitializeComponent and the SelectedIndex
            // assignments raise change events.
            if (ui_guiTitleBanner == null) {
                return;
            }
            string newstatus = "";
            // A rescan happens only after a path-changing event; newstatus carries that scan's
            // status string and stays empty otherwise.
            if (UIDirCount != DirCount) {
                alDirEntry.CheckDir(textBox_Extract_File.Text);
                newstatus = alDirEntry.GetStatusString();
                UIDirCount = DirCount;
            }
            // Validity decides the banner mode and the visible tab: page 1 holds the unit details,
            // page 0 the instructions.
            bool dirvalid = alDirEntry.GetDirInfo(alDirEntryInfo);
            bool ch1has = false;
            bool ch2has = false;
            bool isdrive = false;
            if (dirvalid) {
                ui_guiTitleBanner.ui_Set(Main.GUITitleBanner.Mode.CONNECTED);
                tabControl_Extract_InfoTabs.SelectedIndex = 1;
                ch1has = alDirEntryInfo.UsedCh1 != 0;
                ch2has = alDirEntryInfo.UsedCh2 != 0;
                if (alDirEntry.IsDrive()) {
                    isdrive = true;
                }
            } else {
                ui_guiTitleBanner.ui_Set(Main.GUITitleBanner.Mode.DISCONNECTED);
                tabControl_Extract_InfoTabs.SelectedIndex = 0;
            }
            // A channel checkbox can be used only when that channel holds recorded data; Erase is
            // offered only when the source is a drive.
            if (ch1has != checkBox_ExtractCh1.Enabled) {
                checkBox_ExtractCh1.Enabled = ch1has;
            }
            if (ch2has != checkBox_ExtractCh2.Enabled) {
                checkBox_ExtractCh2.Enabled = ch2has;
            }
            if (isdrive != button_Extract_MediaErase.Enabled) {
                button_Extract_MediaErase.Enabled = isdrive;
            }

            ui_MainUpdateDirInfo();

            // A channel's sub-options need the channel ticked and recorded data in it; the split
            // combo box also needs the split checkbox ticked.
            bool ch1enabled = checkBox_ExtractCh1.Checked;
            if (!dirvalid || alDirEntryInfo.UsedCh1 == 0) {
                ch1enabled = false;
            }
            checkBox_ExtractCh1_Header.Enabled = ch1enabled;
            checkBox_ExtractCh1_Hex.Enabled = ch1enabled;
            checkBox_ExtractCh1_ID.Enabled = ch1enabled;
            checkBox_ExtractCh1_TStamp.Enabled = ch1enabled;
            comboBox_ExtractCh1_TStamp.Enabled = ch1enabled;
            checkBox_ExtractCh1_split.Enabled = ch1enabled;
            comboBox_ExtractCh1_split.Enabled = ch1enabled && checkBox_ExtractCh1_split.Checked;
            label_ExtractCh1_File.Enabled = ch1enabled;
            textBox_ExtractCh1_File.Enabled = ch1enabled;
            button_ExtractCh1_File.Enabled = ch1enabled;

            bool ch2enabled = checkBox_ExtractCh2.Checked;
            if (!dirvalid || alDirEntryInfo.UsedCh2 == 0) {
                ch2enabled = false;
            }
            checkBox_ExtractCh2_Header.Enabled = ch2enabled;
            checkBox_ExtractCh2_Hex.Enabled = ch2enabled;
            checkBox_ExtractCh2_ID.Enabled = ch2enabled;
            checkBox_ExtractCh2_TStamp.Enabled = ch2enabled;
            comboBox_ExtractCh2_TStamp.Enabled = ch2enabled;
            checkBox_ExtractCh2_split.Enabled = ch2enabled;
            comboBox_ExtractCh2_split.Enabled = ch2enabled && checkBox_ExtractCh2_split.Checked;
            label_ExtractCh2_File.Enabled = ch2enabled;
            textBox_ExtractCh2_File.Enabled = ch2enabled;
            button_ExtractCh2_File.Enabled = ch2enabled;

            // When idle, the bar is reset and newstatus is shown even when empty, so any option
            // change clears the previous completion or error message. While extracting, only a
            // fresh scan status replaces the handler's message.
            if (mediaExtractHandler != null && !mediaExtractHandler.IsExtracting()) {
                if (progressBar_Extract.Value != 0) {
                    progressBar_Extract.Value = 0;
                }
                ui_SetStatusMessage(newstatus);
                newstatus = "";
            }
            if (newstatus.Length > 0) {
                ui_SetStatusMessage(newstatus);
            }
            ui_MainUpdateStartStop();
        }

        /// <summary>
        /// Each reactivation of the window counts as a possible path change, so a card inserted
        /// while the form was in the background is picked up.
        /// </summary>
        private void GarviTec_Activated(object sender, EventArgs e) {
            if (IsHandleCreated) {
                DirCount++;
                ui_MainUpdate();
            }
        }

        /// <summary>
        /// Start needs a valid source, at least one ticked channel with recorded data, and no
        /// extraction running; Stop is enabled exactly while extracting.
        /// </summary>
        private void ui_MainUpdateStartStop() {
            bool isdirvalid = alDirEntry.IsValid();
            bool isextracting = mediaExtractHandler.IsExtracting();
            bool ch1enabled = checkBox_ExtractCh1.Checked;
            if (!isdirvalid || alDirEntryInfo.UsedCh1 == 0) {
                ch1enabled = false;
            }
            bool ch2enabled = checkBox_ExtractCh2.Checked;
            if (!isdirvalid || alDirEntryInfo.UsedCh2 == 0) {
                ch2enabled = false;
            }
            bool start = (ch1enabled | ch2enabled) && !isextracting;
            bool stop = isextracting;

            if (button_Extract_Start.Enabled != start) {
                button_Extract_Start.Enabled = start;
            }
            if (button_Extract_Stop.Enabled != stop) {
                button_Extract_Stop.Enabled = stop;
            }
        }


        /// <summary>
        /// Every field shows "-" when the source is invalid. "N0" adds group separators, for
        /// example 1234567 becomes "1,234,567" under an English culture.
        /// </summary>
        private void ui_MainUpdateDirInfo() {
            bool isValid = alDirEntry.IsValid();

            UpdateLabelText(label_Extract_UnitInfo_RecordedCh1, isValid ? alDirEntryInfo.UsedCh1.ToString("N0") : "-");
            UpdateLabelText(label_Extract_UnitInfo_RecordedCh2, isValid ? alDirEntryInfo.UsedCh2.ToString("N0") : "-");
            UpdateLabelText(label_Extract_UnitInfo_NSessions, isValid ? alDirEntryInfo.NSessions.ToString() : "-");
            UpdateLabelText(label_Extract_UnitInfo_OpenTS, isValid ? alDirEntry.OpenTimeStamp.ToStringDisplay() : "-");
            UpdateLabelText(label_Extract_UnitInfo_CloseTS, isValid ? alDirEntry.CloseTimeStamp.ToStringDisplay() : "-");

            string infostr = "-";
            if (isValid) {
                string medfmtstr = alDirEntry.GetMediaFormatAsString();
                // The media format text is passed into GetFlagsAsString, which builds the combined
                // file-system label.
                infostr = alDirEntry.GetFlagsAsString(medfmtstr);
            }
            UpdateLabelText(label_Extract_UnitInfo_MediaInfo, infostr);
        }


        /// <summary>
        /// The background follows the message prefix: green for COMPLETE_MESSAGE, coral for
        /// "Error:", and sky blue otherwise, including for an empty string.
        /// </summary>
        private void ui_SetStatusMessage(string msg) {
            if (msg.StartsWith(COMPLETE_MESSAGE)) {
                if (tableLayoutPanel_Extract_Status.BackColor != Color.LightGreen) {
                    tableLayoutPanel_Extract_Status.BackColor = Color.LightGreen;
                }
            } else if (msg.StartsWith("Error:")) {
                if (tableLayoutPanel_Extract_Status.BackColor != Color.LightCoral) {
                    tableLayoutPanel_Extract_Status.BackColor = Color.LightCoral;
                }
            } else {
                if (tableLayoutPanel_Extract_Status.BackColor != Color.LightSkyBlue) {
                    tableLayoutPanel_Extract_Status.BackColor = Color.LightSkyBlue;
                }
            }
            UpdateLabelText(label_Extract_StatusText, msg);
        }

        private void GarviTec_Load(object sender, EventArgs e) {
        }


        /// <summary>
        /// Leaving the source box commits a typed path and triggers a rescan.
        /// </summary>
        private void textBox_Extract_File_Leave(object sender, EventArgs e) {
            DirCount++;
            ui_MainUpdate();
        }

        private void textBox_Extract_File_KeyPress(object sender, KeyPressEventArgs e) {
            // Enter also commits the path; marking it handled stops the key from reaching the text
            // box as a character.
            if (e.KeyChar == '\r') {
                e.Handled = true;
                DirCount++;
                ui_MainUpdate();
            }
        }

        private void button_Extract_MediaCard_Click(object sender, EventArgs e) {
            DriveSelectGUI guiwin = new DriveSelectGUI();
            guiwin.ShowDialog();
            // A null name means no drive was chosen, and the source is left unchanged.
            if (guiwin.SelectedDriveName != null) {
                textBox_Extract_File.Text = guiwin.SelectedDriveName;
                DirCount++;
                ui_MainUpdate();
            }
        }

        private void button_Extract_MediaErase_Click(object sender, EventArgs e) {
            // The erase dialog gets the current source text; the Erase button is enabled only when
            // that source was recognised as a drive.
            ASMediaErase.ASLMediaErase guiwin = new ASMediaErase.ASLMediaErase(textBox_Extract_File.Text);
            guiwin.ShowDialog();
        }

        private void button_Extract_file_Click(object sender, EventArgs e) {
            OpenFileDialog dialog = new OpenFileDialog {
                Title = "Source ElsaLix Media Image file...",
                FileName = textBox_Extract_File.Text,
                Multiselect = false,
                Filter = "All files (*.*)|*.*|Elsalix (*.elsalix)|*.elsalix",
                FilterIndex = 1
            };
            if (dialog.ShowDialog() == DialogResult.OK){
                textBox_Extract_File.Text = dialog.FileName;
            }
            // The source is rescanned even when the dialog is cancelled.
            DirCount++;
            ui_MainUpdate();
        }

        /// <summary>
        /// Option changes call ui_MainUpdate without incrementing DirCount, so they re-evaluate
        /// enabling without rescanning the source.
        /// </summary>
        private void checkBox_ExtractCh1_CheckedChanged(object sender, EventArgs e) {
            ui_MainUpdate();
        }
        private void checkBox_ExtractCh1_Header_CheckedChanged(object sender, EventArgs e) {
            ui_MainUpdate();
        }

        private void checkBox_ExtractCh1_Hex_CheckedChanged(object sender, EventArgs e) {
            ui_MainUpdate();
        }

        private void checkBox_ExtractCh1_ID_CheckedChanged(object sender, EventArgs e) {
            ui_MainUpdate();
        }

        private void checkBox_ExtractCh1_TStamp_CheckedChanged(object sender, EventArgs e) {
            ui_MainUpdate();
        }

        private void checkBox_ExtractCh1_split_CheckedChanged(object sender, EventArgs e) {
            ui_MainUpdate();
        }

        private void comboBox_ExtractCh1_TStamp_SelectedIndexChanged(object sender, EventArgs e) {
            ui_MainUpdate();
        }

        /// <summary>
        /// OverwritePrompt is off because button_Extract_Start_Click asks once about all existing
        /// output files. The status is cleared before the dialog opens.
        /// </summary>
        private void button_ExtractCh1_File_Click(object sender, EventArgs e) {
            SaveFileDialog dialog = new SaveFileDialog {
                Title = "Channel 1 output file name...",
                FileName = textBox_ExtractCh1_File.Text,
                OverwritePrompt = false,
                Filter = "All files (*.*)|*.*|Text files (*.txt)|*.txt",
                FilterIndex = 1
            };
            ui_SetStatusMessage("");
            if (dialog.ShowDialog()== DialogResult.OK) {
                textBox_ExtractCh1_File.Text = dialog.FileName;
            }
        }

        private void textBox_ExtractCh1_File_Leave(object sender, EventArgs e) {
            ui_MainUpdate();
        }
        /// <summary>
        /// Runs on every key press; it only re-evaluates enabling, because DirCount is unchanged.
        /// </summary>
        private void textBox_ExtractCh1_File_KeyPress(object sender, KeyPressEventArgs e) {
            ui_MainUpdate();
        }

        private void comboBox_extractCh1_split_SelectedIndexChanged(object sender, EventArgs e) {
            ui_MainUpdate();
        }

        private void checkBox_ExtractCh2_CheckedChanged(object sender, EventArgs e) {
            ui_MainUpdate();
        }
        private void checkBox_ExtractCh2_Header_CheckedChanged(object sender, EventArgs e) {
            ui_MainUpdate();
        }
        private void checkBox_ExtractCh2_Hex_CheckedChanged(object sender, EventArgs e) {
            ui_MainUpdate();
        }
        private void checkBox_ExtractCh2_ID_CheckedChanged(object sender, EventArgs e) {
            ui_MainUpdate();
        }
        private void checkBox_ExtractCh2_TStamp_CheckedChanged(object sender, EventArgs e) {
            ui_MainUpdate();
        }
        private void comboBox_ExtractCh2_TStamp_SelectedIndexChanged(object sender, EventArgs e) {
            ui_MainUpdate();
        }
        private void checkBox_ExtractCh2_split_CheckedChanged(object sender, EventArgs e) {
            ui_MainUpdate();
        }
        private void comboBox_extractCh2_split_SelectedIndexChanged(object sender, EventArgs e) {
            ui_MainUpdate();
        }
        private void button_ExtractCh2_File_Click(object sender, EventArgs e) {
            SaveFileDialog dialog = new SaveFileDialog {
                Title = "Channel 2 output file name...",
                FileName = textBox_ExtractCh2_File.Text,
                OverwritePrompt = false,
                Filter = "All files (*.*)|*.*|Text files (*.txt)|*.txt",
                FilterIndex = 1
            };
            ui_SetStatusMessage("");
            if (dialog.ShowDialog() == DialogResult.OK) {
                textBox_ExtractCh2_File.Text = dialog.FileName;
            }
        }
        private void textBox_ExtractCh2_File_Leave(object sender, EventArgs e) {
            ui_MainUpdate();
        }
        private void textBox_ExtractCh2_File_KeyPress(object sender, KeyPressEventArgs e) {
            ui_MainUpdate();
        }

        private void button_Extract_Start_Click(object sender, EventArgs e) {
            // Uses the alDirEntryInfo cached by the last ui_MainUpdate rather than rescanning the
            // source.
            bool ch1enabled = checkBox_ExtractCh1.Checked && alDirEntryInfo.UsedCh1 != 0;
            bool ch2enabled = checkBox_ExtractCh2.Checked && alDirEntryInfo.UsedCh2 != 0;

            if (!(ch1enabled | ch2enabled)) {
                return;
            }

            ALChannelOptions options1 = new ALChannelOptions(ALChannel.CHANNEL_1);
            ALChannelOptions options2 = new ALChannelOptions(ALChannel.CHANNEL_2);

            options1.Filename = textBox_ExtractCh1_File.Text;
            options2.Filename = textBox_ExtractCh2_File.Text;

            options1.Enabled = ch1enabled;
            options1.ExpandHeader = checkBox_ExtractCh1_Header.Checked;
            options1.Hex = checkBox_ExtractCh1_Hex.Checked;
            options1.ExpandID = checkBox_ExtractCh1_ID.Checked;
            options1.ExpandTimeStamp = checkBox_ExtractCh1_TStamp.Checked;
            // The cast relies on the combo box items being listed in the same order as
            // ALTimeStamp.Format.
            options1.TStampFormat = (ALTimeStamp.Format)comboBox_ExtractCh1_TStamp.SelectedIndex;
            // The split mode is taken from the combo box index only when splitting is ticked, and
            // is otherwise forced to None.
            if (checkBox_ExtractCh1_split.Checked){
                options1.SessionSplitMode = (ALChannelOptions.SessionSplitModes)comboBox_ExtractCh1_split.SelectedIndex;
            } else {
                options1.SessionSplitMode = ALChannelOptions.SessionSplitModes.None;
            }
            options2.Enabled = ch2enabled;
            options2.ExpandHeader = checkBox_ExtractCh2_Header.Checked;
            options2.Hex = checkBox_ExtractCh2_Hex.Checked;
            options2.ExpandID = checkBox_ExtractCh2_ID.Checked;
            options2.ExpandTimeStamp = checkBox_ExtractCh2_TStamp.Checked;
            options2.TStampFormat = (ALTimeStamp.Format)comboBox_ExtractCh2_TStamp.SelectedIndex;
            if (checkBox_ExtractCh2_split.Checked){
                options2.SessionSplitMode = (ALChannelOptions.SessionSplitModes)comboBox_ExtractCh2_split.SelectedIndex;
            } else {
                options2.SessionSplitMode = ALChannelOptions.SessionSplitModes.None;
            }

            // Each enabled channel must have an output name; the first missing one stops the start
            // with an error.
            if (ch1enabled) {
                if (options1.Filename == null || options1.Filename.Length == 0) {
                    ui_SetStatusMessage("Error: No output file name for Channel 1 specified.");
                    return;
                }
            }
            if (ch2enabled) {
                if (options2.Filename == null || options2.Filename.Length == 0) {
                    ui_SetStatusMessage("Error: No output file name for Channel 2 specified.");
                    return;
                }
            }
            // Name clashes are checked only when both channels are enabled, ignoring case through
            // ToUpper. The clash with the source is skipped for a splitting channel, whose names
            // get a session number or date inserted. The two output names must differ even when
            // splitting.
            if (ch1enabled & ch2enabled) {
                string fnamesrc = textBox_Extract_File.Text.ToUpper();
                string fname1 = options1.Filename.ToUpper();
                string fname2 = options2.Filename.ToUpper();

                if (options1.SessionSplitMode == ALChannelOptions.SessionSplitModes.None) {
                    if (fname1.Equals(fnamesrc)) {
                        ui_SetStatusMessage("Error: Channel 1 Output file name cannot be the same as the Media Image file name.");
                        return;
                    }
                }
                if (options2.SessionSplitMode == ALChannelOptions.SessionSplitModes.None) {
                    if (fname2.Equals(fnamesrc)) {
                        ui_SetStatusMessage("Error: Channel 2 Output file name cannot be the same as the Media Image file name.");
                        return;
                    }
                }
                if (fname1.Equals(fname2)) {
                    ui_SetStatusMessage("Error: Channel Output file names cannot be the same.");
                    return;
                }
            }
            // Only single-file outputs are checked for existence; an exception from File.Exists
            // counts as not existing.
            bool file1exists = false;
            bool file2exists = false;
            if (ch1enabled) {
                if (options1.SessionSplitMode == ALChannelOptions.SessionSplitModes.None) {
                    try {
                        if (File.Exists(options1.Filename)) {
                            file1exists = true;
                        }
                    } catch (Exception) { }
                }
            }
            if (ch2enabled) {
                if (options2.SessionSplitMode == ALChannelOptions.SessionSplitModes.None) {
                    try {
                        if (File.Exists(options2.Filename)) {
                            file2exists = true;
                        }
                    } catch (Exception) { }
                }
            }
            // The default text covers both files; the later assignments narrow it. Example: only
            // channel 1's file exists, so the second assignment leaves the channel 1 message.
            if (file1exists | file2exists) {
                string msg = $"Channel output files already exist.\nOverwrite channel 1 and 2 output files?";
                if (!file1exists) {
                    msg = $"Channel 2 output file already exists.\nOverwrite channel 2 output file?";
                }
                if (!file2exists) {
                    msg = $"Channel 1 output file already exists.\nOverwrite channel 1 output file?";
                }
                DialogResult result = MessageBox.Show(msg, "Confirm Start Data Extraction", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.No) {
                    return;
                }
            }

            // Hands the source path and both option sets to the handler; a disabled channel is
            // still passed, with Enabled false.
            mediaExtractHandler.Start(textBox_Extract_File.Text, options1, options2);
        }

        /// <summary>
        /// Aborts the running extraction; the Stop button is enabled only while one is running.
        /// </summary>
        private void button_Extract_Stop_Click(object sender, EventArgs e) {
            mediaExtractHandler.Abort();
        }

    }
}
