/*
 * Builds the main window of the terminal program and routes keyboard, drag-and-drop, window-focus
 * and menu events into the static AntiTerm coordinator. The constructor must run
 * InitializeComponent before anything touches the designer controls. It then builds the TermPanel
 * and StatusLine from those controls and hands them, with the form, to AntiTerm.Init. Keystrokes
 * reach the terminal along two paths: ProcessCmdKey claims function keys, Space, Tab and Enter
 * before any control sees them, and MainForm_KeyPress forwards the other typed characters while
 * the terminal card is shown. Most side-menu and status-line clicks switch cards only while
 * AntiTerm reports no busy state, and closing the form stops each subsystem in a fixed order.
 */
using System.Windows.Forms;
using System.Diagnostics;
using System;
using AntiTermLib;
using HexTools;
using Elsalix;



namespace Main
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Created in the constructor from designer controls and handed to AntiTerm.Init; the
        /// Activated and Deactivate handlers call ShowTermFocus on this same instance.
        /// </summary>
        TermPanel termPanel;
        /// <summary>
        /// Holds the Control state, refreshed by ProcessCmdKey for Enter. ProcessCmdKey reads it to decide
        /// whether Enter ignores the preferred line ending.
        /// </summary>
        bool isControlKeyDown;

        private System.ComponentModel.IContainer components;
        private TableLayoutPanel statusLinePanel;
        private Panel sideMenuPanel;
        private Button sideMenuButton_TermSettings;
        private Button sideMenuButton_Terminal;
        private Button sideMenuButton_About;
        private Button sideMenuButton_Macros;
        private Button sideMenuButton_Uploads;
        private Button sideMenuButton_Logging;
        private Button sideMenuButton_Preferences;
        private Button sideMenuButton_Visualise;
        private TabPage mainTab_Terminal;
        private TabPage mainTab_TermSettings;
        private TabPage mainTab_Macros;
        private TabPage mainTab_Uploads;
        private TabPage mainTab_Logging;
        private TabPage mainTab_Visualise;
        private TabPage mainTab_Preferences;
        private TabPage mainTab_About;
        private GroupBox groupBox1;
        private TableLayoutPanel about_tableLayoutPanel1;
        private Label label_about1;
        private PictureBox about_pictureBox1;
        private Label label_about2;
        /// <summary>
        /// Protected rather than private; code outside the class reaches it through
        /// Get_main_TabControl.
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
        private Panel termPanelDisplay;
        private TableLayoutPanel statusLine_tableLayout_Buffer;
        private Label statusLineLabel_Status;
        private GroupBox groupBox_Preferences;
        private TableLayoutPanel tableLayoutPanel1;
        private GroupBox groupBox2;
        private GroupBox groupBox3;
        private TableLayoutPanel tableLayoutPanel_LogInfo;
        private Label label_Prefs_LogInfo1;
        private Label label_Prefs_LogInfo2;
        private GroupBox groupBox4;
        private TextBox textBox1;
        private Button button_Logging_Terminal;
        private Button button_Uploads_Terminal;
        private Button button_Macros_Terminal;
        private Button button_TermSettings_Terminal;
        private Button button_Visualise_Terminal;
        private GroupBox groupBox_termStgs;
        private TableLayoutPanel tableLayoutPanel3;
        private Button button_termStgs_Cancel;
        private Button button_termStgs_SetDefaults;
        private Button button_termStgs_ApplySave;
        private Button button_termStgs_Apply;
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
        private TableLayoutPanel tableLayoutPanel_TermSettings;
        private GroupBox groupBox_termSettings_Display;
        private Label label_TermStgs_TabSize;
        private GroupBox groupBox_termSettings_Keyboard;
        private ComboBox comboBox_termStgs_Keyboard_CRLF;
        private TextBox textBox_termStgs_TabSize;
        private TableLayoutPanel tableLayoutPanel_About;
        private TextBox textBox_termStgs_FontSize;
        private Label label_TermStgs_FontSize;
        private TableLayoutPanel tableLayoutPanel4;
        private Button button_Prefs_Save;
        private TabControl tabControl_Visualise;
        private TabPage tabPage_Visualise_GPS;
        private SplitContainer splitContainer_Visualise_GPS;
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
        private GroupBox groupBox_Macros_TermKeys;
        private TableLayoutPanel tableLayoutPanel5;
        private Button button_Macros_Save;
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
        private Button button_Prefs_Restore;
        private Button button_Prefs_Defaults;
        private CheckBox checkBox_Prefs_TermSend;
        private CheckBox checkBox_Prefs_Macros;
        private Label label_Prefs_Defaults;
        private Label label_Prefs_Restore;
        private CheckBox checkBox_Prefs_Logging;
        private TableLayoutPanel tableLayoutPanel_Uploads_Main;
        public Label statusLineLabel_Log;
        public Label statusLineLabel_ComSettings;
        public Label sideMenu_Label_productID;
        public PictureBox sideMenu_PictureBox_Product;
        private GroupBox groupBox_Uploads;
        private TableLayoutPanel tableLayoutPanel_Update_Inner;
        private GroupBox groupBox_Uploads_Info;
        private GroupBox groupBox_Uploads_DataTransfers;
        private TabPage tabPage_Uploads_InfoPage1;
        private TableLayoutPanel tableLayoutPanel9;
        private Label label_Uploads_InfoText1;
        private Label label_Uploads_InfoText2;
        private Label label_Uploads_InfoText3;
        private Label label_Uploads_InfoText4;
        private TabPage tabPage_Uploads_InfoPage2;
        private TableLayoutPanel tableLayoutPanel_Uploads_ControlBar;
        private Label label_Uploads_UnitInfo_BusAddress;
        private TableLayoutPanel tableLayoutPanel10;
        private Label label_Uploads_UnitInfo_8;
        private Label label_Uploads_UnitInfo_4;
        private Label label_Uploads_UnitInfo_7;
        private Label label_Uploads_UnitInfo_3;
        private Label label_Uploads_UnitInfo_6;
        private Label label_Uploads_UnitInfo_2;
        private Label label_Uploads_UnitInfo_5;
        private Label label_Uploads_UnitInfo_1;
        public TabControl tabControl_Uploads_InfoTabs;
        public Label label_Uploads_UnitInfo_Banner;
        public Label label_Uploads_UnitInfo_ConnectedUnit;
        public Label label_Uploads_UnitInfo_MediaCapacity;
        public Label label_Uploads_UnitInfo_SettingsLock;
        public Label label_Uploads_UnitInfo_MediaUsed;
        public Label label_Uploads_UnitInfo_Version;
        public Label label_Uploads_UnitInfo_RecordedCh2;
        public Label label_Uploads_UnitInfo_SerialNumber;
        public Label label_Uploads_UnitInfo_RecordedCh1;
        private TabPage tabPage_Uploads_Transfer_ASLMTx2;
        private GroupBox groupBox_ASLMTx2;
        private TableLayoutPanel tableLayoutPanel_ASLMTx2_FileName;
        private Label label_ASLMTx2_FileName;
        private Button button_ASLMTx2_FileName;
        private TabPage tabPage_Uploads_Transfer_NotDetected;
        public Label label_Uploads_Data_Title;
        private TableLayoutPanel tableLayoutPanel_ASLMTx2_StartStop;
        private TableLayoutPanel tableLayoutPanel_Uploads_ASLMTx2_info;
        private Label label_ASLMTx2_info_Status;
        private Label label_ASLMTx2_info_Retries;
        private Label label_ASLMTx2_info_Elapsed;
        private Label label_ASLMTx2_info_Transferred;
        private ComboBox comboBox_Uploads_UnitInfo_BusAddress;
        private TableLayoutPanel tableLayoutPanel13;
        private Label label_Uploads_Transfer_NoUnit;
        private TabPage tabPage_Uploads_Transfer_XModem;
        private Panel panel_Uploads_ASLMTx2;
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
        private Button button1;
        public Label label10;
        public Label label9;
        public TabControl tabControl_Uploads_Transfer;
        public TextBox textBox_XModem_FileName;
        public TextBox textBox_ASLMTx2_FileName;
        private CheckBox checkBox_Prefs_Uploads;
        public Label label_XModem_info_StatusValue;
        public Label label_XModem_info_RetriesValue;
        public Label label_XModem_info_ElapsedValue;
        public Label label_XModem_info_TransferredValue;
        public Button button_XModem_Start;
        public Button button_XModem_Stop;
        public Button button_ASLMTx2_Start;
        public Button button_ASLMTx2_Stop;
        public Label label_ASLMTx2_info_StatusValue;
        public Label label_ASLMTx2_info_RetriesValue;
        public Label label_ASLMTx2_info_ElapsedValue;
        public Label label_ASLMTx2_info_TransferredValue;
        public CheckBox checkBox_ASLMTx2_Negotiate;
        public CheckBox checkBox_XModem_StripPadding;
        private Panel panel_About;
        public Button button_Logging_Open;
        public Button button_Logging_Start;
        public Button button_Logging_Stop;
        private ComboBox comboBox_termStgs_DisplayCR;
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
        private Button sideMenuButton_Extract;
        private TableLayoutPanel tableLayoutPanel15;
        private TableLayoutPanel tableLayoutPanel16;
        private Button button_About_Terminal;
        private TableLayoutPanel tableLayoutPanel17;
        private Button button_Preferences_Terminal;
        public ComboBox comboBoxVisualise_GPS_SourceType;
        private Button sideMenuButton_Upgrades;
        private TabPage mainTab_Upgrades;
        private TableLayoutPanel tableLayoutPanel18;
        private Button button_Upgrades_Terminal;
        private GroupBox groupBox8;
        private TableLayoutPanel tableLayoutPanel19;
        private GroupBox groupBox9;
        private TableLayoutPanel tableLayoutPanel22;
        public Label label_Upgrades_UnitInfo;
        private Label label13;
        private Label label_Upgrades_WebLink;
        public Button button_Upgrades_Now;
        public Button button_Upgrades_Check;
        public RichTextBox richTextBox_Upgrades_Status;
        public CheckBox checkBox_Upgrades_ForceSingle;
        public Button button_Upgrades_OpenUserGuide;
        private Button sideMenuButton_ASLBus;
        private TabPage mainTab_ASLBus;
        private TableLayoutPanel tableLayoutPanel20;
        private Button button_bus_Terminal;
        private GroupBox groupBox_bus_title;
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
        public Button button_ASLMTx2_Erase;
        public Button button_XModem_Erase;
        public CheckBox checkBox_Uploads_UnitInfo_ASCMDBus;

        public MainForm()
        {
            // Runs before InitializeComponent, so at this point none of this form's controls exist
            // yet.
            AntiTerm.ResourceCheck();
            InitializeComponent();

            string str = AntiTerm.PROGRAM_NAME + " " + AntiTerm.PROGRAM_VERSION;
            string copyright = AntiTerm.PROGRAM_COPYRIGHT + ", " + AntiTerm.PROGRAM_YEAR;

            this.Text = str + "   " + copyright;
            label_about1.Text = str + "    " + AntiTerm.PROGRAM_DATE;
            label_about2.Text = copyright;

            // Index 0 gives both combo boxes a defined selection at start-up instead of an empty
            // box; each must already hold at least one item from the designer, because setting
            // SelectedIndex past the item count throws.
            comboBox_Uploads_UnitInfo_BusAddress.SelectedIndex = 0;
            comboBox_termStgs_DisplayCR.SelectedIndex = 0;

            // http://stackoverflow.com/questions/189549/redrawing-dynamic-images-in-real-time-c-sharp
            SetDoubleBuffered(termPanelDisplay);
            SetDoubleBuffered(panel_Visualise_GPS_Display);

            // Must follow InitializeComponent, because TermPanel receives the layout panel, the
            // drawing panel and the Connect button that the designer creates.
            termPanel = new TermPanel(tableLayoutTermPanel,termPanelDisplay,buttonTermPanel_Connect);
            // The StatusLine lives only in this local; once AntiTerm.Init has received it, the
            // form keeps no reference of its own to it.
            StatusLine statusLine = new StatusLine(statusLineLabel_ComSettings,new StatusLineBuffer(statusLine_tableLayout_Buffer),statusLineLabel_Status,statusLineLabel_Log);

            // Init comes last because it needs the form, the terminal panel and the status line
            // together.
            AntiTerm.Init(this, termPanel, statusLine);

            // KeyPreview makes the form see key events before the focused control, which is what
            // lets MainForm_KeyPress capture typed characters whichever control has focus.
            this.KeyPreview = true;
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.MainForm_KeyPress);
        }

        /// <summary>
        /// Starts true and is flipped by the Activated and Deactivate handlers; IsTermInFocus
        /// reports it.
        /// </summary>
        bool focusActive = true;

        /// <summary>
        /// Reports whether the window is the active one, not which control holds keyboard focus:
        /// true after Activated, false after Deactivate.
        /// </summary>
        public bool IsTermInFocus()
        {
            return focusActive;
        }


        // http://stackoverflow.com/questions/189549/redrawing-dynamic-images-in-real-time-c-sharp
        public static void SetDoubleBuffered(System.Windows.Forms.Control c)
        {
            //Taking this part from http://stackoverflow.com/questions/76993/how-to-double-buffer-net-controls-on-a-form/77233#77233
            if (System.Windows.Forms.SystemInformation.TerminalServerSession)
                return;

            // DoubleBuffered is a protected member of Control, so it can only be reached by
            // reflection with the NonPublic and Instance flags; the value is then set on the given
            // control, which works for any Control subclass such as the two panels passed in by
            // the constructor. In a terminal-server session the method has already returned and
            // the control stays unbuffered.
            System.Reflection.PropertyInfo aProp = typeof(System.Windows.Forms.Control).GetProperty("DoubleBuffered", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            aProp.SetValue(c, true, null);
        }


        /// <summary>
        /// Copies the logging card's controls into a new LoggingOptions: append comes from the
        /// Append radio button, the session header from its check box, and the output format is 0
        /// unless the hex box is checked, in which case it is 1.
        /// </summary>
        LoggingOptions GetLoggingOptions()
        {
            LoggingOptions options = new LoggingOptions();

            options.setIsAppend(radioButton_Logging_Append.Checked);

            options.setIsHeader(checkBox_Logging_SessionHeader.Checked);

            int format = 0;
            if (checkBox_Logging_Hex.Checked)
            {
                format = 1;

                try
                {
                    // Example: "16" sets 16 characters per line. Text such as "" or "abc" makes
                    // Int32.Parse throw; the catch swallows it and setHexCharsPerLine is never
                    // called, so the options keep whatever LoggingOptions holds by default. The
                    // row width is read only in hex mode.
                    int hexColumns = Int32.Parse(this.textBox_logging_BytesPerRow.Text);
                    options.setHexCharsPerLine(hexColumns);
                }
                catch (System.Exception)
                {

                }
            }

            // Set after the hex branch, so a failed parse of the row width still leaves the format
            // at 1.
            options.setOutputFormat(format);

            return options;
        }


        /// <summary>
        /// Gives outside code access to the protected main tab control.
        /// </summary>
        public System.Windows.Forms.TabControl Get_main_TabControl()
        {
            return main_TabControl;
        }



        /// <summary>
        /// Records whether Control was held on the latest KeyDown delivered to this handler;
        /// ProcessCmdKey overwrites the value from ModifierKeys when Enter arrives.
        /// </summary>
        private void MainForm_KeyDown(object sender, KeyEventArgs e)
        {
            this.isControlKeyDown = e.Control;
        }

        private void MainForm_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Characters are forwarded only while the terminal card is active; on every other card
            // they reach the focused control as usual. Setting Handled stops the focused control
            // from also receiving the character, so it is not typed into a text box as well.
            if (AntiTerm.ActiveCard == AntiTerm.MainCards.CARD_TERMINAL)
            {
                AntiTerm.TermCharIn(e.KeyChar);
                e.Handled = true;
            }
        }




        /// <summary>
        /// Runs before KeyPress for command keys. Returning true marks a key as consumed, so the
        /// keys handled here produce no KeyPress and are sent to the terminal exactly once.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // keyData carries modifier bits, so this range matches only plain F1 to F12. For
            // example, Shift+F1 is F1 plus the Keys.Shift bit, which lies above F12, so it falls
            // through to the base class. Function keys are taken on every card, not just the
            // terminal.
            if (keyData >= Keys.F1 &&
               keyData <= Keys.F12)
            {
                AntiTerm.DoFunctionKey(keyData);
                return true;
            }

            if (AntiTerm.ActiveCard == AntiTerm.MainCards.CARD_TERMINAL)
            {
                // Space and Tab are claimed here so that no focused control can act on them first;
                // Tab would otherwise move focus between controls instead of sending a tab
                // character.
                if (keyData == Keys.Space)
                {
                    AntiTerm.TermCharIn(' ');
                    return true;
                }


                if (keyData == Keys.Tab)
                {
                    AntiTerm.TermCharIn('\t');
                    return true;
                }

                // Enter starts as a single '\r' and is then replaced or extended by the preferred
                // line ending.
                if (keyData == Keys.Return)
                {
                    char enterText = '\r';
                    // The Control state is read from ModifierKeys at this moment rather than
                    // trusting the value left by an earlier KeyDown.
                    this.isControlKeyDown = (ModifierKeys & Keys.Control) != 0;

                    if (!this.isControlKeyDown)
                    {
                        // Mapping: LF sends one '\n', CR sends one '\r', and CRLF sends '\r'
                        // inside the switch and then '\n' below, so the terminal receives two
                        // characters. A mode not listed keeps the default '\r'.
                        switch (Preferences.GetTermEnterMode())
                        {
                            case TermSettings.TermEnter.LF:
                                enterText = '\n';
                                break;

                            case TermSettings.TermEnter.CR:
                                enterText = '\r';
                                break;

                            case TermSettings.TermEnter.CRLF:
                                AntiTerm.TermCharIn('\r');
                                enterText = '\n';
                                break;
                        }
                    }

                    // Sends the final or only character of the line ending; for CRLF this is the
                    // '\n' that follows the '\r' already sent.
                    AntiTerm.TermCharIn(enterText);
                    return true;
                }
            }

            // Keys not claimed above, including Space, Tab and Enter on cards other than the
            // terminal, get the form's normal handling.
            return base.ProcessCmdKey(ref msg, keyData);
        }

       


        private void Form1_Load(object sender, EventArgs e)
        {
        }

        

        /// <summary>
        /// If AntiTerm.ConfirmClose returns false, the close is cancelled and nothing is stopped.
        /// </summary>
        private void formClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            if (!AntiTerm.ConfirmClose())
            {
                e.Cancel = true;
                return;
            }

            // quitFlag is raised before any subsystem is told to quit, so code that reads it can
            // see that shutdown has begun while the Quit calls run.
            AntiTerm.quitFlag = true;

            // The handler opened by the Extract button is stopped without a null check. The calls
            // after it use ?., so any subsystem still null is skipped.
            GarviTec.GarviTecHandler.Quit();

            // Shutdown order: UploadControl, TermPanel, TermTx, ComPort, NavRx, then DataLogging.
            AntiTerm.UploadControl?.Quit();

            AntiTerm.TermPanel?.Quit();

            AntiTerm.TermTx?.quit();

            AntiTerm.ComPort?.Quit();

            AntiTerm.NavRx?.Quit();

            AntiTerm.DataLogging?.Quit();


        }

        /// <summary>
        /// focusActive is updated before ShowTermFocus is called in both handlers, so the terminal
        /// panel redraws its focus display against the new state.
        /// </summary>
        private void MainForm_Activated(object sender, EventArgs e)
        {
            this.focusActive = true;
            this.termPanel.ShowTermFocus();
        }

        private void MainForm_Deactivate(object sender, EventArgs e)
        {
            this.focusActive = false;
            this.termPanel.ShowTermFocus();
        }

        private void termPanelDisplay_DragEnter(object sender, DragEventArgs e)
        {
            // A drag is accepted only when the source allows Copy and offers either a plain string
            // or a file list; the effect chosen here decides whether a drop can happen at all.
            if ((e.AllowedEffect & DragDropEffects.Copy) != 0)
            {
                if (e.Data.GetDataPresent(typeof(string)))
                {
                    e.Effect = DragDropEffects.Copy;
                    return;
                }
                else if (e.Data.GetDataPresent(DataFormats.FileDrop))
                {
                    e.Effect = DragDropEffects.Copy;
                    return;
                }
            }

            // Any other case, including a source that forbids copying, gets None, so the cursor
            // shows that the drop is refused.
            e.Effect = DragDropEffects.None;
        }

        private void TermPanelDisplay_DragDrop(object sender, DragEventArgs e)
        {
            // Text takes precedence: when a drag offers both a string and files, only the string
            // is sent through TermTx.writeString.
            if (e.Data.GetDataPresent(typeof(string)))
            {
                String texterino = e.Data.GetData(typeof(string)) as String;
                AntiTerm.TermTx.writeString(texterino);
            }
            else if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                string[] droppedFilenames = (string[])e.Data.GetData(DataFormats.FileDrop);
                // A missing or empty file list sends nothing; otherwise every dropped path is
                // passed together to TermTx.writeFiles.
                if (null != droppedFilenames && 0 < droppedFilenames.Length)
                {
                    AntiTerm.TermTx.writeFiles(droppedFilenames);
                }
            }
        }

        private void sideMenuPanel_SizeChanged(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Posts a status message and then asks the shell to open the product page. Any exception
        /// from the launch is caught and discarded, so the status message is the only feedback.
        /// </summary>
        private void sideMenu_PictureBox_Product_Click(object sender, EventArgs e)
        {
            try
            {
                string strLoc = "http://www.product-site.example/product.html";

                StatusMessage.set("Opening " + strLoc);

                // this is what we have to do now to launch web browser
                System.Diagnostics.Process.Start(strLoc);
            }
            catch(Exception)
            {

            }
        }

        /// <summary>
        /// The side-menu buttons share one rule: the card switches only when AntiTerm.GetBusyState
        /// returns BUSY_NOT. While busy, the click is ignored and no message is shown.
        /// </summary>
        private void sideMenuButton_Terminal_Click(object sender, EventArgs e)
        {
            if (AntiTerm.GetBusyState() == AntiTerm.BUSY.BUSY_NOT)
            {
                AntiTerm.ActivateCard(AntiTerm.MainCards.CARD_TERMINAL);
            }
        }

        private void sideMenuButton_TermSettings_Click(object sender, EventArgs e)
        {
            if (AntiTerm.GetBusyState() == AntiTerm.BUSY.BUSY_NOT)
            {
                AntiTerm.ActivateCard(AntiTerm.MainCards.CARD_TERMSETTINGS);
            }
        }

        private void sideMenuButton_Macros_Click(object sender, EventArgs e)
        {
            if (AntiTerm.GetBusyState() == AntiTerm.BUSY.BUSY_NOT)
            {
                // ui_cardSelect is called before ActivateCard, and only on a click made while not
                // busy.
                AntiTerm.Macros.ui_cardSelect();
                AntiTerm.ActivateCard(AntiTerm.MainCards.CARD_MACROS);
            }
        }

        private void sideMenuButton_Uploads_Click(object sender, EventArgs e)
        {
            if (AntiTerm.GetBusyState() == AntiTerm.BUSY.BUSY_NOT)
            {
                AntiTerm.ActivateCard(AntiTerm.MainCards.CARD_UPLOADS);
            }
        }

        private void sideMenuButton_Upgrades_Click(object sender, EventArgs e)
        {
            if (AntiTerm.GetBusyState() == AntiTerm.BUSY.BUSY_NOT)
            {
                AntiTerm.ActivateCard(AntiTerm.MainCards.CARD_UPGRADES);
            }
        }

        private void sideMenuButton_Logging_Click(object sender, EventArgs e)
        {
            if (AntiTerm.GetBusyState() == AntiTerm.BUSY.BUSY_NOT)
            {
                // Same order as the macros button: the logging component's ui_cardSelect runs
                // first, then the card is activated.
                AntiTerm.DataLogging.ui_cardSelect();

                AntiTerm.ActivateCard(AntiTerm.MainCards.CARD_LOGGING);
            }
        }

        private void sideMenuButton_Visualise_Click(object sender, EventArgs e)
        {
            if (AntiTerm.GetBusyState() == AntiTerm.BUSY.BUSY_NOT)
            {
                AntiTerm.ActivateCard(AntiTerm.MainCards.CARD_VISUALISE);
            }
        }

        private void sideMenuButton_ASLBus_Click(object sender, EventArgs e)
        {
            if (AntiTerm.GetBusyState() == AntiTerm.BUSY.BUSY_NOT)
            {
                AntiTerm.ActivateCard(AntiTerm.MainCards.CARD_ASLCMDBUS);
            }
        }


        private void sideMenuButton_Preferences_Click(object sender, EventArgs e)
        {
            if (AntiTerm.GetBusyState() == AntiTerm.BUSY.BUSY_NOT)
            {
                AntiTerm.ActivateCard(AntiTerm.MainCards.CARD_PREFERENCES);
            }
        }

        /// <summary>
        /// Unlike the other side-menu buttons, this one skips the busy check and always calls Open
        /// with an empty string.
        /// </summary>
        private void sideMenuButton_Extract_Click(object sender, EventArgs e)
        {
            GarviTec.GarviTecHandler.Open("");
        }

        private void sideMenuButton_About_Click(object sender, EventArgs e)
        {
            if (AntiTerm.GetBusyState() == AntiTerm.BUSY.BUSY_NOT)
            {
                AntiTerm.ActivateCard(AntiTerm.MainCards.CARD_ABOUT);
            }
        }

        


        /// <summary>
        /// Clicking the COM settings part of the status line is a shortcut to the terminal settings
        /// card, under the same not-busy rule as the side menu.
        /// </summary>
        private void statusLineLabel_ComSettings_Click(object sender, EventArgs e)
        {
            if (AntiTerm.GetBusyState() == AntiTerm.BUSY.BUSY_NOT)
            {
                AntiTerm.ActivateCard(AntiTerm.MainCards.CARD_TERMSETTINGS);
            }
        }

        private void statusLineLabel_Status_Click(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Mirrors sideMenuButton_Logging_Click: ui_cardSelect and then the logging card, only when
        /// not busy.
        /// </summary>
        private void statusLineLabel_Log_Click(object sender, EventArgs e)
        {
            if (AntiTerm.GetBusyState() == AntiTerm.BUSY.BUSY_NOT)
            {
                AntiTerm.DataLogging.ui_cardSelect();
                AntiTerm.ActivateCard(AntiTerm.MainCards.CARD_LOGGING);
            }
        }
    }

}
