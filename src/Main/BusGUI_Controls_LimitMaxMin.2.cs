/*
 * Builds a one-row control bar with a 'Limit type:' label and Max and Min radio buttons, and
 * reports the chosen limit to the owning BusGUI_Tab through SetControlMode. The constructor sends
 * MAX to the tab itself once layout is done, so the tab and the checked button match from the
 * start. After that, each selection change calls SetControlMode with the matching CTRLMODE value.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Main
{

	/*
	 * 
	 * This class handles the maximise minimise control panel on the bus GUI
	 * 
	 */

	class BusGUI_Controls_LimitMaxMin : TableLayoutPanel
	{

		/// <summary>
		/// Owning tab. The constructor calls SetControlMode on it directly, so it must be non-null
		/// when the panel is created.
		/// </summary>
		BusGUI_Tab busGUI_Tab;

		public BusGUI_Controls_LimitMaxMin(BusGUI_Tab busGUI_Tab)
		{

			this.busGUI_Tab = busGUI_Tab;

			Label label = new Label();
			RadioButton maxbutton = new RadioButton();
			RadioButton minbutton = new RadioButton();

			// ControlMaxMin

			// label

			label.Anchor = AnchorStyles.Right;
			label.AutoSize = true;
			label.Location = new System.Drawing.Point(3, 2);
			label.Name = "BusGUI_maxmin_label";
			label.TabIndex = 0;
			label.Text = "Limit type:";

			// radiobutton

			maxbutton.AutoSize = true;
			maxbutton.Location = new System.Drawing.Point(329, 0);
			maxbutton.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
			maxbutton.Name = "BusGUI_max_radioButton";
			maxbutton.Size = new System.Drawing.Size(46, 19);
			maxbutton.TabIndex = 1;
			maxbutton.TabStop = true;
			maxbutton.Text = "Max";
			maxbutton.UseVisualStyleBackColor = true;
			// Max is checked before its handler is attached, so this line triggers nothing. The
			// explicit MAX call at the end of the constructor does the initial sync.
			maxbutton.Checked = true;
			maxbutton.CheckedChanged += new System.EventHandler(this.rb_max_CheckedChanged);

			minbutton.AutoSize = true;
			minbutton.Location = new System.Drawing.Point(329, 0);
			minbutton.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
			minbutton.Name = "BusGUI_min_radioButton";
			minbutton.Size = new System.Drawing.Size(46, 19);
			minbutton.TabIndex = 1;
			minbutton.TabStop = true;
			minbutton.Text = "Min";
			minbutton.UseVisualStyleBackColor = true;
			minbutton.CheckedChanged += new System.EventHandler(this.rb_min_CheckedChanged);

			// controlTLP layout

			this.SuspendLayout();
			this.AutoSize = true;
			this.BackColor = Color.Gainsboro;
			this.ColumnCount = 3;
			// Column 0 takes the spare width, which pushes the label and both radio buttons to the
			// right edge of the bar.
			this.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.Controls.Add(label, 0, 0);
			this.Controls.Add(maxbutton, 1, 0);
			this.Controls.Add(minbutton, 2, 0);
			this.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Location = new System.Drawing.Point(105, 134);
			this.Name = "BusGUI_MaxMin_tlp_controlbar";
			this.RowCount = 1;
			this.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.Size = new System.Drawing.Size(428, 19);
			this.TabIndex = 0;
			this.ResumeLayout(false);

			// default max mode selected
			busGUI_Tab.SetControlMode(BusGUI_Tab.CTRLMODE.MAX);

		}

		/// <summary>
		/// Max and Min share one container, so checking one clears the other.
		/// </summary>
		private void rb_max_CheckedChanged(object sender, System.EventArgs e)
		{
			busGUI_Tab.SetControlMode(BusGUI_Tab.CTRLMODE.MAX);
		}

		private void rb_min_CheckedChanged(object sender, System.EventArgs e)
		{
			busGUI_Tab.SetControlMode(BusGUI_Tab.CTRLMODE.MIN);
		}
	}

}
