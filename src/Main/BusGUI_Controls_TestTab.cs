/*
 * Builds a one-row "Quick tab access:" bar whose single button selects page 2 of the main form's
 * bus tab control.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Main
{
    class BusGUI_Controls_TestTab : TableLayoutPanel
    {
        private BusGUI_Tab busGUI_Tab;

        public BusGUI_Controls_TestTab( BusGUI_Tab busGUI_Tab)
        {
            this.busGUI_Tab = busGUI_Tab;

            Label label_prodtest = new Label();
            Button button_testtab = new Button();

            //////////////////////////////////////
            // 
            // tableLayoutPanel_bus
            // 
            this.SuspendLayout();
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Location = new System.Drawing.Point(105, 134);
            this.Name = "BusGUI_testtab_tlp_controlbar";
            this.RowCount = 1;
            this.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            // Three columns are declared, but only 0 and 2 receive controls; column 1 stays empty.
            this.ColumnCount = 3;
            this.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.ColumnStyles.Add(new ColumnStyle());
            this.ColumnStyles.Add(new ColumnStyle());
            this.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            // Controls.Add takes column then row: the label is in the stretching column 0, and the
            // button skips column 1 and goes in column 2.
            this.Controls.Add(label_prodtest, 0, 0);
            this.Controls.Add(button_testtab, 2, 0);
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
            label_prodtest.Text = "Quick tab access:";

            // 
            // button_testtab
            // 
            button_testtab.Anchor = AnchorStyles.Right;
            button_testtab.Name = "button_bus_testtab_Test";
            button_testtab.AutoSize = true;
            button_testtab.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            button_testtab.TabIndex = 40;
            button_testtab.Text = "Show Test Tab";
            button_testtab.UseVisualStyleBackColor = true;
            button_testtab.Click += new System.EventHandler(TestTabButton_Click);

            this.ResumeLayout(false);
        } // End constructor

        private void TestTabButton_Click(object sender, EventArgs e)
        {
            // Selects by position, so whichever page sits at index 2 of tabControl_bus is shown.
            // Reordering that control's pages changes what this button opens, and the same holds
            // for the page 1 selections made by the production-test bar.
            AntiTerm.MainForm.tabControl_bus.SelectedIndex = 2;
        }
    }
}
