#pragma warning disable 1591

namespace Main
{
	partial class MainForm
	{
		private void InitializeComponentPart4()
		{
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.label_XModem_info_Transferred.Location = new System.Drawing.Point(3, 1);
            this.label_XModem_info_Transferred.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.label_XModem_info_Transferred.Name = "label_XModem_info_Transferred";
            this.label_XModem_info_Transferred.Size = new System.Drawing.Size(116, 23);
            this.label_XModem_info_Transferred.TabIndex = 0;
            this.label_XModem_info_Transferred.Text = "Transferred (bytes)";
            this.label_XModem_info_Transferred.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label_XModem_info_TransferredValue
            // 
            this.label_XModem_info_TransferredValue.BackColor = System.Drawing.Color.White;
            this.label_XModem_info_TransferredValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_XModem_info_TransferredValue.Location = new System.Drawing.Point(125, 1);
            this.label_XModem_info_TransferredValue.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.label_XModem_info_TransferredValue.Name = "label_XModem_info_TransferredValue";
            this.label_XModem_info_TransferredValue.Size = new System.Drawing.Size(209, 23);
            this.label_XModem_info_TransferredValue.TabIndex = 1;
            this.label_XModem_info_TransferredValue.Text = "-";
            this.label_XModem_info_TransferredValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // groupBox7
            // 
            this.groupBox7.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox7.BackColor = System.Drawing.Color.Gainsboro;
            this.groupBox7.Controls.Add(this.checkBox_XModem_Erase);
            this.groupBox7.Controls.Add(this.tableLayoutPanel_Transfer_FileName);
            this.groupBox7.Controls.Add(this.checkBox_XModem_StripPadding);
            this.groupBox7.Location = new System.Drawing.Point(1, 6);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(617, 102);
            this.groupBox7.TabIndex = 0;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "X-Modem Data Transfer";
            // 
            // checkBox_XModem_Erase
            // 
            this.checkBox_XModem_Erase.AutoSize = true;
            this.checkBox_XModem_Erase.Location = new System.Drawing.Point(6, 45);
            this.checkBox_XModem_Erase.Name = "checkBox_XModem_Erase";
            this.checkBox_XModem_Erase.Size = new System.Drawing.Size(235, 19);
            this.checkBox_XModem_Erase.TabIndex = 11;
            this.checkBox_XModem_Erase.Text = "Erase Media after Successful  Upload.";
            this.checkBox_XModem_Erase.UseVisualStyleBackColor = true;
            this.checkBox_XModem_Erase.CheckedChanged += new System.EventHandler(this.checkBox_XModem_Erase_CheckedChanged);
            // 
            // tableLayoutPanel_Transfer_FileName
            // 
            this.tableLayoutPanel_Transfer_FileName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel_Transfer_FileName.ColumnCount = 3;
            this.tableLayoutPanel_Transfer_FileName.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel_Transfer_FileName.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_Transfer_FileName.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel_Transfer_FileName.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel_Transfer_FileName.Controls.Add(this.label_XModem_FileName, 0, 0);
            this.tableLayoutPanel_Transfer_FileName.Controls.Add(this.textBox_XModem_FileName, 1, 0);
            this.tableLayoutPanel_Transfer_FileName.Controls.Add(this.button_XModem_FileName, 2, 0);
            this.tableLayoutPanel_Transfer_FileName.Location = new System.Drawing.Point(3, 68);
            this.tableLayoutPanel_Transfer_FileName.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel_Transfer_FileName.Name = "tableLayoutPanel_Transfer_FileName";
            this.tableLayoutPanel_Transfer_FileName.RowCount = 1;
            this.tableLayoutPanel_Transfer_FileName.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_Transfer_FileName.Size = new System.Drawing.Size(608, 27);
            this.tableLayoutPanel_Transfer_FileName.TabIndex = 1;
            // 
            // label_XModem_FileName
            // 
            this.label_XModem_FileName.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label_XModem_FileName.AutoSize = true;
            this.label_XModem_FileName.Location = new System.Drawing.Point(0, 6);
            this.label_XModem_FileName.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.label_XModem_FileName.Name = "label_XModem_FileName";
            this.label_XModem_FileName.Size = new System.Drawing.Size(66, 15);
            this.label_XModem_FileName.TabIndex = 0;
            this.label_XModem_FileName.Text = "Output File";
            this.label_XModem_FileName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBox_XModem_FileName
            // 
            this.textBox_XModem_FileName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_XModem_FileName.Location = new System.Drawing.Point(69, 3);
            this.textBox_XModem_FileName.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.textBox_XModem_FileName.Name = "textBox_XModem_FileName";
            this.textBox_XModem_FileName.Size = new System.Drawing.Size(497, 21);
            this.textBox_XModem_FileName.TabIndex = 11;
            this.textBox_XModem_FileName.Leave += new System.EventHandler(this.textBox_XModem_FileName_Leave);
            // 
            // button_XModem_FileName
            // 
            this.button_XModem_FileName.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.button_XModem_FileName.AutoSize = true;
            this.button_XModem_FileName.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_XModem_FileName.Location = new System.Drawing.Point(574, 3);
            this.button_XModem_FileName.Name = "button_XModem_FileName";
            this.button_XModem_FileName.Size = new System.Drawing.Size(31, 21);
            this.button_XModem_FileName.TabIndex = 12;
            this.button_XModem_FileName.Text = "...";
            this.button_XModem_FileName.UseVisualStyleBackColor = true;
            this.button_XModem_FileName.Click += new System.EventHandler(this.button_XModem_FileName_Click);
            // 
            // checkBox_XModem_StripPadding
            // 
            this.checkBox_XModem_StripPadding.AutoSize = true;
            this.checkBox_XModem_StripPadding.Checked = true;
            this.checkBox_XModem_StripPadding.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_XModem_StripPadding.Location = new System.Drawing.Point(6, 20);
            this.checkBox_XModem_StripPadding.Name = "checkBox_XModem_StripPadding";
            this.checkBox_XModem_StripPadding.Size = new System.Drawing.Size(391, 19);
            this.checkBox_XModem_StripPadding.TabIndex = 10;
            this.checkBox_XModem_StripPadding.Text = "Strip end of file X-Modem character padding (Control-\'Z\' chracaters)";
            this.checkBox_XModem_StripPadding.UseVisualStyleBackColor = true;
            this.checkBox_XModem_StripPadding.CheckedChanged += new System.EventHandler(this.checkBox_XModem_StripPadding_CheckedChanged);
            // 
            // tableLayoutPanel_XModem_StartStop
            // 
            this.tableLayoutPanel_XModem_StartStop.ColumnCount = 3;
            this.tableLayoutPanel_XModem_StartStop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel_XModem_StartStop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.tableLayoutPanel_XModem_StartStop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel_XModem_StartStop.Controls.Add(this.button_XModem_Erase, 0, 0);
            this.tableLayoutPanel_XModem_StartStop.Controls.Add(this.button_XModem_Start, 0, 0);
            this.tableLayoutPanel_XModem_StartStop.Controls.Add(this.button_XModem_Stop, 2, 0);
            this.tableLayoutPanel_XModem_StartStop.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tableLayoutPanel_XModem_StartStop.Location = new System.Drawing.Point(3, 198);
            this.tableLayoutPanel_XModem_StartStop.Name = "tableLayoutPanel_XModem_StartStop";
            this.tableLayoutPanel_XModem_StartStop.RowCount = 1;
            this.tableLayoutPanel_XModem_StartStop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_XModem_StartStop.Size = new System.Drawing.Size(620, 32);
            this.tableLayoutPanel_XModem_StartStop.TabIndex = 3;
            // 
            // button_XModem_Erase
            // 
            this.button_XModem_Erase.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.button_XModem_Erase.Location = new System.Drawing.Point(238, 4);
            this.button_XModem_Erase.Name = "button_XModem_Erase";
            this.button_XModem_Erase.Size = new System.Drawing.Size(144, 23);
            this.button_XModem_Erase.TabIndex = 15;
            this.button_XModem_Erase.Text = "Erase Media";
            this.button_XModem_Erase.UseVisualStyleBackColor = true;
            this.button_XModem_Erase.Click += new System.EventHandler(this.button_XModem_Erase_Click);
            // 
            // button_XModem_Start
            // 
            this.button_XModem_Start.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.button_XModem_Start.Location = new System.Drawing.Point(3, 4);
            this.button_XModem_Start.Name = "button_XModem_Start";
            this.button_XModem_Start.Size = new System.Drawing.Size(229, 23);
            this.button_XModem_Start.TabIndex = 13;
            this.button_XModem_Start.Text = "Start Transfer";
            this.button_XModem_Start.UseVisualStyleBackColor = true;
            this.button_XModem_Start.Click += new System.EventHandler(this.button_XModem_Start_Click);
            // 
            // button_XModem_Stop
            // 
            this.button_XModem_Stop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.button_XModem_Stop.Enabled = false;
            this.button_XModem_Stop.Location = new System.Drawing.Point(388, 4);
            this.button_XModem_Stop.Name = "button_XModem_Stop";
            this.button_XModem_Stop.Size = new System.Drawing.Size(229, 23);
            this.button_XModem_Stop.TabIndex = 14;
            this.button_XModem_Stop.Text = "Stop Transfer";
            this.button_XModem_Stop.UseVisualStyleBackColor = true;
            this.button_XModem_Stop.Click += new System.EventHandler(this.button_XModem_Stop_Click);
            // 
            // label_Transfer_XModem
            // 
            this.label_Transfer_XModem.BackColor = System.Drawing.Color.LightGreen;
            this.label_Transfer_XModem.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_Transfer_XModem.Dock = System.Windows.Forms.DockStyle.Top;
            this.label_Transfer_XModem.Font = new System.Drawing.Font("Arial", 13F);
            this.label_Transfer_XModem.Location = new System.Drawing.Point(3, 3);
            this.label_Transfer_XModem.Margin = new System.Windows.Forms.Padding(3);
            this.label_Transfer_XModem.Name = "label_Transfer_XModem";
            this.label_Transfer_XModem.Size = new System.Drawing.Size(620, 25);
            this.label_Transfer_XModem.TabIndex = 2;
            this.label_Transfer_XModem.Text = "X-Modem";
            this.label_Transfer_XModem.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tabPage_XModem_Lock
            // 
            this.tabPage_XModem_Lock.Controls.Add(this.label10);
            this.tabPage_XModem_Lock.Controls.Add(this.tableLayoutPanel8);
            this.tabPage_XModem_Lock.Location = new System.Drawing.Point(4, 5);
            this.tabPage_XModem_Lock.Name = "tabPage_XModem_Lock";
            this.tabPage_XModem_Lock.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_XModem_Lock.Size = new System.Drawing.Size(626, 234);
            this.tabPage_XModem_Lock.TabIndex = 3;
            this.tabPage_XModem_Lock.Text = "tabPage1";
            this.tabPage_XModem_Lock.UseVisualStyleBackColor = true;
            // 
            // label10
            // 
            this.label10.BackColor = System.Drawing.Color.LightGreen;
            this.label10.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label10.Dock = System.Windows.Forms.DockStyle.Top;
            this.label10.Font = new System.Drawing.Font("Arial", 13F);
            this.label10.Location = new System.Drawing.Point(3, 3);
            this.label10.Margin = new System.Windows.Forms.Padding(3);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(620, 25);
            this.label10.TabIndex = 4;
            this.label10.Text = "X-Modem";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tableLayoutPanel8
            // 
            this.tableLayoutPanel8.BackColor = System.Drawing.Color.LightSkyBlue;
            this.tableLayoutPanel8.ColumnCount = 3;
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel8.Controls.Add(this.panel4, 1, 1);
            this.tableLayoutPanel8.Location = new System.Drawing.Point(3, 31);
            this.tableLayoutPanel8.Name = "tableLayoutPanel8";
            this.tableLayoutPanel8.RowCount = 3;
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel8.Size = new System.Drawing.Size(610, 194);
            this.tableLayoutPanel8.TabIndex = 0;
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.panel4.Controls.Add(this.button1);
            this.panel4.Controls.Add(this.textBox2);
            this.panel4.Controls.Add(this.label1);
            this.panel4.Location = new System.Drawing.Point(30, 6);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(550, 182);
            this.panel4.TabIndex = 0;
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.Location = new System.Drawing.Point(3, 154);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(541, 25);
            this.button1.TabIndex = 2;
            this.button1.Text = "Request a menu system unlock";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button_Uploads_Unlock_Click);
            // 
            // textBox2
            // 
            this.textBox2.Location = new System.Drawing.Point(4, 31);
            this.textBox2.Multiline = true;
            this.textBox2.Name = "textBox2";
            this.textBox2.ReadOnly = true;
            this.textBox2.Size = new System.Drawing.Size(541, 119);
            this.textBox2.TabIndex = 1;
            this.textBox2.Text = resources.GetString("textBox2.Text");
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(1, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(544, 25);
            this.label1.TabIndex = 0;
            this.label1.Text = "The connected ElsaLix unit has the Settings Lock active";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tabPage_XModem_LockButton
            // 
            this.tabPage_XModem_LockButton.Controls.Add(this.label9);
            this.tabPage_XModem_LockButton.Controls.Add(this.tableLayoutPanel12);
            this.tabPage_XModem_LockButton.Location = new System.Drawing.Point(4, 5);
            this.tabPage_XModem_LockButton.Name = "tabPage_XModem_LockButton";
            this.tabPage_XModem_LockButton.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_XModem_LockButton.Size = new System.Drawing.Size(626, 234);
            this.tabPage_XModem_LockButton.TabIndex = 4;
            this.tabPage_XModem_LockButton.Text = "tabPage2";
            this.tabPage_XModem_LockButton.UseVisualStyleBackColor = true;
            // 
            // label9
            // 
            this.label9.BackColor = System.Drawing.Color.LightGreen;
            this.label9.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label9.Dock = System.Windows.Forms.DockStyle.Top;
            this.label9.Font = new System.Drawing.Font("Arial", 13F);
            this.label9.Location = new System.Drawing.Point(3, 3);
            this.label9.Margin = new System.Windows.Forms.Padding(3);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(620, 25);
            this.label9.TabIndex = 3;
            this.label9.Text = "X-Modem";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tableLayoutPanel12
            // 
            this.tableLayoutPanel12.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel12.BackColor = System.Drawing.Color.LightSkyBlue;
            this.tableLayoutPanel12.ColumnCount = 3;
            this.tableLayoutPanel12.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel12.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel12.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel12.Controls.Add(this.panel5, 1, 1);
            this.tableLayoutPanel12.Location = new System.Drawing.Point(3, 46);
            this.tableLayoutPanel12.Name = "tableLayoutPanel12";
            this.tableLayoutPanel12.RowCount = 3;
            this.tableLayoutPanel12.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel12.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel12.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel12.Size = new System.Drawing.Size(620, 176);
            this.tableLayoutPanel12.TabIndex = 1;
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.Color.White;
            this.panel5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel5.Controls.Add(this.pictureBox1);
            this.panel5.Controls.Add(this.label8);
            this.panel5.Location = new System.Drawing.Point(100, 51);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(420, 74);
            this.panel5.TabIndex = 0;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::Main.Properties.Resources.Button_Green;
            this.pictureBox1.Location = new System.Drawing.Point(9, 9);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(59, 55);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            // 
            // label8
            // 
            this.label8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(74, 26);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(268, 15);
            this.label8.TabIndex = 0;
            this.label8.Text = "Press the ON button to release the settings lock";
            // 
            // button_Uploads_Terminal
            // 
            this.button_Uploads_Terminal.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.button_Uploads_Terminal.Location = new System.Drawing.Point(3, 502);
            this.button_Uploads_Terminal.Name = "button_Uploads_Terminal";
            this.button_Uploads_Terminal.Size = new System.Drawing.Size(690, 25);
            this.button_Uploads_Terminal.TabIndex = 6;
            this.button_Uploads_Terminal.Text = "Terminal";
            this.button_Uploads_Terminal.UseVisualStyleBackColor = true;
            this.button_Uploads_Terminal.Click += new System.EventHandler(this.button_Uploads_Terminal_Click);
            // 
            // mainTab_Upgrades
            // 
            this.mainTab_Upgrades.Controls.Add(this.tableLayoutPanel18);
            this.mainTab_Upgrades.Location = new System.Drawing.Point(4, 5);
            this.mainTab_Upgrades.Name = "mainTab_Upgrades";
            this.mainTab_Upgrades.Size = new System.Drawing.Size(696, 530);
            this.mainTab_Upgrades.TabIndex = 8;
            this.mainTab_Upgrades.Text = "Upgrades";
            this.mainTab_Upgrades.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel18
            // 
            this.tableLayoutPanel18.ColumnCount = 1;
            this.tableLayoutPanel18.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel18.Controls.Add(this.button_Upgrades_Terminal, 0, 1);
            this.tableLayoutPanel18.Controls.Add(this.groupBox8, 0, 0);
            this.tableLayoutPanel18.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel18.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel18.Name = "tableLayoutPanel18";
            this.tableLayoutPanel18.RowCount = 2;
            this.tableLayoutPanel18.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel18.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel18.Size = new System.Drawing.Size(696, 530);
            this.tableLayoutPanel18.TabIndex = 1;
            // 
            // button_Upgrades_Terminal
            // 
            this.button_Upgrades_Terminal.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.button_Upgrades_Terminal.Location = new System.Drawing.Point(3, 502);
            this.button_Upgrades_Terminal.Name = "button_Upgrades_Terminal";
            this.button_Upgrades_Terminal.Size = new System.Drawing.Size(690, 25);
            this.button_Upgrades_Terminal.TabIndex = 1;
            this.button_Upgrades_Terminal.Text = "Terminal";
            this.button_Upgrades_Terminal.UseVisualStyleBackColor = true;
            this.button_Upgrades_Terminal.Click += new System.EventHandler(this.button_Upgrades_Terminal_Click);
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.tableLayoutPanel19);
            this.groupBox8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox8.Location = new System.Drawing.Point(3, 3);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(690, 493);
            this.groupBox8.TabIndex = 0;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "Upgrades";
            // 
            // tableLayoutPanel19
            // 
            this.tableLayoutPanel19.BackColor = System.Drawing.Color.LightSkyBlue;
            this.tableLayoutPanel19.ColumnCount = 3;
            this.tableLayoutPanel19.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel19.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel19.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel19.Controls.Add(this.groupBox9, 1, 1);
            this.tableLayoutPanel19.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel19.Location = new System.Drawing.Point(3, 17);
            this.tableLayoutPanel19.Name = "tableLayoutPanel19";
            this.tableLayoutPanel19.RowCount = 3;
            this.tableLayoutPanel19.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel19.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel19.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel19.Size = new System.Drawing.Size(684, 473);
            this.tableLayoutPanel19.TabIndex = 0;
            // 
            // groupBox9
            // 
            this.groupBox9.BackColor = System.Drawing.SystemColors.Control;
            this.groupBox9.Controls.Add(this.label13);
            this.groupBox9.Controls.Add(this.label_Upgrades_WebLink);
            this.groupBox9.Controls.Add(this.checkBox_Upgrades_ForceSingle);
            this.groupBox9.Controls.Add(this.richTextBox_Upgrades_Status);
            this.groupBox9.Controls.Add(this.tableLayoutPanel22);
            this.groupBox9.Controls.Add(this.label_Upgrades_UnitInfo);
            this.groupBox9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox9.Location = new System.Drawing.Point(22, 79);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(640, 314);
            this.groupBox9.TabIndex = 1;
            this.groupBox9.TabStop = false;
            this.groupBox9.Text = "Firmware Upgrades";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(6, 254);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(423, 15);
            this.label13.TabIndex = 6;
            this.label13.Text = "All upgrade types can be requested from the ElsaLix upgrades support page";
            // 
            // label_Upgrades_WebLink
            // 
            this.label_Upgrades_WebLink.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label_Upgrades_WebLink.AutoSize = true;
            this.label_Upgrades_WebLink.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_Upgrades_WebLink.ForeColor = System.Drawing.Color.Blue;
            this.label_Upgrades_WebLink.Location = new System.Drawing.Point(440, 252);
            this.label_Upgrades_WebLink.Margin = new System.Windows.Forms.Padding(5);
            this.label_Upgrades_WebLink.Name = "label_Upgrades_WebLink";
            this.label_Upgrades_WebLink.Padding = new System.Windows.Forms.Padding(1);
            this.label_Upgrades_WebLink.Size = new System.Drawing.Size(190, 17);
            this.label_Upgrades_WebLink.TabIndex = 5;
            this.label_Upgrades_WebLink.Text = "www.logger-vendor.example/upgrades.html";
            this.label_Upgrades_WebLink.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_Upgrades_WebLink.Click += new System.EventHandler(this.label_Upgrades_WebLink_Click);
            // 
            // checkBox_Upgrades_ForceSingle
            // 
            this.checkBox_Upgrades_ForceSingle.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.checkBox_Upgrades_ForceSingle.AutoSize = true;
            this.checkBox_Upgrades_ForceSingle.Location = new System.Drawing.Point(6, 225);
            this.checkBox_Upgrades_ForceSingle.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.checkBox_Upgrades_ForceSingle.Name = "checkBox_Upgrades_ForceSingle";
            this.checkBox_Upgrades_ForceSingle.Size = new System.Drawing.Size(619, 19);
            this.checkBox_Upgrades_ForceSingle.TabIndex = 1;
            this.checkBox_Upgrades_ForceSingle.Text = "Force single channel upgrade for original ElsaLix hardware (untick to upgrade to l" +
    "atest dual channel release)";
            this.checkBox_Upgrades_ForceSingle.UseVisualStyleBackColor = true;
            this.checkBox_Upgrades_ForceSingle.CheckedChanged += new System.EventHandler(this.checkBox_Upgrades_ForceSingle_CheckedChanged);
            // 
            // richTextBox_Upgrades_Status
            // 
            this.richTextBox_Upgrades_Status.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.richTextBox_Upgrades_Status.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox_Upgrades_Status.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.richTextBox_Upgrades_Status.DetectUrls = false;
            this.richTextBox_Upgrades_Status.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.richTextBox_Upgrades_Status.Location = new System.Drawing.Point(6, 50);
            this.richTextBox_Upgrades_Status.Name = "richTextBox_Upgrades_Status";
            this.richTextBox_Upgrades_Status.ReadOnly = true;
            this.richTextBox_Upgrades_Status.Size = new System.Drawing.Size(628, 166);
            this.richTextBox_Upgrades_Status.TabIndex = 2;
            this.richTextBox_Upgrades_Status.TabStop = false;
            this.richTextBox_Upgrades_Status.Text = "";
            // 
            // tableLayoutPanel22
            // 
            this.tableLayoutPanel22.ColumnCount = 3;
            this.tableLayoutPanel22.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 49.99999F));
            this.tableLayoutPanel22.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.tableLayoutPanel22.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel22.Controls.Add(this.button_Upgrades_OpenUserGuide, 0, 0);
            this.tableLayoutPanel22.Controls.Add(this.button_Upgrades_Check, 0, 0);
            this.tableLayoutPanel22.Controls.Add(this.button_Upgrades_Now, 2, 0);
            this.tableLayoutPanel22.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tableLayoutPanel22.Location = new System.Drawing.Point(3, 280);
            this.tableLayoutPanel22.Name = "tableLayoutPanel22";
            this.tableLayoutPanel22.RowCount = 1;
            this.tableLayoutPanel22.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel22.Size = new System.Drawing.Size(634, 31);
            this.tableLayoutPanel22.TabIndex = 1;
            // 
            // button_Upgrades_OpenUserGuide
            // 
            this.button_Upgrades_OpenUserGuide.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Upgrades_OpenUserGuide.AutoSize = true;
            this.button_Upgrades_OpenUserGuide.Enabled = false;
            this.button_Upgrades_OpenUserGuide.Location = new System.Drawing.Point(259, 3);
            this.button_Upgrades_OpenUserGuide.Name = "button_Upgrades_OpenUserGuide";
            this.button_Upgrades_OpenUserGuide.Size = new System.Drawing.Size(114, 25);
            this.button_Upgrades_OpenUserGuide.TabIndex = 5;
            this.button_Upgrades_OpenUserGuide.Text = "Open User Guide";
            this.button_Upgrades_OpenUserGuide.UseVisualStyleBackColor = true;
            this.button_Upgrades_OpenUserGuide.Visible = false;
            this.button_Upgrades_OpenUserGuide.Click += new System.EventHandler(this.button_Upgrades_OpenUserGuide_Click);
            // 
            // button_Upgrades_Check
            // 
            this.button_Upgrades_Check.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Upgrades_Check.AutoSize = true;
            this.button_Upgrades_Check.Enabled = false;
            this.button_Upgrades_Check.Location = new System.Drawing.Point(3, 3);
            this.button_Upgrades_Check.Name = "button_Upgrades_Check";
            this.button_Upgrades_Check.Size = new System.Drawing.Size(250, 25);
            this.button_Upgrades_Check.TabIndex = 6;
            this.button_Upgrades_Check.Text = "Check Connected Unit for Upgrade";
            this.button_Upgrades_Check.UseVisualStyleBackColor = true;
            this.button_Upgrades_Check.Click += new System.EventHandler(this.button_Upgrades_Check_Click);
            // 
            // button_Upgrades_Now
            // 
            this.button_Upgrades_Now.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Upgrades_Now.AutoSize = true;
            this.button_Upgrades_Now.Enabled = false;
            this.button_Upgrades_Now.Location = new System.Drawing.Point(379, 3);
            this.button_Upgrades_Now.Name = "button_Upgrades_Now";
            this.button_Upgrades_Now.Size = new System.Drawing.Size(252, 25);
            this.button_Upgrades_Now.TabIndex = 6;
            this.button_Upgrades_Now.Text = "Modify Connected Unit Firmware Now";
            this.button_Upgrades_Now.UseVisualStyleBackColor = true;
            this.button_Upgrades_Now.Click += new System.EventHandler(this.button_Upgrades_Now_Click);
            // 
            // label_Upgrades_UnitInfo
            // 
            this.label_Upgrades_UnitInfo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.label_Upgrades_UnitInfo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_Upgrades_UnitInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.label_Upgrades_UnitInfo.Font = new System.Drawing.Font("Arial", 13F);
            this.label_Upgrades_UnitInfo.Location = new System.Drawing.Point(3, 17);
            this.label_Upgrades_UnitInfo.Margin = new System.Windows.Forms.Padding(3);
            this.label_Upgrades_UnitInfo.Name = "label_Upgrades_UnitInfo";
            this.label_Upgrades_UnitInfo.Size = new System.Drawing.Size(634, 25);
            this.label_Upgrades_UnitInfo.TabIndex = 0;
            this.label_Upgrades_UnitInfo.Text = "No unit detected";
            this.label_Upgrades_UnitInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // mainTab_Logging
            // 
            this.mainTab_Logging.Controls.Add(this.groupBox_Preferences);
            this.mainTab_Logging.Location = new System.Drawing.Point(4, 5);
            this.mainTab_Logging.Name = "mainTab_Logging";
            this.mainTab_Logging.Padding = new System.Windows.Forms.Padding(3);
            this.mainTab_Logging.Size = new System.Drawing.Size(696, 530);
            this.mainTab_Logging.TabIndex = 4;
            this.mainTab_Logging.Text = "Logging";
            this.mainTab_Logging.UseVisualStyleBackColor = true;
            // 
            // groupBox_Preferences
            // 
            this.groupBox_Preferences.Controls.Add(this.tableLayoutPanel1);
            this.groupBox_Preferences.Controls.Add(this.button_Logging_Terminal);
            this.groupBox_Preferences.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox_Preferences.Location = new System.Drawing.Point(3, 3);
            this.groupBox_Preferences.Name = "groupBox_Preferences";
            this.groupBox_Preferences.Padding = new System.Windows.Forms.Padding(5);
            this.groupBox_Preferences.Size = new System.Drawing.Size(690, 524);
            this.groupBox_Preferences.TabIndex = 1;
            this.groupBox_Preferences.TabStop = false;
            this.groupBox_Preferences.Text = "ElsaLix Data Logging Options";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoScroll = true;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.groupBox3, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.groupBox2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel6, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel7, 0, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(5, 19);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 81.84367F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 18.15632F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(680, 475);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // groupBox3
            // 
            this.groupBox3.BackColor = System.Drawing.SystemColors.Control;
            this.groupBox3.Controls.Add(this.tableLayoutPanel_LogInfo);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox3.Location = new System.Drawing.Point(3, 3);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Padding = new System.Windows.Forms.Padding(5);
            this.groupBox3.Size = new System.Drawing.Size(674, 100);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Logging Information";
            // 
            // tableLayoutPanel_LogInfo
            // 
            this.tableLayoutPanel_LogInfo.BackColor = System.Drawing.Color.White;
            this.tableLayoutPanel_LogInfo.ColumnCount = 2;
            this.tableLayoutPanel_LogInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel_LogInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_LogInfo.Controls.Add(this.label_Prefs_LogInfo1, 0, 0);
            this.tableLayoutPanel_LogInfo.Controls.Add(this.label_Prefs_LogInfo2, 0, 1);
            this.tableLayoutPanel_LogInfo.Controls.Add(this.textBox1, 1, 0);
            this.tableLayoutPanel_LogInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel_LogInfo.Location = new System.Drawing.Point(5, 19);
            this.tableLayoutPanel_LogInfo.Name = "tableLayoutPanel_LogInfo";
            this.tableLayoutPanel_LogInfo.RowCount = 2;
            this.tableLayoutPanel_LogInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel_LogInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel_LogInfo.Size = new System.Drawing.Size(664, 76);
            this.tableLayoutPanel_LogInfo.TabIndex = 0;
            // 
            // label_Prefs_LogInfo1
            // 
            this.label_Prefs_LogInfo1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label_Prefs_LogInfo1.AutoSize = true;
            this.label_Prefs_LogInfo1.Font = new System.Drawing.Font("Arial", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_Prefs_LogInfo1.ForeColor = System.Drawing.Color.Red;
            this.label_Prefs_LogInfo1.Location = new System.Drawing.Point(3, 6);
            this.label_Prefs_LogInfo1.Name = "label_Prefs_LogInfo1";
            this.label_Prefs_LogInfo1.Padding = new System.Windows.Forms.Padding(1);
            this.label_Prefs_LogInfo1.Size = new System.Drawing.Size(110, 26);
            this.label_Prefs_LogInfo1.TabIndex = 0;
            this.label_Prefs_LogInfo1.Text = "WARNING";
            this.label_Prefs_LogInfo1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_Prefs_LogInfo2
            // 
            this.label_Prefs_LogInfo2.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label_Prefs_LogInfo2.AutoSize = true;
            this.label_Prefs_LogInfo2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_Prefs_LogInfo2.ForeColor = System.Drawing.Color.Blue;
            this.label_Prefs_LogInfo2.Location = new System.Drawing.Point(5, 48);
            this.label_Prefs_LogInfo2.Margin = new System.Windows.Forms.Padding(5);
            this.label_Prefs_LogInfo2.Name = "label_Prefs_LogInfo2";
            this.label_Prefs_LogInfo2.Padding = new System.Windows.Forms.Padding(1);
            this.label_Prefs_LogInfo2.Size = new System.Drawing.Size(107, 17);
            this.label_Prefs_LogInfo2.TabIndex = 1;
            this.label_Prefs_LogInfo2.Text = "www.logger-vendor.example";
            this.label_Prefs_LogInfo2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_Prefs_LogInfo2.Click += new System.EventHandler(this.label_Prefs_LogInfo2_Click);
            // 
            // textBox1
            // 
            this.textBox1.BackColor = System.Drawing.Color.White;
            this.textBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox1.Location = new System.Drawing.Point(120, 3);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.tableLayoutPanel_LogInfo.SetRowSpan(this.textBox1, 2);
            this.textBox1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox1.Size = new System.Drawing.Size(541, 70);
            this.textBox1.TabIndex = 3;
            this.textBox1.TabStop = false;
            this.textBox1.Text = resources.GetString("textBox1.Text");
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.tableLayoutPanelLogging_Options);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Location = new System.Drawing.Point(3, 109);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(5);
            this.groupBox2.Size = new System.Drawing.Size(674, 264);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Logging Options";
            // 
            // tableLayoutPanelLogging_Options
            // 
            this.tableLayoutPanelLogging_Options.BackColor = System.Drawing.Color.LightSkyBlue;
            this.tableLayoutPanelLogging_Options.ColumnCount = 3;
            this.tableLayoutPanelLogging_Options.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelLogging_Options.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelLogging_Options.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelLogging_Options.Controls.Add(this.groupBoxLogFileOptions, 1, 1);
            this.tableLayoutPanelLogging_Options.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelLogging_Options.Location = new System.Drawing.Point(5, 19);
            this.tableLayoutPanelLogging_Options.Name = "tableLayoutPanelLogging_Options";
            this.tableLayoutPanelLogging_Options.RowCount = 3;
            this.tableLayoutPanelLogging_Options.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelLogging_Options.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelLogging_Options.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelLogging_Options.Size = new System.Drawing.Size(664, 240);
            this.tableLayoutPanelLogging_Options.TabIndex = 0;
            // 
            // groupBoxLogFileOptions
            // 
            this.groupBoxLogFileOptions.BackColor = System.Drawing.SystemColors.Control;
            this.groupBoxLogFileOptions.Controls.Add(this.label_Logging_BytesPerRow);
            this.groupBoxLogFileOptions.Controls.Add(this.textBox_logging_BytesPerRow);
            this.groupBoxLogFileOptions.Controls.Add(this.checkBox_Logging_Hex);
            this.groupBoxLogFileOptions.Controls.Add(this.checkBox_Logging_SessionHeader);
            this.groupBoxLogFileOptions.Controls.Add(this.radioButton_Logging_Append);
            this.groupBoxLogFileOptions.Controls.Add(this.radioButton_Logging_Overwrite);
            this.groupBoxLogFileOptions.Location = new System.Drawing.Point(194, 38);
            this.groupBoxLogFileOptions.Name = "groupBoxLogFileOptions";
            this.groupBoxLogFileOptions.Size = new System.Drawing.Size(275, 164);
            this.groupBoxLogFileOptions.TabIndex = 0;
            this.groupBoxLogFileOptions.TabStop = false;
            this.groupBoxLogFileOptions.Text = "Log file Options";
            // 
            // label_Logging_BytesPerRow
            // 
            this.label_Logging_BytesPerRow.AutoSize = true;
            this.label_Logging_BytesPerRow.Enabled = false;
            this.label_Logging_BytesPerRow.Location = new System.Drawing.Point(69, 134);
            this.label_Logging_BytesPerRow.Name = "label_Logging_BytesPerRow";
            this.label_Logging_BytesPerRow.Size = new System.Drawing.Size(120, 15);
            this.label_Logging_BytesPerRow.TabIndex = 5;
            this.label_Logging_BytesPerRow.Text = "bytes shown per row";
            // 
            // textBox_logging_BytesPerRow
            // 
            this.textBox_logging_BytesPerRow.Enabled = false;
            this.textBox_logging_BytesPerRow.Location = new System.Drawing.Point(14, 129);
            this.textBox_logging_BytesPerRow.Name = "textBox_logging_BytesPerRow";
            this.textBox_logging_BytesPerRow.Size = new System.Drawing.Size(49, 21);
            this.textBox_logging_BytesPerRow.TabIndex = 4;
            this.textBox_logging_BytesPerRow.Text = "16";
            // 
            // checkBox_Logging_Hex
            // 
            this.checkBox_Logging_Hex.AutoSize = true;
            this.checkBox_Logging_Hex.Location = new System.Drawing.Point(14, 103);
            this.checkBox_Logging_Hex.Name = "checkBox_Logging_Hex";
            this.checkBox_Logging_Hex.Size = new System.Drawing.Size(209, 19);
            this.checkBox_Logging_Hex.TabIndex = 3;
            this.checkBox_Logging_Hex.Text = "Log data as a hexadecimal dump";
            this.checkBox_Logging_Hex.UseVisualStyleBackColor = true;
            this.checkBox_Logging_Hex.CheckedChanged += new System.EventHandler(this.checkBox_Logging_Hex_CheckedChanged);
            // 
            // checkBox_Logging_SessionHeader
            // 
            this.checkBox_Logging_SessionHeader.AutoSize = true;
            this.checkBox_Logging_SessionHeader.Location = new System.Drawing.Point(14, 77);
            this.checkBox_Logging_SessionHeader.Name = "checkBox_Logging_SessionHeader";
            this.checkBox_Logging_SessionHeader.Size = new System.Drawing.Size(189, 19);
            this.checkBox_Logging_SessionHeader.TabIndex = 2;
            this.checkBox_Logging_SessionHeader.Text = "Add session header to log file";
            this.checkBox_Logging_SessionHeader.UseVisualStyleBackColor = true;
            this.checkBox_Logging_SessionHeader.CheckedChanged += new System.EventHandler(this.checkBox_Logging_SessionHeader_CheckedChanged);
            // 
            // radioButton_Logging_Append
            // 
            this.radioButton_Logging_Append.AutoSize = true;
            this.radioButton_Logging_Append.Location = new System.Drawing.Point(14, 51);
            this.radioButton_Logging_Append.Name = "radioButton_Logging_Append";
            this.radioButton_Logging_Append.Size = new System.Drawing.Size(213, 19);
            this.radioButton_Logging_Append.TabIndex = 1;
            this.radioButton_Logging_Append.Text = "Append data to any existing log file";
            this.radioButton_Logging_Append.UseVisualStyleBackColor = true;
            this.radioButton_Logging_Append.CheckedChanged += new System.EventHandler(this.radioButton_Logging_Append_CheckedChanged);
            // 
            // radioButton_Logging_Overwrite
            // 
            this.radioButton_Logging_Overwrite.AutoSize = true;
            this.radioButton_Logging_Overwrite.Checked = true;
            this.radioButton_Logging_Overwrite.Location = new System.Drawing.Point(14, 25);
            this.radioButton_Logging_Overwrite.Name = "radioButton_Logging_Overwrite";
            this.radioButton_Logging_Overwrite.Size = new System.Drawing.Size(160, 19);
            this.radioButton_Logging_Overwrite.TabIndex = 0;
            this.radioButton_Logging_Overwrite.TabStop = true;
            this.radioButton_Logging_Overwrite.Text = "Overwrite existing log file";
            this.radioButton_Logging_Overwrite.UseVisualStyleBackColor = true;
            this.radioButton_Logging_Overwrite.CheckedChanged += new System.EventHandler(this.radioButton_Logging_Overwrite_CheckedChanged);
            // 
            // tableLayoutPanel6
            // 
            this.tableLayoutPanel6.ColumnCount = 2;
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel6.Controls.Add(this.button_Logging_Start, 0, 0);
            this.tableLayoutPanel6.Controls.Add(this.button_Logging_Stop, 1, 0);
            this.tableLayoutPanel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel6.Location = new System.Drawing.Point(3, 417);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            this.tableLayoutPanel6.RowCount = 1;
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel6.Size = new System.Drawing.Size(674, 55);
            this.tableLayoutPanel6.TabIndex = 3;
            // 
            // button_Logging_Start
            // 
            this.button_Logging_Start.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Logging_Start.Location = new System.Drawing.Point(3, 15);
            this.button_Logging_Start.Name = "button_Logging_Start";
            this.button_Logging_Start.Size = new System.Drawing.Size(331, 25);
            this.button_Logging_Start.TabIndex = 0;
            this.button_Logging_Start.Text = "Start Data Logging";
            this.button_Logging_Start.UseVisualStyleBackColor = true;
            this.button_Logging_Start.Click += new System.EventHandler(this.button_Logging_Start_Click);
            // 
            // button_Logging_Stop
            // 
            this.button_Logging_Stop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Logging_Stop.Enabled = false;
            this.button_Logging_Stop.Location = new System.Drawing.Point(340, 15);
            this.button_Logging_Stop.Name = "button_Logging_Stop";
            this.button_Logging_Stop.Size = new System.Drawing.Size(331, 25);
            this.button_Logging_Stop.TabIndex = 1;
            this.button_Logging_Stop.Text = "Stop Data Logging";
            this.button_Logging_Stop.UseVisualStyleBackColor = true;
            this.button_Logging_Stop.Click += new System.EventHandler(this.button_Logging_Stop_Click);
            // 
            // tableLayoutPanel7
            // 
            this.tableLayoutPanel7.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel7.ColumnCount = 4;
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel7.Controls.Add(this.label_Logging_LogFile, 0, 0);
            this.tableLayoutPanel7.Controls.Add(this.textBox_Logging_FileName, 1, 0);
            this.tableLayoutPanel7.Controls.Add(this.button_Logging_FileNameRequest, 2, 0);
            this.tableLayoutPanel7.Controls.Add(this.button_Logging_Open, 3, 0);
            this.tableLayoutPanel7.Location = new System.Drawing.Point(3, 379);
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            this.tableLayoutPanel7.RowCount = 1;
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel7.Size = new System.Drawing.Size(674, 32);
            this.tableLayoutPanel7.TabIndex = 4;
            // 
            // label_Logging_LogFile
            // 
            this.label_Logging_LogFile.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label_Logging_LogFile.AutoSize = true;
            this.label_Logging_LogFile.Location = new System.Drawing.Point(3, 8);
            this.label_Logging_LogFile.Name = "label_Logging_LogFile";
            this.label_Logging_LogFile.Size = new System.Drawing.Size(47, 15);
            this.label_Logging_LogFile.TabIndex = 0;
            this.label_Logging_LogFile.Text = "Log file";
            // 
            // textBox_Logging_FileName
            // 
            this.textBox_Logging_FileName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_Logging_FileName.Location = new System.Drawing.Point(56, 5);
            this.textBox_Logging_FileName.Name = "textBox_Logging_FileName";
            this.textBox_Logging_FileName.Size = new System.Drawing.Size(518, 21);
            this.textBox_Logging_FileName.TabIndex = 1;
            this.textBox_Logging_FileName.Leave += new System.EventHandler(this.textBox_Logging_FileName_Leave);
            // 
            // button_Logging_FileNameRequest
            // 
            this.button_Logging_FileNameRequest.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.button_Logging_FileNameRequest.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_Logging_FileNameRequest.Location = new System.Drawing.Point(580, 4);
            this.button_Logging_FileNameRequest.Name = "button_Logging_FileNameRequest";
            this.button_Logging_FileNameRequest.Size = new System.Drawing.Size(33, 23);
            this.button_Logging_FileNameRequest.TabIndex = 2;
            this.button_Logging_FileNameRequest.Text = "...";
            this.button_Logging_FileNameRequest.UseVisualStyleBackColor = true;
            this.button_Logging_FileNameRequest.Click += new System.EventHandler(this.button_Logging_FileNameRequest_Click);
            // 
            // button_Logging_Open
            // 
            this.button_Logging_Open.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.button_Logging_Open.Enabled = false;
            this.button_Logging_Open.Location = new System.Drawing.Point(619, 4);
            this.button_Logging_Open.Name = "button_Logging_Open";
            this.button_Logging_Open.Size = new System.Drawing.Size(52, 23);
            this.button_Logging_Open.TabIndex = 3;
            this.button_Logging_Open.Text = "Open";
            this.button_Logging_Open.UseVisualStyleBackColor = true;
            this.button_Logging_Open.Click += new System.EventHandler(this.button_Logging_Open_Click);
            // 
            // button_Logging_Terminal
            // 
            this.button_Logging_Terminal.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.button_Logging_Terminal.Location = new System.Drawing.Point(5, 494);
            this.button_Logging_Terminal.Name = "button_Logging_Terminal";
            this.button_Logging_Terminal.Size = new System.Drawing.Size(680, 25);
            this.button_Logging_Terminal.TabIndex = 3;
            this.button_Logging_Terminal.Text = "Terminal";
            this.button_Logging_Terminal.UseVisualStyleBackColor = true;
            this.button_Logging_Terminal.Click += new System.EventHandler(this.button_Logging_Terminal_Click);
            // 
            // mainTab_Visualise
            // 
            this.mainTab_Visualise.Controls.Add(this.tabControl_Visualise);
            this.mainTab_Visualise.Controls.Add(this.button_Visualise_Terminal);
            this.mainTab_Visualise.Location = new System.Drawing.Point(4, 5);
            this.mainTab_Visualise.Name = "mainTab_Visualise";
            this.mainTab_Visualise.Padding = new System.Windows.Forms.Padding(3);
            this.mainTab_Visualise.Size = new System.Drawing.Size(696, 530);
            this.mainTab_Visualise.TabIndex = 5;
            this.mainTab_Visualise.Text = "Visualise";
            this.mainTab_Visualise.UseVisualStyleBackColor = true;
            // 
            // tabControl_Visualise
            // 
            this.tabControl_Visualise.Controls.Add(this.tabPage_Visualise_GPS);
            this.tabControl_Visualise.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl_Visualise.Location = new System.Drawing.Point(3, 3);
            this.tabControl_Visualise.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.tabControl_Visualise.Name = "tabControl_Visualise";
            this.tabControl_Visualise.SelectedIndex = 0;
            this.tabControl_Visualise.Size = new System.Drawing.Size(690, 499);
            this.tabControl_Visualise.TabIndex = 9;
            // 
            // tabPage_Visualise_GPS
            // 
            this.tabPage_Visualise_GPS.Controls.Add(this.splitContainer_Visualise_GPS);
            this.tabPage_Visualise_GPS.Location = new System.Drawing.Point(4, 24);
            this.tabPage_Visualise_GPS.Name = "tabPage_Visualise_GPS";
            this.tabPage_Visualise_GPS.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_Visualise_GPS.Size = new System.Drawing.Size(682, 471);
            this.tabPage_Visualise_GPS.TabIndex = 1;
            this.tabPage_Visualise_GPS.Text = "Visualise GNSS";
            this.tabPage_Visualise_GPS.UseVisualStyleBackColor = true;
            // 
            // splitContainer_Visualise_GPS
            // 
            this.splitContainer_Visualise_GPS.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer_Visualise_GPS.Location = new System.Drawing.Point(3, 3);
            this.splitContainer_Visualise_GPS.Margin = new System.Windows.Forms.Padding(0);
            this.splitContainer_Visualise_GPS.Name = "splitContainer_Visualise_GPS";
            // 
            // splitContainer_Visualise_GPS.Panel1
            // 
            this.splitContainer_Visualise_GPS.Panel1.Controls.Add(this.tableLayoutPanel_Visualise_GPS_Info);
            // 
            // splitContainer_Visualise_GPS.Panel2
            // 
            this.splitContainer_Visualise_GPS.Panel2.Controls.Add(this.panel_Visualise_GPS_Display);
            this.splitContainer_Visualise_GPS.Panel2.Controls.Add(this.tableLayoutPanel_Visualise_GPS_ViewControl);
            this.splitContainer_Visualise_GPS.Size = new System.Drawing.Size(676, 465);
            this.splitContainer_Visualise_GPS.SplitterDistance = 289;
            this.splitContainer_Visualise_GPS.TabIndex = 0;
            // 
            // tableLayoutPanel_Visualise_GPS_Info
            // 
            this.tableLayoutPanel_Visualise_GPS_Info.ColumnCount = 1;
            this.tableLayoutPanel_Visualise_GPS_Info.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel_Visualise_GPS_Info.Controls.Add(this.tableLayoutPanel_GPS_Chan, 0, 1);
            this.tableLayoutPanel_Visualise_GPS_Info.Controls.Add(this.tableLayoutPanel_VisualiseGPS_Info, 0, 0);
            this.tableLayoutPanel_Visualise_GPS_Info.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel_Visualise_GPS_Info.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel_Visualise_GPS_Info.Name = "tableLayoutPanel_Visualise_GPS_Info";
            this.tableLayoutPanel_Visualise_GPS_Info.RowCount = 2;
            this.tableLayoutPanel_Visualise_GPS_Info.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 45.52381F));
            this.tableLayoutPanel_Visualise_GPS_Info.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 54.47619F));
            this.tableLayoutPanel_Visualise_GPS_Info.Size = new System.Drawing.Size(289, 465);
            this.tableLayoutPanel_Visualise_GPS_Info.TabIndex = 0;
            // 
            // tableLayoutPanel_GPS_Chan
            // 
            this.tableLayoutPanel_GPS_Chan.ColumnCount = 6;
            this.tableLayoutPanel_GPS_Chan.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel_GPS_Chan.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel_GPS_Chan.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_GPS_Chan.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel_GPS_Chan.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel_GPS_Chan.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel_GPS_Chan.Controls.Add(this.label7, 0, 0);
            this.tableLayoutPanel_GPS_Chan.Controls.Add(this.label6, 0, 0);
            this.tableLayoutPanel_GPS_Chan.Controls.Add(this.label5, 0, 0);
            this.tableLayoutPanel_GPS_Chan.Controls.Add(this.label4, 0, 0);
            this.tableLayoutPanel_GPS_Chan.Controls.Add(this.label3, 0, 0);
            this.tableLayoutPanel_GPS_Chan.Controls.Add(this.label2, 0, 0);
            this.tableLayoutPanel_GPS_Chan.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel_GPS_Chan.Location = new System.Drawing.Point(3, 214);
            this.tableLayoutPanel_GPS_Chan.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.tableLayoutPanel_GPS_Chan.Name = "tableLayoutPanel_GPS_Chan";
            this.tableLayoutPanel_GPS_Chan.RowCount = 14;
            this.tableLayoutPanel_GPS_Chan.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 7.695197F));
            this.tableLayoutPanel_GPS_Chan.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 7.695198F));
            this.tableLayoutPanel_GPS_Chan.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 7.692025F));
            this.tableLayoutPanel_GPS_Chan.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 7.692025F));
            this.tableLayoutPanel_GPS_Chan.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 7.692025F));
            this.tableLayoutPanel_GPS_Chan.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 7.692025F));
            this.tableLayoutPanel_GPS_Chan.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 7.692025F));
            this.tableLayoutPanel_GPS_Chan.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 7.692025F));
            this.tableLayoutPanel_GPS_Chan.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 7.692025F));
            this.tableLayoutPanel_GPS_Chan.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 7.692025F));
            this.tableLayoutPanel_GPS_Chan.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 7.692025F));
        }
	}
}

#pragma warning restore 1591
