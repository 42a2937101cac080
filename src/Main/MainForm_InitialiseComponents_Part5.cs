namespace Main
{
    /// <summary>
    /// Generated code 
    /// </summary>
    public partial class MainForm
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponentPart5()
        {
            System.ComponentModel.ComponentResourceManager __reSrcs =
                new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.tableLayoutPanel_GPS_Chan.RowStyles.Add(
                new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 7.690693F));
            this.tableLayoutPanel_GPS_Chan.RowStyles.Add(
                new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 7.690693F));
            this.tableLayoutPanel_GPS_Chan.RowStyles.Add(
                new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel_GPS_Chan.Size = new System.Drawing.Size(283, 251);
            this.tableLayoutPanel_GPS_Chan.TabIndex = 1;
            //
            // label7
            //
            this.label7.AutoSize = true;
            this.label7.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (192)))),
                ((int) (((byte) (255)))), ((int) (((byte) (192)))));
            this.label7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label7.Location = new System.Drawing.Point(172, 1);
            this.label7.Margin = new System.Windows.Forms.Padding(
                2, 1, 2, 1);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(38, 17);
            this.label7.TabIndex = 7;
            this.label7.Text = "Flags";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // label6
            //
            this.label6.AutoSize = true;
            this.label6.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (192)))),
                ((int) (((byte) (255)))), ((int) (((byte) (192)))));
            this.label6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label6.Location = new System.Drawing.Point(214, 1);
            this.label6.Margin = new System.Windows.Forms.Padding(
                2, 1, 2, 1);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(33, 17);
            this.label6.TabIndex = 6;
            this.label6.Text = "Azim";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // label5
            //
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (192)))),
                ((int) (((byte) (255)))), ((int) (((byte) (192)))));
            this.label5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label5.Location = new System.Drawing.Point(251, 1);
            this.label5.Margin = new System.Windows.Forms.Padding(
                2, 1, 2, 1);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(30, 17);
            this.label5.TabIndex = 5;
            this.label5.Text = "Elev";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // label4
            //
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (192)))),
                ((int) (((byte) (255)))), ((int) (((byte) (192)))));
            this.label4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label4.Location = new System.Drawing.Point(2, 1);
            this.label4.Margin = new System.Windows.Forms.Padding(
                2, 1, 2, 1);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(23, 17);
            this.label4.TabIndex = 4;
            this.label4.Text = "Ch";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // label3
            //
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (192)))),
                ((int) (((byte) (255)))), ((int) (((byte) (192)))));
            this.label3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label3.Location = new System.Drawing.Point(29, 1);
            this.label3.Margin = new System.Windows.Forms.Padding(
                2, 1, 2, 1);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(33, 17);
            this.label3.TabIndex = 3;
            this.label3.Text = "PRN";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // label2
            //
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (192)))),
                ((int) (((byte) (255)))), ((int) (((byte) (192)))));
            this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label2.Location = new System.Drawing.Point(66, 1);
            this.label2.Margin = new System.Windows.Forms.Padding(
                2, 1, 2, 1);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(102, 17);
            this.label2.TabIndex = 2;
            this.label2.Text = "C/No";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // tableLayoutPanel_VisualiseGPS_Info
            //
            this.tableLayoutPanel_VisualiseGPS_Info.ColumnCount = 2;
            this.tableLayoutPanel_VisualiseGPS_Info.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel_VisualiseGPS_Info.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_VisualiseGPS_Info.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel_VisualiseGPS_Info.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel_VisualiseGPS_Info.Name = "tableLayoutPanel_VisualiseGPS_Info";
            this.tableLayoutPanel_VisualiseGPS_Info.RowCount = 11;
            this.tableLayoutPanel_VisualiseGPS_Info.RowStyles.Add(
                new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tableLayoutPanel_VisualiseGPS_Info.RowStyles.Add(
                new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tableLayoutPanel_VisualiseGPS_Info.RowStyles.Add(
                new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tableLayoutPanel_VisualiseGPS_Info.RowStyles.Add(
                new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tableLayoutPanel_VisualiseGPS_Info.RowStyles.Add(
                new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tableLayoutPanel_VisualiseGPS_Info.RowStyles.Add(
                new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tableLayoutPanel_VisualiseGPS_Info.RowStyles.Add(
                new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tableLayoutPanel_VisualiseGPS_Info.RowStyles.Add(
                new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tableLayoutPanel_VisualiseGPS_Info.RowStyles.Add(
                new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tableLayoutPanel_VisualiseGPS_Info.RowStyles.Add(
                new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tableLayoutPanel_VisualiseGPS_Info.RowStyles.Add(
                new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel_VisualiseGPS_Info.Size = new System.Drawing.Size(283, 205);
            this.tableLayoutPanel_VisualiseGPS_Info.TabIndex = 0;
            //
            // panel_Visualise_GPS_Display
            //
            this.panel_Visualise_GPS_Display.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_Visualise_GPS_Display.Location = new System.Drawing.Point(0, 0);
            this.panel_Visualise_GPS_Display.Name = "panel_Visualise_GPS_Display";
            this.panel_Visualise_GPS_Display.Size = new System.Drawing.Size(383, 436);
            this.panel_Visualise_GPS_Display.TabIndex = 1;
            this.panel_Visualise_GPS_Display.Paint +=
                new System.Windows.Forms.PaintEventHandler(this.panel_Visualise_GPS_Display_Paint);
            //
            // tableLayoutPanel_Visualise_GPS_ViewControl
            //
            this.tableLayoutPanel_Visualise_GPS_ViewControl.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.tableLayoutPanel_Visualise_GPS_ViewControl.ColumnCount = 3;
            this.tableLayoutPanel_Visualise_GPS_ViewControl.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel_Visualise_GPS_ViewControl.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_Visualise_GPS_ViewControl.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel_Visualise_GPS_ViewControl.Controls.Add(
                this.label_Visualise_GPS_GPSSource, 0, 0);
            this.tableLayoutPanel_Visualise_GPS_ViewControl.Controls.Add(
                this.comboBoxVisualise_GPS_SourceType, 1, 0);
            this.tableLayoutPanel_Visualise_GPS_ViewControl.Controls.Add(
                this.checkBox_Visualise_GPS_Hold, 2, 0);
            this.tableLayoutPanel_Visualise_GPS_ViewControl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tableLayoutPanel_Visualise_GPS_ViewControl.Location = new System.Drawing.Point(0, 436);
            this.tableLayoutPanel_Visualise_GPS_ViewControl.Name = "tableLayoutPanel_Visualise_GPS_ViewControl";
            this.tableLayoutPanel_Visualise_GPS_ViewControl.RowCount = 1;
            this.tableLayoutPanel_Visualise_GPS_ViewControl.RowStyles.Add(
                new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel_Visualise_GPS_ViewControl.Size = new System.Drawing.Size(383, 29);
            this.tableLayoutPanel_Visualise_GPS_ViewControl.TabIndex = 0;
            //
            // label_Visualise_GPS_GPSSource
            //
            this.label_Visualise_GPS_GPSSource.Anchor = ((System.Windows.Forms.AnchorStyles)
                ((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label_Visualise_GPS_GPSSource.AutoSize = true;
            this.label_Visualise_GPS_GPSSource.Location = new System.Drawing.Point(3, 7);
            this.label_Visualise_GPS_GPSSource.Name = "label_Visualise_GPS_GPSSource";
            this.label_Visualise_GPS_GPSSource.Size = new System.Drawing.Size(46, 15);
            this.label_Visualise_GPS_GPSSource.TabIndex = 0;
            this.label_Visualise_GPS_GPSSource.Text = "Source";
            this.label_Visualise_GPS_GPSSource.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // comboBoxVisualise_GPS_SourceType
            //
            this.comboBoxVisualise_GPS_SourceType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboBoxVisualise_GPS_SourceType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxVisualise_GPS_SourceType.Location = new System.Drawing.Point(55, 3);
            this.comboBoxVisualise_GPS_SourceType.Name = "comboBoxVisualise_GPS_SourceType";
            this.comboBoxVisualise_GPS_SourceType.Size = new System.Drawing.Size(267, 23);
            this.comboBoxVisualise_GPS_SourceType.TabIndex = 1;
            this.comboBoxVisualise_GPS_SourceType.SelectedIndexChanged += new
                System.EventHandler(this.comboBoxVisualise_GPS_SourceType_SelectedIndexChanged);
            //
            // checkBox_Visualise_GPS_Hold
            //
            this.checkBox_Visualise_GPS_Hold.Anchor = ((System.Windows.Forms.AnchorStyles)
                ((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBox_Visualise_GPS_Hold.AutoSize = true;
            this.checkBox_Visualise_GPS_Hold.Location = new System.Drawing.Point(328, 5);
            this.checkBox_Visualise_GPS_Hold.Name = "checkBox_Visualise_GPS_Hold";
            this.checkBox_Visualise_GPS_Hold.Size = new System.Drawing.Size(52, 19);
            this.checkBox_Visualise_GPS_Hold.TabIndex = 2;
            this.checkBox_Visualise_GPS_Hold.Text = "Hold";
            this.checkBox_Visualise_GPS_Hold.UseVisualStyleBackColor = true;
            //
            // button_Visualise_Terminal
            //
            this.button_Visualise_Terminal.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.button_Visualise_Terminal.Location = new System.Drawing.Point(3, 502);
            this.button_Visualise_Terminal.Name = "button_Visualise_Terminal";
            this.button_Visualise_Terminal.Size = new System.Drawing.Size(690, 25);
            this.button_Visualise_Terminal.TabIndex = 8;
            this.button_Visualise_Terminal.Text = "Terminal";
            this.button_Visualise_Terminal.UseVisualStyleBackColor = true;
            this.button_Visualise_Terminal.Click += new System.EventHandler(this.button_Visualise_Terminal_Click);
            //
            // mainTab_ASLBus
            //
            this.mainTab_ASLBus.Controls.Add(this.tableLayoutPanel20);
            this.mainTab_ASLBus.Location = new System.Drawing.Point(4, 5);
            this.mainTab_ASLBus.Name = "mainTab_ASLBus";
            this.mainTab_ASLBus.Size = new System.Drawing.Size(696, 530);
            this.mainTab_ASLBus.TabIndex = 9;
            this.mainTab_ASLBus.UseVisualStyleBackColor = true;
            //
            // tableLayoutPanel20
            //
            this.tableLayoutPanel20.ColumnCount = 1;
            this.tableLayoutPanel20.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel20.Controls.Add(this.button_bus_Terminal, 0, 1);
            this.tableLayoutPanel20.Controls.Add(this.groupBox_bus_title, 0, 0);
            this.tableLayoutPanel20.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel20.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel20.Name = "tableLayoutPanel20";
            this.tableLayoutPanel20.RowCount = 2;
            this.tableLayoutPanel20.RowStyles.Add(
                new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel20.RowStyles.Add(
                new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel20.Size = new System.Drawing.Size(696, 530);
            this.tableLayoutPanel20.TabIndex = 2;
            //
            // button_bus_Terminal
            //
            this.button_bus_Terminal.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.button_bus_Terminal.Location = new System.Drawing.Point(3, 502);
            this.button_bus_Terminal.Name = "button_bus_Terminal";
            this.button_bus_Terminal.Size = new System.Drawing.Size(690, 25);
            this.button_bus_Terminal.TabIndex = 1;
            this.button_bus_Terminal.Text = "Terminal";
            this.button_bus_Terminal.UseVisualStyleBackColor = true;
            this.button_bus_Terminal.Click += new System.EventHandler(this.button_bus_Terminal_Click);
            //
            // groupBox_bus_title
            //
            this.groupBox_bus_title.Controls.Add(this.tableLayoutPanel_bus);
            this.groupBox_bus_title.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox_bus_title.Location = new System.Drawing.Point(3, 3);
            this.groupBox_bus_title.Name = "groupBox_bus_title";
            this.groupBox_bus_title.Size = new System.Drawing.Size(690, 493);
            this.groupBox_bus_title.TabIndex = 0;
            this.groupBox_bus_title.TabStop = false;
            this.groupBox_bus_title.Text = "Multiple Unit:  ASLCMD Bus Operation";
            //
            // tableLayoutPanel_bus
            //
            this.tableLayoutPanel_bus.BackColor = System.Drawing.Color.LightSkyBlue;
            this.tableLayoutPanel_bus.ColumnCount = 3;
            this.tableLayoutPanel_bus.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.tableLayoutPanel_bus.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_bus.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.tableLayoutPanel_bus.Controls.Add(this.groupBox11, 1, 1);
            this.tableLayoutPanel_bus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel_bus.Location = new System.Drawing.Point(3, 17);
            this.tableLayoutPanel_bus.Name = "tableLayoutPanel_bus";
            this.tableLayoutPanel_bus.RowCount = 3;
            this.tableLayoutPanel_bus.RowStyles.Add(
                new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel_bus.RowStyles.Add(
                new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel_bus.RowStyles.Add(
                new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel_bus.Size = new System.Drawing.Size(684, 473);
            this.tableLayoutPanel_bus.TabIndex = 0;
            //
            // groupBox11
            //
            this.groupBox11.BackColor = System.Drawing.SystemColors.Control;
            this.groupBox11.Controls.Add(this.tabControl_bus);
            this.groupBox11.Controls.Add(this.tableLayoutPanel_bus_cmd);
            this.groupBox11.Controls.Add(this.label_bus_title);
            this.groupBox11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox11.Location = new System.Drawing.Point(9, 36);
            this.groupBox11.Margin = new System.Windows.Forms.Padding(
                3, 1, 3, 1);
            this.groupBox11.Name = "groupBox11";
            this.groupBox11.Size = new System.Drawing.Size(666, 400);
            this.groupBox11.TabIndex = 1;
            this.groupBox11.TabStop = false;
            this.groupBox11.Text = "Multiple Unit:  Bus Display";
            //
            // tabControl_bus
            //
            this.tabControl_bus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl_bus.Location = new System.Drawing.Point(3, 42);
            this.tabControl_bus.Name = "tabControl_bus";
            this.tabControl_bus.SelectedIndex = 0;
            this.tabControl_bus.Size = new System.Drawing.Size(660, 306);
            this.tabControl_bus.TabIndex = 2;
            this.tabControl_bus.SelectedIndexChanged += new
                System.EventHandler(this.tabControl_bus_SelectedIndexChanged);
            //
            // tableLayoutPanel_bus_cmd
            //
            this.tableLayoutPanel_bus_cmd.ColumnCount = 4;
            this.tableLayoutPanel_bus_cmd.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel_bus_cmd.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_bus_cmd.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel_bus_cmd.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel_bus_cmd.Controls.Add(this.button_bus_send, 2, 1);
            this.tableLayoutPanel_bus_cmd.Controls.Add(this.button_bus_estop, 3, 1);
            this.tableLayoutPanel_bus_cmd.Controls.Add(this.textBox_bus_aslcmd, 1, 1);
            this.tableLayoutPanel_bus_cmd.Controls.Add(this.label20, 0, 1);
            this.tableLayoutPanel_bus_cmd.Controls.Add(this.label12, 0, 0);
            this.tableLayoutPanel_bus_cmd.Controls.Add(this.label_bus_message, 1, 0);
            this.tableLayoutPanel_bus_cmd.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tableLayoutPanel_bus_cmd.Location = new System.Drawing.Point(3, 348);
            this.tableLayoutPanel_bus_cmd.Name = "tableLayoutPanel_bus_cmd";
            this.tableLayoutPanel_bus_cmd.RowCount = 2;
            this.tableLayoutPanel_bus_cmd.RowStyles.Add(
                new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_bus_cmd.RowStyles.Add(
                new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel_bus_cmd.Size = new System.Drawing.Size(660, 49);
            this.tableLayoutPanel_bus_cmd.TabIndex = 1;
            //
            // button_bus_send
            //
            this.button_bus_send.Anchor = ((System.Windows.Forms.AnchorStyles)
                (System.Windows.Forms.AnchorStyles.Left));
            this.button_bus_send.Location = new System.Drawing.Point(519, 24);
            this.button_bus_send.Margin = new System.Windows.Forms.Padding(
                3, 0, 3, 0);
            this.button_bus_send.Name = "button_bus_send";
            this.button_bus_send.Size = new System.Drawing.Size(56, 23);
            this.button_bus_send.TabIndex = 51;
            this.button_bus_send.Text = "Send";
            this.toolTip_Main.SetToolTip(this.button_bus_send,
                "Send entered ASLCmd to units");
            this.button_bus_send.UseVisualStyleBackColor = true;
            this.button_bus_send.Click += new System.EventHandler(this.button_bus_send_Click);
            //
            // button_bus_estop
            //
            this.button_bus_estop.Anchor = ((System.Windows.Forms.AnchorStyles)
                (System.Windows.Forms.AnchorStyles.Left));
            this.button_bus_estop.BackColor = System.Drawing.Color.Salmon;
            this.button_bus_estop.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_bus_estop.Location = new System.Drawing.Point(581, 24);
            this.button_bus_estop.Margin = new System.Windows.Forms.Padding(
                3, 0, 3, 0);
            this.button_bus_estop.Name = "button_bus_estop";
            this.button_bus_estop.Size = new System.Drawing.Size(76, 23);
            this.button_bus_estop.TabIndex = 53;
            this.button_bus_estop.Text = "!! EStop !!";
            this.toolTip_Main.SetToolTip(this.button_bus_estop, "Stops any " +
                                                                "current activity and switches off any power app" +
                                                                "lied to unit under test.");
            this.button_bus_estop.UseVisualStyleBackColor = false;
            this.button_bus_estop.Click += new System.EventHandler(this.button_bus_estop_Click);
            //
            // textBox_bus_aslcmd
            //
            this.textBox_bus_aslcmd.Anchor = ((System.Windows.Forms.AnchorStyles)
                (((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right))));
            this.textBox_bus_aslcmd.Location = new System.Drawing.Point(66, 25);
            this.textBox_bus_aslcmd.Margin = new System.Windows.Forms.Padding(
                2, 3, 3, 3);
            this.textBox_bus_aslcmd.Name = "textBox_bus_aslcmd";
            this.textBox_bus_aslcmd.Size = new System.Drawing.Size(447, 21);
            this.textBox_bus_aslcmd.TabIndex = 50;
            this.toolTip_Main.SetToolTip(this.textBox_bus_aslcmd,
                "Enter an ASLCMD command in the form #cmd,busAddress.args...  Press " +
                "\'Send\' button to send.");
            //
            // label20
            //
            this.label20.Anchor = ((System.Windows.Forms.AnchorStyles)
                (System.Windows.Forms.AnchorStyles.Left));
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(3, 28);
            this.label20.Margin = new System.Windows.Forms.Padding(
                3, 0, 1, 0);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(56, 15);
            this.label20.TabIndex = 10;
            this.label20.Text = "ASLCMD";
            //
            // label12
            //
            this.label12.Anchor = ((System.Windows.Forms.AnchorStyles)
                (((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right))));
            this.label12.BackColor = System.Drawing.Color.LightGreen;
            this.label12.Location = new System.Drawing.Point(3, 2);
            this.label12.Margin = new System.Windows.Forms.Padding(
                3, 0, 1, 0);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(60, 17);
            this.label12.TabIndex = 9;
            this.label12.Text = "Message";
            //
            // label_bus_message
            //
            this.label_bus_message.Anchor = ((System.Windows.Forms.AnchorStyles)
                (((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right))));
            this.label_bus_message.BackColor = System.Drawing.Color.LightGreen;
            this.tableLayoutPanel_bus_cmd.SetColumnSpan(this.label_bus_message, 3);
            this.label_bus_message.Location = new System.Drawing.Point(66, 2);
            this.label_bus_message.Margin = new System.Windows.Forms.Padding(
                2, 0, 3, 0);
            this.label_bus_message.Name = "label_bus_message";
            this.label_bus_message.Size = new System.Drawing.Size(591, 17);
            this.label_bus_message.TabIndex = 11;
            //
            // label_bus_title
            //
            this.label_bus_title.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (255)))),
                ((int) (((byte) (255)))), ((int) (((byte) (128)))));
            this.label_bus_title.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_bus_title.Dock = System.Windows.Forms.DockStyle.Top;
            this.label_bus_title.Font = new System.Drawing.Font("Arial", 13F);
            this.label_bus_title.Location = new System.Drawing.Point(3, 17);
            this.label_bus_title.Margin = new System.Windows.Forms.Padding(3);
            this.label_bus_title.Name = "label_bus_title";
            this.label_bus_title.Size = new System.Drawing.Size(660, 25);
            this.label_bus_title.TabIndex = 0;
            this.label_bus_title.Text = "No Units Detected";
            this.label_bus_title.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // mainTab_Preferences
            //
            this.mainTab_Preferences.Controls.Add(this.tableLayoutPanel17);
            this.mainTab_Preferences.Location = new System.Drawing.Point(4, 5);
            this.mainTab_Preferences.Name = "mainTab_Preferences";
            this.mainTab_Preferences.Padding = new System.Windows.Forms.Padding(3);
            this.mainTab_Preferences.Size = new System.Drawing.Size(696, 530);
            this.mainTab_Preferences.TabIndex = 6;
            this.mainTab_Preferences.Text = "Preferences";
            this.mainTab_Preferences.UseVisualStyleBackColor = true;
            //
            // tableLayoutPanel17
            //
            this.tableLayoutPanel17.ColumnCount = 1;
            this.tableLayoutPanel17.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel17.Controls.Add(this.button_Preferences_Terminal, 0, 1);
            this.tableLayoutPanel17.Controls.Add(this.groupBox4, 0, 0);
            this.tableLayoutPanel17.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel17.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel17.Name = "tableLayoutPanel17";
            this.tableLayoutPanel17.RowCount = 2;
            this.tableLayoutPanel17.RowStyles.Add(
                new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel17.RowStyles.Add(
                new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel17.Size = new System.Drawing.Size(690, 524);
            this.tableLayoutPanel17.TabIndex = 0;
            //
            // button_Preferences_Terminal
            //
            this.button_Preferences_Terminal.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.button_Preferences_Terminal.Location = new System.Drawing.Point(3, 496);
            this.button_Preferences_Terminal.Name = "button_Preferences_Terminal";
            this.button_Preferences_Terminal.Size = new System.Drawing.Size(684, 25);
            this.button_Preferences_Terminal.TabIndex = 1;
            this.button_Preferences_Terminal.Text = "Terminal";
            this.button_Preferences_Terminal.UseVisualStyleBackColor = true;
            this.button_Preferences_Terminal.Click += new System.EventHandler(this.button_Preferences_Terminal_Click_1);
            //
            // groupBox4
            //
            this.groupBox4.Controls.Add(this.tableLayoutPanel4);
            this.groupBox4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox4.Location = new System.Drawing.Point(3, 3);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(684, 487);
            this.groupBox4.TabIndex = 0;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Preferences";
            //
            // tableLayoutPanel4
            //
            this.tableLayoutPanel4.BackColor = System.Drawing.Color.LightSkyBlue;
            this.tableLayoutPanel4.ColumnCount = 3;
            this.tableLayoutPanel4.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel4.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel4.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel4.Controls.Add(this.groupBox5, 1, 1);
            this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel4.Location = new System.Drawing.Point(3, 17);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 3;
            this.tableLayoutPanel4.RowStyles.Add(
                new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel4.RowStyles.Add(
                new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.RowStyles.Add(
                new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(678, 467);
            this.tableLayoutPanel4.TabIndex = 0;
            //
            // groupBox5
            //
            this.groupBox5.BackColor = System.Drawing.SystemColors.Control;
            this.groupBox5.Controls.Add(this.panel2);
            this.groupBox5.Location = new System.Drawing.Point(131, 77);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(416, 313);
            this.groupBox5.TabIndex = 0;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Preference Options";
            //
            // panel2
            //
            this.panel2.Controls.Add(this.label_Prefs_Defaults);
            this.panel2.Controls.Add(this.label_Prefs_Restore);
            this.panel2.Controls.Add(this.groupBox6);
            this.panel2.Controls.Add(this.button_Prefs_Defaults);
            this.panel2.Controls.Add(this.button_Prefs_Restore);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(3, 17);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(410, 293);
            this.panel2.TabIndex = 0;
            //
            // label_Prefs_Defaults
            //
            this.label_Prefs_Defaults.AutoSize = true;
            this.label_Prefs_Defaults.Location = new System.Drawing.Point(107, 257);
            this.label_Prefs_Defaults.Name = "label_Prefs_Defaults";
            this.label_Prefs_Defaults.Size = new System.Drawing.Size(185, 15);
            this.label_Prefs_Defaults.TabIndex = 5;
            this.label_Prefs_Defaults.Text = "Set settings to program  defaults";
            //
            // label_Prefs_Restore
            //
            this.label_Prefs_Restore.AutoSize = true;
            this.label_Prefs_Restore.Location = new System.Drawing.Point(107, 220);
            this.label_Prefs_Restore.Name = "label_Prefs_Restore";
            this.label_Prefs_Restore.Size = new System.Drawing.Size(236, 15);
            this.label_Prefs_Restore.TabIndex = 4;
            this.label_Prefs_Restore.Text = "Restore settings to those active at start up";
            //
            // groupBox6
            //
            this.groupBox6.Controls.Add(this.checkBox_Prefs_Uploads);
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
            // checkBox_Prefs_Uploads
            //
            this.checkBox_Prefs_Uploads.AutoSize = true;
            this.checkBox_Prefs_Uploads.Checked = true;
            this.checkBox_Prefs_Uploads.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_Prefs_Uploads.Location = new System.Drawing.Point(18, 152);
            this.checkBox_Prefs_Uploads.Name = "checkBox_Prefs_Uploads";
            this.checkBox_Prefs_Uploads.Size = new System.Drawing.Size(112, 19);
            this.checkBox_Prefs_Uploads.TabIndex = 7;
            this.checkBox_Prefs_Uploads.Text = "Upload Options";
            this.checkBox_Prefs_Uploads.UseVisualStyleBackColor = true;
            //
            // button_Prefs_Save
            //
            this.button_Prefs_Save.Location = new System.Drawing.Point(253, 19);
            this.button_Prefs_Save.Name = "button_Prefs_Save";
            this.button_Prefs_Save.Size = new System.Drawing.Size(75, 25);
            this.button_Prefs_Save.TabIndex = 8;
            this.button_Prefs_Save.Text = "Save";
            this.button_Prefs_Save.UseVisualStyleBackColor = true;
            this.button_Prefs_Save.Click += new System.EventHandler(this.button_Prefs_Save_Click);
            //
            // checkBox_Prefs_Logging
            //
            this.checkBox_Prefs_Logging.AutoSize = true;
            this.checkBox_Prefs_Logging.Checked = true;
            this.checkBox_Prefs_Logging.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_Prefs_Logging.Location = new System.Drawing.Point(18, 127);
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
            this.button_Prefs_Defaults.Location = new System.Drawing.Point(26, 252);
            this.button_Prefs_Defaults.Name = "button_Prefs_Defaults";
            this.button_Prefs_Defaults.Size = new System.Drawing.Size(75, 25);
            this.button_Prefs_Defaults.TabIndex = 10;
            this.button_Prefs_Defaults.Text = "Defaults";
            this.button_Prefs_Defaults.UseVisualStyleBackColor = true;
            this.button_Prefs_Defaults.Click += new System.EventHandler(this.button_Prefs_Defaults_Click);
            //
            // button_Prefs_Restore
            //
            this.button_Prefs_Restore.Location = new System.Drawing.Point(26, 215);
            this.button_Prefs_Restore.Name = "button_Prefs_Restore";
            this.button_Prefs_Restore.Size = new System.Drawing.Size(75, 25);
            this.button_Prefs_Restore.TabIndex = 9;
            this.button_Prefs_Restore.Text = "Restore";
            this.button_Prefs_Restore.UseVisualStyleBackColor = true;
            this.button_Prefs_Restore.Click += new System.EventHandler(this.button_Prefs_Restore_Click);
            //
            // mainTab_About
            //
            this.mainTab_About.Controls.Add(this.tableLayoutPanel16);
            this.mainTab_About.Location = new System.Drawing.Point(4, 5);
            this.mainTab_About.Name = "mainTab_About";
            this.mainTab_About.Padding = new System.Windows.Forms.Padding(3);
            this.mainTab_About.Size = new System.Drawing.Size(696, 530);
            this.mainTab_About.TabIndex = 7;
            this.mainTab_About.Text = "About";
            this.mainTab_About.UseVisualStyleBackColor = true;
            //
            // tableLayoutPanel16
            //
            this.tableLayoutPanel16.ColumnCount = 1;
            this.tableLayoutPanel16.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel16.Controls.Add(this.button_About_Terminal, 0, 1);
            this.tableLayoutPanel16.Controls.Add(this.groupBox1, 0, 0);
            this.tableLayoutPanel16.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel16.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel16.Name = "tableLayoutPanel16";
            this.tableLayoutPanel16.RowCount = 2;
            this.tableLayoutPanel16.RowStyles.Add(
                new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel16.RowStyles.Add(
                new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel16.Size = new System.Drawing.Size(690, 524);
            this.tableLayoutPanel16.TabIndex = 0;
            //
            // button_About_Terminal
            //
            this.button_About_Terminal.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.button_About_Terminal.Location = new System.Drawing.Point(3, 496);
            this.button_About_Terminal.Name = "button_About_Terminal";
            this.button_About_Terminal.Size = new System.Drawing.Size(684, 25);
            this.button_About_Terminal.TabIndex = 4;
            this.button_About_Terminal.Text = "Terminal";
            this.button_About_Terminal.UseVisualStyleBackColor = true;
            this.button_About_Terminal.Click += new System.EventHandler(this.button_About_Terminal_Click_1);
            //
            // groupBox1
            //
            this.groupBox1.AutoSize = true;
            this.groupBox1.BackColor = System.Drawing.SystemColors.Control;
            this.groupBox1.Controls.Add(this.tableLayoutPanel_About);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(684, 487);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "About AntiTerm";
            //
            // tableLayoutPanel_About
            //
            this.tableLayoutPanel_About.BackColor = System.Drawing.Color.LightSkyBlue;
            this.tableLayoutPanel_About.ColumnCount = 3;
            this.tableLayoutPanel_About.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50.41551F));
            this.tableLayoutPanel_About.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel_About.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 49.58449F));
            this.tableLayoutPanel_About.Controls.Add(this.panel_About, 1, 1);
            this.tableLayoutPanel_About.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel_About.Location = new System.Drawing.Point(3, 17);
            this.tableLayoutPanel_About.Name = "tableLayoutPanel_About";
            this.tableLayoutPanel_About.RowCount = 3;
            this.tableLayoutPanel_About.RowStyles.Add(
                new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel_About.RowStyles.Add(
                new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel_About.RowStyles.Add(
                new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50.00001F));
            this.tableLayoutPanel_About.Size = new System.Drawing.Size(678, 467);
            this.tableLayoutPanel_About.TabIndex = 0;
            //
            // panel_About
            //
            this.panel_About.BackColor = System.Drawing.Color.White;
            this.panel_About.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel_About.Controls.Add(this.about_tableLayoutPanel1);
            this.panel_About.Location = new System.Drawing.Point(181, 158);
            this.panel_About.Name = "panel_About";
            this.panel_About.Size = new System.Drawing.Size(317, 150);
            this.panel_About.TabIndex = 0;
            //
            // about_tableLayoutPanel1
            //
            this.about_tableLayoutPanel1.BackColor = System.Drawing.SystemColors.Window;
            this.about_tableLayoutPanel1.ColumnCount = 1;
            this.about_tableLayoutPanel1.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.about_tableLayoutPanel1.Controls.Add(this.about_UserGuideLink, 0, 2);
            this.about_tableLayoutPanel1.Controls.Add(this.label_about1, 0, 0);
            this.about_tableLayoutPanel1.Controls.Add(this.about_pictureBox1, 0, 1);
            this.about_tableLayoutPanel1.Controls.Add(this.label_about2, 0, 3);
            this.about_tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.about_tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.about_tableLayoutPanel1.Name = "about_tableLayoutPanel1";
            this.about_tableLayoutPanel1.RowCount = 4;
            this.about_tableLayoutPanel1.RowStyles.Add(
                new System.Windows.Forms.RowStyle());
            this.about_tableLayoutPanel1.RowStyles.Add(
                new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.about_tableLayoutPanel1.RowStyles.Add(
                new System.Windows.Forms.RowStyle());
            this.about_tableLayoutPanel1.RowStyles.Add(
                new System.Windows.Forms.RowStyle());
            this.about_tableLayoutPanel1.Size = new System.Drawing.Size(315, 148);
            this.about_tableLayoutPanel1.TabIndex = 0;
            //
            // about_UserGuideLink
            //
            this.about_UserGuideLink.Anchor = ((System.Windows.Forms.AnchorStyles) (System.Windows.Forms.AnchorStyles.None));
            this.about_UserGuideLink.AutoSize = true;
            this.about_UserGuideLink.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Underline,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.about_UserGuideLink.ForeColor = System.Drawing.Color.Blue;
            this.about_UserGuideLink.Location = new System.Drawing.Point(86, 93);
            this.about_UserGuideLink.Margin = new System.Windows.Forms.Padding(
                5, 5, 5, 8);
            this.about_UserGuideLink.Name = "about_UserGuideLink";
            this.about_UserGuideLink.Padding = new System.Windows.Forms.Padding(1);
            this.about_UserGuideLink.Size = new System.Drawing.Size(142, 17);
            this.about_UserGuideLink.TabIndex = 2;
            this.about_UserGuideLink.Text = "AntiTermPro User Guide";
            this.about_UserGuideLink.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.about_UserGuideLink.Click += new System.EventHandler(this.about_UserGuideLink_Click);
            //
            // label_about1
            //
            this.label_about1.Anchor = ((System.Windows.Forms.AnchorStyles) (System.Windows.Forms.AnchorStyles.None));
            this.label_about1.Location = new System.Drawing.Point(3, 5);
            this.label_about1.Margin = new System.Windows.Forms.Padding(
                3, 5, 3, 3);
            this.label_about1.Name = "label_about1";
            this.label_about1.Size = new System.Drawing.Size(309, 23);
            this.label_about1.TabIndex = 0;
            this.label_about1.Text = "AntiTerm Version";
            this.label_about1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // about_pictureBox1
            //
            this.about_pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles) (System.Windows.Forms.AnchorStyles.None));
            this.about_pictureBox1.Image = ((System.Drawing.Image) (__reSrcs.GetObject("about_pictureBox1.Image")));
            this.about_pictureBox1.Location = new System.Drawing.Point(26, 35);
            this.about_pictureBox1.Name = "about_pictureBox1";
            this.about_pictureBox1.Size = new System.Drawing.Size(262, 49);
            this.about_pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.about_pictureBox1.TabIndex = 1;
            this.about_pictureBox1.TabStop = false;
            this.about_pictureBox1.Click += new System.EventHandler(this.about_pictureBox1_Click);
            //
            // label_about2
            //
            this.label_about2.Anchor = ((System.Windows.Forms.AnchorStyles) (System.Windows.Forms.AnchorStyles.None));
            this.label_about2.Location = new System.Drawing.Point(3, 123);
            this.label_about2.Margin = new System.Windows.Forms.Padding(
                3, 5, 3, 5);
            this.label_about2.Name = "label_about2";
            this.label_about2.Size = new System.Drawing.Size(309, 20);
            this.label_about2.TabIndex = 0;
            this.label_about2.Text = "(c) Cylenex Systems Ltd  2018";
            this.label_about2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // this
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(834, 562);
            this.Controls.Add(this.main_TabControl);
            this.Controls.Add(this.sideMenuPanel);
            this.Controls.Add(this.statusLinePanel);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.Icon = ((System.Drawing.Icon) (__reSrcs.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "AntiTermPro (c) Cylenex Systems Ltd";
            this.Activated += new System.EventHandler(this.MainForm_Activated);
            this.Deactivate += new System.EventHandler(this.MainForm_Deactivate);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.formClosing);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainForm_KeyDown);
            this.statusLinePanel.ResumeLayout(false);
            this.statusLinePanel.PerformLayout();
            this.sideMenuPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) (this.sideMenu_PictureBox_Product)).EndInit();
            this.main_TabControl.ResumeLayout(false);
            this.mainTab_Terminal.ResumeLayout(false);
            this.mainTab_Terminal.PerformLayout();
            this.tableLayoutTermPanel.ResumeLayout(false);
            this.tableLayoutTermPanel.PerformLayout();
            this.mainTab_TermSettings.ResumeLayout(false);
            this.tableLayoutPanel_TermSettings.ResumeLayout(false);
            this.groupBox_termStgs.ResumeLayout(false);
            this.groupBox_termStgs.PerformLayout();
            this.groupBox_termSettings_Display.ResumeLayout(false);
            this.tableLayoutPanel15.ResumeLayout(false);
            this.tableLayoutPanel15.PerformLayout();
            this.groupBox_termSettings_Keyboard.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.groupBox_TermStgs_ComPort.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.mainTab_Macros.ResumeLayout(false);
            this.groupBox_Macros_TermKeys.ResumeLayout(false);
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            this.tableLayoutPanel_Macros_Definitions.ResumeLayout(false);
            this.tableLayoutPanel_Macros_Definitions.PerformLayout();
            this.groupBox_Macros_Codes.ResumeLayout(false);
            this.groupBox_Macros_Codes.PerformLayout();
            this.tableLayoutPanel_Codes.ResumeLayout(false);
            this.tableLayoutPanel_Codes.PerformLayout();
            this.mainTab_Uploads.ResumeLayout(false);
            this.groupBox_Uploads.ResumeLayout(false);
            this.tableLayoutPanel_Uploads_Main.ResumeLayout(false);
            this.tableLayoutPanel_Update_Inner.ResumeLayout(false);
            this.groupBox_Uploads_Info.ResumeLayout(false);
            this.tabControl_Uploads_InfoTabs.ResumeLayout(false);
            this.tabPage_Uploads_InfoPage1.ResumeLayout(false);
            this.tableLayoutPanel9.ResumeLayout(false);
            this.tabPage_Uploads_InfoPage2.ResumeLayout(false);
            this.tableLayoutPanel10.ResumeLayout(false);
            this.tableLayoutPanel10.PerformLayout();
            this.tableLayoutPanel_Uploads_ControlBar.ResumeLayout(false);
            this.tableLayoutPanel_Uploads_ControlBar.PerformLayout();
            this.groupBox_Uploads_DataTransfers.ResumeLayout(false);
            this.tabControl_Uploads_Transfer.ResumeLayout(false);
            this.tabPage_Uploads_Transfer_NotDetected.ResumeLayout(false);
            this.tableLayoutPanel13.ResumeLayout(false);
            this.tabPage_Uploads_Transfer_ASLMTx2.ResumeLayout(false);
            this.panel_Uploads_ASLMTx2.ResumeLayout(false);
            this.tableLayoutPanel_Uploads_ASLMTx2_info.ResumeLayout(false);
            this.tableLayoutPanel_Uploads_ASLMTx2_info.PerformLayout();
            this.groupBox_ASLMTx2.ResumeLayout(false);
            this.groupBox_ASLMTx2.PerformLayout();
            this.tableLayoutPanel_ASLMTx2_FileName.ResumeLayout(false);
            this.tableLayoutPanel_ASLMTx2_FileName.PerformLayout();
            this.tableLayoutPanel_ASLMTx2_StartStop.ResumeLayout(false);
            this.tableLayoutPanel_ASLMTx2_StartStop.PerformLayout();
            this.tabPage_Uploads_Transfer_XModem.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.tableLayoutPanel11.ResumeLayout(false);
            this.tableLayoutPanel11.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.tableLayoutPanel_Transfer_FileName.ResumeLayout(false);
            this.tableLayoutPanel_Transfer_FileName.PerformLayout();
            this.tableLayoutPanel_XModem_StartStop.ResumeLayout(false);
            this.tabPage_XModem_Lock.ResumeLayout(false);
            this.tableLayoutPanel8.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.tabPage_XModem_LockButton.ResumeLayout(false);
            this.tableLayoutPanel12.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize) (this.pictureBox1)).EndInit();
            this.mainTab_Upgrades.ResumeLayout(false);
            this.tableLayoutPanel18.ResumeLayout(false);
            this.groupBox8.ResumeLayout(false);
            this.tableLayoutPanel19.ResumeLayout(false);
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            this.tableLayoutPanel22.ResumeLayout(false);
            this.tableLayoutPanel22.PerformLayout();
            this.mainTab_Logging.ResumeLayout(false);
            this.groupBox_Preferences.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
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
            ((System.ComponentModel.ISupportInitialize) (this.splitContainer_Visualise_GPS)).EndInit();
            this.splitContainer_Visualise_GPS.ResumeLayout(false);
            this.tableLayoutPanel_Visualise_GPS_Info.ResumeLayout(false);
            this.tableLayoutPanel_GPS_Chan.ResumeLayout(false);
            this.tableLayoutPanel_GPS_Chan.PerformLayout();
            this.tableLayoutPanel_Visualise_GPS_ViewControl.ResumeLayout(false);
            this.tableLayoutPanel_Visualise_GPS_ViewControl.PerformLayout();
            this.mainTab_ASLBus.ResumeLayout(false);
            this.tableLayoutPanel20.ResumeLayout(false);
            this.groupBox_bus_title.ResumeLayout(false);
            this.tableLayoutPanel_bus.ResumeLayout(false);
            this.groupBox11.ResumeLayout(false);
            this.tableLayoutPanel_bus_cmd.ResumeLayout(false);
            this.tableLayoutPanel_bus_cmd.PerformLayout();
            this.mainTab_Preferences.ResumeLayout(false);
            this.tableLayoutPanel17.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.mainTab_About.ResumeLayout(false);
            this.tableLayoutPanel16.ResumeLayout(false);
            this.tableLayoutPanel16.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.tableLayoutPanel_About.ResumeLayout(false);
            this.panel_About.ResumeLayout(false);
            this.about_tableLayoutPanel1.ResumeLayout(false);
            this.about_tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize) (this.about_pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
