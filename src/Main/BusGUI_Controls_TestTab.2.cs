/*
 * Builds a one-row 'Quick tab access:' bar whose only button switches the bus tab control to its
 * third page (index 2). Nothing is sent to the units and no status message is set.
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

	class BusGUI_Controls_TestTab : TableLayoutPanel
	{

		/// <summary>
		/// Stored from the constructor but not read by the click handler.
		/// </summary>
		BusGUI_Tab busGUI_Tab;

		public BusGUI_Controls_TestTab(BusGUI_Tab busGUI_Tab)
		{

			this.busGUI_Tab = busGUI_Tab;

			Label label = new Label();
			Button testbutton = new Button();

			//label

			label.Anchor = AnchorStyles.Right;
			label.AutoSize = true;
			label.Location = new System.Drawing.Point(3, 2);
			label.Name = "BusGUI_prodtest_label";
			label.TabIndex = 0;
			label.Text = "Quick tab access:";

			//button

			testbutton.Anchor = AnchorStyles.Right;
			testbutton.Name = "button_bus_testtab_Test";
			testbutton.AutoSize = true;
			testbutton.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
			testbutton.TabIndex = 40;
			testbutton.Text = "Show Test Tab";
			testbutton.UseVisualStyleBackColor = true;
			testbutton.Click += new System.EventHandler(this.TestTabButton_Click);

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
			// The button goes in column 2, so column 1 stays empty and auto-sized between the
			// label and the button.
			this.Controls.Add(testbutton, 2, 0);
			this.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Location = new System.Drawing.Point(105, 134);
			this.Name = "BusGUI_testtab_tlp_controlbar";
			this.RowCount = 1;
			this.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.Size = new System.Drawing.Size(428, 19);
			this.TabIndex = 0;
			this.ResumeLayout(false);
		}

		private void TestTabButton_Click(object sender, System.EventArgs e)
		{

			// Index 2 is the third page of the bus tab control on AntiTerm.MainForm. The
			// production test buttons select index 1 of the same control.
			AntiTerm.MainForm.tabControl_bus.SelectedIndex = 2;

		}


	}
}
