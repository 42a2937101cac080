/*
 * Builds a one-row 'Media operations:' bar with Recover and Erase buttons. Each button asks for
 * confirmation in a modal Yes/No box before broadcasting a command to the units. On Yes, the
 * matching '#ERA' message is sent through MultiBusControl.SendMsg and a status line is shown. On
 * No, nothing is sent and the status line stays as it was. Apart from the owning tab reference,
 * which neither handler reads, the panel keeps no state.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Main
{
	/*
	 * 
	 * This class handles the controls group on the bus GUI
	 * 
	 */

	class BusGUI_Controls_Media : TableLayoutPanel
	{

		BusGUI_Tab busGUI_Tab;

		public BusGUI_Controls_Media(BusGUI_Tab busGUI_Tab)
		{

			this.busGUI_Tab = busGUI_Tab;

			Label label = new Label();
			Button recoverbutton = new Button();
			Button erasebutton = new Button();

			// ControlMedia

			//label

			label.Anchor = AnchorStyles.Right;
			label.AutoSize = true;
			label.Location = new System.Drawing.Point(3, 2);
			label.TabIndex = 0;
			label.Text = "Media operations:";

			//button


			recoverbutton.Anchor = AnchorStyles.Right;
			recoverbutton.AutoSize = true;
			recoverbutton.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
			// Tab order follows TabIndex, so Erase (40) is reached before Recover (41) even though
			// Recover sits in the left column.
			recoverbutton.TabIndex = 41;
			recoverbutton.Text = "Recover";
			recoverbutton.UseVisualStyleBackColor = true;
			recoverbutton.Click += new System.EventHandler(this.RecoverButton_Click);

			erasebutton.Anchor = AnchorStyles.Right;
			erasebutton.AutoSize = true;
			erasebutton.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
			erasebutton.TabIndex = 40;
			erasebutton.Text = "Erase";
			erasebutton.UseVisualStyleBackColor = true;
			erasebutton.Click += new System.EventHandler(this.EraseButton_Click);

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
			this.Controls.Add(recoverbutton, 1, 0);
			this.Controls.Add(erasebutton, 2, 0);
			this.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Location = new System.Drawing.Point(105, 134);
			this.Name = "BusGUI_testtab_tlp_controlbar";
			this.RowCount = 1;
			this.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.Size = new System.Drawing.Size(428, 19);
			this.TabIndex = 0;
			this.ResumeLayout(false);
		}

		private void EraseButton_Click(object sender, System.EventArgs e)
		{

			// MessageBox.Show blocks until the user answers. Any result other than Yes leaves the
			// units untouched.
			DialogResult result = MessageBox.Show("Are you sure you want to erase ALL media from ALL connected units? (All units must be in 'Playback Menu' mode)", "Erase ALL Media Content", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);

			if (result == DialogResult.Yes)
			{
				// The Playback Menu requirement in the prompt is left to the user. This handler
				// reads no unit state before sending, unlike the Playback check in the mode bar.
				MultiBusControl.SendMsg("#ERA,0,ERASE");
				AntiTerm.UploadControl.GetBusGUI().ui_setStatusMessage("Erase all media requested");
			}

		}

		private void RecoverButton_Click(object sender, System.EventArgs e)
		{
			DialogResult result = MessageBox.Show("Are you sure you want to start a data recovery operation on ALL connected units? (All units must be in 'Playback Menu' mode)", "Recovery Operation on ALL Units", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);

			if (result == DialogResult.Yes)
			{
				// Recovery uses the same '#ERA' command name as erase and differs only in the last
				// field.
				MultiBusControl.SendMsg("#ERA,0,RECOVERY");
				AntiTerm.UploadControl.GetBusGUI().ui_setStatusMessage("Recovery operation requested");
			}
		}

	}
}
