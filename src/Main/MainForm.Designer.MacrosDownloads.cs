/*
 * Sets layout, text and event handlers for the macro buttons and the Downloads tab controls.
 */
namespace Main {
    using System;
    using System.Windows.Forms;
    using System.Drawing;
    using System.Security.Cryptography;
    using System.Collections.Generic;

    public partial class MainForm : Form {

        private void InitializeComponentPart3() {

            label18.Margin = new Padding(3, 7, 3, 2);
            label18.Name = "label18";
            label18.Size = new Size(98, 15);
            label18.TabIndex = 10;
            label18.Text = "Special Function";

            // 
            // label19
            // 
            label19.Anchor = ((AnchorStyles)((AnchorStyles.Left)));
            label19.AutoSize = true;
            label19.Location = new Point(447, 7);
            label19.Margin = new Padding(3, 7, 3, 2);
            label19.Name = "label19";
            label19.Size = new Size(51, 15);
            label19.TabIndex = 9;
            label19.Text = "Counter";

            // 
            // tableLayoutPanel16 (Bottom buttons)
            // 
            tableLayoutPanel16.ColumnCount = 2;
            tableLayoutPanel16.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel16.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel16.Controls.Add(button_Macros_Save, 0, 0);
            tableLayoutPanel16.Controls.Add(button_Macros_Terminal, 1, 0);
            tableLayoutPanel16.Dock = DockStyle.Fill;
            tableLayoutPanel16.Location = new Point(0, 462);
            tableLayoutPanel16.Margin = new Padding(0, 0, 1, 0);
            tableLayoutPanel16.Name = "tableLayoutPanel16";
            tableLayoutPanel16.RowCount = 1;
            tableLayoutPanel16.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel16.Size = new Size(678, 30);
            tableLayoutPanel16.TabIndex = 51;

            // 
            // button_Macros_Save
            // 
            button_Macros_Save.Dock = DockStyle.Fill;
            button_Macros_Save.Location = new Point(0, 0);
            button_Macros_Save.Margin = new Padding(0);
            button_Macros_Save.Name = "button_Macros_Save";
            button_Macros_Save.Padding = new Padding(0, 1, 0, 0);
            button_Macros_Save.Size = new Size(339, 30);
            button_Macros_Save.TabIndex = 50;
            button_Macros_Save.Text = "Save to Preferences";
            button_Macros_Save.UseVisualStyleBackColor = true;
            button_Macros_Save.Click += button_Macros_Save_Click;
            button_Macros_Save.Paint += Button_Paint;

            // 
            // button_Macros_Terminal
            // 
            button_Macros_Terminal.Dock = DockStyle.Fill;
            button_Macros_Terminal.Location = new Point(339, 0);
            button_Macros_Terminal.Margin = new Padding(0, 0, 1, 0);
            button_Macros_Terminal.Name = "button_Macros_Terminal";
            button_Macros_Terminal.Padding = new Padding(0, 1, 0, 0);
            button_Macros_Terminal.Size = new Size(338, 30);
            button_Macros_Terminal.TabIndex = 51;
            button_Macros_Terminal.Text = "Show Terminal";
            button_Macros_Terminal.UseVisualStyleBackColor = true;
            button_Macros_Terminal.Click += button_Macros_Terminal_Click;
            button_Macros_Terminal.Paint += Button_Paint;

            // 
            // mainTab_Downloads
            // 
            mainTab_Downloads.Controls.Add(tableLayoutPanel26);
            mainTab_Downloads.Location = new Point(4, 5);
            mainTab_Downloads.Margin = new Padding(0);
            mainTab_Downloads.Name = "mainTab_Downloads";
            mainTab_Downloads.Padding = new Padding(2, 0, 0, 0);
            mainTab_Downloads.Size = new Size(691, 526);
            mainTab_Downloads.TabIndex = 3;
            mainTab_Downloads.Text = "Downloads";
            mainTab_Downloads.UseVisualStyleBackColor = true;

            // 
            // tableLayoutPanel26
            // 
            tableLayoutPanel26.ColumnCount = 1;
            tableLayoutPanel26.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel26.Controls.Add(tabControl7, 0, 0);
            tableLayoutPanel26.Dock = DockStyle.Fill;
            tableLayoutPanel26.Location = new Point(2, 0);
            tableLayoutPanel26.Margin = new Padding(0);
            tableLayoutPanel26.Name = "tableLayoutPanel26";
            tableLayoutPanel26.RowCount = 2;
            tableLayoutPanel26.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel26.RowStyles.Add(new RowStyle());
            tableLayoutPanel26.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayoutPanel26.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayoutPanel26.Size = new Size(689, 526);
            tableLayoutPanel26.TabIndex = 1;

            // 
            // tabControl7
            // 
            tabControl7.Controls.Add(tabPage7);
            tabControl7.Dock = DockStyle.Fill;
            tabControl7.Location = new Point(0, 0);
            tabControl7.Margin = new Padding(0);
            tabControl7.Name = "tabControl7";
            tabControl7.Padding = new Point(0, 0);
            tabControl7.SelectedIndex = 0;
            tabControl7.Size = new Size(689, 526);
            tabControl7.TabIndex = 8;

            // 
            // tabPage7
            // 
            tabPage7.Controls.Add(tableLayoutPanel_Downloads_Main);
            tabPage7.Location = new Point(4, 24);
            tabPage7.Margin = new Padding(0);
            tabPage7.Name = "tabPage7";
            tabPage7.Padding = new Padding(0, 2, 2, 1);
            tabPage7.Size = new Size(681, 498);
            tabPage7.TabIndex = 0;
            tabPage7.Text = "Download recorded data from connected ElsaLix units";
            tabPage7.UseVisualStyleBackColor = true;

            // 
            // tableLayoutPanel_Downloads_Main
            //
            tableLayoutPanel_Downloads_Main.BackColor = Color.LightSkyBlue;
            tableLayoutPanel_Downloads_Main.ColumnCount = 3;
            tableLayoutPanel_Downloads_Main.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel_Downloads_Main.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 640F));
            tableLayoutPanel_Downloads_Main.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel_Downloads_Main.Controls.Add(tableLayoutPanel_Update_Inner, 1, 1);
            tableLayoutPanel_Downloads_Main.Dock = DockStyle.Fill;
            tableLayoutPanel_Downloads_Main.Location = new Point(0, 2);
            tableLayoutPanel_Downloads_Main.Name = "tableLayoutPanel_Downloads_Main";
            tableLayoutPanel_Downloads_Main.RowCount = 3;
            tableLayoutPanel_Downloads_Main.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tableLayoutPanel_Downloads_Main.RowStyles.Add(new RowStyle(SizeType.Absolute, 450F));
            tableLayoutPanel_Downloads_Main.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tableLayoutPanel_Downloads_Main.Size = new Size(679, 495);
            tableLayoutPanel_Downloads_Main.TabIndex = 7;

            // 
            // tableLayoutPanel_Update_Inner
            // 
            tableLayoutPanel_Update_Inner.ColumnCount = 1;
            tableLayoutPanel_Update_Inner.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel_Update_Inner.Controls.Add(groupBox_Downloads_Info, 0, 0);
            tableLayoutPanel_Update_Inner.Controls.Add(groupBox_Downloads_DataTransfers, 0, 1);
            tableLayoutPanel_Update_Inner.Dock = DockStyle.Fill;
            tableLayoutPanel_Update_Inner.Location = new Point(19, 22);
            tableLayoutPanel_Update_Inner.Margin = new Padding(0);
            tableLayoutPanel_Update_Inner.Name = "tableLayoutPanel_Update_Inner";
            tableLayoutPanel_Update_Inner.RowCount = 2;
            tableLayoutPanel_Update_Inner.RowStyles.Add(new RowStyle(SizeType.Absolute, 180F));
            tableLayoutPanel_Update_Inner.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel_Update_Inner.Size = new Size(640, 450);
            tableLayoutPanel_Update_Inner.TabIndex = 0;

