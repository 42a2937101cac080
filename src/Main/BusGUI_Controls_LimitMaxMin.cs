/*
 * Builds a one-row bar with a "Limit type:" label and Max/Min radio buttons that set the owning
 * BusGUI_Tab's control mode to MAX or MIN. Max starts checked. Its handler is attached only after
 * that, so the constructor ends by calling SetControlMode(MAX) itself to bring the tab in line
 * with the checked button. Each later change of selection reaches the tab through the
 * CheckedChanged handlers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Main
{
    class BusGUI_Controls_LimitMaxMin : TableLayoutPanel
    {
        /// <summary>
        /// Receives every SetControlMode call made here, including the one at the end of the
        /// constructor.
        /// </summary>
        private BusGUI_Tab  busGUI_Tab;

        public BusGUI_Controls_LimitMaxMin( BusGUI_Tab busGUI_Tab)
        {
            this.busGUI_Tab     = busGUI_Tab;

            Label label_mm      = new Label();
            RadioButton rb_max  = new RadioButton();
            RadioButton rb_min  = new RadioButton();

            //////////////////////////////////////
            // 
            // tableLayoutPanel_bus
            // 
            this.SuspendLayout();
            this.AutoSize                                                       = true;
            this.BackColor                                                      = System.Drawing.Color.Gainsboro;
            this.Dock                                                           = System.Windows.Forms.DockStyle.Fill;
            this.Location                                                       = new System.Drawing.Point(105, 134);
            this.Name                                                           = "BusGUI_MaxMin_tlp_controlbar";
            this.RowCount                                                       = 1;
            this.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            // Three columns hold controls: the stretching label column, then Max, then Min.
            this.ColumnCount                                                    = 3;
            // Column 0 takes the leftover width, so the right-anchored label sits next to Max.
            this.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.ColumnStyles.Add(new ColumnStyle());
            this.ColumnStyles.Add(new ColumnStyle());
            this.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            // Controls.Add takes column then row: label in column 0, Max in column 1, Min in
            // column 2.
            this.Controls.Add(label_mm,     0, 0);
            this.Controls.Add(rb_max,       1, 0);
            this.Controls.Add(rb_min,       2, 0);
            this.Size                                                           = new System.Drawing.Size(428, 19);
            this.TabIndex                                                       = 0;

            // 
            // label_mm
            // 
            label_mm.AutoSize                                                   = true;
            label_mm.Anchor                                                     = System.Windows.Forms.AnchorStyles.Right;
            label_mm.Location                                                   = new System.Drawing.Point(3, 2);
            label_mm.Name                                                       = "BusGUI_maxmin_label";
            label_mm.TabIndex                                                   = 0;
            label_mm.Text                                                       = "Limit type:";
            // 
            // rb_max
            // 
            rb_max.AutoSize                                                     = true;
            // The grid cell and AutoSize replace these Location and Size values.
            rb_max.Location                                                     = new System.Drawing.Point(329, 0);
            rb_max.Margin                                                       = new System.Windows.Forms.Padding(3, 0, 3, 0);
            rb_max.Name                                                         = "BusGUI_max_radioButton";
            rb_max.Size                                                         = new System.Drawing.Size(46, 19);
            rb_max.TabIndex                                                     = 1;
            rb_max.TabStop                                                      = true;
            rb_max.Text                                                         = "Max";
            rb_max.UseVisualStyleBackColor                                      = true;
            // Set before the handler is attached below, so this does not run
            // rb_max_CheckedChanged.
            rb_max.Checked                                                      = true;
            // Both buttons are children of this panel and so form one group; checking Min unchecks
            // Max.
            rb_max.CheckedChanged                                               += new System.EventHandler(this.rb_max_CheckedChanged);
            // 
            // rb_min
            // 
            rb_min.AutoSize                                                     = true;
            rb_min.Location                                                     = new System.Drawing.Point(329, 0);
            rb_min.Margin                                                       = new System.Windows.Forms.Padding(3, 0, 3, 0);
            rb_min.Name                                                         = "BusGUI_min_radioButton";
            rb_min.Size                                                         = new System.Drawing.Size(46, 19);
            rb_min.TabIndex                                                     = 1;
            rb_min.TabStop                                                      = true;
            rb_min.Text                                                         = "Min";
            rb_min.UseVisualStyleBackColor                                      = true;
            rb_min.CheckedChanged                                               += new System.EventHandler(this.rb_min_CheckedChanged);

            this.ResumeLayout(false);

            // The only place that tells the tab about the initial Max selection. Without it the
            // tab keeps whatever mode it held before this bar was built, until the user changes
            // the selection.
            busGUI_Tab.SetControlMode(BusGUI_Tab.CTRLMODE.MAX);
        } // End constructor

        /// <summary>
        /// CheckedChanged also fires on uncheck, and the handler does not read Checked. Switching
        /// from Max to Min sends MAX as rb_max unchecks, then MIN as rb_min checks, so the tab ends
        /// on MIN.
        /// </summary>
        private void rb_max_CheckedChanged(object sender, EventArgs e)
        {
            busGUI_Tab.SetControlMode(BusGUI_Tab.CTRLMODE.MAX);
        }

        private void rb_min_CheckedChanged(object sender, EventArgs e)
        {
            // Mirror of rb_max_CheckedChanged; switching from Min back to Max sends MIN then MAX.
            busGUI_Tab.SetControlMode(BusGUI_Tab.CTRLMODE.MIN);
        }
    }
}
