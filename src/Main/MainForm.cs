/*
 * Runs the main window. The constructor sets the title and about text, turns on double buffering
 * for the terminal and GPS display panels, builds the TermPanel and StatusLine, and passes them
 * with the form to AntiTerm.Init. ProcessCmdKey and the KeyPress handler together route keyboard
 * input: function keys go to AntiTerm.DoFunctionKey from any card, and typed characters go to
 * AntiTerm.TermCharIn only while the terminal card is active. Text or files dropped on the
 * terminal display are sent. Side menu buttons change cards only when AntiTerm reports it is not
 * busy. Closing asks AntiTerm to confirm, then sets its quit flag and stops each worker it holds.
 */
using System;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Net.Http;
using System.Reflection;
using System.Windows.Forms;



namespace Main
{
    public partial class MainForm : Form {

        /// <summary>
        /// Created in the constructor from the terminal layout, display panel and connect button,
        /// and handed to AntiTerm.Init. The Activated and Deactivate handlers call it to redraw the
        /// focus state.
        /// </summary>
        private TermPanel termPanel;
        /// <summary>
        /// Set by MainForm_KeyDown, refreshed and read only when Return is pressed on the terminal card.
        /// </summary>
        private bool isControlKeyDown = false;

        private IContainer components;
        private TableLayoutPanel statusLinePanel;
        private Panel sideMenuHoldingPanel;
        private RoundedButton sideMenuButton_TermSettings;
        private RoundedButton sideMenuButton_Terminal;
        private RoundedButton sideMenuButton_About;
        private RoundedButton sideMenuButton_Macros;
        private RoundedButton sideMenuButton_Downloads;
        private RoundedButton sideMenuButton_Logging;
        private RoundedButton sideMenuButton_Preferences;
        private RoundedButton sideMenuButton_Visualise;
        private TabPage mainTab_Terminal;
        private TabPage mainTab_TermSettings;
        private TabPage mainTab_Macros;
        private TabPage mainTab_Downloads;
        private TabPage mainTab_Logging;
        private TabPage mainTab_Visualise;
        private TabPage mainTab_Preferences;
        private TabPage mainTab_About;
        private TableLayoutPanel about_tableLayoutPanel1;
        private Label label_about1;
        private PictureBox about_pictureBox1;
        private Label label_about2;
        /// <summary>
        /// Protected, and also handed out through Get_main_TabControl, so code outside the form can
        /// reach the main card tabs.
        /// </summary>
        protected TabControl main_TabControl;
        private TableLayoutPanel tableLayoutTermPanel;
        private Button buttonTermPanel_Connect;
        private Button buttonTermPanel_SendFile;
        private Button buttonTermPanel_Snapshot;
        private Button buttonTermPanel_ZoomMinus;
        private Button buttonTermPanel_ZoomPlus;
        private Button buttonTermPanel_Clear;
        private Button buttonTermPanel_Settings;
        /// <summary>
        /// Double-buffered in the constructor, given to TermPanel as its drawing surface, and the
        /// control that the drag handlers below are named for.
        /// </summary>
        private Panel termPanelDisplay;
        private TableLayoutPanel statusLine_tableLayout_Buffer;
        private Label statusLineLabel_Status;
        private TableLayoutPanel tableLayoutPanel1;
        private GroupBox groupBox2;
        private GroupBox groupBox3;
        private TableLayoutPanel tableLayoutPanel_LogInfo;
        private Label label_Prefs_LogInfo1;
        private Label label_Prefs_LogInfo2;
        private TextBox textBox1;
        private RoundedButton button_Logging_Terminal;
        private RoundedButton button_Macros_Terminal;
        private TableLayoutPanel tableLayoutPanel_About;
        private RoundedButton button_Prefs_Save;
        private TabControl tabControl_Visualise;
        private TabPage tabPage_Visualise_GPS;
        private SplitContainer splitContainer_Visualise_GPS;
        /// <summary>
        /// Public and double-buffered in the constructor, so code outside the form can draw GPS
        /// output into it with less flicker.
        /// </summary>
        public Panel panel_Visualise_GPS_Display;
        private TableLayoutPanel tableLayoutPanel_Visualise_GPS_ViewControl;
        private Label label_Visualise_GPS_GPSSource;
        private TableLayoutPanel tableLayoutPanel_Visualise_GPS_Info;
        private Label label7;
        private Label label6;
        private Label label5;
        private Label label4;
        private Label label3;
        private Label label2;
        public TableLayoutPanel tableLayoutPanel_GPS_Chan;
        public TableLayoutPanel tableLayoutPanel_VisualiseGPS_Info;
        public CheckBox checkBox_Visualise_GPS_Hold;
        private TableLayoutPanel tableLayoutPanel5;
        private RoundedButton button_Macros_Save;
        private Label label_Macros_F1;
        private Label label_Macro_F3;
        private Label label_Macros_F2;
        private Label label_Macro_F4;
        private Label label1_Macro_F5;
        private Label label_Macro_F6;
        private Label label_Macro_F7;
        private Label label_Macro_F8;
        private Label label_Macro_F9;
        private Label label_Macro_F10;
        private Label label_Macro_F11;
        private Label label_Macro_F12;
        private GroupBox groupBox_Macros_Codes;
        public TableLayoutPanel tableLayoutPanel_Macros_Definitions;
        public ToolTip toolTip_Main;
        private TableLayoutPanel tableLayoutPanelLogging_Options;
        private GroupBox groupBoxLogFileOptions;
        private Label label_Logging_BytesPerRow;
        private TextBox textBox_logging_BytesPerRow;
        private CheckBox checkBox_Logging_Hex;
        private CheckBox checkBox_Logging_SessionHeader;
        private RadioButton radioButton_Logging_Append;
        private RadioButton radioButton_Logging_Overwrite;
        private TableLayoutPanel tableLayoutPanel6;
        private TableLayoutPanel tableLayoutPanel7;
        private Label label_Logging_LogFile;
        private Button button_Logging_FileNameRequest;
        public TextBox textBox_Logging_FileName;
        private GroupBox groupBox5;
        private Panel panel2;
        private GroupBox groupBox6;
        private CheckBox checkBox_Prefs_Term;
        private CheckBox checkBox_Prefs_ComPort;
        private RoundedButton button_Prefs_Restore;
        private RoundedButton button_Prefs_Defaults;
        private CheckBox checkBox_Prefs_TermSend;
        private CheckBox checkBox_Prefs_Macros;
        private Label label_Prefs_Defaults;
        private Label label_Prefs_Restore;
        private CheckBox checkBox_Prefs_Logging;
        private TableLayoutPanel tableLayoutPanel_Downloads_Main;
        public Label statusLineLabel_Log;
        public Label statusLineLabel_ComSettings;
        public Label sideMenu_Label_productID;
        public PictureBox sideMenu_PictureBox_Product;
        private TableLayoutPanel tableLayoutPanel_Update_Inner;
        private GroupBox groupBox_Downloads_Info;
        private GroupBox groupBox_Downloads_DataTransfers;
        private TabPage tabPage_Downloads_InfoPage1;
        private TableLayoutPanel tableLayoutPanel9;
        private Label label_Downloads_InfoText1;
        private Label label_Downloads_InfoText2;
        private Label label_Downloads_InfoText3;
        private Label label_Downloads_InfoText4;
        private TabPage tabPage_Downloads_InfoPage2;
        private TableLayoutPanel tableLayoutPanel_Downloads_ControlBar;
        private TableLayoutPanel tableLayoutPanel10;
        private Label label_Downloads_UnitInfo_8;
        private Label label_Downloads_UnitInfo_4;
        private Label label_Downloads_UnitInfo_7;
        private Label label_Downloads_UnitInfo_3;
        private Label label_Downloads_UnitInfo_6;
        private Label label_Downloads_UnitInfo_2;
        private Label label_Downloads_UnitInfo_5;
        private Label label_Downloads_UnitInfo_1;
        public TabControl tabControl_Downloads_InfoTabs;
        public Label label_Downloads_UnitInfo_Banner;
        public Label label_Downloads_UnitInfo_ConnectedUnit;
        public Label label_Downloads_UnitInfo_MediaCapacity;
        public Label label_Downloads_UnitInfo_OperatingMode;
        public Label label_Downloads_UnitInfo_MediaUsed;
        public Label label_Downloads_UnitInfo_Version;
        public Label label_Downloads_UnitInfo_RecordedCh2;
        public Label label_Downloads_UnitInfo_SerialNumber;
        public Label label_Downloads_UnitInfo_RecordedCh1;
        private TabPage tabPage_Downloads_Transfer_ASLMTx2;
        private GroupBox groupBox_ASLMTx2;
        private TableLayoutPanel tableLayoutPanel_ASLMTx2_FileName;
        private Label label_ASLMTx2_FileName;
        private Button button_ASLMTx2_FileName;
        private TabPage tabPage_Downloads_Transfer_NotDetected;
        public Label label_Downloads_Data_Title;
        private TableLayoutPanel tableLayoutPanel_ASLMTx2_StartStop;
        private TableLayoutPanel tableLayoutPanel_Downloads_ASLMTx2_info;
        private Label label_ASLMTx2_info_Status;
        private Label label_ASLMTx2_info_Retries;
        private Label label_ASLMTx2_info_Elapsed;
        private Label label_ASLMTx2_info_Transferred;
        private TableLayoutPanel tableLayoutPanel13;
        private Label label_Downloads_Transfer_NoUnit;
        private TabPage tabPage_Downloads_Transfer_XModem;
        private Panel panel_Downloads_ASLMTx2;
        private Panel panel3;
        private TableLayoutPanel tableLayoutPanel11;
        private Label label_XModem_info_Status;
        private Label label_XModem_info_Retries;
        private Label label_XModem_info_Elapsed;
        private Label label_XModem_info_Transferred;
        private GroupBox groupBox7;
        private TableLayoutPanel tableLayoutPanel_Transfer_FileName;
        private Label label_XModem_FileName;
        private Button button_XModem_FileName;
        private TableLayoutPanel tableLayoutPanel_XModem_StartStop;
        public Label label_Transfer_XModem;
        private TabPage tabPage_XModem_Lock;
        private TableLayoutPanel tableLayoutPanel8;
        private Panel panel4;
        private Label label1;
        private TabPage tabPage_XModem_LockButton;
        private TableLayoutPanel tableLayoutPanel12;
        private Panel panel5;
        private PictureBox pictureBox1;
        private Label label8;
        private TextBox textBox2;
        private RoundedButton button_XMODEM_RequestUnlock;
        public Label label_Locked_XModem;
        public Label label_LockedButton_XModem;
        public TabControl tabControl_Downloads_Transfer;
        public TextBox textBox_XModem_FileName;
        public TextBox textBox_ASLMTx2_FileName;
        private CheckBox checkBox_Prefs_Downloads;
        public Label label_XModem_info_StatusValue;
        public Label label_XModem_info_RetriesValue;
        public Label label_XModem_info_ElapsedValue;
        public Label label_XModem_info_TransferredValue;
        public Label label_ASLMTx2_info_StatusValue;
        public Label label_ASLMTx2_info_RetriesValue;
        public Label label_ASLMTx2_info_ElapsedValue;
        public Label label_ASLMTx2_info_TransferredValue;
        public CheckBox checkBox_ASLMTx2_Negotiate;
        public CheckBox checkBox_XModem_StripPadding;
        private Panel panel_About;
        public Button button_Logging_Open;
        public RoundedButton button_Logging_Start;
        public RoundedButton button_Logging_Stop;
        private TableLayoutPanel tableLayoutPanel_Codes;
        private Button button_MacroCodes_Counter;
        private Button button_MacroCodes_EndOfLine;
        private Button button_MacroCodes_Characters;
        private Button button_MacroCodes_CheckSum;
        private Button button_MacroCodes_DateTime;
        private Button button_MacroCodes_Special;
        private Label label14;
        private Label label15;
        private Label label16;
        private Label label17;
        private Label label18;
        private Label label19;
        public ComboBox comboBox_MacroCodes_DateTime;
        public ComboBox comboBox_MacroCodes_Checksum;
        public ComboBox comboBox_MacroCodes_Counter;
        public ComboBox comboBox_MacroCodes_EndOfLine;
        public ComboBox comboBox_MacroCodes_Characters;
        public ComboBox comboBox_MacroCodes_Special;
        public Button button_ASLMTx2_Extract;
        private TableLayoutPanel tableLayoutPanel17;
        private RoundedButton button_Preferences_Terminal;
        public ComboBox comboBoxVisualise_GPS_SourceType;
        private TabPage mainTab_Upgrades;
        private TableLayoutPanel tableLayoutPanel18;
        private TableLayoutPanel tableLayoutPanel19;
        private GroupBox groupBox9;
        private TableLayoutPanel tableLayoutPanel22;
        public Label label_Upgrades_UnitInfo;
        private Label label13;
        private Label label_Upgrades_WebLink;
        public RoundedButton button_Upgrades_Now;
        public RoundedButton button_Upgrades_Check;
        public RichTextBox richTextBox_Upgrades_Status;
        public CheckBox checkBox_Upgrades_ForceSingle;
        public RoundedButton button_Upgrades_OpenUserGuide;
        private TabPage mainTab_ZENDADORBus;
        private TableLayoutPanel tableLayoutPanel20;
        private TableLayoutPanel tableLayoutPanel_bus;
        private GroupBox groupBox11;
        public Label label_bus_title;
        public TabControl tabControl_bus;
        private Button button_bus_send;
        private Label label12;
        public TextBox textBox_bus_aslcmd;
        public Label label_bus_message;
        public TableLayoutPanel tableLayoutPanel_bus_cmd;
        public Button button_bus_estop;
        private Label label20;
        private Label about_UserGuideLink;
        public CheckBox checkBox_ASLMTx2_Erase;
        public CheckBox checkBox_XModem_Erase;
        private Panel sideMenuPanel;
        public Label label_aboutServer;
        public ComboBox comboBox_Downloads_UnitInfo_BusAddress;
        public Label label_Downloads_UnitInfo_BusAddress;
        private TabPage tabPage_Downloads_NotPBMenu;
        public Label label_PBMode_XModem;
        private TableLayoutPanel tableLayoutPanel14;
        private Panel panel1;
        private RoundedButton button_download_playbackmenu;
        public TextBox textBox_download_playbackmenu;
        private TabPage tabPage_Downloads_Bootloader;
        public Label label_BLMode_Transfer;
        private TableLayoutPanel tableLayoutPanel21;
        private Panel panel6;
        private RoundedButton button_download_startUpgrade;
        public RoundedButton button_download_startBootloader;
        public TextBox textBox3;
        private Panel panel7;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TableLayoutPanel tableLayoutPanel_TermSettings;
        private TableLayoutPanel tableLayoutPanel3;
        private RoundedButton button_termStgs_Cancel;
        private RoundedButton button_termStgs_SetDefaults;
        private RoundedButton button_termStgs_ApplySave;
        private RoundedButton button_termStgs_Apply;
        private GroupBox groupBox_termSettings_Display;
        private TableLayoutPanel tableLayoutPanel15;
        private Label label_TermStgs_TabSize;
        private Label label_TermStgs_FontSize;
        private TextBox textBox_termStgs_TabSize;
        private ComboBox comboBox_termStgs_DisplayCR;
        private TextBox textBox_termStgs_FontSize;
        private GroupBox groupBox_TermStgs_ComPort;
        private TableLayoutPanel tableLayoutPanel2;
        private ComboBox comboBoxtermStgs_Parity;
        private ComboBox comboBoxtermStgs_DataBits;
        private Label label_termStgs_DataBits;
        private Label label_termStgs_ComPort;
        private Label label_termStgs_Baud;
        private ComboBox comboBoxtermStgs_ComPort;
        private ComboBox comboBoxtermStgs_Baud;
        private Label label_termStgs_Parity;
        private Label label_termStgs_StopBits;
        private ComboBox comboBoxtermStgs_StopBits;
        private Button button_termStgs_ElsaLixDefaults;
        private GroupBox groupBox_termSettings_Keyboard;
        private ComboBox comboBox_termStgs_Keyboard_CRLF;
        private Panel panel_terminalSettings;
        private TabControl tabControl2;
        private TabPage tabPage2;
        private TabControl tabControl3;
        private TabPage tabPage3;
        private TabControl tabControl4;
        private TabPage tabPage4;
        private TableLayoutPanel tableLayoutPanel23;
        private TabControl tabControl5;
        private TabPage tabPage5;
        private TabControl tabControl6;
        private TabPage tabPage6;
        private TableLayoutPanel tableLayoutPanel26;
        private TabControl tabControl7;
        private TabPage tabPage7;
        private RoundedButton about_show_terminal;
        private TableLayoutPanel tableLayoutPanel4;
        private TabControl tabControl8;
        private TabPage tabPage8;
        private TableLayoutPanel tableLayoutPanel16;
        private TableLayoutPanel tableLayoutPanel24;
        private TableLayoutPanel tableLayoutPanel25;
        private TableLayoutPanel tableLayoutPanel27;
        public Label label_Logging_Banner;
        private ImageList ImlButtons;
        private RoundedButton sideMenuButton_Extract;
        private RoundedButton sideMenuButton_Upgrades;
        private RoundedButton sideMenuButton_ZENDADORBus;
        public RoundedButton button_ASLMTx2_Start;
        public RoundedButton button_ASLMTx2_Erase;
        public RoundedButton button_ASLMTx2_Stop;
        public RoundedButton button_XModem_Start;
        public RoundedButton button_XModem_Stop;
        public RoundedButton button_XModem_Erase;

