/*
 * Sets layout, text and event handlers for the download-transfer, mode, lock and upgrade tab
 * controls.
 */
using System;
using System.Windows.Forms;
using System.IO.Ports;
using System.Threading;
using System.Net.Http;
using System.Drawing;
using System.IO;

namespace Main
{
    public partial class MainForm : Form
    {
        private void InitializeComponentPart4()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.tableLayoutPanel_ASLMTx2_FileName.TabIndex = 1;
            this.label_ASLMTx2_FileName.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
            this.label_ASLMTx2_FileName.AutoSize = true;
            this.label_ASLMTx2_FileName.Location = new System.Drawing.Point(0, 6);
            this.label_ASLMTx2_FileName.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.label_ASLMTx2_FileName.Name = "label_ASLMTx2_FileName";
            this.label_ASLMTx2_FileName.Size = new System.Drawing.Size(66, 15);
            this.label_ASLMTx2_FileName.TabIndex = 0;
            this.label_ASLMTx2_FileName.Text = "Output File";
            this.label_ASLMTx2_FileName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBox_ASLMTx2_FileName
            // 
            this.textBox_ASLMTx2_FileName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_ASLMTx2_FileName.Location = new System.Drawing.Point(69, 3);
            this.textBox_ASLMTx2_FileName.Margin = new System.Windows.Forms.Padding(0, 0, 1, 0);
            this.textBox_ASLMTx2_FileName.Name = "textBox_ASLMTx2_FileName";
            this.textBox_ASLMTx2_FileName.Size = new System.Drawing.Size(439, 21);
            this.textBox_ASLMTx2_FileName.TabIndex = 4;
            this.textBox_ASLMTx2_FileName.TextChanged += new System.EventHandler(this.textBox_ASLMTx2_FileName_TextChanged);
            this.textBox_ASLMTx2_FileName.Leave += new System.EventHandler(this.textBox_ASLMTx2_FileName_Leave);
            // 
            // button_ASLMTx2_Extract
            // 
            this.button_ASLMTx2_Extract.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
            this.button_ASLMTx2_Extract.AutoSize = true;
            this.button_ASLMTx2_Extract.Enabled = false;
            this.button_ASLMTx2_Extract.Location = new System.Drawing.Point(546, 2);
            this.button_ASLMTx2_Extract.Margin = new System.Windows.Forms.Padding(2, 2, 1, 2);
            this.button_ASLMTx2_Extract.Name = "button_ASLMTx2_Extract";
            this.button_ASLMTx2_Extract.Size = new System.Drawing.Size(65, 23);
            this.button_ASLMTx2_Extract.TabIndex = 6;
            this.button_ASLMTx2_Extract.Text = "Extract ...";
            this.button_ASLMTx2_Extract.UseVisualStyleBackColor = true;
            this.button_ASLMTx2_Extract.Click += new System.EventHandler(this.button_ASLMTx2_Extract_Click);
            // 
            // button_ASLMTx2_FileName
            // 
            this.button_ASLMTx2_FileName.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
            this.button_ASLMTx2_FileName.AutoSize = true;
            this.button_ASLMTx2_FileName.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_ASLMTx2_FileName.Location = new System.Drawing.Point(510, 2);
            this.button_ASLMTx2_FileName.Margin = new System.Windows.Forms.Padding(1, 2, 3, 2);
            this.button_ASLMTx2_FileName.Name = "button_ASLMTx2_FileName";
            this.button_ASLMTx2_FileName.Size = new System.Drawing.Size(31, 23);
            this.button_ASLMTx2_FileName.TabIndex = 5;
            this.button_ASLMTx2_FileName.Text = "...";
            this.button_ASLMTx2_FileName.UseVisualStyleBackColor = true;
            this.button_ASLMTx2_FileName.Click += new System.EventHandler(this.button_ASLMTx2_FileName_Click);
            // 
            // checkBox_ASLMTx2_Erase
            // 
            this.checkBox_ASLMTx2_Erase.AutoSize = true;
            this.checkBox_ASLMTx2_Erase.Location = new System.Drawing.Point(8, 47);
            this.checkBox_ASLMTx2_Erase.Name = "checkBox_ASLMTx2_Erase";
            this.checkBox_ASLMTx2_Erase.Size = new System.Drawing.Size(260, 19);
            this.checkBox_ASLMTx2_Erase.TabIndex = 3;
            this.checkBox_ASLMTx2_Erase.Text = "Erase media after a successful  download.";
            this.checkBox_ASLMTx2_Erase.UseVisualStyleBackColor = true;
            this.checkBox_ASLMTx2_Erase.CheckedChanged += new System.EventHandler(this.checkBox_ASLMTx2_Erase_CheckedChanged);
            // 
            // checkBox_ASLMTx2_Negotiate
            // 
            this.checkBox_ASLMTx2_Negotiate.AutoSize = true;
            this.checkBox_ASLMTx2_Negotiate.Location = new System.Drawing.Point(8, 22);
            this.checkBox_ASLMTx2_Negotiate.Name = "checkBox_ASLMTx2_Negotiate";
            this.checkBox_ASLMTx2_Negotiate.Size = new System.Drawing.Size(220, 19);
            this.checkBox_ASLMTx2_Negotiate.TabIndex = 2;
            this.checkBox_ASLMTx2_Negotiate.Text = "Negotiate maximum transfer speed";
            this.checkBox_ASLMTx2_Negotiate.UseVisualStyleBackColor = true;
            this.checkBox_ASLMTx2_Negotiate.CheckedChanged += new System.EventHandler(this.checkBox_ASLMTx2_Negotiate_CheckedChanged);
            // 
            // label_Downloads_Data_Title
            // 
            this.label_Downloads_Data_Title.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label_Downloads_Data_Title.BackColor = System.Drawing.Color.LightGreen;
            this.label_Downloads_Data_Title.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_Downloads_Data_Title.Font = new System.Drawing.Font("Arial", 13F);
            this.label_Downloads_Data_Title.Location = new System.Drawing.Point(5, 1);
            this.label_Downloads_Data_Title.Margin = new System.Windows.Forms.Padding(0);
            this.label_Downloads_Data_Title.Name = "label_Downloads_Data_Title";
            this.label_Downloads_Data_Title.Size = new System.Drawing.Size(622, 25);
            this.label_Downloads_Data_Title.TabIndex = 1;
            this.label_Downloads_Data_Title.Text = "ASLMTx2";
            this.label_Downloads_Data_Title.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tableLayoutPanel_ASLMTx2_StartStop
            // 
            this.tableLayoutPanel_ASLMTx2_StartStop.ColumnCount = 3;
            this.tableLayoutPanel_ASLMTx2_StartStop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel_ASLMTx2_StartStop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.tableLayoutPanel_ASLMTx2_StartStop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel_ASLMTx2_StartStop.Controls.Add(this.button_ASLMTx2_Erase, 0, 0);
            this.tableLayoutPanel_ASLMTx2_StartStop.Controls.Add(this.button_ASLMTx2_Start, 0, 0);
            this.tableLayoutPanel_ASLMTx2_StartStop.Controls.Add(this.button_ASLMTx2_Stop, 2, 0);
            this.tableLayoutPanel_ASLMTx2_StartStop.Location = new System.Drawing.Point(2, 206);
            this.tableLayoutPanel_ASLMTx2_StartStop.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel_ASLMTx2_StartStop.Name = "tableLayoutPanel_ASLMTx2_StartStop";
            this.tableLayoutPanel_ASLMTx2_StartStop.RowCount = 1;
            this.tableLayoutPanel_ASLMTx2_StartStop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_ASLMTx2_StartStop.Size = new System.Drawing.Size(629, 32);
            this.tableLayoutPanel_ASLMTx2_StartStop.TabIndex = 2;
            // 
            // button_ASLMTx2_Erase
            // 
            this.button_ASLMTx2_Erase.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.button_ASLMTx2_Erase.AutoSize = true;
            this.button_ASLMTx2_Erase.Location = new System.Drawing.Point(239, 1);
            this.button_ASLMTx2_Erase.Margin = new System.Windows.Forms.Padding(0, 1, 1, 1);
            this.button_ASLMTx2_Erase.Name = "button_ASLMTx2_Erase";
            this.button_ASLMTx2_Erase.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.button_ASLMTx2_Erase.Size = new System.Drawing.Size(149, 30);
            this.button_ASLMTx2_Erase.TabIndex = 11;
            this.button_ASLMTx2_Erase.Text = "Erase Media";
            this.button_ASLMTx2_Erase.UseVisualStyleBackColor = true;
            this.button_ASLMTx2_Erase.Click += new System.EventHandler(this.button_ASLMTx2_Erase_Click);
            this.button_ASLMTx2_Erase.Paint += new System.Windows.Forms.PaintEventHandler(this.Button_Paint);
            // 
            // button_ASLMTx2_Start
            // 
            this.button_ASLMTx2_Start.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.button_ASLMTx2_Start.Location = new System.Drawing.Point(0, 1);
            this.button_ASLMTx2_Start.Margin = new System.Windows.Forms.Padding(0, 1, 1, 1);
            this.button_ASLMTx2_Start.Name = "button_ASLMTx2_Start";
            this.button_ASLMTx2_Start.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.button_ASLMTx2_Start.Size = new System.Drawing.Size(238, 30);
            this.button_ASLMTx2_Start.TabIndex = 10;
            this.button_ASLMTx2_Start.Text = "Start Transfer";
            this.button_ASLMTx2_Start.UseVisualStyleBackColor = true;
            this.button_ASLMTx2_Start.Click += new System.EventHandler(this.button_ASLMTx2_Start_Click);
            this.button_ASLMTx2_Start.Paint += new System.Windows.Forms.PaintEventHandler(this.Button_Paint);
            // 
            // button_ASLMTx2_Stop
            // 
            this.button_ASLMTx2_Stop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.button_ASLMTx2_Stop.Enabled = false;
            this.button_ASLMTx2_Stop.Location = new System.Drawing.Point(390, 1);
            this.button_ASLMTx2_Stop.Margin = new System.Windows.Forms.Padding(1, 1, 2, 1);
            this.button_ASLMTx2_Stop.Name = "button_ASLMTx2_Stop";
            this.button_ASLMTx2_Stop.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.button_ASLMTx2_Stop.Size = new System.Drawing.Size(237, 30);
            this.button_ASLMTx2_Stop.TabIndex = 12;
            this.button_ASLMTx2_Stop.Text = "Stop Transfer";
            this.button_ASLMTx2_Stop.UseVisualStyleBackColor = true;
            this.button_ASLMTx2_Stop.Click += new System.EventHandler(this.button_ASLMTx2_Stop_Click);
            this.button_ASLMTx2_Stop.Paint += new System.Windows.Forms.PaintEventHandler(this.Button_Paint);
            // 
            // tabPage_Downloads_Transfer_XModem
            // 
            this.tabPage_Downloads_Transfer_XModem.Controls.Add(this.panel3);
            this.tabPage_Downloads_Transfer_XModem.Controls.Add(this.tableLayoutPanel_XModem_StartStop);
            this.tabPage_Downloads_Transfer_XModem.Controls.Add(this.label_Transfer_XModem);
            this.tabPage_Downloads_Transfer_XModem.Location = new System.Drawing.Point(4, 5);
            this.tabPage_Downloads_Transfer_XModem.Margin = new System.Windows.Forms.Padding(0);
            this.tabPage_Downloads_Transfer_XModem.Name = "tabPage_Downloads_Transfer_XModem";
            this.tabPage_Downloads_Transfer_XModem.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_Downloads_Transfer_XModem.Size = new System.Drawing.Size(632, 241);
            this.tabPage_Downloads_Transfer_XModem.TabIndex = 2;
            this.tabPage_Downloads_Transfer_XModem.Text = "X-Modem";
            this.tabPage_Downloads_Transfer_XModem.UseVisualStyleBackColor = true;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.tableLayoutPanel11);
            this.panel3.Controls.Add(this.groupBox7);
            this.panel3.Location = new System.Drawing.Point(2, 30);
            this.panel3.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(625, 176);
            this.panel3.TabIndex = 4;
            // 
            // tableLayoutPanel11
            // 
            this.tableLayoutPanel11.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.tableLayoutPanel11.ColumnCount = 4;
            this.tableLayoutPanel11.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel11.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 55F));
            this.tableLayoutPanel11.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel11.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 45F));
            this.tableLayoutPanel11.Controls.Add(this.label_XModem_info_StatusValue, 3, 1);
            this.tableLayoutPanel11.Controls.Add(this.label_XModem_info_RetriesValue, 1, 1);
            this.tableLayoutPanel11.Controls.Add(this.label_XModem_info_Status, 2, 1);
            this.tableLayoutPanel11.Controls.Add(this.label_XModem_info_Retries, 0, 1);
            this.tableLayoutPanel11.Controls.Add(this.label_XModem_info_ElapsedValue, 3, 0);
            this.tableLayoutPanel11.Controls.Add(this.label_XModem_info_Elapsed, 2, 0);
            this.tableLayoutPanel11.Controls.Add(this.label_XModem_info_Transferred, 0, 0);
            this.tableLayoutPanel11.Controls.Add(this.label_XModem_info_TransferredValue, 1, 0);
            this.tableLayoutPanel11.Location = new System.Drawing.Point(3, 116);
            this.tableLayoutPanel11.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel11.Name = "tableLayoutPanel11";
            this.tableLayoutPanel11.RowCount = 2;
            this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel11.Size = new System.Drawing.Size(625, 50);
            this.tableLayoutPanel11.TabIndex = 1;
            // 
            // label_XModem_info_StatusValue
            // 
            this.label_XModem_info_StatusValue.AutoSize = true;
            this.label_XModem_info_StatusValue.BackColor = System.Drawing.Color.White;
            this.label_XModem_info_StatusValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_XModem_info_StatusValue.Location = new System.Drawing.Point(445, 26);
            this.label_XModem_info_StatusValue.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.label_XModem_info_StatusValue.Name = "label_XModem_info_StatusValue";
            this.label_XModem_info_StatusValue.Size = new System.Drawing.Size(177, 23);
            this.label_XModem_info_StatusValue.TabIndex = 7;
            this.label_XModem_info_StatusValue.Text = "-";
            this.label_XModem_info_StatusValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label_XModem_info_RetriesValue
            // 
            this.label_XModem_info_RetriesValue.BackColor = System.Drawing.Color.White;
            this.label_XModem_info_RetriesValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_XModem_info_RetriesValue.Location = new System.Drawing.Point(122, 26);
            this.label_XModem_info_RetriesValue.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.label_XModem_info_RetriesValue.Name = "label_XModem_info_RetriesValue";
            this.label_XModem_info_RetriesValue.Size = new System.Drawing.Size(216, 23);
            this.label_XModem_info_RetriesValue.TabIndex = 5;
            this.label_XModem_info_RetriesValue.Text = "-";
            this.label_XModem_info_RetriesValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label_XModem_info_Status
            // 
            this.label_XModem_info_Status.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.label_XModem_info_Status.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_XModem_info_Status.Location = new System.Drawing.Point(344, 26);
            this.label_XModem_info_Status.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.label_XModem_info_Status.Name = "label_XModem_info_Status";
            this.label_XModem_info_Status.Size = new System.Drawing.Size(95, 23);
            this.label_XModem_info_Status.TabIndex = 6;
            this.label_XModem_info_Status.Text = "Transfer Status";
            this.label_XModem_info_Status.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label_XModem_info_Retries
            // 
            this.label_XModem_info_Retries.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.label_XModem_info_Retries.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_XModem_info_Retries.Location = new System.Drawing.Point(0, 26);
            this.label_XModem_info_Retries.Margin = new System.Windows.Forms.Padding(0, 1, 3, 1);
            this.label_XModem_info_Retries.Name = "label_XModem_info_Retries";
            this.label_XModem_info_Retries.Size = new System.Drawing.Size(116, 23);
            this.label_XModem_info_Retries.TabIndex = 4;
            this.label_XModem_info_Retries.Text = "Total Packet Retries";
            this.label_XModem_info_Retries.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label_XModem_info_ElapsedValue
            // 
            this.label_XModem_info_ElapsedValue.AutoSize = true;
            this.label_XModem_info_ElapsedValue.BackColor = System.Drawing.Color.White;
            this.label_XModem_info_ElapsedValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_XModem_info_ElapsedValue.Location = new System.Drawing.Point(445, 1);
            this.label_XModem_info_ElapsedValue.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.label_XModem_info_ElapsedValue.Name = "label_XModem_info_ElapsedValue";
            this.label_XModem_info_ElapsedValue.Size = new System.Drawing.Size(177, 23);
            this.label_XModem_info_ElapsedValue.TabIndex = 3;
            this.label_XModem_info_ElapsedValue.Text = "-";
            this.label_XModem_info_ElapsedValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label_XModem_info_Elapsed
            // 
            this.label_XModem_info_Elapsed.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.label_XModem_info_Elapsed.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_XModem_info_Elapsed.Location = new System.Drawing.Point(344, 1);
            this.label_XModem_info_Elapsed.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.label_XModem_info_Elapsed.Name = "label_XModem_info_Elapsed";
            this.label_XModem_info_Elapsed.Size = new System.Drawing.Size(95, 23);
            this.label_XModem_info_Elapsed.TabIndex = 2;
            this.label_XModem_info_Elapsed.Text = "Elapsed Time";
            this.label_XModem_info_Elapsed.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label_XModem_info_Transferred
            // 
            this.label_XModem_info_Transferred.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.label_XModem_info_Transferred.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_XModem_info_Transferred.Location = new System.Drawing.Point(0, 1);
            this.label_XModem_info_Transferred.Margin = new System.Windows.Forms.Padding(0, 1, 3, 1);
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
            this.label_XModem_info_TransferredValue.Location = new System.Drawing.Point(122, 1);
            this.label_XModem_info_TransferredValue.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.label_XModem_info_TransferredValue.Name = "label_XModem_info_TransferredValue";
            this.label_XModem_info_TransferredValue.Size = new System.Drawing.Size(216, 23);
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
            this.groupBox7.Location = new System.Drawing.Point(3, 6);
            this.groupBox7.Margin = new System.Windows.Forms.Padding(0);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Padding = new System.Windows.Forms.Padding(5, 5, 0, 3);
            this.groupBox7.Size = new System.Drawing.Size(622, 102);
            this.groupBox7.TabIndex = 0;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "X-Modem Data Transfer";
            // 
            // checkBox_XModem_Erase
            // 
            this.checkBox_XModem_Erase.AutoSize = true;
            this.checkBox_XModem_Erase.Location = new System.Drawing.Point(8, 47);
            this.checkBox_XModem_Erase.Name = "checkBox_XModem_Erase";
            this.checkBox_XModem_Erase.Size = new System.Drawing.Size(260, 19);
            this.checkBox_XModem_Erase.TabIndex = 11;
            this.checkBox_XModem_Erase.Text = "Erase media after a successful  download.";
            this.checkBox_XModem_Erase.UseVisualStyleBackColor = true;
            this.checkBox_XModem_Erase.CheckedChanged += new System.EventHandler(this.checkBox_XModem_Erase_CheckedChanged);
            // 
            // tableLayoutPanel_Transfer_FileName
            // 
            this.tableLayoutPanel_Transfer_FileName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel_Transfer_FileName.ColumnCount = 3;
            this.tableLayoutPanel_Transfer_FileName.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel_Transfer_FileName.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_Transfer_FileName.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel_Transfer_FileName.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel_Transfer_FileName.Controls.Add(this.label_XModem_FileName, 0, 0);
            this.tableLayoutPanel_Transfer_FileName.Controls.Add(this.textBox_XModem_FileName, 1, 0);
            this.tableLayoutPanel_Transfer_FileName.Controls.Add(this.button_XModem_FileName, 2, 0);
            this.tableLayoutPanel_Transfer_FileName.Location = new System.Drawing.Point(5, 70);
            this.tableLayoutPanel_Transfer_FileName.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel_Transfer_FileName.Name = "tableLayoutPanel_Transfer_FileName";
            this.tableLayoutPanel_Transfer_FileName.RowCount = 1;
            this.tableLayoutPanel_Transfer_FileName.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_Transfer_FileName.Size = new System.Drawing.Size(614, 27);
            this.tableLayoutPanel_Transfer_FileName.TabIndex = 1;
            // 
            // label_XModem_FileName
            // 
            this.label_XModem_FileName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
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
            this.textBox_XModem_FileName.Margin = new System.Windows.Forms.Padding(0, 0, 1, 0);
            this.textBox_XModem_FileName.Name = "textBox_XModem_FileName";
            this.textBox_XModem_FileName.Size = new System.Drawing.Size(509, 21);
            this.textBox_XModem_FileName.TabIndex = 12;
            this.textBox_XModem_FileName.Leave += new System.EventHandler(this.textBox_XModem_FileName_Leave);
            // 
            // button_XModem_FileName
            // 
            this.button_XModem_FileName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.button_XModem_FileName.AutoSize = true;
            this.button_XModem_FileName.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_XModem_FileName.Location = new System.Drawing.Point(580, 2);
            this.button_XModem_FileName.Margin = new System.Windows.Forms.Padding(1, 2, 3, 2);
            this.button_XModem_FileName.Name = "button_XModem_FileName";
            this.button_XModem_FileName.Size = new System.Drawing.Size(31, 23);
            this.button_XModem_FileName.TabIndex = 13;
            this.button_XModem_FileName.Text = "...";
            this.button_XModem_FileName.UseVisualStyleBackColor = true;
            this.button_XModem_FileName.Click += new System.EventHandler(this.button_XModem_FileName_Click);
            // 
            // checkBox_XModem_StripPadding
            // 
            this.checkBox_XModem_StripPadding.AutoSize = true;
            this.checkBox_XModem_StripPadding.Checked = true;
            this.checkBox_XModem_StripPadding.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_XModem_StripPadding.Location = new System.Drawing.Point(8, 22);
            this.checkBox_XModem_StripPadding.Name = "checkBox_XModem_StripPadding";
            this.checkBox_XModem_StripPadding.Size = new System.Drawing.Size(367, 19);
            this.checkBox_XModem_StripPadding.TabIndex = 10;
            this.checkBox_XModem_StripPadding.Text = "Strip end of file X-Modem padding characters (ASCII control-\'Z\')";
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
            this.tableLayoutPanel_XModem_StartStop.Location = new System.Drawing.Point(2, 206);
            this.tableLayoutPanel_XModem_StartStop.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel_XModem_StartStop.Name = "tableLayoutPanel_XModem_StartStop";
            this.tableLayoutPanel_XModem_StartStop.RowCount = 1;
            this.tableLayoutPanel_XModem_StartStop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_XModem_StartStop.Size = new System.Drawing.Size(629, 32);
            this.tableLayoutPanel_XModem_StartStop.TabIndex = 3;
            // 
            // button_XModem_Erase
            // 
            this.button_XModem_Erase.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.button_XModem_Erase.Location = new System.Drawing.Point(240, 1);
            this.button_XModem_Erase.Margin = new System.Windows.Forms.Padding(1);
            this.button_XModem_Erase.Name = "button_XModem_Erase";
            this.button_XModem_Erase.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.button_XModem_Erase.Size = new System.Drawing.Size(148, 30);
            this.button_XModem_Erase.TabIndex = 16;
            this.button_XModem_Erase.Text = "Erase Media";
            this.button_XModem_Erase.UseVisualStyleBackColor = true;
            this.button_XModem_Erase.Click += new System.EventHandler(this.button_XModem_Erase_Click);
            this.button_XModem_Erase.Paint += new System.Windows.Forms.PaintEventHandler(this.Button_Paint);
            // 
            // button_XModem_Start
            // 
            this.button_XModem_Start.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.button_XModem_Start.Location = new System.Drawing.Point(0, 1);
            this.button_XModem_Start.Margin = new System.Windows.Forms.Padding(0, 1, 1, 1);
            this.button_XModem_Start.Name = "button_XModem_Start";
            this.button_XModem_Start.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.button_XModem_Start.Size = new System.Drawing.Size(238, 30);
            this.button_XModem_Start.TabIndex = 14;
            this.button_XModem_Start.Text = "Start Transfer";
            this.button_XModem_Start.UseVisualStyleBackColor = true;
            this.button_XModem_Start.Click += new System.EventHandler(this.button_XModem_Start_Click);
            this.button_XModem_Start.Paint += new System.Windows.Forms.PaintEventHandler(this.Button_Paint);
            // 
            // button_XModem_Stop
            // 
            this.button_XModem_Stop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.button_XModem_Stop.Enabled = false;
            this.button_XModem_Stop.Location = new System.Drawing.Point(390, 1);
            this.button_XModem_Stop.Margin = new System.Windows.Forms.Padding(1, 1, 2, 1);
            this.button_XModem_Stop.Name = "button_XModem_Stop";
            this.button_XModem_Stop.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.button_XModem_Stop.Size = new System.Drawing.Size(237, 30);
            this.button_XModem_Stop.TabIndex = 15;
            this.button_XModem_Stop.Text = "Stop Transfer";
            this.button_XModem_Stop.UseVisualStyleBackColor = true;
            this.button_XModem_Stop.Click += new System.EventHandler(this.button_XModem_Stop_Click);
            this.button_XModem_Stop.Paint += new System.Windows.Forms.PaintEventHandler(this.Button_Paint);
            // 
            // label_Transfer_XModem
            // 
            this.label_Transfer_XModem.BackColor = System.Drawing.Color.LightGreen;
            this.label_Transfer_XModem.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_Transfer_XModem.Font = new System.Drawing.Font("Arial", 13F);
            this.label_Transfer_XModem.Location = new System.Drawing.Point(5, 1);
            this.label_Transfer_XModem.Margin = new System.Windows.Forms.Padding(3);
            this.label_Transfer_XModem.Name = "label_Transfer_XModem";
            this.label_Transfer_XModem.Size = new System.Drawing.Size(622, 25);
            this.label_Transfer_XModem.TabIndex = 2;
            this.label_Transfer_XModem.Text = "X-Modem";
            this.label_Transfer_XModem.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tabPage_Downloads_NotPBMenu
            // 
            this.tabPage_Downloads_NotPBMenu.Controls.Add(this.label_PBMode_XModem);
            this.tabPage_Downloads_NotPBMenu.Controls.Add(this.tableLayoutPanel14);
            this.tabPage_Downloads_NotPBMenu.Location = new System.Drawing.Point(4, 5);
            this.tabPage_Downloads_NotPBMenu.Margin = new System.Windows.Forms.Padding(0);
            this.tabPage_Downloads_NotPBMenu.Name = "tabPage_Downloads_NotPBMenu";
            this.tabPage_Downloads_NotPBMenu.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_Downloads_NotPBMenu.Size = new System.Drawing.Size(632, 241);
            this.tabPage_Downloads_NotPBMenu.TabIndex = 5;
            this.tabPage_Downloads_NotPBMenu.Text = "tabPage2";
            this.tabPage_Downloads_NotPBMenu.UseVisualStyleBackColor = true;
            // 
            // label_PBMode_XModem
            // 
            this.label_PBMode_XModem.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.label_PBMode_XModem.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_PBMode_XModem.Font = new System.Drawing.Font("Arial", 13F);
            this.label_PBMode_XModem.Location = new System.Drawing.Point(5, 1);
            this.label_PBMode_XModem.Margin = new System.Windows.Forms.Padding(0);
            this.label_PBMode_XModem.Name = "label_PBMode_XModem";
            this.label_PBMode_XModem.Size = new System.Drawing.Size(622, 25);
            this.label_PBMode_XModem.TabIndex = 3;
            this.label_PBMode_XModem.Text = "Unit needs to be in the Playback Menu mode to download recorded data";
            this.label_PBMode_XModem.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tableLayoutPanel14
            // 
            this.tableLayoutPanel14.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel14.BackColor = System.Drawing.Color.LightGray;
            this.tableLayoutPanel14.ColumnCount = 3;
            this.tableLayoutPanel14.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel14.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel14.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel14.Controls.Add(this.panel1, 1, 1);
            this.tableLayoutPanel14.Location = new System.Drawing.Point(5, 36);
            this.tableLayoutPanel14.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel14.Name = "tableLayoutPanel14";
            this.tableLayoutPanel14.RowCount = 3;
            this.tableLayoutPanel14.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel14.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel14.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel14.Size = new System.Drawing.Size(622, 198);
            this.tableLayoutPanel14.TabIndex = 1;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.button_download_playbackmenu);
            this.panel1.Controls.Add(this.textBox_download_playbackmenu);
            this.panel1.Location = new System.Drawing.Point(101, 50);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(420, 97);
            this.panel1.TabIndex = 0;
            // 
            // button_download_playbackmenu
            // 
            this.button_download_playbackmenu.Location = new System.Drawing.Point(10, 59);
            this.button_download_playbackmenu.Margin = new System.Windows.Forms.Padding(1, 1, 1, 2);
            this.button_download_playbackmenu.Name = "button_download_playbackmenu";
            this.button_download_playbackmenu.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.button_download_playbackmenu.Size = new System.Drawing.Size(397, 30);
            this.button_download_playbackmenu.TabIndex = 3;
            this.button_download_playbackmenu.Text = "Switch to Playback Menu mode";
            this.button_download_playbackmenu.UseVisualStyleBackColor = true;
            this.button_download_playbackmenu.Click += new System.EventHandler(this.button_download_playbackMenuClick);
            this.button_download_playbackmenu.Paint += new System.Windows.Forms.PaintEventHandler(this.Button_Paint);
            // 
            // textBox_download_playbackmenu
            // 
            this.textBox_download_playbackmenu.BackColor = System.Drawing.Color.WhiteSmoke;
            this.textBox_download_playbackmenu.Location = new System.Drawing.Point(13, 11);
            this.textBox_download_playbackmenu.Multiline = true;
            this.textBox_download_playbackmenu.Name = "textBox_download_playbackmenu";
            this.textBox_download_playbackmenu.Size = new System.Drawing.Size(392, 40);
            this.textBox_download_playbackmenu.TabIndex = 2;
            this.textBox_download_playbackmenu.Text = "Unit currently in \'Record Mode\'.\r\nUse button below to switch to \'Playback Menu\' mo" +
    "de.";
            this.textBox_download_playbackmenu.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // tabPage_Downloads_Bootloader
            // 
            this.tabPage_Downloads_Bootloader.Controls.Add(this.label_BLMode_Transfer);
            this.tabPage_Downloads_Bootloader.Controls.Add(this.tableLayoutPanel21);
            this.tabPage_Downloads_Bootloader.Location = new System.Drawing.Point(4, 5);
            this.tabPage_Downloads_Bootloader.Margin = new System.Windows.Forms.Padding(0);
            this.tabPage_Downloads_Bootloader.Name = "tabPage_Downloads_Bootloader";
            this.tabPage_Downloads_Bootloader.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_Downloads_Bootloader.Size = new System.Drawing.Size(632, 241);
            this.tabPage_Downloads_Bootloader.TabIndex = 6;
            this.tabPage_Downloads_Bootloader.Text = "tabPage2";
            this.tabPage_Downloads_Bootloader.UseVisualStyleBackColor = true;
            // 
            // label_BLMode_Transfer
            // 
            this.label_BLMode_Transfer.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.label_BLMode_Transfer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_BLMode_Transfer.Font = new System.Drawing.Font("Arial", 13F);
            this.label_BLMode_Transfer.Location = new System.Drawing.Point(5, 1);
            this.label_BLMode_Transfer.Margin = new System.Windows.Forms.Padding(3);
            this.label_BLMode_Transfer.Name = "label_BLMode_Transfer";
            this.label_BLMode_Transfer.Size = new System.Drawing.Size(622, 25);
            this.label_BLMode_Transfer.TabIndex = 3;
            this.label_BLMode_Transfer.Text = "Cannot download data from a unit in the Bootloader mode";
            this.label_BLMode_Transfer.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tableLayoutPanel21
            // 
            this.tableLayoutPanel21.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel21.BackColor = System.Drawing.Color.LightGray;
            this.tableLayoutPanel21.ColumnCount = 3;
            this.tableLayoutPanel21.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel21.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel21.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel21.Controls.Add(this.panel6, 1, 1);
            this.tableLayoutPanel21.Location = new System.Drawing.Point(5, 36);
            this.tableLayoutPanel21.Name = "tableLayoutPanel21";
            this.tableLayoutPanel21.RowCount = 3;
            this.tableLayoutPanel21.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel21.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel21.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel21.Size = new System.Drawing.Size(622, 198);
            this.tableLayoutPanel21.TabIndex = 1;
            // 
            // panel6
            // 
            this.panel6.BackColor = System.Drawing.Color.White;
            this.panel6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel6.Controls.Add(this.button_download_startUpgrade);
            this.panel6.Controls.Add(this.button_download_startBootloader);
            this.panel6.Controls.Add(this.textBox3);
            this.panel6.Location = new System.Drawing.Point(128, 26);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(365, 145);
            this.panel6.TabIndex = 0;
            // 
            // button_download_startUpgrade
            // 
            this.button_download_startUpgrade.Location = new System.Drawing.Point(13, 106);
            this.button_download_startUpgrade.Margin = new System.Windows.Forms.Padding(1, 1, 1, 2);
            this.button_download_startUpgrade.Name = "button_download_startUpgrade";
            this.button_download_startUpgrade.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.button_download_startUpgrade.Size = new System.Drawing.Size(336, 30);
            this.button_download_startUpgrade.TabIndex = 4;
            this.button_download_startUpgrade.Text = "Load software into unit using the Upgrade function";
            this.button_download_startUpgrade.UseVisualStyleBackColor = true;
            this.button_download_startUpgrade.Click += new System.EventHandler(this.button_download_startUpgrade_Click);
            this.button_download_startUpgrade.Paint += new System.Windows.Forms.PaintEventHandler(this.Button_Paint);
            // 
            // button_download_startBootloader
            // 
            this.button_download_startBootloader.Location = new System.Drawing.Point(13, 73);
            this.button_download_startBootloader.Margin = new System.Windows.Forms.Padding(1, 1, 1, 2);
            this.button_download_startBootloader.Name = "button_download_startBootloader";
            this.button_download_startBootloader.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.button_download_startBootloader.Size = new System.Drawing.Size(336, 30);
            this.button_download_startBootloader.TabIndex = 3;
            this.button_download_startBootloader.Text = "Start existing software up in  Playback Menu mode";
            this.button_download_startBootloader.UseVisualStyleBackColor = true;
            this.button_download_startBootloader.Click += new System.EventHandler(this.button_download_startBootloader_Click);
            this.button_download_startBootloader.Paint += new System.Windows.Forms.PaintEventHandler(this.Button_Paint);
            // 
            // textBox3
            // 
            this.textBox3.BackColor = System.Drawing.Color.WhiteSmoke;
            this.textBox3.Location = new System.Drawing.Point(16, 11);
            this.textBox3.Multiline = true;
            this.textBox3.Name = "textBox3";
            this.textBox3.Size = new System.Drawing.Size(331, 55);
            this.textBox3.TabIndex = 2;
            this.textBox3.Text = "Unit currently running in the Bootloader Mode.\r\nUse buttons below to either run ex" +
    "isting software \r\nor perform a product upgrade to load new software.";
            this.textBox3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // tabPage_XModem_Lock
            // 
            this.tabPage_XModem_Lock.Controls.Add(this.label_Locked_XModem);
            this.tabPage_XModem_Lock.Controls.Add(this.tableLayoutPanel8);
            this.tabPage_XModem_Lock.Location = new System.Drawing.Point(4, 5);
            this.tabPage_XModem_Lock.Margin = new System.Windows.Forms.Padding(0);
            this.tabPage_XModem_Lock.Name = "tabPage_XModem_Lock";
            this.tabPage_XModem_Lock.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_XModem_Lock.Size = new System.Drawing.Size(632, 241);
            this.tabPage_XModem_Lock.TabIndex = 3;
            this.tabPage_XModem_Lock.Text = "tabPage1";
            this.tabPage_XModem_Lock.UseVisualStyleBackColor = true;
            // 
            // label_Locked_XModem
            // 
            this.label_Locked_XModem.BackColor = System.Drawing.Color.LightGreen;
            this.label_Locked_XModem.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_Locked_XModem.Font = new System.Drawing.Font("Arial", 13F);
            this.label_Locked_XModem.Location = new System.Drawing.Point(5, 1);
            this.label_Locked_XModem.Margin = new System.Windows.Forms.Padding(3);
            this.label_Locked_XModem.Name = "label_Locked_XModem";
            this.label_Locked_XModem.Size = new System.Drawing.Size(622, 25);
            this.label_Locked_XModem.TabIndex = 4;
            this.label_Locked_XModem.Text = "X-Modem";
            this.label_Locked_XModem.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tableLayoutPanel8
            // 
            this.tableLayoutPanel8.BackColor = System.Drawing.Color.LightGray;
            this.tableLayoutPanel8.ColumnCount = 3;
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel8.Controls.Add(this.panel4, 1, 1);
            this.tableLayoutPanel8.Location = new System.Drawing.Point(5, 36);
            this.tableLayoutPanel8.Name = "tableLayoutPanel8";
            this.tableLayoutPanel8.RowCount = 3;
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel8.Size = new System.Drawing.Size(622, 198);
            this.tableLayoutPanel8.TabIndex = 0;
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.White;
            this.panel4.Controls.Add(this.button_XMODEM_RequestUnlock);
            this.panel4.Controls.Add(this.textBox2);
            this.panel4.Controls.Add(this.label1);
            this.panel4.Location = new System.Drawing.Point(36, 10);
            this.panel4.Margin = new System.Windows.Forms.Padding(0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(550, 178);
            this.panel4.TabIndex = 0;
            // 
            // button_XMODEM_RequestUnlock
            // 
            this.button_XMODEM_RequestUnlock.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.button_XMODEM_RequestUnlock.Location = new System.Drawing.Point(9, 140);
            this.button_XMODEM_RequestUnlock.Margin = new System.Windows.Forms.Padding(0);
            this.button_XMODEM_RequestUnlock.Name = "button_XMODEM_RequestUnlock";
            this.button_XMODEM_RequestUnlock.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.button_XMODEM_RequestUnlock.Size = new System.Drawing.Size(531, 30);
            this.button_XMODEM_RequestUnlock.TabIndex = 2;
            this.button_XMODEM_RequestUnlock.Text = "Request a menu system unlock";
            this.button_XMODEM_RequestUnlock.UseVisualStyleBackColor = true;
            this.button_XMODEM_RequestUnlock.Click += new System.EventHandler(this.button_Downloads_Unlock_Click);
            this.button_XMODEM_RequestUnlock.Paint += new System.Windows.Forms.PaintEventHandler(this.Button_Paint);
            // 
            // textBox2
            // 
            this.textBox2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.textBox2.Location = new System.Drawing.Point(10, 46);
            this.textBox2.Margin = new System.Windows.Forms.Padding(0);
            this.textBox2.Multiline = true;
            this.textBox2.Name = "textBox2";
            this.textBox2.ReadOnly = true;
            this.textBox2.Size = new System.Drawing.Size(530, 85);
            this.textBox2.TabIndex = 1;
            this.textBox2.Text = resources.GetString("textBox2.Text");
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.label1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(10, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(530, 27);
            this.label1.TabIndex = 0;
            this.label1.Text = "The connected ElsaLix unit has the Settings Lock active";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tabPage_XModem_LockButton
            // 
            this.tabPage_XModem_LockButton.Controls.Add(this.label_LockedButton_XModem);
            this.tabPage_XModem_LockButton.Controls.Add(this.tableLayoutPanel12);
            this.tabPage_XModem_LockButton.Location = new System.Drawing.Point(4, 5);
            this.tabPage_XModem_LockButton.Margin = new System.Windows.Forms.Padding(0);
            this.tabPage_XModem_LockButton.Name = "tabPage_XModem_LockButton";
            this.tabPage_XModem_LockButton.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_XModem_LockButton.Size = new System.Drawing.Size(632, 241);
            this.tabPage_XModem_LockButton.TabIndex = 4;
            this.tabPage_XModem_LockButton.Text = "tabPage2";
            this.tabPage_XModem_LockButton.UseVisualStyleBackColor = true;
            // 
            // label_LockedButton_XModem
            // 
            this.label_LockedButton_XModem.BackColor = System.Drawing.Color.LightGreen;
            this.label_LockedButton_XModem.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_LockedButton_XModem.Font = new System.Drawing.Font("Arial", 13F);
            this.label_LockedButton_XModem.Location = new System.Drawing.Point(5, 1);
            this.label_LockedButton_XModem.Margin = new System.Windows.Forms.Padding(3);
            this.label_LockedButton_XModem.Name = "label_LockedButton_XModem";
            this.label_LockedButton_XModem.Size = new System.Drawing.Size(622, 25);
            this.label_LockedButton_XModem.TabIndex = 3;
            this.label_LockedButton_XModem.Text = "X-Modem";
            this.label_LockedButton_XModem.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tableLayoutPanel12
            // 
            this.tableLayoutPanel12.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel12.BackColor = System.Drawing.Color.LightGray;
            this.tableLayoutPanel12.ColumnCount = 3;
            this.tableLayoutPanel12.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel12.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel12.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel12.Controls.Add(this.panel5, 1, 1);
            this.tableLayoutPanel12.Location = new System.Drawing.Point(5, 36);
            this.tableLayoutPanel12.Name = "tableLayoutPanel12";
            this.tableLayoutPanel12.RowCount = 3;
            this.tableLayoutPanel12.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel12.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel12.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel12.Size = new System.Drawing.Size(622, 198);
            this.tableLayoutPanel12.TabIndex = 1;
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.Color.White;
            this.panel5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel5.Controls.Add(this.pictureBox1);
            this.panel5.Controls.Add(this.label8);
            this.panel5.Location = new System.Drawing.Point(126, 62);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(370, 74);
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
            // mainTab_Upgrades
            // 
            this.mainTab_Upgrades.Controls.Add(this.tableLayoutPanel18);
            this.mainTab_Upgrades.Location = new System.Drawing.Point(4, 5);
            this.mainTab_Upgrades.Margin = new System.Windows.Forms.Padding(0);
            this.mainTab_Upgrades.Name = "mainTab_Upgrades";
            this.mainTab_Upgrades.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.mainTab_Upgrades.Size = new System.Drawing.Size(691, 526);
            this.mainTab_Upgrades.TabIndex = 8;
            this.mainTab_Upgrades.Text = "Upgrades";
            this.mainTab_Upgrades.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel18
            // 
            this.tableLayoutPanel18.ColumnCount = 1;
            this.tableLayoutPanel18.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel18.Controls.Add(this.tabControl6, 0, 0);
            this.tableLayoutPanel18.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel18.Location = new System.Drawing.Point(3, 0);
            this.tableLayoutPanel18.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel18.Name = "tableLayoutPanel18";
            this.tableLayoutPanel18.RowCount = 2;
            this.tableLayoutPanel18.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel18.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel18.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel18.Size = new System.Drawing.Size(688, 526);
            this.tableLayoutPanel18.TabIndex = 1;
            // 
            // tabControl6
            // 
            this.tabControl6.Controls.Add(this.tabPage6);
            this.tabControl6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl6.Location = new System.Drawing.Point(0, 0);
            this.tabControl6.Margin = new System.Windows.Forms.Padding(0);
            this.tabControl6.Name = "tabControl6";
            this.tabControl6.Padding = new System.Drawing.Point(0, 0);
            this.tabControl6.SelectedIndex = 0;
            this.tabControl6.Size = new System.Drawing.Size(688, 526);
            this.tabControl6.TabIndex = 2;
            // 
            // tabPage6
            // 
            this.tabPage6.Controls.Add(this.tableLayoutPanel19);
            this.tabPage6.Location = new System.Drawing.Point(4, 24);
            this.tabPage6.Margin = new System.Windows.Forms.Padding(0);
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.Padding = new System.Windows.Forms.Padding(0, 2, 2, 1);
            this.tabPage6.Size = new System.Drawing.Size(680, 498);
            this.tabPage6.TabIndex = 0;
            this.tabPage6.Text = "Product upgrades";
            this.tabPage6.UseVisualStyleBackColor = true;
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
            this.tableLayoutPanel19.Location = new System.Drawing.Point(0, 2);
            this.tableLayoutPanel19.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel19.Name = "tableLayoutPanel19";
            this.tableLayoutPanel19.RowCount = 3;
            this.tableLayoutPanel19.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel19.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel19.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel19.Size = new System.Drawing.Size(678, 495);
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
            this.groupBox9.Location = new System.Drawing.Point(9, 70);
            this.groupBox9.Margin = new System.Windows.Forms.Padding(0);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Padding = new System.Windows.Forms.Padding(6, 3, 6, 3);
            this.groupBox9.Size = new System.Drawing.Size(660, 354);
            this.groupBox9.TabIndex = 1;
            this.groupBox9.TabStop = false;
            this.groupBox9.Text = "Unit Firmware";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(9, 288);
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
            this.label_Upgrades_WebLink.Location = new System.Drawing.Point(447, 287);
            this.label_Upgrades_WebLink.Margin = new System.Windows.Forms.Padding(5);
            this.label_Upgrades_WebLink.Name = "label_Upgrades_WebLink";
            this.label_Upgrades_WebLink.Padding = new System.Windows.Forms.Padding(1);
            this.label_Upgrades_WebLink.Size = new System.Drawing.Size(190, 17);
            this.label_Upgrades_WebLink.TabIndex = 5;
            this.label_Upgrades_WebLink.Text = "www.vendor.example/upgrades.html";
            this.label_Upgrades_WebLink.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_Upgrades_WebLink.Click += new System.EventHandler(this.label_Upgrades_WebLink_Click);
            // 
            // checkBox_Upgrades_ForceSingle
            // 
            this.checkBox_Upgrades_ForceSingle.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.checkBox_Upgrades_ForceSingle.AutoSize = true;
            this.checkBox_Upgrades_ForceSingle.Location = new System.Drawing.Point(12, 264);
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
            this.richTextBox_Upgrades_Status.Location = new System.Drawing.Point(8, 56);
            this.richTextBox_Upgrades_Status.Margin = new System.Windows.Forms.Padding(1, 3, 1, 3);
            this.richTextBox_Upgrades_Status.Name = "richTextBox_Upgrades_Status";
            this.richTextBox_Upgrades_Status.ReadOnly = true;
            this.richTextBox_Upgrades_Status.Size = new System.Drawing.Size(643, 196);
            this.richTextBox_Upgrades_Status.TabIndex = 2;
            this.richTextBox_Upgrades_Status.TabStop = false;
            this.richTextBox_Upgrades_Status.Text = "";
            // 
            // tableLayoutPanel22
            // 
            this.tableLayoutPanel22.ColumnCount = 3;
            this.tableLayoutPanel22.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel22.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            this.tableLayoutPanel22.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel22.Controls.Add(this.button_Upgrades_OpenUserGuide, 0, 0);
            this.tableLayoutPanel22.Controls.Add(this.button_Upgrades_Check, 0, 0);
            this.tableLayoutPanel22.Controls.Add(this.button_Upgrades_Now, 2, 0);
            this.tableLayoutPanel22.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tableLayoutPanel22.Location = new System.Drawing.Point(6, 315);
            this.tableLayoutPanel22.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel22.Name = "tableLayoutPanel22";
            this.tableLayoutPanel22.RowCount = 1;
            this.tableLayoutPanel22.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanel22.Size = new System.Drawing.Size(648, 36);
            this.tableLayoutPanel22.TabIndex = 1;
            // 
            // button_Upgrades_OpenUserGuide
            // 
            this.button_Upgrades_OpenUserGuide.AutoSize = true;
            this.button_Upgrades_OpenUserGuide.Enabled = false;
            this.button_Upgrades_OpenUserGuide.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button_Upgrades_OpenUserGuide.ImageIndex = 0;
        }
    }
}
