/*
 * Builds a one-row bar with a "Set operating mode:" label and three buttons that send
 * operating-mode commands through MultiUnitControl.SendMsg and report each request on the bus GUI
 * status line. The Record and Playback Menu buttons send without any check. The Playback button
 * first reads the owning tab's table and refuses to send while any detected unit shows "Record".
 * Nothing here waits for or checks a reply; the status text only says that a mode was requested.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Main
{
    class BusGUI_Controls_ElsaLixMode : TableLayoutPanel
    {
        /// <summary>
        /// Read only by PlaybackButton_Click, to look up each unit's current mode in the tab's
        /// table.
        /// </summary>
        private BusGUI_Tab busGUI_Tab;

        public BusGUI_Controls_ElsaLixMode(BusGUI_Tab busGUI_Tab)
        {
            this.busGUI_Tab = busGUI_Tab;

            Label label_mode = new Label();
            Button buttonRecordMode = new Button();
            Button buttonPlaybackMode = new Button();
            Button buttonPBMenuMode = new Button();
                   
            // 
            // tableLayoutPanel_bus
            // 
            this.SuspendLayout();
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Location = new System.Drawing.Point(105, 134);
            this.Name = "BusGUI_MaxMin_tlp_controlbar";
            this.RowCount = 1;
            this.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            // Column 0 stretches to take the spare width, and the three button columns size
            // themselves to their buttons.
            this.ColumnCount = 4;
            this.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.ColumnStyles.Add(new ColumnStyle());
            this.ColumnStyles.Add(new ColumnStyle());
            this.ColumnStyles.Add(new ColumnStyle());
            this.Controls.Add(label_mode, 0, 0);
            this.Controls.Add(buttonRecordMode, 1, 0);
            this.Controls.Add(buttonPlaybackMode, 2, 0);
            this.Controls.Add(buttonPBMenuMode, 3, 0);
            this.Size = new System.Drawing.Size(428, 19);
            this.TabIndex = 0;

            // 
            // label_mode
            // 
            label_mode.Anchor = System.Windows.Forms.AnchorStyles.Right;
            label_mode.AutoSize = true;
            label_mode.Margin = new System.Windows.Forms.Padding(0);
            label_mode.Padding = new System.Windows.Forms.Padding(0);
            label_mode.TabIndex = 0;
            label_mode.Text = "Set operating mode:";

            // 
            // buttonRecordMode
            // 
            buttonRecordMode.Anchor = System.Windows.Forms.AnchorStyles.Right;
            buttonRecordMode.AutoSize = true;
            buttonRecordMode.Size = new System.Drawing.Size(50, 20);
            buttonRecordMode.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            buttonRecordMode.Padding = new System.Windows.Forms.Padding(0);
            buttonRecordMode.Size = new System.Drawing.Size(46, 20);
            buttonRecordMode.TabIndex = 0;
            buttonRecordMode.Text = "Record";
            buttonRecordMode.UseVisualStyleBackColor = true;
            // These are plain buttons handled on Click, so each press sends a command again, even
            // if the units are already in that mode.
            buttonRecordMode.Click += new System.EventHandler(Recordbutton_Click);
            // 
            // buttonPlaybackMode
            // 
            buttonPlaybackMode.Anchor = System.Windows.Forms.AnchorStyles.Right;
            buttonPlaybackMode.AutoSize = true;
            buttonPlaybackMode.Size = new System.Drawing.Size(50, 20);
            buttonPlaybackMode.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            buttonPlaybackMode.Padding = new System.Windows.Forms.Padding(0);
            buttonPlaybackMode.TabIndex = 0;
            buttonPlaybackMode.Text = "Playback";
            buttonPlaybackMode.UseVisualStyleBackColor = true;
            buttonPlaybackMode.Click += new System.EventHandler(PlaybackButton_Click);
            // 
            // buttonPBMenuMode
            // 
            buttonPBMenuMode.Anchor = System.Windows.Forms.AnchorStyles.Right;
            buttonPBMenuMode.AutoSize = true;
            buttonPBMenuMode.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            buttonPBMenuMode.Padding = new System.Windows.Forms.Padding(0);
            buttonPBMenuMode.TabIndex = 0;
            buttonPBMenuMode.Text = "Playback Menu";
            buttonPBMenuMode.UseVisualStyleBackColor = true;
            buttonPBMenuMode.Click += new System.EventHandler(PBMenuButton_Click);

            this.ResumeLayout(false);
        } // End constructor

        private void Recordbutton_Click(object sender, EventArgs e)
        {
            // Sent with no check of unit state, unlike PlaybackButton_Click.
            MultiUnitControl.SendMsg("#MOD,0,RECORD");
            AntiTerm.DownloadControl.GetBusGUI().ui_setStatusMessage("'Record' Mode Requested");
        }

        private void PlaybackButton_Click(object sender, EventArgs e)
        {
            // Determine if any of the discovered units are currently set to record mode. If they are, error out and direct the user to set to 'Playback Menu'.
            bool[] units = AntiTerm.DownloadControl.GetMultiUnitControl().GetDetectedUnits();
            bool anyRecord = false;
            // Reads indices 0 to 9, so GetDetectedUnits must return at least 10 entries, and each
            // detected index needs a row in the tab's table. Undetected indices are skipped before
            // their row is read. Column 0 must hold text; the comparison is exact and
            // case-sensitive. Example: units[2] true with row 2 reading "Record" blocks the
            // command, even if every other unit reads "Playback Menu".
            for (int i = 0; i < 10; i++)
                if (units[i])
                    if (busGUI_Tab.GetTableData(i, 0).Equals("Record"))
                        anyRecord = true;

            // On refusal no command is sent, and the user gets the error message and the system
            // exclamation sound.
            if (anyRecord)
            {
                AntiTerm.DownloadControl.GetBusGUI().ui_setStatusMessage("ERROR: Data Playback not available if any unit is in 'Record' mode. Select 'Playback Menu' first.");
                System.Media.SystemSounds.Exclamation.Play();
                return;
            }
            // Reached only when no detected unit shows "Record".
            MultiUnitControl.SendMsg("#MOD,0,PLAYBACK");
            AntiTerm.DownloadControl.GetBusGUI().ui_setStatusMessage("Data Playback Requested.");
        }

        private void PBMenuButton_Click(object sender, EventArgs e)
        {
            // Sent with no precondition, like Record.
            MultiUnitControl.SendMsg("#MOD,0,PBMENU");
            AntiTerm.DownloadControl.GetBusGUI().ui_setStatusMessage("'Playback Menu' Mode Requested");
        }
    }
}