        /// <summary>
        /// The order of steps matters. AntiTerm.ResourceCheck runs before any control exists.
        /// InitializeComponent must come before the labels, combo boxes and panels are touched.
        /// termPanel and the status line must be built before AntiTerm.Init receives them.
        /// </summary>
        public MainForm() {
            AntiTerm.ResourceCheck();
            InitializeComponent();

            string program = AntiTerm.PROGRAM_NAME + " " + AntiTerm.PROGRAM_VERSION;
            string copyright = AntiTerm.PROGRAM_COPYRIGHT + ", " + AntiTerm.PROGRAM_YEAR;
            this.Text = program + "   " + copyright;
            label_about1.Text = program + "    " + AntiTerm.PROGRAM_DATE;
            label_about2.Text = copyright;
            label_aboutServer.Text = URLStore.GetAboutServerText();

            // Setting SelectedIndex to 0 needs at least one item in each combo box. With an empty
            // list the assignment throws and the form is never built.
            comboBox_Downloads_UnitInfo_BusAddress.SelectedIndex = 0;
            comboBox_termStgs_DisplayCR.SelectedIndex = 0;

            SetDoubleBuffered(termPanelDisplay);
            SetDoubleBuffered(panel_Visualise_GPS_Display);

            termPanel = new TermPanel(tableLayoutTermPanel, termPanelDisplay, buttonTermPanel_Connect);

            // StatusLine is built from the COM settings label, a StatusLineBuffer over its own
            // table layout, and the status and log labels. Only AntiTerm keeps it, through Init.
            StatusLine statusLine = new StatusLine(statusLineLabel_ComSettings, new StatusLineBuffer(statusLine_tableLayout_Buffer), statusLineLabel_Status, statusLineLabel_Log);

            AntiTerm.Init(this, termPanel, statusLine);

            // KeyPreview lets the form see KeyPress before the focused child control. Without it,
            // characters typed while a button or text box has focus would not reach the terminal
            // handler.
            this.KeyPreview = true;
            this.KeyPress += MainForm_KeyPress;
        }

