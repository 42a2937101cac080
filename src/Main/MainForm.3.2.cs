/*
 * Builds the main window's controls: a bottom status line, a right-docked side menu and a nearly
 * headerless tab control holding the feature pages.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Main.Properties;

namespace Main
{
    public partial class MainForm : System.Windows.Forms.Form
    {
        #region MainProgramInit

        /// <summary>
        /// Creates every control and suspends layout first, then leaves the remaining setup to
        /// Part2 through Part5, called in order.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.statusLinePanel = new System.Windows.Forms.TableLayoutPanel();
            this.statusLineLabel_ComSettings = new System.Windows.Forms.Label();
            this.statusLineLabel_Log = new System.Windows.Forms.Label();
            this.statusLineLabel_Status = new System.Windows.Forms.Label();
            this.statusLine_tableLayout_Buffer = new System.Windows.Forms.TableLayoutPanel();
            this.sideMenuPanel = new System.Windows.Forms.Panel();
            this.sideMenuButton_ZENDADORBus = new System.Windows.Forms.Button();
            this.sideMenuButton_Upgrades = new System.Windows.Forms.Button();
            this.sideMenuButton_Extract = new System.Windows.Forms.Button();
            this.sideMenuButton_Preferences = new System.Windows.Forms.Button();
            this.sideMenuButton_Visualise = new System.Windows.Forms.Button();
            this.sideMenuButton_Logging = new System.Windows.Forms.Button();
            this.sideMenuButton_Uploads = new System.Windows.Forms.Button();
            this.sideMenuButton_Macros = new System.Windows.Forms.Button();
            this.sideMenuButton_About = new System.Windows.Forms.Button();
            this.sideMenuButton_TermSettings = new System.Windows.Forms.Button();
            this.sideMenuButton_Terminal = new System.Windows.Forms.Button();
            this.sideMenu_Label_productID = new System.Windows.Forms.Label();
            this.sideMenu_PictureBox_Product = new System.Windows.Forms.PictureBox();
            this.main_TabControl = new System.Windows.Forms.TabControl();
            this.mainTab_Terminal = new System.Windows.Forms.TabPage();
            this.tableLayoutTermPanel = new System.Windows.Forms.TableLayoutPanel();
            this.buttonTermPanel_SendFile = new System.Windows.Forms.Button();
            this.buttonTermPanel_Snapshot = new System.Windows.Forms.Button();
            this.buttonTermPanel_ZoomMinus = new System.Windows.Forms.Button();
            this.buttonTermPanel_ZoomPlus = new System.Windows.Forms.Button();
            this.buttonTermPanel_Clear = new System.Windows.Forms.Button();
            this.buttonTermPanel_Settings = new System.Windows.Forms.Button();
            this.buttonTermPanel_Connect = new System.Windows.Forms.Button();
            this.termPanelDisplay = new System.Windows.Forms.Panel();
            this.mainTab_TermSettings = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel_TermSettings = new System.Windows.Forms.TableLayoutPanel();
            this.groupBox_termStgs = new System.Windows.Forms.GroupBox();
            this.groupBox_termSettings_Display = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel15 = new System.Windows.Forms.TableLayoutPanel();
            this.label_TermStgs_TabSize = new System.Windows.Forms.Label();
            this.label_TermStgs_FontSize = new System.Windows.Forms.Label();
            this.textBox_termStgs_TabSize = new System.Windows.Forms.TextBox();
            this.comboBox_termStgs_DisplayCR = new System.Windows.Forms.ComboBox();
            this.textBox_termStgs_FontSize = new System.Windows.Forms.TextBox();
            this.groupBox_termSettings_Keyboard = new System.Windows.Forms.GroupBox();
            this.comboBox_termStgs_Keyboard_CRLF = new System.Windows.Forms.ComboBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.button_termStgs_Cancel = new System.Windows.Forms.Button();
            this.button_termStgs_SetDefaults = new System.Windows.Forms.Button();
            this.button_termStgs_ApplySave = new System.Windows.Forms.Button();
            this.button_termStgs_Apply = new System.Windows.Forms.Button();
            this.groupBox_TermStgs_ComPort = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.comboBoxtermStgs_Parity = new System.Windows.Forms.ComboBox();
            this.comboBoxtermStgs_DataBits = new System.Windows.Forms.ComboBox();
            this.label_termStgs_DataBits = new System.Windows.Forms.Label();
            this.label_termStgs_ComPort = new System.Windows.Forms.Label();
            this.label_termStgs_Baud = new System.Windows.Forms.Label();
            this.comboBoxtermStgs_ComPort = new System.Windows.Forms.ComboBox();
            this.comboBoxtermStgs_Baud = new System.Windows.Forms.ComboBox();
            this.label_termStgs_Parity = new System.Windows.Forms.Label();
            this.label_termStgs_StopBits = new System.Windows.Forms.Label();
            this.comboBoxtermStgs_StopBits = new System.Windows.Forms.ComboBox();
            this.button_termStgs_ElsaLixDefaults = new System.Windows.Forms.Button();
            this.button_TermSettings_Terminal = new System.Windows.Forms.Button();
            this.mainTab_Macros = new System.Windows.Forms.TabPage();
            this.groupBox_Macros_TermKeys = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.button_Macros_Save = new System.Windows.Forms.Button();
            this.tableLayoutPanel_Macros_Definitions = new System.Windows.Forms.TableLayoutPanel();
            this.label_Macro_F3 = new System.Windows.Forms.Label();
            this.label_Macros_F2 = new System.Windows.Forms.Label();
            this.label_Macros_F1 = new System.Windows.Forms.Label();
            this.label_Macro_F4 = new System.Windows.Forms.Label();
            this.label1_Macro_F5 = new System.Windows.Forms.Label();
            this.label_Macro_F6 = new System.Windows.Forms.Label();
            this.label_Macro_F7 = new System.Windows.Forms.Label();
            this.label_Macro_F8 = new System.Windows.Forms.Label();
            this.label_Macro_F9 = new System.Windows.Forms.Label();
            this.label_Macro_F10 = new System.Windows.Forms.Label();
            this.label_Macro_F11 = new System.Windows.Forms.Label();
            this.label_Macro_F12 = new System.Windows.Forms.Label();
            this.groupBox_Macros_Codes = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel_Codes = new System.Windows.Forms.TableLayoutPanel();
            this.button_MacroCodes_Counter = new System.Windows.Forms.Button();
            this.comboBox_MacroCodes_Counter = new System.Windows.Forms.ComboBox();
            this.button_MacroCodes_EndOfLine = new System.Windows.Forms.Button();
            this.comboBox_MacroCodes_EndOfLine = new System.Windows.Forms.ComboBox();
            this.button_MacroCodes_Characters = new System.Windows.Forms.Button();
            this.comboBox_MacroCodes_Characters = new System.Windows.Forms.ComboBox();
            this.button_MacroCodes_CheckSum = new System.Windows.Forms.Button();
            this.comboBox_MacroCodes_Checksum = new System.Windows.Forms.ComboBox();
            this.button_MacroCodes_DateTime = new System.Windows.Forms.Button();
            this.comboBox_MacroCodes_DateTime = new System.Windows.Forms.ComboBox();
            this.comboBox_MacroCodes_Special = new System.Windows.Forms.ComboBox();
            this.button_MacroCodes_Special = new System.Windows.Forms.Button();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.button_Macros_Terminal = new System.Windows.Forms.Button();
            this.mainTab_Uploads = new System.Windows.Forms.TabPage();
            this.groupBox_Uploads = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel_Uploads_Main = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel_Update_Inner = new System.Windows.Forms.TableLayoutPanel();
            this.groupBox_Uploads_Info = new System.Windows.Forms.GroupBox();
            this.tabControl_Uploads_InfoTabs = new System.Windows.Forms.TabControl();
            this.tabPage_Uploads_InfoPage1 = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel9 = new System.Windows.Forms.TableLayoutPanel();
            this.label_Uploads_InfoText1 = new System.Windows.Forms.Label();
            this.label_Uploads_InfoText2 = new System.Windows.Forms.Label();
            this.label_Uploads_InfoText3 = new System.Windows.Forms.Label();
            this.label_Uploads_InfoText4 = new System.Windows.Forms.Label();
            this.tabPage_Uploads_InfoPage2 = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel10 = new System.Windows.Forms.TableLayoutPanel();
            this.label_Uploads_UnitInfo_MediaCapacity = new System.Windows.Forms.Label();
            this.label_Uploads_UnitInfo_8 = new System.Windows.Forms.Label();
            this.label_Uploads_UnitInfo_SettingsLock = new System.Windows.Forms.Label();
            this.label_Uploads_UnitInfo_4 = new System.Windows.Forms.Label();
            this.label_Uploads_UnitInfo_MediaUsed = new System.Windows.Forms.Label();
            this.label_Uploads_UnitInfo_7 = new System.Windows.Forms.Label();
            this.label_Uploads_UnitInfo_Version = new System.Windows.Forms.Label();
            this.label_Uploads_UnitInfo_3 = new System.Windows.Forms.Label();
            this.label_Uploads_UnitInfo_RecordedCh2 = new System.Windows.Forms.Label();
            this.label_Uploads_UnitInfo_6 = new System.Windows.Forms.Label();
            this.label_Uploads_UnitInfo_SerialNumber = new System.Windows.Forms.Label();
            this.label_Uploads_UnitInfo_2 = new System.Windows.Forms.Label();
            this.label_Uploads_UnitInfo_RecordedCh1 = new System.Windows.Forms.Label();
            this.label_Uploads_UnitInfo_5 = new System.Windows.Forms.Label();
            this.label_Uploads_UnitInfo_ConnectedUnit = new System.Windows.Forms.Label();
            this.label_Uploads_UnitInfo_1 = new System.Windows.Forms.Label();
            this.tableLayoutPanel_Uploads_ControlBar = new System.Windows.Forms.TableLayoutPanel();
            this.checkBox_Uploads_UnitInfo_ASCMDBus = new System.Windows.Forms.CheckBox();
            this.label_Uploads_UnitInfo_BusAddress = new System.Windows.Forms.Label();
            this.comboBox_Uploads_UnitInfo_BusAddress = new System.Windows.Forms.ComboBox();
            this.label_Uploads_UnitInfo_Banner = new System.Windows.Forms.Label();
            this.groupBox_Uploads_DataTransfers = new System.Windows.Forms.GroupBox();
            this.tabControl_Uploads_Transfer = new System.Windows.Forms.TabControl();
            this.tabPage_Uploads_Transfer_NotDetected = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel13 = new System.Windows.Forms.TableLayoutPanel();
            this.label_Uploads_Transfer_NoUnit = new System.Windows.Forms.Label();
            this.tabPage_Uploads_Transfer_ASLMTx2 = new System.Windows.Forms.TabPage();
            this.panel_Uploads_ASLMTx2 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel_Uploads_ASLMTx2_info = new System.Windows.Forms.TableLayoutPanel();
            this.label_ASLMTx2_info_StatusValue = new System.Windows.Forms.Label();
            this.label_ASLMTx2_info_Status = new System.Windows.Forms.Label();
            this.label_ASLMTx2_info_RetriesValue = new System.Windows.Forms.Label();
            this.label_ASLMTx2_info_Retries = new System.Windows.Forms.Label();
            this.label_ASLMTx2_info_ElapsedValue = new System.Windows.Forms.Label();
            this.label_ASLMTx2_info_Elapsed = new System.Windows.Forms.Label();
            this.label_ASLMTx2_info_Transferred = new System.Windows.Forms.Label();
            this.label_ASLMTx2_info_TransferredValue = new System.Windows.Forms.Label();
            this.groupBox_ASLMTx2 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel_ASLMTx2_FileName = new System.Windows.Forms.TableLayoutPanel();
            this.label_ASLMTx2_FileName = new System.Windows.Forms.Label();
            this.textBox_ASLMTx2_FileName = new System.Windows.Forms.TextBox();
            this.button_ASLMTx2_Extract = new System.Windows.Forms.Button();
            this.button_ASLMTx2_FileName = new System.Windows.Forms.Button();
            this.checkBox_ASLMTx2_Erase = new System.Windows.Forms.CheckBox();
            this.checkBox_ASLMTx2_Negotiate = new System.Windows.Forms.CheckBox();
            this.label_Uploads_Data_Title = new System.Windows.Forms.Label();
            this.tableLayoutPanel_ASLMTx2_StartStop = new System.Windows.Forms.TableLayoutPanel();
            this.button_ASLMTx2_Erase = new System.Windows.Forms.Button();
            this.button_ASLMTx2_Start = new System.Windows.Forms.Button();
            this.button_ASLMTx2_Stop = new System.Windows.Forms.Button();
            this.tabPage_Uploads_Transfer_XModem = new System.Windows.Forms.TabPage();
            this.panel3 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel11 = new System.Windows.Forms.TableLayoutPanel();
            this.label_XModem_info_StatusValue = new System.Windows.Forms.Label();
            this.label_XModem_info_RetriesValue = new System.Windows.Forms.Label();
            this.label_XModem_info_Status = new System.Windows.Forms.Label();
            this.label_XModem_info_Retries = new System.Windows.Forms.Label();
            this.label_XModem_info_ElapsedValue = new System.Windows.Forms.Label();
            this.label_XModem_info_Elapsed = new System.Windows.Forms.Label();
            this.label_XModem_info_Transferred = new System.Windows.Forms.Label();
            this.label_XModem_info_TransferredValue = new System.Windows.Forms.Label();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.checkBox_XModem_Erase = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanel_Transfer_FileName = new System.Windows.Forms.TableLayoutPanel();
            this.label_XModem_FileName = new System.Windows.Forms.Label();
            this.textBox_XModem_FileName = new System.Windows.Forms.TextBox();
            this.button_XModem_FileName = new System.Windows.Forms.Button();
            this.checkBox_XModem_StripPadding = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanel_XModem_StartStop = new System.Windows.Forms.TableLayoutPanel();
            this.button_XModem_Erase = new System.Windows.Forms.Button();
            this.button_XModem_Start = new System.Windows.Forms.Button();
            this.button_XModem_Stop = new System.Windows.Forms.Button();
            this.label_Transfer_XModem = new System.Windows.Forms.Label();
            this.tabPage_XModem_Lock = new System.Windows.Forms.TabPage();
            this.label10 = new System.Windows.Forms.Label();
            this.tableLayoutPanel8 = new System.Windows.Forms.TableLayoutPanel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.button1 = new System.Windows.Forms.Button();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tabPage_XModem_LockButton = new System.Windows.Forms.TabPage();
            this.label9 = new System.Windows.Forms.Label();
            this.tableLayoutPanel12 = new System.Windows.Forms.TableLayoutPanel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label8 = new System.Windows.Forms.Label();
            this.button_Uploads_Terminal = new System.Windows.Forms.Button();
            this.mainTab_Upgrades = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel18 = new System.Windows.Forms.TableLayoutPanel();
            this.button_Upgrades_Terminal = new System.Windows.Forms.Button();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel19 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label_Upgrades_WebLink = new System.Windows.Forms.Label();
            this.checkBox_Upgrades_ForceSingle = new System.Windows.Forms.CheckBox();
            this.richTextBox_Upgrades_Status = new System.Windows.Forms.RichTextBox();
            this.tableLayoutPanel22 = new System.Windows.Forms.TableLayoutPanel();
            this.button_Upgrades_OpenUserGuide = new System.Windows.Forms.Button();
            this.button_Upgrades_Check = new System.Windows.Forms.Button();
            this.button_Upgrades_Now = new System.Windows.Forms.Button();
            this.label_Upgrades_UnitInfo = new System.Windows.Forms.Label();
            this.mainTab_Logging = new System.Windows.Forms.TabPage();
            this.groupBox_Preferences = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel_LogInfo = new System.Windows.Forms.TableLayoutPanel();
            this.label_Prefs_LogInfo1 = new System.Windows.Forms.Label();
            this.label_Prefs_LogInfo2 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanelLogging_Options = new System.Windows.Forms.TableLayoutPanel();
            this.groupBoxLogFileOptions = new System.Windows.Forms.GroupBox();
            this.label_Logging_BytesPerRow = new System.Windows.Forms.Label();
            this.textBox_logging_BytesPerRow = new System.Windows.Forms.TextBox();
            this.checkBox_Logging_Hex = new System.Windows.Forms.CheckBox();
            this.checkBox_Logging_SessionHeader = new System.Windows.Forms.CheckBox();
            this.radioButton_Logging_Append = new System.Windows.Forms.RadioButton();
            this.radioButton_Logging_Overwrite = new System.Windows.Forms.RadioButton();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.button_Logging_Start = new System.Windows.Forms.Button();
            this.button_Logging_Stop = new System.Windows.Forms.Button();
            this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
            this.label_Logging_LogFile = new System.Windows.Forms.Label();
            this.textBox_Logging_FileName = new System.Windows.Forms.TextBox();
            this.button_Logging_FileNameRequest = new System.Windows.Forms.Button();
            this.button_Logging_Open = new System.Windows.Forms.Button();
            this.button_Logging_Terminal = new System.Windows.Forms.Button();
            this.mainTab_Visualise = new System.Windows.Forms.TabPage();
            this.tabControl_Visualise = new System.Windows.Forms.TabControl();
            this.tabPage_Visualise_GPS = new System.Windows.Forms.TabPage();
            this.splitContainer_Visualise_GPS = new System.Windows.Forms.SplitContainer();
            this.tableLayoutPanel_Visualise_GPS_Info = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel_GPS_Chan = new System.Windows.Forms.TableLayoutPanel();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tableLayoutPanel_VisualiseGPS_Info = new System.Windows.Forms.TableLayoutPanel();
            this.panel_Visualise_GPS_Display = new System.Windows.Forms.Panel();
            this.tableLayoutPanel_Visualise_GPS_ViewControl = new System.Windows.Forms.TableLayoutPanel();
            this.label_Visualise_GPS_GPSSource = new System.Windows.Forms.Label();
            this.comboBoxVisualise_GPS_SourceType = new System.Windows.Forms.ComboBox();
            this.checkBox_Visualise_GPS_Hold = new System.Windows.Forms.CheckBox();
            this.button_Visualise_Terminal = new System.Windows.Forms.Button();
            this.mainTab_ZENDADORBus = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel20 = new System.Windows.Forms.TableLayoutPanel();
            this.button_bus_Terminal = new System.Windows.Forms.Button();
            this.groupBox_bus_title = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel_bus = new System.Windows.Forms.TableLayoutPanel();
            this.groupBox11 = new System.Windows.Forms.GroupBox();
            this.tabControl_bus = new System.Windows.Forms.TabControl();
            this.tableLayoutPanel_bus_cmd = new System.Windows.Forms.TableLayoutPanel();
            this.button_bus_send = new System.Windows.Forms.Button();
            this.button_bus_estop = new System.Windows.Forms.Button();
            this.textBox_bus_aslcmd = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label_bus_message = new System.Windows.Forms.Label();
            this.label_bus_title = new System.Windows.Forms.Label();
            this.mainTab_Preferences = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel17 = new System.Windows.Forms.TableLayoutPanel();
            this.button_Preferences_Terminal = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label_Prefs_Defaults = new System.Windows.Forms.Label();
            this.label_Prefs_Restore = new System.Windows.Forms.Label();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.checkBox_Prefs_Uploads = new System.Windows.Forms.CheckBox();
            this.button_Prefs_Save = new System.Windows.Forms.Button();
            this.checkBox_Prefs_Logging = new System.Windows.Forms.CheckBox();
            this.checkBox_Prefs_Macros = new System.Windows.Forms.CheckBox();
            this.checkBox_Prefs_TermSend = new System.Windows.Forms.CheckBox();
            this.checkBox_Prefs_Term = new System.Windows.Forms.CheckBox();
            this.checkBox_Prefs_ComPort = new System.Windows.Forms.CheckBox();
            this.button_Prefs_Defaults = new System.Windows.Forms.Button();
            this.button_Prefs_Restore = new System.Windows.Forms.Button();
            this.mainTab_About = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel16 = new System.Windows.Forms.TableLayoutPanel();
            this.button_About_Terminal = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel_About = new System.Windows.Forms.TableLayoutPanel();
            this.panel_About = new System.Windows.Forms.Panel();
            this.about_tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.about_UserGuideLink = new System.Windows.Forms.Label();
            this.label_about1 = new System.Windows.Forms.Label();
            this.about_pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label_about2 = new System.Windows.Forms.Label();
            this.toolTip_Main = new System.Windows.Forms.ToolTip(this.components);
            this.statusLinePanel.SuspendLayout();
            this.sideMenuPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sideMenu_PictureBox_Product)).BeginInit();
            this.main_TabControl.SuspendLayout();
            this.mainTab_Terminal.SuspendLayout();
            this.tableLayoutTermPanel.SuspendLayout();
            this.mainTab_TermSettings.SuspendLayout();
            this.tableLayoutPanel_TermSettings.SuspendLayout();
            this.groupBox_termStgs.SuspendLayout();
            this.groupBox_termSettings_Display.SuspendLayout();
            this.tableLayoutPanel15.SuspendLayout();
            this.groupBox_termSettings_Keyboard.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.groupBox_TermStgs_ComPort.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.mainTab_Macros.SuspendLayout();
            this.groupBox_Macros_TermKeys.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            this.tableLayoutPanel_Macros_Definitions.SuspendLayout();
            this.groupBox_Macros_Codes.SuspendLayout();
            this.tableLayoutPanel_Codes.SuspendLayout();
            this.mainTab_Uploads.SuspendLayout();
            this.groupBox_Uploads.SuspendLayout();
            this.tableLayoutPanel_Uploads_Main.SuspendLayout();
            this.tableLayoutPanel_Update_Inner.SuspendLayout();
            this.groupBox_Uploads_Info.SuspendLayout();
            this.tabControl_Uploads_InfoTabs.SuspendLayout();
            this.tabPage_Uploads_InfoPage1.SuspendLayout();
            this.tableLayoutPanel9.SuspendLayout();
            this.tabPage_Uploads_InfoPage2.SuspendLayout();
            this.tableLayoutPanel10.SuspendLayout();
            this.tableLayoutPanel_Uploads_ControlBar.SuspendLayout();
            this.groupBox_Uploads_DataTransfers.SuspendLayout();
            this.tabControl_Uploads_Transfer.SuspendLayout();
            this.tabPage_Uploads_Transfer_NotDetected.SuspendLayout();
            this.tableLayoutPanel13.SuspendLayout();
            this.tabPage_Uploads_Transfer_ASLMTx2.SuspendLayout();
            this.panel_Uploads_ASLMTx2.SuspendLayout();
            this.tableLayoutPanel_Uploads_ASLMTx2_info.SuspendLayout();
            this.groupBox_ASLMTx2.SuspendLayout();
            this.tableLayoutPanel_ASLMTx2_FileName.SuspendLayout();
            this.tableLayoutPanel_ASLMTx2_StartStop.SuspendLayout();
            this.tabPage_Uploads_Transfer_XModem.SuspendLayout();
            this.panel3.SuspendLayout();
            this.tableLayoutPanel11.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.tableLayoutPanel_Transfer_FileName.SuspendLayout();
            this.tableLayoutPanel_XModem_StartStop.SuspendLayout();
            this.tabPage_XModem_Lock.SuspendLayout();
            this.tableLayoutPanel8.SuspendLayout();
            this.panel4.SuspendLayout();
            this.tabPage_XModem_LockButton.SuspendLayout();
            this.tableLayoutPanel12.SuspendLayout();
            this.panel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.mainTab_Upgrades.SuspendLayout();
            this.tableLayoutPanel18.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.tableLayoutPanel19.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.tableLayoutPanel22.SuspendLayout();
            this.mainTab_Logging.SuspendLayout();
            this.groupBox_Preferences.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.tableLayoutPanel_LogInfo.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tableLayoutPanelLogging_Options.SuspendLayout();
            this.groupBoxLogFileOptions.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            this.tableLayoutPanel7.SuspendLayout();
            this.mainTab_Visualise.SuspendLayout();
            this.tabControl_Visualise.SuspendLayout();
            this.tabPage_Visualise_GPS.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer_Visualise_GPS)).BeginInit();
            this.splitContainer_Visualise_GPS.Panel1.SuspendLayout();
            this.splitContainer_Visualise_GPS.Panel2.SuspendLayout();
            this.splitContainer_Visualise_GPS.SuspendLayout();
            this.tableLayoutPanel_Visualise_GPS_Info.SuspendLayout();
            this.tableLayoutPanel_GPS_Chan.SuspendLayout();
            this.tableLayoutPanel_Visualise_GPS_ViewControl.SuspendLayout();
            this.mainTab_ZENDADORBus.SuspendLayout();
            this.tableLayoutPanel20.SuspendLayout();
            this.groupBox_bus_title.SuspendLayout();
            this.tableLayoutPanel_bus.SuspendLayout();
            this.groupBox11.SuspendLayout();
            this.tableLayoutPanel_bus_cmd.SuspendLayout();
            this.mainTab_Preferences.SuspendLayout();
            this.tableLayoutPanel17.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.panel2.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.mainTab_About.SuspendLayout();
            this.tableLayoutPanel16.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tableLayoutPanel_About.SuspendLayout();
            this.panel_About.SuspendLayout();
            this.about_tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.about_pictureBox1)).BeginInit();
            this.SuspendLayout();

            // 
            // statusLinePanel
            // 
            this.statusLinePanel.BackColor = System.Drawing.Color.Silver;
            this.statusLinePanel.ColumnCount = 4;
            this.statusLinePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.statusLinePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.statusLinePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.statusLinePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.statusLinePanel.Controls.Add(this.statusLineLabel_ComSettings, 0, 0);
            this.statusLinePanel.Controls.Add(this.statusLineLabel_Log, 3, 0);
            this.statusLinePanel.Controls.Add(this.statusLineLabel_Status, 2, 0);
            this.statusLinePanel.Controls.Add(this.statusLine_tableLayout_Buffer, 1, 0);
            this.statusLinePanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.statusLinePanel.Location = new System.Drawing.Point(0, 539);
            this.statusLinePanel.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.statusLinePanel.Name = "statusLinePanel";
            this.statusLinePanel.RowCount = 1;
            this.statusLinePanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.statusLinePanel.Size = new System.Drawing.Size(834, 23);
            this.statusLinePanel.TabIndex = 0;
            // 
            // statusLineLabel_ComSettings
            // 
            this.statusLineLabel_ComSettings.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.statusLineLabel_ComSettings.AutoSize = true;
            this.statusLineLabel_ComSettings.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(210)))));
            this.statusLineLabel_ComSettings.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.statusLineLabel_ComSettings.Location = new System.Drawing.Point(3, 2);
            this.statusLineLabel_ComSettings.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.statusLineLabel_ComSettings.Name = "statusLineLabel_ComSettings";
            this.statusLineLabel_ComSettings.Padding = new System.Windows.Forms.Padding(8, 0, 8, 0);
            this.statusLineLabel_ComSettings.Size = new System.Drawing.Size(133, 19);
            this.statusLineLabel_ComSettings.TabIndex = 0;
            this.statusLineLabel_ComSettings.Text = "COM1:115200,n,8,1";
            this.statusLineLabel_ComSettings.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.statusLineLabel_ComSettings.Click += new System.EventHandler(this.statusLineLabel_ComSettings_Click);
            // 
            // statusLineLabel_Log
            // 
            this.statusLineLabel_Log.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.statusLineLabel_Log.AutoSize = true;
            this.statusLineLabel_Log.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(210)))));
            this.statusLineLabel_Log.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.statusLineLabel_Log.Location = new System.Drawing.Point(773, 2);
            this.statusLineLabel_Log.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.statusLineLabel_Log.Name = "statusLineLabel_Log";
            this.statusLineLabel_Log.Padding = new System.Windows.Forms.Padding(14, 0, 14, 0);
            this.statusLineLabel_Log.Size = new System.Drawing.Size(58, 19);
            this.statusLineLabel_Log.TabIndex = 1;
            this.statusLineLabel_Log.Text = "Log";
            this.statusLineLabel_Log.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.statusLineLabel_Log.Click += new System.EventHandler(this.statusLineLabel_Log_Click);
            // 
            // statusLineLabel_Status
            // 
            this.statusLineLabel_Status.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.statusLineLabel_Status.AutoSize = true;
            this.statusLineLabel_Status.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(210)))));
            this.statusLineLabel_Status.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.statusLineLabel_Status.Location = new System.Drawing.Point(704, 2);
            this.statusLineLabel_Status.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.statusLineLabel_Status.Name = "statusLineLabel_Status";
            this.statusLineLabel_Status.Padding = new System.Windows.Forms.Padding(8, 0, 8, 0);
            this.statusLineLabel_Status.Size = new System.Drawing.Size(63, 19);
            this.statusLineLabel_Status.TabIndex = 2;
            this.statusLineLabel_Status.Text = "Status:";
            this.statusLineLabel_Status.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.statusLineLabel_Status.Click += new System.EventHandler(this.statusLineLabel_Status_Click);
            // 
            // statusLine_tableLayout_Buffer
            // 
            this.statusLine_tableLayout_Buffer.AutoSize = true;
            this.statusLine_tableLayout_Buffer.BackColor = System.Drawing.Color.Silver;
            this.statusLine_tableLayout_Buffer.ColumnCount = 2;
            this.statusLine_tableLayout_Buffer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.statusLine_tableLayout_Buffer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.statusLine_tableLayout_Buffer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.statusLine_tableLayout_Buffer.Location = new System.Drawing.Point(139, 0);
            this.statusLine_tableLayout_Buffer.Margin = new System.Windows.Forms.Padding(0);
            this.statusLine_tableLayout_Buffer.Name = "statusLine_tableLayout_Buffer";
            this.statusLine_tableLayout_Buffer.RowCount = 1;
            this.statusLine_tableLayout_Buffer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.statusLine_tableLayout_Buffer.Size = new System.Drawing.Size(562, 23);
            this.statusLine_tableLayout_Buffer.TabIndex = 3;
            // 
            // sideMenuPanel
            // 
            this.sideMenuPanel.BackColor = System.Drawing.SystemColors.Window;
            this.sideMenuPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.sideMenuPanel.Controls.Add(this.sideMenuButton_ZENDADORBus);
            this.sideMenuPanel.Controls.Add(this.sideMenuButton_Upgrades);
            this.sideMenuPanel.Controls.Add(this.sideMenuButton_Extract);
            this.sideMenuPanel.Controls.Add(this.sideMenuButton_Preferences);
            this.sideMenuPanel.Controls.Add(this.sideMenuButton_Visualise);
            this.sideMenuPanel.Controls.Add(this.sideMenuButton_Logging);
            this.sideMenuPanel.Controls.Add(this.sideMenuButton_Uploads);
            this.sideMenuPanel.Controls.Add(this.sideMenuButton_Macros);
            this.sideMenuPanel.Controls.Add(this.sideMenuButton_About);
            this.sideMenuPanel.Controls.Add(this.sideMenuButton_TermSettings);
            this.sideMenuPanel.Controls.Add(this.sideMenuButton_Terminal);
            this.sideMenuPanel.Controls.Add(this.sideMenu_Label_productID);
            this.sideMenuPanel.Controls.Add(this.sideMenu_PictureBox_Product);
            this.sideMenuPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.sideMenuPanel.Location = new System.Drawing.Point(704, 0);
            this.sideMenuPanel.Margin = new System.Windows.Forms.Padding(53, 48, 53, 48);
            this.sideMenuPanel.Name = "sideMenuPanel";
            this.sideMenuPanel.Size = new System.Drawing.Size(130, 539);
            this.sideMenuPanel.TabIndex = 1;
            this.sideMenuPanel.SizeChanged += new System.EventHandler(this.sideMenuPanel_SizeChanged);
            // 
            // sideMenuButton_ZENDADORBus
            // 
            this.sideMenuButton_ZENDADORBus.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.sideMenuButton_ZENDADORBus.Location = new System.Drawing.Point(3, 416);
            this.sideMenuButton_ZENDADORBus.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.sideMenuButton_ZENDADORBus.Name = "sideMenuButton_ZENDADORBus";
            this.sideMenuButton_ZENDADORBus.Size = new System.Drawing.Size(121, 25);
            this.sideMenuButton_ZENDADORBus.TabIndex = 11;
            this.sideMenuButton_ZENDADORBus.Text = "Multiple Unit";
            this.sideMenuButton_ZENDADORBus.UseVisualStyleBackColor = true;
            this.sideMenuButton_ZENDADORBus.Click += new System.EventHandler(this.sideMenuButton_ZENDADORBus_Click);
            // 
            // sideMenuButton_Upgrades
            // 
            this.sideMenuButton_Upgrades.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.sideMenuButton_Upgrades.Location = new System.Drawing.Point(4, 276);
            this.sideMenuButton_Upgrades.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.sideMenuButton_Upgrades.Name = "sideMenuButton_Upgrades";
            this.sideMenuButton_Upgrades.Size = new System.Drawing.Size(121, 25);
            this.sideMenuButton_Upgrades.TabIndex = 5;
            this.sideMenuButton_Upgrades.Text = "Upgrades";
            this.sideMenuButton_Upgrades.UseVisualStyleBackColor = true;
            this.sideMenuButton_Upgrades.Click += new System.EventHandler(this.sideMenuButton_Upgrades_Click);
            // 
            // sideMenuButton_Extract
            // 
            this.sideMenuButton_Extract.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.sideMenuButton_Extract.Location = new System.Drawing.Point(3, 381);
            this.sideMenuButton_Extract.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.sideMenuButton_Extract.Name = "sideMenuButton_Extract";
            this.sideMenuButton_Extract.Size = new System.Drawing.Size(121, 25);
            this.sideMenuButton_Extract.TabIndex = 8;
            this.sideMenuButton_Extract.Text = "Extract Data";
            this.sideMenuButton_Extract.UseVisualStyleBackColor = true;
            this.sideMenuButton_Extract.Click += new System.EventHandler(this.sideMenuButton_Extract_Click);
            // 
            // sideMenuButton_Preferences
            // 
            this.sideMenuButton_Preferences.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.sideMenuButton_Preferences.Location = new System.Drawing.Point(3, 451);
            this.sideMenuButton_Preferences.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.sideMenuButton_Preferences.Name = "sideMenuButton_Preferences";
            this.sideMenuButton_Preferences.Size = new System.Drawing.Size(121, 25);
            this.sideMenuButton_Preferences.TabIndex = 9;
            this.sideMenuButton_Preferences.Text = "Preferences";
            this.sideMenuButton_Preferences.UseVisualStyleBackColor = true;
            this.sideMenuButton_Preferences.Click += new System.EventHandler(this.sideMenuButton_Preferences_Click);
            // 
            // sideMenuButton_Visualise
            // 
            this.sideMenuButton_Visualise.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.sideMenuButton_Visualise.Location = new System.Drawing.Point(3, 346);
            this.sideMenuButton_Visualise.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.sideMenuButton_Visualise.Name = "sideMenuButton_Visualise";
            this.sideMenuButton_Visualise.Size = new System.Drawing.Size(121, 25);
            this.sideMenuButton_Visualise.TabIndex = 7;
            this.sideMenuButton_Visualise.Text = "Visualise";
            this.sideMenuButton_Visualise.UseVisualStyleBackColor = true;
            this.sideMenuButton_Visualise.Click += new System.EventHandler(this.sideMenuButton_Visualise_Click);
            // 
            // sideMenuButton_Logging
            // 
            this.sideMenuButton_Logging.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.sideMenuButton_Logging.Location = new System.Drawing.Point(3, 311);
            this.sideMenuButton_Logging.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.sideMenuButton_Logging.Name = "sideMenuButton_Logging";
            this.sideMenuButton_Logging.Size = new System.Drawing.Size(121, 25);
            this.sideMenuButton_Logging.TabIndex = 6;
            this.sideMenuButton_Logging.Text = "Logging";
            this.sideMenuButton_Logging.UseVisualStyleBackColor = true;
            this.sideMenuButton_Logging.Click += new System.EventHandler(this.sideMenuButton_Logging_Click);
            // 
            // sideMenuButton_Uploads
            // 
            this.sideMenuButton_Uploads.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.sideMenuButton_Uploads.Location = new System.Drawing.Point(3, 241);
            this.sideMenuButton_Uploads.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.sideMenuButton_Uploads.Name = "sideMenuButton_Uploads";
            this.sideMenuButton_Uploads.Size = new System.Drawing.Size(121, 25);
            this.sideMenuButton_Uploads.TabIndex = 4;
            this.sideMenuButton_Uploads.Text = "Uploads";
            this.sideMenuButton_Uploads.UseVisualStyleBackColor = true;
            this.sideMenuButton_Uploads.Click += new System.EventHandler(this.sideMenuButton_Uploads_Click);
            // 
            // sideMenuButton_Macros
            // 
            this.sideMenuButton_Macros.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.sideMenuButton_Macros.Location = new System.Drawing.Point(3, 206);
            this.sideMenuButton_Macros.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.sideMenuButton_Macros.Name = "sideMenuButton_Macros";
            this.sideMenuButton_Macros.Size = new System.Drawing.Size(121, 25);
            this.sideMenuButton_Macros.TabIndex = 3;
            this.sideMenuButton_Macros.Text = "Macros";
            this.sideMenuButton_Macros.UseVisualStyleBackColor = true;
            this.sideMenuButton_Macros.Click += new System.EventHandler(this.sideMenuButton_Macros_Click);
            // 
            // sideMenuButton_About
            // 
            this.sideMenuButton_About.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.sideMenuButton_About.Location = new System.Drawing.Point(3, 506);
            this.sideMenuButton_About.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.sideMenuButton_About.Name = "sideMenuButton_About";
            this.sideMenuButton_About.Size = new System.Drawing.Size(121, 25);
            this.sideMenuButton_About.TabIndex = 10;
            this.sideMenuButton_About.Text = "About";
            this.sideMenuButton_About.UseVisualStyleBackColor = true;
            this.sideMenuButton_About.Click += new System.EventHandler(this.sideMenuButton_About_Click);
            // 
            // sideMenuButton_TermSettings
            // 
            this.sideMenuButton_TermSettings.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.sideMenuButton_TermSettings.Location = new System.Drawing.Point(3, 171);
            this.sideMenuButton_TermSettings.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.sideMenuButton_TermSettings.Name = "sideMenuButton_TermSettings";
            this.sideMenuButton_TermSettings.Size = new System.Drawing.Size(121, 25);
            this.sideMenuButton_TermSettings.TabIndex = 2;
            this.sideMenuButton_TermSettings.Text = "Term Settings";
            this.sideMenuButton_TermSettings.UseVisualStyleBackColor = true;
            this.sideMenuButton_TermSettings.Click += new System.EventHandler(this.sideMenuButton_TermSettings_Click);
            // 
            // sideMenuButton_Terminal
            // 
            this.sideMenuButton_Terminal.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.sideMenuButton_Terminal.Location = new System.Drawing.Point(3, 136);
            this.sideMenuButton_Terminal.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.sideMenuButton_Terminal.Name = "sideMenuButton_Terminal";
            this.sideMenuButton_Terminal.Size = new System.Drawing.Size(121, 25);
            this.sideMenuButton_Terminal.TabIndex = 1;
            this.sideMenuButton_Terminal.Text = "Terminal";
            this.sideMenuButton_Terminal.UseVisualStyleBackColor = true;
            this.sideMenuButton_Terminal.Click += new System.EventHandler(this.sideMenuButton_Terminal_Click);
            // 
            // sideMenu_Label_productID
            // 
            this.sideMenu_Label_productID.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.sideMenu_Label_productID.Font = new System.Drawing.Font("Arial", 13F);
            this.sideMenu_Label_productID.Location = new System.Drawing.Point(0, 8);
            this.sideMenu_Label_productID.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.sideMenu_Label_productID.Name = "sideMenu_Label_productID";
            this.sideMenu_Label_productID.Size = new System.Drawing.Size(130, 24);
            this.sideMenu_Label_productID.TabIndex = 1;
            this.sideMenu_Label_productID.Text = "AntiTermPro";
            this.sideMenu_Label_productID.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // sideMenu_PictureBox_Product
            // 
            this.sideMenu_PictureBox_Product.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.sideMenu_PictureBox_Product.Image = ((System.Drawing.Image)(Resources.AntiTerm_Product));
            this.sideMenu_PictureBox_Product.InitialImage = ((System.Drawing.Image)(null));
            this.sideMenu_PictureBox_Product.Location = new System.Drawing.Point(14, 39);
            this.sideMenu_PictureBox_Product.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.sideMenu_PictureBox_Product.Name = "sideMenu_PictureBox_Product";
            this.sideMenu_PictureBox_Product.Size = new System.Drawing.Size(98, 84);
            this.sideMenu_PictureBox_Product.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.sideMenu_PictureBox_Product.TabIndex = 0;
            this.sideMenu_PictureBox_Product.TabStop = false;
            this.sideMenu_PictureBox_Product.Click += new System.EventHandler(this.sideMenu_PictureBox_Product_Click);
            // 
            // main_TabControl
            // 
            this.main_TabControl.Appearance = System.Windows.Forms.TabAppearance.Buttons;
            this.main_TabControl.Controls.Add(this.mainTab_Terminal);
            this.main_TabControl.Controls.Add(this.mainTab_TermSettings);
            this.main_TabControl.Controls.Add(this.mainTab_Macros);
            this.main_TabControl.Controls.Add(this.mainTab_Uploads);
            this.main_TabControl.Controls.Add(this.mainTab_Upgrades);
            this.main_TabControl.Controls.Add(this.mainTab_Logging);
            this.main_TabControl.Controls.Add(this.mainTab_Visualise);
            this.main_TabControl.Controls.Add(this.mainTab_ZENDADORBus);
            this.main_TabControl.Controls.Add(this.mainTab_Preferences);
            this.main_TabControl.Controls.Add(this.mainTab_About);
            this.main_TabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.main_TabControl.ItemSize = new System.Drawing.Size(0, 1);
            this.main_TabControl.Location = new System.Drawing.Point(0, 0);
            this.main_TabControl.Name = "main_TabControl";
            this.main_TabControl.Padding = new System.Drawing.Point(6, 1);
            this.main_TabControl.SelectedIndex = 0;
            this.main_TabControl.Size = new System.Drawing.Size(704, 539);
            this.main_TabControl.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.main_TabControl.TabIndex = 0;
            // 
            // mainTab_Terminal
            // 
            this.mainTab_Terminal.Controls.Add(this.tableLayoutTermPanel);
            this.mainTab_Terminal.Location = new System.Drawing.Point(4, 5);
            this.mainTab_Terminal.Name = "mainTab_Terminal";
            this.mainTab_Terminal.Padding = new System.Windows.Forms.Padding(3);
            this.mainTab_Terminal.Size = new System.Drawing.Size(696, 530);
            this.mainTab_Terminal.TabIndex = 0;
            this.mainTab_Terminal.Text = "Terminal";
            this.mainTab_Terminal.UseVisualStyleBackColor = true;
            // 
            // tableLayoutTermPanel
            // 
            this.tableLayoutTermPanel.AutoSize = true;
            this.tableLayoutTermPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.tableLayoutTermPanel.ColumnCount = 7;
            this.tableLayoutTermPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.28571F));
            this.tableLayoutTermPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.28572F));
            this.tableLayoutTermPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.28572F));
            this.tableLayoutTermPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.28572F));
            this.tableLayoutTermPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.28572F));
            this.tableLayoutTermPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.28572F));
            this.tableLayoutTermPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.28572F));
            this.tableLayoutTermPanel.Controls.Add(this.buttonTermPanel_SendFile, 6, 1);
            this.tableLayoutTermPanel.Controls.Add(this.buttonTermPanel_Snapshot, 5, 1);
            this.tableLayoutTermPanel.Controls.Add(this.buttonTermPanel_ZoomMinus, 4, 1);
            this.tableLayoutTermPanel.Controls.Add(this.buttonTermPanel_ZoomPlus, 3, 1);
            this.tableLayoutTermPanel.Controls.Add(this.buttonTermPanel_Clear, 2, 1);
            this.tableLayoutTermPanel.Controls.Add(this.buttonTermPanel_Settings, 1, 1);
            this.tableLayoutTermPanel.Controls.Add(this.buttonTermPanel_Connect, 0, 1);
            this.tableLayoutTermPanel.Controls.Add(this.termPanelDisplay, 0, 0);
            this.tableLayoutTermPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutTermPanel.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutTermPanel.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutTermPanel.Name = "tableLayoutTermPanel";
            this.tableLayoutTermPanel.RowCount = 2;
            this.tableLayoutTermPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutTermPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutTermPanel.Size = new System.Drawing.Size(690, 524);
            this.tableLayoutTermPanel.TabIndex = 0;
            // 
            // buttonTermPanel_SendFile
            // 
            this.buttonTermPanel_SendFile.AutoSize = true;
            this.buttonTermPanel_SendFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonTermPanel_SendFile.Location = new System.Drawing.Point(591, 496);
            this.buttonTermPanel_SendFile.Name = "buttonTermPanel_SendFile";
            this.buttonTermPanel_SendFile.Size = new System.Drawing.Size(96, 25);
            this.buttonTermPanel_SendFile.TabIndex = 8;
            this.buttonTermPanel_SendFile.TabStop = false;
            this.buttonTermPanel_SendFile.Text = "Send File";
            this.buttonTermPanel_SendFile.UseVisualStyleBackColor = true;
            this.buttonTermPanel_SendFile.Click += new System.EventHandler(this.buttonTermPanel_SendFile_Click);
            // 
            // buttonTermPanel_Snapshot
            // 
            this.buttonTermPanel_Snapshot.AutoSize = true;
            this.buttonTermPanel_Snapshot.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonTermPanel_Snapshot.Location = new System.Drawing.Point(493, 496);
            this.buttonTermPanel_Snapshot.Name = "buttonTermPanel_Snapshot";
            this.buttonTermPanel_Snapshot.Size = new System.Drawing.Size(92, 25);
            this.buttonTermPanel_Snapshot.TabIndex = 7;
            this.buttonTermPanel_Snapshot.TabStop = false;
            this.buttonTermPanel_Snapshot.Text = "Snapshot";
            this.buttonTermPanel_Snapshot.UseVisualStyleBackColor = true;
            this.buttonTermPanel_Snapshot.Click += new System.EventHandler(this.buttonTermPanel_Snapshot_Click);
            // 
            // buttonTermPanel_ZoomMinus
            // 
            this.buttonTermPanel_ZoomMinus.AutoSize = true;
            this.buttonTermPanel_ZoomMinus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonTermPanel_ZoomMinus.Location = new System.Drawing.Point(395, 496);
            this.buttonTermPanel_ZoomMinus.Name = "buttonTermPanel_ZoomMinus";
            this.buttonTermPanel_ZoomMinus.Size = new System.Drawing.Size(92, 25);
            this.buttonTermPanel_ZoomMinus.TabIndex = 6;
            this.buttonTermPanel_ZoomMinus.TabStop = false;
            this.buttonTermPanel_ZoomMinus.Text = "Zoom -";
            this.buttonTermPanel_ZoomMinus.UseVisualStyleBackColor = true;
            this.buttonTermPanel_ZoomMinus.Click += new System.EventHandler(this.buttonTermPanel_ZoomMinus_Click);
            // 
            // buttonTermPanel_ZoomPlus
            // 
            this.buttonTermPanel_ZoomPlus.AutoSize = true;
            this.buttonTermPanel_ZoomPlus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonTermPanel_ZoomPlus.Location = new System.Drawing.Point(297, 496);
            this.buttonTermPanel_ZoomPlus.Name = "buttonTermPanel_ZoomPlus";
            this.buttonTermPanel_ZoomPlus.Size = new System.Drawing.Size(92, 25);
            this.buttonTermPanel_ZoomPlus.TabIndex = 5;
            this.buttonTermPanel_ZoomPlus.TabStop = false;
            this.buttonTermPanel_ZoomPlus.Text = "Zoom +";
            this.buttonTermPanel_ZoomPlus.UseVisualStyleBackColor = true;
            this.buttonTermPanel_ZoomPlus.Click += new System.EventHandler(this.buttonTermPanel_ZoomPlus_Click);
            // 
            // buttonTermPanel_Clear
            // 
            this.buttonTermPanel_Clear.AutoSize = true;
            this.buttonTermPanel_Clear.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonTermPanel_Clear.Location = new System.Drawing.Point(199, 496);
            this.buttonTermPanel_Clear.Name = "buttonTermPanel_Clear";
            this.buttonTermPanel_Clear.Size = new System.Drawing.Size(92, 25);
            this.buttonTermPanel_Clear.TabIndex = 4;
            this.buttonTermPanel_Clear.TabStop = false;
            this.buttonTermPanel_Clear.Text = "Clear";
            this.buttonTermPanel_Clear.UseVisualStyleBackColor = true;
            this.buttonTermPanel_Clear.Click += new System.EventHandler(this.buttonTermPanel_Clear_Click);
            // 
            // buttonTermPanel_Settings
            // 
            this.buttonTermPanel_Settings.AutoSize = true;
            this.buttonTermPanel_Settings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonTermPanel_Settings.Location = new System.Drawing.Point(101, 496);
            this.buttonTermPanel_Settings.Name = "buttonTermPanel_Settings";
            this.buttonTermPanel_Settings.Size = new System.Drawing.Size(92, 25);
            this.buttonTermPanel_Settings.TabIndex = 3;
            this.buttonTermPanel_Settings.TabStop = false;
            this.buttonTermPanel_Settings.Text = "Settings";
            this.buttonTermPanel_Settings.UseVisualStyleBackColor = true;
            this.buttonTermPanel_Settings.Click += new System.EventHandler(this.buttonTermPanel_Settings_Click);
            // 
            // buttonTermPanel_Connect
            // 
            this.buttonTermPanel_Connect.AutoSize = true;
            this.buttonTermPanel_Connect.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonTermPanel_Connect.Location = new System.Drawing.Point(3, 496);
            this.buttonTermPanel_Connect.Name = "buttonTermPanel_Connect";
            this.buttonTermPanel_Connect.Size = new System.Drawing.Size(92, 25);
            this.buttonTermPanel_Connect.TabIndex = 1;
            this.buttonTermPanel_Connect.TabStop = false;
            this.buttonTermPanel_Connect.Text = "Connect";
            this.buttonTermPanel_Connect.UseVisualStyleBackColor = true;
            this.buttonTermPanel_Connect.Click += new System.EventHandler(this.buttonTermPanel_Connect_Click);
            // 
            // termPanelDisplay
            // 
            this.termPanelDisplay.AllowDrop = true;
            this.termPanelDisplay.BackColor = System.Drawing.Color.White;
            this.tableLayoutTermPanel.SetColumnSpan(this.termPanelDisplay, 7);
            this.termPanelDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.termPanelDisplay.Location = new System.Drawing.Point(3, 3);
            this.termPanelDisplay.Margin = new System.Windows.Forms.Padding(3, 3, 3, 1);
            this.termPanelDisplay.Name = "termPanelDisplay";
            this.termPanelDisplay.Size = new System.Drawing.Size(684, 489);
            this.termPanelDisplay.TabIndex = 0;
            this.termPanelDisplay.SizeChanged += new System.EventHandler(this.termPanelDisplay_Paint);
            this.termPanelDisplay.DragDrop += new System.Windows.Forms.DragEventHandler(this.TermPanelDisplay_DragDrop);
            this.termPanelDisplay.DragEnter += new System.Windows.Forms.DragEventHandler(this.termPanelDisplay_DragEnter);
            this.termPanelDisplay.Paint += new System.Windows.Forms.PaintEventHandler(this.termPanelDisplay_Paint);
            // 
            // mainTab_TermSettings
            // 
            this.mainTab_TermSettings.Controls.Add(this.tableLayoutPanel_TermSettings);
            this.mainTab_TermSettings.Controls.Add(this.button_TermSettings_Terminal);
            this.mainTab_TermSettings.Location = new System.Drawing.Point(4, 5);
            this.mainTab_TermSettings.Name = "mainTab_TermSettings";
            this.mainTab_TermSettings.Padding = new System.Windows.Forms.Padding(3);
            this.mainTab_TermSettings.Size = new System.Drawing.Size(696, 530);
            this.mainTab_TermSettings.TabIndex = 1;
            this.mainTab_TermSettings.Text = "Term Settings";
            this.mainTab_TermSettings.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel_TermSettings
            // 
            this.tableLayoutPanel_TermSettings.BackColor = System.Drawing.Color.LightSkyBlue;
            this.tableLayoutPanel_TermSettings.ColumnCount = 3;
            this.tableLayoutPanel_TermSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel_TermSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel_TermSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel_TermSettings.Controls.Add(this.groupBox_termStgs, 1, 1);
            this.tableLayoutPanel_TermSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel_TermSettings.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel_TermSettings.Name = "tableLayoutPanel_TermSettings";
            this.tableLayoutPanel_TermSettings.RowCount = 3;
            this.tableLayoutPanel_TermSettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel_TermSettings.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel_TermSettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel_TermSettings.Size = new System.Drawing.Size(690, 499);
            this.tableLayoutPanel_TermSettings.TabIndex = 9;
            // 
            // groupBox_termStgs
            // 
            this.groupBox_termStgs.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.groupBox_termStgs.BackColor = System.Drawing.SystemColors.Control;
            this.groupBox_termStgs.Controls.Add(this.groupBox_termSettings_Display);
            this.groupBox_termStgs.Controls.Add(this.groupBox_termSettings_Keyboard);
            this.groupBox_termStgs.Controls.Add(this.tableLayoutPanel3);
            this.groupBox_termStgs.Controls.Add(this.groupBox_TermStgs_ComPort);
            this.groupBox_termStgs.ForeColor = System.Drawing.Color.Black;
            this.groupBox_termStgs.Location = new System.Drawing.Point(105, 88);
            this.groupBox_termStgs.Name = "groupBox_termStgs";
            this.groupBox_termStgs.Size = new System.Drawing.Size(480, 322);
            this.groupBox_termStgs.TabIndex = 8;
            this.groupBox_termStgs.TabStop = false;
            this.groupBox_termStgs.Text = "Terminal Settings";
            this.groupBox_termStgs.Paint += new System.Windows.Forms.PaintEventHandler(this.groupBox_termStgs_Paint);
            // 
            // groupBox_termSettings_Display
            // 
            this.groupBox_termSettings_Display.Controls.Add(this.tableLayoutPanel15);
            this.groupBox_termSettings_Display.Location = new System.Drawing.Point(6, 211);
            this.groupBox_termSettings_Display.Name = "groupBox_termSettings_Display";
            this.groupBox_termSettings_Display.Size = new System.Drawing.Size(468, 50);
            this.groupBox_termSettings_Display.TabIndex = 3;
            this.groupBox_termSettings_Display.TabStop = false;
            this.groupBox_termSettings_Display.Text = "Display";
            // 
            // tableLayoutPanel15
            // 
            this.tableLayoutPanel15.ColumnCount = 5;
            this.tableLayoutPanel15.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel15.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel15.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel15.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel15.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel15.Controls.Add(this.label_TermStgs_TabSize, 0, 0);
            this.tableLayoutPanel15.Controls.Add(this.label_TermStgs_FontSize, 2, 0);
            this.tableLayoutPanel15.Controls.Add(this.textBox_termStgs_TabSize, 1, 0);
            this.tableLayoutPanel15.Controls.Add(this.comboBox_termStgs_DisplayCR, 4, 0);
            this.tableLayoutPanel15.Controls.Add(this.textBox_termStgs_FontSize, 3, 0);
            this.tableLayoutPanel15.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel15.Location = new System.Drawing.Point(3, 17);
            this.tableLayoutPanel15.Name = "tableLayoutPanel15";
            this.tableLayoutPanel15.RowCount = 1;
            this.InitializeComponentPart2();
            this.InitializeComponentPart3();
            this.InitializeComponentPart4();
            this.InitializeComponentPart5();
        }

        #endregion
    }
}
