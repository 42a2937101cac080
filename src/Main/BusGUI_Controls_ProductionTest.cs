/*
 * Builds the production-test bar: a product drop-down, Run Function and Full Function buttons, and
 * a Setup button. Picking a product sends "#TST,0," followed by that product's id, then snaps the
 * list back to its first entry. The two test buttons send the active unit count with the test kind
 * and switch the bus tab control to page 1. The panel registers with SupportedProducts at the end
 * of construction. When told the product list changed, it hands itself to InvokeLater, whose
 * IF_UIUpdate target ui_Update rebuilds the drop-down.
 */
using System;
using System.Windows.Forms;


namespace Main
{
    /// <summary>
    /// IF_NotifySupportedProducts supplies the NewSupportedProducts callback, and IF_UIUpdate
    /// supplies the ui_Update method reached through InvokeLater.
    /// </summary>
    class BusGUI_Controls_ProductionTest : TableLayoutPanel, IF_NotifySupportedProducts, IF_UIUpdate
    {
        /// <summary>
        /// A field rather than a local because ui_Update refills it after construction.
        /// </summary>
        private ComboBox comboBoxPID;
        private BusGUI_Tab busGUI_Tab;

        public BusGUI_Controls_ProductionTest(BusGUI_Tab busGUI_Tab)
        {
            this.busGUI_Tab     = busGUI_Tab;

            Label label_prodtest = new Label();
            comboBoxPID = new ComboBox();
            Button button_prodtest_Full = new Button();
            Button button_prodtest_RunFN = new Button();
            Button button_TargetOpts = new Button();

            //////////////////////////////////////
            // 
            // tableLayoutPanel_bus
            // 
            this.SuspendLayout();
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Location = new System.Drawing.Point(105, 134);
            this.Name = "BusGUI_ProductionTest_tlp_controlbar";
            this.RowCount = 1;
            this.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.ColumnCount = 5;
            this.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.ColumnStyles.Add(new ColumnStyle());
            this.ColumnStyles.Add(new ColumnStyle());
            this.ColumnStyles.Add(new ColumnStyle());
            this.ColumnStyles.Add(new ColumnStyle());
            this.Controls.Add(label_prodtest, 0, 0);
            this.Controls.Add(comboBoxPID, 1, 0);
            this.Controls.Add(button_prodtest_RunFN, 2, 0);
            this.Controls.Add(button_prodtest_Full, 3, 0);
            this.Controls.Add(button_TargetOpts, 4, 0);
            this.Size = new System.Drawing.Size(428, 19);
            this.TabIndex = 0;

            // 
            // label_prodtest
            // 
            label_prodtest.Anchor = AnchorStyles.Right;
            label_prodtest.AutoSize = true;
            label_prodtest.Location = new System.Drawing.Point(3, 2);
            label_prodtest.Name = "BusGUI_prodtest_label";
            label_prodtest.TabIndex = 0;
            label_prodtest.Text = "Test:";

            // 
            // comboBoxPID
            // 
            this.comboBoxPID.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxPID.FormattingEnabled = false;
            this.comboBoxPID.Anchor = AnchorStyles.Right;
            // combobox_Click treats index 0 as a non-product entry and maps index n > 0 to
            // SupportedProducts.Get(n - 1), so this list and SupportedProducts must stay in the
            // same order.
            this.comboBoxPID.Items.AddRange(SupportedProducts.GetNames("Target Product..."));
            this.comboBoxPID.Text = "Select Target";
            // Set before the handler is attached, so construction sends no command. It throws
            // ArgumentOutOfRangeException if GetNames returns an empty array.
            this.comboBoxPID.SelectedIndex = 0;
            this.comboBoxPID.SelectedIndexChanged += new EventHandler(this.combobox_Click);

            // 
            // button_bus_prodtest_RunFN
            // 
            button_prodtest_RunFN.Anchor = AnchorStyles.Right;
            button_prodtest_RunFN.Name = "button_bus_prodtest_RunFN";
            button_prodtest_RunFN.AutoSize = true;
            button_prodtest_RunFN.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            button_prodtest_RunFN.TabIndex = 41;
            button_prodtest_RunFN.Text = "Run Function";
            button_prodtest_RunFN.UseVisualStyleBackColor = true;
            button_prodtest_RunFN.Click += new System.EventHandler(RunFNButton_Click);

            // 
            // button_bus_prodtest_Full
            // 
            button_prodtest_Full.Anchor = AnchorStyles.Right;
            button_prodtest_Full.Name = "button_bus_prodtest_Full";
            button_prodtest_Full.AutoSize = true;
            button_prodtest_Full.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            button_prodtest_Full.TabIndex = 40;
            button_prodtest_Full.Text = "Full Function";
            button_prodtest_Full.UseVisualStyleBackColor = true;
            button_prodtest_Full.Click += new System.EventHandler(Fullbutton_Click);

            // 
            // button_bus_prodtest_TargetOpts
            // 
            button_TargetOpts.Anchor = AnchorStyles.Right;
            button_TargetOpts.Name = "button_bus_prodtest_TargetOpts";
            button_TargetOpts.AutoSize = true;
            button_TargetOpts.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            button_TargetOpts.Size = new System.Drawing.Size(52, 24);
            button_TargetOpts.TabIndex = 41;
            button_TargetOpts.Text = "Setup";
            button_TargetOpts.UseVisualStyleBackColor = true;
            button_TargetOpts.Click += new System.EventHandler(TargetOptsButton_Click);

            this.ResumeLayout(false);

            // Registered last, after the drop-down has been filled.
            SupportedProducts.AddNewSupportedProductsHandler(this);
        } // End constructor