        /// <summary>
        /// Reports whether the main window is the active window, as last set by MainForm_Activated
        /// or MainForm_Deactivate. It is true from construction until the first Deactivate.
        /// </summary>
        public bool IsTermInFocus() {
            return focusActive;
        } // IsTermInFocus
        private bool focusActive = true;
        /// <summary>
        /// Control.DoubleBuffered is protected, so reflection is used to set it on any control from
        /// outside its class. In a terminal server session the method returns first, and the
        /// control keeps its default painting.
        /// </summary>
        public static void SetDoubleBuffered(Control c) {
            // Taxes: Remote Desktop Connection and RDS environment 
            if (SystemInformation.TerminalServerSession)
                return;
            typeof(Control).GetProperty("DoubleBuffered", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(c, true, null);
        } // SetDoubleBuffered
        private void Button_Paint(object sender, PaintEventArgs e) {
            // Get the current button that is being painted
            GUISupport.Button_Paint(sender, e);
        }

        /// <summary>
        /// Builds a LoggingOptions from the logging card's controls. Append mode and the session
        /// header come straight from their check state. The output format is 0 for plain and 1 when
        /// the hex box is checked.
        /// </summary>
        private LoggingOptions GetLoggingOptions() {
            LoggingOptions data = new LoggingOptions();
            data.setIsAppend(radioButton_Logging_Append.Checked);
            data.setIsHeader(checkBox_Logging_SessionHeader.Checked);
            int format = 0;
            if (checkBox_Logging_Hex.Checked) {
                format = 1;
                // The bytes-per-row box is only read in hex mode. If its text is not a valid int,
                // for example empty or "abc", the exception is swallowed and setHexCharsPerLine is
                // not called, so the row width stays whatever LoggingOptions starts with. The
                // format is still set to 1.
                try {
                    int t = int.Parse(textBox_logging_BytesPerRow.Text);
                    data.setHexCharsPerLine(t);
                }
                catch (Exception) {
                }
            }
            data.setOutputFormat(format);
            return data;
        } // GetLoggingOptions

        public TabControl Get_main_TabControl() {
            return main_TabControl;
        }

        #region Keyboard 
       
        /// <summary>
        /// Read only by the Return branch of ProcessCmdKey, and that branch overwrites the flag
        /// before using it.
        /// </summary>
        private void MainForm_KeyDown(object sender, KeyEventArgs e) {
            // Records only whether Ctrl was part of the most recent KeyDown. Return refreshes it
            // from the keyboard, since ProcessCmdKey takes Return before any KeyDown of its own.
            isControlKeyDown = e.Control;
        } // MainForm_KeyDown

        /// <summary>
        /// Receives the characters that ProcessCmdKey did not claim, on the terminal card only.
        /// Marking them handled stops the focused control from also taking the keystroke. On any
        /// other card the key passes through untouched.
        /// </summary>
        private void MainForm_KeyPress(object sender, KeyPressEventArgs e) {
            if (AntiTerm.ActiveCard == AntiTerm.MainCards.CARD_TERMINAL) {
                AntiTerm.TermCharIn(e.KeyChar);
                e.Handled = true;
            }
        } // MainForm_KeyPress

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {
            // Look to see if it is any function keys
            if (keyData >= Keys.F1 && keyData <= Keys.F12) {
                AntiTerm.DoFunctionKey(keyData);
                return true;
            }

            // These keys are taken here and not in KeyPress. In WinForms, Tab moves focus and
            // Space clicks a focused button before any character event. Delete produces no
            // KeyPress character at all. Return is claimed here so it does not also arrive as a
            // KeyPress and get sent twice.
            if (AntiTerm.ActiveCard == AntiTerm.MainCards.CARD_TERMINAL) {
                if (keyData == Keys.Space) {
                    AntiTerm.TermCharIn(' ');
                    return true;
                }
                else
                if (keyData == Keys.Tab) {
                    AntiTerm.TermCharIn('\t');
                    return true;
                }
                else
                if (keyData == Keys.Delete) {
                    // Delete is sent as the single character 0x7F, not as an escape sequence.
                    AntiTerm.TermCharIn((char)0x7F);
                    return true;
                }
                else
                if (keyData == Keys.Return) {
                    char ch = '\r';
                    // The flag is re-read from the live keyboard state through ModifierKeys, not
                    // taken from the last KeyDown. When Ctrl counts as held, the enter-mode
                    // preference is skipped and a bare CR is sent.
                    isControlKeyDown = (ModifierKeys & Keys.Control) != 0;
                    if (!isControlKeyDown) {
                        // The preference decides what Return sends. LF sends "\n". CR sends "\r".
                        // CRLF sends "\r" right away and then "\n" in the call after the switch,
                        // two calls in all. Any other value leaves ch at "\r".
                        switch (Preferences.GetTermEnterMode()) {
                            case TermSettings.TermEnter.LF:
                                ch = '\n';
                                break;

                            case TermSettings.TermEnter.CR:
                                ch = '\r';
                                break;

                            case TermSettings.TermEnter.CRLF:
                                ch = '\r';
                                AntiTerm.TermCharIn(ch);
                                ch = '\n';
                                break;
                        } // switch
                    }

                    AntiTerm.TermCharIn(ch);
                    return true;
                }
            }
            
            // Keys not claimed above, and every key outside the terminal card except F1 to F12,
            // get the normal form handling.
            return base.ProcessCmdKey(ref msg, keyData);
        } // ProcessCmdKey

        #endregion // Keyboard

        private void Form1_Load(object sender, EventArgs e) {
            // Nothing to do ...
        } // Form1_Load
        /// <summary>
        /// If AntiTerm.ConfirmClose returns false, the close is cancelled and nothing is shut down.
        /// </summary>
        private void formClosing(object sender, FormClosingEventArgs e) {
            // Need to make sure we can shut down ...
            if (!AntiTerm.ConfirmClose()) {
                e.Cancel = true;
               return;
            }
            // quitFlag is set before any Quit call, so code that reads it sees the shutdown while
            // the workers are being stopped. GarviTecHandler.Quit is called with no check. Each
            // AntiTerm member is stopped only if it is not null, so a close before a worker exists
            // does not throw.
            AntiTerm.quitFlag = true;
            GarviTec.GarviTecHandler.Quit();
            if (AntiTerm.DownloadControl != null) AntiTerm.DownloadControl.Quit();
            // Block any term UI state updates
            if (AntiTerm.TermPanel != null) AntiTerm.TermPanel.Quit();
            if (AntiTerm.TermTx !=  null) AntiTerm.TermTx.Quit();
            if (AntiTerm.ComPort != null) AntiTerm.ComPort.Quit();
            if (AntiTerm.NavRx != null) AntiTerm.NavRx.Quit();
            if (AntiTerm.DataLogging != null) AntiTerm.DataLogging.Quit();
        } // FormClosing

        /// <summary>
        /// Both activation handlers set focusActive before calling ShowTermFocus, so any
        /// IsTermInFocus call made during the redraw gets the new state.
        /// </summary>
        private void MainForm_Activated(object sender, EventArgs e) {
            focusActive = true;
            termPanel.ShowTermFocus();
        } // MainForm_Activated
        private void MainForm_Deactivate(object sender, EventArgs e) {
            focusActive = false;
            termPanel.ShowTermFocus();
        } // MainForm_Deactivate

        /// <summary>
        /// A drop is offered as Copy only when the source allows copying and the data is a string
        /// or a file list. Any other data, or a source that does not allow copying, gets None, so
        /// no drop follows.
        /// </summary>
        private void termPanelDisplay_DragEnter(object sender, DragEventArgs e) {
            if ((e.AllowedEffect & DragDropEffects.Copy) != 0) {
                if (e.Data.GetDataPresent(typeof(string))) {
                    e.Effect = DragDropEffects.Copy;
                }
                else
                    if (e.Data.GetDataPresent(DataFormats.FileDrop)) {
                    e.Effect = DragDropEffects.Copy;
                } else {
                    e.Effect = DragDropEffects.None;
                }
            } else {
                e.Effect = DragDropEffects.None;
            }
        } // termPanelDisplay_DragEnter
        /// <summary>
        /// When the data holds both a string and a file list, the string wins and the files are
        /// ignored. A null or empty file list sends nothing.
        /// </summary>
        private void TermPanelDisplay_DragDrop(object sender, DragEventArgs e) {
            if (e.Data.GetDataPresent(typeof(string))) {
                // The "as" cast gives null if the stored object is not a string, and that null is
                // passed on as it is. SendStringAsync and SendFilesAsync are started without
                // await, so the drop handler returns before sending ends.
                SendStringAsync(e.Data.GetData(typeof(string)) as string);
            } else
                if (e.Data.GetDataPresent(DataFormats.FileDrop)) {
                string[] filePaths = (string[])(e.Data.GetData(DataFormats.FileDrop));
                if ((filePaths != null) && (filePaths.Length > 0)) {
                    SendFilesAsync(filePaths);
                }
            }
        } // TermPanelDisplay_DragDrop


        private void sideMenuPanel_SizeChanged(object sender, EventArgs e) {
        } // sideMenuPanel_SizeChanged

        /// <summary>
        /// Takes whatever UnitInfo.GetCurrentConnectedUnit returns and asks UserGuides to open the
        /// user guide for that unit.
        /// </summary>
        private void sideMenu_PictureBox_Product_Click(object sender, EventArgs e) {
            UnitInfo unit = UnitInfo.GetCurrentConnectedUnit();
            UserGuides.OpenUserGuide(unit, URLStore.URL_ACCESS.USER_GUIDE);
        }

        /// <summary>
        /// Every side menu handler follows one pattern. GetBusyStateWithSound is checked first, and
        /// when it reports anything but NOT_BUSY, the current card stays and nothing else happens.
        /// </summary>
        private void sideMenuButton_Terminal_Click(object sender, EventArgs e) {
            if (AntiTerm.GetBusyStateWithSound() == AntiTerm.BusyState.NOT_BUSY) {
                AntiTerm.ActivateCard(AntiTerm.MainCards.CARD_TERMINAL);
            }
        } // sideMenuButton_Terminal_Click
        private void sideMenuButton_TermSettings_Click(object sender, EventArgs e) {
            if (AntiTerm.GetBusyStateWithSound() == AntiTerm.BusyState.NOT_BUSY) {
                AntiTerm.ActivateCard(AntiTerm.MainCards.CARD_TERMSETTINGS);
            }
        } // sideMenuButton_TermSettings_Click
        private void sideMenuButton_Macros_Click(object sender, EventArgs e) {
            if (AntiTerm.GetBusyStateWithSound() == AntiTerm.BusyState.NOT_BUSY) {
                // The macros card is refreshed through ui_cardSelect before it becomes visible.
                AntiTerm.Macros.ui_cardSelect();
                AntiTerm.ActivateCard(AntiTerm.MainCards.CARD_MACROS);
            }
        } // sideMenuButton_Macros_Click
        private void sideMenuButton_Downloads_Click(object sender, EventArgs e) {
            if (AntiTerm.GetBusyStateWithSound() == AntiTerm.BusyState.NOT_BUSY) {
                AntiTerm.ActivateCard(AntiTerm.MainCards.CARD_DOWNLOADS);
            }
        } // sideMenuButton_Downloads_Click
        private void sideMenuButton_Upgrades_Click(object sender, EventArgs e) {
            if (AntiTerm.GetBusyStateWithSound() == AntiTerm.BusyState.NOT_BUSY) {
                AntiTerm.ActivateCard(AntiTerm.MainCards.CARD_UPGRADES);
            }
        }
        private void sideMenuButton_Logging_Click(object sender, EventArgs e) {
            if (AntiTerm.GetBusyStateWithSound() == AntiTerm.BusyState.NOT_BUSY) {
                // Set all the logging file settings based on preferences
                AntiTerm.DataLogging.ui_cardSelect(); // Added this because some preferences have not been updated until a date/time changes.
                AntiTerm.ActivateCard(AntiTerm.MainCards.CARD_LOGGING);
            }
        } // sideMenuButton_Logging_Click
        private void sideMenuButton_Visualise_Click(object sender, EventArgs e) {
            if (AntiTerm.GetBusyStateWithSound() == AntiTerm.BusyState.NOT_BUSY) {
                AntiTerm.ActivateCard(AntiTerm.MainCards.CARD_VISUALISE);
            }
        }
        /// <summary>
        /// This button activates CARD_MULTIUNIT. There is no card value of its own name.
        /// </summary>
        private void sideMenuButton_ZENDADORBus_Click(object sender, EventArgs e) {
            if (AntiTerm.GetBusyStateWithSound() == AntiTerm.BusyState.NOT_BUSY) {
                AntiTerm.ActivateCard(AntiTerm.MainCards.CARD_MULTIUNIT);
            }
        }
    } // MainForm
} // Main