            // 
            // groupBox_Downloads_Info
            //
            groupBox_Downloads_Info.BackColor = SystemColors.Control;
            groupBox_Downloads_Info.Controls.Add(tableLayoutPanel24);
            groupBox_Downloads_Info.Dock = DockStyle.Fill;
            groupBox_Downloads_Info.Location = new Point(0, 0);
            groupBox_Downloads_Info.Margin = new Padding(0);
            groupBox_Downloads_Info.Name = "groupBox_Downloads_Info";
            groupBox_Downloads_Info.Padding = new Padding(0);
            groupBox_Downloads_Info.Size = new Size(640, 180);
            groupBox_Downloads_Info.TabIndex = 0;
            groupBox_Downloads_Info.TabStop = false;
            groupBox_Downloads_Info.Text = "Unit Information";

            // 
            // tableLayoutPanel24
            // 
            tableLayoutPanel24.ColumnCount = 1;
            tableLayoutPanel24.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel24.Controls.Add(label_Downloads_UnitInfo_Banner, 0, 0);
            tableLayoutPanel24.Controls.Add(tabControl_Downloads_InfoTabs, 0, 1);
            tableLayoutPanel24.Controls.Add(tableLayoutPanel_Downloads_ControlBar, 0, 2);
            tableLayoutPanel24.Dock = DockStyle.Fill;
            tableLayoutPanel24.Location = new Point(0, 14);
            tableLayoutPanel24.Margin = new Padding(0);
            tableLayoutPanel24.Name = "tableLayoutPanel24";
            tableLayoutPanel24.RowCount = 3;
            tableLayoutPanel24.RowStyles.Add(new RowStyle());
            tableLayoutPanel24.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel24.RowStyles.Add(new RowStyle());
            tableLayoutPanel24.Size = new Size(640, 166);
            tableLayoutPanel24.TabIndex = 3;

            // 
            // label_Downloads_UnitInfo_Banner
            // 
            label_Downloads_UnitInfo_Banner.BackColor = Color.FromArgb(255, 255, 128);
            label_Downloads_UnitInfo_Banner.BorderStyle = BorderStyle.FixedSingle;
            label_Downloads_UnitInfo_Banner.Dock = DockStyle.Fill;
            label_Downloads_UnitInfo_Banner.Font = new Font("Arial", 13F);
            label_Downloads_UnitInfo_Banner.Location = new Point(9, 6);
            label_Downloads_UnitInfo_Banner.Margin = new Padding(9, 6, 9, 1);
            label_Downloads_UnitInfo_Banner.Name = "label_Downloads_UnitInfo_Banner";
            label_Downloads_UnitInfo_Banner.Size = new Size(622, 25);
            label_Downloads_UnitInfo_Banner.TabIndex = 0;
            label_Downloads_UnitInfo_Banner.Text = "Searching for a unit";
            label_Downloads_UnitInfo_Banner.TextAlign = ContentAlignment.MiddleCenter;

            // 
            // tabControl_Downloads_InfoTabs
            // 
            tabControl_Downloads_InfoTabs.Appearance = TabAppearance.Buttons;
            tabControl_Downloads_InfoTabs.Controls.Add(tabPage_Downloads_InfoPage1);
            tabControl_Downloads_InfoTabs.Controls.Add(tabPage_Downloads_InfoPage2);
            tabControl_Downloads_InfoTabs.Dock = DockStyle.Fill;
            tabControl_Downloads_InfoTabs.ItemSize = new Size(0, 1);
            tabControl_Downloads_InfoTabs.Location = new Point(3, 32);
            tabControl_Downloads_InfoTabs.Margin = new Padding(3, 0, 3, 0);
            tabControl_Downloads_InfoTabs.Name = "tabControl_Downloads_InfoTabs";
            tabControl_Downloads_InfoTabs.Padding = new Point(0, 2);
            tabControl_Downloads_InfoTabs.SelectedIndex = 0;
            tabControl_Downloads_InfoTabs.Size = new Size(634, 98);
            tabControl_Downloads_InfoTabs.SizeMode = TabSizeMode.Fixed;
            tabControl_Downloads_InfoTabs.TabIndex = 2;

            // 
            // tabPage_Downloads_InfoPage1
            // 
            tabPage_Downloads_InfoPage1.Controls.Add(tableLayoutPanel9);
            tabPage_Downloads_InfoPage1.Location = new Point(4, 5);
            tabPage_Downloads_InfoPage1.Margin = new Padding(0);
            tabPage_Downloads_InfoPage1.Name = "tabPage_Downloads_InfoPage1";
            tabPage_Downloads_InfoPage1.Size = new Size(626, 89);
            tabPage_Downloads_InfoPage1.TabIndex = 0;
            tabPage_Downloads_InfoPage1.Text = "tabPage1";
            tabPage_Downloads_InfoPage1.UseVisualStyleBackColor = true;

            // 
            // tableLayoutPanel9
            // 
            tableLayoutPanel9.ColumnCount = 1;
            tableLayoutPanel9.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel9.Controls.Add(label_Downloads_InfoText1, 0, 0);
            tableLayoutPanel9.Controls.Add(label_Downloads_InfoText2, 0, 1);
            tableLayoutPanel9.Controls.Add(label_Downloads_InfoText3, 0, 2);
            tableLayoutPanel9.Controls.Add(label_Downloads_InfoText4, 0, 3);
            tableLayoutPanel9.Dock = DockStyle.Fill;
            tableLayoutPanel9.Location = new Point(0, 0);
            tableLayoutPanel9.Margin = new Padding(3, 2, 3, 0);
            tableLayoutPanel9.Name = "tableLayoutPanel9";
            tableLayoutPanel9.Padding = new Padding(2, 0, 2, 0);
            tableLayoutPanel9.RowCount = 5;
            tableLayoutPanel9.RowStyles.Add(new RowStyle());
            tableLayoutPanel9.RowStyles.Add(new RowStyle());
            tableLayoutPanel9.RowStyles.Add(new RowStyle());
            tableLayoutPanel9.RowStyles.Add(new RowStyle());
            tableLayoutPanel9.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel9.Size = new Size(626, 89);
            tableLayoutPanel9.TabIndex = 0;

            // 
            // label_Downloads_InfoText1
            // 
            label_Downloads_InfoText1.BackColor = Color.FromArgb(255, 255, 192);
            label_Downloads_InfoText1.Dock = DockStyle.Fill;
            label_Downloads_InfoText1.Location = new Point(2, 0);
            label_Downloads_InfoText1.Margin = new Padding(0, 0, 0, 1);
            label_Downloads_InfoText1.Name = "label_Downloads_InfoText1";
            label_Downloads_InfoText1.Size = new Size(622, 21);
            label_Downloads_InfoText1.TabIndex = 0;
            label_Downloads_InfoText1.Text = "*  Connect an ElsaLix unit via a NULL modem serial port cable to this computer.";
            label_Downloads_InfoText1.TextAlign = ContentAlignment.MiddleLeft;

