/*
 * Builds the production test bar: a product drop-down, Run Function and Full Function buttons, and
 * a Setup button. Choosing a product sends a target request and then resets the list to its
 * placeholder, so the drop-down acts as a one-shot command rather than a stored setting. The two
 * test buttons send the active unit count with their request and switch the bus tab control to its
 * second page. Setup passes the bus GUI's detected units and the owning tab to a new
 * TestTargetSetup.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Main
{
	/*
	 * 
	 * This class handles the production test bar on the bus GUI
	 * 
	 */

	class BusGUI_Controls_ProductionTest : TableLayoutPanel
	{

		BusGUI_Tab busGUI_Tab;
		/// <summary>
		/// Drop-down entries. Index 0 is a placeholder, and index i (for i above 0) is entry i - 1
		/// of AntiTerm.ProductionSupportedProducts.
		/// </summary>
		string[] comboBoxOptions;

		public BusGUI_Controls_ProductionTest(BusGUI_Tab busGUI_Tab)
		{

			this.busGUI_Tab = busGUI_Tab;

			// One extra slot holds the placeholder. With two supported products, say A and B, the
			// list becomes the placeholder, A, B.
			comboBoxOptions = new string[AntiTerm.ProductionSupportedProducts.Length + 1];
			comboBoxOptions[0] = "Target Product...";
			for (int cbOptPopulate = 0; cbOptPopulate < AntiTerm.ProductionSupportedProducts.Length; cbOptPopulate++)
			{
				comboBoxOptions[cbOptPopulate + 1] = AntiTerm.ProductionSupportedProducts[cbOptPopulate];
			}

			Label label = new Label();
			ComboBox prodTestCombobox = new ComboBox();
			Button RunFNButton = new Button();
			Button Fullbutton = new Button();
			Button targetOptsButton = new Button();

			// label

			label.Anchor = AnchorStyles.Right;
			label.AutoSize = true;
			label.Location = new System.Drawing.Point(3, 2);
			label.Name = "BusGUI_prodtest_label";
			label.TabIndex = 0;
			label.Text = "Test:";

			// combobox

			prodTestCombobox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			prodTestCombobox.FormattingEnabled = false;
			prodTestCombobox.Anchor = AnchorStyles.Right;
			prodTestCombobox.Items.AddRange(comboBoxOptions);
			// On a DropDownList, this text is replaced when SelectedIndex is set to 0 on the next
			// line, which shows the placeholder instead.
			prodTestCombobox.Text = "Select Target";
			// This is set before the handler is attached, so building the list sends no request.
			prodTestCombobox.SelectedIndex = 0;
			prodTestCombobox.SelectedIndexChanged += new System.EventHandler(this.combobox_Click);

			// run function button

			RunFNButton.Anchor = AnchorStyles.Right;
			RunFNButton.Name = "button_bus_prodtest_RunFN";
			RunFNButton.AutoSize = true;
			RunFNButton.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
			RunFNButton.TabIndex = 41;
			RunFNButton.Text = "Run Function";
			RunFNButton.UseVisualStyleBackColor = true;
			RunFNButton.Click += new System.EventHandler(this.RunFNButton_Click);

			// full test button

			Fullbutton.Anchor = AnchorStyles.Right;
			Fullbutton.Name = "button_bus_prodtest_Full";
			Fullbutton.AutoSize = true;
			Fullbutton.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
			Fullbutton.TabIndex = 40;
			Fullbutton.Text = "Full Function";
			Fullbutton.UseVisualStyleBackColor = true;
			Fullbutton.Click += new System.EventHandler(this.Fullbutton_Click);

			// target options button

			targetOptsButton.Anchor = AnchorStyles.Right;
			targetOptsButton.Name = "button_bus_prodtest_TargetOpts";
			targetOptsButton.AutoSize = true;
			targetOptsButton.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
			targetOptsButton.Size = new System.Drawing.Size(52, 24);
			targetOptsButton.TabIndex = 41;
			targetOptsButton.Text = "Setup";
			targetOptsButton.UseVisualStyleBackColor = true;
			targetOptsButton.Click += new System.EventHandler(this.TargetOptsButton_Click);

			// controlTLP layout

			this.SuspendLayout();
			this.AutoSize = true;
			this.BackColor = Color.Gainsboro;
			this.ColumnCount = 5;
			this.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.Controls.Add(label, 0, 0);
			this.Controls.Add(prodTestCombobox, 1, 0);
			this.Controls.Add(RunFNButton, 2, 0);
			this.Controls.Add(Fullbutton, 3, 0);
			this.Controls.Add(targetOptsButton, 4, 0);
			this.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Location = new System.Drawing.Point(105, 134);
			this.Name = "BusGUI_ProductionTest_tlp_controlbar";
			this.RowCount = 1;
			this.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.Size = new System.Drawing.Size(428, 19);
			this.TabIndex = 0;
			this.ResumeLayout(false);
		}

		private void combobox_Click(object sender, System.EventArgs e)
		{

			System.Windows.Forms.ComboBox senderCombobox = (System.Windows.Forms.ComboBox)sender;
			int selectedIndex = senderCombobox.SelectedIndex;
			// Index 0, the placeholder, and -1, no selection, are both ignored. This guard also
			// stops the reset below from sending a second request.
			if (selectedIndex > 0)
			{
				// Worked case: selecting index 2 reads supported product 1, turns its name into a
				// numeric ID with ASLConfig, and sends '#TST,0,' followed by that ID.
				string target = AntiTerm.ProductionSupportedProducts[selectedIndex - 1];
				int productID = ASLConfig.GetProductIDFromString(target);
				MultiBusControl.SendMsg("#TST,0," + productID);
				busGUI_Tab.GetBusGUI().ui_setStatusMessage("Production Test Target Requested: " + target);
				// Resetting raises SelectedIndexChanged again with index 0, which the guard above
				// ignores. It also allows the same product to be requested twice in a row.
				senderCombobox.SelectedIndex = 0;
			}
		}

		private void Fullbutton_Click(object sender, System.EventArgs e)
		{
			// Worked case: with three active units, the message sent is '#TST,0,FULL,3'.
			int unitCount = AntiTerm.UploadControl.GetMultiBusControl().GetActiveUnitCount();
			MultiBusControl.SendMsg("#TST,0,FULL," + unitCount);
			// Switches the bus tab control on AntiTerm.MainForm to its second page (index 1).
			AntiTerm.MainForm.tabControl_bus.SelectedIndex = 1;
			busGUI_Tab.GetBusGUI().ui_setStatusMessage("Full Production Test Requested");

		}

		private void RunFNButton_Click(object sender, System.EventArgs e)
		{
			int unitCount = AntiTerm.UploadControl.GetMultiBusControl().GetActiveUnitCount();
			MultiBusControl.SendMsg("#TST,0,RUNFN," + unitCount);
			// Unlike Full Function, this also calls SetTabIndex(1) on the bus GUI before selecting
			// the same page on the tab control.
			AntiTerm.UploadControl.GetBusGUI().SetTabIndex(1);
			AntiTerm.MainForm.tabControl_bus.SelectedIndex = 1;
			busGUI_Tab.GetBusGUI().ui_setStatusMessage("Run Function Test Requested");
		}

		private void TargetOptsButton_Click(object sender, System.EventArgs e)
		{
			// specify which units are running and update their config

			new TestTargetSetup(AntiTerm.UploadControl.GetBusGUI().GetDetectedUnits(), busGUI_Tab);
			busGUI_Tab.GetBusGUI().ui_setStatusMessage(null);
		}
	}
}
