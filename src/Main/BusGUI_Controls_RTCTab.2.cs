/*
 * Builds the 'Set from this PC:' bar. It has a UTC checkbox tied to the application-wide AntiTerm
 * UTC flag, and a button that asks the multi-bus control to set the connected units' date and
 * time. The checkbox writes the flag, and the button's status message reads it back, so the
 * message names the UTC or Local choice in effect at the moment of the click.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Main
{
	/*
	 * 
	 * This class handles the "set from this pc" control bar on the bus GUI
	 * 
	 */

	class BusGUI_Controls_RTCTab : TableLayoutPanel
	{

		BusGUI_Tab busGUI_Tab;

		public BusGUI_Controls_RTCTab(BusGUI_Tab busGUI_Tab)
		{

			this.busGUI_Tab = busGUI_Tab;

			Label label = new Label();
			CheckBox checkbox = new CheckBox();
			Button rtcbutton = new Button();

			//label

			label.Anchor = AnchorStyles.Right;
			label.AutoSize = true;
			label.Location = new System.Drawing.Point(3, 2);
			label.TabIndex = 0;
			label.Text = "Set from this PC:";

			// checkbox

			checkbox.Text = "UTC";
			checkbox.Anchor = AnchorStyles.Right;
			checkbox.AutoSize = true;
			checkbox.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
			checkbox.TabIndex = 41;
			// The starting state comes from the shared flag and is set before the handler is
			// attached, so construction does not call SetIsUTC.
			checkbox.Checked = AntiTerm.IsUTC();
			checkbox.CheckedChanged += new System.EventHandler(this.rtcTabCheckbox_Click);

			//button

			rtcbutton.Anchor = AnchorStyles.Right;
			rtcbutton.AutoSize = true;
			rtcbutton.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
			rtcbutton.TabIndex = 40;
			rtcbutton.Text = "Set Date and Time";
			rtcbutton.UseVisualStyleBackColor = true;
			rtcbutton.Click += new System.EventHandler(this.rtcTabButton_Click);

			// controlTLP layout

			this.SuspendLayout();
			this.AutoSize = true;
			this.BackColor = Color.Gainsboro;
			this.ColumnCount = 3;
			this.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.Controls.Add(label, 0, 0);
			this.Controls.Add(checkbox, 1, 0);
			this.Controls.Add(rtcbutton, 2, 0);
			this.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Location = new System.Drawing.Point(105, 134);
			this.RowCount = 1;
			this.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.Size = new System.Drawing.Size(428, 19);
			this.TabIndex = 0;
			this.ResumeLayout(false);
		}

		private void rtcTabButton_Click(object sender, System.EventArgs e)
		{
			// The request is made before the status text is built, and the text only describes it.
			AntiTerm.UploadControl.GetMultiBusControl().requestASLCMD_SetDateTime();

			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append("Setting connected unit");
			// Uses the plural unless exactly one unit is active, so zero units also reads 'units'.
			// Worked case: three active units with UTC off gives 'Setting connected units to Local
			// Date and Time from PC'.
			if (AntiTerm.UploadControl.GetMultiBusControl().GetActiveUnitCount() != 1)
			{
				sb.Append('s');
			}
			sb.Append(" to ");
			sb.Append(AntiTerm.IsUTC() ? "UTC" : "Local");
			sb.Append(" Date and Time from PC");

			busGUI_Tab.GetBusGUI().ui_setStatusMessage(sb.ToString());
		}

		private void rtcTabCheckbox_Click(object sender, System.EventArgs e)
		{
			CheckBox cb = (CheckBox)sender;
			// Writes the shared flag, so the next Set Date and Time click reports the new choice.
			// The status line is then passed null.
			AntiTerm.SetIsUTC(cb.Checked);
			busGUI_Tab.GetBusGUI().ui_setStatusMessage(null);
		}


	}

}