            // 
            // label_Downloads_InfoText2
            // 
            label_Downloads_InfoText2.BackColor = Color.FromArgb(255, 255, 192);
            label_Downloads_InfoText2.Dock = DockStyle.Fill;
            label_Downloads_InfoText2.Location = new Point(2, 23);
            label_Downloads_InfoText2.Margin = new Padding(0, 1, 0, 1);
            label_Downloads_InfoText2.Name = "label_Downloads_InfoText2";
            label_Downloads_InfoText2.Size = new Size(622, 21);
            label_Downloads_InfoText2.TabIndex = 1;
            label_Downloads_InfoText2.Text = "*  Ensure unit is powered on and in playback mode (single flashing green LED).";
            label_Downloads_InfoText2.TextAlign = ContentAlignment.MiddleLeft;

            // 
            // label_Downloads_InfoText3
            // 
            label_Downloads_InfoText3.BackColor = Color.FromArgb(255, 255, 192);
            label_Downloads_InfoText3.Dock = DockStyle.Fill;
            label_Downloads_InfoText3.Location = new Point(2, 46);
            label_Downloads_InfoText3.Margin = new Padding(0, 1, 0, 1);
            label_Downloads_InfoText3.Name = "label_Downloads_InfoText3";
            label_Downloads_InfoText3.Size = new Size(622, 21);
            label_Downloads_InfoText3.TabIndex = 2;
            label_Downloads_InfoText3.Text = "*  AntiTermPro terminal settings must match unit menu system serial port settings.";
            label_Downloads_InfoText3.TextAlign = ContentAlignment.MiddleLeft;

            // 
            // label_Downloads_InfoText4
            // 
            label_Downloads_InfoText4.BackColor = Color.FromArgb(255, 255, 192);
            label_Downloads_InfoText4.Dock = DockStyle.Fill;
            label_Downloads_InfoText4.Location = new Point(2, 69);
            label_Downloads_InfoText4.Margin = new Padding(0, 1, 0, 1);
            label_Downloads_InfoText4.Name = "label_Downloads_InfoText4";
            label_Downloads_InfoText4.Size = new Size(622, 21);
            label_Downloads_InfoText4.TabIndex = 3;
            label_Downloads_InfoText4.Text = "*  No data playback (more than one green flash).  Press 'Off' button to stop playback.";
            label_Downloads_InfoText4.TextAlign = ContentAlignment.MiddleLeft;
            label_Downloads_InfoText4.Click += label_Downloads_InfoText4_Click;

            // 
            // tabPage_Downloads_InfoPage2
            // 
            tabPage_Downloads_InfoPage2.Controls.Add(tableLayoutPanel10);
            tabPage_Downloads_InfoPage2.Location = new Point(4, 5);
            tabPage_Downloads_InfoPage2.Margin = new Padding(0, 3, 3, 3);
            tabPage_Downloads_InfoPage2.Name = "tabPage_Downloads_InfoPage2";
            tabPage_Downloads_InfoPage2.Padding = new Padding(0, 3, 0, 3);
            tabPage_Downloads_InfoPage2.Size = new Size(626, 90);
            tabPage_Downloads_InfoPage2.TabIndex = 1;
            tabPage_Downloads_InfoPage2.Text = "tabPage2";
            tabPage_Downloads_InfoPage2.UseVisualStyleBackColor = true;

