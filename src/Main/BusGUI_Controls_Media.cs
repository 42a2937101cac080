/*
 * Builds a one-row "Media operations:" bar with Recover and Erase buttons. Each asks for Yes/No
 * confirmation and, on Yes, sends an #ERA command through MultiUnitControl.SendMsg and posts a
 * status message. Answering No sends nothing. Only the dialog text mentions Playback Menu mode; no
 * unit state is checked before sending.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


namespace Main
{
    class BusGUI_Controls_Media : TableLayoutPanel
    {
        private BusGUI_Tab busGUI_Tab;

        public BusGUI_Controls_Media(BusGUI_Tab busGUI_Tab)
        {
            this.busGUI_Tab         = busGUI_Tab;

            Label label_mm      = new Label();
            Button eraseButton  = new Button();
            Button recoverButton = new Button();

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
            // Three columns hold controls: the stretching label column, Recover, then Erase.
            this.ColumnCount = 3;
            this.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.ColumnStyles.Add(new ColumnStyle());
            this.ColumnStyles.Add(new ColumnStyle());
            this.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.Controls.Add(label_mm, 0, 0);
            // Recover goes in column 1 and Erase in column 2, so Erase is the rightmost button
            // although it is created first.
            this.Controls.Add(recoverButton, 1, 0);
            this.Controls.Add(eraseButton, 2, 0);
            this.Size = new System.Drawing.Size(428, 19);
            this.TabIndex = 0;

            // 
            // label_mm
            // 
            label_mm.Anchor = System.Windows.Forms.AnchorStyles.Right;
            label_mm.AutoSize = true;
            label_mm.Location = new System.Drawing.Point(3, 2);
            label_mm.TabIndex = 0;
            label_mm.Text = "Media operations:";

            // 
            // recoverButton
            // 
            recoverButton.Anchor = System.Windows.Forms.AnchorStyles.Right;
            recoverButton.AutoSize = true;
            recoverButton.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            // TabIndex 41 against Erase's 40 puts Erase before Recover in keyboard tab order, the
            // reverse of their on-screen order.
            recoverButton.TabIndex = 41;
            recoverButton.Text = "Recover";
            recoverButton.UseVisualStyleBackColor = true;
            recoverButton.Click += new System.EventHandler(RecoverButton_Click);

            // 
            // eraseButton
            // 
            eraseButton.Anchor = System.Windows.Forms.AnchorStyles.Right;
            eraseButton.AutoSize = true;
            eraseButton.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            eraseButton.TabIndex = 40;
            eraseButton.Text = "Erase";
            eraseButton.UseVisualStyleBackColor = true;
            eraseButton.Click += new System.EventHandler(EraseButton_Click);

            this.ResumeLayout(false);
        }//End constructor

        void EraseButton_Click(object sender, EventArgs e)
        {
            // MessageBox.Show blocks until the user answers, and only DialogResult.Yes goes on to
            // send.
            if (MessageBox.Show("Are you sure you want to erase ALL media from ALL connected units? (All units must be in 'Playback Menu' mode)", "Erase ALL Media Content", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                // Erase and Recover share the #ERA command and differ only in the last field,
                // ERASE or RECOVERY.
                MultiUnitControl.SendMsg("#ERA,0,ERASE");
                AntiTerm.DownloadControl.GetBusGUI().ui_setStatusMessage("Erase all media requested");
            }

        }

        void RecoverButton_Click(object sender, EventArgs e)
        {
            // Same flow as EraseButton_Click, with its own warning text.
            if (MessageBox.Show("Are you sure you want to start a data recovery operation on ALL connected units? (All units must be in 'Playback Menu' mode)", "Recovery Operation on ALL Units", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                MultiUnitControl.SendMsg("#ERA,0,RECOVERY");
                AntiTerm.DownloadControl.GetBusGUI().ui_setStatusMessage("Recovery operation requested");
            }
        }
    }
}
