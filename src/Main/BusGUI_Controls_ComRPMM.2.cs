/*
 * Builds a one-row Gainsboro control bar with a 'Port Mode:' label and Record, Playback, PBMenu
 * and Multibus radio buttons. It passes each selection change to the owning BusGUI_Tab by calling
 * SetControlMode with the matching CTRLMODE value. The panel keeps no mode state of its own.
 * Because the four buttons share one parent container, WinForms keeps only one of them checked at
 * a time. Record starts checked, but that starting choice is not sent to the tab.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Main
{

	/*

	This class handles the record, playback, menu, mode control panel on the bus GUI

	*/

	class BusGUI_Controls_ComRPMM : TableLayoutPanel
	{

		/// <summary>
		/// Tab that receives the mode changes. It is set once in the constructor and used by all
		/// four handlers, so it must not be null.
		/// </summary>
		BusGUI_Tab busGUI_Tab;

		/// <summary>
		/// Creates the label and the buttons, attaches the handlers, and then places every control
		/// in the single-row grid.
		/// </summary>
		public BusGUI_Controls_ComRPMM(BusGUI_Tab busGUI_Tab)
		{

			this.busGUI_Tab = busGUI_Tab;

			Label label = new Label();
			RadioButton recordbutton = new RadioButton();
			RadioButton playbackbutton = new RadioButton();
			RadioButton menubutton = new RadioButton();
			RadioButton multibusbutton = new RadioButton();

			// label

			label.Anchor = AnchorStyles.Right;
			label.AutoSize = true;
			label.Location = new System.Drawing.Point(3, 2);
			label.Name = "BusGUI_rpmm_label";
			label.TabIndex = 0;
			label.Text = "Port Mode:";

			// radiobutton

			recordbutton.AutoSize = true;
			// All four buttons share this Location and TabIndex. Inside a TableLayoutPanel, the
			// cell given to Controls.Add decides where a control sits, not this point.
			recordbutton.Location = new System.Drawing.Point(329, 0);
			recordbutton.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
			recordbutton.Name = "BusGUI_record_radioButton";
			recordbutton.Size = new System.Drawing.Size(46, 19);
			recordbutton.TabIndex = 1;
			recordbutton.TabStop = true;
			recordbutton.Text = "Record";
			recordbutton.UseVisualStyleBackColor = true;
			// Checked is set before the handler is attached on the next line, so this default
			// never reaches SetControlMode. The tab only learns a mode when the user changes the
			// selection.
			recordbutton.Checked = true;
			recordbutton.CheckedChanged += new System.EventHandler(this.rb_record_CheckedChanged);

			playbackbutton.AutoSize = true;
			playbackbutton.Location = new System.Drawing.Point(329, 0);
			playbackbutton.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
			playbackbutton.Name = "BusGUI_playback_radioButton";
			playbackbutton.Size = new System.Drawing.Size(46, 19);
			playbackbutton.TabIndex = 1;
			playbackbutton.TabStop = true;
			playbackbutton.Text = "Playback";
			playbackbutton.UseVisualStyleBackColor = true;
			playbackbutton.CheckedChanged += new System.EventHandler(this.rb_playback_CheckedChanged);

			menubutton.AutoSize = true;
			menubutton.Location = new System.Drawing.Point(329, 0);
			menubutton.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
			menubutton.Name = "BusGUI_menu_radioButton";
			menubutton.Size = new System.Drawing.Size(46, 19);
			menubutton.TabIndex = 1;
			menubutton.TabStop = true;
			menubutton.Text = "PBMenu";
			menubutton.UseVisualStyleBackColor = true;
			menubutton.CheckedChanged += new System.EventHandler(this.rb_menu_CheckedChanged);

			multibusbutton.AutoSize = true;
			multibusbutton.Location = new System.Drawing.Point(329, 0);
			multibusbutton.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
			multibusbutton.Name = "BusGUI_multibus_radioButton";
			multibusbutton.Size = new System.Drawing.Size(46, 19);
			multibusbutton.TabIndex = 1;
			multibusbutton.TabStop = true;
			multibusbutton.Text = "Multibus";
			multibusbutton.UseVisualStyleBackColor = true;
			multibusbutton.CheckedChanged += new System.EventHandler(this.rb_multibus_CheckedChanged);

			// controlTLP layout

			this.SuspendLayout();
			this.AutoSize = true;
			this.BackColor = Color.Gainsboro;
			this.ColumnCount = 5;
			// Column 0 takes all spare width, so the right-anchored label and the four auto-sized
			// button columns sit at the right edge of the bar.
			this.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.Controls.Add(label, 0, 0);
			this.Controls.Add(recordbutton, 1, 0);
			this.Controls.Add(playbackbutton, 2, 0);
			this.Controls.Add(menubutton, 3, 0);
			this.Controls.Add(multibusbutton, 4, 0);
			this.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Location = new System.Drawing.Point(105, 134);
			this.Name = "BusGUI_rpmm_tlp_controlbar";
			this.RowCount = 1;
			this.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.Size = new System.Drawing.Size(428, 19);
			this.TabIndex = 0;
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Each handler maps its button to one CTRLMODE value and leaves all mode handling to
		/// BusGUI_Tab.SetControlMode.
		/// </summary>
		private void rb_record_CheckedChanged(object sender, System.EventArgs e)
		{
			busGUI_Tab.SetControlMode(BusGUI_Tab.CTRLMODE.RECORD);
		}

		private void rb_playback_CheckedChanged(object sender, System.EventArgs e)
		{
			busGUI_Tab.SetControlMode(BusGUI_Tab.CTRLMODE.PLAYBACK);
		}

		private void rb_menu_CheckedChanged(object sender, System.EventArgs e)
		{
			busGUI_Tab.SetControlMode(BusGUI_Tab.CTRLMODE.MENU);
		}

		private void rb_multibus_CheckedChanged(object sender, System.EventArgs e)
		{
			busGUI_Tab.SetControlMode(BusGUI_Tab.CTRLMODE.MULTIBUS);
		}
	}

}
