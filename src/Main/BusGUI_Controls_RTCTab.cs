/*
 * Builds the real-time-clock bar: a UTC check box tied to AntiTerm's shared UTC flag, and a button
 * that asks MultiUnitControl to set the connected units' date and time from this PC. The check box
 * only changes the flag. The button makes the request and then reports, from the same flag,
 * whether UTC or local time was meant.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Text;


namespace Main
{
    class BusGUI_Controls_RTCTab : TableLayoutPanel
    {
        private BusGUI_Tab busGUI_Tab;

        public BusGUI_Controls_RTCTab(BusGUI_Tab busGUI_Tab)
        {
            this.busGUI_Tab = busGUI_Tab;

            Label label_date_and_time   = new Label();
            Button button_dt            = new Button();
            CheckBox utc_cb = new CheckBox();

            // 
            // tableLayoutPanel_bus
            // 
            this.SuspendLayout();
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Location = new System.Drawing.Point(105, 134);
            this.RowCount = 1;
            this.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            // Three columns hold controls: the stretching label column, the check box, then the
            // button.
            this.ColumnCount = 3;
            this.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.ColumnStyles.Add(new ColumnStyle());
            this.ColumnStyles.Add(new ColumnStyle());
            this.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.Controls.Add(label_date_and_time, 0, 0);
            this.Controls.Add(utc_cb, 1, 0);
            this.Controls.Add(button_dt, 2, 0);
            this.Size = new System.Drawing.Size(428, 19);
            this.TabIndex = 0;

            // 
            // label_date_and_time
            // 
            label_date_and_time.Anchor = AnchorStyles.Right;
            label_date_and_time.AutoSize = true;
            label_date_and_time.Location = new System.Drawing.Point(3, 2);
            label_date_and_time.TabIndex = 0;
            label_date_and_time.Text = "Set from this PC:";

            // 
            // utc_cb
            // 
            utc_cb.Text = "UTC";
            utc_cb.Anchor = AnchorStyles.Right;
            utc_cb.AutoSize = true;
            utc_cb.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            utc_cb.TabIndex = 41;
            // Starts from the shared flag and is set before the handler is attached, so building
            // the panel does not write the flag back.
            utc_cb.Checked = AntiTerm.IsUTC();
            utc_cb.CheckedChanged += new System.EventHandler(rtcTabCheckbox_Click);

            // 
            // button_dt
            // 
            button_dt.Anchor = AnchorStyles.Right;
            button_dt.AutoSize = true;
            button_dt.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            button_dt.TabIndex = 40;
            button_dt.Text = "Set date and time";
            button_dt.UseVisualStyleBackColor = true;
            button_dt.Click += new System.EventHandler(rtcTabButton_Click);

            this.ResumeLayout(false);
        } // End constructor

        private void rtcTabButton_Click(object sender, EventArgs e)
        {
            // The request is made before the status text is built; the message states only what
            // was requested.
            AntiTerm.DownloadControl.GetMultiUnitControl().requestASLCMD_SetDateTime();

            StringBuilder s = new StringBuilder();
            s.Append("Setting connected unit");
            // Plural for any count other than 1, including 0. Example: 1 unit with UTC set gives
            // "Setting connected unit to UTC Date and Time from PC", and 3 units with local gives
            // "Setting connected units to Local Date and Time from PC".
            if (AntiTerm.DownloadControl.GetMultiUnitControl().GetActiveUnitCount() != 1)
                s.Append('s');
            s.Append(" to ");
            // Reads the flag at click time, so it reflects the check box's current state.
            s.Append(AntiTerm.IsUTC() ? "UTC" : "Local");
            s.Append(" Date and Time from PC");

            busGUI_Tab.GetBusGUI().ui_setStatusMessage(s.ToString());
        }

        private void rtcTabCheckbox_Click(object sender, EventArgs e)
        {
            // Writes the shared flag that rtcTabButton_Click reads and that sets the check box's
            // initial state when a bar is built.
            AntiTerm.SetIsUTC((sender as CheckBox).Checked);
            busGUI_Tab.GetBusGUI().ui_setStatusMessage(null);
        }
    } // End class
}
