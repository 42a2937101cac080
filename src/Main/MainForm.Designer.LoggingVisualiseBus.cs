/*
 * Builds and lays out the upgrade, logging, GNSS view and multi-unit bus tabs, and hooks their
 * controls to event handlers.
 */
namespace Main {
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.IO.Ports;
	using System.Net.Http;
	using System.Resources;
	using System.Security.Cryptography;
	using System.Security.Cryptography.X509Certificates;
	using System.Text;
	using System.Windows.Forms;
	using static System.Math;

	public partial class MainForm : Form {

		/// <summary>
		/// Takes the button image list and the logging info text from the form's resources.
		/// </summary>
		private void InitializeComponentPart5() {

			var resources = new ComponentResourceManager(typeof(MainForm));
			button_Upgrades_OpenUserGuide.ImageList = ImlButtons;
			button_Upgrades_OpenUserGuide.Location = new Point(254, 0);
			button_Upgrades_OpenUserGuide.Margin = new Padding(0);
			button_Upgrades_OpenUserGuide.Name = "button_Upgrades_OpenUserGuide";
			button_Upgrades_OpenUserGuide.Padding = new Padding(5, 1, 5, 0);
			button_Upgrades_OpenUserGuide.Size = new Size(139, 30);
			button_Upgrades_OpenUserGuide.TabIndex = 7;
			button_Upgrades_OpenUserGuide.Text = "  User guide(s)";
			button_Upgrades_OpenUserGuide.UseVisualStyleBackColor = true;
			button_Upgrades_OpenUserGuide.Visible = false;
			button_Upgrades_OpenUserGuide.Click += button_Upgrades_OpenUserGuide_Click;
			button_Upgrades_OpenUserGuide.Paint += Button_Paint;
			//
			//ImlButtons
			//
			ImlButtons.ImageStream = (ImageListStreamer)(resources.GetObject("ImlButtons.ImageStream"));
			ImlButtons.TransparentColor = Color.Transparent;
			ImlButtons.Images.SetKeyName(0, "exclamation-mark-warning-sign-hazard-symbol-pictogram-attention-yellow-triangle-cone-png-clip-art.png");
			//
			//button_Upgrades_Check
			//
			button_Upgrades_Check.AutoSize = true;
			button_Upgrades_Check.Enabled = false;
			button_Upgrades_Check.Location = new Point(0, 0);
			button_Upgrades_Check.Margin = new Padding(0);
			button_Upgrades_Check.Name = "button_Upgrades_Check";
			button_Upgrades_Check.Padding = new Padding(0,1,0,0);
			button_Upgrades_Check.Size = new Size(254, 30);
			button_Upgrades_Check.TabIndex = 6;
			button_Upgrades_Check.Text = "Check Connected Unit for Upgrade";
			button_Upgrades_Check.UseVisualStyleBackColor = true;
			button_Upgrades_Check.Click += button_Upgrades_Check_Click;
			button_Upgrades_Check.Paint += Button_Paint;
			//
			//button_Upgrades_Now
			//
			button_Upgrades_Now.AutoSize = true;
			button_Upgrades_Now.Enabled = false;
			button_Upgrades_Now.Location = new Point(394, 0);
			button_Upgrades_Now.Margin = new Padding(0);
			button_Upgrades_Now.Name = "button_Upgrades_Now";
			button_Upgrades_Now.Padding = new Padding(0,1,0,0);
			button_Upgrades_Now.Size = new Size(254, 30);
			button_Upgrades_Now.TabIndex = 8;
			button_Upgrades_Now.Text = "Modify Connected Unit Firmware Now";
			button_Upgrades_Now.UseVisualStyleBackColor = true;
			button_Upgrades_Now.Click += button_Upgrades_Now_Click;
			button_Upgrades_Now.Paint += Button_Paint;
			//
			//label_Upgrades_UnitInfo
			//
			label_Upgrades_UnitInfo.Anchor = ((AnchorStyles.Left | AnchorStyles.Right));
			label_Upgrades_UnitInfo.BackColor = Color.FromArgb(255, 255, 128);
			label_Upgrades_UnitInfo.BorderStyle = BorderStyle.FixedSingle;
			label_Upgrades_UnitInfo.Font = new Font("Arial",13F);
			label_Upgrades_UnitInfo.Location = new Point(8, 22);
			label_Upgrades_UnitInfo.Margin = new Padding(0);
			label_Upgrades_UnitInfo.Name = "label_Upgrades_UnitInfo";
			label_Upgrades_UnitInfo.Size = new Size(643, 25);
			label_Upgrades_UnitInfo.TabIndex = 0;
			label_Upgrades_UnitInfo.Text = "No unit detected";
			label_Upgrades_UnitInfo.TextAlign = ContentAlignment.MiddleCenter;
			//
			//mainTab_Logging
			//
			mainTab_Logging.Controls.Add(this.tableLayoutPanel23);
			mainTab_Logging.Location = new Point(4, 5);
			mainTab_Logging.Margin = new Padding(0);
			mainTab_Logging.Name = "mainTab_Logging";
			mainTab_Logging.Padding = new Padding(3, 0, 0, 0);
			mainTab_Logging.Size = new Size(691, 526);
			mainTab_Logging.TabIndex = 4;
			mainTab_Logging.Text = "Logging";
			mainTab_Logging.UseVisualStyleBackColor = true;
			//
			//tableLayoutPanel23
			//
			this.tableLayoutPanel23.BackColor = Color.Transparent;
			this.tableLayoutPanel23.ColumnCount = 1;
			this.tableLayoutPanel23.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.tableLayoutPanel23.Controls.Add(this.tabControl5, 0, 0);
			this.tableLayoutPanel23.Dock = DockStyle.Fill;
			this.tableLayoutPanel23.Location = new Point(3, 0);
			this.tableLayoutPanel23.Name = "tableLayoutPanel23";
			this.tableLayoutPanel23.RowCount = 2;
			this.tableLayoutPanel23.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.tableLayoutPanel23.RowStyles.Add(new RowStyle());
			this.tableLayoutPanel23.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
			this.tableLayoutPanel23.Size = new Size(688, 526);
			this.tableLayoutPanel23.TabIndex = 2;
			//
			//tabControl5
			//
			this.tabControl5.Controls.Add(this.tabPage5);
			this.tabControl5.Dock = DockStyle.Fill;
			this.tabControl5.Location = new Point(0, 0);
			this.tabControl5.Margin = new Padding(0);
			this.tabControl5.Name = "tabControl5";
			this.tabControl5.Padding = new Point(0, 0);
			this.tabControl5.SelectedIndex = 0;
			this.tabControl5.Size = new Size(688, 526);
			this.tabControl5.TabIndex = 21;
			//
			//tabPage5
			//
			this.tabPage5.Controls.Add(this.tableLayoutPanel1);
			this.tabPage5.Location = new Point(4, 24);
			this.tabPage5.Margin = new Padding(0);
			this.tabPage5.Name = "tabPage5";
			this.tabPage5.Padding = new Padding(0, 2, 2, 1);
			this.tabPage5.Size = new Size(680, 498);
			this.tabPage5.TabIndex = 0;
			this.tabPage5.Text = "AntiTermPro terminal logging";
			this.tabPage5.UseVisualStyleBackColor = true;
			//
			//tableLayoutPanel1
			//
			this.tableLayoutPanel1.AutoScroll = true;
			this.tableLayoutPanel1.BackColor = Color.LightSkyBlue;
			this.tableLayoutPanel1.ColumnCount = 1;
			this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.tableLayoutPanel1.Controls.Add(button_Logging_Terminal, 0, 3);
			this.tableLayoutPanel1.Controls.Add(this.groupBox3, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.groupBox2, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel6, 0, 2);
			this.tableLayoutPanel1.Dock = DockStyle.Fill;
			this.tableLayoutPanel1.Location = new Point(0, 2);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 5;
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 4F));
			this.tableLayoutPanel1.Size = new Size(678, 495);
			this.tableLayoutPanel1.TabIndex = 0;
			//
			//button_Logging_Terminal
			//
			button_Logging_Terminal.Anchor = ((AnchorStyles.Left | AnchorStyles.Right));
			button_Logging_Terminal.Location = new Point(3, 461);
			button_Logging_Terminal.Margin = new Padding(3, 0, 4, 0);
			button_Logging_Terminal.Name = "button_Logging_Terminal";
			button_Logging_Terminal.Padding = new Padding(0,1,0,0);
			button_Logging_Terminal.Size = new Size(671, 30);
			button_Logging_Terminal.TabIndex = 20;
			button_Logging_Terminal.Text = "Show Terminal";
			button_Logging_Terminal.UseVisualStyleBackColor = true;
			button_Logging_Terminal.Click += button_Logging_Terminal_Click;
			button_Logging_Terminal.Paint += Button_Paint;
			//
			//groupBox3
			//
			this.groupBox3.BackColor = SystemColors.Control;
			this.groupBox3.Controls.Add(this.tableLayoutPanel27);
			this.groupBox3.Dock = DockStyle.Fill;
			this.groupBox3.Location = new Point(6, 8);
			this.groupBox3.Margin = new Padding(6, 8, 6, 4);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Padding = new Padding(5);
			this.groupBox3.Size = new Size(666, 138);
			this.groupBox3.TabIndex = 2;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Logging Information";
			//
			//tableLayoutPanel27
			//
			this.tableLayoutPanel27.ColumnCount = 1;
			this.tableLayoutPanel27.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.tableLayoutPanel27.Controls.Add(this.label_Logging_Banner, 0, 0);
			this.tableLayoutPanel27.Controls.Add(this.tableLayoutPanel_LogInfo, 0, 1);
			this.tableLayoutPanel27.Dock = DockStyle.Fill;
			this.tableLayoutPanel27.Location = new Point(5, 19);
			this.tableLayoutPanel27.Name = "tableLayoutPanel27";
			this.tableLayoutPanel27.RowCount = 2;
			this.tableLayoutPanel27.RowStyles.Add(new RowStyle());
			this.tableLayoutPanel27.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.tableLayoutPanel27.Size = new Size(656, 114);
			this.tableLayoutPanel27.TabIndex = 1;
			//
			//label_Logging_Banner
			//
			this.label_Logging_Banner.Anchor = ((AnchorStyles.Left | AnchorStyles.Right));
			this.label_Logging_Banner.BackColor = Color.FromArgb(255, 255, 128);
			this.label_Logging_Banner.BorderStyle = BorderStyle.FixedSingle;
			this.label_Logging_Banner.Font = new Font("Arial", 13F);
			this.label_Logging_Banner.Location = new Point(3, 3);
			this.label_Logging_Banner.Margin = new Padding(3, 3, 3, 3);
			this.label_Logging_Banner.Name = "label_Logging_Banner";
			this.label_Logging_Banner.Size = new Size(650, 25);
			this.label_Logging_Banner.TabIndex = 1;
			this.label_Logging_Banner.Text = "AntiTermPro Data Logging";
			this.label_Logging_Banner.TextAlign = ContentAlignment.MiddleCenter;
			//
			//tableLayoutPanel_LogInfo
			//
			this.tableLayoutPanel_LogInfo.BackColor = Color.White;
			this.tableLayoutPanel_LogInfo.ColumnCount = 2;
			this.tableLayoutPanel_LogInfo.ColumnStyles.Add(new ColumnStyle());
			this.tableLayoutPanel_LogInfo.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.tableLayoutPanel_LogInfo.Controls.Add(this.label_Prefs_LogInfo1, 0, 0);
			this.tableLayoutPanel_LogInfo.Controls.Add(this.label_Prefs_LogInfo2, 0, 1);
			this.tableLayoutPanel_LogInfo.Controls.Add(this.textBox1, 1, 0);
			this.tableLayoutPanel_LogInfo.Dock = DockStyle.Fill;
			this.tableLayoutPanel_LogInfo.Location = new Point(3, 34);
			this.tableLayoutPanel_LogInfo.Name = "tableLayoutPanel_LogInfo";
			this.tableLayoutPanel_LogInfo.RowCount = 2;
			this.tableLayoutPanel_LogInfo.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
			this.tableLayoutPanel_LogInfo.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
			this.tableLayoutPanel_LogInfo.Size = new Size(650, 77);
			this.tableLayoutPanel_LogInfo.TabIndex = 0;
			//
			//label_Prefs_LogInfo1
			//
			this.label_Prefs_LogInfo1.Anchor = AnchorStyles.None;
			this.label_Prefs_LogInfo1.AutoSize = true;
			this.label_Prefs_LogInfo1.Font = new Font("Arial", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.label_Prefs_LogInfo1.ForeColor = Color.Red;
			this.label_Prefs_LogInfo1.Location = new Point(3, 6);
			this.label_Prefs_LogInfo1.Name = "label_Prefs_LogInfo1";
			this.label_Prefs_LogInfo1.Padding = new Padding(1);
			this.label_Prefs_LogInfo1.Size = new Size(110, 26);
			this.label_Prefs_LogInfo1.TabIndex = 0;
			this.label_Prefs_LogInfo1.Text = "WARNING";
			this.label_Prefs_LogInfo1.TextAlign = ContentAlignment.MiddleCenter;
			//
			//label_Prefs_LogInfo2
			//
			this.label_Prefs_LogInfo2.Anchor = AnchorStyles.None;
			this.label_Prefs_LogInfo2.AutoSize = true;
			this.label_Prefs_LogInfo2.Font = new Font("Arial", 9F, FontStyle.Underline, GraphicsUnit.Point, ((byte)(0)));
			this.label_Prefs_LogInfo2.ForeColor = Color.Blue;
			this.label_Prefs_LogInfo2.Location = new Point(5, 49);
			this.label_Prefs_LogInfo2.Margin = new Padding(5);
			this.label_Prefs_LogInfo2.Name = "label_Prefs_LogInfo2";
			this.label_Prefs_LogInfo2.Padding = new Padding(1);
			this.label_Prefs_LogInfo2.Size = new Size(107, 17);
			this.label_Prefs_LogInfo2.TabIndex = 1;
			this.label_Prefs_LogInfo2.Text = "www.loggervendor.example";
			this.label_Prefs_LogInfo2.TextAlign = ContentAlignment.MiddleCenter;
			this.label_Prefs_LogInfo2.Click += label_Prefs_LogInfo2_Click;
			//
			//textBox1
			//
			this.textBox1.BackColor = Color.White;
			this.textBox1.Dock = DockStyle.Fill;
			this.textBox1.Location = new Point(120, 3);
			this.textBox1.Multiline = true;
			this.textBox1.Name = "textBox1";
			this.textBox1.ReadOnly = true;
			this.tableLayoutPanel_LogInfo.SetRowSpan(this.textBox1, 2);
			this.textBox1.ScrollBars = ScrollBars.Vertical;
			this.textBox1.Size = new Size(527, 71);
			this.textBox1.TabIndex = 3;
			this.textBox1.TabStop = false;
			this.textBox1.Text = resources.GetString("textBox1.Text");
			//
			//groupBox2
			//
			this.groupBox2.BackColor = SystemColors.Control;
			this.groupBox2.Controls.Add(this.tableLayoutPanelLogging_Options);
			this.groupBox2.Dock = DockStyle.Fill;
			this.groupBox2.Location = new Point(6, 154);
			this.groupBox2.Margin = new Padding(6, 4, 6, 4);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Padding = new Padding(5);
			this.groupBox2.Size = new Size(666, 215);
			this.groupBox2.TabIndex = 1;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Logging Options";
			//
			//tableLayoutPanelLogging_Options
			//
			this.tableLayoutPanelLogging_Options.BackColor = SystemColors.ControlLightLight;
			this.tableLayoutPanelLogging_Options.ColumnCount = 3;
			this.tableLayoutPanelLogging_Options.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			this.tableLayoutPanelLogging_Options.ColumnStyles.Add(new ColumnStyle());
			this.tableLayoutPanelLogging_Options.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			this.tableLayoutPanelLogging_Options.Controls.Add(this.groupBoxLogFileOptions, 1, 1);
			this.tableLayoutPanelLogging_Options.Dock = DockStyle.Fill;
			this.tableLayoutPanelLogging_Options.Location = new Point(5, 19);
			this.tableLayoutPanelLogging_Options.Name = "tableLayoutPanelLogging_Options";
			this.tableLayoutPanelLogging_Options.RowCount = 3;
			this.tableLayoutPanelLogging_Options.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
			this.tableLayoutPanelLogging_Options.RowStyles.Add(new RowStyle());
			this.tableLayoutPanelLogging_Options.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
			this.tableLayoutPanelLogging_Options.Size = new Size(656, 191);
			this.tableLayoutPanelLogging_Options.TabIndex = 0;
			//
			//groupBoxLogFileOptions
			//
			this.groupBoxLogFileOptions.BackColor = SystemColors.Control;
			this.groupBoxLogFileOptions.Controls.Add(this.label_Logging_BytesPerRow);
			this.groupBoxLogFileOptions.Controls.Add(this.textBox_logging_BytesPerRow);
			this.groupBoxLogFileOptions.Controls.Add(this.checkBox_Logging_Hex);
			this.groupBoxLogFileOptions.Controls.Add(this.checkBox_Logging_SessionHeader);
			this.groupBoxLogFileOptions.Controls.Add(this.radioButton_Logging_Append);
			this.groupBoxLogFileOptions.Controls.Add(this.radioButton_Logging_Overwrite);
			this.groupBoxLogFileOptions.Location = new Point(190, 16);
			this.groupBoxLogFileOptions.Name = "groupBoxLogFileOptions";
			this.groupBoxLogFileOptions.Size = new Size(275, 158);
			this.groupBoxLogFileOptions.TabIndex = 0;
			this.groupBoxLogFileOptions.TabStop = false;
			this.groupBoxLogFileOptions.Text = "Log file Options";
			//
			//label_Logging_BytesPerRow
			//
			this.label_Logging_BytesPerRow.AutoSize = true;
			this.label_Logging_BytesPerRow.Enabled = false;
			this.label_Logging_BytesPerRow.Location = new Point(69, 134);
			this.label_Logging_BytesPerRow.Name = "label_Logging_BytesPerRow";
			this.label_Logging_BytesPerRow.Size = new Size(120, 15);
			this.label_Logging_BytesPerRow.TabIndex = 5;
			this.label_Logging_BytesPerRow.Text = "bytes shown per row";
			//
			//textBox_logging_BytesPerRow
			//
			this.textBox_logging_BytesPerRow.Enabled = false;
			this.textBox_logging_BytesPerRow.Location = new Point(14, 129);
			this.textBox_logging_BytesPerRow.Name = "textBox_logging_BytesPerRow";
			this.textBox_logging_BytesPerRow.Size = new Size(49, 21);
			this.textBox_logging_BytesPerRow.TabIndex = 5;
			this.textBox_logging_BytesPerRow.Text = "16";
			//
			//checkBox_Logging_Hex
			//
			this.checkBox_Logging_Hex.AutoSize = true;
			this.checkBox_Logging_Hex.Location = new Point(14, 103);
			this.checkBox_Logging_Hex.Name = "checkBox_Logging_Hex";
			this.checkBox_Logging_Hex.Size = new Size(209, 19);
			this.checkBox_Logging_Hex.TabIndex = 4;
			this.checkBox_Logging_Hex.Text = "Log data as a hexadecimal dump";
			this.checkBox_Logging_Hex.UseVisualStyleBackColor = true;
			this.checkBox_Logging_Hex.CheckedChanged += checkBox_Logging_Hex_CheckedChanged;
			//
			//checkBox_Logging_SessionHeader
			//
			this.checkBox_Logging_SessionHeader.AutoSize = true;
			this.checkBox_Logging_SessionHeader.Location = new Point(14, 77);
			this.checkBox_Logging_SessionHeader.Name = "checkBox_Logging_SessionHeader";
			this.checkBox_Logging_SessionHeader.Size = new Size(189, 19);
			this.checkBox_Logging_SessionHeader.TabIndex = 3;
			this.checkBox_Logging_SessionHeader.Text = "Add session header to log file";
			this.checkBox_Logging_SessionHeader.UseVisualStyleBackColor = true;
			this.checkBox_Logging_SessionHeader.CheckedChanged += checkBox_Logging_SessionHeader_CheckedChanged;
			//
			//radioButton_Logging_Append
			//
			this.radioButton_Logging_Append.AutoSize = true;
			this.radioButton_Logging_Append.Location = new Point(14, 51);
			this.radioButton_Logging_Append.Name = "radioButton_Logging_Append";
			this.radioButton_Logging_Append.Size = new Size(213, 19);
			this.radioButton_Logging_Append.TabIndex = 2;
			this.radioButton_Logging_Append.Text = "Append data to any existing log file";
			this.radioButton_Logging_Append.UseVisualStyleBackColor = true;
			this.radioButton_Logging_Append.CheckedChanged += radioButton_Logging_Append_CheckedChanged;
			//
			//radioButton_Logging_Overwrite
			//
			this.radioButton_Logging_Overwrite.AutoSize = true;
			this.radioButton_Logging_Overwrite.Checked = true;
			this.radioButton_Logging_Overwrite.Location = new Point(14, 25);
			this.radioButton_Logging_Overwrite.Name = "radioButton_Logging_Overwrite";
			this.radioButton_Logging_Overwrite.Size = new Size(160, 19);
			this.radioButton_Logging_Overwrite.TabIndex = 1;
			this.radioButton_Logging_Overwrite.TabStop = true;
			this.radioButton_Logging_Overwrite.Text = "Overwrite existing log file";
			this.radioButton_Logging_Overwrite.UseVisualStyleBackColor = true;
			this.radioButton_Logging_Overwrite.CheckedChanged += radioButton_Logging_Overwrite_CheckedChanged;
			//
			//tableLayoutPanel6
			//
			this.tableLayoutPanel6.BackColor = SystemColors.Control;
			this.tableLayoutPanel6.ColumnCount = 2;
			this.tableLayoutPanel6.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			this.tableLayoutPanel6.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			this.tableLayoutPanel6.Controls.Add(button_Logging_Start, 0, 1);
			this.tableLayoutPanel6.Controls.Add(button_Logging_Stop, 1, 1);
			this.tableLayoutPanel6.Controls.Add(this.tableLayoutPanel7, 0, 0);
			this.tableLayoutPanel6.Dock = DockStyle.Fill;
			this.tableLayoutPanel6.Location = new Point(6, 377);
			this.tableLayoutPanel6.Margin = new Padding(6, 4, 6, 8);
			this.tableLayoutPanel6.Name = "tableLayoutPanel6";
			this.tableLayoutPanel6.Padding = new Padding(0, 2, 0, 0);
			this.tableLayoutPanel6.RowCount = 2;
			this.tableLayoutPanel6.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.tableLayoutPanel6.RowStyles.Add(new RowStyle(SizeType.Absolute, 38F));
			this.tableLayoutPanel6.Size = new Size(666, 76);
			this.tableLayoutPanel6.TabIndex = 3;
			//
			//button_Logging_Start
			//
			button_Logging_Start.Anchor = ((AnchorStyles.Left | AnchorStyles.Right));
			button_Logging_Start.Location = new Point(6, 40);
			button_Logging_Start.Margin = new Padding(6, 0, 3, 4);
			button_Logging_Start.Name = "button_Logging_Start";
			button_Logging_Start.Padding = new Padding(0,1,0,0);
			button_Logging_Start.Size = new Size(324, 30);
			button_Logging_Start.TabIndex = 13;
			button_Logging_Start.Text = "Start Data Logging";
			button_Logging_Start.UseVisualStyleBackColor = true;
			button_Logging_Start.Click += button_Logging_Start_Click;
			button_Logging_Start.Paint += Button_Paint;
			//
			//button_Logging_Stop
			//
			button_Logging_Stop.Anchor = ((AnchorStyles.Left | AnchorStyles.Right));
			button_Logging_Stop.Enabled = false;
			button_Logging_Stop.Location = new Point(336, 40);
			button_Logging_Stop.Margin = new Padding(3, 0, 7, 4);
			button_Logging_Stop.Name = "button_Logging_Stop";
			button_Logging_Stop.Padding = new Padding(0,1,0,0);
			button_Logging_Stop.Size = new Size(323, 30);
			button_Logging_Stop.TabIndex = 14;
			button_Logging_Stop.Text = "Stop Data Logging";
			button_Logging_Stop.UseVisualStyleBackColor = true;
			button_Logging_Stop.Click += button_Logging_Stop_Click;
			button_Logging_Stop.Paint += Button_Paint;
			//
			//tableLayoutPanel7
			//
			this.tableLayoutPanel7.Anchor = ((AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right));
			this.tableLayoutPanel7.BackColor = SystemColors.Control;
			this.tableLayoutPanel7.ColumnCount = 4;
			this.tableLayoutPanel6.SetColumnSpan(this.tableLayoutPanel7, 2);
			this.tableLayoutPanel7.ColumnStyles.Add(new ColumnStyle());
			this.tableLayoutPanel7.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.tableLayoutPanel7.ColumnStyles.Add(new ColumnStyle());
			this.tableLayoutPanel7.ColumnStyles.Add(new ColumnStyle());
			this.tableLayoutPanel7.Controls.Add(this.label_Logging_LogFile, 0, 0);
			this.tableLayoutPanel7.Controls.Add(this.textBox_Logging_FileName, 1, 0);
			this.tableLayoutPanel7.Controls.Add(this.button_Logging_FileNameRequest, 2, 0);
			this.tableLayoutPanel7.Controls.Add(this.button_Logging_Open, 3, 0);
			this.tableLayoutPanel7.Location = new Point(6, 6);
			this.tableLayoutPanel7.Margin = new Padding(6, 4, 6, 4);
			this.tableLayoutPanel7.Name = "tableLayoutPanel7";
			this.tableLayoutPanel7.RowCount = 1;
			this.tableLayoutPanel7.RowStyles.Add(new RowStyle());
			this.tableLayoutPanel7.Size = new Size(654, 28);
			this.tableLayoutPanel7.TabIndex = 4;
			//
			//label_Logging_LogFile
			//
			this.label_Logging_LogFile.Anchor = AnchorStyles.Left;
			this.label_Logging_LogFile.AutoSize = true;
			this.label_Logging_LogFile.Location = new Point(3, 7);
			this.label_Logging_LogFile.Name = "label_Logging_LogFile";
			this.label_Logging_LogFile.Size = new Size(47, 15);
			this.label_Logging_LogFile.TabIndex = 0;
			this.label_Logging_LogFile.Text = "Log file";
			//
			//textBox_Logging_FileName
			//
			this.textBox_Logging_FileName.Anchor = ((AnchorStyles.Left | AnchorStyles.Right));
			this.textBox_Logging_FileName.Location = new Point(56, 4);
			this.textBox_Logging_FileName.Name = "textBox_Logging_FileName";
			this.textBox_Logging_FileName.Size = new Size(498, 21);
			this.textBox_Logging_FileName.TabIndex = 10;
			this.textBox_Logging_FileName.Leave += textBox_Logging_FileName_Leave;
			//
			//button_Logging_FileNameRequest
			//
			this.button_Logging_FileNameRequest.Anchor = AnchorStyles.Left;
			this.button_Logging_FileNameRequest.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.button_Logging_FileNameRequest.Location = new Point(560, 3);
			this.button_Logging_FileNameRequest.Name = "button_Logging_FileNameRequest";
			this.button_Logging_FileNameRequest.Size = new Size(33, 23);
			this.button_Logging_FileNameRequest.TabIndex = 11;
			this.button_Logging_FileNameRequest.Text = "...";
			this.button_Logging_FileNameRequest.UseVisualStyleBackColor = true;
			this.button_Logging_FileNameRequest.Click += button_Logging_FileNameRequest_Click;
			//
			//button_Logging_Open
			//
			this.button_Logging_Open.Anchor = AnchorStyles.Left;
			this.button_Logging_Open.Enabled = false;
			this.button_Logging_Open.Location = new Point(599, 3);
			this.button_Logging_Open.Name = "button_Logging_Open";
			this.button_Logging_Open.Size = new Size(52, 23);
			this.button_Logging_Open.TabIndex = 12;
			this.button_Logging_Open.Text = "Open";
			this.button_Logging_Open.UseVisualStyleBackColor = true;
			this.button_Logging_Open.Click += button_Logging_Open_Click;
			//
			//mainTab_Visualise
			//
			mainTab_Visualise.Controls.Add(this.tabControl_Visualise);
			mainTab_Visualise.Location = new Point(4, 5);
			mainTab_Visualise.Margin = new Padding(0);
			mainTab_Visualise.Name = "mainTab_Visualise";
			mainTab_Visualise.Padding = new Padding(3, 0, 0, 0);
			mainTab_Visualise.Size = new Size(691, 526);
			mainTab_Visualise.TabIndex = 5;
			mainTab_Visualise.Text = "Visualise";
			mainTab_Visualise.UseVisualStyleBackColor = true;
			//
			//tabControl_Visualise
			//
			this.tabControl_Visualise.Controls.Add(this.tabPage_Visualise_GPS);
			this.tabControl_Visualise.Dock = DockStyle.Fill;
			this.tabControl_Visualise.Location = new Point(3, 0);
			this.tabControl_Visualise.Margin = new Padding(0, 3, 0, 3);
			this.tabControl_Visualise.Name = "tabControl_Visualise";
			this.tabControl_Visualise.SelectedIndex = 0;
			this.tabControl_Visualise.Size = new Size(688, 526);
			this.tabControl_Visualise.TabIndex = 9;
			//
			//tabPage_Visualise_GPS
			//
			this.tabPage_Visualise_GPS.Controls.Add(this.splitContainer_Visualise_GPS);
			this.tabPage_Visualise_GPS.Location = new Point(4, 24);
			this.tabPage_Visualise_GPS.Name = "tabPage_Visualise_GPS";
			this.tabPage_Visualise_GPS.Padding = new Padding(3);
			this.tabPage_Visualise_GPS.Size = new Size(680, 498);
			this.tabPage_Visualise_GPS.TabIndex = 1;
			this.tabPage_Visualise_GPS.Text = "Visualise GNSS";
			this.tabPage_Visualise_GPS.UseVisualStyleBackColor = true;
			//
			//splitContainer_Visualise_GPS
			//
			this.splitContainer_Visualise_GPS.Dock = DockStyle.Fill;
			this.splitContainer_Visualise_GPS.Location = new Point(3, 3);
			this.splitContainer_Visualise_GPS.Margin = new Padding(0);
			this.splitContainer_Visualise_GPS.Name = "splitContainer_Visualise_GPS";
			//
			//splitContainer_Visualise_GPS.Panel1
			//
			this.splitContainer_Visualise_GPS.Panel1.Controls.Add(this.tableLayoutPanel_Visualise_GPS_Info);
			//
			//splitContainer_Visualise_GPS.Panel2
			//
			this.splitContainer_Visualise_GPS.Panel2.Controls.Add(this.panel_Visualise_GPS_Display);
			this.splitContainer_Visualise_GPS.Panel2.Controls.Add(this.tableLayoutPanel_Visualise_GPS_ViewControl);
			this.splitContainer_Visualise_GPS.Size = new Size(674, 492);
			this.splitContainer_Visualise_GPS.SplitterDistance = 287;
			this.splitContainer_Visualise_GPS.TabIndex = 0;
			//
			//tableLayoutPanel_Visualise_GPS_Info
			//
			this.tableLayoutPanel_Visualise_GPS_Info.ColumnCount = 1;
			this.tableLayoutPanel_Visualise_GPS_Info.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			this.tableLayoutPanel_Visualise_GPS_Info.Controls.Add(this.tableLayoutPanel_GPS_Chan, 0, 1);
			this.tableLayoutPanel_Visualise_GPS_Info.Controls.Add(this.tableLayoutPanel_VisualiseGPS_Info, 0, 0);
			this.tableLayoutPanel_Visualise_GPS_Info.Dock = DockStyle.Fill;
			this.tableLayoutPanel_Visualise_GPS_Info.Location = new Point(0, 0);
			this.tableLayoutPanel_Visualise_GPS_Info.Name = "tableLayoutPanel_Visualise_GPS_Info";
			this.tableLayoutPanel_Visualise_GPS_Info.RowCount = 2;
			this.tableLayoutPanel_Visualise_GPS_Info.RowStyles.Add(new RowStyle(SizeType.Percent, 45.52381F));
			this.tableLayoutPanel_Visualise_GPS_Info.RowStyles.Add(new RowStyle(SizeType.Percent, 54.47619F));
			this.tableLayoutPanel_Visualise_GPS_Info.Size = new Size(287, 492);
			this.tableLayoutPanel_Visualise_GPS_Info.TabIndex = 0;
			//
			//tableLayoutPanel_GPS_Chan
			//
			this.tableLayoutPanel_GPS_Chan.ColumnCount = 6;
			this.tableLayoutPanel_GPS_Chan.ColumnStyles.Add(new ColumnStyle());
			this.tableLayoutPanel_GPS_Chan.ColumnStyles.Add(new ColumnStyle());
			this.tableLayoutPanel_GPS_Chan.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.tableLayoutPanel_GPS_Chan.ColumnStyles.Add(new ColumnStyle());
			this.tableLayoutPanel_GPS_Chan.ColumnStyles.Add(new ColumnStyle());
			this.tableLayoutPanel_GPS_Chan.ColumnStyles.Add(new ColumnStyle());
			this.tableLayoutPanel_GPS_Chan.Controls.Add(this.label7, 3, 0);
			this.tableLayoutPanel_GPS_Chan.Controls.Add(this.label6, 4, 0);
			this.tableLayoutPanel_GPS_Chan.Controls.Add(this.label5, 5, 0);
			this.tableLayoutPanel_GPS_Chan.Controls.Add(this.label4, 0, 0);
			this.tableLayoutPanel_GPS_Chan.Controls.Add(this.label3, 1, 0);
			this.tableLayoutPanel_GPS_Chan.Controls.Add(this.label2, 2, 0);
			this.tableLayoutPanel_GPS_Chan.Dock = DockStyle.Fill;
			this.tableLayoutPanel_GPS_Chan.Location = new Point(3, 226);
			this.tableLayoutPanel_GPS_Chan.Margin = new Padding(3, 3, 3, 0);
			this.tableLayoutPanel_GPS_Chan.Name = "tableLayoutPanel_GPS_Chan";
			this.tableLayoutPanel_GPS_Chan.RowCount = 14;
			this.tableLayoutPanel_GPS_Chan.RowStyles.Add(new RowStyle(SizeType.Percent, 7.695197F));
			this.tableLayoutPanel_GPS_Chan.RowStyles.Add(new RowStyle(SizeType.Percent, 7.695198F));
			this.tableLayoutPanel_GPS_Chan.RowStyles.Add(new RowStyle(SizeType.Percent, 7.692025F));
			this.tableLayoutPanel_GPS_Chan.RowStyles.Add(new RowStyle(SizeType.Percent, 7.692025F));
			this.tableLayoutPanel_GPS_Chan.RowStyles.Add(new RowStyle(SizeType.Percent, 7.692025F));
			this.tableLayoutPanel_GPS_Chan.RowStyles.Add(new RowStyle(SizeType.Percent, 7.692025F));
			this.tableLayoutPanel_GPS_Chan.RowStyles.Add(new RowStyle(SizeType.Percent, 7.692025F));
			this.tableLayoutPanel_GPS_Chan.RowStyles.Add(new RowStyle(SizeType.Percent, 7.692025F));
			this.tableLayoutPanel_GPS_Chan.RowStyles.Add(new RowStyle(SizeType.Percent, 7.692025F));
			this.tableLayoutPanel_GPS_Chan.RowStyles.Add(new RowStyle(SizeType.Percent, 7.692025F));
			this.tableLayoutPanel_GPS_Chan.RowStyles.Add(new RowStyle(SizeType.Percent, 7.692025F));
			this.tableLayoutPanel_GPS_Chan.RowStyles.Add(new RowStyle(SizeType.Percent, 7.690693F));
			this.tableLayoutPanel_GPS_Chan.RowStyles.Add(new RowStyle(SizeType.Percent, 7.690693F));
			this.tableLayoutPanel_GPS_Chan.RowStyles.Add(new RowStyle());
			this.tableLayoutPanel_GPS_Chan.Size = new Size(281, 266);
			this.tableLayoutPanel_GPS_Chan.TabIndex = 1;
			//
			//label7
			//
			this.label7.AutoSize = true;
			this.label7.BackColor = Color.FromArgb(192, 255, 192);
			this.label7.Dock = DockStyle.Fill;
			this.label7.Location = new Point(170, 1);
			this.label7.Margin = new Padding(2, 1, 2, 1);
			this.label7.Name = "label7";
			this.label7.Size = new Size(38, 18);
			this.label7.TabIndex = 7;
			this.label7.Text = "Flags";
			this.label7.TextAlign = ContentAlignment.MiddleLeft;
			//
			//label6
			//
			this.label6.AutoSize = true;
			this.label6.BackColor = Color.FromArgb(192, 255, 192);
			this.label6.Dock = DockStyle.Fill;
			this.label6.Location = new Point(212, 1);
			this.label6.Margin = new Padding(2, 1, 2, 1);
			this.label6.Name = "label6";
			this.label6.Size = new Size(33, 18);
			this.label6.TabIndex = 6;
			this.label6.Text = "Azim";
			this.label6.TextAlign = ContentAlignment.MiddleLeft;
			//
			//label5
			//
			this.label5.AutoSize = true;
			this.label5.BackColor = Color.FromArgb(192, 255, 192);
			this.label5.Dock = DockStyle.Fill;
			this.label5.Location = new Point(249, 1);
			this.label5.Margin = new Padding(2, 1, 2, 1);
			this.label5.Name = "label5";
			this.label5.Size = new Size(30, 18);
			this.label5.TabIndex = 5;
			this.label5.Text = "Elev";
			this.label5.TextAlign = ContentAlignment.MiddleLeft;
			//
			//label4
			//
			this.label4.AutoSize = true;
			this.label4.BackColor = Color.FromArgb(192, 255, 192);
			this.label4.Dock = DockStyle.Fill;
			this.label4.Location = new Point(2, 1);
			this.label4.Margin = new Padding(2, 1, 2, 1);
			this.label4.Name = "label4";
			this.label4.Size = new Size(23, 18);
			this.label4.TabIndex = 4;
			this.label4.Text = "Ch";
			this.label4.TextAlign = ContentAlignment.MiddleLeft;
			//
			//label3
			//
			this.label3.AutoSize = true;
			this.label3.BackColor = Color.FromArgb(192, 255, 192);
			this.label3.Dock = DockStyle.Fill;
			this.label3.Location = new Point(29, 1);
			this.label3.Margin = new Padding(2, 1, 2, 1);
			this.label3.Name = "label3";
			this.label3.Size = new Size(33, 18);
			this.label3.TabIndex = 3;
			this.label3.Text = "PRN";
			this.label3.TextAlign = ContentAlignment.MiddleLeft;
			//
			//label2
			//
			this.label2.AutoSize = true;
			this.label2.BackColor = Color.FromArgb(192, 255, 192);
			this.label2.Dock = DockStyle.Fill;
			this.label2.Location = new Point(66, 1);
			this.label2.Margin = new Padding(2, 1, 2, 1);
			this.label2.Name = "label2";
			this.label2.Size = new Size(100, 18);
			this.label2.TabIndex = 2;
			this.label2.Text = "C/No";
			this.label2.TextAlign = ContentAlignment.MiddleLeft;
			//
			//tableLayoutPanel_VisualiseGPS_Info
			//
			this.tableLayoutPanel_VisualiseGPS_Info.ColumnCount = 2;
			this.tableLayoutPanel_VisualiseGPS_Info.ColumnStyles.Add(new ColumnStyle());
			this.tableLayoutPanel_VisualiseGPS_Info.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.tableLayoutPanel_VisualiseGPS_Info.Dock = DockStyle.Fill;
			this.tableLayoutPanel_VisualiseGPS_Info.Location = new Point(3, 3);
			this.tableLayoutPanel_VisualiseGPS_Info.Name = "tableLayoutPanel_VisualiseGPS_Info";
			this.tableLayoutPanel_VisualiseGPS_Info.RowCount = 11;
			this.tableLayoutPanel_VisualiseGPS_Info.RowStyles.Add(new RowStyle(SizeType.Percent, 10F));
			this.tableLayoutPanel_VisualiseGPS_Info.RowStyles.Add(new RowStyle(SizeType.Percent, 10F));
			this.tableLayoutPanel_VisualiseGPS_Info.RowStyles.Add(new RowStyle(SizeType.Percent, 10F));
			this.tableLayoutPanel_VisualiseGPS_Info.RowStyles.Add(new RowStyle(SizeType.Percent, 10F));
			this.tableLayoutPanel_VisualiseGPS_Info.RowStyles.Add(new RowStyle(SizeType.Percent, 10F));
			this.tableLayoutPanel_VisualiseGPS_Info.RowStyles.Add(new RowStyle(SizeType.Percent, 10F));
			this.tableLayoutPanel_VisualiseGPS_Info.RowStyles.Add(new RowStyle(SizeType.Percent, 10F));
			this.tableLayoutPanel_VisualiseGPS_Info.RowStyles.Add(new RowStyle(SizeType.Percent, 10F));
			this.tableLayoutPanel_VisualiseGPS_Info.RowStyles.Add(new RowStyle(SizeType.Percent, 10F));
			this.tableLayoutPanel_VisualiseGPS_Info.RowStyles.Add(new RowStyle(SizeType.Percent, 10F));
			this.tableLayoutPanel_VisualiseGPS_Info.RowStyles.Add(new RowStyle());
			this.tableLayoutPanel_VisualiseGPS_Info.Size = new Size(281, 217);
			this.tableLayoutPanel_VisualiseGPS_Info.TabIndex = 0;
			//
			//panel_Visualise_GPS_Display
			//
			this.panel_Visualise_GPS_Display.Dock = DockStyle.Fill;
			this.panel_Visualise_GPS_Display.Location = new Point(0, 0);
			this.panel_Visualise_GPS_Display.Name = "panel_Visualise_GPS_Display";
			this.panel_Visualise_GPS_Display.Size = new Size(383, 463);
			this.panel_Visualise_GPS_Display.TabIndex = 1;
			this.panel_Visualise_GPS_Display.Paint += panel_Visualise_GPS_Display_Paint;
			//
			//tableLayoutPanel_Visualise_GPS_ViewControl
			//
			this.tableLayoutPanel_Visualise_GPS_ViewControl.BackColor = SystemColors.ActiveBorder;
			this.tableLayoutPanel_Visualise_GPS_ViewControl.ColumnCount = 3;
			this.tableLayoutPanel_Visualise_GPS_ViewControl.ColumnStyles.Add(new ColumnStyle());
			this.tableLayoutPanel_Visualise_GPS_ViewControl.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.tableLayoutPanel_Visualise_GPS_ViewControl.ColumnStyles.Add(new ColumnStyle());
			this.tableLayoutPanel_Visualise_GPS_ViewControl.Controls.Add(label_Visualise_GPS_GPSSource, 0, 0);
			this.tableLayoutPanel_Visualise_GPS_ViewControl.Controls.Add(this.comboBoxVisualise_GPS_SourceType, 1, 0);
			this.tableLayoutPanel_Visualise_GPS_ViewControl.Controls.Add(checkBox_Visualise_GPS_Hold, 2, 0);
			this.tableLayoutPanel_Visualise_GPS_ViewControl.Dock = DockStyle.Bottom;
			this.tableLayoutPanel_Visualise_GPS_ViewControl.Location = new Point(0, 463);
			this.tableLayoutPanel_Visualise_GPS_ViewControl.Name = "tableLayoutPanel_Visualise_GPS_ViewControl";
			this.tableLayoutPanel_Visualise_GPS_ViewControl.RowCount = 1;
			this.tableLayoutPanel_Visualise_GPS_ViewControl.RowStyles.Add(new RowStyle());
			this.tableLayoutPanel_Visualise_GPS_ViewControl.Size = new Size(383, 29);
			this.tableLayoutPanel_Visualise_GPS_ViewControl.TabIndex = 0;
			//
			//label_Visualise_GPS_GPSSource
			//
			label_Visualise_GPS_GPSSource.Anchor = ((AnchorStyles.Left | AnchorStyles.Right));
			label_Visualise_GPS_GPSSource.AutoSize = true;
			label_Visualise_GPS_GPSSource.Location = new Point(3, 7);
			label_Visualise_GPS_GPSSource.Name = "label_Visualise_GPS_GPSSource";
			label_Visualise_GPS_GPSSource.Size = new Size(46, 15);
			label_Visualise_GPS_GPSSource.TabIndex = 0;
			label_Visualise_GPS_GPSSource.Text = "Source";
			label_Visualise_GPS_GPSSource.TextAlign = ContentAlignment.MiddleCenter;
			//
			//comboBoxVisualise_GPS_SourceType
			//
			this.comboBoxVisualise_GPS_SourceType.Dock = DockStyle.Fill;
			this.comboBoxVisualise_GPS_SourceType.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxVisualise_GPS_SourceType.Location = new Point(55, 3);
			this.comboBoxVisualise_GPS_SourceType.Name = "comboBoxVisualise_GPS_SourceType";
			this.comboBoxVisualise_GPS_SourceType.Size = new Size(267, 23);
			this.comboBoxVisualise_GPS_SourceType.TabIndex = 1;
			this.comboBoxVisualise_GPS_SourceType.SelectedIndexChanged += comboBoxVisualise_GPS_SourceType_SelectedIndexChanged;
			//
			//checkBox_Visualise_GPS_Hold
			//
			checkBox_Visualise_GPS_Hold.Anchor = ((AnchorStyles.Left | AnchorStyles.Right));
			checkBox_Visualise_GPS_Hold.AutoSize = true;
			checkBox_Visualise_GPS_Hold.Location = new Point(328, 5);
			checkBox_Visualise_GPS_Hold.Name = "checkBox_Visualise_GPS_Hold";
			checkBox_Visualise_GPS_Hold.Size = new Size(52, 19);
			checkBox_Visualise_GPS_Hold.TabIndex = 2;
			checkBox_Visualise_GPS_Hold.Text = "Hold";
			checkBox_Visualise_GPS_Hold.UseVisualStyleBackColor = true;
			//
			//mainTab_ZENDADORBus
			//
			mainTab_ZENDADORBus.Controls.Add(this.tableLayoutPanel20);
			mainTab_ZENDADORBus.Location = new Point(4, 5);
			mainTab_ZENDADORBus.Margin = new Padding(0);
			mainTab_ZENDADORBus.Name = "mainTab_ZENDADORBus";
			mainTab_ZENDADORBus.Padding = new Padding(3, 0, 0, 0);
			mainTab_ZENDADORBus.Size = new Size(691, 526);
			mainTab_ZENDADORBus.TabIndex = 9;
			mainTab_ZENDADORBus.UseVisualStyleBackColor = true;
			//
			//tableLayoutPanel20
			//
			this.tableLayoutPanel20.ColumnCount = 1;
			this.tableLayoutPanel20.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.tableLayoutPanel20.Controls.Add(this.tabControl4, 0, 0);
			this.tableLayoutPanel20.Dock = DockStyle.Fill;
			this.tableLayoutPanel20.Location = new Point(3, 0);
			this.tableLayoutPanel20.Name = "tableLayoutPanel20";
			this.tableLayoutPanel20.RowCount = 2;
			this.tableLayoutPanel20.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.tableLayoutPanel20.RowStyles.Add(new RowStyle());
			this.tableLayoutPanel20.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
			this.tableLayoutPanel20.Size = new Size(688, 526);
			this.tableLayoutPanel20.TabIndex = 2;
			//
			//tabControl4
			//
			this.tabControl4.Controls.Add(this.tabPage4);
			this.tabControl4.Dock = DockStyle.Fill;
			this.tabControl4.Location = new Point(0, 0);
			this.tabControl4.Margin = new Padding(0);
			this.tabControl4.Name = "tabControl4";
			this.tabControl4.Padding = new Point(0, 0);
			this.tabControl4.SelectedIndex = 0;
			this.tabControl4.Size = new Size(688, 526);
			this.tabControl4.TabIndex = 2;
			//
			//tabPage4
			//
			this.tabPage4.Controls.Add(this.tableLayoutPanel_bus);
			this.tabPage4.Location = new Point(4, 24);
			this.tabPage4.Margin = new Padding(0);
			this.tabPage4.Name = "tabPage4";
			this.tabPage4.Padding = new Padding(0, 2, 2, 1);
			this.tabPage4.Size = new Size(680, 498);
			this.tabPage4.TabIndex = 0;
			this.tabPage4.Text = "Multiple unit bus operation";
			this.tabPage4.UseVisualStyleBackColor = true;
			//
			//tableLayoutPanel_bus
			//
			this.tableLayoutPanel_bus.BackColor = Color.LightSkyBlue;
			this.tableLayoutPanel_bus.ColumnCount = 3;
			this.tableLayoutPanel_bus.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 6F));
			this.tableLayoutPanel_bus.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.tableLayoutPanel_bus.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 6F));
			this.tableLayoutPanel_bus.Controls.Add(this.groupBox11, 1, 1);
			this.tableLayoutPanel_bus.Dock = DockStyle.Fill;
			this.tableLayoutPanel_bus.Location = new Point(0, 2);
			this.tableLayoutPanel_bus.Name = "tableLayoutPanel_bus";
			this.tableLayoutPanel_bus.RowCount = 3;
			this.tableLayoutPanel_bus.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
			this.tableLayoutPanel_bus.RowStyles.Add(new RowStyle());
			this.tableLayoutPanel_bus.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
			this.tableLayoutPanel_bus.Size = new Size(678, 495);
			this.tableLayoutPanel_bus.TabIndex = 0;
			//
			//groupBox11
			//
			this.groupBox11.BackColor = SystemColors.Control;
			this.groupBox11.Controls.Add(this.tableLayoutPanel25);
			this.groupBox11.Dock = DockStyle.Fill;
			this.groupBox11.Location = new Point(6, 27);
			this.groupBox11.Margin = new Padding(0);
			this.groupBox11.Name = "groupBox11";
			this.groupBox11.Padding = new Padding(1, 0, 1, 0);
			this.groupBox11.Size = new Size(666, 440);
			this.groupBox11.TabIndex = 1;
			this.groupBox11.TabStop = false;
			this.groupBox11.Text = "Multiple Unit Display";
			//
			//tableLayoutPanel25
			//
			this.tableLayoutPanel25.ColumnCount = 1;
			this.tableLayoutPanel25.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.tableLayoutPanel25.Controls.Add(this.panel7, 0, 1);
			this.tableLayoutPanel25.Controls.Add(this.tableLayoutPanel_bus_cmd, 0, 2);
			this.tableLayoutPanel25.Controls.Add(this.label_bus_title, 0, 0);
			this.tableLayoutPanel25.Dock = DockStyle.Fill;
			this.tableLayoutPanel25.Location = new Point(1, 14);
			this.tableLayoutPanel25.Margin = new Padding(0);
			this.tableLayoutPanel25.Name = "tableLayoutPanel25";
			this.tableLayoutPanel25.RowCount = 3;
			this.tableLayoutPanel25.RowStyles.Add(new RowStyle());
			this.tableLayoutPanel25.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.tableLayoutPanel25.RowStyles.Add(new RowStyle());
			this.tableLayoutPanel25.Size = new Size(664, 426);
			this.tableLayoutPanel25.TabIndex = 4;
			//
			//panel7
			//
			this.panel7.Controls.Add(this.tabControl_bus);
			this.panel7.Dock = DockStyle.Fill;
			this.panel7.Location = new Point(3, 33);
			this.panel7.Margin = new Padding(3, 0, 1, 0);
			this.panel7.Name = "panel7";
			this.panel7.Padding = new Padding(0, 4, 0, 2);
			this.panel7.Size = new Size(660, 334);
			this.panel7.TabIndex = 3;
			//
			//tabControl_bus
			//
			this.tabControl_bus.Dock = DockStyle.Fill;
			this.tabControl_bus.Location = new Point(0, 4);
			this.tabControl_bus.Margin = new Padding(0);
			this.tabControl_bus.Name = "tabControl_bus";
			this.tabControl_bus.SelectedIndex = 0;
			this.tabControl_bus.Size = new Size(660, 328);
			this.tabControl_bus.TabIndex = 2;
			this.tabControl_bus.SelectedIndexChanged += tabControl_bus_SelectedIndexChanged;
			//
			//tableLayoutPanel_bus_cmd
			//
			this.tableLayoutPanel_bus_cmd.Anchor = ((AnchorStyles.Left | AnchorStyles.Right));
			this.tableLayoutPanel_bus_cmd.ColumnCount = 4;
			this.tableLayoutPanel_bus_cmd.ColumnStyles.Add(new ColumnStyle());
			this.tableLayoutPanel_bus_cmd.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.tableLayoutPanel_bus_cmd.ColumnStyles.Add(new ColumnStyle());
			this.tableLayoutPanel_bus_cmd.ColumnStyles.Add(new ColumnStyle());
			this.tableLayoutPanel_bus_cmd.Controls.Add(this.button_bus_send, 2, 1);
			this.tableLayoutPanel_bus_cmd.Controls.Add(this.button_bus_estop, 3, 1);
			this.tableLayoutPanel_bus_cmd.Controls.Add(this.textBox_bus_aslcmd, 1, 1);
			this.tableLayoutPanel_bus_cmd.Controls.Add(this.label20, 0, 1);
			this.tableLayoutPanel_bus_cmd.Controls.Add(this.label12, 0, 0);
			this.tableLayoutPanel_bus_cmd.Controls.Add(this.label_bus_message, 1, 0);
			this.tableLayoutPanel_bus_cmd.Location = new Point(0, 370);
			this.tableLayoutPanel_bus_cmd.Margin = new Padding(0, 3, 0, 0);
			this.tableLayoutPanel_bus_cmd.Name = "tableLayoutPanel_bus_cmd";
			this.tableLayoutPanel_bus_cmd.RowCount = 2;
			this.tableLayoutPanel_bus_cmd.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.tableLayoutPanel_bus_cmd.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
			this.tableLayoutPanel_bus_cmd.Size = new Size(664, 56);
			this.tableLayoutPanel_bus_cmd.TabIndex = 1;
			//
			//button_bus_send
			//
			this.button_bus_send.Anchor = AnchorStyles.Left;
			this.button_bus_send.Location = new Point(525, 30);
			this.button_bus_send.Margin = new Padding(2, 0, 2, 0);
			this.button_bus_send.Name = "button_bus_send";
			this.button_bus_send.Size = new Size(56, 23);
			this.button_bus_send.TabIndex = 51;
			this.button_bus_send.Text = "Send";
			this.toolTip_Main.SetToolTip(this.button_bus_send, "Send entered ASLCmd to units");
			this.button_bus_send.UseVisualStyleBackColor = true;
			this.button_bus_send.Click += button_bus_send_Click;
			//
			//button_bus_estop
			//
			this.button_bus_estop.Anchor = AnchorStyles.Left;
			this.button_bus_estop.BackColor = Color.Salmon;
			this.button_bus_estop.FlatStyle = FlatStyle.Flat;
			this.button_bus_estop.Location = new Point(586, 30);
			this.button_bus_estop.Margin = new Padding(3, 0, 2, 0);
			this.button_bus_estop.Name = "button_bus_estop";
			this.button_bus_estop.Size = new Size(76, 23);
			this.button_bus_estop.TabIndex = 53;
			this.button_bus_estop.Text = "!! EStop !!";
			this.toolTip_Main.SetToolTip(this.button_bus_estop, "Stops any current activity and switches off any power applied to unit under test.");
			this.button_bus_estop.UseVisualStyleBackColor = false;
			this.button_bus_estop.Click += button_bus_estop_Click;
			//
			//textBox_bus_aslcmd
			//
			this.textBox_bus_aslcmd.Anchor = ((AnchorStyles.Left | AnchorStyles.Right));
			this.textBox_bus_aslcmd.Location = new Point(66, 31);
			this.textBox_bus_aslcmd.Margin = new Padding(2, 3, 3, 3);
			this.textBox_bus_aslcmd.Name = "textBox_bus_aslcmd";
			this.textBox_bus_aslcmd.Size = new Size(454, 21);
			this.textBox_bus_aslcmd.TabIndex = 50;
			this.toolTip_Main.SetToolTip(this.textBox_bus_aslcmd, "Enter an ASLCMD command in the form #cmd,busAddress.args...  Press 'Send' button to send.");
			//
			//label20
			//
			this.label20.Anchor = AnchorStyles.Left;
			this.label20.AutoSize = true;
			this.label20.Location = new Point(3, 34);
			this.label20.Margin = new Padding(3, 0, 1, 0);
			this.label20.Name = "label20";
			this.label20.Size = new Size(56, 15);
			this.label20.TabIndex = 10;
			this.label20.Text = "ASLCMD";
			//
			//label12
			//
			this.label12.Anchor = ((AnchorStyles.Left | AnchorStyles.Right));
			this.label12.BackColor = Color.LightGreen;
			this.label12.Location = new Point(3, 3);
			this.label12.Margin = new Padding(3, 0, 1, 0);
			this.label12.Name = "label12";
			this.label12.Size = new Size(60, 21);
			this.label12.TabIndex = 9;
			this.label12.Text = "Message";
			this.label12.TextAlign = ContentAlignment.MiddleCenter;
			//
			//label_bus_message
			//
			this.label_bus_message.Anchor = ((AnchorStyles.Left | AnchorStyles.Right));
			this.label_bus_message.BackColor = Color.LightGreen;
			this.tableLayoutPanel_bus_cmd.SetColumnSpan(this.label_bus_message, 3);
			this.label_bus_message.Location = new Point(66, 3);
			this.label_bus_message.Margin = new Padding(2, 0, 3, 0);
			this.label_bus_message.Name = "label_bus_message";
			this.label_bus_message.Size = new Size(595, 21);
			this.label_bus_message.TabIndex = 11;
			this.label_bus_message.TextAlign = ContentAlignment.MiddleLeft;
			//
			//label_bus_title
			//
			this.label_bus_title.Anchor = ((AnchorStyles.Left | AnchorStyles.Right));
			this.label_bus_title.BackColor = Color.FromArgb(255, 255, 128);
			this.label_bus_title.BorderStyle = BorderStyle.FixedSingle;
			this.label_bus_title.Font = new Font("Arial", 13F);
			this.label_bus_title.Location = new Point(3, 6);
			this.label_bus_title.Margin = new Padding(3, 6, 3, 2);
			this.label_bus_title.Name = "label_bus_title";
			this.label_bus_title.Size = new Size(658, 25);
			this.label_bus_title.TabIndex = 0;
			this.label_bus_title.Text = "No Units Detected";
			this.label_bus_title.TextAlign = ContentAlignment.MiddleCenter;
			//
			//mainTab_Preferences
			//
			mainTab_Preferences.Controls.Add(this.tableLayoutPanel17);
			mainTab_Preferences.Location = new Point(4, 5);
			mainTab_Preferences.Margin = new Padding(0);
		}
	}
}