        /// <summary>
        /// Called through the IF_NotifySupportedProducts registration. It does not touch
        /// comboBoxPID itself; it passes this panel and the main form to InvokeLater.
        /// </summary>
        public void NewSupportedProducts()
        {
            new InvokeLater(AntiTerm.MainForm, this);
        }
        /// <summary>
        /// Rebuilds the entries from the current product list. Any index change this causes lands
        /// on -1 or 0, which combobox_Click ignores, so a refresh sends no command.
        /// </summary>
        public void ui_Update()
        {
            string[] list = SupportedProducts.GetNames("Target Product...");

            this.comboBoxPID.Items.Clear();
            this.comboBoxPID.Items.AddRange(list);

            this.comboBoxPID.SelectedIndex = 0;
        }
        private void combobox_Click(object sender, EventArgs e)
        {
            ComboBox cb = (ComboBox)sender;
            int selectedIndex = cb.SelectedIndex;

            // -1 (no selection) and 0 (the first entry) send nothing. Example: choosing index 2
            // sends the id returned by SupportedProducts.Get(1).
            if (selectedIndex > 0)
            {
                int targetPID = SupportedProducts.Get(selectedIndex - 1);
                MultiUnitControl.SendMsg("#TST,0," + targetPID);
                string pname = ASLConfig.ProductIDToString(targetPID);
                busGUI_Tab.GetBusGUI().ui_setStatusMessage("Production Test Target Requested: " + pname);
                // Resetting to 0 raises SelectedIndexChanged again, and that call stops at the > 0
                // test. The reset also lets the same product be chosen again, since reselecting an
                // unchanged index raises no event.
                cb.SelectedIndex = 0;
            }
        }

        private void Fullbutton_Click(object sender, EventArgs e)
        {
            // Example: with 4 active units this sends "#TST,0,FULL,4".
            int num_units = AntiTerm.DownloadControl.GetMultiUnitControl().GetActiveUnitCount();

            MultiUnitControl.SendMsg("#TST,0,FULL," + num_units);
            // Switches the bus tab control by position, to page 1.
            AntiTerm.MainForm.tabControl_bus.SelectedIndex = 1;
            busGUI_Tab.GetBusGUI().ui_setStatusMessage("Full Production Test Requested");
        }

        private void RunFNButton_Click(object sender, EventArgs e)
        {
            int num_units = AntiTerm.DownloadControl.GetMultiUnitControl().GetActiveUnitCount();

            // Same flow as Fullbutton_Click but with RUNFN. It also calls SetTabIndex(1) on the
            // bus GUI before selecting page 1 of tabControl_bus.
            MultiUnitControl.SendMsg("#TST,0,RUNFN," + num_units);
            AntiTerm.DownloadControl.GetBusGUI().SetTabIndex(1);
            AntiTerm.MainForm.tabControl_bus.SelectedIndex = 1;
            busGUI_Tab.GetBusGUI().ui_setStatusMessage("Run Function Test Requested");
        }

        private void TargetOptsButton_Click(object sender, EventArgs e)
        {
            // The setup object receives the bus GUI's detected units and the owning tab.
            TestTargetSetup targetopts = new TestTargetSetup(AntiTerm.DownloadControl.GetBusGUI().GetDetectedUnits(), busGUI_Tab);
            // Passes null as the status message, as the RTC bar's UTC check box handler does.
            busGUI_Tab.GetBusGUI().ui_setStatusMessage(null);
        }
    }
}
