/*
 * Sets layout, text and event handlers for the terminal buttons, terminal settings and macro
 * controls.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;
using System.Timers;
using System.Net.Http;

namespace Main
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Only assigns properties and wires handlers, so every control field must already be
        /// constructed.
        /// </summary>
        private void InitializeComponentPart2()
        {
            // 
            // buttonTermPanel_ZoomPlus
            // 
            this.buttonTermPanel_ZoomPlus.Font = new Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonTermPanel_ZoomPlus.Location = new System.Drawing.Point(295, 496);
            this.buttonTermPanel_ZoomPlus.Margin = new System.Windows.Forms.Padding(1, 1, 2, 2);
            this.buttonTermPanel_ZoomPlus.Name = "buttonTermPanel_ZoomPlus";
            this.buttonTermPanel_ZoomPlus.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.buttonTermPanel_ZoomPlus.Size = new System.Drawing.Size(95, 28);
            this.buttonTermPanel_ZoomPlus.TabIndex = 5;
            this.buttonTermPanel_ZoomPlus.TabStop = false;
            this.buttonTermPanel_ZoomPlus.Text = "Zoom +";
            this.buttonTermPanel_ZoomPlus.UseVisualStyleBackColor = true;
            this.buttonTermPanel_ZoomPlus.Click += new System.EventHandler(this.buttonTermPanel_ZoomPlus_Click);
            this.buttonTermPanel_ZoomPlus.Paint += new System.Windows.Forms.PaintEventHandler(this.Button_Paint);

            // 
            // buttonTermPanel_Clear
            // 
            this.buttonTermPanel_Clear.AutoSize = true;
            this.buttonTermPanel_Clear.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonTermPanel_Clear.Font = new Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonTermPanel_Clear.Location = new System.Drawing.Point(197, 496);
            this.buttonTermPanel_Clear.Margin = new System.Windows.Forms.Padding(1, 1, 2, 2);
            this.buttonTermPanel_Clear.Name = "buttonTermPanel_Clear";
            this.buttonTermPanel_Clear.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.buttonTermPanel_Clear.Size = new System.Drawing.Size(95, 28);
            this.buttonTermPanel_Clear.TabIndex = 4;
            this.buttonTermPanel_Clear.TabStop = false;
            this.buttonTermPanel_Clear.Text = "Clear";
            this.buttonTermPanel_Clear.UseVisualStyleBackColor = true;
            this.buttonTermPanel_Clear.Click += new System.EventHandler(this.buttonTermPanel_Clear_Click);
            this.buttonTermPanel_Clear.Paint += new System.Windows.Forms.PaintEventHandler(this.Button_Paint);

            // 
            // buttonTermPanel_Settings
            // 
            this.buttonTermPanel_Settings.AutoSize = true;
            this.buttonTermPanel_Settings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonTermPanel_Settings.Font = new Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonTermPanel_Settings.Location = new System.Drawing.Point(99, 496);
            this.buttonTermPanel_Settings.Margin = new System.Windows.Forms.Padding(1, 1, 2, 2);
            this.buttonTermPanel_Settings.Name = "buttonTermPanel_Settings";
            this.buttonTermPanel_Settings.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.buttonTermPanel_Settings.Size = new System.Drawing.Size(95, 28);
            this.buttonTermPanel_Settings.TabIndex = 3;
            this.buttonTermPanel_Settings.TabStop = false;
            this.buttonTermPanel_Settings.Text = "Settings";
            this.buttonTermPanel_Settings.UseVisualStyleBackColor = true;
            this.buttonTermPanel_Settings.Click += new System.EventHandler(this.buttonTermPanel_Settings_Click);
            this.buttonTermPanel_Settings.Paint += new System.Windows.Forms.PaintEventHandler(this.Button_Paint);

            // 
            // buttonTermPanel_Connect
            // 
            this.buttonTermPanel_Connect.AutoSize = true;
            this.buttonTermPanel_Connect.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonTermPanel_Connect.Font = new Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonTermPanel_Connect.Location = new System.Drawing.Point(1, 496);
            this.buttonTermPanel_Connect.Margin = new System.Windows.Forms.Padding(1, 1, 2, 2);
            this.buttonTermPanel_Connect.Name = "buttonTermPanel_Connect";
            this.buttonTermPanel_Connect.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.buttonTermPanel_Connect.Size = new System.Drawing.Size(95, 28);
            this.buttonTermPanel_Connect.TabIndex = 1;
            this.buttonTermPanel_Connect.TabStop = false;
            this.buttonTermPanel_Connect.Text = "Connect";
            this.buttonTermPanel_Connect.UseVisualStyleBackColor = true;
            this.buttonTermPanel_Connect.Click += new System.EventHandler(this.buttonTermPanel_Connect_Click);
            this.buttonTermPanel_Connect.Paint += new System.Windows.Forms.PaintEventHandler(this.Button_Paint);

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
            this.termPanelDisplay.Size = new System.Drawing.Size(683, 491);
            this.termPanelDisplay.TabIndex = 0;
            this.termPanelDisplay.SizeChanged += new System.EventHandler(this.termPanelDisplay_Paint);
            this.termPanelDisplay.DragDrop += new System.Windows.Forms.DragEventHandler(this.TermPanelDisplay_DragDrop);
            this.termPanelDisplay.DragEnter += new System.Windows.Forms.DragEventHandler(this.termPanelDisplay_DragEnter);
            this.termPanelDisplay.Paint += new System.Windows.Forms.PaintEventHandler(this.termPanelDisplay_Paint);

            // 
            // mainTab_TermSettings
            // 
            this.mainTab_TermSettings.Controls.Add(this.tabControl1);
            this.mainTab_TermSettings.Location = new System.Drawing.Point(4, 5);
            this.mainTab_TermSettings.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.mainTab_TermSettings.Name = "mainTab_TermSettings";
            this.mainTab_TermSettings.Padding = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.mainTab_TermSettings.Size = new System.Drawing.Size(691, 526);
            this.mainTab_TermSettings.TabIndex = 1;
            this.mainTab_TermSettings.Text = "Term Settings";
            this.mainTab_TermSettings.UseVisualStyleBackColor = true;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(2, 0);
            this.tabControl1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.Padding = new System.Drawing.Point(0, 0);
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(689, 526);
            this.tabControl1.TabIndex = 10;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.tableLayoutPanel_TermSettings);
            this.tabPage1.Location = new System.Drawing.Point(4, 24);
            this.tabPage1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(0, 2, 2, 1);
            this.tabPage1.Size = new System.Drawing.Size(681, 498);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Terminal settings";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel_TermSettings
            // 
            this.tableLayoutPanel_TermSettings.BackColor = System.Drawing.Color.LightSkyBlue;
            this.tableLayoutPanel_TermSettings.ColumnCount = 3;
            this.tableLayoutPanel_TermSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel_TermSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel_TermSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel_TermSettings.Controls.Add(this.panel_terminalSettings, 1, 1);
            this.tableLayoutPanel_TermSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel_TermSettings.Location = new System.Drawing.Point(0, 2);
            this.tableLayoutPanel_TermSettings.Name = "tableLayoutPanel_TermSettings";
            this.tableLayoutPanel_TermSettings.RowCount = 3;
            this.tableLayoutPanel_TermSettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel_TermSettings.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel_TermSettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel_TermSettings.Size = new System.Drawing.Size(679, 495);
            this.tableLayoutPanel_TermSettings.TabIndex = 9;
            // 
            // panel_terminalSettings
            // 
            this.panel_terminalSettings.BackColor = System.Drawing.SystemColors.Control;
            this.panel_terminalSettings.Controls.Add(this.tableLayoutPanel3);
            this.panel_terminalSettings.Controls.Add(this.groupBox_TermStgs_ComPort);
            this.panel_terminalSettings.Controls.Add(this.groupBox_termSettings_Display);
            this.panel_terminalSettings.Controls.Add(this.groupBox_termSettings_Keyboard);
            this.panel_terminalSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_terminalSettings.Location = new System.Drawing.Point(98, 92);
            this.panel_terminalSettings.Name = "panel_terminalSettings";
            this.panel_terminalSettings.Size = new System.Drawing.Size(483, 310);
            this.panel_terminalSettings.TabIndex = 10;
            this.panel_terminalSettings.Paint += new System.Windows.Forms.PaintEventHandler(this.groupBox_termStgs_Paint);

            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 4;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel3.Controls.Add(this.button_termStgs_Cancel, 3, 0);
            this.tableLayoutPanel3.Controls.Add(this.button_termStgs_SetDefaults, 2, 0);
            this.tableLayoutPanel3.Controls.Add(this.button_termStgs_ApplySave, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.button_termStgs_Apply, 0, 0);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(0, 272);
            this.tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.Size = new System.Drawing.Size(483, 38);
            this.tableLayoutPanel3.TabIndex = 1;
            // 
            // button_termStgs_Cancel
            // 
            this.button_termStgs_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.button_termStgs_Cancel.Location = new System.Drawing.Point(361, 0);
            this.button_termStgs_Cancel.Margin = new System.Windows.Forms.Padding(1, 0, 6, 14);
            this.button_termStgs_Cancel.Name = "button_termStgs_Cancel";
            this.button_termStgs_Cancel.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.button_termStgs_Cancel.Size = new System.Drawing.Size(116, 30);
            this.button_termStgs_Cancel.TabIndex = 18;
            this.button_termStgs_Cancel.Text = "Cancel";
            this.button_termStgs_Cancel.UseVisualStyleBackColor = true;
            this.button_termStgs_Cancel.Click += new System.EventHandler(this.button_termStgs_Cancel_Click);
            this.button_termStgs_Cancel.Paint += new System.Windows.Forms.PaintEventHandler(this.Button_Paint);

            // 
            // button_termStgs_SetDefaults
            // 
            this.button_termStgs_SetDefaults.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.button_termStgs_SetDefaults.Location = new System.Drawing.Point(241, 0);
            this.button_termStgs_SetDefaults.Margin = new System.Windows.Forms.Padding(1, 0, 1, 14);
            this.button_termStgs_SetDefaults.Name = "button_termStgs_SetDefaults";
            this.button_termStgs_SetDefaults.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.button_termStgs_SetDefaults.Size = new System.Drawing.Size(118, 30);
            this.button_termStgs_SetDefaults.TabIndex = 17;
            this.button_termStgs_SetDefaults.Text = "Set to Defaults";
            this.button_termStgs_SetDefaults.UseVisualStyleBackColor = true;
            this.button_termStgs_SetDefaults.Click += new System.EventHandler(this.button_termStgs_SetDefaults_Click);
            this.button_termStgs_SetDefaults.Paint += new System.Windows.Forms.PaintEventHandler(this.Button_Paint);

            // 
            // button_termStgs_ApplySave
            // 
            this.button_termStgs_ApplySave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.button_termStgs_ApplySave.Location = new System.Drawing.Point(121, 0);
            this.button_termStgs_ApplySave.Margin = new System.Windows.Forms.Padding(1, 0, 1, 14);
            this.button_termStgs_ApplySave.Name = "button_termStgs_ApplySave";
            this.button_termStgs_ApplySave.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.button_termStgs_ApplySave.Size = new System.Drawing.Size(118, 30);
            this.button_termStgs_ApplySave.TabIndex = 16;
            this.button_termStgs_ApplySave.Text = "Apply and Save";
            this.button_termStgs_ApplySave.UseVisualStyleBackColor = true;
            this.button_termStgs_ApplySave.Click += new System.EventHandler(this.button_termStgs_ApplySave_Click);
            this.button_termStgs_ApplySave.Paint += new System.Windows.Forms.PaintEventHandler(this.Button_Paint);

            // 
            // button_termStgs_Apply
            // 
            this.button_termStgs_Apply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.button_termStgs_Apply.Location = new System.Drawing.Point(5, 0);
            this.button_termStgs_Apply.Margin = new System.Windows.Forms.Padding(5, 0, 1, 14);
            this.button_termStgs_Apply.Name = "button_termStgs_Apply";
            this.button_termStgs_Apply.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.button_termStgs_Apply.Size = new System.Drawing.Size(114, 30);
            this.button_termStgs_Apply.TabIndex = 15;
            this.button_termStgs_Apply.Text = "Apply Changes";
            this.button_termStgs_Apply.UseVisualStyleBackColor = true;
            this.button_termStgs_Apply.Click += new System.EventHandler(this.button_termStgs_Apply_Click);
            this.button_termStgs_Apply.Paint += new System.Windows.Forms.PaintEventHandler(this.Button_Paint);

            // 
            // groupBox_TermStgs_ComPort
            // 
            this.groupBox_TermStgs_ComPort.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.groupBox_TermStgs_ComPort.AutoSize = true;
            this.groupBox_TermStgs_ComPort.BackColor = System.Drawing.SystemColors.Control;
            this.groupBox_TermStgs_ComPort.Controls.Add(this.tableLayoutPanel2);
            this.groupBox_TermStgs_ComPort.Location = new System.Drawing.Point(8, 6);
            this.groupBox_TermStgs_ComPort.Name = "groupBox_TermStgs_ComPort";
            this.groupBox_TermStgs_ComPort.Size = new System.Drawing.Size(467, 132);
            this.groupBox_TermStgs_ComPort.TabIndex = 0;
            this.groupBox_TermStgs_ComPort.TabStop = false;
            this.groupBox_TermStgs_ComPort.Text = "Serial Port Settings";
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 4;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Controls.Add(this.comboBoxtermStgs_Parity, 3, 1);
            this.tableLayoutPanel2.Controls.Add(this.comboBoxtermStgs_DataBits, 3, 0);
            this.tableLayoutPanel2.Controls.Add(this.label_termStgs_DataBits, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.label_termStgs_ComPort, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.label_termStgs_Baud, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.comboBoxtermStgs_ComPort, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.comboBoxtermStgs_Baud, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.label_termStgs_Parity, 2, 1);
            this.tableLayoutPanel2.Controls.Add(this.label_termStgs_StopBits, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.comboBoxtermStgs_StopBits, 1, 2);
            this.tableLayoutPanel2.Controls.Add(this.button_termStgs_ElsaLixDefaults, 3, 2);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 17);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 3;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(461, 112);
            this.tableLayoutPanel2.TabIndex = 1;
            // 
            // comboBoxtermStgs_Parity
            // 
            this.comboBoxtermStgs_Parity.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxtermStgs_Parity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxtermStgs_Parity.FormattingEnabled = true;
            this.comboBoxtermStgs_Parity.Items.AddRange(new object[] {
            "None",
            "Odd",
            "Even",
            "Mark",
            "Space"});
            this.comboBoxtermStgs_Parity.Location = new System.Drawing.Point(300, 45);
            this.comboBoxtermStgs_Parity.Name = "comboBoxtermStgs_Parity";
            this.comboBoxtermStgs_Parity.Size = new System.Drawing.Size(158, 23);
            this.comboBoxtermStgs_Parity.TabIndex = 5;
            this.comboBoxtermStgs_Parity.SelectedIndexChanged += new System.EventHandler(this.comboBoxtermStgs_Parity_SelectedIndexChanged);
            // 
            // comboBoxtermStgs_DataBits
            // 
            this.comboBoxtermStgs_DataBits.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxtermStgs_DataBits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxtermStgs_DataBits.FormattingEnabled = true;
            this.comboBoxtermStgs_DataBits.Items.AddRange(new object[] {
            "5",
            "6",
            "7",
            "8"});
            this.comboBoxtermStgs_DataBits.Location = new System.Drawing.Point(300, 8);
            this.comboBoxtermStgs_DataBits.Name = "comboBoxtermStgs_DataBits";
            this.comboBoxtermStgs_DataBits.Size = new System.Drawing.Size(158, 23);
            this.comboBoxtermStgs_DataBits.TabIndex = 4;
            this.comboBoxtermStgs_DataBits.SelectedIndexChanged += new System.EventHandler(this.comboBoxtermStgs_DataBits_SelectedIndexChanged);
            // 
            // label_termStgs_DataBits
            // 
            this.label_termStgs_DataBits.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label_termStgs_DataBits.AutoSize = true;
            this.label_termStgs_DataBits.Location = new System.Drawing.Point(237, 11);
            this.label_termStgs_DataBits.Name = "label_termStgs_DataBits";
            this.label_termStgs_DataBits.Size = new System.Drawing.Size(57, 15);
            this.label_termStgs_DataBits.TabIndex = 7;
            this.label_termStgs_DataBits.Text = "Data Bits";
            // 
            // label_termStgs_ComPort
            // 
            this.label_termStgs_ComPort.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label_termStgs_ComPort.AutoSize = true;
            this.label_termStgs_ComPort.Location = new System.Drawing.Point(9, 11);
            this.label_termStgs_ComPort.Name = "label_termStgs_ComPort";
            this.label_termStgs_ComPort.Size = new System.Drawing.Size(59, 15);
            this.label_termStgs_ComPort.TabIndex = 1;
            this.label_termStgs_ComPort.Text = "Com Port";
            // 
            // label_termStgs_Baud
            // 
            this.label_termStgs_Baud.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label_termStgs_Baud.AutoSize = true;
            this.label_termStgs_Baud.Location = new System.Drawing.Point(3, 48);
            this.label_termStgs_Baud.Name = "label_termStgs_Baud";
            this.label_termStgs_Baud.Size = new System.Drawing.Size(65, 15);
            this.label_termStgs_Baud.TabIndex = 4;
            this.label_termStgs_Baud.Text = "Baud Rate";
            // 
            // comboBoxtermStgs_ComPort
            // 
            this.comboBoxtermStgs_ComPort.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxtermStgs_ComPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxtermStgs_ComPort.FormattingEnabled = true;
            this.comboBoxtermStgs_ComPort.Location = new System.Drawing.Point(74, 8);
            this.comboBoxtermStgs_ComPort.Name = "comboBoxtermStgs_ComPort";
            this.comboBoxtermStgs_ComPort.Size = new System.Drawing.Size(157, 23);
            this.comboBoxtermStgs_ComPort.TabIndex = 1;
            this.comboBoxtermStgs_ComPort.SelectedIndexChanged += new System.EventHandler(this.comboBoxtermStgs_ComPort_SelectedIndexChanged);
            // 
            // comboBoxtermStgs_Baud
            // 
            this.comboBoxtermStgs_Baud.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxtermStgs_Baud.FormattingEnabled = true;
            this.comboBoxtermStgs_Baud.Items.AddRange(new object[] {
            "110",
            "300",
            "600",
            "1200",
            "2400",
            "4800",
            "9600",
            "14400",
            "19200",
            "28800",
            "38400",
            "57600",
            "76800",
            "115200",
            "230400",
            "460800",
            "921600"});
            this.comboBoxtermStgs_Baud.Location = new System.Drawing.Point(74, 45);
            this.comboBoxtermStgs_Baud.Name = "comboBoxtermStgs_Baud";
            this.comboBoxtermStgs_Baud.Size = new System.Drawing.Size(157, 23);
            this.comboBoxtermStgs_Baud.TabIndex = 2;
            this.comboBoxtermStgs_Baud.SelectedIndexChanged += new System.EventHandler(this.comboBoxtermStgs_Baud_SelectedIndexChanged);
            this.comboBoxtermStgs_Baud.TextChanged += new System.EventHandler(this.comboBoxtermStgs_Baud_TextChanged);
            // 
            // label_termStgs_Parity
            // 
            this.label_termStgs_Parity.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label_termStgs_Parity.AutoSize = true;
            this.label_termStgs_Parity.Location = new System.Drawing.Point(257, 48);
            this.label_termStgs_Parity.Name = "label_termStgs_Parity";
            this.label_termStgs_Parity.Size = new System.Drawing.Size(37, 15);
            this.label_termStgs_Parity.TabIndex = 8;
            this.label_termStgs_Parity.Text = "Parity";
            // 
            // label_termStgs_StopBits
            // 
            this.label_termStgs_StopBits.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label_termStgs_StopBits.AutoSize = true;
            this.label_termStgs_StopBits.Location = new System.Drawing.Point(12, 85);
            this.label_termStgs_StopBits.Name = "label_termStgs_StopBits";
            this.label_termStgs_StopBits.Size = new System.Drawing.Size(56, 15);
            this.label_termStgs_StopBits.TabIndex = 9;
            this.label_termStgs_StopBits.Text = "Stop Bits";
            // 
            // comboBoxtermStgs_StopBits
            // 
            this.comboBoxtermStgs_StopBits.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxtermStgs_StopBits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxtermStgs_StopBits.FormattingEnabled = true;
            this.comboBoxtermStgs_StopBits.Items.AddRange(new object[] {
            "One",
            "One and a Half",
            "Two"});
            this.comboBoxtermStgs_StopBits.Location = new System.Drawing.Point(74, 82);
            this.comboBoxtermStgs_StopBits.Name = "comboBoxtermStgs_StopBits";
            this.comboBoxtermStgs_StopBits.Size = new System.Drawing.Size(157, 23);
            this.comboBoxtermStgs_StopBits.TabIndex = 3;
            this.comboBoxtermStgs_StopBits.SelectedIndexChanged += new System.EventHandler(this.comboBoxtermStgs_StopBits_SelectedIndexChanged);
            // 
            // button_termStgs_ElsaLixDefaults
            // 
            this.button_termStgs_ElsaLixDefaults.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.button_termStgs_ElsaLixDefaults.Location = new System.Drawing.Point(299, 80);
            this.button_termStgs_ElsaLixDefaults.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.button_termStgs_ElsaLixDefaults.Name = "button_termStgs_ElsaLixDefaults";
            this.button_termStgs_ElsaLixDefaults.Size = new System.Drawing.Size(160, 25);
            this.button_termStgs_ElsaLixDefaults.TabIndex = 6;
            this.button_termStgs_ElsaLixDefaults.Text = "ElsaLix Defaults";
            this.button_termStgs_ElsaLixDefaults.UseVisualStyleBackColor = true;
            this.button_termStgs_ElsaLixDefaults.Click += new System.EventHandler(this.button_termStgs_ElsaLixDefaults_Click);
            // 
            // groupBox_termSettings_Display
            // 
            this.groupBox_termSettings_Display.Controls.Add(this.tableLayoutPanel15);
            this.groupBox_termSettings_Display.Location = new System.Drawing.Point(8, 210);
            this.groupBox_termSettings_Display.Name = "groupBox_termSettings_Display";
            this.groupBox_termSettings_Display.Size = new System.Drawing.Size(467, 50);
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
            this.tableLayoutPanel15.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel15.Size = new System.Drawing.Size(461, 30);
            this.tableLayoutPanel15.TabIndex = 0;
            // 
            // label_TermStgs_TabSize
            // 
            this.label_TermStgs_TabSize.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label_TermStgs_TabSize.AutoSize = true;
            this.label_TermStgs_TabSize.Location = new System.Drawing.Point(3, 7);
            this.label_TermStgs_TabSize.Name = "label_TermStgs_TabSize";
            this.label_TermStgs_TabSize.Size = new System.Drawing.Size(53, 15);
            this.label_TermStgs_TabSize.TabIndex = 0;
            this.label_TermStgs_TabSize.Text = "Tab Size";
            // 
            // label_TermStgs_FontSize
            // 
            this.label_TermStgs_FontSize.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label_TermStgs_FontSize.AutoSize = true;
            this.label_TermStgs_FontSize.Location = new System.Drawing.Point(140, 7);
            this.label_TermStgs_FontSize.Margin = new System.Windows.Forms.Padding(10, 0, 3, 0);
            this.label_TermStgs_FontSize.Name = "label_TermStgs_FontSize";
            this.label_TermStgs_FontSize.Size = new System.Drawing.Size(57, 15);
            this.label_TermStgs_FontSize.TabIndex = 2;
            this.label_TermStgs_FontSize.Text = "Font Size";
            // 
            // textBox_termStgs_TabSize
            // 
            this.textBox_termStgs_TabSize.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.textBox_termStgs_TabSize.Location = new System.Drawing.Point(62, 4);
            this.textBox_termStgs_TabSize.Name = "textBox_termStgs_TabSize";
            this.textBox_termStgs_TabSize.Size = new System.Drawing.Size(65, 21);
            this.textBox_termStgs_TabSize.TabIndex = 8;
            this.textBox_termStgs_TabSize.TextChanged += new System.EventHandler(this.textBox_termStgs_TabSize_TextChanged);
            // 
            // comboBox_termStgs_DisplayCR
            // 
            this.comboBox_termStgs_DisplayCR.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.comboBox_termStgs_DisplayCR.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_termStgs_DisplayCR.FormattingEnabled = true;
            this.comboBox_termStgs_DisplayCR.Items.AddRange(new object[] {
            "CR=CR",
            "CR=CR+LF"});
            this.comboBox_termStgs_DisplayCR.Location = new System.Drawing.Point(344, 4);
            this.comboBox_termStgs_DisplayCR.Name = "comboBox_termStgs_DisplayCR";
            this.comboBox_termStgs_DisplayCR.Size = new System.Drawing.Size(114, 23);
            this.comboBox_termStgs_DisplayCR.TabIndex = 10;
            this.comboBox_termStgs_DisplayCR.SelectedIndexChanged += new System.EventHandler(this.comboBox_termStgs_DisplayCR_SelectedIndexChanged);
            // 
            // textBox_termStgs_FontSize
            // 
            this.textBox_termStgs_FontSize.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.textBox_termStgs_FontSize.Location = new System.Drawing.Point(203, 4);
            this.textBox_termStgs_FontSize.Name = "textBox_termStgs_FontSize";
            this.textBox_termStgs_FontSize.Size = new System.Drawing.Size(80, 21);
            this.textBox_termStgs_FontSize.TabIndex = 9;
            this.textBox_termStgs_FontSize.TextChanged += new System.EventHandler(this.textBox_termStgs_FontSize_TextChanged);
            // 
            // groupBox_termSettings_Keyboard
            // 
            this.groupBox_termSettings_Keyboard.Controls.Add(this.comboBox_termStgs_Keyboard_CRLF);
            this.groupBox_termSettings_Keyboard.Location = new System.Drawing.Point(8, 148);
            this.groupBox_termSettings_Keyboard.Name = "groupBox_termSettings_Keyboard";
            this.groupBox_termSettings_Keyboard.Size = new System.Drawing.Size(467, 50);
            this.groupBox_termSettings_Keyboard.TabIndex = 2;
            this.groupBox_termSettings_Keyboard.TabStop = false;
            this.groupBox_termSettings_Keyboard.Text = "Keyboard";
            // 
            // comboBox_termStgs_Keyboard_CRLF
            // 
            this.comboBox_termStgs_Keyboard_CRLF.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_termStgs_Keyboard_CRLF.FormattingEnabled = true;
            this.comboBox_termStgs_Keyboard_CRLF.Items.AddRange(new object[] {
            "Enter=LF",
            "Enter=CR",
            "Enter=CR+LF"});
            this.comboBox_termStgs_Keyboard_CRLF.Location = new System.Drawing.Point(9, 20);
            this.comboBox_termStgs_Keyboard_CRLF.Name = "comboBox_termStgs_Keyboard_CRLF";
            this.comboBox_termStgs_Keyboard_CRLF.Size = new System.Drawing.Size(121, 23);
            this.comboBox_termStgs_Keyboard_CRLF.TabIndex = 7;
            this.comboBox_termStgs_Keyboard_CRLF.SelectedIndexChanged += new System.EventHandler(this.comboBox_termStgs_Keyboard_CRLF_SelectedIndexChanged);

            // 
            // mainTab_Macros
            // 
            this.mainTab_Macros.Controls.Add(this.tabControl8);
            this.mainTab_Macros.Location = new System.Drawing.Point(4, 5);
            this.mainTab_Macros.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.mainTab_Macros.Name = "mainTab_Macros";
            this.mainTab_Macros.Padding = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.mainTab_Macros.Size = new System.Drawing.Size(691, 526);
            this.mainTab_Macros.TabIndex = 2;
            this.mainTab_Macros.Text = "Macros";
            this.mainTab_Macros.UseVisualStyleBackColor = true;
            // 
            // tabControl8
            // 
            this.tabControl8.Controls.Add(this.tabPage8);
            this.tabControl8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl8.Location = new System.Drawing.Point(2, 0);
            this.tabControl8.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.tabControl8.MinimumSize = new System.Drawing.Size(683, 490);
            this.tabControl8.Name = "tabControl8";
            this.tabControl8.SelectedIndex = 0;
            this.tabControl8.Size = new System.Drawing.Size(689, 526);
            this.tabControl8.TabIndex = 8;
            // 
            // tabPage8
            // 
            this.tabPage8.Controls.Add(this.tableLayoutPanel5);
            this.tabPage8.Location = new System.Drawing.Point(4, 24);
            this.tabPage8.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.tabPage8.Name = "tabPage8";
            this.tabPage8.Padding = new System.Windows.Forms.Padding(0, 2, 2, 1);
            this.tabPage8.Size = new System.Drawing.Size(681, 498);
            this.tabPage8.TabIndex = 0;
            this.tabPage8.Text = "Terminal function key macros";
            this.tabPage8.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.BackColor = System.Drawing.Color.LightSkyBlue;
            this.tableLayoutPanel5.ColumnCount = 1;
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel5.Controls.Add(this.tableLayoutPanel_Macros_Definitions, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.groupBox_Macros_Codes, 0, 1);
            this.tableLayoutPanel5.Controls.Add(this.tableLayoutPanel16, 0, 3);
            this.tableLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel5.Location = new System.Drawing.Point(0, 2);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.RowCount = 5;
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 3F));
            this.tableLayoutPanel5.Size = new System.Drawing.Size(679, 495);
            this.tableLayoutPanel5.TabIndex = 0;
            // 
            // tableLayoutPanel_Macros_Definitions
            // 
            this.tableLayoutPanel_Macros_Definitions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel_Macros_Definitions.AutoSize = true;
            this.tableLayoutPanel_Macros_Definitions.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.tableLayoutPanel_Macros_Definitions.ColumnCount = 3;
            this.tableLayoutPanel_Macros_Definitions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel_Macros_Definitions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_Macros_Definitions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel_Macros_Definitions.Controls.Add(this.label_Macro_F3, 0, 2);
            this.tableLayoutPanel_Macros_Definitions.Controls.Add(this.label_Macros_F2, 0, 1);
            this.tableLayoutPanel_Macros_Definitions.Controls.Add(this.label_Macros_F1, 0, 0);
            this.tableLayoutPanel_Macros_Definitions.Controls.Add(this.label_Macro_F4, 0, 3);
            this.tableLayoutPanel_Macros_Definitions.Controls.Add(this.label1_Macro_F5, 0, 4);
            this.tableLayoutPanel_Macros_Definitions.Controls.Add(this.label_Macro_F6, 0, 5);
            this.tableLayoutPanel_Macros_Definitions.Controls.Add(this.label_Macro_F7, 0, 6);
            this.tableLayoutPanel_Macros_Definitions.Controls.Add(this.label_Macro_F8, 0, 7);
            this.tableLayoutPanel_Macros_Definitions.Controls.Add(this.label_Macro_F9, 0, 8);
            this.tableLayoutPanel_Macros_Definitions.Controls.Add(this.label_Macro_F10, 0, 9);
            this.tableLayoutPanel_Macros_Definitions.Controls.Add(this.label_Macro_F11, 0, 10);
            this.tableLayoutPanel_Macros_Definitions.Controls.Add(this.label_Macro_F12, 0, 11);
            this.tableLayoutPanel_Macros_Definitions.Location = new System.Drawing.Point(4, 5);
            this.tableLayoutPanel_Macros_Definitions.Margin = new System.Windows.Forms.Padding(4, 5, 4, 3);
            this.tableLayoutPanel_Macros_Definitions.Name = "tableLayoutPanel_Macros_Definitions";
            this.tableLayoutPanel_Macros_Definitions.RowCount = 13;
            this.tableLayoutPanel_Macros_Definitions.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel_Macros_Definitions.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel_Macros_Definitions.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel_Macros_Definitions.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel_Macros_Definitions.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel_Macros_Definitions.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel_Macros_Definitions.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel_Macros_Definitions.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel_Macros_Definitions.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel_Macros_Definitions.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel_Macros_Definitions.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel_Macros_Definitions.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel_Macros_Definitions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.tableLayoutPanel_Macros_Definitions.Size = new System.Drawing.Size(671, 181);
            this.tableLayoutPanel_Macros_Definitions.TabIndex = 2;
            // 
            // label_Macro_F3
            // 
            this.label_Macro_F3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label_Macro_F3.AutoSize = true;
            this.label_Macro_F3.Location = new System.Drawing.Point(3, 30);
            this.label_Macro_F3.Name = "label_Macro_F3";
            this.label_Macro_F3.Size = new System.Drawing.Size(28, 15);
            this.label_Macro_F3.TabIndex = 6;
            this.label_Macro_F3.Text = "F3";
            this.label_Macro_F3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_Macros_F2
            // 
            this.label_Macros_F2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label_Macros_F2.AutoSize = true;
            this.label_Macros_F2.Location = new System.Drawing.Point(3, 15);
            this.label_Macros_F2.Name = "label_Macros_F2";
            this.label_Macros_F2.Size = new System.Drawing.Size(28, 15);
            this.label_Macros_F2.TabIndex = 3;
            this.label_Macros_F2.Text = "F2";
            this.label_Macros_F2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_Macros_F1
            // 
            this.label_Macros_F1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label_Macros_F1.AutoSize = true;
            this.label_Macros_F1.Location = new System.Drawing.Point(3, 0);
            this.label_Macros_F1.Name = "label_Macros_F1";
            this.label_Macros_F1.Size = new System.Drawing.Size(28, 15);
            this.label_Macros_F1.TabIndex = 1;
            this.label_Macros_F1.Text = "F1";
            this.label_Macros_F1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_Macro_F4
            // 
            this.label_Macro_F4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label_Macro_F4.AutoSize = true;
            this.label_Macro_F4.Location = new System.Drawing.Point(3, 45);
            this.label_Macro_F4.Name = "label_Macro_F4";
            this.label_Macro_F4.Size = new System.Drawing.Size(28, 15);
            this.label_Macro_F4.TabIndex = 8;
            this.label_Macro_F4.Text = "F4";
            this.label_Macro_F4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label1_Macro_F5
            // 
            this.label1_Macro_F5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label1_Macro_F5.AutoSize = true;
            this.label1_Macro_F5.Location = new System.Drawing.Point(3, 60);
            this.label1_Macro_F5.Name = "label1_Macro_F5";
            this.label1_Macro_F5.Size = new System.Drawing.Size(28, 15);
            this.label1_Macro_F5.TabIndex = 9;
            this.label1_Macro_F5.Text = "F5";
            this.label1_Macro_F5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_Macro_F6
            // 
            this.label_Macro_F6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label_Macro_F6.AutoSize = true;
            this.label_Macro_F6.Location = new System.Drawing.Point(3, 75);
            this.label_Macro_F6.Name = "label_Macro_F6";
            this.label_Macro_F6.Size = new System.Drawing.Size(28, 15);
            this.label_Macro_F6.TabIndex = 10;
            this.label_Macro_F6.Text = "F6";
            this.label_Macro_F6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_Macro_F7
            // 
            this.label_Macro_F7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label_Macro_F7.AutoSize = true;
            this.label_Macro_F7.Location = new System.Drawing.Point(3, 90);
            this.label_Macro_F7.Name = "label_Macro_F7";
            this.label_Macro_F7.Size = new System.Drawing.Size(28, 15);
            this.label_Macro_F7.TabIndex = 11;
            this.label_Macro_F7.Text = "F7";
            this.label_Macro_F7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_Macro_F8
            // 
            this.label_Macro_F8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label_Macro_F8.AutoSize = true;
            this.label_Macro_F8.Location = new System.Drawing.Point(3, 105);
            this.label_Macro_F8.Name = "label_Macro_F8";
            this.label_Macro_F8.Size = new System.Drawing.Size(28, 15);
            this.label_Macro_F8.TabIndex = 12;
            this.label_Macro_F8.Text = "F8";
            this.label_Macro_F8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_Macro_F9
            // 
            this.label_Macro_F9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label_Macro_F9.AutoSize = true;
            this.label_Macro_F9.Location = new System.Drawing.Point(3, 120);
            this.label_Macro_F9.Name = "label_Macro_F9";
            this.label_Macro_F9.Size = new System.Drawing.Size(28, 15);
            this.label_Macro_F9.TabIndex = 13;
            this.label_Macro_F9.Text = "F9";
            this.label_Macro_F9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_Macro_F10
            // 
            this.label_Macro_F10.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label_Macro_F10.AutoSize = true;
            this.label_Macro_F10.Location = new System.Drawing.Point(3, 135);
            this.label_Macro_F10.Name = "label_Macro_F10";
            this.label_Macro_F10.Size = new System.Drawing.Size(28, 15);
            this.label_Macro_F10.TabIndex = 14;
            this.label_Macro_F10.Text = "F10";
            this.label_Macro_F10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_Macro_F11
            // 
            this.label_Macro_F11.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label_Macro_F11.AutoSize = true;
            this.label_Macro_F11.Location = new System.Drawing.Point(3, 150);
            this.label_Macro_F11.Name = "label_Macro_F11";
            this.label_Macro_F11.Size = new System.Drawing.Size(28, 15);
            this.label_Macro_F11.TabIndex = 15;
            this.label_Macro_F11.Text = "F11";
            this.label_Macro_F11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_Macro_F12
            // 
            this.label_Macro_F12.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label_Macro_F12.AutoSize = true;
            this.label_Macro_F12.Location = new System.Drawing.Point(3, 165);
            this.label_Macro_F12.Name = "label_Macro_F12";
            this.label_Macro_F12.Size = new System.Drawing.Size(28, 15);
            this.label_Macro_F12.TabIndex = 16;
            this.label_Macro_F12.Text = "F12";
            this.label_Macro_F12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupBox_Macros_Codes
            // 
            this.groupBox_Macros_Codes.AutoSize = false;
            this.groupBox_Macros_Codes.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.groupBox_Macros_Codes.Controls.Add(this.tableLayoutPanel_Codes);
            this.groupBox_Macros_Codes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox_Macros_Codes.Location = new System.Drawing.Point(4, 192);
            this.groupBox_Macros_Codes.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.groupBox_Macros_Codes.Name = "groupBox_Macros_Codes";
            this.groupBox_Macros_Codes.Size = new System.Drawing.Size(671, 122);
            this.groupBox_Macros_Codes.TabIndex = 3;
            this.groupBox_Macros_Codes.TabStop = false;
            this.groupBox_Macros_Codes.Text = "Codes to insert at cursor position into Macro definitions";
            // 
            // tableLayoutPanel_Codes
            // 
            this.tableLayoutPanel_Codes.AutoSize = true;
            this.tableLayoutPanel_Codes.BackColor = System.Drawing.SystemColors.Control;
            this.tableLayoutPanel_Codes.ColumnCount = 6;
            this.tableLayoutPanel_Codes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel_Codes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel_Codes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33334F));
            this.tableLayoutPanel_Codes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel_Codes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33334F));
            this.tableLayoutPanel_Codes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel_Codes.Controls.Add(this.button_MacroCodes_Counter, 5, 1);
            this.tableLayoutPanel_Codes.Controls.Add(this.comboBox_MacroCodes_Counter, 4, 1);
            this.tableLayoutPanel_Codes.Controls.Add(this.button_MacroCodes_EndOfLine, 3, 3);
            this.tableLayoutPanel_Codes.Controls.Add(this.comboBox_MacroCodes_EndOfLine, 2, 3);
            this.tableLayoutPanel_Codes.Controls.Add(this.button_MacroCodes_Characters, 3, 1);
            this.tableLayoutPanel_Codes.Controls.Add(this.comboBox_MacroCodes_Characters, 2, 1);
            this.tableLayoutPanel_Codes.Controls.Add(this.button_MacroCodes_CheckSum, 1, 3);
            this.tableLayoutPanel_Codes.Controls.Add(this.comboBox_MacroCodes_Checksum, 0, 3);
            this.tableLayoutPanel_Codes.Controls.Add(this.button_MacroCodes_DateTime, 1, 1);
            this.tableLayoutPanel_Codes.Controls.Add(this.comboBox_MacroCodes_DateTime, 0, 1);
            this.tableLayoutPanel_Codes.Controls.Add(this.comboBox_MacroCodes_Special, 4, 3);
            this.tableLayoutPanel_Codes.Controls.Add(this.button_MacroCodes_Special, 5, 3);
            this.tableLayoutPanel_Codes.Controls.Add(this.label14, 0, 0);
            this.tableLayoutPanel_Codes.Controls.Add(this.label15, 0, 2);
            this.tableLayoutPanel_Codes.Controls.Add(this.label16, 2, 0);
            this.tableLayoutPanel_Codes.Controls.Add(this.label17, 2, 2);
            this.tableLayoutPanel_Codes.Controls.Add(this.label18, 4, 2);
            this.tableLayoutPanel_Codes.Controls.Add(this.label19, 4, 0);
            this.tableLayoutPanel_Codes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel_Codes.Location = new System.Drawing.Point(3, 17);
            this.tableLayoutPanel_Codes.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.tableLayoutPanel_Codes.Name = "tableLayoutPanel_Codes";
            this.tableLayoutPanel_Codes.Padding = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.tableLayoutPanel_Codes.RowCount = 4;
            this.tableLayoutPanel_Codes.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel_Codes.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel_Codes.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel_Codes.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 29F));
            this.tableLayoutPanel_Codes.Size = new System.Drawing.Size(665, 102);
            this.tableLayoutPanel_Codes.TabIndex = 9;
            // 
            // button_MacroCodes_Counter
            // 
            this.button_MacroCodes_Counter.Location = new System.Drawing.Point(615, 24);
            this.button_MacroCodes_Counter.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this.button_MacroCodes_Counter.Name = "button_MacroCodes_Counter";
            this.button_MacroCodes_Counter.Size = new System.Drawing.Size(48, 25);
            this.button_MacroCodes_Counter.TabIndex = 19;
            this.button_MacroCodes_Counter.Text = "Insert";
            this.toolTip_Main.SetToolTip(this.button_MacroCodes_Counter, "Insert selected Counter code  into current Macro definition");
            this.button_MacroCodes_Counter.UseVisualStyleBackColor = true;
            this.button_MacroCodes_Counter.Click += new System.EventHandler(this.button_MacroCodes_Counter_Click);
            // 
            // comboBox_MacroCodes_Counter
            // 
            this.comboBox_MacroCodes_Counter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboBox_MacroCodes_Counter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_MacroCodes_Counter.FormattingEnabled = true;
            this.comboBox_MacroCodes_Counter.Location = new System.Drawing.Point(446, 25);
            this.comboBox_MacroCodes_Counter.Margin = new System.Windows.Forms.Padding(2, 1, 0, 0);
            this.comboBox_MacroCodes_Counter.Name = "comboBox_MacroCodes_Counter";
            this.comboBox_MacroCodes_Counter.Size = new System.Drawing.Size(168, 23);
            this.comboBox_MacroCodes_Counter.TabIndex = 18;
            this.comboBox_MacroCodes_Counter.SelectedIndexChanged += new System.EventHandler(this.comboBox_MacroCodes_Counter_SelectedIndexChanged);
            // 
            // button_MacroCodes_EndOfLine
            // 
            this.button_MacroCodes_EndOfLine.Location = new System.Drawing.Point(393, 73);
            this.button_MacroCodes_EndOfLine.Margin = new System.Windows.Forms.Padding(1, 0, 3, 4);
            this.button_MacroCodes_EndOfLine.Name = "button_MacroCodes_EndOfLine";
            this.button_MacroCodes_EndOfLine.Size = new System.Drawing.Size(48, 25);
            this.button_MacroCodes_EndOfLine.TabIndex = 17;
            this.button_MacroCodes_EndOfLine.Text = "Insert";
            this.toolTip_Main.SetToolTip(this.button_MacroCodes_EndOfLine, "Insert selected End of Line sequence code  into current Macro definition");
            this.button_MacroCodes_EndOfLine.UseVisualStyleBackColor = true;
            this.button_MacroCodes_EndOfLine.Click += new System.EventHandler(this.button_MacroCodes_EndOfLine_Click);
            // 
            // comboBox_MacroCodes_EndOfLine
            // 
            this.comboBox_MacroCodes_EndOfLine.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboBox_MacroCodes_EndOfLine.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_MacroCodes_EndOfLine.FormattingEnabled = true;
            this.comboBox_MacroCodes_EndOfLine.Location = new System.Drawing.Point(224, 74);
            this.comboBox_MacroCodes_EndOfLine.Margin = new System.Windows.Forms.Padding(2, 1, 0, 4);
            this.comboBox_MacroCodes_EndOfLine.Name = "comboBox_MacroCodes_EndOfLine";
            this.comboBox_MacroCodes_EndOfLine.Size = new System.Drawing.Size(168, 23);
            this.comboBox_MacroCodes_EndOfLine.TabIndex = 16;
            this.comboBox_MacroCodes_EndOfLine.SelectedIndexChanged += new System.EventHandler(this.comboBox_MacroCodes_EndOfLine_SelectedIndexChanged);
            // 
            // button_MacroCodes_Characters
            // 
            this.button_MacroCodes_Characters.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.button_MacroCodes_Characters.Location = new System.Drawing.Point(393, 24);
            this.button_MacroCodes_Characters.Margin = new System.Windows.Forms.Padding(1, 0, 3, 0);
            this.button_MacroCodes_Characters.Name = "button_MacroCodes_Characters";
            this.button_MacroCodes_Characters.Size = new System.Drawing.Size(48, 25);
            this.button_MacroCodes_Characters.TabIndex = 15;
            this.button_MacroCodes_Characters.Text = "Insert";
            this.toolTip_Main.SetToolTip(this.button_MacroCodes_Characters, "Insert selected Character Code(s) into current Macro definition");
            this.button_MacroCodes_Characters.UseVisualStyleBackColor = true;
            this.button_MacroCodes_Characters.Click += new System.EventHandler(this.button_MacroCodes_Characters_Click);
            // 
            // comboBox_MacroCodes_Characters
            // 
            this.comboBox_MacroCodes_Characters.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboBox_MacroCodes_Characters.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_MacroCodes_Characters.FormattingEnabled = true;
            this.comboBox_MacroCodes_Characters.Location = new System.Drawing.Point(224, 25);
            this.comboBox_MacroCodes_Characters.Margin = new System.Windows.Forms.Padding(2, 1, 0, 0);
            this.comboBox_MacroCodes_Characters.Name = "comboBox_MacroCodes_Characters";
            this.comboBox_MacroCodes_Characters.Size = new System.Drawing.Size(168, 23);
            this.comboBox_MacroCodes_Characters.TabIndex = 14;
            this.comboBox_MacroCodes_Characters.SelectedIndexChanged += new System.EventHandler(this.comboBox_MacroCodes_Characters_SelectedIndexChanged);
            // 
            // button_MacroCodes_CheckSum
            // 
            this.button_MacroCodes_CheckSum.Location = new System.Drawing.Point(171, 73);
            this.button_MacroCodes_CheckSum.Margin = new System.Windows.Forms.Padding(1, 0, 3, 4);
            this.button_MacroCodes_CheckSum.Name = "button_MacroCodes_CheckSum";
            this.button_MacroCodes_CheckSum.Size = new System.Drawing.Size(48, 25);
            this.button_MacroCodes_CheckSum.TabIndex = 13;
            this.button_MacroCodes_CheckSum.Text = "Insert";
            this.toolTip_Main.SetToolTip(this.button_MacroCodes_CheckSum, "Insert selected Checksum code  into current Macro definition");
            this.button_MacroCodes_CheckSum.UseVisualStyleBackColor = true;
            this.button_MacroCodes_CheckSum.Click += new System.EventHandler(this.button_MacroCodes_CheckSum_Click);
            // 
            // comboBox_MacroCodes_Checksum
            // 
            this.comboBox_MacroCodes_Checksum.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboBox_MacroCodes_Checksum.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_MacroCodes_Checksum.FormattingEnabled = true;
            this.comboBox_MacroCodes_Checksum.Location = new System.Drawing.Point(4, 74);
            this.comboBox_MacroCodes_Checksum.Margin = new System.Windows.Forms.Padding(3, 1, 0, 4);
            this.comboBox_MacroCodes_Checksum.Name = "comboBox_MacroCodes_Checksum";
            this.comboBox_MacroCodes_Checksum.Size = new System.Drawing.Size(166, 23);
            this.comboBox_MacroCodes_Checksum.TabIndex = 12;
            this.comboBox_MacroCodes_Checksum.SelectedIndexChanged += new System.EventHandler(this.comboBox_MacroCodes_Checksum_SelectedIndexChanged);
            // 
            // button_MacroCodes_DateTime
            // 
            this.button_MacroCodes_DateTime.Location = new System.Drawing.Point(171, 24);
            this.button_MacroCodes_DateTime.Margin = new System.Windows.Forms.Padding(1, 0, 3, 0);
            this.button_MacroCodes_DateTime.Name = "button_MacroCodes_DateTime";
            this.button_MacroCodes_DateTime.Size = new System.Drawing.Size(48, 25);
            this.button_MacroCodes_DateTime.TabIndex = 11;
            this.button_MacroCodes_DateTime.Text = "Insert";
            this.toolTip_Main.SetToolTip(this.button_MacroCodes_DateTime, "Insert selected Date and Time code  into current Macro definition");
            this.button_MacroCodes_DateTime.UseVisualStyleBackColor = true;
            this.button_MacroCodes_DateTime.Click += new System.EventHandler(this.button_MacroCodes_DateTime_Click);
            // 
            // comboBox_MacroCodes_DateTime
            // 
            this.comboBox_MacroCodes_DateTime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboBox_MacroCodes_DateTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_MacroCodes_DateTime.FormattingEnabled = true;
            this.comboBox_MacroCodes_DateTime.Location = new System.Drawing.Point(4, 25);
            this.comboBox_MacroCodes_DateTime.Margin = new System.Windows.Forms.Padding(3, 1, 0, 0);
            this.comboBox_MacroCodes_DateTime.Name = "comboBox_MacroCodes_DateTime";
            this.comboBox_MacroCodes_DateTime.Size = new System.Drawing.Size(166, 23);
            this.comboBox_MacroCodes_DateTime.TabIndex = 10;
            this.comboBox_MacroCodes_DateTime.SelectedIndexChanged += new System.EventHandler(this.comboBox_MacroCodes_DateTime_SelectedIndexChanged);
            // 
            // comboBox_MacroCodes_Special
            // 
            this.comboBox_MacroCodes_Special.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboBox_MacroCodes_Special.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_MacroCodes_Special.FormattingEnabled = true;
            this.comboBox_MacroCodes_Special.Location = new System.Drawing.Point(446, 74);
            this.comboBox_MacroCodes_Special.Margin = new System.Windows.Forms.Padding(2, 1, 0, 4);
            this.comboBox_MacroCodes_Special.Name = "comboBox_MacroCodes_Special";
            this.comboBox_MacroCodes_Special.Size = new System.Drawing.Size(168, 23);
            this.comboBox_MacroCodes_Special.TabIndex = 20;
            this.comboBox_MacroCodes_Special.SelectedIndexChanged += new System.EventHandler(this.comboBox_MacroCodes_Special_SelectedIndexChanged);
            // 
            // button_MacroCodes_Special
            // 
            this.button_MacroCodes_Special.Location = new System.Drawing.Point(615, 73);
            this.button_MacroCodes_Special.Margin = new System.Windows.Forms.Padding(1, 0, 1, 4);
            this.button_MacroCodes_Special.Name = "button_MacroCodes_Special";
            this.button_MacroCodes_Special.Size = new System.Drawing.Size(48, 25);
            this.button_MacroCodes_Special.TabIndex = 21;
            this.button_MacroCodes_Special.Text = "Insert";
            this.toolTip_Main.SetToolTip(this.button_MacroCodes_Special, "Insert selected Special Function code  into current Macro definition");
            this.button_MacroCodes_Special.UseVisualStyleBackColor = true;
            this.button_MacroCodes_Special.Click += new System.EventHandler(this.button_MacroCodes_Special_Click);
            // 
            // label14
            // 
            this.label14.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(4, 7);
            this.label14.Margin = new System.Windows.Forms.Padding(3, 7, 3, 2);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(88, 15);
            this.label14.TabIndex = 0;
            this.label14.Text = "Date and Time";
            // 
            // label15
            // 
            this.label15.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(4, 56);
            this.label15.Margin = new System.Windows.Forms.Padding(3, 7, 3, 2);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(67, 15);
            this.label15.TabIndex = 1;
            this.label15.Text = "Checksum";
            // 
            // label16
            // 
            this.label16.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(225, 7);
            this.label16.Margin = new System.Windows.Forms.Padding(3, 7, 3, 2);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(68, 15);
            this.label16.TabIndex = 8;
            this.label16.Text = "Characters";
            // 
            // label17
            // 
            this.label17.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(225, 56);
            this.label17.Margin = new System.Windows.Forms.Padding(3, 7, 3, 2);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(69, 15);
            this.label17.TabIndex = 8;
            this.label17.Text = "End of Line";
            // 
            // label18
            // 
            this.label18.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(447, 56);
        }
    }
}
