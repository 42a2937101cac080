/*
 * Builds a one-row control bar with a "Port mode:" label and four radio buttons, each of which
 * passes a fixed control mode to the owning BusGUI_Tab through SetControlMode. The tab given to
 * the constructor is kept in a field and is the only object the handlers act on. The bar itself
 * holds no mode state beyond which button is checked. Record starts checked, but its handler is
 * attached after that, so building the bar sends no mode to the tab.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Main
{
    /// <summary>
    /// A TableLayoutPanel, so its parent handles it as one control, and the cell grid, not the
    /// children's Location values, places each child.
    /// </summary>
    class BusGUI_Controls_ComRPMM : TableLayoutPanel
    {
        /// <summary>
        /// Owning tab that receives every mode change; set once in the constructor.
        /// </summary>
        private BusGUI_Tab busGUI_Tab;

        /// <summary>
        /// The label and radio buttons are locals because, after construction, they are reached
        /// only through Controls and their own event handlers.
        /// </summary>
        public BusGUI_Controls_ComRPMM(BusGUI_Tab busGUI_Tab)
        {
            this.busGUI_Tab         = busGUI_Tab;

            Label label_rpmm        = new Label();
            RadioButton rb_record   = new RadioButton();
            RadioButton rb_playback = new RadioButton();
            RadioButton rb_menu     = new RadioButton();
            RadioButton rb_multiunit = new RadioButton();

            //////////////////////////////////////
            // 
            // tableLayoutPanel_bus
            // 
            this.SuspendLayout();
            this.AutoSize                                                       = true;
            this.BackColor                                                      = System.Drawing.Color.Gainsboro;
            this.Dock                                                           = System.Windows.Forms.DockStyle.Fill;
            this.Location                                                       = new System.Drawing.Point(105, 134);
            this.Name = "BusGUI_rpmm_tlp_controlbar";
            this.RowCount = 1;
            // One row that takes the full height of the panel.
            this.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.ColumnCount = 5;
            // Column 0 takes all the width the four auto-sized button columns leave over, so the
            // right-anchored label sits against the first button.
            this.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.ColumnStyles.Add(new ColumnStyle());
            this.ColumnStyles.Add(new ColumnStyle());
            this.ColumnStyles.Add(new ColumnStyle());
            this.ColumnStyles.Add(new ColumnStyle());
            // Controls.Add takes column then row: the label goes in column 0, and the buttons go
            // in columns 1 to 4 in the order Record, Playback, PBMenu, Multi-unit.
            this.Controls.Add(label_rpmm,       0, 0);
            this.Controls.Add(rb_record,        1, 0);
            this.Controls.Add(rb_playback,      2, 0);
            this.Controls.Add(rb_menu,          3, 0);
            this.Controls.Add(rb_multiunit,     4, 0);
            // Dock Fill sizes the panel to its parent, so this size only holds until the parent
            // lays the panel out.
            this.Size                                                              = new System.Drawing.Size(428, 19);
            this.TabIndex                                                           = 0;

            // 
            // label_rpmm
            // 
            label_rpmm.Anchor                                                     = System.Windows.Forms.AnchorStyles.Right;
            // The label is anchored right inside the stretched column 0, so its text ends next to
            // the radio buttons rather than at the left edge.
            label_rpmm.AutoSize                                                   = true;
            label_rpmm.Location                                                   = new System.Drawing.Point(3, 2);
            label_rpmm.Name                                                       = "BusGUI_rpmm_label";
            label_rpmm.TabIndex                                                   = 0;
            label_rpmm.Text                                                       = "Port mode:";
            // 
            // rb_record
            // 
            rb_record.AutoSize                                                     = true;
            // The grid cell replaces each radio button's Location, and AutoSize fits its Size to
            // its text, so these values have no lasting effect.
            rb_record.Location                                                     = new System.Drawing.Point(329, 0);
            // No top or bottom margin, and 3 pixels on each side between neighbouring buttons.
            rb_record.Margin                                                       = new System.Windows.Forms.Padding(3, 0, 3, 0);
            rb_record.Name                                                         = "BusGUI_record_radioButton";
            rb_record.Size                                                         = new System.Drawing.Size(46, 19);
            rb_record.TabIndex                                                     = 1;
            rb_record.TabStop                                                      = true;
            rb_record.Text                                                         = "Record";
            rb_record.UseVisualStyleBackColor                                      = true;
            // All four radio buttons are children of this panel, so they form one group in which
            // checking one unchecks the others.
            rb_record.Checked                                                      = true;
            // Attached after Checked is set, so the initial Record selection does not reach
            // SetControlMode.
            rb_record.CheckedChanged                                               += new System.EventHandler(this.rb_record_CheckedChanged);
            // 
            // rb_playback
            // 
            rb_playback.AutoSize                                                   = true;
            rb_playback.Location                                                   = new System.Drawing.Point(329, 0);
            rb_playback.Margin                                                     = new System.Windows.Forms.Padding(3, 0, 3, 0);
            rb_playback.Name                                                       = "BusGUI_playback_radioButton";
            rb_playback.Size                                                       = new System.Drawing.Size(46, 19);
            rb_playback.TabIndex                                                   = 1;
            rb_playback.TabStop                                                    = true;
            rb_playback.Text                                                       = "Playback";
            rb_playback.UseVisualStyleBackColor                                    = true;
            rb_playback.CheckedChanged                                             += new System.EventHandler(this.rb_playback_CheckedChanged);
            // 
            // rb_menu
            // 
            rb_menu.AutoSize                                                       = true;
            rb_menu.Location                                                       = new System.Drawing.Point(329, 0);
            rb_menu.Margin                                                         = new System.Windows.Forms.Padding(3, 0, 3, 0);
            rb_menu.Name                                                           = "BusGUI_menu_radioButton";
            rb_menu.Size                                                           = new System.Drawing.Size(46, 19);
            rb_menu.TabIndex                                                       = 1;
            rb_menu.TabStop                                                        = true;
            rb_menu.Text                                                           = "PBMenu";
            rb_menu.UseVisualStyleBackColor                                        = true;
            rb_menu.CheckedChanged                                                 += new System.EventHandler(this.rb_menu_CheckedChanged);
            // 
            // rb_multiunit
            // 
            rb_multiunit.AutoSize                                                  = true;
            rb_multiunit.Location                                                  = new System.Drawing.Point(329, 0);
            rb_multiunit.Margin                                                    = new System.Windows.Forms.Padding(3, 0, 3, 0);
            rb_multiunit.Name                                                      = "BusGUI_multiunit_radioButton";
            rb_multiunit.Size                                                      = new System.Drawing.Size(46, 19);
            rb_multiunit.TabIndex                                                  = 1;
            rb_multiunit.TabStop                                                   = true;
            rb_multiunit.Text                                                      = "Multi-unit";
            rb_multiunit.UseVisualStyleBackColor                                   = true;
            rb_multiunit.CheckedChanged                                            += new System.EventHandler(this.rb_multiunit_CheckedChanged);

            // Turns layout back on after the SuspendLayout above, without forcing an immediate
            // layout pass.
            this.ResumeLayout(false);
        } // End constructor

        /// <summary>
        /// CheckedChanged fires both when a button becomes checked and when it becomes unchecked.
        /// None of these handlers reads Checked, so moving the selection calls SetControlMode for
        /// the button being left and then for the one chosen. Example: going from Record to
        /// Playback sends RECORD as rb_record unchecks, then PLAYBACK as rb_playback checks, and
        /// the tab ends on PLAYBACK.
        /// </summary>
        private void rb_record_CheckedChanged(object sender, EventArgs e)
        {
            busGUI_Tab.SetControlMode(BusGUI_Tab.CTRLMODE.RECORD);
        }

        private void rb_playback_CheckedChanged(object sender, EventArgs e)
        {
            // Same pattern as rb_record_CheckedChanged, passing PLAYBACK.
            busGUI_Tab.SetControlMode(BusGUI_Tab.CTRLMODE.PLAYBACK);
        }

        private void rb_menu_CheckedChanged(object sender, EventArgs e)
        {
            busGUI_Tab.SetControlMode(BusGUI_Tab.CTRLMODE.MENU);
        }

        private void rb_multiunit_CheckedChanged(object sender, EventArgs e)
        {
            // Same pattern, passing MULTIUNIT; the mode passed last during a change is the one
            // just chosen.
            busGUI_Tab.SetControlMode(BusGUI_Tab.CTRLMODE.MULTIUNIT);
        }
    }
}
