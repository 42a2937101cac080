namespace GarviTec {
    partial class GarviTec {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GarviTec));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.label_Extract_Banner = new System.Windows.Forms.Label();
            this.tableLayoutPanel_Extract_StartStop = new System.Windows.Forms.TableLayoutPanel();
            this.button_Extract_Start = new Main.RoundedButton();
            this.progressBar_Extract = new System.Windows.Forms.ProgressBar();
            this.button_Extract_Stop = new Main.RoundedButton();
            this.groupBox_Extract = new System.Windows.Forms.GroupBox();
            this.tabControl_Extract_InfoTabs = new System.Windows.Forms.TabControl();
            this.tabPage_Extract_InfoPage1 = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel9 = new System.Windows.Forms.TableLayoutPanel();
            this.label_Extract_InfoText1 = new System.Windows.Forms.Label();
            this.label_Extract_InfoText2 = new System.Windows.Forms.Label();
            this.label_Extract_InfoText3 = new System.Windows.Forms.Label();
            this.tabPage_Extract_InfoPage2 = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel10 = new System.Windows.Forms.TableLayoutPanel();
            this.label_Extract_UnitInfo_1 = new System.Windows.Forms.Label();
            this.label_Extract_UnitInfo_RecordedCh1 = new System.Windows.Forms.Label();
            this.label_Extract_UnitInfo_2 = new System.Windows.Forms.Label();
            this.label_Extract_UnitInfo_RecordedCh2 = new System.Windows.Forms.Label();
            this.label_Extract_UnitInfo_3 = new System.Windows.Forms.Label();
            this.label_Extract_UnitInfo_NSessions = new System.Windows.Forms.Label();
            this.label_Extract_UnitInfo_4 = new System.Windows.Forms.Label();
            this.label_Extract_UnitInfo_OpenTS = new System.Windows.Forms.Label();
            this.label_Extract_UnitInfo_5 = new System.Windows.Forms.Label();
            this.label_Extract_UnitInfo_CloseTS = new System.Windows.Forms.Label();
            this.label_Extract_UnitInfo_6 = new System.Windows.Forms.Label();
            this.label_Extract_UnitInfo_MediaInfo = new System.Windows.Forms.Label();
            this.tableLayoutPanel_Downloads_ControlBar = new System.Windows.Forms.TableLayoutPanel();
            this.label_Extract_file = new System.Windows.Forms.Label();
            this.textBox_Extract_File = new System.Windows.Forms.TextBox();
            this.button_Extract_file = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.button_Extract_MediaCard = new Main.RoundedButton();
            this.button_Extract_MediaErase = new Main.RoundedButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.checkBox_ExtractCh2 = new System.Windows.Forms.CheckBox();
            this.checkBox_ExtractCh2_Header = new System.Windows.Forms.CheckBox();
            this.checkBox_ExtractCh2_Hex = new System.Windows.Forms.CheckBox();
            this.checkBox_ExtractCh2_ID = new System.Windows.Forms.CheckBox();
            this.checkBox_ExtractCh2_TStamp = new System.Windows.Forms.CheckBox();
            this.comboBox_ExtractCh2_TStamp = new System.Windows.Forms.ComboBox();
            this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
            this.label_ExtractCh2_File = new System.Windows.Forms.Label();
            this.textBox_ExtractCh2_File = new System.Windows.Forms.TextBox();
            this.button_ExtractCh2_File = new System.Windows.Forms.Button();
            this.checkBox_ExtractCh2_split = new System.Windows.Forms.CheckBox();
            this.comboBox_ExtractCh2_split = new System.Windows.Forms.ComboBox();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.comboBox_ExtractCh1_split = new System.Windows.Forms.ComboBox();
            this.checkBox_ExtractCh1 = new System.Windows.Forms.CheckBox();
            this.checkBox_ExtractCh1_Header = new System.Windows.Forms.CheckBox();
            this.checkBox_ExtractCh1_Hex = new System.Windows.Forms.CheckBox();
            this.checkBox_ExtractCh1_ID = new System.Windows.Forms.CheckBox();
            this.checkBox_ExtractCh1_TStamp = new System.Windows.Forms.CheckBox();
            this.comboBox_ExtractCh1_TStamp = new System.Windows.Forms.ComboBox();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.label_ExtractCh1_File = new System.Windows.Forms.Label();
            this.textBox_ExtractCh1_File = new System.Windows.Forms.TextBox();
            this.button_ExtractCh1_File = new System.Windows.Forms.Button();
            this.checkBox_ExtractCh1_split = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanel_Extract_Status = new System.Windows.Forms.TableLayoutPanel();
            this.label_Extract_Status = new System.Windows.Forms.Label();
            this.label_Extract_StatusText = new System.Windows.Forms.Label();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel_Extract_StartStop.SuspendLayout();
            this.groupBox_Extract.SuspendLayout();
            this.tabControl_Extract_InfoTabs.SuspendLayout();
            this.tabPage_Extract_InfoPage1.SuspendLayout();
            this.tableLayoutPanel9.SuspendLayout();
            this.tabPage_Extract_InfoPage2.SuspendLayout();
            this.tableLayoutPanel10.SuspendLayout();
            this.tableLayoutPanel_Downloads_ControlBar.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            this.tableLayoutPanel7.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            this.tableLayoutPanel_Extract_Status.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.label_Extract_Banner, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel_Extract_StartStop, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.groupBox_Extract, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.groupBox1, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel_Extract_Status, 0, 3);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 5;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(763, 571);
            this.tableLayoutPanel1.TabIndex = 2;
            // 
            // label_Extract_Banner
            // 
            this.label_Extract_Banner.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label_Extract_Banner.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.label_Extract_Banner.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_Extract_Banner.Font = new System.Drawing.Font("Arial", 13F);
            this.label_Extract_Banner.Location = new System.Drawing.Point(9, 9);
            this.label_Extract_Banner.Margin = new System.Windows.Forms.Padding(9, 9, 9, 3);
            this.label_Extract_Banner.Name = "label_Extract_Banner";
            this.label_Extract_Banner.Size = new System.Drawing.Size(745, 25);
            this.label_Extract_Banner.TabIndex = 0;
            this.label_Extract_Banner.Text = "Extract channel data from media card or an ElsaLix Media Image File";
            this.label_Extract_Banner.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tableLayoutPanel_Extract_StartStop
            // 
            this.tableLayoutPanel_Extract_StartStop.ColumnCount = 3;
            this.tableLayoutPanel_Extract_StartStop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel_Extract_StartStop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_Extract_StartStop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel_Extract_StartStop.Controls.Add(this.button_Extract_Start, 0, 0);
            this.tableLayoutPanel_Extract_StartStop.Controls.Add(this.progressBar_Extract, 1, 0);
            this.tableLayoutPanel_Extract_StartStop.Controls.Add(this.button_Extract_Stop, 2, 0);
            this.tableLayoutPanel_Extract_StartStop.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tableLayoutPanel_Extract_StartStop.Location = new System.Drawing.Point(12, 533);
            this.tableLayoutPanel_Extract_StartStop.Margin = new System.Windows.Forms.Padding(12, 3, 12, 3);
            this.tableLayoutPanel_Extract_StartStop.Name = "tableLayoutPanel_Extract_StartStop";
            this.tableLayoutPanel_Extract_StartStop.RowCount = 1;
            this.tableLayoutPanel_Extract_StartStop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_Extract_StartStop.Size = new System.Drawing.Size(739, 35);
            this.tableLayoutPanel_Extract_StartStop.TabIndex = 3;
            // 
            // button_Extract_Start
            // 
            this.button_Extract_Start.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.button_Extract_Start.AutoSize = true;
            this.button_Extract_Start.Location = new System.Drawing.Point(0, 2);
            this.button_Extract_Start.Margin = new System.Windows.Forms.Padding(0, 0, 1, 1);
            this.button_Extract_Start.Name = "button_Extract_Start";
            this.button_Extract_Start.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.button_Extract_Start.Size = new System.Drawing.Size(185, 30);
            this.button_Extract_Start.TabIndex = 50;
            this.button_Extract_Start.Text = "Start Data Extraction";
            this.button_Extract_Start.UseVisualStyleBackColor = true;
            this.button_Extract_Start.Click += new System.EventHandler(this.button_Extract_Start_Click);
            this.button_Extract_Start.Paint += this.Button_Paint;
            // 
            // progressBar_Extract
            // 
            this.progressBar_Extract.Dock = System.Windows.Forms.DockStyle.Fill;
            this.progressBar_Extract.Location = new System.Drawing.Point(191, 5);
            this.progressBar_Extract.Margin = new System.Windows.Forms.Padding(5);
            this.progressBar_Extract.Name = "progressBar_Extract";
            this.progressBar_Extract.Size = new System.Drawing.Size(354, 25);
            this.progressBar_Extract.TabIndex = 2;
            // 
            // button_Extract_Stop
            // 
            this.button_Extract_Stop.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.button_Extract_Stop.AutoSize = true;
            this.button_Extract_Stop.Enabled = false;
            this.button_Extract_Stop.Location = new System.Drawing.Point(551, 2);
            this.button_Extract_Stop.Margin = new System.Windows.Forms.Padding(1, 1, 1, 2);
            this.button_Extract_Stop.Name = "button_Extract_Stop";
            this.button_Extract_Stop.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.button_Extract_Stop.Size = new System.Drawing.Size(187, 30);
            this.button_Extract_Stop.TabIndex = 51;
            this.button_Extract_Stop.Text = "Stop Data Extraction";
            this.button_Extract_Stop.UseVisualStyleBackColor = true;
            this.button_Extract_Stop.Click += new System.EventHandler(this.button_Extract_Stop_Click);
            this.button_Extract_Stop.Paint += this.Button_Paint;
            // 
            // groupBox_Extract
            // 
            this.groupBox_Extract.BackColor = System.Drawing.SystemColors.Control;
            this.groupBox_Extract.Controls.Add(this.tabControl_Extract_InfoTabs);
            this.groupBox_Extract.Controls.Add(this.tableLayoutPanel_Downloads_ControlBar);
            this.groupBox_Extract.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox_Extract.Location = new System.Drawing.Point(9, 40);
            this.groupBox_Extract.Margin = new System.Windows.Forms.Padding(9, 3, 9, 3);
            this.groupBox_Extract.Name = "groupBox_Extract";
            this.groupBox_Extract.Padding = new System.Windows.Forms.Padding(6, 1, 6, 6);
            this.groupBox_Extract.Size = new System.Drawing.Size(745, 142);
            this.groupBox_Extract.TabIndex = 1;
            this.groupBox_Extract.TabStop = false;
            this.groupBox_Extract.Text = "Media Information";
            // 
            // tabControl_Extract_InfoTabs
            // 
            this.tabControl_Extract_InfoTabs.Appearance = System.Windows.Forms.TabAppearance.Buttons;
            this.tabControl_Extract_InfoTabs.Controls.Add(this.tabPage_Extract_InfoPage1);
            this.tabControl_Extract_InfoTabs.Controls.Add(this.tabPage_Extract_InfoPage2);
            this.tabControl_Extract_InfoTabs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl_Extract_InfoTabs.ItemSize = new System.Drawing.Size(0, 1);
            this.tabControl_Extract_InfoTabs.Location = new System.Drawing.Point(6, 15);
            this.tabControl_Extract_InfoTabs.Margin = new System.Windows.Forms.Padding(0);
            this.tabControl_Extract_InfoTabs.Name = "tabControl_Extract_InfoTabs";
            this.tabControl_Extract_InfoTabs.SelectedIndex = 0;
            this.tabControl_Extract_InfoTabs.Size = new System.Drawing.Size(733, 87);
            this.tabControl_Extract_InfoTabs.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tabControl_Extract_InfoTabs.TabIndex = 0;
            // 
            // tabPage_Extract_InfoPage1
            // 
            this.tabPage_Extract_InfoPage1.Controls.Add(this.tableLayoutPanel9);
            this.tabPage_Extract_InfoPage1.Location = new System.Drawing.Point(4, 5);
            this.tabPage_Extract_InfoPage1.Name = "tabPage_Extract_InfoPage1";
            this.tabPage_Extract_InfoPage1.Padding = new System.Windows.Forms.Padding(0, 1, 0, 3);
            this.tabPage_Extract_InfoPage1.Size = new System.Drawing.Size(725, 78);
            this.tabPage_Extract_InfoPage1.TabIndex = 0;
            this.tabPage_Extract_InfoPage1.Text = "tabPage1";
            this.tabPage_Extract_InfoPage1.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel9
            // 
            this.tableLayoutPanel9.ColumnCount = 1;
            this.tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel9.Controls.Add(this.label_Extract_InfoText1, 0, 0);
            this.tableLayoutPanel9.Controls.Add(this.label_Extract_InfoText2, 0, 1);
            this.tableLayoutPanel9.Controls.Add(this.label_Extract_InfoText3, 0, 2);
            this.tableLayoutPanel9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel9.Location = new System.Drawing.Point(0, 1);
            this.tableLayoutPanel9.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel9.Name = "tableLayoutPanel9";
            this.tableLayoutPanel9.RowCount = 4;
            this.tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel9.Size = new System.Drawing.Size(725, 74);
            this.tableLayoutPanel9.TabIndex = 0;
            // 
            // label_Extract_InfoText1
            // 
            this.label_Extract_InfoText1.AutoSize = true;
            this.label_Extract_InfoText1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.label_Extract_InfoText1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_Extract_InfoText1.Location = new System.Drawing.Point(0, 1);
            this.label_Extract_InfoText1.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.label_Extract_InfoText1.Name = "label_Extract_InfoText1";
            this.label_Extract_InfoText1.Padding = new System.Windows.Forms.Padding(0, 4, 0, 4);
            this.label_Extract_InfoText1.Size = new System.Drawing.Size(725, 23);
            this.label_Extract_InfoText1.TabIndex = 0;
            this.label_Extract_InfoText1.Text = "*  Select an ElsaLix Media Image source from which to extract recorded channel dat" +
    "a.";
            this.label_Extract_InfoText1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label_Extract_InfoText2
            // 
            this.label_Extract_InfoText2.AutoSize = true;
            this.label_Extract_InfoText2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.label_Extract_InfoText2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_Extract_InfoText2.Location = new System.Drawing.Point(0, 26);
            this.label_Extract_InfoText2.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.label_Extract_InfoText2.Name = "label_Extract_InfoText2";
            this.label_Extract_InfoText2.Padding = new System.Windows.Forms.Padding(0, 4, 0, 4);
            this.label_Extract_InfoText2.Size = new System.Drawing.Size(725, 23);
            this.label_Extract_InfoText2.TabIndex = 1;
            this.label_Extract_InfoText2.Text = "*  IMPORTANT: Always set LOCK switch on media cards before inserting them into PC " +
    "media card reader to protect media content!";
            this.label_Extract_InfoText2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label_Extract_InfoText3
            // 
            this.label_Extract_InfoText3.AutoSize = true;
            this.label_Extract_InfoText3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.label_Extract_InfoText3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_Extract_InfoText3.Location = new System.Drawing.Point(0, 51);
            this.label_Extract_InfoText3.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.label_Extract_InfoText3.Name = "label_Extract_InfoText3";
            this.label_Extract_InfoText3.Padding = new System.Windows.Forms.Padding(0, 4, 0, 4);
            this.label_Extract_InfoText3.Size = new System.Drawing.Size(725, 23);
            this.label_Extract_InfoText3.TabIndex = 2;
            this.label_Extract_InfoText3.Text = "*  Data can only be extracted  from valid ElsaLix Media Image files or from MMC/S" +
    "D/SDHC/SDXC media cards.";
            this.label_Extract_InfoText3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tabPage_Extract_InfoPage2
            // 
            this.tabPage_Extract_InfoPage2.Controls.Add(this.tableLayoutPanel10);
            this.tabPage_Extract_InfoPage2.Location = new System.Drawing.Point(4, 5);
            this.tabPage_Extract_InfoPage2.Name = "tabPage_Extract_InfoPage2";
            this.tabPage_Extract_InfoPage2.Padding = new System.Windows.Forms.Padding(0, 1, 0, 3);
            this.tabPage_Extract_InfoPage2.Size = new System.Drawing.Size(725, 79);
            this.tabPage_Extract_InfoPage2.TabIndex = 1;
            this.tabPage_Extract_InfoPage2.Text = "tabPage2";
            this.tabPage_Extract_InfoPage2.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel10
            // 
            this.tableLayoutPanel10.ColumnCount = 4;
            this.tableLayoutPanel10.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel10.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 42.85714F));
            this.tableLayoutPanel10.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel10.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 57.14286F));
            this.tableLayoutPanel10.Controls.Add(this.label_Extract_UnitInfo_1, 0, 0);
            this.tableLayoutPanel10.Controls.Add(this.label_Extract_UnitInfo_RecordedCh1, 1, 0);
            this.tableLayoutPanel10.Controls.Add(this.label_Extract_UnitInfo_2, 0, 1);
            this.tableLayoutPanel10.Controls.Add(this.label_Extract_UnitInfo_RecordedCh2, 1, 1);
            this.tableLayoutPanel10.Controls.Add(this.label_Extract_UnitInfo_3, 0, 2);
            this.tableLayoutPanel10.Controls.Add(this.label_Extract_UnitInfo_NSessions, 1, 2);
            this.tableLayoutPanel10.Controls.Add(this.label_Extract_UnitInfo_4, 2, 0);
            this.tableLayoutPanel10.Controls.Add(this.label_Extract_UnitInfo_OpenTS, 3, 0);
            this.tableLayoutPanel10.Controls.Add(this.label_Extract_UnitInfo_5, 2, 1);
            this.tableLayoutPanel10.Controls.Add(this.label_Extract_UnitInfo_CloseTS, 3, 1);
            this.tableLayoutPanel10.Controls.Add(this.label_Extract_UnitInfo_6, 2, 2);
            this.tableLayoutPanel10.Controls.Add(this.label_Extract_UnitInfo_MediaInfo, 3, 2);
            this.tableLayoutPanel10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel10.Location = new System.Drawing.Point(0, 1);
            this.tableLayoutPanel10.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel10.Name = "tableLayoutPanel10";
            this.tableLayoutPanel10.RowCount = 4;
            this.tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel10.Size = new System.Drawing.Size(725, 75);
            this.tableLayoutPanel10.TabIndex = 0;
            // 
            // label_Extract_UnitInfo_1
            // 
            this.label_Extract_UnitInfo_1.AutoSize = true;
            this.label_Extract_UnitInfo_1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.label_Extract_UnitInfo_1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_Extract_UnitInfo_1.Location = new System.Drawing.Point(0, 1);
            this.label_Extract_UnitInfo_1.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.label_Extract_UnitInfo_1.Name = "label_Extract_UnitInfo_1";
            this.label_Extract_UnitInfo_1.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.label_Extract_UnitInfo_1.Size = new System.Drawing.Size(135, 23);
            this.label_Extract_UnitInfo_1.TabIndex = 0;
            this.label_Extract_UnitInfo_1.Text = "Recorded (Channel 1)";
            this.label_Extract_UnitInfo_1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label_Extract_UnitInfo_RecordedCh1
            // 
            this.label_Extract_UnitInfo_RecordedCh1.AutoSize = true;
            this.label_Extract_UnitInfo_RecordedCh1.BackColor = System.Drawing.Color.White;
            this.label_Extract_UnitInfo_RecordedCh1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_Extract_UnitInfo_RecordedCh1.Location = new System.Drawing.Point(135, 1);
            this.label_Extract_UnitInfo_RecordedCh1.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.label_Extract_UnitInfo_RecordedCh1.Name = "label_Extract_UnitInfo_RecordedCh1";
            this.label_Extract_UnitInfo_RecordedCh1.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.label_Extract_UnitInfo_RecordedCh1.Size = new System.Drawing.Size(203, 23);
            this.label_Extract_UnitInfo_RecordedCh1.TabIndex = 0;
            this.label_Extract_UnitInfo_RecordedCh1.Text = "-";
            this.label_Extract_UnitInfo_RecordedCh1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label_Extract_UnitInfo_2
            // 
            this.label_Extract_UnitInfo_2.AutoSize = true;
            this.label_Extract_UnitInfo_2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.label_Extract_UnitInfo_2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_Extract_UnitInfo_2.Location = new System.Drawing.Point(0, 26);
            this.label_Extract_UnitInfo_2.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.label_Extract_UnitInfo_2.Name = "label_Extract_UnitInfo_2";
            this.label_Extract_UnitInfo_2.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.label_Extract_UnitInfo_2.Size = new System.Drawing.Size(135, 23);
            this.label_Extract_UnitInfo_2.TabIndex = 0;
            this.label_Extract_UnitInfo_2.Text = "Recorded (Channel 2)";
            this.label_Extract_UnitInfo_2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label_Extract_UnitInfo_RecordedCh2
            // 
            this.label_Extract_UnitInfo_RecordedCh2.AutoSize = true;
            this.label_Extract_UnitInfo_RecordedCh2.BackColor = System.Drawing.Color.White;
            this.label_Extract_UnitInfo_RecordedCh2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_Extract_UnitInfo_RecordedCh2.Location = new System.Drawing.Point(135, 26);
            this.label_Extract_UnitInfo_RecordedCh2.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.label_Extract_UnitInfo_RecordedCh2.Name = "label_Extract_UnitInfo_RecordedCh2";
            this.label_Extract_UnitInfo_RecordedCh2.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.label_Extract_UnitInfo_RecordedCh2.Size = new System.Drawing.Size(203, 23);
            this.label_Extract_UnitInfo_RecordedCh2.TabIndex = 0;
            this.label_Extract_UnitInfo_RecordedCh2.Text = "-";
            this.label_Extract_UnitInfo_RecordedCh2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label_Extract_UnitInfo_3
            // 
            this.label_Extract_UnitInfo_3.AutoSize = true;
            this.label_Extract_UnitInfo_3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.label_Extract_UnitInfo_3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_Extract_UnitInfo_3.Location = new System.Drawing.Point(0, 51);
            this.label_Extract_UnitInfo_3.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.label_Extract_UnitInfo_3.Name = "label_Extract_UnitInfo_3";
            this.label_Extract_UnitInfo_3.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.label_Extract_UnitInfo_3.Size = new System.Drawing.Size(135, 23);
            this.label_Extract_UnitInfo_3.TabIndex = 0;
            this.label_Extract_UnitInfo_3.Text = "Number of Sessions";
            this.label_Extract_UnitInfo_3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label_Extract_UnitInfo_NSessions
            // 
            this.label_Extract_UnitInfo_NSessions.AutoSize = true;
            this.label_Extract_UnitInfo_NSessions.BackColor = System.Drawing.Color.White;
            this.label_Extract_UnitInfo_NSessions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_Extract_UnitInfo_NSessions.Location = new System.Drawing.Point(135, 51);
            this.label_Extract_UnitInfo_NSessions.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.label_Extract_UnitInfo_NSessions.Name = "label_Extract_UnitInfo_NSessions";
            this.label_Extract_UnitInfo_NSessions.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.label_Extract_UnitInfo_NSessions.Size = new System.Drawing.Size(203, 23);
            this.label_Extract_UnitInfo_NSessions.TabIndex = 0;
            this.label_Extract_UnitInfo_NSessions.Text = "-";
            this.label_Extract_UnitInfo_NSessions.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label_Extract_UnitInfo_4
            // 
            this.label_Extract_UnitInfo_4.AutoSize = true;
            this.label_Extract_UnitInfo_4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.label_Extract_UnitInfo_4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_Extract_UnitInfo_4.Location = new System.Drawing.Point(338, 1);
            this.label_Extract_UnitInfo_4.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.label_Extract_UnitInfo_4.Name = "label_Extract_UnitInfo_4";
            this.label_Extract_UnitInfo_4.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.label_Extract_UnitInfo_4.Size = new System.Drawing.Size(116, 23);
            this.label_Extract_UnitInfo_4.TabIndex = 0;
            this.label_Extract_UnitInfo_4.Text = "Open Time Stamp";
            this.label_Extract_UnitInfo_4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label_Extract_UnitInfo_OpenTS
            // 
            this.label_Extract_UnitInfo_OpenTS.AutoSize = true;
            this.label_Extract_UnitInfo_OpenTS.BackColor = System.Drawing.Color.White;
            this.label_Extract_UnitInfo_OpenTS.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_Extract_UnitInfo_OpenTS.Location = new System.Drawing.Point(454, 1);
            this.label_Extract_UnitInfo_OpenTS.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.label_Extract_UnitInfo_OpenTS.Name = "label_Extract_UnitInfo_OpenTS";
            this.label_Extract_UnitInfo_OpenTS.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.label_Extract_UnitInfo_OpenTS.Size = new System.Drawing.Size(271, 23);
            this.label_Extract_UnitInfo_OpenTS.TabIndex = 0;
            this.label_Extract_UnitInfo_OpenTS.Text = "-";
            this.label_Extract_UnitInfo_OpenTS.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label_Extract_UnitInfo_5
            // 
            this.label_Extract_UnitInfo_5.AutoSize = true;
            this.label_Extract_UnitInfo_5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.label_Extract_UnitInfo_5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_Extract_UnitInfo_5.Location = new System.Drawing.Point(338, 26);
            this.label_Extract_UnitInfo_5.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.label_Extract_UnitInfo_5.Name = "label_Extract_UnitInfo_5";
            this.label_Extract_UnitInfo_5.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.label_Extract_UnitInfo_5.Size = new System.Drawing.Size(116, 23);
            this.label_Extract_UnitInfo_5.TabIndex = 0;
            this.label_Extract_UnitInfo_5.Text = "Close Time Stamp";
            this.label_Extract_UnitInfo_5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label_Extract_UnitInfo_CloseTS
            // 
            this.label_Extract_UnitInfo_CloseTS.AutoSize = true;
            this.label_Extract_UnitInfo_CloseTS.BackColor = System.Drawing.Color.White;
            this.label_Extract_UnitInfo_CloseTS.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_Extract_UnitInfo_CloseTS.Location = new System.Drawing.Point(454, 26);
            this.label_Extract_UnitInfo_CloseTS.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.label_Extract_UnitInfo_CloseTS.Name = "label_Extract_UnitInfo_CloseTS";
            this.label_Extract_UnitInfo_CloseTS.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.label_Extract_UnitInfo_CloseTS.Size = new System.Drawing.Size(271, 23);
            this.label_Extract_UnitInfo_CloseTS.TabIndex = 0;
            this.label_Extract_UnitInfo_CloseTS.Text = "-";
            this.label_Extract_UnitInfo_CloseTS.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label_Extract_UnitInfo_6
            // 
            this.label_Extract_UnitInfo_6.AutoSize = true;
            this.label_Extract_UnitInfo_6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.label_Extract_UnitInfo_6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_Extract_UnitInfo_6.Location = new System.Drawing.Point(338, 51);
            this.label_Extract_UnitInfo_6.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.label_Extract_UnitInfo_6.Name = "label_Extract_UnitInfo_6";
            this.label_Extract_UnitInfo_6.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.label_Extract_UnitInfo_6.Size = new System.Drawing.Size(116, 23);
            this.label_Extract_UnitInfo_6.TabIndex = 0;
            this.label_Extract_UnitInfo_6.Text = "Media File System";
            this.label_Extract_UnitInfo_6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label_Extract_UnitInfo_MediaInfo
            // 
            this.label_Extract_UnitInfo_MediaInfo.AutoSize = true;
            this.label_Extract_UnitInfo_MediaInfo.BackColor = System.Drawing.Color.White;
            this.label_Extract_UnitInfo_MediaInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_Extract_UnitInfo_MediaInfo.Location = new System.Drawing.Point(454, 51);
            this.label_Extract_UnitInfo_MediaInfo.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.label_Extract_UnitInfo_MediaInfo.Name = "label_Extract_UnitInfo_MediaInfo";
            this.label_Extract_UnitInfo_MediaInfo.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.label_Extract_UnitInfo_MediaInfo.Size = new System.Drawing.Size(271, 23);
            this.label_Extract_UnitInfo_MediaInfo.TabIndex = 0;
            this.label_Extract_UnitInfo_MediaInfo.Text = "-";
            this.label_Extract_UnitInfo_MediaInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tableLayoutPanel_Downloads_ControlBar
            // 
            this.tableLayoutPanel_Downloads_ControlBar.ColumnCount = 4;
            this.tableLayoutPanel_Downloads_ControlBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel_Downloads_ControlBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_Downloads_ControlBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel_Downloads_ControlBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 146F));
            this.tableLayoutPanel_Downloads_ControlBar.Controls.Add(this.label_Extract_file, 0, 0);
            this.tableLayoutPanel_Downloads_ControlBar.Controls.Add(this.textBox_Extract_File, 1, 0);
            this.tableLayoutPanel_Downloads_ControlBar.Controls.Add(this.button_Extract_file, 2, 0);
            this.tableLayoutPanel_Downloads_ControlBar.Controls.Add(this.panel1, 3, 0);
            this.tableLayoutPanel_Downloads_ControlBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tableLayoutPanel_Downloads_ControlBar.Location = new System.Drawing.Point(6, 102);
            this.tableLayoutPanel_Downloads_ControlBar.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.tableLayoutPanel_Downloads_ControlBar.Name = "tableLayoutPanel_Downloads_ControlBar";
            this.tableLayoutPanel_Downloads_ControlBar.RowCount = 1;
            this.tableLayoutPanel_Downloads_ControlBar.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel_Downloads_ControlBar.Size = new System.Drawing.Size(733, 34);
            this.tableLayoutPanel_Downloads_ControlBar.TabIndex = 1;
            // 
            // label_Extract_file
            // 
            this.label_Extract_file.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label_Extract_file.Location = new System.Drawing.Point(1, 6);
            this.label_Extract_file.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this.label_Extract_file.Name = "label_Extract_file";
            this.label_Extract_file.Size = new System.Drawing.Size(81, 21);
            this.label_Extract_file.TabIndex = 0;
            this.label_Extract_file.Text = "Media Image:";
            this.label_Extract_file.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBox_Extract_File
            // 
            this.textBox_Extract_File.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_Extract_File.Location = new System.Drawing.Point(86, 6);
            this.textBox_Extract_File.Margin = new System.Windows.Forms.Padding(3, 1, 1, 1);
            this.textBox_Extract_File.Name = "textBox_Extract_File";
            this.textBox_Extract_File.Size = new System.Drawing.Size(454, 21);
            this.textBox_Extract_File.TabIndex = 1;
            this.textBox_Extract_File.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_Extract_File_KeyPress);
            this.textBox_Extract_File.Leave += new System.EventHandler(this.textBox_Extract_File_Leave);
            // 
            // button_Extract_file
            // 
            this.button_Extract_file.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.button_Extract_file.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_Extract_file.Location = new System.Drawing.Point(542, 5);
            this.button_Extract_file.Margin = new System.Windows.Forms.Padding(1, 1, 5, 1);
            this.button_Extract_file.Name = "button_Extract_file";
            this.button_Extract_file.Size = new System.Drawing.Size(40, 23);
            this.button_Extract_file.TabIndex = 2;
            this.button_Extract_file.Text = "...";
            this.button_Extract_file.UseVisualStyleBackColor = true;
            this.button_Extract_file.Click += new System.EventHandler(this.button_Extract_file_Click);
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.button_Extract_MediaCard);
            this.panel1.Controls.Add(this.button_Extract_MediaErase);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(587, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(142, 34);
            this.panel1.TabIndex = 5;
            // 
            // button_Extract_MediaCard
            // 
            this.button_Extract_MediaCard.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.button_Extract_MediaCard.Location = new System.Drawing.Point(2, 1);
            this.button_Extract_MediaCard.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.button_Extract_MediaCard.Name = "button_Extract_MediaCard";
            this.button_Extract_MediaCard.Size = new System.Drawing.Size(84, 30);
            this.button_Extract_MediaCard.TabIndex = 3;
            this.button_Extract_MediaCard.Text = "Media Card";
            this.button_Extract_MediaCard.UseVisualStyleBackColor = true;
            this.button_Extract_MediaCard.Click += new System.EventHandler(this.button_Extract_MediaCard_Click);
            // 
            // button_Extract_MediaErase
            // 
            this.button_Extract_MediaErase.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.button_Extract_MediaErase.Location = new System.Drawing.Point(86, 1);
            this.button_Extract_MediaErase.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.button_Extract_MediaErase.Name = "button_Extract_MediaErase";
            this.button_Extract_MediaErase.Size = new System.Drawing.Size(51, 30);
            this.button_Extract_MediaErase.TabIndex = 4;
            this.button_Extract_MediaErase.Text = "Erase";
            this.button_Extract_MediaErase.UseVisualStyleBackColor = true;
            this.button_Extract_MediaErase.Click += new System.EventHandler(this.button_Extract_MediaErase_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.tableLayoutPanel3);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(9, 188);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(9, 3, 9, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(745, 311);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Extracted Output Options";
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 1;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel3.Controls.Add(this.tableLayoutPanel6, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.tableLayoutPanel4, 0, 0);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(3, 17);
            this.tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 2;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(739, 291);
            this.tableLayoutPanel3.TabIndex = 0;
            // 
            // tableLayoutPanel6
            // 
            this.tableLayoutPanel6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel6.BackColor = System.Drawing.Color.LightSkyBlue;
            this.tableLayoutPanel6.ColumnCount = 3;
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel6.Controls.Add(this.checkBox_ExtractCh2, 0, 0);
            this.tableLayoutPanel6.Controls.Add(this.checkBox_ExtractCh2_Header, 1, 0);
            this.tableLayoutPanel6.Controls.Add(this.checkBox_ExtractCh2_Hex, 2, 0);
            this.tableLayoutPanel6.Controls.Add(this.checkBox_ExtractCh2_ID, 1, 1);
            this.tableLayoutPanel6.Controls.Add(this.checkBox_ExtractCh2_TStamp, 1, 2);
            this.tableLayoutPanel6.Controls.Add(this.comboBox_ExtractCh2_TStamp, 2, 2);
            this.tableLayoutPanel6.Controls.Add(this.tableLayoutPanel7, 0, 4);
            this.tableLayoutPanel6.Controls.Add(this.checkBox_ExtractCh2_split, 1, 3);
            this.tableLayoutPanel6.Controls.Add(this.comboBox_ExtractCh2_split, 2, 3);
            this.tableLayoutPanel6.Location = new System.Drawing.Point(3, 149);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            this.tableLayoutPanel6.Padding = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.tableLayoutPanel6.RowCount = 5;
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25.00062F));
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25.00062F));
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25.00062F));
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 24.99813F));
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel6.Size = new System.Drawing.Size(733, 137);
            this.tableLayoutPanel6.TabIndex = 3;
            // 
            // checkBox_ExtractCh2
            // 
            this.checkBox_ExtractCh2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.checkBox_ExtractCh2.AutoSize = true;
            this.checkBox_ExtractCh2.Checked = true;
            this.checkBox_ExtractCh2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_ExtractCh2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.checkBox_ExtractCh2.Location = new System.Drawing.Point(6, 6);
            this.checkBox_ExtractCh2.Margin = new System.Windows.Forms.Padding(3, 3, 16, 3);
            this.checkBox_ExtractCh2.Name = "checkBox_ExtractCh2";
            this.checkBox_ExtractCh2.Size = new System.Drawing.Size(91, 19);
            this.checkBox_ExtractCh2.TabIndex = 30;
            this.checkBox_ExtractCh2.Text = "Channel 2";
            this.checkBox_ExtractCh2.UseVisualStyleBackColor = true;
            this.checkBox_ExtractCh2.CheckedChanged += new System.EventHandler(this.checkBox_ExtractCh2_CheckedChanged);
            // 
            // checkBox_ExtractCh2_Header
            // 
            this.checkBox_ExtractCh2_Header.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.checkBox_ExtractCh2_Header.AutoSize = true;
            this.checkBox_ExtractCh2_Header.Enabled = false;
            this.checkBox_ExtractCh2_Header.Location = new System.Drawing.Point(116, 6);
            this.checkBox_ExtractCh2_Header.Name = "checkBox_ExtractCh2_Header";
            this.checkBox_ExtractCh2_Header.Size = new System.Drawing.Size(259, 19);
            this.checkBox_ExtractCh2_Header.TabIndex = 31;
            this.checkBox_ExtractCh2_Header.Text = "Expand session header into output stream";
            this.checkBox_ExtractCh2_Header.UseVisualStyleBackColor = true;
            this.checkBox_ExtractCh2_Header.CheckedChanged += new System.EventHandler(this.checkBox_ExtractCh2_Header_CheckedChanged);
            // 
            // checkBox_ExtractCh2_Hex
            // 
            this.checkBox_ExtractCh2_Hex.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.checkBox_ExtractCh2_Hex.AutoSize = true;
            this.checkBox_ExtractCh2_Hex.Enabled = false;
            this.checkBox_ExtractCh2_Hex.Location = new System.Drawing.Point(381, 6);
            this.checkBox_ExtractCh2_Hex.Name = "checkBox_ExtractCh2_Hex";
            this.checkBox_ExtractCh2_Hex.Size = new System.Drawing.Size(197, 19);
            this.checkBox_ExtractCh2_Hex.TabIndex = 32;
            this.checkBox_ExtractCh2_Hex.Text = "Output as a hexadecimal dump";
            this.checkBox_ExtractCh2_Hex.UseVisualStyleBackColor = true;
            this.checkBox_ExtractCh2_Hex.CheckedChanged += new System.EventHandler(this.checkBox_ExtractCh2_Hex_CheckedChanged);
            // 
            // checkBox_ExtractCh2_ID
            // 
            this.checkBox_ExtractCh2_ID.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.checkBox_ExtractCh2_ID.AutoSize = true;
            this.checkBox_ExtractCh2_ID.Enabled = false;
            this.checkBox_ExtractCh2_ID.Location = new System.Drawing.Point(116, 31);
            this.checkBox_ExtractCh2_ID.Name = "checkBox_ExtractCh2_ID";
            this.checkBox_ExtractCh2_ID.Size = new System.Drawing.Size(234, 19);
            this.checkBox_ExtractCh2_ID.TabIndex = 33;
            this.checkBox_ExtractCh2_ID.Text = "Expand Channel ID into output stream";
            this.checkBox_ExtractCh2_ID.UseVisualStyleBackColor = true;
            this.checkBox_ExtractCh2_ID.CheckedChanged += new System.EventHandler(this.checkBox_ExtractCh2_ID_CheckedChanged);
            // 
            // checkBox_ExtractCh2_TStamp
            // 
            this.checkBox_ExtractCh2_TStamp.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.checkBox_ExtractCh2_TStamp.AutoSize = true;
            this.checkBox_ExtractCh2_TStamp.Enabled = false;
            this.checkBox_ExtractCh2_TStamp.Location = new System.Drawing.Point(116, 56);
            this.checkBox_ExtractCh2_TStamp.Name = "checkBox_ExtractCh2_TStamp";
            this.checkBox_ExtractCh2_TStamp.Size = new System.Drawing.Size(231, 19);
            this.checkBox_ExtractCh2_TStamp.TabIndex = 34;
            this.checkBox_ExtractCh2_TStamp.Text = "Expand timestamp into output stream";
            this.checkBox_ExtractCh2_TStamp.UseVisualStyleBackColor = true;
            this.checkBox_ExtractCh2_TStamp.CheckedChanged += new System.EventHandler(this.checkBox_ExtractCh2_TStamp_CheckedChanged);
            // 
            // comboBox_ExtractCh2_TStamp
            // 
            this.comboBox_ExtractCh2_TStamp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBox_ExtractCh2_TStamp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_ExtractCh2_TStamp.Enabled = false;
            this.comboBox_ExtractCh2_TStamp.Font = new System.Drawing.Font("Courier New", 8F);
            this.comboBox_ExtractCh2_TStamp.FormattingEnabled = true;
            this.comboBox_ExtractCh2_TStamp.Items.AddRange(new object[] {
            "Date & Time: dd-MMM-yyyy HH:mm:ss.fff",
            "Date & Time: dd-MMM-yyyy,HH:mm:ss.fff",
            "Date & Time: dd/MM/yyyy HH:mm:ss.fff",
            "Date & Time: dd/MM/yyyy,HH:mm:ss.fff",
            "Date & Time: ISO8601",
            "Date & Time: Raw 6 byte binary"});
            this.comboBox_ExtractCh2_TStamp.Location = new System.Drawing.Point(381, 54);
            this.comboBox_ExtractCh2_TStamp.Margin = new System.Windows.Forms.Padding(3, 0, 7, 0);
            this.comboBox_ExtractCh2_TStamp.Name = "comboBox_ExtractCh2_TStamp";
            this.comboBox_ExtractCh2_TStamp.Size = new System.Drawing.Size(342, 22);
            this.comboBox_ExtractCh2_TStamp.TabIndex = 35;
            this.comboBox_ExtractCh2_TStamp.SelectedIndexChanged += new System.EventHandler(this.comboBox_ExtractCh2_TStamp_SelectedIndexChanged);
            // 
            // tableLayoutPanel7
            // 
            this.tableLayoutPanel7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel7.ColumnCount = 3;
            this.tableLayoutPanel6.SetColumnSpan(this.tableLayoutPanel7, 3);
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel7.Controls.Add(this.label_ExtractCh2_File, 0, 0);
            this.tableLayoutPanel7.Controls.Add(this.textBox_ExtractCh2_File, 1, 0);
            this.tableLayoutPanel7.Controls.Add(this.button_ExtractCh2_File, 2, 0);
            this.tableLayoutPanel7.Location = new System.Drawing.Point(6, 105);
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            this.tableLayoutPanel7.RowCount = 1;
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel7.Size = new System.Drawing.Size(721, 28);
            this.tableLayoutPanel7.TabIndex = 3;
            // 
            // label_ExtractCh2_File
            // 
            this.label_ExtractCh2_File.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label_ExtractCh2_File.AutoSize = true;
            this.label_ExtractCh2_File.Location = new System.Drawing.Point(3, 6);
            this.label_ExtractCh2_File.Name = "label_ExtractCh2_File";
            this.label_ExtractCh2_File.Size = new System.Drawing.Size(62, 15);
            this.label_ExtractCh2_File.TabIndex = 0;
            this.label_ExtractCh2_File.Text = "Output file";
            // 
            // textBox_ExtractCh2_File
            // 
            this.textBox_ExtractCh2_File.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_ExtractCh2_File.Location = new System.Drawing.Point(71, 3);
            this.textBox_ExtractCh2_File.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.textBox_ExtractCh2_File.Name = "textBox_ExtractCh2_File";
            this.textBox_ExtractCh2_File.Size = new System.Drawing.Size(599, 21);
            this.textBox_ExtractCh2_File.TabIndex = 38;
            this.textBox_ExtractCh2_File.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_ExtractCh2_File_KeyPress);
            this.textBox_ExtractCh2_File.Leave += new System.EventHandler(this.textBox_ExtractCh2_File_Leave);
            // 
            // button_ExtractCh2_File
            // 
            this.button_ExtractCh2_File.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.button_ExtractCh2_File.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_ExtractCh2_File.Location = new System.Drawing.Point(676, 1);
            this.button_ExtractCh2_File.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.button_ExtractCh2_File.Name = "button_ExtractCh2_File";
            this.button_ExtractCh2_File.Size = new System.Drawing.Size(42, 25);
            this.button_ExtractCh2_File.TabIndex = 39;
            this.button_ExtractCh2_File.Text = "...";
            this.button_ExtractCh2_File.UseVisualStyleBackColor = true;
            this.button_ExtractCh2_File.Click += new System.EventHandler(this.button_ExtractCh2_File_Click);
            // 
            // checkBox_ExtractCh2_split
            // 
            this.checkBox_ExtractCh2_split.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.checkBox_ExtractCh2_split.AutoSize = true;
            this.checkBox_ExtractCh2_split.Enabled = false;
            this.checkBox_ExtractCh2_split.Location = new System.Drawing.Point(116, 81);
            this.checkBox_ExtractCh2_split.Name = "checkBox_ExtractCh2_split";
            this.checkBox_ExtractCh2_split.Size = new System.Drawing.Size(233, 18);
            this.checkBox_ExtractCh2_split.TabIndex = 36;
            this.checkBox_ExtractCh2_split.Text = "Create a new file for each log session";
            this.checkBox_ExtractCh2_split.UseVisualStyleBackColor = true;
            this.checkBox_ExtractCh2_split.CheckedChanged += new System.EventHandler(this.checkBox_ExtractCh2_split_CheckedChanged);
            // 
            // comboBox_ExtractCh2_split
            // 
            this.comboBox_ExtractCh2_split.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBox_ExtractCh2_split.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_ExtractCh2_split.Enabled = false;
            this.comboBox_ExtractCh2_split.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.comboBox_ExtractCh2_split.FormattingEnabled = true;
            this.comboBox_ExtractCh2_split.Items.AddRange(new object[] {
            "Insert session number before file extension for each new file",
            "Insert session date and time before file extension for each new file"});
            this.comboBox_ExtractCh2_split.Location = new System.Drawing.Point(381, 79);
            this.comboBox_ExtractCh2_split.Margin = new System.Windows.Forms.Padding(3, 0, 7, 0);
            this.comboBox_ExtractCh2_split.Name = "comboBox_ExtractCh2_split";
            this.comboBox_ExtractCh2_split.Size = new System.Drawing.Size(342, 21);
            this.comboBox_ExtractCh2_split.TabIndex = 37;
            this.comboBox_ExtractCh2_split.SelectedIndexChanged += new System.EventHandler(this.comboBox_extractCh2_split_SelectedIndexChanged);
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel4.BackColor = System.Drawing.Color.LightSkyBlue;
            this.tableLayoutPanel4.ColumnCount = 3;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.Controls.Add(this.comboBox_ExtractCh1_split, 2, 3);
            this.tableLayoutPanel4.Controls.Add(this.checkBox_ExtractCh1, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.checkBox_ExtractCh1_Header, 1, 0);
            this.tableLayoutPanel4.Controls.Add(this.checkBox_ExtractCh1_Hex, 2, 0);
            this.tableLayoutPanel4.Controls.Add(this.checkBox_ExtractCh1_ID, 1, 1);
            this.tableLayoutPanel4.Controls.Add(this.checkBox_ExtractCh1_TStamp, 1, 2);
            this.tableLayoutPanel4.Controls.Add(this.comboBox_ExtractCh1_TStamp, 2, 2);
            this.tableLayoutPanel4.Controls.Add(this.tableLayoutPanel5, 0, 4);
            this.tableLayoutPanel4.Controls.Add(this.checkBox_ExtractCh1_split, 1, 3);
            this.tableLayoutPanel4.Location = new System.Drawing.Point(3, 4);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.Padding = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.tableLayoutPanel4.RowCount = 5;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25.00062F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25.00062F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25.00062F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 24.99813F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(733, 136);
            this.tableLayoutPanel4.TabIndex = 2;
            // 
            // comboBox_ExtractCh1_split
            // 
            this.comboBox_ExtractCh1_split.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBox_ExtractCh1_split.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_ExtractCh1_split.Enabled = false;
            this.comboBox_ExtractCh1_split.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.comboBox_ExtractCh1_split.FormattingEnabled = true;
            this.comboBox_ExtractCh1_split.Items.AddRange(new object[] {
            "Insert session number before file extension for each new file",
            "Insert session date and time before file extension for each new file"});
            this.comboBox_ExtractCh1_split.Location = new System.Drawing.Point(381, 76);
            this.comboBox_ExtractCh1_split.Margin = new System.Windows.Forms.Padding(3, 0, 7, 0);
            this.comboBox_ExtractCh1_split.Name = "comboBox_ExtractCh1_split";
            this.comboBox_ExtractCh1_split.Size = new System.Drawing.Size(342, 21);
            this.comboBox_ExtractCh1_split.TabIndex = 17;
            this.comboBox_ExtractCh1_split.SelectedIndexChanged += new System.EventHandler(this.comboBox_extractCh1_split_SelectedIndexChanged);
            // 
            // checkBox_ExtractCh1
            // 
            this.checkBox_ExtractCh1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.checkBox_ExtractCh1.AutoSize = true;
            this.checkBox_ExtractCh1.Checked = true;
            this.checkBox_ExtractCh1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_ExtractCh1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.checkBox_ExtractCh1.Location = new System.Drawing.Point(6, 6);
            this.checkBox_ExtractCh1.Margin = new System.Windows.Forms.Padding(3, 3, 16, 3);
            this.checkBox_ExtractCh1.Name = "checkBox_ExtractCh1";
            this.checkBox_ExtractCh1.Size = new System.Drawing.Size(91, 18);
            this.checkBox_ExtractCh1.TabIndex = 10;
            this.checkBox_ExtractCh1.Text = "Channel 1";
            this.checkBox_ExtractCh1.UseVisualStyleBackColor = true;
            this.checkBox_ExtractCh1.CheckedChanged += new System.EventHandler(this.checkBox_ExtractCh1_CheckedChanged);
            // 
            // checkBox_ExtractCh1_Header
            // 
            this.checkBox_ExtractCh1_Header.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.checkBox_ExtractCh1_Header.AutoSize = true;
            this.checkBox_ExtractCh1_Header.Location = new System.Drawing.Point(116, 6);
            this.checkBox_ExtractCh1_Header.Name = "checkBox_ExtractCh1_Header";
            this.checkBox_ExtractCh1_Header.Size = new System.Drawing.Size(259, 18);
            this.checkBox_ExtractCh1_Header.TabIndex = 11;
            this.checkBox_ExtractCh1_Header.Text = "Expand session header into output stream";
            this.checkBox_ExtractCh1_Header.UseVisualStyleBackColor = true;
            this.checkBox_ExtractCh1_Header.CheckedChanged += new System.EventHandler(this.checkBox_ExtractCh1_Header_CheckedChanged);
            // 
            // checkBox_ExtractCh1_Hex
            // 
            this.checkBox_ExtractCh1_Hex.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.checkBox_ExtractCh1_Hex.AutoSize = true;
            this.checkBox_ExtractCh1_Hex.Location = new System.Drawing.Point(381, 6);
            this.checkBox_ExtractCh1_Hex.Name = "checkBox_ExtractCh1_Hex";
            this.checkBox_ExtractCh1_Hex.Size = new System.Drawing.Size(197, 18);
            this.checkBox_ExtractCh1_Hex.TabIndex = 12;
            this.checkBox_ExtractCh1_Hex.Text = "Output as a hexadecimal dump";
            this.checkBox_ExtractCh1_Hex.UseVisualStyleBackColor = true;
            this.checkBox_ExtractCh1_Hex.CheckedChanged += new System.EventHandler(this.checkBox_ExtractCh1_Hex_CheckedChanged);
            // 
            // checkBox_ExtractCh1_ID
            // 
            this.checkBox_ExtractCh1_ID.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.checkBox_ExtractCh1_ID.AutoSize = true;
            this.checkBox_ExtractCh1_ID.Location = new System.Drawing.Point(116, 30);
            this.checkBox_ExtractCh1_ID.Name = "checkBox_ExtractCh1_ID";
            this.checkBox_ExtractCh1_ID.Size = new System.Drawing.Size(234, 18);
            this.checkBox_ExtractCh1_ID.TabIndex = 13;
            this.checkBox_ExtractCh1_ID.Text = "Expand Channel ID into output stream";
            this.checkBox_ExtractCh1_ID.UseVisualStyleBackColor = true;
            this.checkBox_ExtractCh1_ID.CheckedChanged += new System.EventHandler(this.checkBox_ExtractCh1_ID_CheckedChanged);
            // 
            // checkBox_ExtractCh1_TStamp
            // 
            this.checkBox_ExtractCh1_TStamp.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.checkBox_ExtractCh1_TStamp.AutoSize = true;
            this.checkBox_ExtractCh1_TStamp.Location = new System.Drawing.Point(116, 54);
            this.checkBox_ExtractCh1_TStamp.Name = "checkBox_ExtractCh1_TStamp";
            this.checkBox_ExtractCh1_TStamp.Size = new System.Drawing.Size(231, 18);
            this.checkBox_ExtractCh1_TStamp.TabIndex = 14;
            this.checkBox_ExtractCh1_TStamp.Text = "Expand timestamp into output stream";
            this.checkBox_ExtractCh1_TStamp.UseVisualStyleBackColor = true;
            this.checkBox_ExtractCh1_TStamp.CheckedChanged += new System.EventHandler(this.checkBox_ExtractCh1_TStamp_CheckedChanged);
            // 
            // comboBox_ExtractCh1_TStamp
            // 
            this.comboBox_ExtractCh1_TStamp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBox_ExtractCh1_TStamp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_ExtractCh1_TStamp.Enabled = false;
            this.comboBox_ExtractCh1_TStamp.Font = new System.Drawing.Font("Courier New", 8F);
            this.comboBox_ExtractCh1_TStamp.FormattingEnabled = true;
            this.comboBox_ExtractCh1_TStamp.ItemHeight = 14;
            this.comboBox_ExtractCh1_TStamp.Items.AddRange(new object[] {
            "Date & Time: dd-MMM-yyyy HH:mm:ss.fff",
            "Date & Time: dd-MMM-yyyy,HH:mm:ss.fff",
            "Date & Time: dd/MM/yyyy HH:mm:ss.fff",
            "Date & Time: dd/MM/yyyy,HH:mm:ss.fff",
            "Date & Time: ISO8601",
            "Date & Time: Raw 6 byte binary"});
            this.comboBox_ExtractCh1_TStamp.Location = new System.Drawing.Point(381, 52);
            this.comboBox_ExtractCh1_TStamp.Margin = new System.Windows.Forms.Padding(3, 0, 7, 0);
            this.comboBox_ExtractCh1_TStamp.Name = "comboBox_ExtractCh1_TStamp";
            this.comboBox_ExtractCh1_TStamp.Size = new System.Drawing.Size(342, 22);
            this.comboBox_ExtractCh1_TStamp.TabIndex = 15;
            this.comboBox_ExtractCh1_TStamp.SelectedIndexChanged += new System.EventHandler(this.comboBox_ExtractCh1_TStamp_SelectedIndexChanged);
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel5.ColumnCount = 3;
            this.tableLayoutPanel4.SetColumnSpan(this.tableLayoutPanel5, 3);
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel5.Controls.Add(this.label_ExtractCh1_File, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.textBox_ExtractCh1_File, 1, 0);
            this.tableLayoutPanel5.Controls.Add(this.button_ExtractCh1_File, 2, 0);
            this.tableLayoutPanel5.Location = new System.Drawing.Point(6, 103);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.RowCount = 1;
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel5.Size = new System.Drawing.Size(721, 28);
            this.tableLayoutPanel5.TabIndex = 3;
            // 
            // label_ExtractCh1_File
            // 
            this.label_ExtractCh1_File.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label_ExtractCh1_File.AutoSize = true;
            this.label_ExtractCh1_File.Location = new System.Drawing.Point(3, 6);
            this.label_ExtractCh1_File.Name = "label_ExtractCh1_File";
            this.label_ExtractCh1_File.Size = new System.Drawing.Size(62, 15);
            this.label_ExtractCh1_File.TabIndex = 0;
            this.label_ExtractCh1_File.Text = "Output file";
            // 
            // textBox_ExtractCh1_File
            // 
            this.textBox_ExtractCh1_File.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_ExtractCh1_File.Location = new System.Drawing.Point(71, 3);
            this.textBox_ExtractCh1_File.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.textBox_ExtractCh1_File.Name = "textBox_ExtractCh1_File";
            this.textBox_ExtractCh1_File.Size = new System.Drawing.Size(599, 21);
            this.textBox_ExtractCh1_File.TabIndex = 18;
            this.textBox_ExtractCh1_File.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_ExtractCh1_File_KeyPress);
            this.textBox_ExtractCh1_File.Leave += new System.EventHandler(this.textBox_ExtractCh1_File_Leave);
            // 
            // button_ExtractCh1_File
            // 
            this.button_ExtractCh1_File.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.button_ExtractCh1_File.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_ExtractCh1_File.Location = new System.Drawing.Point(676, 1);
            this.button_ExtractCh1_File.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.button_ExtractCh1_File.Name = "button_ExtractCh1_File";
            this.button_ExtractCh1_File.Size = new System.Drawing.Size(42, 25);
            this.button_ExtractCh1_File.TabIndex = 19;
            this.button_ExtractCh1_File.Text = "...";
            this.button_ExtractCh1_File.UseVisualStyleBackColor = true;
            this.button_ExtractCh1_File.Click += new System.EventHandler(this.button_ExtractCh1_File_Click);
            // 
            // checkBox_ExtractCh1_split
            // 
            this.checkBox_ExtractCh1_split.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.checkBox_ExtractCh1_split.AutoSize = true;
            this.checkBox_ExtractCh1_split.Enabled = false;
            this.checkBox_ExtractCh1_split.Location = new System.Drawing.Point(116, 78);
            this.checkBox_ExtractCh1_split.Name = "checkBox_ExtractCh1_split";
            this.checkBox_ExtractCh1_split.Size = new System.Drawing.Size(233, 18);
            this.checkBox_ExtractCh1_split.TabIndex = 16;
            this.checkBox_ExtractCh1_split.Text = "Create a new file for each log session";
            this.checkBox_ExtractCh1_split.UseVisualStyleBackColor = true;
            this.checkBox_ExtractCh1_split.CheckedChanged += new System.EventHandler(this.checkBox_ExtractCh1_split_CheckedChanged);
            // 
            // tableLayoutPanel_Extract_Status
            // 
            this.tableLayoutPanel_Extract_Status.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel_Extract_Status.BackColor = System.Drawing.Color.LightSkyBlue;
            this.tableLayoutPanel_Extract_Status.ColumnCount = 2;
            this.tableLayoutPanel_Extract_Status.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel_Extract_Status.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_Extract_Status.Controls.Add(this.label_Extract_Status, 0, 0);
            this.tableLayoutPanel_Extract_Status.Controls.Add(this.label_Extract_StatusText, 1, 0);
            this.tableLayoutPanel_Extract_Status.Location = new System.Drawing.Point(15, 502);
            this.tableLayoutPanel_Extract_Status.Margin = new System.Windows.Forms.Padding(15, 3, 15, 1);
            this.tableLayoutPanel_Extract_Status.Name = "tableLayoutPanel_Extract_Status";
            this.tableLayoutPanel_Extract_Status.RowCount = 1;
            this.tableLayoutPanel_Extract_Status.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel_Extract_Status.Size = new System.Drawing.Size(733, 27);
            this.tableLayoutPanel_Extract_Status.TabIndex = 4;
            // 
            // label_Extract_Status
            // 
            this.label_Extract_Status.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label_Extract_Status.AutoSize = true;
            this.label_Extract_Status.Location = new System.Drawing.Point(3, 6);
            this.label_Extract_Status.Name = "label_Extract_Status";
            this.label_Extract_Status.Size = new System.Drawing.Size(45, 15);
            this.label_Extract_Status.TabIndex = 0;
            this.label_Extract_Status.Text = "Status:";
            this.label_Extract_Status.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label_Extract_StatusText
            // 
            this.label_Extract_StatusText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label_Extract_StatusText.AutoSize = true;
            this.label_Extract_StatusText.Location = new System.Drawing.Point(54, 6);
            this.label_Extract_StatusText.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.label_Extract_StatusText.Name = "label_Extract_StatusText";
            this.label_Extract_StatusText.Size = new System.Drawing.Size(676, 15);
            this.label_Extract_StatusText.TabIndex = 1;
            this.label_Extract_StatusText.Text = "-";
            this.label_Extract_StatusText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // GarviTec
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(763, 571);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "GarviTec";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = " AntiTermPro Channel Data Extraction";
            this.Activated += new System.EventHandler(this.GarviTec_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.GarviTec_FormClosing);
            this.Load += new System.EventHandler(this.GarviTec_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel_Extract_StartStop.ResumeLayout(false);
            this.tableLayoutPanel_Extract_StartStop.PerformLayout();
            this.groupBox_Extract.ResumeLayout(false);
            this.tabControl_Extract_InfoTabs.ResumeLayout(false);
            this.tabPage_Extract_InfoPage1.ResumeLayout(false);
            this.tableLayoutPanel9.ResumeLayout(false);
            this.tableLayoutPanel9.PerformLayout();
            this.tabPage_Extract_InfoPage2.ResumeLayout(false);
            this.tableLayoutPanel10.ResumeLayout(false);
            this.tableLayoutPanel10.PerformLayout();
            this.tableLayoutPanel_Downloads_ControlBar.ResumeLayout(false);
            this.tableLayoutPanel_Downloads_ControlBar.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel6.ResumeLayout(false);
            this.tableLayoutPanel6.PerformLayout();
            this.tableLayoutPanel7.ResumeLayout(false);
            this.tableLayoutPanel7.PerformLayout();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            this.tableLayoutPanel_Extract_Status.ResumeLayout(false);
            this.tableLayoutPanel_Extract_Status.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        public Main.RoundedButton button_Extract_Start;
        public Main.RoundedButton button_Extract_Stop;
        public System.Windows.Forms.Label label_Extract_UnitInfo_NSessions;
        public System.Windows.Forms.Label label_Extract_UnitInfo_MediaInfo;
        public System.Windows.Forms.Label label_Extract_UnitInfo_CloseTS;
        public System.Windows.Forms.Label label_Extract_UnitInfo_RecordedCh2;
        public System.Windows.Forms.Label label_Extract_UnitInfo_OpenTS;
        public System.Windows.Forms.Label label_Extract_UnitInfo_RecordedCh1;
        public System.Windows.Forms.Label label_Extract_Banner;
        public System.Windows.Forms.TabControl tabControl_Extract_InfoTabs;
        public System.Windows.Forms.CheckBox checkBox_ExtractCh2_split;
        public System.Windows.Forms.ComboBox comboBox_ExtractCh2_split;
        public System.Windows.Forms.ComboBox comboBox_ExtractCh1_split;
        public System.Windows.Forms.CheckBox checkBox_ExtractCh1_split;
        public Main.RoundedButton button_Extract_MediaErase;


        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_Extract_StartStop;
        private System.Windows.Forms.ProgressBar progressBar_Extract;
        private System.Windows.Forms.GroupBox groupBox_Extract;
        private System.Windows.Forms.TabPage tabPage_Extract_InfoPage1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel9;
        private System.Windows.Forms.Label label_Extract_InfoText1;
        private System.Windows.Forms.Label label_Extract_InfoText2;
        private System.Windows.Forms.Label label_Extract_InfoText3;
        private System.Windows.Forms.TabPage tabPage_Extract_InfoPage2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel10;
        private System.Windows.Forms.Label label_Extract_UnitInfo_1;
        private System.Windows.Forms.Label label_Extract_UnitInfo_2;
        private System.Windows.Forms.Label label_Extract_UnitInfo_3;
        private System.Windows.Forms.Label label_Extract_UnitInfo_4;
        private System.Windows.Forms.Label label_Extract_UnitInfo_5;
        private System.Windows.Forms.Label label_Extract_UnitInfo_6;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_Downloads_ControlBar;
        private System.Windows.Forms.Label label_Extract_file;
        private System.Windows.Forms.TextBox textBox_Extract_File;
        private System.Windows.Forms.Button button_Extract_file;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
        private System.Windows.Forms.ComboBox comboBox_ExtractCh2_TStamp;
        private System.Windows.Forms.CheckBox checkBox_ExtractCh2;
        private System.Windows.Forms.CheckBox checkBox_ExtractCh2_Header;
        private System.Windows.Forms.CheckBox checkBox_ExtractCh2_Hex;
        private System.Windows.Forms.CheckBox checkBox_ExtractCh2_ID;
        private System.Windows.Forms.CheckBox checkBox_ExtractCh2_TStamp;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel7;
        private System.Windows.Forms.Label label_ExtractCh2_File;
        private System.Windows.Forms.TextBox textBox_ExtractCh2_File;
        private System.Windows.Forms.Button button_ExtractCh2_File;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.ComboBox comboBox_ExtractCh1_TStamp;
        private System.Windows.Forms.CheckBox checkBox_ExtractCh1;
        private System.Windows.Forms.CheckBox checkBox_ExtractCh1_Header;
        private System.Windows.Forms.CheckBox checkBox_ExtractCh1_Hex;
        private System.Windows.Forms.CheckBox checkBox_ExtractCh1_ID;
        private System.Windows.Forms.CheckBox checkBox_ExtractCh1_TStamp;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private System.Windows.Forms.Label label_ExtractCh1_File;
        private System.Windows.Forms.TextBox textBox_ExtractCh1_File;
        private System.Windows.Forms.Button button_ExtractCh1_File;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_Extract_Status;
        private System.Windows.Forms.Label label_Extract_Status;
        private System.Windows.Forms.Label label_Extract_StatusText;
        private Main.RoundedButton button_Extract_MediaCard;
        private System.Windows.Forms.Panel panel1;
    }
}