            // 
            // tableLayoutPanel10
            // 
            tableLayoutPanel10.ColumnCount = 4;
            tableLayoutPanel10.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel10.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 42F));
            tableLayoutPanel10.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel10.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 58F));
            tableLayoutPanel10.Controls.Add(label_Downloads_UnitInfo_MediaCapacity, 3, 3);
            tableLayoutPanel10.Controls.Add(label_Downloads_UnitInfo_8, 2, 3);
            tableLayoutPanel10.Controls.Add(label_Downloads_UnitInfo_OperatingMode, 1, 3);
            tableLayoutPanel10.Controls.Add(label_Downloads_UnitInfo_4, 0, 3);
            tableLayoutPanel10.Controls.Add(label_Downloads_UnitInfo_MediaUsed, 3, 2);
            tableLayoutPanel10.Controls.Add(label_Downloads_UnitInfo_7, 2, 2);
            tableLayoutPanel10.Controls.Add(label_Downloads_UnitInfo_Version, 1, 2);
            tableLayoutPanel10.Controls.Add(label_Downloads_UnitInfo_3, 0, 2);
            tableLayoutPanel10.Controls.Add(label_Downloads_UnitInfo_RecordedCh2, 3, 1);
            tableLayoutPanel10.Controls.Add(label_Downloads_UnitInfo_6, 2, 1);
            tableLayoutPanel10.Controls.Add(label_Downloads_UnitInfo_SerialNumber, 1, 1);
            tableLayoutPanel10.Controls.Add(label_Downloads_UnitInfo_2, 0, 1);
            tableLayoutPanel10.Controls.Add(label_Downloads_UnitInfo_RecordedCh1, 3, 0);
            tableLayoutPanel10.Controls.Add(label_Downloads_UnitInfo_5, 2, 0);
            tableLayoutPanel10.Controls.Add(label_Downloads_UnitInfo_ConnectedUnit, 1, 0);
            tableLayoutPanel10.Controls.Add(label_Downloads_UnitInfo_1, 0, 0);
            tableLayoutPanel10.Dock = DockStyle.Fill;
            tableLayoutPanel10.Location = new Point(0, 3);
            tableLayoutPanel10.Margin = new Padding(0, 3, 0, 3);
            tableLayoutPanel10.Name = "tableLayoutPanel10";
            tableLayoutPanel10.Padding = new Padding(2, 0, 2, 0);
            tableLayoutPanel10.RowCount = 4;
            tableLayoutPanel10.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
            tableLayoutPanel10.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
            tableLayoutPanel10.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
            tableLayoutPanel10.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
            tableLayoutPanel10.Size = new Size(626, 84);
            tableLayoutPanel10.TabIndex = 0;

            // 
            // label_Downloads_UnitInfo_MediaCapacity
            // 
            label_Downloads_UnitInfo_MediaCapacity.AutoSize = true;
            label_Downloads_UnitInfo_MediaCapacity.BackColor = Color.White;
            label_Downloads_UnitInfo_MediaCapacity.Dock = DockStyle.Fill;
            label_Downloads_UnitInfo_MediaCapacity.Location = new Point(382, 64);
            label_Downloads_UnitInfo_MediaCapacity.Margin = new Padding(0, 1, 0, 1);
            label_Downloads_UnitInfo_MediaCapacity.Name = "label_Downloads_UnitInfo_MediaCapacity";
            label_Downloads_UnitInfo_MediaCapacity.Padding = new Padding(2, 0, 0, 0);
            label_Downloads_UnitInfo_MediaCapacity.Size = new Size(242, 19);
            label_Downloads_UnitInfo_MediaCapacity.TabIndex = 15;
            label_Downloads_UnitInfo_MediaCapacity.Text = "-";
            label_Downloads_UnitInfo_MediaCapacity.TextAlign = ContentAlignment.MiddleLeft;

            // 
            // label_Downloads_UnitInfo_8
            // 
            label_Downloads_UnitInfo_8.AutoSize = true;
            label_Downloads_UnitInfo_8.BackColor = Color.FromArgb(192, 255, 192);
            label_Downloads_UnitInfo_8.Dock = DockStyle.Fill;
            label_Downloads_UnitInfo_8.Location = new Point(281, 64);
            label_Downloads_UnitInfo_8.Margin = new Padding(0, 1, 0, 1);
            label_Downloads_UnitInfo_8.Name = "label_Downloads_UnitInfo_8";
            label_Downloads_UnitInfo_8.Padding = new Padding(2, 0, 4, 0);
            label_Downloads_UnitInfo_8.Size = new Size(101, 19);
            label_Downloads_UnitInfo_8.TabIndex = 14;
            label_Downloads_UnitInfo_8.Text = "Media Capacity";
            label_Downloads_UnitInfo_8.TextAlign = ContentAlignment.MiddleLeft;

            // 
            // label_Downloads_UnitInfo_OperatingMode
            // 
            label_Downloads_UnitInfo_OperatingMode.AutoSize = true;
            label_Downloads_UnitInfo_OperatingMode.BackColor = Color.White;
            label_Downloads_UnitInfo_OperatingMode.Dock = DockStyle.Fill;
            label_Downloads_UnitInfo_OperatingMode.Location = new Point(107, 64);
            label_Downloads_UnitInfo_OperatingMode.Margin = new Padding(0, 1, 0, 1);
            label_Downloads_UnitInfo_OperatingMode.Name = "label_Downloads_UnitInfo_OperatingMode";
            label_Downloads_UnitInfo_OperatingMode.Padding = new Padding(2, 0, 0, 0);
            label_Downloads_UnitInfo_OperatingMode.Size = new Size(174, 19);
            label_Downloads_UnitInfo_OperatingMode.TabIndex = 13;
            label_Downloads_UnitInfo_OperatingMode.Text = "-";
            label_Downloads_UnitInfo_OperatingMode.TextAlign = ContentAlignment.MiddleLeft;

            // 
            // label_Downloads_UnitInfo_4
            // 
            label_Downloads_UnitInfo_4.AutoSize = true;
            label_Downloads_UnitInfo_4.BackColor = Color.FromArgb(192, 255, 192);
            label_Downloads_UnitInfo_4.Dock = DockStyle.Fill;
            label_Downloads_UnitInfo_4.Location = new Point(2, 64);
            label_Downloads_UnitInfo_4.Margin = new Padding(0, 1, 0, 1);
            label_Downloads_UnitInfo_4.Name = "label_Downloads_UnitInfo_4";
            label_Downloads_UnitInfo_4.Padding = new Padding(2, 0, 4, 0);
            label_Downloads_UnitInfo_4.Size = new Size(105, 19);
            label_Downloads_UnitInfo_4.TabIndex = 12;
            label_Downloads_UnitInfo_4.Text = "Operating Mode";
            label_Downloads_UnitInfo_4.TextAlign = ContentAlignment.MiddleLeft;

            // 
            // label_Downloads_UnitInfo_MediaUsed
            // 
            label_Downloads_UnitInfo_MediaUsed.AutoSize = true;
            label_Downloads_UnitInfo_MediaUsed.BackColor = Color.White;
            label_Downloads_UnitInfo_MediaUsed.Dock = DockStyle.Fill;
            label_Downloads_UnitInfo_MediaUsed.Location = new Point(382, 43);
            label_Downloads_UnitInfo_MediaUsed.Margin = new Padding(0, 1, 0, 1);
            label_Downloads_UnitInfo_MediaUsed.Name = "label_Downloads_UnitInfo_MediaUsed";
            label_Downloads_UnitInfo_MediaUsed.Padding = new Padding(2, 0, 0, 0);
            label_Downloads_UnitInfo_MediaUsed.Size = new Size(242, 19);
            label_Downloads_UnitInfo_MediaUsed.TabIndex = 11;
            label_Downloads_UnitInfo_MediaUsed.Text = "-";
            label_Downloads_UnitInfo_MediaUsed.TextAlign = ContentAlignment.MiddleLeft;

            // 
            // label_Downloads_UnitInfo_7
            // 
            label_Downloads_UnitInfo_7.AutoSize = true;
            label_Downloads_UnitInfo_7.BackColor = Color.FromArgb(192, 255, 192);
            label_Downloads_UnitInfo_7.Dock = DockStyle.Fill;
            label_Downloads_UnitInfo_7.Location = new Point(281, 43);
            label_Downloads_UnitInfo_7.Margin = new Padding(0, 1, 0, 1);
            label_Downloads_UnitInfo_7.Name = "label_Downloads_UnitInfo_7";
            label_Downloads_UnitInfo_7.Padding = new Padding(2, 0, 4, 0);
            label_Downloads_UnitInfo_7.Size = new Size(101, 19);
            label_Downloads_UnitInfo_7.TabIndex = 10;
            label_Downloads_UnitInfo_7.Text = "Media Used";
            label_Downloads_UnitInfo_7.TextAlign = ContentAlignment.MiddleLeft;

            // 
            // label_Downloads_UnitInfo_Version
            // 
            label_Downloads_UnitInfo_Version.AutoSize = true;
            label_Downloads_UnitInfo_Version.BackColor = Color.White;
            label_Downloads_UnitInfo_Version.Dock = DockStyle.Fill;
            label_Downloads_UnitInfo_Version.Location = new Point(107, 43);
            label_Downloads_UnitInfo_Version.Margin = new Padding(0, 1, 0, 1);
            label_Downloads_UnitInfo_Version.Name = "label_Downloads_UnitInfo_Version";
            label_Downloads_UnitInfo_Version.Padding = new Padding(2, 0, 0, 0);
            label_Downloads_UnitInfo_Version.Size = new Size(174, 19);
            label_Downloads_UnitInfo_Version.TabIndex = 9;
            label_Downloads_UnitInfo_Version.Text = "-";
            label_Downloads_UnitInfo_Version.TextAlign = ContentAlignment.MiddleLeft;

            // 
            // label_Downloads_UnitInfo_3
            // 
            label_Downloads_UnitInfo_3.AutoSize = true;
            label_Downloads_UnitInfo_3.BackColor = Color.FromArgb(192, 255, 192);
            label_Downloads_UnitInfo_3.Dock = DockStyle.Fill;
            label_Downloads_UnitInfo_3.Location = new Point(2, 43);
            label_Downloads_UnitInfo_3.Margin = new Padding(0, 1, 0, 1);
            label_Downloads_UnitInfo_3.Name = "label_Downloads_UnitInfo_3";
            label_Downloads_UnitInfo_3.Padding = new Padding(2, 0, 4, 0);
            label_Downloads_UnitInfo_3.Size = new Size(105, 19);
            label_Downloads_UnitInfo_3.TabIndex = 8;
            label_Downloads_UnitInfo_3.Text = "Software Version";
            label_Downloads_UnitInfo_3.TextAlign = ContentAlignment.MiddleLeft;

            // 
            // label_Downloads_UnitInfo_RecordedCh2
            // 
            label_Downloads_UnitInfo_RecordedCh2.AutoSize = true;
            label_Downloads_UnitInfo_RecordedCh2.BackColor = Color.White;
            label_Downloads_UnitInfo_RecordedCh2.Dock = DockStyle.Fill;
            label_Downloads_UnitInfo_RecordedCh2.Location = new Point(382, 22);
            label_Downloads_UnitInfo_RecordedCh2.Margin = new Padding(0, 1, 0, 1);
            label_Downloads_UnitInfo_RecordedCh2.Name = "label_Downloads_UnitInfo_RecordedCh2";
            label_Downloads_UnitInfo_RecordedCh2.Padding = new Padding(2, 0, 0, 0);
            label_Downloads_UnitInfo_RecordedCh2.Size = new Size(242, 19);
            label_Downloads_UnitInfo_RecordedCh2.TabIndex = 7;
            label_Downloads_UnitInfo_RecordedCh2.Text = "-";
            label_Downloads_UnitInfo_RecordedCh2.TextAlign = ContentAlignment.MiddleLeft;
            toolTip_Main.SetToolTip(this.label_Downloads_UnitInfo_RecordedCh2, "Recorded value includes non-visable data (e.g. time stamps) and may not exactly match extracted data byte count.");

            // 
            // label_Downloads_UnitInfo_6
            // 
            label_Downloads_UnitInfo_6.AutoSize = true;
            label_Downloads_UnitInfo_6.BackColor = Color.FromArgb(192, 255, 192);
            label_Downloads_UnitInfo_6.Dock = DockStyle.Fill;
            label_Downloads_UnitInfo_6.Location = new Point(281, 22);
            label_Downloads_UnitInfo_6.Margin = new Padding(0, 1, 0, 1);
            label_Downloads_UnitInfo_6.Name = "label_Downloads_UnitInfo_6";
            label_Downloads_UnitInfo_6.Padding = new Padding(2, 0, 4, 0);
            label_Downloads_UnitInfo_6.Size = new Size(101, 19);
            label_Downloads_UnitInfo_6.TabIndex = 6;
            label_Downloads_UnitInfo_6.Text = "Recorded (Ch2)";
            label_Downloads_UnitInfo_6.TextAlign = ContentAlignment.MiddleLeft;
            toolTip_Main.SetToolTip(this.label_Downloads_UnitInfo_6, "Recorded value includes non-visable data (e.g. time stamps) and may not exactly match extracted data byte count.");

            // 
            // label_Downloads_UnitInfo_SerialNumber
            // 
            label_Downloads_UnitInfo_SerialNumber.AutoSize = true;
            label_Downloads_UnitInfo_SerialNumber.BackColor = Color.White;
            label_Downloads_UnitInfo_SerialNumber.Dock = DockStyle.Fill;
            label_Downloads_UnitInfo_SerialNumber.Location = new Point(107, 22);
            label_Downloads_UnitInfo_SerialNumber.Margin = new Padding(0, 1, 0, 1);
            label_Downloads_UnitInfo_SerialNumber.Name = "label_Downloads_UnitInfo_SerialNumber";
            label_Downloads_UnitInfo_SerialNumber.Padding = new Padding(2, 0, 0, 0);
            label_Downloads_UnitInfo_SerialNumber.Size = new Size(174, 19);
            label_Downloads_UnitInfo_SerialNumber.TabIndex = 5;
            label_Downloads_UnitInfo_SerialNumber.Text = "-";
            label_Downloads_UnitInfo_SerialNumber.TextAlign = ContentAlignment.MiddleLeft;

            // 
            // label_Downloads_UnitInfo_2
            // 
            label_Downloads_UnitInfo_2.AutoSize = true;
            label_Downloads_UnitInfo_2.BackColor = Color.FromArgb(192, 255, 192);
            label_Downloads_UnitInfo_2.Dock = DockStyle.Fill;
            label_Downloads_UnitInfo_2.Location = new Point(2, 22);
            label_Downloads_UnitInfo_2.Margin = new Padding(0, 1, 0, 1);
            label_Downloads_UnitInfo_2.Name = "label_Downloads_UnitInfo_2";
            label_Downloads_UnitInfo_2.Padding = new Padding(2, 0, 4, 0);
            label_Downloads_UnitInfo_2.Size = new Size(105, 19);
            label_Downloads_UnitInfo_2.TabIndex = 4;
            label_Downloads_UnitInfo_2.Text = "Serial Number";
            label_Downloads_UnitInfo_2.TextAlign = ContentAlignment.MiddleLeft;

            // 
            // label_Downloads_UnitInfo_RecordedCh1
            // 
            label_Downloads_UnitInfo_RecordedCh1.AutoSize = true;
            label_Downloads_UnitInfo_RecordedCh1.BackColor = Color.White;
            label_Downloads_UnitInfo_RecordedCh1.Dock = DockStyle.Fill;
            label_Downloads_UnitInfo_RecordedCh1.Location = new Point(382, 1);
            label_Downloads_UnitInfo_RecordedCh1.Margin = new Padding(0, 1, 0, 1);
            label_Downloads_UnitInfo_RecordedCh1.Name = "label_Downloads_UnitInfo_RecordedCh1";
            label_Downloads_UnitInfo_RecordedCh1.Padding = new Padding(2, 0, 0, 0);
            label_Downloads_UnitInfo_RecordedCh1.Size = new Size(242, 19);
            label_Downloads_UnitInfo_RecordedCh1.TabIndex = 3;
            label_Downloads_UnitInfo_RecordedCh1.Text = "-";
            label_Downloads_UnitInfo_RecordedCh1.TextAlign = ContentAlignment.MiddleLeft;
            toolTip_Main.SetToolTip(this.label_Downloads_UnitInfo_RecordedCh1, "Recorded value includes non-visable data (e.g. time stamps) and may not exactly match extracted data byte count.");

            // 
            // label_Downloads_UnitInfo_5
            // 
            label_Downloads_UnitInfo_5.AutoSize = true;
            label_Downloads_UnitInfo_5.BackColor = Color.FromArgb(192, 255, 192);
            label_Downloads_UnitInfo_5.Dock = DockStyle.Fill;
            label_Downloads_UnitInfo_5.Location = new Point(281, 1);
            label_Downloads_UnitInfo_5.Margin = new Padding(0, 1, 0, 1);
            label_Downloads_UnitInfo_5.Name = "label_Downloads_UnitInfo_5";
            label_Downloads_UnitInfo_5.Padding = new Padding(2, 0, 4, 0);
            label_Downloads_UnitInfo_5.Size = new Size(101, 19);
            label_Downloads_UnitInfo_5.TabIndex = 2;
            label_Downloads_UnitInfo_5.Text = "Recorded (Ch1)";
            label_Downloads_UnitInfo_5.TextAlign = ContentAlignment.MiddleLeft;
            toolTip_Main.SetToolTip(this.label_Downloads_UnitInfo_5, "Recorded value includes non-visable data (e.g. time stamps) and may not exactly match extracted data byte count.");

            // 
            // label_Downloads_UnitInfo_ConnectedUnit
            // 
            label_Downloads_UnitInfo_ConnectedUnit.AutoSize = true;
            label_Downloads_UnitInfo_ConnectedUnit.BackColor = Color.White;
            label_Downloads_UnitInfo_ConnectedUnit.Dock = DockStyle.Fill;
            label_Downloads_UnitInfo_ConnectedUnit.Location = new Point(107, 1);
            label_Downloads_UnitInfo_ConnectedUnit.Margin = new Padding(0, 1, 0, 1);
            label_Downloads_UnitInfo_ConnectedUnit.Name = "label_Downloads_UnitInfo_ConnectedUnit";
            label_Downloads_UnitInfo_ConnectedUnit.Padding = new Padding(2, 0, 0, 0);
            label_Downloads_UnitInfo_ConnectedUnit.Size = new Size(174, 19);
            label_Downloads_UnitInfo_ConnectedUnit.TabIndex = 1;
            label_Downloads_UnitInfo_ConnectedUnit.Text = "-";
            label_Downloads_UnitInfo_ConnectedUnit.TextAlign = ContentAlignment.MiddleLeft;

            // 
            // label_Downloads_UnitInfo_1
            // 
            label_Downloads_UnitInfo_1.AutoSize = true;
            label_Downloads_UnitInfo_1.BackColor = Color.FromArgb(192, 255, 192);
            label_Downloads_UnitInfo_1.Dock = DockStyle.Fill;
            label_Downloads_UnitInfo_1.Location = new Point(2, 1);
            label_Downloads_UnitInfo_1.Margin = new Padding(0, 1, 0, 1);
            label_Downloads_UnitInfo_1.Name = "label_Downloads_UnitInfo_1";
            label_Downloads_UnitInfo_1.Padding = new Padding(2, 0, 4, 0);
            label_Downloads_UnitInfo_1.Size = new Size(105, 19);
            label_Downloads_UnitInfo_1.TabIndex = 0;
            label_Downloads_UnitInfo_1.Text = "Connected Unit";
            label_Downloads_UnitInfo_1.TextAlign = ContentAlignment.MiddleLeft;

            // 
            // tableLayoutPanel_Downloads_ControlBar
            // 
            tableLayoutPanel_Downloads_ControlBar.ColumnCount = 4;
            tableLayoutPanel_Downloads_ControlBar.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel_Downloads_ControlBar.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel_Downloads_ControlBar.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel_Downloads_ControlBar.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel_Downloads_ControlBar.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            tableLayoutPanel_Downloads_ControlBar.Controls.Add(label_Downloads_UnitInfo_BusAddress, 1, 0);
            tableLayoutPanel_Downloads_ControlBar.Controls.Add(comboBox_Downloads_UnitInfo_BusAddress, 2, 0);
            tableLayoutPanel_Downloads_ControlBar.Dock = DockStyle.Fill;
            tableLayoutPanel_Downloads_ControlBar.Location = new Point(3, 130);
            tableLayoutPanel_Downloads_ControlBar.Margin = new Padding(3, 0, 3, 5);
            tableLayoutPanel_Downloads_ControlBar.Name = "tableLayoutPanel_Downloads_ControlBar";
            tableLayoutPanel_Downloads_ControlBar.Padding = new Padding(3, 0, 0, 0);
            tableLayoutPanel_Downloads_ControlBar.RowCount = 1;
            tableLayoutPanel_Downloads_ControlBar.RowStyles.Add(new RowStyle());
            tableLayoutPanel_Downloads_ControlBar.Size = new Size(634, 31);
            tableLayoutPanel_Downloads_ControlBar.TabIndex = 1;

            // 
            // label_Downloads_UnitInfo_BusAddress
            // 
            label_Downloads_UnitInfo_BusAddress.Anchor = AnchorStyles.Left;
            label_Downloads_UnitInfo_BusAddress.AutoSize = true;
            label_Downloads_UnitInfo_BusAddress.Enabled = false;
            label_Downloads_UnitInfo_BusAddress.Location = new Point(3, 8);
            label_Downloads_UnitInfo_BusAddress.Margin = new Padding(0, 0, 3, 0);
            label_Downloads_UnitInfo_BusAddress.Name = "label_Downloads_UnitInfo_BusAddress";
            label_Downloads_UnitInfo_BusAddress.Size = new Size(211, 15);
            label_Downloads_UnitInfo_BusAddress.TabIndex = 3;
            label_Downloads_UnitInfo_BusAddress.Text = "Connect using ASLCMD bus address";

            // 
            // comboBox_Downloads_UnitInfo_BusAddress
            // 
            comboBox_Downloads_UnitInfo_BusAddress.Anchor = AnchorStyles.Left;
            comboBox_Downloads_UnitInfo_BusAddress.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox_Downloads_UnitInfo_BusAddress.Enabled = false;
            comboBox_Downloads_UnitInfo_BusAddress.Items.AddRange(new object[] {
            "Not used",
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10",
            "11",
            "12",
            "13",
            "14",
            "15",
            "16",
            "17",
            "18",
            "19",
            "20",
            "21",
            "22",
            "23",
            "24"});
            comboBox_Downloads_UnitInfo_BusAddress.Location = new Point(219, 5);
            comboBox_Downloads_UnitInfo_BusAddress.Margin = new Padding(2, 0, 2, 0);
            comboBox_Downloads_UnitInfo_BusAddress.Name = "comboBox_Downloads_UnitInfo_BusAddress";
            comboBox_Downloads_UnitInfo_BusAddress.Size = new Size(96, 23);
            comboBox_Downloads_UnitInfo_BusAddress.TabIndex = 1;
            comboBox_Downloads_UnitInfo_BusAddress.SelectedIndexChanged += comboBox_Downloads_UnitInfo_BusAddress_SelectedIndexChanged;

            // 
            // groupBox_Downloads_DataTransfers
            // 
            groupBox_Downloads_DataTransfers.BackColor = SystemColors.Control;
            groupBox_Downloads_DataTransfers.Controls.Add(tabControl_Downloads_Transfer);
            groupBox_Downloads_DataTransfers.Dock = DockStyle.Fill;
            groupBox_Downloads_DataTransfers.Location = new Point(0, 186);
            groupBox_Downloads_DataTransfers.Margin = new Padding(0, 6, 0, 0);
            groupBox_Downloads_DataTransfers.Name = "groupBox_Downloads_DataTransfers";
            groupBox_Downloads_DataTransfers.Padding = new Padding(0);
            groupBox_Downloads_DataTransfers.Size = new Size(640, 264);
            groupBox_Downloads_DataTransfers.TabIndex = 1;
            groupBox_Downloads_DataTransfers.TabStop = false;
            groupBox_Downloads_DataTransfers.Text = "Data Transfers";

            // 
            // tabControl_Downloads_Transfer
            // 
            tabControl_Downloads_Transfer.Appearance = TabAppearance.Buttons;
            tabControl_Downloads_Transfer.Controls.Add(tabPage_Downloads_Transfer_NotDetected);
            tabControl_Downloads_Transfer.Controls.Add(tabPage_Downloads_Transfer_ASLMTx2);
            tabControl_Downloads_Transfer.Controls.Add(tabPage_Downloads_Transfer_XModem);
            tabControl_Downloads_Transfer.Controls.Add(tabPage_Downloads_NotPBMenu);
            tabControl_Downloads_Transfer.Controls.Add(tabPage_Downloads_Bootloader);
            tabControl_Downloads_Transfer.Controls.Add(tabPage_XModem_Lock);
            tabControl_Downloads_Transfer.Controls.Add(tabPage_XModem_LockButton);
            tabControl_Downloads_Transfer.Dock = DockStyle.Fill;
            tabControl_Downloads_Transfer.ItemSize = new Size(0, 1);
            tabControl_Downloads_Transfer.Location = new Point(0, 14);
            tabControl_Downloads_Transfer.Margin = new Padding(0);
            tabControl_Downloads_Transfer.Name = "tabControl_Downloads_Transfer";
            tabControl_Downloads_Transfer.Padding = new Point(0, 3);
            tabControl_Downloads_Transfer.SelectedIndex = 0;
            tabControl_Downloads_Transfer.Size = new Size(640, 250);
            tabControl_Downloads_Transfer.SizeMode = TabSizeMode.Fixed;
            tabControl_Downloads_Transfer.TabIndex = 7;

            // 
            // tabPage_Downloads_Transfer_NotDetected
            // 
            tabPage_Downloads_Transfer_NotDetected.Controls.Add(tableLayoutPanel13);
            tabPage_Downloads_Transfer_NotDetected.Location = new Point(4, 5);
            tabPage_Downloads_Transfer_NotDetected.Margin = new Padding(0);
            tabPage_Downloads_Transfer_NotDetected.Name = "tabPage_Downloads_Transfer_NotDetected";
            tabPage_Downloads_Transfer_NotDetected.Size = new Size(632, 241);
            tabPage_Downloads_Transfer_NotDetected.TabIndex = 1;
            tabPage_Downloads_Transfer_NotDetected.Text = "NoUnit";
            tabPage_Downloads_Transfer_NotDetected.UseVisualStyleBackColor = true;

            // 
            // tableLayoutPanel13
            // 
            tableLayoutPanel13.BackColor = Color.Gainsboro;
            tableLayoutPanel13.ColumnCount = 3;
            tableLayoutPanel13.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel13.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel13.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel13.Controls.Add(label_Downloads_Transfer_NoUnit, 1, 1);
            tableLayoutPanel13.Dock = DockStyle.Fill;
            tableLayoutPanel13.Location = new Point(0, 0);
            tableLayoutPanel13.Name = "tableLayoutPanel13";
            tableLayoutPanel13.RowCount = 3;
            tableLayoutPanel13.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tableLayoutPanel13.RowStyles.Add(new RowStyle());
            tableLayoutPanel13.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tableLayoutPanel13.Size = new Size(632, 241);
            tableLayoutPanel13.TabIndex = 0;

            // 
            // label_Downloads_Transfer_NoUnit
            // 
            label_Downloads_Transfer_NoUnit.BackColor = Color.White;
            label_Downloads_Transfer_NoUnit.BorderStyle = BorderStyle.Fixed3D;
            label_Downloads_Transfer_NoUnit.Location = new Point(232, 108);
            label_Downloads_Transfer_NoUnit.Name = "label_Downloads_Transfer_NoUnit";
            label_Downloads_Transfer_NoUnit.Size = new Size(168, 24);
            label_Downloads_Transfer_NoUnit.TabIndex = 0;
            label_Downloads_Transfer_NoUnit.Text = "No Unit Detected";
            label_Downloads_Transfer_NoUnit.TextAlign = ContentAlignment.MiddleCenter;

            // 
            // tabPage_Downloads_Transfer_ASLMTx2
            // 
            tabPage_Downloads_Transfer_ASLMTx2.Controls.Add(panel_Downloads_ASLMTx2);
            tabPage_Downloads_Transfer_ASLMTx2.Controls.Add(label_Downloads_Data_Title);
            tabPage_Downloads_Transfer_ASLMTx2.Controls.Add(tableLayoutPanel_ASLMTx2_StartStop);
            tabPage_Downloads_Transfer_ASLMTx2.Location = new Point(4, 5);
            tabPage_Downloads_Transfer_ASLMTx2.Margin = new Padding(0);
            tabPage_Downloads_Transfer_ASLMTx2.Name = "tabPage_Downloads_Transfer_ASLMTx2";
            tabPage_Downloads_Transfer_ASLMTx2.Padding = new Padding(3);
            tabPage_Downloads_Transfer_ASLMTx2.Size = new Size(632, 241);
            tabPage_Downloads_Transfer_ASLMTx2.TabIndex = 0;
            tabPage_Downloads_Transfer_ASLMTx2.Text = "tabPage1";
            tabPage_Downloads_Transfer_ASLMTx2.UseVisualStyleBackColor = true;

            // 
            // panel_Downloads_ASLMTx2
            // 
            panel_Downloads_ASLMTx2.Controls.Add(tableLayoutPanel_Downloads_ASLMTx2_info);
            panel_Downloads_ASLMTx2.Controls.Add(groupBox_ASLMTx2);
            panel_Downloads_ASLMTx2.Location = new Point(2, 30);
            panel_Downloads_ASLMTx2.Margin = new Padding(0, 3, 0, 3);
            panel_Downloads_ASLMTx2.Name = "panel_Downloads_ASLMTx2";
            panel_Downloads_ASLMTx2.Size = new Size(625, 176);
            panel_Downloads_ASLMTx2.TabIndex = 3;

            // 
            // tableLayoutPanel_Downloads_ASLMTx2_info
            // 
            tableLayoutPanel_Downloads_ASLMTx2_info.BackColor = Color.FromArgb(240, 240, 240);
            tableLayoutPanel_Downloads_ASLMTx2_info.ColumnCount = 4;
            tableLayoutPanel_Downloads_ASLMTx2_info.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel_Downloads_ASLMTx2_info.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 55F));
            tableLayoutPanel_Downloads_ASLMTx2_info.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel_Downloads_ASLMTx2_info.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 45F));
            tableLayoutPanel_Downloads_ASLMTx2_info.Controls.Add(label_ASLMTx2_info_StatusValue, 3, 1);
            tableLayoutPanel_Downloads_ASLMTx2_info.Controls.Add(label_ASLMTx2_info_Status, 2, 1);
            tableLayoutPanel_Downloads_ASLMTx2_info.Controls.Add(label_ASLMTx2_info_RetriesValue, 1, 1);
            tableLayoutPanel_Downloads_ASLMTx2_info.Controls.Add(label_ASLMTx2_info_Retries, 0, 1);
            tableLayoutPanel_Downloads_ASLMTx2_info.Controls.Add(label_ASLMTx2_info_ElapsedValue, 3, 0);
            tableLayoutPanel_Downloads_ASLMTx2_info.Controls.Add(label_ASLMTx2_info_Elapsed, 2, 0);
            tableLayoutPanel_Downloads_ASLMTx2_info.Controls.Add(label_ASLMTx2_info_Transferred, 0, 0);
            tableLayoutPanel_Downloads_ASLMTx2_info.Controls.Add(label_ASLMTx2_info_TransferredValue, 1, 0);
            tableLayoutPanel_Downloads_ASLMTx2_info.Location = new Point(3, 116);
            tableLayoutPanel_Downloads_ASLMTx2_info.Margin = new Padding(0);
            tableLayoutPanel_Downloads_ASLMTx2_info.Name = "tableLayoutPanel_Downloads_ASLMTx2_info";
            tableLayoutPanel_Downloads_ASLMTx2_info.RowCount = 2;
            tableLayoutPanel_Downloads_ASLMTx2_info.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tableLayoutPanel_Downloads_ASLMTx2_info.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tableLayoutPanel_Downloads_ASLMTx2_info.Size = new Size(625, 50);
            tableLayoutPanel_Downloads_ASLMTx2_info.TabIndex = 1;

            // 
            // label_ASLMTx2_info_StatusValue
            // 
            label_ASLMTx2_info_StatusValue.AutoSize = true;
            label_ASLMTx2_info_StatusValue.BackColor = Color.White;
            label_ASLMTx2_info_StatusValue.Dock = DockStyle.Fill;
            label_ASLMTx2_info_StatusValue.Location = new Point(445, 26);
            label_ASLMTx2_info_StatusValue.Margin = new Padding(3, 1, 3, 1);
            label_ASLMTx2_info_StatusValue.Name = "label_ASLMTx2_info_StatusValue";
            label_ASLMTx2_info_StatusValue.Size = new Size(177, 23);
            label_ASLMTx2_info_StatusValue.TabIndex = 7;
            label_ASLMTx2_info_StatusValue.Text = "-";
            label_ASLMTx2_info_StatusValue.TextAlign = ContentAlignment.MiddleLeft;

            // 
            // label_ASLMTx2_info_Status
            // 
            label_ASLMTx2_info_Status.BackColor = Color.FromArgb(192, 255, 192);
            label_ASLMTx2_info_Status.Dock = DockStyle.Fill;
            label_ASLMTx2_info_Status.Location = new Point(344, 26);
            label_ASLMTx2_info_Status.Margin = new Padding(3, 1, 3, 1);
            label_ASLMTx2_info_Status.Name = "label_ASLMTx2_info_Status";
            label_ASLMTx2_info_Status.Size = new Size(95, 23);
            label_ASLMTx2_info_Status.TabIndex = 6;
            label_ASLMTx2_info_Status.Text = "Transfer Status";
            label_ASLMTx2_info_Status.TextAlign = ContentAlignment.MiddleLeft;

            // 
            // label_ASLMTx2_info_RetriesValue
            // 
            label_ASLMTx2_info_RetriesValue.BackColor = Color.White;
            label_ASLMTx2_info_RetriesValue.Dock = DockStyle.Fill;
            label_ASLMTx2_info_RetriesValue.Location = new Point(122, 26);
            label_ASLMTx2_info_RetriesValue.Margin = new Padding(3, 1, 3, 1);
            label_ASLMTx2_info_RetriesValue.Name = "label_ASLMTx2_info_RetriesValue";
            label_ASLMTx2_info_RetriesValue.Size = new Size(216, 23);
            label_ASLMTx2_info_RetriesValue.TabIndex = 5;
            label_ASLMTx2_info_RetriesValue.Text = "-";
            label_ASLMTx2_info_RetriesValue.TextAlign = ContentAlignment.MiddleLeft;

            // 
            // label_ASLMTx2_info_Retries
            // 
            label_ASLMTx2_info_Retries.BackColor = Color.FromArgb(192, 255, 192);
            label_ASLMTx2_info_Retries.Dock = DockStyle.Fill;
            label_ASLMTx2_info_Retries.Location = new Point(0, 26);
            label_ASLMTx2_info_Retries.Margin = new Padding(0, 1, 3, 1);
            label_ASLMTx2_info_Retries.Name = "label_ASLMTx2_info_Retries";
            label_ASLMTx2_info_Retries.Size = new Size(116, 23);
            label_ASLMTx2_info_Retries.TabIndex = 4;
            label_ASLMTx2_info_Retries.Text = "Total Packet Retries";
            label_ASLMTx2_info_Retries.TextAlign = ContentAlignment.MiddleLeft;

            // 
            // label_ASLMTx2_info_ElapsedValue
            // 
            label_ASLMTx2_info_ElapsedValue.AutoSize = true;
            label_ASLMTx2_info_ElapsedValue.BackColor = Color.White;
            label_ASLMTx2_info_ElapsedValue.Dock = DockStyle.Fill;
            label_ASLMTx2_info_ElapsedValue.Location = new Point(445, 1);
            label_ASLMTx2_info_ElapsedValue.Margin = new Padding(3, 1, 3, 1);
            label_ASLMTx2_info_ElapsedValue.Name = "label_ASLMTx2_info_ElapsedValue";
            label_ASLMTx2_info_ElapsedValue.Size = new Size(177, 23);
            label_ASLMTx2_info_ElapsedValue.TabIndex = 3;
            label_ASLMTx2_info_ElapsedValue.Text = "-";
            label_ASLMTx2_info_ElapsedValue.TextAlign = ContentAlignment.MiddleLeft;

            // 
            // label_ASLMTx2_info_Elapsed
            // 
            label_ASLMTx2_info_Elapsed.BackColor = Color.FromArgb(192, 255, 192);
            label_ASLMTx2_info_Elapsed.Dock = DockStyle.Fill;
            label_ASLMTx2_info_Elapsed.Location = new Point(344, 1);
            label_ASLMTx2_info_Elapsed.Margin = new Padding(3, 1, 3, 1);
            label_ASLMTx2_info_Elapsed.Name = "label_ASLMTx2_info_Elapsed";
            label_ASLMTx2_info_Elapsed.Size = new Size(95, 23);
            label_ASLMTx2_info_Elapsed.TabIndex = 2;
            label_ASLMTx2_info_Elapsed.Text = "Elapsed Time";
            label_ASLMTx2_info_Elapsed.TextAlign = ContentAlignment.MiddleLeft;

            // 
            // label_ASLMTx2_info_Transferred
            // 
            label_ASLMTx2_info_Transferred.BackColor = Color.FromArgb(192, 255, 192);
            label_ASLMTx2_info_Transferred.Dock = DockStyle.Fill;
            label_ASLMTx2_info_Transferred.Location = new Point(0, 1);
            label_ASLMTx2_info_Transferred.Margin = new Padding(0, 1, 3, 1);
            label_ASLMTx2_info_Transferred.Name = "label_ASLMTx2_info_Transferred";
            label_ASLMTx2_info_Transferred.Size = new Size(116, 23);
            label_ASLMTx2_info_Transferred.TabIndex = 0;
            label_ASLMTx2_info_Transferred.Text = "Transferred (bytes)";
            label_ASLMTx2_info_Transferred.TextAlign = ContentAlignment.MiddleLeft;

            // 
            // label_ASLMTx2_info_TransferredValue
            // 
            label_ASLMTx2_info_TransferredValue.BackColor = Color.White;
            label_ASLMTx2_info_TransferredValue.Dock = DockStyle.Fill;
            label_ASLMTx2_info_TransferredValue.Location = new Point(122, 1);
            label_ASLMTx2_info_TransferredValue.Margin = new Padding(3, 1, 3, 1);
            label_ASLMTx2_info_TransferredValue.Name = "label_ASLMTx2_info_TransferredValue";
            label_ASLMTx2_info_TransferredValue.Size = new Size(216, 23);
            label_ASLMTx2_info_TransferredValue.TabIndex = 1;
            label_ASLMTx2_info_TransferredValue.Text = "-";
            label_ASLMTx2_info_TransferredValue.TextAlign = ContentAlignment.MiddleLeft;

            // 
            // groupBox_ASLMTx2
            // 
            groupBox_ASLMTx2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            groupBox_ASLMTx2.BackColor = Color.Gainsboro;
            groupBox_ASLMTx2.Controls.Add(tableLayoutPanel_ASLMTx2_FileName);
            groupBox_ASLMTx2.Controls.Add(checkBox_ASLMTx2_Erase);
            groupBox_ASLMTx2.Controls.Add(checkBox_ASLMTx2_Negotiate);
            groupBox_ASLMTx2.Location = new Point(3, 6);
            groupBox_ASLMTx2.Margin = new Padding(0);
            groupBox_ASLMTx2.Name = "groupBox_ASLMTx2";
            groupBox_ASLMTx2.Padding = new Padding(5, 5, 0, 3);
            groupBox_ASLMTx2.Size = new Size(626, 102);
            groupBox_ASLMTx2.TabIndex = 0;
            groupBox_ASLMTx2.TabStop = false;
            groupBox_ASLMTx2.Text = "Create an ElsaLix Media Image File (the recorded channel data can then be extracted from this file)";

            // 
            // tableLayoutPanel_ASLMTx2_FileName
            // 
            tableLayoutPanel_ASLMTx2_FileName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            tableLayoutPanel_ASLMTx2_FileName.ColumnCount = 4;
            tableLayoutPanel_ASLMTx2_FileName.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel_ASLMTx2_FileName.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel_ASLMTx2_FileName.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel_ASLMTx2_FileName.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel_ASLMTx2_FileName.Controls.Add(label_ASLMTx2_FileName, 0, 0);
            tableLayoutPanel_ASLMTx2_FileName.Controls.Add(textBox_ASLMTx2_FileName, 1, 0);
            tableLayoutPanel_ASLMTx2_FileName.Controls.Add(button_ASLMTx2_Extract, 3, 0);
            tableLayoutPanel_ASLMTx2_FileName.Controls.Add(button_ASLMTx2_FileName, 2, 0);
            tableLayoutPanel_ASLMTx2_FileName.Location = new Point(5, 70);
            tableLayoutPanel_ASLMTx2_FileName.Margin = new Padding(0);
            tableLayoutPanel_ASLMTx2_FileName.Name = "tableLayoutPanel_ASLMTx2_FileName";
            tableLayoutPanel_ASLMTx2_FileName.RowCount = 1;
            tableLayoutPanel_ASLMTx2_FileName.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel_ASLMTx2_FileName.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayoutPanel_ASLMTx2_FileName.Size = new Size(612, 27);
        }
    }
}
