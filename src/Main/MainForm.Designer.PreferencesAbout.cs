/*
 * Lays out the Preferences and About tabs, wires their click and paint handlers, then resumes
 * layout on the form's panels.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Net.Mail;
using System.Security.Cryptography;

namespace Main
{
	public partial class MainForm : Form
	{
        private void InitializeComponentPart6()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			// 
			// mainTab_Preferences
			// 
			this.mainTab_Preferences.Name = "mainTab_Preferences";
			this.mainTab_Preferences.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
			this.mainTab_Preferences.Size = new System.Drawing.Size(691, 526);
			this.mainTab_Preferences.TabIndex = 6;
			this.mainTab_Preferences.Text = "Preferences";
			this.mainTab_Preferences.UseVisualStyleBackColor = true;
			// 
			// tableLayoutPanel17
			// 
			tableLayoutPanel17.ColumnCount = 1;
			tableLayoutPanel17.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			tableLayoutPanel17.Controls.Add(this.tabControl3, 0, 0);
			tableLayoutPanel17.Dock = System.Windows.Forms.DockStyle.Fill;
			tableLayoutPanel17.Location = new System.Drawing.Point(3, 0);
			tableLayoutPanel17.Name = "tableLayoutPanel17";
			tableLayoutPanel17.RowCount = 2;
			tableLayoutPanel17.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			tableLayoutPanel17.RowStyles.Add(new System.Windows.Forms.RowStyle());
			tableLayoutPanel17.Size = new System.Drawing.Size(688, 526);
			tableLayoutPanel17.TabIndex = 0;
			// 
			// tabControl3
			// 
			this.tabControl3.Controls.Add(this.tabPage3);
			this.tabControl3.Dock = DockStyle.Fill;
			this.tabControl3.Location = new System.Drawing.Point(0, 0);
			this.tabControl3.Margin = new System.Windows.Forms.Padding(0);
			this.tabControl3.Name = "tabControl3";
			this.tabControl3.Padding = new System.Drawing.Point(0, 0);
			this.tabControl3.SelectedIndex = 0;
			this.tabControl3.Size = new System.Drawing.Size(688, 526);
			this.tabControl3.TabIndex = 2;
			// 
			// tabPage3
			// 
			this.tabPage3.Controls.Add(this.tableLayoutPanel4);
			this.tabPage3.Location = new System.Drawing.Point(4, 24);
			this.tabPage3.Margin = new System.Windows.Forms.Padding(0);
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Padding = new System.Windows.Forms.Padding(0, 2, 2, 1);
			this.tabPage3.Size = new System.Drawing.Size(680, 498);
			this.tabPage3.TabIndex = 0;
			this.tabPage3.Text = "Preferences";
			this.tabPage3.UseVisualStyleBackColor = true;
			//
			// tableLayoutPanel4
			//
			this.tableLayoutPanel4.AutoSize = true;
			this.tableLayoutPanel4.BackColor = System.Drawing.Color.LightSkyBlue;
			this.tableLayoutPanel4.ColumnCount = 3;
			
			this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel4.Controls.Add(this.groupBox5, 1, 1);
			
			this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel4.Location = new System.Drawing.Point(0, 2);
			this.tableLayoutPanel4.Name = "tableLayoutPanel4";
			this.tableLayoutPanel4.Size = new System.Drawing.Size(678, 495);
			this.tableLayoutPanel4.TabIndex = 0;
			this.tableLayoutPanel4.RowCount = 3;
			this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			// 
			// groupBox5
			// 
			this.groupBox5.BackColor = System.Drawing.SystemColors.Control;
			this.groupBox5.Controls.Add(this.panel2);
			this.groupBox5.Location = new System.Drawing.Point(131, 71);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(416, 353);
			this.groupBox5.TabIndex = 0;
			this.groupBox5.TabStop = false;
			this.groupBox5.Text = "Preference Options";
			//
			// panel2
			//
			this.panel2.Controls.Add(this.button_Preferences_Terminal);
			this.panel2.Controls.Add(this.label_Prefs_Defaults);
			this.panel2.Controls.Add(this.label_Prefs_Restore);
			this.panel2.Controls.Add(this.groupBox6);
			this.panel2.Controls.Add(this.button_Prefs_Defaults);
			this.panel2.Controls.Add(this.button_Prefs_Restore);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(3, 17);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(410, 333);
			this.panel2.TabIndex = 0;
			// 
			// button_Preferences_Terminal
			//
			this.button_Preferences_Terminal.Location = new System.Drawing.Point(23, 292);
			this.button_Preferences_Terminal.Margin = new System.Windows.Forms.Padding(0, 0, 1, 0);
			this.button_Preferences_Terminal.Name = "button_Preferences_Terminal";
			this.button_Preferences_Terminal.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
			this.button_Preferences_Terminal.Size = new System.Drawing.Size(367, 30);
			this.button_Preferences_Terminal.TabIndex = 20;
			this.button_Preferences_Terminal.Text = "Show Terminal";
			this.button_Preferences_Terminal.UseVisualStyleBackColor = true;
			this.button_Preferences_Terminal.Click += new System.EventHandler(this.button_Preferences_Terminal_Click_1);
			this.button_Preferences_Terminal.Paint += new System.Windows.Forms.PaintEventHandler(Button_Paint);

			// 
			// label_Prefs_Defaults
			//
			this.label_Prefs_Defaults.AutoSize = true;
			this.label_Prefs_Defaults.Location = new System.Drawing.Point(107, 259);
			this.label_Prefs_Defaults.Name = "label_Prefs_Defaults";
			this.label_Prefs_Defaults.Size = new System.Drawing.Size(185, 15);
			this.label_Prefs_Defaults.TabIndex = 5;
			this.label_Prefs_Defaults.Text = "Set settings to program  defaults";

			// 
			// label_Prefs_Restore
			//
			this.label_Prefs_Restore.AutoSize = true;
			this.label_Prefs_Restore.Location = new System.Drawing.Point(107, 222);
			this.label_Prefs_Restore.Name = "label_Prefs_Restore";
			this.label_Prefs_Restore.Size = new System.Drawing.Size(236, 15);
			this.label_Prefs_Restore.TabIndex = 4;
			this.label_Prefs_Restore.Text = "Restore settings to those active at start up";
			
			// 
			// groupBox6
			//
			this.groupBox6.Controls.Add(this.checkBox_Prefs_Downloads);
			this.groupBox6.Controls.Add(this.button_Prefs_Save);
			this.groupBox6.Controls.Add(this.checkBox_Prefs_Logging);
			this.groupBox6.Controls.Add(this.checkBox_Prefs_Macros);
			this.groupBox6.Controls.Add(this.checkBox_Prefs_TermSend);
			this.groupBox6.Controls.Add(this.checkBox_Prefs_Term);
			this.groupBox6.Controls.Add(this.checkBox_Prefs_ComPort);
			this.groupBox6.Location = new System.Drawing.Point(26, 18);
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.Size = new System.Drawing.Size(362, 181);
			this.groupBox6.TabIndex = 0;
			this.groupBox6.TabStop = false;
			this.groupBox6.Text = "Save Items";
			// 
			// checkBox_Prefs_Downloads
			//
			this.checkBox_Prefs_Downloads.AutoSize = true;
			this.checkBox_Prefs_Downloads.Checked = true;
			this.checkBox_Prefs_Downloads.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox_Prefs_Downloads.Location = new System.Drawing.Point(18, 126);
			this.checkBox_Prefs_Downloads.Name = "checkBox_Prefs_Downloads";
			this.checkBox_Prefs_Downloads.Size = new System.Drawing.Size(128, 19);
			this.checkBox_Prefs_Downloads.TabIndex = 7;
			this.checkBox_Prefs_Downloads.Text = "Download Options";
			this.checkBox_Prefs_Downloads.UseVisualStyleBackColor = true;
			
			// 
			// button_Prefs_Save
			//
			this.button_Prefs_Save.Location = new System.Drawing.Point(251, 17);
			this.button_Prefs_Save.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
			this.button_Prefs_Save.Name = "button_Prefs_Save";
			this.button_Prefs_Save.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
			this.button_Prefs_Save.Size = new System.Drawing.Size(78, 30);
			this.button_Prefs_Save.TabIndex = 8;
			this.button_Prefs_Save.Text = "Save";
			this.button_Prefs_Save.UseVisualStyleBackColor = true;
			this.button_Prefs_Save.Click += new System.EventHandler(this.button_Prefs_Save_Click);
			this.button_Prefs_Save.Paint += new System.Windows.Forms.PaintEventHandler(Button_Paint);
			// 
			// checkBox_Prefs_Logging
			//
			this.checkBox_Prefs_Logging.AutoSize = true;
			this.checkBox_Prefs_Logging.Checked = true;
			this.checkBox_Prefs_Logging.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox_Prefs_Logging.Location = new System.Drawing.Point(18, 152);
			this.checkBox_Prefs_Logging.Name = "checkBox_Prefs_Logging";
			this.checkBox_Prefs_Logging.Size = new System.Drawing.Size(117, 19);
			this.checkBox_Prefs_Logging.TabIndex = 6;
			this.checkBox_Prefs_Logging.Text = "Logging Options";
			this.checkBox_Prefs_Logging.UseVisualStyleBackColor = true;
	
			// 
			// checkBox_Prefs_Macros
			//
			this.checkBox_Prefs_Macros.AutoSize = true;
			this.checkBox_Prefs_Macros.Checked = true;
			this.checkBox_Prefs_Macros.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox_Prefs_Macros.Location = new System.Drawing.Point(18, 101);
			this.checkBox_Prefs_Macros.Name = "checkBox_Prefs_Macros";
			this.checkBox_Prefs_Macros.Size = new System.Drawing.Size(121, 19);
			this.checkBox_Prefs_Macros.TabIndex = 5;
			this.checkBox_Prefs_Macros.Text = "Macro Definitions";
			this.checkBox_Prefs_Macros.UseVisualStyleBackColor = true;

			// 
			// checkBox_Prefs_TermSend
			//
			this.checkBox_Prefs_TermSend.AutoSize = true;
			this.checkBox_Prefs_TermSend.Checked = true;
			this.checkBox_Prefs_TermSend.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox_Prefs_TermSend.Location = new System.Drawing.Point(18, 75);
			this.checkBox_Prefs_TermSend.Name = "checkBox_Prefs_TermSend";
			this.checkBox_Prefs_TermSend.Size = new System.Drawing.Size(166, 19);
			this.checkBox_Prefs_TermSend.TabIndex = 4;
			this.checkBox_Prefs_TermSend.Text = "Terminal Send File Name";
			this.checkBox_Prefs_TermSend.UseVisualStyleBackColor = true;
			
			// 
			// checkBox_Prefs_Term
			//
			this.checkBox_Prefs_Term.AutoSize = true;
			this.checkBox_Prefs_Term.Checked = true;
			this.checkBox_Prefs_Term.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox_Prefs_Term.Location = new System.Drawing.Point(18, 49);
			this.checkBox_Prefs_Term.Name = "checkBox_Prefs_Term";
			this.checkBox_Prefs_Term.Size = new System.Drawing.Size(122, 19);
			this.checkBox_Prefs_Term.TabIndex = 3;
			this.checkBox_Prefs_Term.Text = "Terminal Settings";
			this.checkBox_Prefs_Term.UseVisualStyleBackColor = true;

			// 
			// checkBox_Prefs_ComPort
			//
			this.checkBox_Prefs_ComPort.AutoSize = true;
			this.checkBox_Prefs_ComPort.Checked = true;
			this.checkBox_Prefs_ComPort.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox_Prefs_ComPort.Location = new System.Drawing.Point(18, 23);
			this.checkBox_Prefs_ComPort.Name = "checkBox_Prefs_ComPort";
			this.checkBox_Prefs_ComPort.Size = new System.Drawing.Size(126, 19);
			this.checkBox_Prefs_ComPort.TabIndex = 2;
			this.checkBox_Prefs_ComPort.Text = "Com Port Settings";
			this.checkBox_Prefs_ComPort.UseVisualStyleBackColor = true;
	
			// 
			// button_Prefs_Defaults
			//
			this.button_Prefs_Defaults.Location = new System.Drawing.Point(23, 252);
			this.button_Prefs_Defaults.Name = "button_Prefs_Defaults";
			this.button_Prefs_Defaults.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
			this.button_Prefs_Defaults.Size = new System.Drawing.Size(78, 30);
			this.button_Prefs_Defaults.TabIndex = 10;
			this.button_Prefs_Defaults.Text = "Defaults";
			this.button_Prefs_Defaults.UseVisualStyleBackColor = true;
			this.button_Prefs_Defaults.Click += new System.EventHandler(this.button_Prefs_Defaults_Click);
			this.button_Prefs_Defaults.Paint += new System.Windows.Forms.PaintEventHandler(Button_Paint);
			
			// 
			// button_Prefs_Restore
			//
			this.button_Prefs_Restore.Location = new System.Drawing.Point(23, 215);
			this.button_Prefs_Restore.Name = "button_Prefs_Restore";
			this.button_Prefs_Restore.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
			this.button_Prefs_Restore.Size = new System.Drawing.Size(78, 30);
			this.button_Prefs_Restore.TabIndex = 9;
			this.button_Prefs_Restore.Text = "Restore";
			this.button_Prefs_Restore.UseVisualStyleBackColor = true;
			this.button_Prefs_Restore.Click += new System.EventHandler(this.button_Prefs_Restore_Click);
			this.button_Prefs_Restore.Paint += new System.Windows.Forms.PaintEventHandler(Button_Paint);

			//
			// mainTab_About
			//
			this.mainTab_About.Controls.Add(this.tabControl2);
			this.mainTab_About.Location = new System.Drawing.Point(4, 5);
			this.mainTab_About.Margin = new System.Windows.Forms.Padding(0);
			this.mainTab_About.Name = "mainTab_About";
			this.mainTab_About.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
			this.mainTab_About.Size = new System.Drawing.Size(691, 526);
			this.mainTab_About.TabIndex = 7;
			this.mainTab_About.Text = "About";
			this.mainTab_About.UseVisualStyleBackColor = true;
			// 
			// tabControl2
			// 		
			this.tabControl2.Controls.Add(this.tabPage2);
			this.tabControl2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl2.Location = new System.Drawing.Point(3, 0);
			this.tabControl2.Margin = new System.Windows.Forms.Padding(0);
			this.tabControl2.Name = "tabControl2";
			this.tabControl2.Padding = new System.Drawing.Point(0, 0);
			this.tabControl2.SelectedIndex = 0;
			this.tabControl2.Size = new System.Drawing.Size(688, 526);
			this.tabControl2.TabIndex = 1;
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.tableLayoutPanel_About);
			this.tabPage2.Margin = new System.Windows.Forms.Padding(0);
			this.tabPage2.Padding = new System.Windows.Forms.Padding(0, 2, 2, 1);
			this.tabPage2.Location = new System.Drawing.Point(4, 24);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Size = new System.Drawing.Size(680, 498);
			this.tabPage2.TabIndex = 0;
			this.tabPage2.Text = "About  AntiTermPro";
			this.tabPage2.UseVisualStyleBackColor = true;
			// 
			// tableLayoutPanel_About ::  sized to parent ::  Dock = System.Windows.Forms.DockStyle.Fill 
			// 
			this.tableLayoutPanel_About.BackColor = System.Drawing.Color.LightSkyBlue;
			this.tableLayoutPanel_About.ColumnCount = 3;
			this.tableLayoutPanel_About.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50.41551f));
			this.tableLayoutPanel_About.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel_About.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 49.58449f));
			this.tableLayoutPanel_About.Controls.Add(this.panel_About, 1, 1);
			this.tableLayoutPanel_About.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel_About.Location = new System.Drawing.Point(0, 2);
			this.tableLayoutPanel_About.Name = "tableLayoutPanel_About";
			this.tableLayoutPanel_About.Size = new System.Drawing.Size(678, 495);
			this.tableLayoutPanel_About.TabIndex = 0;
			this.tableLayoutPanel_About.RowCount = 3;
			this.tableLayoutPanel_About.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel_About.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel_About.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50.00001f));
			// 
			// panel_About
			// 
			this.panel_About.BackColor = System.Drawing.Color.White;
			this.panel_About.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel_About.Controls.Add(this.about_tableLayoutPanel1);
			this.panel_About.Location = new System.Drawing.Point(177, 137);
			this.panel_About.Name = "panel_About";
			this.panel_About.Size = new System.Drawing.Size(325, 220);
			this.panel_About.TabIndex = 0;
			// 
			// about_tableLayoutPanel1 sized to parent 
			// 
			this.about_tableLayoutPanel1.BackColor = System.Drawing.SystemColors.Window;
			this.about_tableLayoutPanel1.ColumnCount = 1;
			this.about_tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.about_tableLayoutPanel1.Controls.Add(this.about_show_terminal, 0, 5);
			this.about_tableLayoutPanel1.Controls.Add(this.about_UserGuideLink, 0, 2);
			this.about_tableLayoutPanel1.Controls.Add(this.label_about1, 0, 0);
			this.about_tableLayoutPanel1.Controls.Add(this.about_pictureBox1, 0, 1);
			this.about_tableLayoutPanel1.Controls.Add(this.label_about2, 0, 4);
			this.about_tableLayoutPanel1.Controls.Add(this.label_aboutServer, 0, 3);
			this.about_tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.about_tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.about_tableLayoutPanel1.Name = "about_tableLayoutPanel1";
			this.about_tableLayoutPanel1.Size = new System.Drawing.Size(323, 218);
			this.about_tableLayoutPanel1.TabIndex = 0;
			this.about_tableLayoutPanel1.RowCount = 6;
			this.about_tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.about_tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.about_tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.about_tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.about_tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.about_tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			//
			// about_show_terminal
			//
			this.about_show_terminal.Location = new System.Drawing.Point(10, 178);
			this.about_show_terminal.Margin = new System.Windows.Forms.Padding(10, 8, 10, 10);
			this.about_show_terminal.Name = "about_show_terminal";
			this.about_show_terminal.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
			this.about_show_terminal.Size = new System.Drawing.Size(303, 30);
			this.about_show_terminal.TabIndex = 5;
			this.about_show_terminal.Text = "Show Terminal";
			this.about_show_terminal.UseVisualStyleBackColor = true;
			this.about_show_terminal.Click += new System.EventHandler(this.button_About_Terminal_Click_1);
			this.about_show_terminal.Paint += new System.Windows.Forms.PaintEventHandler(Button_Paint);
			//
			// about_UserGuideLink
			// 
			this.about_UserGuideLink.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.about_UserGuideLink.AutoSize = true;
			this.about_UserGuideLink.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.about_UserGuideLink.ForeColor = System.Drawing.Color.Blue;
			this.about_UserGuideLink.Location = new System.Drawing.Point(28, 92);
			this.about_UserGuideLink.Margin = new System.Windows.Forms.Padding(5, 5, 5, 8);
			this.about_UserGuideLink.Name = "about_UserGuideLink";
			this.about_UserGuideLink.Padding = new System.Windows.Forms.Padding(1);
			this.about_UserGuideLink.Size = new System.Drawing.Size(266, 17);
			this.about_UserGuideLink.TabIndex = 2;
			this.about_UserGuideLink.Text = "Click here to open the  AntiTermPro User Guide";
			this.about_UserGuideLink.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.about_UserGuideLink.Click += new System.EventHandler(this.about_UserGuideLink_Click);

			// 
			// label_about1
			// 
			this.label_about1.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.label_about1.Location = new System.Drawing.Point(7, 5);
			this.label_about1.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
			this.label_about1.Name = "label_about1";
			this.label_about1.Size = new System.Drawing.Size(309, 23);
			this.label_about1.TabIndex = 0;
			this.label_about1.Text = "AntiTerm Version";
			this.label_about1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.label_about1.Click += new System.EventHandler(this.label_about1_Click);

			// 
			// about_pictureBox1
			// 
			this.about_pictureBox1.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.about_pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("about_pictureBox1.Image")));
			this.about_pictureBox1.Location = new System.Drawing.Point(30, 35);
			this.about_pictureBox1.Name = "about_pictureBox1";
			this.about_pictureBox1.Size = new System.Drawing.Size(262, 48);
			this.about_pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.about_pictureBox1.TabIndex = 1;
			this.about_pictureBox1.TabStop = false;
			this.about_pictureBox1.Click += new System.EventHandler(this.about_pictureBox1_Click);
			// 
			// label_about2
			// 
			this.label_about2.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.label_about2.Location = new System.Drawing.Point(7, 145);
			this.label_about2.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
			this.label_about2.Name = "label_about2";
			this.label_about2.Size = new System.Drawing.Size(309, 20);
			this.label_about2.TabIndex = 0;
			this.label_about2.Text = "(c) Contoso Instruments Co  2018";
			this.label_about2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.label_about2.Click += new System.EventHandler(this.label_about2_Click);

			//
			// label_aboutServer
			//
			this.label_aboutServer.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.label_aboutServer.ForeColor = System.Drawing.Color.DarkGray;
			this.label_aboutServer.Location = new System.Drawing.Point(3, 117);
			this.label_aboutServer.Name = "label_aboutServer";
			this.label_aboutServer.Size = new System.Drawing.Size(317, 23);
			this.label_aboutServer.TabIndex = 3;
			this.label_aboutServer.Text = "[Upgrade server: http:\\\\www.upgrades.example]";
			this.label_aboutServer.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.label_aboutServer.Click += new System.EventHandler(this.label_aboutServer_Click);
			// 
			// MainForm
			//
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.AutoSize = true;
			this.ClientSize = new System.Drawing.Size(834, 561);
			this.Controls.Add(this.main_TabControl);
			this.Controls.Add (sideMenuHoldingPanel);
			this.Controls.Add(this.statusLinePanel);
			this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
			this.Name = "MainForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = " AntiTermPro  (c) Contoso Instruments Co";
			this.Activated += new System.EventHandler(this.MainForm_Activated);
			this.Deactivate += new System.EventHandler(this.MainForm_Deactivate);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.formClosing);
			this.Load += new System.EventHandler(this.Form1_Load);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainForm_KeyDown);
			this.statusLinePanel.ResumeLayout(false);
			this.statusLinePanel.PerformLayout();
			this.sideMenuHoldingPanel.ResumeLayout(false);
			this.sideMenuPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.sideMenu_PictureBox_Product)).EndInit();
			this.main_TabControl.ResumeLayout(false);
			this.mainTab_Terminal.ResumeLayout(false);
			this.mainTab_Terminal.PerformLayout();
			
			this.tableLayoutTermPanel.ResumeLayout(false);
		    this.tableLayoutTermPanel.PerformLayout();
		    this.mainTab_TermSettings.ResumeLayout(false);
			this.tabControl1.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.tableLayoutPanel_TermSettings.ResumeLayout(false);
			this.panel_terminalSettings.ResumeLayout(false);
			this.panel_terminalSettings.PerformLayout();
			this.tableLayoutPanel3.ResumeLayout(false);
			this.groupBox_TermStgs_ComPort.ResumeLayout(false);
			this.tableLayoutPanel2.ResumeLayout(false);
			this.tableLayoutPanel2.PerformLayout();
			this.groupBox_termSettings_Display.ResumeLayout(false);
			this.tableLayoutPanel15.ResumeLayout(false);
			this.tableLayoutPanel15.PerformLayout();
			this.groupBox_termSettings_Keyboard.ResumeLayout(false);
			
			this.mainTab_Macros.ResumeLayout(false);
			this.tabControl8.ResumeLayout(false);
			this.tabPage8.ResumeLayout(false);
			this.tableLayoutPanel5.ResumeLayout(false);
			this.tableLayoutPanel5.PerformLayout();
			this.tableLayoutPanel_Macros_Definitions.ResumeLayout(false);
			this.tableLayoutPanel_Macros_Definitions.PerformLayout();
			this.groupBox_Macros_Codes.ResumeLayout(false);
			this.groupBox_Macros_Codes.PerformLayout();
			this.tableLayoutPanel_Codes.ResumeLayout(false);
			this.tableLayoutPanel_Codes.PerformLayout();
			this.tableLayoutPanel16.ResumeLayout(false);
			this.mainTab_Downloads.ResumeLayout(false);
			this.tableLayoutPanel26.ResumeLayout(false);
			this.tabControl7.ResumeLayout(false);
			this.tabPage7.ResumeLayout(false);
			this.tableLayoutPanel_Downloads_Main.ResumeLayout(false);
			this.tableLayoutPanel_Update_Inner.ResumeLayout(false);
			this.groupBox_Downloads_Info.ResumeLayout(false);
			this.tableLayoutPanel24.ResumeLayout(false);
			this.tabControl_Downloads_InfoTabs.ResumeLayout(false);
			this.tabPage_Downloads_InfoPage1.ResumeLayout(false);
			this.tableLayoutPanel9.ResumeLayout(false);
			this.tabPage_Downloads_InfoPage2.ResumeLayout(false);
			this.tableLayoutPanel10.ResumeLayout(false);
			this.tableLayoutPanel10.PerformLayout();
			this.tableLayoutPanel_Downloads_ControlBar.ResumeLayout(false);
			this.tableLayoutPanel_Downloads_ControlBar.PerformLayout();
			this.groupBox_Downloads_DataTransfers.ResumeLayout(false);
			this.tabControl_Downloads_Transfer.ResumeLayout(false);
			this.tabPage_Downloads_Transfer_NotDetected.ResumeLayout(false);
			this.tableLayoutPanel13.ResumeLayout(false);
			this.tabPage_Downloads_Transfer_ASLMTx2.ResumeLayout(false);
			this.panel_Downloads_ASLMTx2.ResumeLayout(false);
			this.tableLayoutPanel_Downloads_ASLMTx2_info.ResumeLayout(false);
			this.tableLayoutPanel_Downloads_ASLMTx2_info.PerformLayout();
			this.groupBox_ASLMTx2.ResumeLayout(false);
			this.groupBox_ASLMTx2.PerformLayout();
			this.tableLayoutPanel_ASLMTx2_FileName.ResumeLayout(false);
			this.tableLayoutPanel_ASLMTx2_FileName.PerformLayout();
			this.tableLayoutPanel_ASLMTx2_StartStop.ResumeLayout(false);
			this.tableLayoutPanel_ASLMTx2_StartStop.PerformLayout();
			
			this.tabPage_Downloads_Transfer_XModem.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.tableLayoutPanel11.ResumeLayout(false);
			this.tableLayoutPanel11.PerformLayout();
			this.groupBox7.ResumeLayout(false);
			this.groupBox7.PerformLayout();
			this.tableLayoutPanel_Transfer_FileName.ResumeLayout(false);
			this.tableLayoutPanel_Transfer_FileName.PerformLayout();
			
			this.tableLayoutPanel_XModem_StartStop.ResumeLayout(false);
			
			this.tabPage_Downloads_NotPBMenu.ResumeLayout(false);
			this.tableLayoutPanel14.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.tabPage_Downloads_Bootloader.ResumeLayout(false);
			this.tableLayoutPanel21.ResumeLayout(false);
			this.panel6.ResumeLayout(false);
			this.panel6.PerformLayout();
			this.tabPage_XModem_Lock.ResumeLayout(false);
			this.tableLayoutPanel8.ResumeLayout(false);
			this.panel4.ResumeLayout(false);
			this.panel4.PerformLayout();
			this.tabPage_XModem_LockButton.ResumeLayout(false);
			this.tableLayoutPanel12.ResumeLayout(false);
			this.panel5.ResumeLayout(false);
			this.panel5.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.mainTab_Upgrades.ResumeLayout(false);
			this.tableLayoutPanel18.ResumeLayout(false);
			this.tabControl6.ResumeLayout(false);
			this.tabPage6.ResumeLayout(false);
			this.tableLayoutPanel19.ResumeLayout(false);
			this.groupBox9.ResumeLayout(false);
			this.groupBox9.PerformLayout();
			this.tableLayoutPanel22.ResumeLayout(false);
			this.tableLayoutPanel22.PerformLayout();
			this.mainTab_Logging.ResumeLayout(false);
			this.tableLayoutPanel23.ResumeLayout(false);
			this.tabControl5.ResumeLayout(false);
			this.tabPage5.ResumeLayout(false);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.tableLayoutPanel27.ResumeLayout(false);
			this.tableLayoutPanel_LogInfo.ResumeLayout(false);
			this.tableLayoutPanel_LogInfo.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.tableLayoutPanelLogging_Options.ResumeLayout(false);
			this.groupBoxLogFileOptions.ResumeLayout(false);
			this.groupBoxLogFileOptions.PerformLayout();
			this.tableLayoutPanel6.ResumeLayout(false);
			this.tableLayoutPanel7.ResumeLayout(false);
			this.tableLayoutPanel7.PerformLayout();
			this.mainTab_Visualise.ResumeLayout(false);
			this.tabControl_Visualise.ResumeLayout(false);
			this.tabPage_Visualise_GPS.ResumeLayout(false);
			this.splitContainer_Visualise_GPS.Panel1.ResumeLayout(false);
			this.splitContainer_Visualise_GPS.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer_Visualise_GPS)).EndInit();
			this.splitContainer_Visualise_GPS.ResumeLayout(false);
			this.tableLayoutPanel_Visualise_GPS_Info.ResumeLayout(false);
			this.tableLayoutPanel_GPS_Chan.ResumeLayout(false);
			this.tableLayoutPanel_GPS_Chan.PerformLayout();
			this.tableLayoutPanel_Visualise_GPS_ViewControl.ResumeLayout(false);
			this.tableLayoutPanel_Visualise_GPS_ViewControl.PerformLayout();
			this.mainTab_ZENDADORBus.ResumeLayout(false);
			this.tableLayoutPanel20.ResumeLayout(false);
			this.tabControl4.ResumeLayout(false);
			this.tabPage4.ResumeLayout(false);
			this.tableLayoutPanel_bus.ResumeLayout(false);
			this.groupBox11.ResumeLayout(false);
			this.tableLayoutPanel25.ResumeLayout(false);
			this.panel7.ResumeLayout(false);
			this.tableLayoutPanel_bus_cmd.ResumeLayout(false);
			this.tableLayoutPanel_bus_cmd.PerformLayout();
			this.mainTab_Preferences.ResumeLayout(false);
			this.tableLayoutPanel17.ResumeLayout(false);
			this.tabControl3.ResumeLayout(false);
			this.tabPage3.ResumeLayout(false);
			this.tabPage3.PerformLayout();
			this.tableLayoutPanel4.ResumeLayout(false);
			this.groupBox5.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.groupBox6.ResumeLayout(false);
			this.groupBox6.PerformLayout();
			this.mainTab_About.ResumeLayout(false);
			this.tabControl2.ResumeLayout(false);
			this.tabPage2.ResumeLayout(false);
			this.tableLayoutPanel_About.ResumeLayout(false);
			this.panel_About.ResumeLayout(false);
			this.about_tableLayoutPanel1.ResumeLayout(false);
			this.about_tableLayoutPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.about_pictureBox1)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
