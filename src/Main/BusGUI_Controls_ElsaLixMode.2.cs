/*
 * Builds a one-row control bar with a 'Set Mode:' label and three buttons. Each button sends a
 * mode request to the connected units and reports the request in the bus GUI's status line. Record
 * and Playback Menu send their command at once. Playback first reads the owning tab's table and
 * refuses, with a status error and an exclamation sound, if any detected unit's first column reads
 * 'Record'. Commands go through the static MultiBusControl.SendMsg, and status text goes to the
 * bus GUI reached through AntiTerm.UploadControl.
 */
using System;
using System.Drawing;
using System.Media;
using System.Windows.Forms;

namespace Main
{
	/*
	 * 
	 * This class handles the controls group on the bus GUI
	 * 
	 */

	class BusGUI_Controls_ElsaLixMode : TableLayoutPanel
	{

		/// <summary>
		/// Owning tab whose table the Playback check reads. The Record and Playback Menu handlers
		/// do not use it.
		/// </summary>
		BusGUI_Tab busGUI_Tab;

		public BusGUI_Controls_ElsaLixMode(BusGUI_Tab busGUI_Tab)
		{

			this.busGUI_Tab = busGUI_Tab;

			Label label = new Label();
			Button setmodebutton = new Button();			
			Button setplaybackbutton = new Button();
			Button pbmenubutton = new Button();

			//label

			label.Anchor = AnchorStyles.Right;
			label.AutoSize = true;
			label.Margin = new System.Windows.Forms.Padding(0,0,0,0);
			label.Padding = new System.Windows.Forms.Padding(0, 0, 0, 0);
			label.TabIndex = 0;
			label.Text = "Set Mode:";

			//button

			setmodebutton.Anchor = AnchorStyles.Right;
			setmodebutton.AutoSize = true;
			setmodebutton.Size = new System.Drawing.Size(50, 20);
			setmodebutton.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
			setmodebutton.Padding = new System.Windows.Forms.Padding(0, 0, 0, 0);
			// This second Size replaces the 50x20 set above. With AutoSize on, the button can
			// still grow to fit its text.
			setmodebutton.Size = new System.Drawing.Size(46, 20);
			setmodebutton.TabIndex = 0;
			setmodebutton.Text = "Record";
			setmodebutton.UseVisualStyleBackColor = true;
			setmodebutton.Click += new System.EventHandler(this.Recordbutton_Click);

			setplaybackbutton.Anchor = AnchorStyles.Right;
			setplaybackbutton.AutoSize = true;
			setplaybackbutton.Size = new System.Drawing.Size(50, 20);
			setplaybackbutton.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
			setplaybackbutton.Padding = new System.Windows.Forms.Padding(0, 0, 0, 0);
			setplaybackbutton.TabIndex = 0;
			setplaybackbutton.Text = "Playback";
			setplaybackbutton.UseVisualStyleBackColor = true;
			setplaybackbutton.Click += new System.EventHandler(this.PlaybackButton_Click);

			pbmenubutton.Anchor = AnchorStyles.Right;
			pbmenubutton.AutoSize = true;
			pbmenubutton.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
			pbmenubutton.Padding = new System.Windows.Forms.Padding(0, 0, 0, 0);
			pbmenubutton.TabIndex = 0;
			pbmenubutton.Text = "Playback Menu";
			pbmenubutton.UseVisualStyleBackColor = true;
			pbmenubutton.Click += new System.EventHandler(this.PBMenuButton_Click);

			// controlTLP layout

			this.SuspendLayout();
			this.AutoSize = true;
			this.BackColor = Color.Gainsboro;
			this.ColumnCount = 4;
			this.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.Controls.Add(label, 0, 0);
			this.Controls.Add(setmodebutton, 1, 0);
			this.Controls.Add(setplaybackbutton, 2, 0);
			this.Controls.Add(pbmenubutton, 3, 0);
			this.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Location = new System.Drawing.Point(105, 134);
			this.Name = "BusGUI_MaxMin_tlp_controlbar";
			this.RowCount = 1;
			this.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.Size = new System.Drawing.Size(428, 19);
			this.TabIndex = 0;
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Sends the Record request without checking which mode the units are currently in.
		/// </summary>
		private void Recordbutton_Click(object sender, System.EventArgs e)
		{
			MultiBusControl.SendMsg("#MOD,0,RECORD");
			AntiTerm.UploadControl.GetBusGUI().ui_setStatusMessage("'Record' Mode Requested");
		}

		private void PlaybackButton_Click(object sender, System.EventArgs e)
		{

			// Only the first ten flags are read, so the array needs at least ten entries. For
			// every detected index, GetTableData must return non-null text, because Equals is
			// called on the result.
			bool[] detectedUnits = AntiTerm.UploadControl.GetMultiBusControl().GetDetectedUnits();
			bool needsfixing = false;
			// Worked case: units 0 and 3 are detected, row 0 reads 'Playback' and row 3 reads
			// 'Record'. That sets needsfixing to true, so nothing is sent. Rows of undetected
			// units are skipped whatever they show.
			for (int acklog = 0; acklog < 10; acklog++) {
				if (detectedUnits[acklog]) {
					if (busGUI_Tab.GetTableData(acklog, 0).Equals("Record")) {
						needsfixing = true;
					}
				}
			}

			// Returning here means the playback command is not sent while a blocking unit remains.
			// The message tells the user to choose Playback Menu first.
			if (needsfixing)
			{
				AntiTerm.UploadControl.GetBusGUI().ui_setStatusMessage("ERROR: Data Playback not available if any unit is in 'Record' mode. Select 'Playback Menu' first.");
				SystemSounds.Exclamation.Play();
				return;
			}

			MultiBusControl.SendMsg("#MOD,0,PLAYBACK");
			AntiTerm.UploadControl.GetBusGUI().ui_setStatusMessage("Data Playback Requested.");
		}

		private void PBMenuButton_Click(object sender, System.EventArgs e)
		{
			// Playback Menu is sent without any check, and it is the mode the Playback guard asks
			// the user to pick.
			MultiBusControl.SendMsg("#MOD,0,PBMENU");
			AntiTerm.UploadControl.GetBusGUI().ui_setStatusMessage("'Playback Menu' Mode Requested");
		}


	}
}
